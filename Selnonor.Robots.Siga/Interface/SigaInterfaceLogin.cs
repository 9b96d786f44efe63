/*
 * Forwards the credentials to SigaLogin and returns its LoginResult; each other interface class
 * logs in through it first.
 */
using Selnonor.Robots.Siga.Result;
using Selnonor.Robots.Siga.Model;
using Selnonor.Robots.Siga.Request;

namespace Selnonor.Robots.Siga.Interface
{
    public class SigaInterfaceLogin
    {
        public LoginResult Login(string login, string password)
        {
            return new SigaLogin().Login(login, password);
        }
    }
}
