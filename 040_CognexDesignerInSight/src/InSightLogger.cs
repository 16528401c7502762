using Cognex.Diagnostics.Logging;
using System;

namespace Cognex.Designer.InSight {
    /// <summary>
    /// Static logger used to access the Designer logger.
    /// </summary>

    public static class InSightLogger {
        /// <summary>
        /// One logger is shared by all callers, named after this class.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(InSightLogger));
        
        /// <summary>
        /// Log some error messages
        /// </summary>
        /// <param name="errMessage">Messages to be logged</param>
        public static void LogError(string errMessage)
        {
            // Errors go to the trace channel first, then to the log file.
            TracePlugIn.Error.TraceMessage(errMessage);
            Logger.Error(errMessage);
        }

        /// <summary>
        /// Log some information messages
        /// </summary>
        /// <param name="infoMessage">Messages to be logged</param> 
        public static void LogInfo(string infoMessage)
        {
            TracePlugIn.Info.TraceMessage(infoMessage);
            Logger.Info(infoMessage);
        }


        /// <summary>
        /// Log some warning messages
        /// </summary>
        /// <param name="warnMessage">Messages to be logged</param>
        public static void LogWarning(string warnMessage)
        {
            TracePlugIn.Info.TraceMessage(warnMessage);
            Logger.Warn(warnMessage);
        }

        /// <summary>
        /// Log some information messages with the exception that caused them
        /// </summary>
        /// <param name="infoMessage">Messages to be logged</param>
        /// <param name="ex">Exception to be logged</param>
        public static void LogInfo(string infoMessage, Exception ex)
        {
            TracePlugIn.Info.TraceMessage(infoMessage);
            TracePlugIn.Info.TraceException(ex);
            Logger.InfoException(infoMessage, ex);
        }

        /// <summary>
        /// Trace some verbose messages
        /// </summary>
        /// <param name="verboseMessage">Messages to be logged</param>
        public static void TraceVerbose(string verboseMessage)
        {
            // Trace only; nothing reaches the log file.
            TracePlugIn.Info.TraceMessage(verboseMessage);
        }

        /// <summary>
        /// Trace some info messages
        /// </summary>
        /// <param name="infoMessage">Messages to be logged</param>
        public static void TraceInfo(string infoMessage)
        {
            // Trace only; nothing reaches the log file.
            TracePlugIn.Info.TraceMessage(infoMessage);
        }

        /// <summary>
        /// Trace some error message
        /// </summary>
        /// <param name="errorMessage">Messages to be logged</param>
        public static void TraceError(string errorMessage)
        {
            TracePlugIn.Error.TraceMessage(errorMessage);
        }


        /// <summary>
        /// Log some exception message
        /// </summary>
        /// <param name="errMessage">Message to be logged</param>
        /// <param name="ex">Exception to be logged</param>
        public static void LogDebugException(string errMessage, Exception ex)
        {
            // The message and the exception are traced on separate calls, then both go to the
            // logger at debug level.
            TracePlugIn.Error.TraceMessage(errMessage);
            TracePlugIn.Error.TraceException(ex);

            Logger.DebugException(errMessage, ex);
        }
    }
}
