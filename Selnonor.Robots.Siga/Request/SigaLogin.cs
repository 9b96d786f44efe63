using System;
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Selnonor.Robots.Siga.Result;

namespace Selnonor.Robots.Siga.Request
{
    /// <summary>
    /// Classe para efetuar o login no SIGA
    /// </summary>
    public class SigaLogin
    {
        /// <summary>
        /// Método responsável por autenticar o aluno e retornar a sessão
        /// </summary>
        public LoginResult Login(string login, string password)
        {
            LoginResult rLoginResult = new LoginResult();

            try
            {
                // The GET and the POST below must share this client so that the session cookie
                // matches.
                RequestBase oRequestBase = new RequestBase();

                //Obtendo o GXState do formulário de login com o evento de confirmação
                JObject oState = JObject.Parse(oRequestBase.GetState("login.aspx"));
                // The state from the GET is sent back unchanged except for this event name.
                oState["_EventName"] = "E'EVT_CONFIRMAR'.";

                //Enviando o formulário na mesma sessão
                HttpResponseMessage oResponse = oRequestBase.Send("login.aspx", new Dictionary<string, string>
                {
                    { "vSIS_USUARIOID", login },
                    { "vSIS_USUARIOSENHA", password },
                    { "BTCONFIRMA", "Confirmar" },
                    { "GXState", oState.ToString(Formatting.None) }
                });

                //O SIGA redireciona para a home quando o login é aceito
                rLoginResult.ProcessOK = oResponse.RequestMessage.RequestUri.AbsolutePath.EndsWith("home.aspx");
                // Success is judged by the final URL after redirects are followed. The session is
                // handed out only then, so a failed login never carries a RequestBase.
                rLoginResult.RequestBase = rLoginResult.ProcessOK ? oRequestBase : null;
            }
            catch (Exception ex)
            {
                // RequestBase stays null here too.
                rLoginResult.ProcessOK = false;
                rLoginResult.MsgCatch = ex.Message;
            }

            return rLoginResult;
        }
    }
}
