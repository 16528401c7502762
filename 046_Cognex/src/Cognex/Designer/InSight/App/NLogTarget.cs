/*
 * Forwards NLog log events to an IDE LogTarget. Write takes each event's timestamp, formatted
 * message, exception and properties, converts its level with ToLogLevel, and packs all of these
 * into a ConsoleMessage for the target. ConsoleMessage only holds these values and exposes them as
 * read-only properties. The target's layout plays no part, because the text comes from NLog's
 * already formatted message.
 */
namespace Cognex.Designer.InSight.App
{
    using System;
    using System.Collections.Generic;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Diagnostics.Logging;
    using NLog;
    using NLog.Targets;
    using LogLevel = Cognex.Diagnostics.Logging.LogLevel;

    /// <summary>
    /// NLog target that delegates to the IDE LogTarget
    /// </summary>
    internal class NLogTarget : TargetWithLayout
    {
        /// <summary>
        /// The IDE target that gets every event; it is stored as given and never checked for null.
        /// </summary>
        private readonly LogTarget target;

        public NLogTarget(LogTarget target)
        {
            this.target = target;
        }

        protected override void Write(LogEventInfo logEvent)
        {
            this.target.Write(
                new ConsoleMessage(logEvent.TimeStamp, logEvent.FormattedMessage as string, this.ToLogLevel(logEvent.Level), logEvent.Exception, logEvent.Properties));
        }

        /// <summary>
        /// The levels are compared one by one, and the names do not line up: NLog Debug becomes
        /// Trace and NLog Trace becomes Verbose, while Info, Warn, Error and Fatal go to
        /// Information, Warning, Error and Critical.
        /// </summary>
        private LogLevel ToLogLevel(NLog.LogLevel level)
        {
            if (level == NLog.LogLevel.Debug)
            {
                return LogLevel.Trace;
            }
            else if (level == NLog.LogLevel.Trace)
            {
                return LogLevel.Verbose;
            }
            else if (level == NLog.LogLevel.Info)
            {
                return LogLevel.Information;
            }
            else if (level == NLog.LogLevel.Warn)
            {
                return LogLevel.Warning;
            }
            else if (level == NLog.LogLevel.Error)
            {
                return LogLevel.Error;
            }
            else if (level == NLog.LogLevel.Fatal)
            {
                return LogLevel.Critical;
            }

            // Any level not matched above, such as NLog's Off, falls back to Verbose.
            return LogLevel.Verbose;
        }

        /// <summary>
        /// Each instance is built once from a single event and never changes its fields afterward.
        /// </summary>
        public class ConsoleMessage : IConsoleMessage
        {
            private readonly string message;
            private readonly DateTime timestamp;
            private readonly LogLevel level;
            private readonly Exception exception;
            private readonly IDictionary<object, object> properties;

            public ConsoleMessage(DateTime timestamp, string message, LogLevel level, Exception exception, IDictionary<object, object> properties)
            {
                this.timestamp = timestamp;
                this.message = message;
                this.level = level;
                this.exception = exception;
                this.properties = properties;
            }

            public string Message
            {
                get { return this.message; }
            }

            public DateTime TimeStamp
            {
                get { return this.timestamp; }
            }

            public LogLevel Level
            {
                get { return this.level; }
            }

            public Exception Exception
            {
                get { return this.exception; }
            }

            /// <summary>
            /// This is the same dictionary instance the constructor received, so anything that
            /// changes it later is seen by every reader of this message.
            /// </summary>
            public IDictionary<object, object> Properties
            {
                get { return this.properties; }
            }
        }
    }
}
