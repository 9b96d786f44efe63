/*
 * Wraps a list of VFALTA items; the list starts null, not empty.
 */
using System.Collections.Generic;

namespace Selnonor.Robots.Siga.Model
{
    public class Presences
    {
        public List<VFALTA> vFALTAS { get; set; }
    }
}
