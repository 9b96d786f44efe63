/*
 * Runs the API and the robot end to end against a local SIGA server from SigaStub.Program, started
 * on the siga-url prefix with siga.json. RequestBase reads the same siga-url key, so the robot's
 * requests reach that listener. The static constructor runs once and shares the listener and the
 * in-memory API client among all tests. The expected values rest on the students in siga.json.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Newtonsoft.Json.Linq;
using Selnonor.Robots.Siga.Interface;
using Selnonor.Robots.Siga.Model;
using Selnonor.Robots.Siga.Result;
using Selnonor.Robots.SigaApi;
using Xunit;

namespace Selnonor.Robots.Siga.Tests
{
    //A API como o Global.asax a monta, contra o stand-in do SIGA (stubs/siga.json) no siga-url do App.config
    public class RobotTests
    {
        private static readonly HttpClient oApi;

        static RobotTests()
        {
            // HttpListener needs a prefix ending in a slash; if Start throws, for example on a
            // busy port, the type initializer fails and so does every test.
            SigaStub.Program.Start(ConfigurationManager.AppSettings["siga-url"], Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "siga.json"));
            HttpConfiguration oConfig = new HttpConfiguration();
            WebApiConfig.Register(oConfig);
            // HttpServer as the handler feeds requests straight into the Web API pipeline without
            // a socket, so the host only completes the route.
            oApi = new HttpClient(new HttpServer(oConfig)) { BaseAddress = new Uri("http://api/") };
        }

        /// <summary>
        /// headers[0] is sent as usuario and headers[1], when given, as senha, so at least one
        /// header is required. The status is asserted before parsing, so even a 400 body must be
        /// JSON.
        /// </summary>
        private static JToken Post(string route, HttpStatusCode status, params string[] headers)
        {
            HttpRequestMessage oRequest = new HttpRequestMessage(HttpMethod.Post, route);
            oRequest.Headers.Add("usuario", headers[0]);
            if (headers.Length > 1) oRequest.Headers.Add("senha", headers[1]);
            HttpResponseMessage oResponse = oApi.SendAsync(oRequest).Result;
            Assert.Equal(status, oResponse.StatusCode);
            return JToken.Parse(oResponse.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void VersionIsTheConfiguredOne()
        {
            // GetStringAsync returns the raw JSON body, so the version arrives as a quoted string.
            Assert.Equal("\"1.0.0-teste\"", oApi.GetStringAsync("get-version").Result);
        }

        [Fact]
        public void RoutesWithoutPasswordAnswer400()
        {
            foreach (string rRoute in new[] { "notas", "calendario-de-provas", "presencas" })
                Assert.Equal("Necessário enviar usuário e senha na requisição", (string)Post(rRoute, HttpStatusCode.BadRequest, "ana"));
        }

        [Fact]
        public void LoginChecksThePassword()
        {
            LoginResult rLoginResult = new SigaInterfaceLogin().Login("ana", "ana123");
            Assert.True(rLoginResult.ProcessOK);
            Assert.NotNull(rLoginResult.RequestBase);
            rLoginResult = new SigaInterfaceLogin().Login("ana", "errada");
            Assert.False(rLoginResult.ProcessOK);
            Assert.Null(rLoginResult.RequestBase);
        }

        [Fact]
        public void GradesOfEachStudent()
        {
            JToken rGrades = Post("notas", HttpStatusCode.OK, "ana", "ana123");
            // ana has two disciplines, kept in siga.json order.
            Assert.Equal(2, rGrades.Count());
            Assert.Equal("Algoritmos e Lógica de Programação|IAL002|20261", string.Join("|", rGrades[0]["Discipline"].Values()));
            Assert.Equal("2026-04-17 7.5 2026-06-19 9", string.Join(" ", rGrades[0]["Exams"].Select(e => e["Date"] + " " + e["Value"])));
            Assert.Equal("MMD001", (string)rGrades[1]["Discipline"]["Initials"]);
            rGrades = Post("notas", HttpStatusCode.OK, "bruno", "bruno123");
            Assert.Equal("ISO100 IBD002", string.Join(" ", rGrades.Select(g => g["Discipline"]["Initials"])));
            Assert.Equal(8.25, (double)rGrades[0]["Exams"][0]["Value"]);
        }

        [Fact]
        public void PresencesAddUpTheClasses()
        {
            JToken rResult = Post("presencas", HttpStatusCode.OK, "ana", "ana123");
            Assert.True((bool)rResult["ProcessOK"]);
            JToken rFaltas = rResult["Presences"]["vFALTAS"];
            // Each item is TotalPresencas, TotalAusencias and the class count. The server sums
            // Presencas and Ausencias over a discipline's Aulas, so for the first discipline its
            // three classes add up to 6 and 2.
            Assert.Equal("6 2 3|3 1 1", string.Join("|", rFaltas.Select(f => f["TotalPresencas"] + " " + f["TotalAusencias"] + " " + f["Aulas"].Count())));
            Assert.Equal("Laços", (string)rFaltas[0]["Aulas"][1]["ACD_PlanoEnsinoConteudoTituloAula"]);
            //Senha errada: nenhuma página é lida
            Assert.False((bool)Post("presencas", HttpStatusCode.OK, "ana", "errada")["ProcessOK"]);
        }

        [Fact]
        public void ExamCalendarListsEachExam()
        {
            JToken rResult = Post("calendario-de-provas", HttpStatusCode.OK, "ana", "ana123");
            Assert.True((bool)rResult["ProcessOK"]);
            Assert.Equal("IAL002 P1 2026-04-10 P2 2026-06-12|MMD001 P1 2026-04-14", string.Join("|", rResult["vPROVAS"].Select(d =>
                d["ACD_DisciplinaSigla"] + " " + string.Join(" ", d["Avaliacoes"].Select(a => a["ACD_PlanoEnsinoAvaliacaoTitulo"] + " " + a["ACD_PlanoEnsinoAvaliacaoDataPrevista"])))));
        }

        [Fact]
        public void ClassPlanningListsEveryPlannedClass()
        {
            ClassPlanningResult rResult = new SigaInterfaceClassPlanning().GetClassPlanning("ana", "ana123", "IAL002");
            Assert.True(rResult.ProcessOK);
            Assert.Equal("101 Variáveis 2026-02-09|102 Laços 2026-02-16|103 Vetores 2026-02-23", string.Join("|", rResult.vAULAS.Select(a =>
                a.ACD_PlanoEnsinoConteudoId + " " + a.ACD_PlanoEnsinoConteudoTituloAula + " " + a.ACD_PlanoEnsinoConteudoDataAula)));
        }

        [Fact]
        public void ClassListHasOnlyHeldClasses()
        {
            ClassPlanningResult rResult = new SigaInterfaceClassPlanning().GetClassList("ana", "ana123", "IAL002");
            Assert.True(rResult.ProcessOK);
            // Only classes with a realization date are listed. Three classes are planned for
            // IAL002 and the third has no realization date, so two remain.
            Assert.Equal("2026-02-09 2026-02-09 4 0|2026-02-16 2026-02-17 2 2", string.Join("|", rResult.vAULAS.Select(a =>
                a.ACD_PlanoEnsinoConteudoDataRealizacao + " " + a.ACD_PlanoEnsinoConteudoDataChamada + " " + a.Presencas + " " + a.Ausencias)));
        }

        [Fact]
        public void GetValuesGivesOneLinePerGrade()
        {
            Discipline oDiscipline = new Discipline { Name = "IAL002" };
            oDiscipline.Grades.Add(new Grade { Name = "P1", Value = 7 });
            oDiscipline.Grades.Add(new Grade { Name = "P2", Value = 9 });
            // Each grade gives one line ending in Environment.NewLine, the last one included, and
            // a whole double such as 7 prints with no decimals.
            Assert.Equal("Disciplina: IAL002 | Avaliação: P1 | Nota: 7" + Environment.NewLine + "Disciplina: IAL002 | Avaliação: P2 | Nota: 9" + Environment.NewLine, oDiscipline.GetValues());
        }
    }
}
