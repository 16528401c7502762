/*
 * Wraps a raw event-log entry as an Exception. The constructor pulls the exception type name out
 * of the text with a regex and keeps the full text and optional timestamp, which ToString lays out
 * as a readable report.
 */
using System.Text;
using System.Text.RegularExpressions;
using System;

namespace Cognex.Designer.VisionPro.IDE.Internal.Telemetry
{
	internal class EventLogExceptionWrapper : Exception
	{
		private readonly string m_rawEventData;
		private readonly string m_exceptionType;
		private readonly DateTime? m_timestamp;

		public EventLogExceptionWrapper(string exceptionString, DateTime? timestamp)
		{
			// The finally block assigns the raw data and timestamp even if the match throws, but
			// such an exception still leaves the constructor.
			try
			{ 
			// The event log data contains a string which is the type name of the exception:
			// <Type>	EventLogExceptionWrapper</Type>
			var exceptionTypeMatch = Regex.Match(exceptionString, @"<Type>\s*(.+?)\s*</Type>");
			// For "<Type> Foo.Bar </Type>", group 1 gives "Foo.Bar". With no match the group value
			// is empty, so ExceptionType is "".
			this.m_exceptionType = exceptionTypeMatch.Groups[1].Value.Trim();
			}
			finally 
			{
				this.m_rawEventData = exceptionString;
				this.m_timestamp = timestamp;
			}
		}

		public string ExceptionType { get { return this.m_exceptionType; } }

		public string RawEventData { get { return this.m_rawEventData; } }

		public DateTime? Timestamp { get { return this.m_timestamp; } }

		public override string ToString()
		{
			var builder = new StringBuilder();

			builder.AppendLine("EventLogExceptionWrapper with exception type " + this.ExceptionType);
			// A null timestamp formats as an empty string.
			builder.AppendLine(string.Format("\tTimestamp: {0}", this.Timestamp));
			builder.AppendLine("\tData from EventLog:");
			builder.Append(this.RawEventData);

			return builder.ToString();
		}
	}
}
