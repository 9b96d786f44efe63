/*
 * Pairs an exam's date, kept as text, with its numeric value.
 */
namespace Selnonor.Robots.SigaEntities
{
    public class ExamResult
    {
        public string Date { get; set; }
        public double Value { get; set; }
    }
}
