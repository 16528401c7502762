/*
 * Declares read-only network queries for device info, host name, local interfaces, the current IP
 * address, DHCP timeout and local devices, plus a wait for a valid IP address.
 */
using System.Net;
using System.Threading;

using Cognex.Telvaren.Net;
using Cognex.Telvaren.Net.Implementation.Internal;


namespace Cognex.Telvaren.Platform
{
    public interface INetworkService
    {
        TelvarenCogNamerDeviceInfo GetDeviceInfo();
        string GetHostName();
        TelvarenLocalNetworkInterface CreatePrimaryNetworkInterface();
        TelvarenLocalNetworkInterface[] CreateAllNetworkInterfaces();
        IPAddress GetCurrentIP();
        string GetCurrentIPString();
        int GetDHCPTimeout();
        string[] GetLocalDevices();
        bool WaitForValidIPAddress(int timeout, ManualResetEvent exitEvt);
    }
}
