using Selnonor.Robots.Siga.Model;
using Selnonor.Robots.Siga.Result;

namespace Selnonor.Robots.Siga.Request
{
    /// <summary>
    /// Classe para ler a página de notas parciais do SIGA
    /// </summary>
    public class SigaGrades
    {
        private readonly RequestBase oRequestBase;

        public SigaGrades(LoginResult loginResult)
        {
            // RequestBase is null after a failed login, so GetGrades would then throw.
            oRequestBase = loginResult.RequestBase;
        }

        /// <summary>
        /// Método responsável por ler as notas parciais (GXState Acd_alunonotasparciais_sdt)
        /// </summary>
        public GradesResult GetGrades()
        {
            // The GXState object itself is the Grades model, whose Acd_alunonotasparciais_sdt key
            // holds the list. ProcessOK is left false here.
            return new GradesResult { Grades = oRequestBase.Read<Grades>("notasparciais.aspx") };
        }
    }
}
