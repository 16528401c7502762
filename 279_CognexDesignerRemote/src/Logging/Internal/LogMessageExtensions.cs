using System.Collections.Generic;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Remote.Logging.Internal
{
    /// <summary>
    /// Logs a whole message (its own time stamp, level, text, exception and properties) under the logger's name, as the
    /// remote log consumer passes the controller's entries on. Written from its caller: the loggers are NLog's.
    /// </summary>
    internal static class LogMessageExtensions
    {
        public static void Log(this ILogger logger, ILogMessage message)
        {
            var info = new global::NLog.LogEventInfo(global::NLog.LogLevel.FromOrdinal((int)message.Level), logger.Name, message.Message)
            {
                TimeStamp = message.Timestamp,
                Exception = message.Exception
            };
            foreach (KeyValuePair<object, object> property in message.Properties ?? new Dictionary<object, object>())
                info.Properties[property.Key] = property.Value;
            global::NLog.LogManager.GetLogger(logger.Name).Log(info);
        }
    }
}
