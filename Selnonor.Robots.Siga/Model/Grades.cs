/*
 * Wraps a list of AcdAlunonotasparciaisSdt items; the list starts null, not empty.
 */
using System.Collections.Generic;

namespace Selnonor.Robots.Siga.Model
{
    public class Grades
    {
        public List<AcdAlunonotasparciaisSdt> Acd_alunonotasparciais_sdt { get; set; }
    }
}
