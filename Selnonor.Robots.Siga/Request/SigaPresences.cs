using Selnonor.Robots.Siga.Model;
using Selnonor.Robots.Siga.Result;

namespace Selnonor.Robots.Siga.Request
{
    /// <summary>
    /// Classe para ler a página de faltas parciais do SIGA
    /// </summary>
    public class SigaPresences
    {
        private readonly RequestBase oRequestBase;

        public SigaPresences(LoginResult loginResult)
        {
            // RequestBase is null after a failed login, so GetPresences would then throw.
            oRequestBase = loginResult.RequestBase;
        }

        /// <summary>
        /// Método responsável por ler as presenças (GXState vFALTAS)
        /// </summary>
        public PresencesResult GetPresences()
        {
            // The whole GXState is read as Presences. ProcessOK is left false here.
            return new PresencesResult { Presences = oRequestBase.Read<Presences>("faltasparciais.aspx") };
        }
    }
}
