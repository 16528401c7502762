/*
 * Defines the shapes XmlSerializer maps to and from machine status and diagnostic log XML. Each
 * public field becomes a child element named after the field, and nearly all values stay as raw
 * text.
 */
using System.Xml.Serialization;

namespace Cognex.Telvaren.Net.Implementation.Internal
{
    [XmlRoot("MachineStatus")]
    public class TelvarenMachineStatusEntry
    {
        public string TimeAndDate;

        public string HostName;

        public string InSightModel;

        public string FirmwareVersion;

        public string BootTime;

        public string ActiveJob;

        public string JobLoadTime;

        public string Online;

        public string OperationalStatus;

        public string UserName;

        public string UserHostName;

        public string UserData;

        public string TelnetPort;

        public string FtpLocalPort;

        public string FtpRemotePort;

        /// <summary>
        /// Kept as a plain string, not parsed into TelvarenDiagnosticLogEntry.
        /// </summary>
        public string DiagnosticLog;

        public string Inputs;

        public string Outputs;

        public string Cameras;

        /// <summary>
        /// When nested, the element name comes from this field; the IOCard XmlRoot applies only
        /// when the type is the document root.
        /// </summary>
        public TelvarenMachineStatusIOEntry IOCard;
    }

    [XmlRoot("IOCard")]
    public class TelvarenMachineStatusIOEntry
    {
        public string FirmwareVersion;

        public string IP;

        public string MAC;
    }

    [XmlRoot("DiagnosticLog")]
    public class TelvarenDiagnosticLogEntry
    {
        /// <summary>
        /// Each LogEntry element sits directly under DiagnosticLog, with no wrapper element around
        /// the array.
        /// </summary>
        [XmlElement("LogEntry")]
        public TelvarenLogEntry[] LogEntries;
    }

    [XmlRoot("LogEntry")]
    public class TelvarenLogEntry
    {
        public string TimeStamp;

        public string Message;

        public string Source;

        /// <summary>
        /// The only non-text value in the log entry: its text is read into DiagnosticLogLevel.
        /// </summary>
        public DiagnosticLogLevel Level;
    }

}
