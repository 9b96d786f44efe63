/*
 * Serves three POST endpoints that read the "usuario" and "senha" request headers, pass them to a
 * new Siga interface object and return its result as JSON. The grades endpoint reshapes the raw
 * result through FillGrades into a flat list of Grade entities. The exam calendar and presences
 * endpoints return the interface result unchanged. If either header is missing, the response is
 * 400 with a fixed message, and any exception raised during the call becomes a 500 error response.
 * No state is shared between requests.
 */
using Selnonor.Robots.Siga.Interface;
using Selnonor.Robots.Siga.Model;
using Selnonor.Robots.Siga.Result;
using Selnonor.Robots.SigaEntities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Discipline = Selnonor.Robots.SigaEntities.Discipline;
using Grade = Selnonor.Robots.SigaEntities.Grade;

namespace Selnonor.Robots.SigaApi.Controllers
{
    public class GradesController : ApiController
    {
        [HttpPost]
        [Route("notas")]
        public HttpResponseMessage GetGrades()
        {
            try
            {
                // Both headers are checked first because HttpHeaders.GetValues throws when a
                // header is absent; if a header is sent more than once, FirstOrDefault keeps only
                // its first value.
                if (Request.Headers.Contains("usuario") && Request.Headers.Contains("senha"))
                {         
                    string usuario = Request.Headers.GetValues("usuario").FirstOrDefault();
                    string senha = Request.Headers.GetValues("senha").FirstOrDefault();
                    GradesResult result = new SigaInterfaceGrades().GetGrades(usuario, senha);
                    // Any exception from FillGrades reaches the catch below and becomes a 500
                    // response, not a partial list.
                    List<Grade> grades = FillGrades(ref result);
                    return Request.CreateResponse(HttpStatusCode.OK, grades, "application/json");
                } else {
                    return Request.CreateResponse(HttpStatusCode.BadRequest, "Necessário enviar usuário e senha na requisição", "application/json");
                }
            }
            catch (Exception exception)
            {
                return Request.CreateErrorResponse(HttpStatusCode.InternalServerError, exception);
            }
        }

        /// <summary>
        /// Builds one Grade per AcdAlunonotasparciaisSdt entry, in source order. Each Grade gets
        /// one ExamResult per Nota across all of that entry's Avaliacoes; for example, two
        /// Avaliacoes holding 2 and 1 Notas give one Grade with 3 exams, in that order.
        /// </summary>
        private List<Grade> FillGrades(ref GradesResult gradesResult)
        {
            try
            {   
                List<Grade> grades = new List<Grade>();

                foreach (AcdAlunonotasparciaisSdt grade in gradesResult.Grades.Acd_alunonotasparciais_sdt)
                {
                    Discipline discipline = new Discipline();
                    discipline.Initials = grade.ACD_DisciplinaSigla;
                    discipline.Name = grade.ACD_DisciplinaNome;
                    // Semester holds the period offering id turned into a string, not a separately
                    // computed label.
                    discipline.Semester = grade.ACD_AlunoHistoricoItemPeriodoOferecimentoId.ToString();
                    Grade g = new Grade();
                    g.Discipline = discipline;

                    // The Avaliacao grouping is flattened, so the returned exams no longer show
                    // which evaluation each note came from.
                    foreach (Avaliacao ava in grade.Avaliacoes)
                    {
                        foreach (Nota nota in ava.Notas)
                        {
                            ExamResult exam = new ExamResult();
                            exam.Date = nota.ACD_PlanoEnsinoAvaliacaoParcialDataLancamento;
                            exam.Value = nota.ACD_PlanoEnsinoAvaliacaoParcialNota;
                            g.Exams.Add(exam);
                        }
                    }

                    grades.Add(g);
                }
                return grades;
            }
            catch (Exception exception)
            {
                // Passes the exception on to GetGrades, whose catch turns it into the 500
                // response.
                throw exception;
            }
        }

        [HttpPost]
        [Route("calendario-de-provas")]
        public HttpResponseMessage GetExamCalendar()
        {
            try
            {
                if (Request.Headers.Contains("usuario") && Request.Headers.Contains("senha"))
                {
                    string usuario = Request.Headers.GetValues("usuario").FirstOrDefault();
                    string senha = Request.Headers.GetValues("senha").FirstOrDefault();
                    ExamCalendarResult result = new SigaInterfaceExamCalendar().GetExamCalendar(usuario, senha);
                    // The interface result is serialized as-is; unlike grades, it gets no mapping
                    // to entity types.
                    return Request.CreateResponse(HttpStatusCode.OK, result, "application/json");
                } else {
                    return Request.CreateResponse(HttpStatusCode.BadRequest, "Necessário enviar usuário e senha na requisição", "application/json");
                }                    
            }
            catch (Exception exception)
            {
                return Request.CreateErrorResponse(HttpStatusCode.InternalServerError, exception);
            }
        }

        [HttpPost]
        [Route("presencas")]
        public HttpResponseMessage GetPresences()
        {
            try
            {
                if (Request.Headers.Contains("usuario") && Request.Headers.Contains("senha"))
                {         
                    string usuario = Request.Headers.GetValues("usuario").FirstOrDefault();
                    string senha = Request.Headers.GetValues("senha").FirstOrDefault();
                    PresencesResult result = new SigaInterfacePresences().GetPresences(usuario, senha);
                    return Request.CreateResponse(HttpStatusCode.OK, result, "application/json");
                } else {
                    return Request.CreateResponse(HttpStatusCode.BadRequest, "Necessário enviar usuário e senha na requisição", "application/json");
                }
            }
            catch (Exception exception)
            {
                return Request.CreateErrorResponse(HttpStatusCode.InternalServerError, exception);
            }
        }
    }
}
