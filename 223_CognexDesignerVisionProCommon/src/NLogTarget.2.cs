namespace Cognex.Designer.VisionPro.Common
{
    using System;
    using System.Collections.Generic;

    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;

    using Cognex.Diagnostics.Logging;

    using NLog;
    using NLog.Targets;

    using LogLevel = NLog.LogLevel;

    // NLog will load this dynamically
    // ReSharper disable once UnusedMember.Global
    /// <summary>
    /// Defines a <see cref="Target"/> for sending output from the VisionPro designer host to its console.
    /// </summary>
    /// <remarks>This class provides NLog to console support in the designer.</remarks>
    public class NLogTarget : TargetWithLayout
    {
        /// <summary>
        /// The console on which output should be displayed.
        /// </summary>
        private readonly IConsole _target;

        /// <summary>
        /// Initializes a new instance of the <see cref="NLogTarget"/> class.
        /// </summary>
        /// <param name="target">The console on which output should be displayed.</param>
        public NLogTarget(IConsole target)
        {
            this._target = target;
        }

        /// <summary>
        /// Writes the specified logging event to the underlying target.
        /// </summary>
        /// <param name="logEvent">The logging event.</param>
        /// <remarks>This method only supports <see cref="LogEventInfo.FormattedMessage"/>, meaning all items rendered in built in messages must use NLog layout renderers.</remarks>
        // ReSharper disable SuspiciousTypeConversion.Global
        protected override void Write(LogEventInfo logEvent)
        {
            // Path and Context are filled in from an ApplicationComponentException only when the
            // caller has not already set them, so values supplied with the log call take
            // precedence.
            if (logEvent.Exception is ApplicationComponentException ace)
            {
                if (!logEvent.Properties.ContainsKey("Path"))
                {
                    // The path is stored in its formatted URI form, not as the raw value from the
                    // exception.
                    logEvent.Properties.Add("Path", SystemLog.FormatUri(ace.Path));
                }

                if (!logEvent.Properties.ContainsKey("Context"))
                {
                    logEvent.Properties.Add("Context", ace.Parameters);
                }
            }

            // The event's own Properties dictionary is passed through rather than copied, so the
            // console message sees the Path and Context entries added above.
            this._target.Write(new ConsoleMessage(logEvent.FormattedMessage, this.GetLogLevel(logEvent.Level), logEvent.Exception, logEvent.Properties));
        }
        // ReSharper restore SuspiciousTypeConversion.Global

        /// <summary>
        /// Maps an NLog log level to the local <see cref="IConsole"/> log level.
        /// </summary>
        /// <param name="level">The level.</param>
        /// <returns>The corresponding <see cref="IConsole"/> log level.</returns>
        private Cognex.Diagnostics.Logging.LogLevel GetLogLevel(LogLevel level)
        {
            // Levels are matched from most to least severe; anything not matched, including Trace
            // and Off, falls through to Trace.
            if (level == LogLevel.Fatal)
            {
                return Cognex.Diagnostics.Logging.LogLevel.Fatal;
            }

            if (level == LogLevel.Error)
            {
                return Cognex.Diagnostics.Logging.LogLevel.Error;
            }

            if (level == LogLevel.Warn)
            {
                return Cognex.Diagnostics.Logging.LogLevel.Warning;
            }

            if (level == LogLevel.Info)
            {
                return Cognex.Diagnostics.Logging.LogLevel.Information;
            }

            if (level == LogLevel.Debug)
            {
                return Cognex.Diagnostics.Logging.LogLevel.Debug;
            }

            return Cognex.Diagnostics.Logging.LogLevel.Trace;
        }

        /// <summary>
        /// A console message for the designer console.
        /// </summary>
        public class ConsoleMessage : IConsoleMessage
        {
            /// <summary>
            /// The exception
            /// </summary>
            private readonly Exception _exception;

            /// <summary>
            /// The level
            /// </summary>
            private readonly Cognex.Diagnostics.Logging.LogLevel _level;

            /// <summary>
            /// The message
            /// </summary>
            private readonly string _message;

            /// <summary>
            /// The properties
            /// </summary>
            private readonly IDictionary<object, object> _properties;

            /// <summary>
            /// The time stamp
            /// </summary>
            private readonly DateTime _timeStamp;

            /// <summary>
            /// Initializes a new instance of the <see cref="ConsoleMessage" /> class.
            /// </summary>
            /// <param name="message">The message string.</param>
            /// <param name="level">The log level.</param>
            /// <param name="exception">The exception associated with the passed log message and level.</param>
            /// <param name="properties">The dictionary used to store log message properties.</param>
            public ConsoleMessage(
                string message,
                Cognex.Diagnostics.Logging.LogLevel level,
                Exception exception,
                IDictionary<object, object> properties)
            {
                // The time stamp is taken when the message is built here, not from the NLog event,
                // so it reflects when the target wrote it.
                this._timeStamp = DateTime.Now;
                this._message = message;
                this._level = level;
                this._exception = exception;
                this._properties = properties;
            }

            /// <summary>
            /// Gets the exception.
            /// </summary>
            public Exception Exception => this._exception;

            /// <summary>
            /// Gets the log item's log level.
            /// </summary>
            public Cognex.Diagnostics.Logging.LogLevel Level => this._level;

            /// <summary>
            /// Gets the message.
            /// </summary>
            public string Message => this._message;

            /// <summary>
            /// The property bag
            /// </summary>
            public IDictionary<object, object> Properties => this._properties;

            /// <summary>
            /// Gets the time stamp.
            /// </summary>
            public DateTime TimeStamp => this._timeStamp;
        }
    }
}
