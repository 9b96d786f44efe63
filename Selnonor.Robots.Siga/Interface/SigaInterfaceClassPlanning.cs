using System;
using Selnonor.Robots.Siga.Request;
using Selnonor.Robots.Siga.Result;

namespace Selnonor.Robots.Siga.Interface
{
    /// <summary>
    /// Classe para recuperar a interface de Planejamento de aula
    /// </summary>
    public class SigaInterfaceClassPlanning
    {
        /// <summary>
        /// Método responsável por retornar o planejamento de aula
        /// </summary>
        /// <param name="login"></param>
        /// <param name="password"></param>
        /// <param name="disciplineCode"></param>
        /// <returns></returns>
        public ClassPlanningResult GetClassPlanning(string login, string password, string disciplineCode)
        {
            // If login fails without an exception, this object is returned as is: ProcessOK stays
            // false, MsgCatch and vAULAS stay null. Each call logs in again on a new session.
            ClassPlanningResult rClassPlanningResult = new ClassPlanningResult();

            try
            {
                //Obtendo as configurações de login
                LoginResult rLoginResult = new SigaInterfaceLogin().Login(login, password);

                //Validando o retorno da autenticação
                if (rLoginResult.ProcessOK && rLoginResult.RequestBase != null)
                {
                    //Efetuando a requisição para recuperar a interface do Planejamento de aula
                    SigaClassPlanning oSigaClassPlanning = new SigaClassPlanning(rLoginResult);

                    //Efetuando o Parse da página para o Objeto modelo
                    rClassPlanningResult = oSigaClassPlanning.GetClassPlanning(disciplineCode);
                    // The parse replaces the object with one built only from the page's GXState,
                    // so ProcessOK has to be set after the assignment, not before.
                    rClassPlanningResult.ProcessOK = true;
                }
            }
            catch (Exception ex)
            {
                // Network and JSON errors are reported in the result rather than thrown, so
                // callers must check ProcessOK and read MsgCatch.
                rClassPlanningResult.ProcessOK = false;
                rClassPlanningResult.MsgCatch = ex.Message;
            }

            return rClassPlanningResult;
        }

        /// <summary>
        /// Método responsável por retornar a lista de aulas
        /// </summary>
        /// <param name="login"></param>
        /// <param name="password"></param>
        /// <param name="disciplineCode"></param>
        /// <returns></returns>
        public ClassPlanningResult GetClassList(string login, string password, string disciplineCode)
        {
            // Same flow as GetClassPlanning: a failed login returns this empty result with
            // ProcessOK false.
            ClassPlanningResult rClassListResult = new ClassPlanningResult();

            try
            {
                //Obtendo as configurações de login
                LoginResult rLoginResult = new SigaInterfaceLogin().Login(login, password);

                //Validando o retorno da autenticação
                if (rLoginResult.ProcessOK && rLoginResult.RequestBase != null)
                {
                    //Efetuando a requisição para recuperar a interface do Planejamento de aula
                    SigaClassPlanning oSigaClassPlanning = new SigaClassPlanning(rLoginResult);

                    //Efetuando o Parse da página para o Objeto modelo
                    rClassListResult = oSigaClassPlanning.GetClassList(disciplineCode);
                    // Set after the assignment for the same reason as in GetClassPlanning.
                    rClassListResult.ProcessOK = true;
                }
            }
            catch (Exception ex)
            {
                rClassListResult.ProcessOK = false;
                rClassListResult.MsgCatch = ex.Message;
            }

            return rClassListResult;
        }
    }
}
