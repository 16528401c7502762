using System.Xml.Serialization;

namespace Cognex.Telvaren.Net.Implementation.Internal
{

    /// <summary>
    /// Low level class used to connect to the sensor.
    /// </summary>
    [XmlRoot("DiagnosticLog")]
    public class TelvarenDiagnosticLogEntry
    {
        /// <summary>
        /// In-Sight log element.
        /// </summary>
        [XmlElement("LogEntry")]
        public TelvarenLogEntry[] LogEntries;
    }

    /// <summary>
    /// Low level class used to connect to the sensor.
    /// </summary>
    [XmlRoot("LogEntry")]
    public class TelvarenLogEntry
    {
        /// <summary>
        /// In-Sight log Entry element.
        /// </summary>
        public string TimeStamp;

        /// <summary>
        /// In-Sight log Entry element.
        /// </summary>
        public string Message;

        /// <summary>
        /// In-Sight log Entry element.
        /// </summary>
        public string Source;

        /// <summary>
        /// In-Sight log Entry element.
        /// </summary>
        public DiagnosticLogLevel Level;
    }
}
