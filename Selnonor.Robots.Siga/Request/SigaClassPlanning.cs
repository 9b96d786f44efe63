using Selnonor.Robots.Siga.Result;

namespace Selnonor.Robots.Siga.Request
{
    /// <summary>
    /// Classe para ler a página de planejamento e de lista de aulas de uma disciplina do SIGA
    /// </summary>
    public class SigaClassPlanning
    {
        private readonly RequestBase oRequestBase;

        public SigaClassPlanning(LoginResult loginResult)
        {
            // RequestBase is null after a failed login, so build this only when ProcessOK is true.
            oRequestBase = loginResult.RequestBase;
        }

        /// <summary>
        /// Método responsável por ler as aulas planejadas da disciplina (GXState vAULAS)
        /// </summary>
        public ClassPlanningResult GetClassPlanning(string disciplineCode)
        {
            // disciplineCode goes unencoded as the whole query string, e.g.
            // planejamentoaula.aspx?IAL002.
            return oRequestBase.Read<ClassPlanningResult>("planejamentoaula.aspx?" + disciplineCode);
        }

        /// <summary>
        /// Método responsável por ler as aulas já realizadas da disciplina (GXState vAULAS)
        /// </summary>
        public ClassPlanningResult GetClassList(string disciplineCode)
        {
            // The page uses the same vAULAS key, so it shares ClassPlanningResult with the
            // planning page.
            return oRequestBase.Read<ClassPlanningResult>("listaaulas.aspx?" + disciplineCode);
        }
    }
}
