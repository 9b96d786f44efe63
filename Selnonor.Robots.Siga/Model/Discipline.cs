/*
 * Pairs a discipline name with its Grade list and renders them as text, one line per grade.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Selnonor.Robots.Siga.Model
{
    public class Discipline
    {
        public string Name { get; set; }
        public List<Grade> Grades { get; set; }

        /// <summary>
        /// An empty list here lets GetValues and callers add grades without a null check.
        /// </summary>
        public Discipline()
        {
            Grades = new List<Grade>();
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// With no grades this returns an empty string, not null.
        /// </summary>
        public String GetValues()
        {
            StringBuilder sb = new StringBuilder();
            foreach(Grade val in Grades)
            {
                sb.AppendLine(String.Format("Disciplina: {0} | Avaliação: {1} | Nota: {2}", Name, val.Name, val.Value));
            }
            return sb.ToString();
        }
    }
}
