/*
 * Extension methods on Exception. Rethrow re-raises the given exception through
 * ExceptionDispatchInfo, so its original stack trace is kept.
 */
namespace Cognex.Common
{
    using System;
    using System.Annotations;
    using System.Diagnostics;
    using System.Runtime.ExceptionServices;

    public static class ExceptionHelper
    {
        public static void Log(this Exception exception)
        {
        }

        [StringFormatMethod("messageFormat")]
        public static void Log(this Exception exception, string messageFormat, params object[] args)
        {
        }

        [DebuggerStepThrough]
        public static void LogAndDebug(this Exception exception, string message = null)
        {
        }

        /// <summary>
        /// The Exception return type lets callers write "throw exception.Rethrow();", so the
        /// compiler sees that the path ends. Capture(...).Throw() always throws, so the null is
        /// never returned.
        /// </summary>
        public static Exception Rethrow(this Exception exception)
        {
            ExceptionDispatchInfo.Capture(exception).Throw();
            return null;
        }
    }
}
