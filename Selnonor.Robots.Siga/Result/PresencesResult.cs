/*
 * Wraps the Presences read from faltasparciais.aspx together with the shared ProcessOK and
 * MsgCatch status.
 */
using Selnonor.Robots.Siga.Model;

namespace Selnonor.Robots.Siga.Result
{
    public class PresencesResult : ResultBase
    {
        public Presences Presences { get; set; }
    }
}
