// Stand-in do SIGA (https://siga.cps.sp.gov.br/aluno/), que não é alcançável aqui: não é o SIGA real.
// Faz a parte do SIGA com HttpListener: sessão por cookie, login com o token do GXState e as páginas
// que o robô lê, montadas com os dados do aluno logado, lidos do arquivo siga.json.
// Uso: SigaStub.exe [prefixo, padrão http://127.0.0.1:8081/aluno/] [dados, padrão siga.json ao lado do exe]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Selnonor.Robots.SigaStub
{
    public static class Program
    {
        private class Session { public string Token; public JToken Student; }

        private static readonly Dictionary<string, Session> oSessions = new Dictionary<string, Session>();
        private static JArray oStudents;

        public static void Main(string[] args)
        {
            Start(args.Length > 0 ? args[0] : "http://127.0.0.1:8081/aluno/", args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "siga.json"));
            Thread.Sleep(Timeout.Infinite);
        }

        public static void Start(string prefix, string dataFile)
        {
            oStudents = JArray.Parse(File.ReadAllText(dataFile));
            HttpListener oListener = new HttpListener();
            oListener.Prefixes.Add(prefix);
            oListener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext oContext = oListener.GetContext();
                    try { Handle(oContext.Request, oContext.Response); }
                    catch (Exception ex) { Console.Error.WriteLine(ex); oContext.Response.Abort(); }
                }
            }) { IsBackground = true }.Start();
        }

        private static void Handle(HttpListenerRequest request, HttpListenerResponse response)
        {
            //Sessão do cliente pelo cookie ASP.NET_SessionId
            Cookie oCookie = request.Cookies["ASP.NET_SessionId"];
            if (oCookie == null || !oSessions.ContainsKey(oCookie.Value))
            {
                oCookie = new Cookie("ASP.NET_SessionId", Guid.NewGuid().ToString("N"), "/");
                oSessions[oCookie.Value] = new Session();
                response.AppendHeader("Set-Cookie", oCookie.Name + "=" + oCookie.Value + "; path=/");
            }
            Session oSession = oSessions[oCookie.Value];
            string rPage = request.Url.Segments.Last();
            string rCode = request.Url.Query.TrimStart('?');

            if (rPage == "login.aspx")
            {
                string rMessage = "";
                if (request.HttpMethod == "POST")
                {
                    ILookup<string, string> oForm = new StreamReader(request.InputStream).ReadToEnd().Split('&').Select(p => p.Split('='))
                        .ToLookup(p => WebUtility.UrlDecode(p[0]), p => WebUtility.UrlDecode(p.Last()));
                    JObject oState = JObject.Parse(oForm["GXState"].FirstOrDefault() ?? "{}");
                    oSession.Student = oStudents.FirstOrDefault(s => (string)s["login"] == oForm["vSIS_USUARIOID"].FirstOrDefault() && (string)s["senha"] == oForm["vSIS_USUARIOSENHA"].FirstOrDefault());
                    if (oSession.Student != null && oSession.Token != null && (string)oState["AJAX_SECURITY_TOKEN"] == oSession.Token && (string)oState["_EventName"] == "E'EVT_CONFIRMAR'.")
                    {
                        Redirect(response, "home.aspx");
                        return;
                    }
                    oSession.Student = null;
                    rMessage = "Não confere Login e Senha";
                }
                oSession.Token = Guid.NewGuid().ToString("N");
                Write(response, new JObject { ["GX_AJAX_KEY"] = Guid.NewGuid().ToString("N").ToUpper(), ["AJAX_SECURITY_TOKEN"] = oSession.Token },
                    "<input name=\"vSIS_USUARIOID\"/><input name=\"vSIS_USUARIOSENHA\" type=\"password\"/><input type=\"submit\" name=\"BTCONFIRMA\" value=\"Confirmar\"/><span>" + rMessage + "</span>");
                return;
            }
            if (oSession.Student == null)
            {
                Redirect(response, "login.aspx");
                return;
            }

            //Páginas montadas com os dados do aluno logado
            JToken oDisciplines = oSession.Student["disciplinas"];
            IEnumerable<JToken> oClasses = oDisciplines.Where(d => (string)d["ACD_DisciplinaSigla"] == rCode).SelectMany(d => d["Aulas"]);
            JObject oPage = new JObject();
            switch (rPage)
            {
                case "home.aspx":
                    oPage["vPRO_PESSOALNOME"] = oSession.Student["nome"];
                    break;
                case "notasparciais.aspx":
                    oPage["Acd_alunonotasparciais_sdt"] = new JArray(oDisciplines.Select(d => Pick(d, "ACD_DisciplinaSigla", "ACD_DisciplinaNome", "ACD_AlunoHistoricoItemPeriodoOferecimentoId", "Avaliacoes")));
                    break;
                case "faltasparciais.aspx":
                    oPage["vFALTAS"] = new JArray(oDisciplines.Select(d =>
                    {
                        JObject oFalta = Pick(d, "ACD_DisciplinaSigla", "ACD_DisciplinaNome", "Aulas");
                        oFalta["TotalPresencas"] = d["Aulas"].Sum(a => a.Value<int>("Presencas"));
                        oFalta["TotalAusencias"] = d["Aulas"].Sum(a => a.Value<int>("Ausencias"));
                        return oFalta;
                    }));
                    break;
                case "calendarioprovas.aspx":
                    oPage["vPROVAS"] = new JArray(oDisciplines.Select(d =>
                    {
                        JObject oProva = Pick(d, "ACD_DisciplinaSigla", "ACD_DisciplinaNome");
                        oProva["Avaliacoes"] = new JArray(d["Avaliacoes"].Select(a => Pick(a, "ACD_PlanoEnsinoAvaliacaoTitulo", "ACD_PlanoEnsinoAvaliacaoDataPrevista")));
                        return oProva;
                    }));
                    break;
                case "planejamentoaula.aspx":
                    oPage["vAULAS"] = new JArray(oClasses.Select(a => Pick(a, "ACD_PlanoEnsinoConteudoId", "ACD_PlanoEnsinoConteudoTituloAula", "ACD_PlanoEnsinoConteudoDataAula")));
                    break;
                case "listaaulas.aspx":
                    oPage["vAULAS"] = new JArray(oClasses.Where(a => a["ACD_PlanoEnsinoConteudoDataRealizacao"] != null));
                    break;
                default:
                    response.StatusCode = 404;
                    response.Close();
                    return;
            }
            Write(response, oPage, "");
        }

        private static JObject Pick(JToken item, params string[] keys)
        {
            return new JObject(keys.Select(k => new JProperty(k, item[k])));
        }

        private static void Redirect(HttpListenerResponse response, string page)
        {
            response.Redirect(page);
            response.Close();
        }

        //Página com os dados no campo oculto GXState, como o SIGA os entrega
        private static void Write(HttpListenerResponse response, JObject state, string body)
        {
            byte[] rBytes = Encoding.UTF8.GetBytes("<html><body><form method=\"post\">" + body + "<input type=\"hidden\" name=\"GXState\" value='"
                + WebUtility.HtmlEncode(state.ToString(Formatting.None)) + "'/></form></body></html>");
            response.ContentType = "text/html; charset=utf-8";
            response.OutputStream.Write(rBytes, 0, rBytes.Length);
            response.Close();
        }
    }
}
