using Cognex.Explorer.NetworkInterface;


namespace Cognex.Explorer.Internal
{
    /// <summary>
    /// Handles low level network configuration.
    /// </summary>
    interface INetworkConfigurator
    {
        /// <summary>
        /// Configures the provided network adapter to use DHCP.
        /// </summary>
        /// <param name="adapter">Network adapter to configure.</param>
        void SetDhcp(INetworkAdapter adapter);

        /// <summary>
        /// Configures the provided network adapter to use static IP configuration.
        /// </summary>
        /// <param name="adapter">The network adapter to configure.</param>
        /// <param name="ipAddress">The new IP address.</param>
        /// <param name="subnetMask">The new sub net mask.</param>
        void SetStaticAddress(INetworkAdapter adapter, string ipAddress, string subnetMask);
    }
}
