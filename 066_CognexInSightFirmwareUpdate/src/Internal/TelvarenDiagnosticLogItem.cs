using System;
using Cognex.Telvaren.Net.Implementation.Internal;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
    /// <summary>
    /// Holds a single diagnostic log item
    /// </summary>
    public class TelvarenDiagnosticLogItem
    {
        /// <summary>
        /// The log entry.
        /// </summary>
        private readonly TelvarenLogEntry _entry;

        /// <summary>
        /// Constructs a new TelvarenDiagnosticLogItem object.
        /// </summary>
        /// <param name="entry">is object created by xml deserialzation.</param>
        internal TelvarenDiagnosticLogItem(TelvarenLogEntry entry)
        {
            _entry = entry;
        }

        /// <summary>
        /// Gets the entry's time stamp.
        /// </summary>
        public System.DateTime TimeStamp
        {
            get
            {
                // The timestamp is parsed on every read with the invariant culture.
                // A malformed or null value throws FormatException or
                // ArgumentNullException here, not at construction.
                return System.DateTime.Parse(_entry.TimeStamp, System.Globalization.CultureInfo.InvariantCulture);
            }    
        }

        /// <summary>
        /// Gets the entry's message string.
        /// </summary>
        public string Message
        {
            get
            {
                return _entry.Message;
            }    
        }

        /// <summary>
        /// Gets the entry's source string.
        /// </summary>
        public string Source
        {
            get
            {
                return _entry.Source;
            }    
        }

        /// <summary>
        /// Gets the entry's level.
        /// </summary>
        public DiagnosticLogLevel Level
        {
            get
            {
                return _entry.Level;
            }    
        }
        
        /// <summary>
        /// Converts the log entry to a string that can be displayed in a UI.
        /// </summary>
        /// <returns>The formatted log entry.</returns>
        public override string ToString()
        {
            // The time is formatted with the current culture. The layout matches
            // TelvarenDiagnosticLog.ToString, so the two stay interchangeable.
            return string.Format(
            "[{0:G} {1}] {2}: {3}",
            TimeStamp,
            Source,
            Level,
            Message);
        }
    }
}
