/*
 * Holds one discipline as read from a page's GXState: its sigla, name, offering id and evaluations
 * with their grades.
 */
using System.Collections.Generic;

namespace Selnonor.Robots.Siga.Model
{
    public class AcdAlunonotasparciaisSdt
    {
        public string ACD_DisciplinaSigla { get; set; }
        public string ACD_DisciplinaNome { get; set; }
        public int ACD_AlunoHistoricoItemPeriodoOferecimentoId { get; set; }
        public List<Avaliacao> Avaliacoes { get; set; }
    }
}
