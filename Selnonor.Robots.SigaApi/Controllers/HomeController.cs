/*
 * Returns the "app-version" value from the application's appSettings as a JSON response.
 */
using System.Configuration;
using System.Net;
using System.Net.Http;
using System.Web.Http;

namespace Selnonor.Robots.SigaApi.Controllers
{
    public class HomeController : ApiController
    {
        /// <summary>
        /// With no verb attribute, Web API infers GET from the method's "Get" name prefix.
        /// </summary>
        [Route("get-version")]
        public HttpResponseMessage GetVersion()
        {
            return Request.CreateResponse(HttpStatusCode.OK, ConfigurationManager.AppSettings["app-version"].ToString(), "application/json");
        }
    }
}
