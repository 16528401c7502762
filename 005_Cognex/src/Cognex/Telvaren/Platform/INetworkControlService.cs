using System.Threading;

namespace Cognex.Telvaren.Platform
{
    /// <summary>
    /// Provides control over the networking settings of the underlying platform.
    /// </summary>
    public interface INetworkControlService : INetworkService
    {
        /// <summary>
        /// Sets the hostname.
        /// </summary>
        void SetHostName(string hostname);

        /// <summary>
        /// Sets the main TelvarenLocalNetworkInterface.
        /// </summary>
        void SetPrimaryNetworkInterface(Cognex.Telvaren.Net.TelvarenLocalNetworkInterface net);

        /// <summary>
        /// Sets a TelvarenLocalNetworkInterface.
        /// </summary>
        void SetNetworkInterface(Cognex.Telvaren.Net.TelvarenLocalNetworkInterface net);

        /// <summary>
        /// Sets the DHCP timeout.
        /// </summary>
        void SetDHCPTimeout(int timeout);

        /// <summary>
        /// Resets the network driver.
        /// </summary>
        void ResetNetworkDriver(ManualResetEvent exitEvt);
    }
}
