using System.Xml.Serialization;

namespace Cognex.Telvaren.Net.Implementation.Internal
{
    /// <summary>
    /// Low level class used to connect to the sensor.
    /// </summary>
    [XmlRoot("IOCard")]
    public class TelvarenMachineStatusIOEntry
    {
        /// <summary>
        /// Io card version.
        /// </summary>
        public string FirmwareVersion;

        /// <summary>
        /// IO card's ip address.
        /// </summary>
        public string IP;

        /// <summary>
        /// IO card's mac address.
        /// </summary>
        public string MAC;
    }
}
