/*
 * Plain data holder for a discipline's name, initials and semester, all kept as strings.
 */
namespace Selnonor.Robots.SigaEntities
{
    public class Discipline
    {
        public string Name { get; set; }
        public string Initials { get; set; }
        public string Semester { get; set; }
    }
}
