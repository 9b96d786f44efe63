using System;
using Selnonor.Robots.Siga.Request;
using Selnonor.Robots.Siga.Result;

namespace Selnonor.Robots.Siga.Interface
{
    /// <summary>
    /// Classe para recuperar a interface de Controle de aula
    /// </summary>
    public class SigaInterfacePresences
    {
        /// <summary>
        /// Método responsável por retornar as presenças
        /// </summary>
        /// <param name="login"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public PresencesResult GetPresences(string login, string password)
        {
            // Created before the try so the failed-login path and the catch always have an object
            // to return.
            PresencesResult rPresencesResult = new PresencesResult();

            // Every call logs in again, so no session is reused between calls.
            try
            {
                //Obtendo as configurações de login
                LoginResult rLoginResult = new SigaInterfaceLogin().Login(login, password);

                //Validando o retorno da autenticação
                if (rLoginResult.ProcessOK && rLoginResult.RequestBase != null)
                {
                    //Efetuando a requisição para recuperar a interface do usuário
                    SigaPresences oSigaPresences = new SigaPresences(rLoginResult);

                    //Efetuando o Parse da página para o Objeto modelo
                    rPresencesResult = oSigaPresences.GetPresences();
                    // Set after parsing, overriding whatever value the parser returned.
                    rPresencesResult.ProcessOK = true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown during login also land here. Only the message is kept.
                rPresencesResult.ProcessOK = false;
                rPresencesResult.MsgCatch = ex.Message;
            }

            // If login did not succeed, the untouched initial result is returned.
            return rPresencesResult;
        }
    }
}
