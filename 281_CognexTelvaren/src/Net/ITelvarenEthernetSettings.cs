using System.Net;

namespace Cognex.Telvaren.Net {
    /// <summary>
    /// Defines the ethernet settings for a TELVAREN capable device.
    /// </summary>
    public interface ITelvarenEthernetSettings {
        /// <summary>
        /// <see cref="ITelvarenEthernetSettings.HostName"/>
        /// </summary>
        string HostName { get; }

        /// <summary>
        /// The address properties are plain strings, so their format is not checked here.
        /// </summary>
        bool Dhcp { get; }

        string DomainName { get; }

        string Gateway { get; }

        string IpAddress { get; }

        string SubMask { get; }

        /// <summary>
        /// The MAC address is held as a number rather than text.
        /// </summary>
        long MacId { get; }

        string PrimaryDNS { get; }

        TelvarenEthernetDeviceScope DeviceScope { get; }

        /// <summary>
        /// This is the local adapter through which the device was reached. It pairs with
        /// DeviceScope.
        /// </summary>
        IPAddress LocalInterface { get; }
    }
}
