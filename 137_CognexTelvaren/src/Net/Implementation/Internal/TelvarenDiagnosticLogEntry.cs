using System;
using System.Xml.Serialization;

namespace Cognex.Telvaren.Net.Implementation.Internal
{
    /// <summary>
    /// This class holds the entries of the DiagnosticLog as an array of <see cref="TelvarenLogEntry"/>,
    /// which is useful for displaying the log one entry at a time.
    /// </summary>
    /// <seealso cref="TelvarenLogEntry"/>
    [XmlRoot("DiagnosticLog")]
    public class TelvarenDiagnosticLogEntry
    {
        /// <summary>
        /// Array of <see cref="TelvarenLogEntry"/> useful for displaying the log
        /// one entry at a time.
        /// </summary>
        [XmlElement("LogEntry")]
        public TelvarenLogEntry[] LogEntries;
    }
    /// <summary>
    /// This class corresponds to an entry in the DiagnosticLog for Cognex Communications Interface (TelvarenNet).
    /// It specifically identifies the time of the message, the message itself, the source of the message, and
    /// the DiagnosticLogLevel.
    /// </summary>
    /// <seealso cref="TelvarenDiagnosticLogEntry"/>
    [XmlRoot("LogEntry")]
    public class TelvarenLogEntry
    {
        /// <summary>
        /// The time this message was logged.
        /// </summary>
        public string TimeStamp;
        /// <summary>
        /// The message of the log entry.
        /// </summary>
        public string Message;
        /// <summary>
        /// The source of the message, typically this is the assembly name that generated this log entry.
        /// </summary>
        public string Source;
        /// <summary>
        /// The DiagnosticLogLevel associated with this entry,
        /// </summary>
        public DiagnosticLogLevel Level;
    }
}
