namespace Cognex.Telvaren.Net.Implementation
{
    using System;
    using Cognex.Telvaren.Net.Implementation.Internal;


    /// <summary>
    /// A representation of the data associated with a single TELVAREN log entry
    /// </summary>
	public class TelvarenDiagnosticLogItem
	{
        private readonly TelvarenLogEntry _entry;

        internal TelvarenDiagnosticLogItem(TelvarenLogEntry entry)
        {
            _entry = entry;
        }

        /// <summary>
        /// DateTime at which this log item was created
        /// </summary>
        public DateTime TimeStamp
        {
            // Parsed on every read using the invariant culture, so a malformed timestamp throws
            // FormatException here rather than at construction.
            get { return DateTime.Parse(_entry.TimeStamp, System.Globalization.CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// The user message associated with this log item
        /// </summary>
        public string Message
        {
            get { return _entry.Message; }
        }

        /// <summary>
        /// The source (TELVAREN component name) associated with this log item
        /// </summary>
        public string Source
        {
            get { return _entry.Source; }
        }

        /// <summary>
        /// Log level associated with this log item
        /// </summary>
        public DiagnosticLogLevel Level
        {
            get { return _entry.Level; }
        }

        /// <summary>
        /// String representation of this TELVAREN log item 
        /// </summary>
        /// <returns>a string containing the TimeStamp, Component, Level, and Message</returns>
        public override string ToString()
        {
            // The G specifier gives the culture's short date and long time; reading TimeStamp here
            // means a bad timestamp also makes ToString throw.
            return string.Format("[{0:G} {1}] {2}: {3}", this.TimeStamp, this.Source, this.Level, this.Message);
        }
	}
}
