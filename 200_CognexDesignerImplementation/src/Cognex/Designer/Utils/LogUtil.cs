using System;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer
{
    /// <summary>
    /// Logging helpers the designer's IDE parts call (133's project dialogs; 042's and 046's savers log the same way).
    /// Written from its callers: only the members they call.
    /// </summary>
    public static class LogUtil
    {
        /// <summary>
        /// Logs the message with the exception at the given level.
        /// </summary>
        public static void LogException(ILogger logger, LogLevel level, string message, Exception exception)
        {
            logger.LogException(level, message, exception);
        }
    }
}
