/*
 * Extends the read-only network queries with setters for host name, network interfaces and DHCP
 * timeout, and a network driver reset.
 */
using System.Threading;

using Cognex.Telvaren.Net;

namespace Cognex.Telvaren.Platform
{
    public interface INetworkControlService : INetworkService
    {
        void SetHostName(string hostname);
        void SetPrimaryNetworkInterface(TelvarenLocalNetworkInterface net);
        void SetNetworkInterface(TelvarenLocalNetworkInterface net);
        void SetDHCPTimeout(int timeout);
        void ResetNetworkDriver(ManualResetEvent exitEvt);
    }
}
