/*
 * At application start, applies WebApiConfig.Register to the global Web API configuration once.
 */
using System.Web.Http;
using System.Web.Routing;

namespace Selnonor.Robots.SigaApi
{
    public class WebApiApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            GlobalConfiguration.Configure(WebApiConfig.Register);
        }
    }
}
