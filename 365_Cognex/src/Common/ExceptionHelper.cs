/*
 * Extension methods that trace an exception, an optional message and its stack trace through one
 * private routine.
 */
using System;
using System.Annotations;
using System.Diagnostics;

using Cognex.Telvaren.Diagnostics;

namespace Cognex.Common
{
    public static class ExceptionHelper
    {
        public static void Log(this Exception exception)
        {
            _Log(exception, null, null);
        }

        [StringFormatMethod("messageFormat")]
        public static void Log(this Exception exception, string messageFormat, params object[] args)
        {
            _Log(exception, messageFormat, args);
        }

        [DebuggerStepThrough]
        public static void LogAndDebug(this Exception exception, string message = null)
        {
            _Log(exception, message, null);
        }

        /// <summary>
        /// Rethrows keeping the original stack trace; the unreachable return lets callers write
        /// throw e.Rethrow() so control flow ends there.
        /// </summary>
        public static Exception Rethrow(this Exception exception)
        {
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception).Throw();
            return null;
        }

        private static void _Log(Exception exception, string message, params object[] args)
        {
            // Format arguments apply only when both are non-null; Log with a format but no
            // arguments passes an empty array and lands here.
            if (message != null && args != null)
            {
                TelvarenTrace.OS.Message.TraceMessage(message, args);
            }
            else if (message != null)
            {
                TelvarenTrace.OS.Message.TraceMessage(message);
            }
            TelvarenTrace.OS.Message.TraceException(exception);
            // A null or never-thrown exception has no stack trace, so the placeholder is traced
            // instead.
            TelvarenTrace.OS.Message.TraceMessage((exception != null ? exception.StackTrace : null) ?? "<no stack available>");
        }
    }
}
