using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using Cognex.CogNamer.Client.Attributes;

namespace Cognex.CogNamer.Client
{
    /// <summary>
    /// Finds the devices of the name service and sends them commands. The packets go out through
    /// CogNamerNetworkStandIn, which stands in for the network the devices are on.
    /// </summary>
    public class CogNamerListener : IDisposable
    {
        private const int Timeout = 1000;
        private const int Retries = 3;

        private List<CogNamerDevice> _hosts = new List<CogNamerDevice>();
        private List<ICogNamerRemoteSubnet> _remoteSubnets = new List<ICogNamerRemoteSubnet>();
        private bool _disposed;

        /// <summary>
        /// The devices found by the last refresh.
        /// </summary>
        public IEnumerable<CogNamerDevice> Hosts
        {
            get { return _hosts.ToArray(); }
        }

        /// <summary>
        /// Raised when a refresh finds other devices, or other settings on them, than the one before.
        /// </summary>
        public event PropertyChangedEventHandler HostsChanged;

        /// <summary>
        /// The subnets beyond the local ones whose devices count as properly set up.
        /// </summary>
        public IList<ICogNamerRemoteSubnet> RemoteSubnets
        {
            get { return _remoteSubnets; }
        }

        /// <summary>
        /// Whether devices whose settings don't fit any local or remote subnet are listed too.
        /// </summary>
        public bool DiscoverMisconfiguredDevices { get; set; }

