using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Cognex.Explorer.NetworkInterface
{
    public interface INetworkAdapter
    {
        string AdapterName { get; }
        string Description { get; }
        string MacAddress { get; }
        IPAddress Address { get; }
        IPAddress SubnetMask { get; }
        bool DHCPEnabled { get; }
    }

    public interface INetworkAdapters
    {
        IEnumerable<INetworkAdapter> GetAdapters();
    }

    /// <summary>
    /// The machine's own network adapters (loopback left out), each with its MAC address as twelve hex digits and its
    /// first IPv4 address.
    /// </summary>
    public class NetworkAdapters : INetworkAdapters
    {
        public IEnumerable<INetworkAdapter> GetAdapters()
        {
            return System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces()
                .Where(nic => nic.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(nic => new NetworkAdapter(nic))
                .ToList();
        }

        private class NetworkAdapter : INetworkAdapter
        {
            private readonly System.Net.NetworkInformation.NetworkInterface nic;

            public NetworkAdapter(System.Net.NetworkInformation.NetworkInterface nic)
            {
                this.nic = nic;
            }

            public string AdapterName => nic.Name;

            public string Description => nic.Description;

            public string MacAddress => nic.GetPhysicalAddress().ToString();

            public IPAddress Address => IPv4()?.Address ?? IPAddress.None;

            public IPAddress SubnetMask => IPv4()?.IPv4Mask ?? IPAddress.None;

            public bool DHCPEnabled => nic.GetIPProperties().GetIPv4Properties()?.IsDhcpEnabled ?? false;

            private UnicastIPAddressInformation IPv4()
            {
                return nic.GetIPProperties().UnicastAddresses.FirstOrDefault(a => a.Address.AddressFamily == AddressFamily.InterNetwork);
            }
        }
    }
}
