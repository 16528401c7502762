using System;

namespace Cognex.Diagnostics.Logging
{
    /// <summary>
    /// A named logger; obtained from <see cref="LogManager"/>.
    /// </summary>
    public interface ILogger
    {
        string Name { get; }

        bool IsTraceEnabled { get; }

        bool IsDebugEnabled { get; }

        void Log(LogLevel level, string message, params object[] args);

        void LogException(LogLevel level, string message, Exception exception);

        void Trace(string message, params object[] args);

        void Debug(string message, params object[] args);

        void Info(string message, params object[] args);

        void Warn(string message, params object[] args);

        void Error(string message, params object[] args);

        void Fatal(string message, params object[] args);

        void TraceException(string message, Exception exception);

        void DebugException(string message, Exception exception);

        void InfoException(string message, Exception exception);

        void WarnException(string message, Exception exception);

        void ErrorException(string message, Exception exception);

        void FatalException(string message, Exception exception);
    }
}