        /// <summary>
        /// Asks every device to introduce itself and lists those that answer.
        /// </summary>
        public void Refresh()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException("CogNamerListener");
            }
            List<CogNamerDevice> found = new List<CogNamerDevice>();
            foreach (CogNamerNetworkStandIn.Answer answer in CogNamerNetworkStandIn.Send(new CogNamerPacket(CogNamerCommand.Hello, CogNamerPacket.Broadcast).ToBytes(), null, Timeout))
            {
                CogNamerDevice device = ReadAnswer(answer, _remoteSubnets);
                if (device != null && (DiscoverMisconfiguredDevices || device.Scope != CogNamerEthernetDeviceScope.Misconfigured))
                {
                    found.RemoveAll(d => d.UniqueIdentity == device.UniqueIdentity);
                    found.Add(device);
                }
            }
            bool changed = !found.Select(d => d.Fingerprint).SequenceEqual(_hosts.Select(d => d.Fingerprint));
            _hosts = found;
            if (changed && HostsChanged != null)
            {
                HostsChanged(this, new PropertyChangedEventArgs("Hosts"));
            }
        }

        /// <summary>
        /// Makes the device flash its lights so that it can be told apart.
        /// </summary>
        public void SendFlash(CogNamerDevice device)
        {
            CogNamerPacket packet = new CogNamerPacket(CogNamerCommand.Flash, 0);
            packet.Add(CogNamerAttributeType.MacAddress, CogNamerPacket.MacBytes(device.MacAddress));
            Exchange(packet, device.IPAddress, Timeout, Retries);
        }

        /// <summary>
        /// Gives the device new network settings (or, with reset, resets it to its factory settings); throws
        /// CogNamerException when it refuses them or does not answer.
        /// </summary>
        public void SendSetNetwork(CogNamerDevice device, string userName, string password, string hostName, bool dhcp, IPAddress ipAddress,
            IPAddress subnetMask, IPAddress defaultGateway, IPAddress dnsServer, string domainName, bool reset, int timeout, int retries)
        {
            CogNamerPacket packet = new CogNamerPacket(reset ? CogNamerCommand.FactoryReset : CogNamerCommand.IPAssign, 0);
            packet.Add(CogNamerAttributeType.MacAddress, CogNamerPacket.MacBytes(device.MacAddress));
            if (!string.IsNullOrEmpty(userName))
            {
                packet.Add(CogNamerAttributeType.Credentials, CogNamerPacket.Credentials(userName, password));
            }
            packet.Add(CogNamerAttributeType.HostName, hostName ?? "");
            if (dhcp)
            {
                packet.Add(CogNamerAttributeType.NetworkSettings, new byte[] { 1 });
            }
            else
            {
                packet.Add(CogNamerAttributeType.IpAddress, (ipAddress ?? IPAddress.Any).GetAddressBytes());
                packet.Add(CogNamerAttributeType.NetworkSettings, CogNamerPacket.NetworkSettings(false, subnetMask, defaultGateway, dnsServer, domainName));
            }
            Exchange(packet, device.IPAddress, timeout, retries);
        }

        public static CogNamerDevice ResolveDevice(IPAddress ipAddress, string hostName)
        {
            CogNamerPacket packet = new CogNamerPacket(CogNamerCommand.Identify, CogNamerPacket.Broadcast);
            if (ipAddress != null)
            {
                packet.Add(CogNamerAttributeType.IpAddress, ipAddress.GetAddressBytes());
            }
            if (hostName != null)
            {
                packet.Add(CogNamerAttributeType.HostName, hostName);
            }
            foreach (CogNamerNetworkStandIn.Answer answer in CogNamerNetworkStandIn.Send(packet.ToBytes(), null, Timeout))
            {
                CogNamerDevice device = ReadAnswer(answer, new ICogNamerRemoteSubnet[0]);
                if (device != null)
                {
                    return device;
                }
            }
            return null;
        }

        public static CogNamerDevice ResolveDevice(IPAddress ipAddress)
        {
            return ResolveDevice(ipAddress, null);
        }

        public static CogNamerDevice ResolveDevice(string hostName)
        {
            return ResolveDevice(null, hostName);
        }

        public void Dispose()
        {
            _disposed = true;
            _hosts = new List<CogNamerDevice>();
        }

        /// <summary>
        /// Sends the packet to the device until it answers (at most retries times) and throws unless it answers NoError.
        /// </summary>
        private static void Exchange(CogNamerPacket packet, IPAddress destination, int timeout, int retries)
        {
            for (int attempt = 0; attempt < Math.Max(retries, 1); attempt++)
            {
                foreach (CogNamerNetworkStandIn.Answer answer in CogNamerNetworkStandIn.Send(packet.ToBytes(), destination, timeout))
                {
                    CogNamerPacket reply = CogNamerPacket.Parse(answer.Data);
                    if (reply != null && (reply.Flags & CogNamerPacket.Response) != 0 && reply.Command == packet.Command)
                    {
                        if (reply.ErrorCode != CogNamerErrorCode.NoError)
                        {
                            throw new CogNamerException(reply.ErrorCode);
                        }
                        return;
                    }
                }
            }
            throw new CogNamerException(CogNamerErrorCode.NoResponse);
        }

        /// <summary>
        /// The device that sent an answer, with its scope: on the subnet of the local interface it came through, on a
        /// remote subnet, or misconfigured. Packets that are no answers give null.
        /// </summary>
        private static CogNamerDevice ReadAnswer(CogNamerNetworkStandIn.Answer answer, IEnumerable<ICogNamerRemoteSubnet> remoteSubnets)
        {
            CogNamerPacket packet = CogNamerPacket.Parse(answer.Data);
            if (packet == null || (packet.Flags & CogNamerPacket.Response) == 0 || packet.ErrorCode != CogNamerErrorCode.NoError
                || packet.Find((int)CogNamerAttributeType.MacAddress) == null)
            {
                return null;
            }
            byte[] ip = packet.Find((int)CogNamerAttributeType.IpAddress);
            IPAddress address = ip == null ? answer.Sender : new IPAddress(ip);
            CogNamerEthernetDeviceScope scope = CogNamerEthernetDeviceScope.Misconfigured;
            if (CogNamerNetworkAdapter.GetAllNetworkAdapters().Any(nic => nic.IP.Equals(answer.LocalInterface) && OnSubnet(address, nic.IP, nic.SubnetMask)))
            {
                scope = CogNamerEthernetDeviceScope.LocalSubnet;
            }
            else if (remoteSubnets.Any(subnet => OnSubnet(address, subnet.IPAddress, subnet.Mask)))
            {
                scope = CogNamerEthernetDeviceScope.RemoteSubnet;
            }
            return new CogNamerDevice(packet, answer.Sender, answer.LocalInterface, scope);
        }

        private static bool OnSubnet(IPAddress address, IPAddress subnet, IPAddress mask)
        {
            byte[] a = address.GetAddressBytes(), s = subnet.GetAddressBytes(), m = mask.GetAddressBytes();
            return a.Length == 4 && s.Length == 4 && m.Length == 4 && Enumerable.Range(0, 4).All(i => (a[i] & m[i]) == (s[i] & m[i]));
        }
    }
}
