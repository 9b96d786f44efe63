using Selnonor.Robots.Siga.Result;

namespace Selnonor.Robots.Siga.Request
{
    /// <summary>
    /// Classe para ler a página do calendário de provas do SIGA
    /// </summary>
    public class SigaExamCalendar
    {
        private readonly RequestBase oRequestBase;

        public SigaExamCalendar(LoginResult loginResult)
        {
            // RequestBase is null after a failed login. GetExamCalendar would then throw
            // NullReferenceException.
            oRequestBase = loginResult.RequestBase;
        }

        /// <summary>
        /// Método responsável por ler o calendário de provas (GXState vPROVAS)
        /// </summary>
        public ExamCalendarResult GetExamCalendar()
        {
            // The result's ProcessOK comes only from the JSON, so it is false unless set
            // afterwards.
            return oRequestBase.Read<ExamCalendarResult>("calendarioprovas.aspx");
        }
    }
}
