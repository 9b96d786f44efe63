namespace Selnonor.Robots.Siga.Result
{
    /// <summary>
    /// Situação comum a todos os retornos do robô
    /// </summary>
    public class ResultBase
    {
        /// <summary>
        /// ProcessOK defaults to false. MsgCatch keeps only the exception message.
        /// </summary>
        public bool ProcessOK { get; set; }
        public string MsgCatch { get; set; }
    }
}
