namespace Cognex.Diagnostics.Logging.NLog
{
    /// <summary>
    /// Loggers that write through NLog, configured as NLog is (NLog.config or code).
    /// </summary>
    public class LogFactory : ILogFactory
    {
        public ILogger GetLogger(string name)
        {
            return new NLogLogger(global::NLog.LogManager.GetLogger(name));
        }
    }
}
