namespace Cognex.Designer.VisionPro.Common
{
	using System.Collections.Generic;

	using Cognex.Designer.Core;
	using Cognex.Designer.Core.Internal;
	using Cognex.Diagnostics.Logging;
	using Cognex.ServiceLocator;

	using global::NLog;
	using global::NLog.Targets;

	using LogLevel = Cognex.Diagnostics.Logging.LogLevel;

	/// <summary>
	/// The NLog target.
	/// </summary>
	public class NLogTarget : TargetWithLayout
	{
		/// <summary>
		/// The target where the logged message should be redirected to.
		/// </summary>
		private readonly IConsole target;

		/// <summary>
		/// Initializes a new instance of the <see cref="NLogTarget"/> class.
		/// </summary>
		/// <param name="target">
		/// The target where the logged message should be redirected to. 
		/// </param>
		public NLogTarget(IConsole target)
		{
			this.target = target;
		}

		/// <summary>
		/// Writes the specified log message.
		/// </summary>
		/// <param name="logEvent">
		/// The log event info. 
		/// </param>
		protected override void Write(LogEventInfo logEvent)
		{
			// Only an ApplicationComponentException adds the node location and parameters. A null
			// or any other exception passes the event through unchanged.
			ApplicationComponentException exception = logEvent.Exception as ApplicationComponentException;

			if (exception == null)
			{
				this.target.Write(new ConsoleMessage(logEvent.FormattedMessage, ConvertLogLevel(logEvent.Level), logEvent.Exception, logEvent.Properties));
			}
			else
			{
				// A value already on the event wins over the one taken from the exception.
				// Checking first also avoids Add throwing on an existing key.
				if (!logEvent.Properties.ContainsKey(Resources.ConsoleNodeErrorLocPropertyKey))
				{
					// This writes into the event's own property dictionary, and that same
					// dictionary object is passed on to the console message.
					logEvent.Properties.Add(Resources.ConsoleNodeErrorLocPropertyKey, SystemLog.FormatUri(exception.Path));
				}

				if (!logEvent.Properties.ContainsKey(Resources.ConsoleNodeParametersPropertyKey))
				{
					logEvent.Properties.Add(Resources.ConsoleNodeParametersPropertyKey, exception.Parameters);
				}

				this.target.Write(new ConsoleMessage(logEvent.FormattedMessage, ConvertLogLevel(logEvent.Level), logEvent.Exception, logEvent.Properties));
			}
		}

		/// <summary>
		/// Converts the log level.
		/// </summary>
		/// <param name="level">
		/// The log level. 
		/// </param>
		/// <returns>
		/// The <see cref="LogLevel"/>. 
		/// </returns>
		private LogLevel ConvertLogLevel(global::NLog.LogLevel level)
		{
			// Warn maps to Warning and Fatal to Critical. Trace, and any level not matched here
			// such as Off, become Trace.
			if (level == global::NLog.LogLevel.Debug)
			{
				return LogLevel.Debug;
			}

			if (level == global::NLog.LogLevel.Info)
			{
				return LogLevel.Info;
			}

			if (level == global::NLog.LogLevel.Warn)
			{
				return LogLevel.Warning;
			}

			if (level == global::NLog.LogLevel.Error)
			{
				return LogLevel.Error;
			}

			if (level == global::NLog.LogLevel.Fatal)
			{
				return LogLevel.Critical;
			}

			return LogLevel.Trace;
		}

		/// <summary>
		/// Provides an implentation of <see cref="IConsoleMessage"/> that can be used
		/// when messages are targeted at the console.
		/// </summary>
		public class ConsoleMessage : IConsoleMessage
		{
			/// <summary>
			/// The value of the expception property.
			/// </summary>
			private readonly System.Exception exception;

			/// <summary>
			/// The value of the exception level.
			/// </summary>
			private readonly LogLevel level;

			/// <summary>
			/// The value of the message property.
			/// </summary>
			private readonly string message;

			/// <summary>
			/// The value of the properties property.
			/// </summary>
			private readonly IDictionary<object, object> properties;

			/// <summary>
			/// The value of the exception time stamp.
			/// </summary>
			private readonly System.DateTime timeStamp;

			/// <summary>
			/// Initializes a new instance of the <see cref="ConsoleMessage"/> class.
			/// </summary>
			/// <param name="message">
			/// The message.
			/// </param>
			/// <param name="level">
			/// The logging level, which indicates the logging characteristics to use when displaying the message.
			/// </param>
			/// <param name="exception">
			/// The optional exception that caused the log entry.
			/// </param>
			/// <param name="properties">
			/// Contains additional information that the caller might what to display
			/// to the user or write into the log files, but that is not part of the formatted
			/// message.
			/// </param>
			public ConsoleMessage(string message, LogLevel level, System.Exception exception, IDictionary<object, object> properties)
			{
				// Taken when the message object is built, in local time, not from the log event's
				// own time stamp.
				this.timeStamp = System.DateTime.Now;
				this.message = message;
				this.level = level;
				this.exception = exception;
				// Kept by reference, not copied, so later changes to the dictionary show through
				// Properties.
				this.properties = properties;
			}

			/// <summary>
			/// Gets the exception instance.
			/// </summary>
			public System.Exception Exception
			{
				get
				{
					return this.exception;
				}
			}

			/// <summary>
			/// Gets the level.
			/// </summary>
			public LogLevel Level
			{
				get
				{
					return this.level;
				}
			}

			/// <summary>
			/// Gets the message.
			/// </summary>
			public string Message
			{
				get
				{
					return this.message;
				}
			}

			/// <summary>
			/// Gets properties that can be used to capture additional information beyond the message
			/// and exception.
			/// </summary>
			public IDictionary<object, object> Properties
			{
				get
				{
					return this.properties;
				}
			}

			/// <summary>
			/// Gets the time stamp.
			/// </summary>
			public System.DateTime TimeStamp
			{
				get
				{
					return this.timeStamp;
				}
			}
		}
	}
}
