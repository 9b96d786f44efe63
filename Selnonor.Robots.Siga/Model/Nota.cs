/*
 * Holds one numeric grade value as a double and a date kept as a string.
 */
namespace Selnonor.Robots.Siga.Model
{
    public class Nota
    {
        public double ACD_PlanoEnsinoAvaliacaoParcialNota { get; set; }
        public string ACD_PlanoEnsinoAvaliacaoParcialDataLancamento { get; set; }

    }
}
