using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace Selnonor.Robots.Siga.Request
{
    /// <summary>
    /// Sessão do SIGA: guarda os cookies e o endereço (appSettings siga-url) e lê as páginas
    /// </summary>
    public class RequestBase
    {
        /// <summary>
        /// The cookies live in this client's handler, so one RequestBase is one SIGA session.
        /// siga-url should end in "/" so relative pages keep its last segment. A missing key makes
        /// new Uri throw.
        /// </summary>
        private readonly HttpClient oClient = new HttpClient { BaseAddress = new Uri(ConfigurationManager.AppSettings["siga-url"]) };

        /// <summary>
        /// Envia um GET, ou um POST quando há formulário, na mesma sessão
        /// </summary>
        public HttpResponseMessage Send(string page, Dictionary<string, string> form = null)
        {
            // This blocks on .Result. Redirects are followed and the status is not checked.
            return (form == null ? oClient.GetAsync(page) : oClient.PostAsync(page, new FormUrlEncodedContent(form))).Result;
        }

        /// <summary>
        /// Retorna o JSON do campo oculto GXState da página
        /// </summary>
        public string GetState(string page)
        {
            string rHtml = Send(page).Content.ReadAsStringAsync().Result;
            // The value must be in single quotes. The JSON is HTML-decoded after it is captured.
            return WebUtility.HtmlDecode(Regex.Match(rHtml, "name=\"GXState\" value='([^']*)'").Groups[1].Value);
        }

        /// <summary>
        /// Lê o GXState da página para o objeto modelo
        /// </summary>
        public T Read<T>(string page)
        {
            return JsonConvert.DeserializeObject<T>(GetState(page));
        }
    }
}
