using System;
using Selnonor.Robots.Siga.Request;
using Selnonor.Robots.Siga.Result;

namespace Selnonor.Robots.Siga.Interface
{
    /// <summary>
    /// Classe para recuperar a interface de Calendário de provas
    /// </summary>
    public class SigaInterfaceExamCalendar
    {
        /// <summary>
        /// Método responsável por retornar o calendário de provas
        /// </summary>
        /// <param name="login"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public ExamCalendarResult GetExamCalendar(string login, string password)
        {
            // Created before the try so the failed-login path and the catch always have an object
            // to return.
            ExamCalendarResult rExamCalendarResult = new ExamCalendarResult();

            // Every call logs in again, so no session is reused between calls.
            try
            {
                //Obtendo as configurações de login
                LoginResult rLoginResult = new SigaInterfaceLogin().Login(login, password);

                //Validando o retorno da autenticação
                if (rLoginResult.ProcessOK && rLoginResult.RequestBase != null)
                {
                    //Efetuando a requisição para recuperar a interface do usuário
                    SigaExamCalendar oSigaExamCalendar = new SigaExamCalendar(rLoginResult);

                    //Efetuando o Parse da página para o Objeto modelo
                    rExamCalendarResult = oSigaExamCalendar.GetExamCalendar();
                    // Set after parsing, overriding whatever value the parser returned.
                    rExamCalendarResult.ProcessOK = true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown during login also land here. Only the message is kept.
                rExamCalendarResult.ProcessOK = false;
                rExamCalendarResult.MsgCatch = ex.Message;
            }

            // If login did not succeed, the untouched initial result is returned with no message
            // set.
            return rExamCalendarResult;
        }
    }
}
