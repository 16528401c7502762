using System.Net;
using System.Threading;

using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Platform
{
    /// <summary>
    /// Provides access to networking services specific to the underlying platform.
    /// </summary>
    public interface INetworkService
    {
        /// <summary>
        /// Gets information on the device, if present.
        /// </summary>
        Cognex.Telvaren.Net.TelvarenCogNamerDeviceInfo GetDeviceInfo();

        /// <summary>
        /// Returns the current hostname.
        /// </summary>
        string GetHostName();

        /// <summary>
        /// Returns the main TelvarenLocalNetworkInterface.
        /// </summary>
        Cognex.Telvaren.Net.TelvarenLocalNetworkInterface CreatePrimaryNetworkInterface();

        /// <summary>
        /// Returns all of the TelvarenLocalNetworkInterfaces.
        /// </summary>
        Cognex.Telvaren.Net.TelvarenLocalNetworkInterface[] CreateAllNetworkInterfaces();

        /// <summary>
        /// Returns the current primary IP address.
        /// </summary>
        IPAddress GetCurrentIP();

        /// <summary>
        /// String form of the current primary IP address; GetCurrentIP returns the same address as
        /// an IPAddress.
        /// </summary>
        string GetCurrentIPString();

        /// <summary>
        /// Returns the configured DHCP timeout.
        /// </summary>
        /// <returns>The DHCP timeout in seconds.</returns>
        int GetDHCPTimeout();

        /// <summary>
        /// Returns a list of devices currently on the network.
        /// </summary>
        string[] GetLocalDevices();

        /// <summary>
        /// Waits for a valid IP Address to be obtained
        /// </summary>
        /// <param name="timeout"></param>
        /// <param name="exitEvt">So we can make this thread (eventually) terminate. Important when called from the UI</param>
        bool WaitForValidIPAddress(int timeout, ManualResetEvent exitEvt);
    }
}
