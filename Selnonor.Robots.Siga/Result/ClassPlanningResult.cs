using System.Collections.Generic;
using Selnonor.Robots.Siga.Model;

namespace Selnonor.Robots.Siga.Result
{
    /// <summary>
    /// Both the planned list and the held list land in vAULAS.
    /// </summary>
    public class ClassPlanningResult : ResultBase
    {
        //Aulas da disciplina, como no GXState da página
        public List<Aula> vAULAS { get; set; }
    }
}
