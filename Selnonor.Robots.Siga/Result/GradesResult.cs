/*
 * Wraps the Grades read from notasparciais.aspx together with the shared ProcessOK and MsgCatch
 * status.
 */
using Selnonor.Robots.Siga.Model;

namespace Selnonor.Robots.Siga.Result
{
    public class GradesResult : ResultBase
    {
        public Grades Grades { get; set; }
    }
}
