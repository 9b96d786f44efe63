/*
 * Holds one lesson record: an id, a title, three dates kept as unparsed strings, and presence and
 * absence counts.
 */
namespace Selnonor.Robots.Siga.Model
{
    public class Aula
    {
        public int ACD_PlanoEnsinoConteudoId { get; set; }
        public string ACD_PlanoEnsinoConteudoTituloAula { get; set; }
        public string ACD_PlanoEnsinoConteudoDataAula { get; set; }
        public string ACD_PlanoEnsinoConteudoDataRealizacao { get; set; }
        public string ACD_PlanoEnsinoConteudoDataChamada { get; set; }
        public int Presencas { get; set; }
        public int Ausencias { get; set; }
    }
}
