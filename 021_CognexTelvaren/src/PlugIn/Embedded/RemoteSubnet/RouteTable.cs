using System;
using System.Net;
using System.Runtime.InteropServices;

namespace Cognex.Telvaren.PlugIn.Embedded.RemoteSubnet
{
    /// <summary>
    /// Adds and removes entries of the IPv4 route table, so that remote subnets are reached
    /// through their gateway. Each call returns the system's error code: 0 means done.
    /// </summary>
    internal static class RouteTable
    {
        private const int MIB_IPROUTE_TYPE_INDIRECT = 4;
        private const int MIB_IPPROTO_NETMGMT = 3;
        private const int ERROR_NOT_FOUND = 1168;

        [StructLayout(LayoutKind.Sequential)]
        private struct MIB_IPFORWARDROW
        {
            public uint dwForwardDest;
            public uint dwForwardMask;
            public uint dwForwardPolicy;
            public uint dwForwardNextHop;
            public uint dwForwardIfIndex;
            public uint dwForwardType;
            public uint dwForwardProto;
            public uint dwForwardAge;
            public uint dwForwardNextHopAS;
            public int dwForwardMetric1;
            public int dwForwardMetric2;
            public int dwForwardMetric3;
            public int dwForwardMetric4;
            public int dwForwardMetric5;
        }

        [DllImport("iphlpapi.dll")]
        private static extern int CreateIpForwardEntry(ref MIB_IPFORWARDROW route);

        [DllImport("iphlpapi.dll")]
        private static extern int DeleteIpForwardEntry(ref MIB_IPFORWARDROW route);

        [DllImport("iphlpapi.dll")]
        private static extern int GetBestInterface(uint destAddr, out uint bestIfIndex);

        [DllImport("iphlpapi.dll")]
        private static extern int GetIpForwardTable(IntPtr table, ref int size, bool order);

        /// <summary>
        /// Routes the subnet (its address masked by the mask) through the gateway.
        /// </summary>
        public static int AddRoute(string subnetAddress, string subnetMask, string gatewayAddress)
        {
            uint mask = ToUInt(subnetMask);
            uint gateway = ToUInt(gatewayAddress);
            uint ifIndex;
            int ret = GetBestInterface(gateway, out ifIndex);
            if (ret != 0)
            {
                return ret;
            }

            MIB_IPFORWARDROW row = new MIB_IPFORWARDROW();
            row.dwForwardDest = ToUInt(subnetAddress) & mask;
            row.dwForwardMask = mask;
            row.dwForwardNextHop = gateway;
            row.dwForwardIfIndex = ifIndex;
            row.dwForwardType = MIB_IPROUTE_TYPE_INDIRECT;
            row.dwForwardProto = MIB_IPPROTO_NETMGMT;
            row.dwForwardMetric1 = 1;
            row.dwForwardMetric2 = -1;
            row.dwForwardMetric3 = -1;
            row.dwForwardMetric4 = -1;
            row.dwForwardMetric5 = -1;
            return CreateIpForwardEntry(ref row);
        }

        /// <summary>
        /// Removes every route of the subnet (its address masked by the mask), whatever its
        /// gateway; a subnet without a route gives ERROR_NOT_FOUND.
        /// </summary>
        public static int DeleteRoute(string subnetAddress, string subnetMask)
        {
            uint mask = ToUInt(subnetMask);
            uint dest = ToUInt(subnetAddress) & mask;

            int size = 0;
            GetIpForwardTable(IntPtr.Zero, ref size, false);
            IntPtr buffer = Marshal.AllocHGlobal(Math.Max(size, 4));
            try
            {
                int ret = GetIpForwardTable(buffer, ref size, false);
                if (ret != 0)
                {
                    return ret;
                }

                int count = Marshal.ReadInt32(buffer);
                int rowSize = Marshal.SizeOf(typeof(MIB_IPFORWARDROW));
                int result = ERROR_NOT_FOUND;
                for (int i = 0; i < count; i++)
                {
                    MIB_IPFORWARDROW row = (MIB_IPFORWARDROW)Marshal.PtrToStructure(new IntPtr(buffer.ToInt64() + 4 + i * rowSize), typeof(MIB_IPFORWARDROW));
                    if (row.dwForwardDest == dest && row.dwForwardMask == mask)
                    {
                        result = DeleteIpForwardEntry(ref row);
                        if (result != 0)
                        {
                            return result;
                        }
                    }
                }
                return result;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        /// <summary>
        /// The address as the route table holds it (network byte order read as a number).
        /// </summary>
        private static uint ToUInt(string address)
        {
            return BitConverter.ToUInt32(IPAddress.Parse(address).GetAddressBytes(), 0);
        }
    }
}
