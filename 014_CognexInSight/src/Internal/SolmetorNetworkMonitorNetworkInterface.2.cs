/*
 * Declares internal contracts for sending monitor packets to one endpoint or as a subnet
 * broadcast, and for handlers receiving packets and network-change notices.
 */
using System.Net;

namespace Cognex.InSight.Internal
{
    internal interface INetworkMonitorNetworkInterface
    {
        void SendPacket(byte[] packet, int len, IPEndPoint dest);
        void SendSubnetBroadcast(byte[] packet, int len);
    }

    internal interface INetworkMonitorProtocolHandler
    {
        bool HandlePacket(SolmetorNetworkMonitorNetworkInterface.Packet p);
        void NetworkChangedNotify();
    }
}
