/*
 * Writes messages to the Windows event log under the Definitions.Product source. CreateLogger
 * registers that source, Log writes an entry and swallows any failure, and the LogError,
 * LogWarning and LogInfo helpers only choose the entry type. UnhandledExceptionHandler matches the
 * AppDomain.UnhandledException event signature.
 */
using System;
using System.Diagnostics;

namespace Cognex.Platform
{
    public static class Logging
    {
        public static void CreateLogger()
        {
            try
            {
                // The source is registered only when missing, and Definitions.Product names both
                // the source and the log it writes into.
                if (!EventLog.SourceExists(Definitions.Product))
                {
                    EventLog.CreateEventSource(Definitions.Product, Definitions.Product);
                }
            }
            catch (Exception) // Ignore exception, if we are unable to create a log, maybe the user does not have permission.  Don't prevent software from running.
            {
            }
        }

        public static void Log(string message, EventLogEntryType type)
        {
            try
            {
                EventLog.WriteEntry(Definitions.Product, message, type);
            }
            catch (Exception)
            {
                // Ignore exception if we are unable to write to log
            }
        }

        public static void LogError(string msg)
        {
            Log(msg, EventLogEntryType.Error);
        }

        /// <summary>
        /// A format that doesn't match its arguments falls back to the raw format. For example,
        /// LogError("value {0} {1}", x) throws FormatException for the missing index 1 and logs
        /// "Error logging value {0} {1}" instead.
        /// </summary>
        public static void LogError(string format, params object[] args)
        {
            try
            {
                Log(string.Format(format, args), EventLogEntryType.Error);
            }
            catch (FormatException)
            {
                Log("Error logging " + format, EventLogEntryType.Error);
            }
        }

        public static void LogWarning(string msg)
        {
            Log(msg, EventLogEntryType.Warning);
        }

        public static void LogInfo(string msg)
        {
            Log(msg, EventLogEntryType.Information);
        }

        public static void UnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                // This writes directly instead of through Log, so a failure is caught here. The
                // fallback then records the write error through LogError, and Log swallows any
                // failure after that.
                EventLog.WriteEntry(Definitions.Product,
                    e.ExceptionObject.ToString(),
                    EventLogEntryType.Error);
            }
            catch (Exception ex)
            {
                Logging.LogError("Unhandled exception\n" + ex?.ToString());
            }
        }
    }
}
