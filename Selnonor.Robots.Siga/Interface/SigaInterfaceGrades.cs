using System;
using Selnonor.Robots.Siga.Request;
using Selnonor.Robots.Siga.Result;

namespace Selnonor.Robots.Siga.Interface
{
    /// <summary>
    /// Classe para gerenciar a interface de Notas Lançadas
    /// </summary>
    public class SigaInterfaceGrades
    {
        /// <summary>
        /// Método responsável por retornar as notas lançadas
        /// </summary>
        /// <param name="login"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public GradesResult GetGrades(string login, string password)
        {
            // Created before the try so the failed-login path and the catch always have an object
            // to return.
            GradesResult rGradesResult = new GradesResult();

            // Every call logs in again, so no session is reused between calls.
            try
            {
                //Obtendo as configurações de login
                LoginResult rLoginResult = new SigaInterfaceLogin().Login(login, password);

                //Validando o retorno da autenticação
                if (rLoginResult.ProcessOK && rLoginResult.RequestBase != null)
                {
                    //Efetuando a requisição para recuperar a interface do usuário
                    SigaGrades oSigaGrades = new SigaGrades(rLoginResult);

                    //Efetuando o Parse da página para o Objeto modelo
                    rGradesResult = oSigaGrades.GetGrades();
                    // Set after parsing, overriding whatever value the parser returned.
                    rGradesResult.ProcessOK = true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown during login also land here. Only the message is kept.
                rGradesResult.ProcessOK = false;
                rGradesResult.MsgCatch = ex.Message;
            }

            // If login did not succeed, the untouched initial result is returned.
            return rGradesResult;
        }

    }
}
