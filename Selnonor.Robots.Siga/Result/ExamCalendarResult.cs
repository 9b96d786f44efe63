using System.Collections.Generic;
using Selnonor.Robots.Siga.Model;

namespace Selnonor.Robots.Siga.Result
{
    /// <summary>
    /// This reuses the partial-grades model. Per-exam Notas stay null unless the page sends them.
    /// </summary>
    public class ExamCalendarResult : ResultBase
    {
        //Disciplinas com as suas avaliações (título e data prevista), como no GXState da página
        public List<AcdAlunonotasparciaisSdt> vPROVAS { get; set; }
    }
}
