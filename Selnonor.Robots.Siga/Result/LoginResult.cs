/*
 * Carries the logged-in session; SigaLogin sets RequestBase only when ProcessOK is true, otherwise
 * null.
 */
using Selnonor.Robots.Siga.Request;

namespace Selnonor.Robots.Siga.Result
{
    public class LoginResult : ResultBase
    {
        public RequestBase RequestBase { get; set; }
    }
}
