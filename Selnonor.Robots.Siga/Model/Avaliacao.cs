/*
 * One evaluation read from GXState; its planned date is kept as the received string, not parsed.
 */
using System.Collections.Generic;

namespace Selnonor.Robots.Siga.Model
{
    public class Avaliacao
    {
        public string ACD_PlanoEnsinoAvaliacaoTitulo { get; set; }
        public string ACD_PlanoEnsinoAvaliacaoDataPrevista { get; set; }
        public List<Nota> Notas { get; set; }
    }
}
