namespace Cognex.Telvaren.Net {
    /// <summary>
    /// Defines the physical location of a device.
    /// </summary>
    public enum TelvarenEthernetDeviceScope {
        /// <summary>
        /// Indicates that the device is on this system.
        /// </summary>
        LinkLocal = 0,

        /// <summary>
        /// Indicates that the device is on the same subnet.
        /// </summary>
        SubnetLocal,

        /// <summary>
        /// Indicates that the device is at a remote location.
        /// </summary>
        RemoteSubnet,

        /// <summary>
        /// Indicates the physical location couldn't be determined.
        /// </summary>
        Unknown
    }
}
