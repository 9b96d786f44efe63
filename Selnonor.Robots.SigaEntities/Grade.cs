/*
 * Links one discipline to the results of its exams.
 */
using System.Collections.Generic;

namespace Selnonor.Robots.SigaEntities
{
    public class Grade
    {
        public Discipline Discipline { get; set; }
        public List<ExamResult> Exams { get; set; }

        public Grade()
        {
            // Starting with an empty list lets callers add exams right after construction without
            // a null check.
            Exams = new List<ExamResult>();
        }
    }
}
