/*
 * Defines plain classes that XmlSerializer maps to a MachineStatus XML document with an optional
 * nested IOCard element. Every value, including ports and times, is kept as a string.
 */
namespace Cognex.Telvaren.Net.Implementation.Internal
{
    #region TelvarenMachineStatusEntry Class

    [System.Xml.Serialization.XmlRoot("MachineStatus")]
    public class TelvarenMachineStatusEntry
    {
        /// <summary>
        /// Each public field maps to a child element of the same name.
        /// </summary>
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
        public string DiagnosticLog;
        public string Inputs;
        public string Outputs;
        public string Cameras;
        /// <summary>
        /// Left null when the IOCard element is absent.
        /// </summary>
        public TelvarenMachineStatusIOEntry IOCard;
    }

    [System.Xml.Serialization.XmlRoot("IOCard")]
    public class TelvarenMachineStatusIOEntry
    {
        public string FirmwareVersion;
        public string IP;
        public string MAC;
    }

    #endregion TelvarenMachineStatusEntry Class
}   // namespace Cognex.Telvaren.Net.Implementation.Internal
