using System;

namespace Cognex.Diagnostics.Logging.NLog
{
    /// <summary>
    /// An <see cref="ILogger"/> that passes every message on to an NLog logger.
    /// </summary>
    public class NLogLogger : ILogger
    {
        private readonly global::NLog.Logger logger;

        public NLogLogger(global::NLog.Logger logger)
        {
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        public string Name => logger.Name;

        public bool IsTraceEnabled => logger.IsTraceEnabled;

        public bool IsDebugEnabled => logger.IsDebugEnabled;

        private static global::NLog.LogLevel ToNLog(LogLevel level)
        {
            switch (level)
            {
                case LogLevel.Trace: return global::NLog.LogLevel.Trace;
                case LogLevel.Debug: return global::NLog.LogLevel.Debug;
                case LogLevel.Info: return global::NLog.LogLevel.Info;
                case LogLevel.Warn: return global::NLog.LogLevel.Warn;
                case LogLevel.Error: return global::NLog.LogLevel.Error;
                default: return global::NLog.LogLevel.Fatal;
            }
        }

        public void Log(LogLevel level, string message, params object[] args)
        {
            if (args == null || args.Length == 0)
            {
                logger.Log(ToNLog(level), message);
            }
            else
            {
                logger.Log(ToNLog(level), message, args);
            }
        }

        public void LogException(LogLevel level, string message, Exception exception)
        {
            logger.Log(ToNLog(level), exception, message);
        }

        public void Trace(string message, params object[] args) => Log(LogLevel.Trace, message, args);

        public void Debug(string message, params object[] args) => Log(LogLevel.Debug, message, args);

        public void Info(string message, params object[] args) => Log(LogLevel.Info, message, args);

        public void Warn(string message, params object[] args) => Log(LogLevel.Warn, message, args);

        public void Error(string message, params object[] args) => Log(LogLevel.Error, message, args);

        public void Fatal(string message, params object[] args) => Log(LogLevel.Fatal, message, args);

        public void TraceException(string message, Exception exception) => LogException(LogLevel.Trace, message, exception);

        public void DebugException(string message, Exception exception) => LogException(LogLevel.Debug, message, exception);

        public void InfoException(string message, Exception exception) => LogException(LogLevel.Info, message, exception);

        public void WarnException(string message, Exception exception) => LogException(LogLevel.Warn, message, exception);

        public void ErrorException(string message, Exception exception) => LogException(LogLevel.Error, message, exception);

        public void FatalException(string message, Exception exception) => LogException(LogLevel.Fatal, message, exception);
    }
}
