/*
 * Attendance of one discipline as read from GXState; both totals are kept as sent, not summed from
 * Aulas here.
 */
using System.Collections.Generic;

namespace Selnonor.Robots.Siga.Model
{
    public class VFALTA
    {
        public string ACD_DisciplinaSigla { get; set; }
        public string ACD_DisciplinaNome { get; set; }
        public int TotalPresencas { get; set; }
        public int TotalAusencias { get; set; }
        public List<Aula> Aulas { get; set; }
    }
}
