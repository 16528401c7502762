namespace Cognex.Telvaren.Net.Implementation
{
	using System;
	using System.Collections.Generic;
    using System.Net;
    using System.Net.Sockets;

    /// <summary>
    /// Represents a network interface card (or wireless network adapter)
    /// </summary>
    public class TelvarenNetworkAdapter
    {
        /// <summary>
        /// The index of this TelvarenNetworkAdapter within the System's computed
        /// network adapter table
        /// </summary>
        public readonly long Index;

        /// <summary>
        /// The IP of this TelvarenNetworkAdapter
        /// </summary>
        public readonly IPAddress IP;

        /// <summary>
        /// The subnet mask of this TelvarenNetworkAdapter
        /// </summary>
        public readonly IPAddress SubnetMask;

        /// <summary>
        /// The subnet broadcast address ((IP & SubnetMask) | ~SubnetMask) of this TelvarenNetworkAdapter
        /// </summary>
        public readonly IPAddress SubnetBroadcast;

        /// <summary>
        /// Creates a TelvarenNetworkAdapter given an index, IP address, and subnet mask
        /// </summary>
        /// <param name="index">the index of this TelvarenNetworkAdapter within the System's computed network adapter table</param>
        /// <param name="ip">the IP of this TelvarenNetworkAdapter</param>
        /// <param name="subnetMask">the subnet mask of this TelvarenNetworkAdapter</param>
        private TelvarenNetworkAdapter(long index, IPAddress ip, IPAddress subnetMask)
        {
            this.Index = index;
            this.IP = ip;
            this.SubnetMask = subnetMask;

            byte[] ipAddrBytes = ip.GetAddressBytes();
            byte[] ipSubnetBytes = subnetMask.GetAddressBytes();
            // Accumulated in a long so the uint cast below stays positive; IPAddress(long) reads
            // the value with the first address byte in the low-order bits.
            long outubnetBcastAddress = 0;
            for (int i = 0; i < ipAddrBytes.Length; i++)
            {
                // ~ on a byte promotes to int and sets the upper bits too, so the result must be
                // masked to 0xff before shifting.
                int broadcast = (ipAddrBytes[i] & ipSubnetBytes[i]) | ~ipSubnetBytes[i];
                outubnetBcastAddress |= (uint)((broadcast & 0xff) << (i * 8));
            }
            this.SubnetBroadcast = new IPAddress(outubnetBcastAddress);
        }

        /// <summary>
        /// Uses the System's computed network adapter table to return all ipv4 network adapters on this system
        /// </summary>
        /// <returns>an array of TelvarenNetworkAdapter</returns>
        public static TelvarenNetworkAdapter[] GetAllNetworkAdapters()
        {
            List<TelvarenNetworkAdapter> adapterList = new List<TelvarenNetworkAdapter>();
			// The native table stores addresses as 32-bit values that IPAddress(long) takes
			// directly, and the index of each row is kept as the adapter Index.
			NativeMethods.Network.IpAddressRow[] ipAdapters = NativeMethods.Network.GetIpAddressTable();
            for (int i = 0; i < ipAdapters.Length; i++)
            {
                // Rows with a zero address are skipped, so unconfigured adapters never appear in
                // the result.
                if (ipAdapters[i].dwAddr != 0)
                    adapterList.Add(
                        new TelvarenNetworkAdapter(
                            ipAdapters[i].dwIndex, 
                            new IPAddress(ipAdapters[i].dwAddr), 
                            new IPAddress(ipAdapters[i].dwMask)));
            }
            return adapterList.ToArray();
        }

        /// <summary>
        /// Determines if a given IP is within the subnet of this TelvarenNetworkAdapter
        /// </summary>
        /// <param name="ip">the ip to test</param>
        /// <returns>a bool where true indicates that the ip is within the subnet of this TelvarenNetworkAdapter</returns>
        public bool IsInSubnet(IPAddress ip)
        {
            bool isInSubnet = false;

            // only support IpV4 for now
            if (ip.AddressFamily == AddressFamily.InterNetwork)
            {
                isInSubnet = true;
                byte[] netAddrBytes = this.IP.GetAddressBytes();
                byte[] netSubnetBytes = this.SubnetMask.GetAddressBytes();
                byte[] ipAddrBytes = ip.GetAddressBytes();
                for (int i = 0; i < 4; i++)
                {
                    // The two addresses match only when every masked byte is equal; the first
                    // differing byte ends the test.
                    if ((netAddrBytes[i] & netSubnetBytes[i]) != (ipAddrBytes[i] & netSubnetBytes[i]))
                    {
                        isInSubnet = false;
                        break;
                    }
                }
            }
            return isInSubnet;
        }

        public override bool Equals(object obj)
        {
            TelvarenNetworkAdapter other = obj as TelvarenNetworkAdapter;
            if (other == null) return false;
            // Equality needs index, address and mask all equal, so the same IP on two adapter rows
            // gives two distinct adapters.
            return (this.Index == other.Index && this.IP.Equals(other.IP) && this.SubnetMask.Equals(other.SubnetMask));
        }

        public override int GetHashCode()
        {
            // Uses the same three fields as Equals, keeping hash codes consistent with equality.
            return (this.IP.GetHashCode() ^ this.SubnetMask.GetHashCode() ^ this.Index.GetHashCode());
        }
    };
}
