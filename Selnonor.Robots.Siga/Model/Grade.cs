/*
 * A named score, such as P1 worth 7, listed by Discipline.GetValues.
 */
namespace Selnonor.Robots.Siga.Model
{
    public class Grade
    {
        public string Name { get; set; }
        public double Value { get; set; }
    }
}
