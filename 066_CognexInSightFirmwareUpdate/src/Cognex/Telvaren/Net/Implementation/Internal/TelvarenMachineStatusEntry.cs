using System.Xml.Serialization;

namespace Cognex.Telvaren.Net.Implementation.Internal
{
    /// <summary>
    /// Low level class used to connect to the sensor.
    /// </summary>
    [XmlRoot("MachineStatus")]
    public class TelvarenMachineStatusEntry
    {
        /// <summary>
        /// Machine status element.
        /// </summary>
        public string TimeAndDate;

        /// <summary>
        /// Machine status element.
        /// </summary>
        public string HostName;

        /// <summary>
        /// Machine status element.
        /// </summary>
        public string InSightModel;

        /// <summary>
        /// Machine status element.
        /// </summary>
        public string FirmwareVersion;

        /// <summary>
        /// Machine status element.
        /// </summary>
        public string BootTime;

        /// <summary>
        /// Machine status element.
        /// </summary>
        public string ActiveJob;

        /// <summary>
        /// Machine status element.
        /// </summary>
        public string JobLoadTime;

        /// <summary>
        /// Machine status element.
        /// </summary>
        public string Online;

        /// <summary>
        /// Machine status element.
        /// </summary>
        public string OperationalStatus;

        /// <summary>
        /// Machine status element.
        /// </summary>
        public string UserName;

        /// <summary>
        /// Machine status element.
        /// </summary>
        public string UserHostName;

        /// <summary>
        /// Machine status element.
        /// </summary>
        public string UserData;

        /// <summary>
        /// Machine status element.
        /// </summary>
        public string TelnetPort;

        /// <summary>
        /// Machine status element.
        /// </summary>
        public string FtpLocalPort;

        /// <summary>
        /// Machine status element.
        /// </summary>
        public string FtpRemotePort;

        /// <summary>
        /// Machine status element.
        /// </summary>
        public string DiagnosticLog;

        /// <summary>
        /// Machine status element.
        /// </summary>
        public string Inputs;

        /// <summary>
        /// Machine status element.
        /// </summary>
        public string Outputs;

        /// <summary>
        /// Machine status element.
        /// </summary>
        public string Cameras;

        /// <summary>
        /// Machine status IO board element.
        /// </summary>
        public TelvarenMachineStatusIOEntry IOCard;
    }
}
