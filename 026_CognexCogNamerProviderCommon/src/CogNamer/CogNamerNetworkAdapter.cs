using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Cognex.CogNamer.Client
{
    /// <summary>
    /// An IPv4 address of one of this PC's network interfaces that is up, with its subnet mask.
    /// </summary>
    public class CogNamerNetworkAdapter
    {
        private static CogNamerNetworkAdapter[] _cache;

        public IPAddress IP { get; private set; }
        public IPAddress SubnetMask { get; private set; }

        /// <summary>
        /// When set, GetAllNetworkAdapters answers with the list it read last; cleared, it reads the interfaces anew.
        /// </summary>
        public static bool UseCache { get; set; }

        public static CogNamerNetworkAdapter[] GetAllNetworkAdapters()
        {
            if (UseCache && _cache != null)
            {
                return _cache;
            }
            List<CogNamerNetworkAdapter> adapters = new List<CogNamerNetworkAdapter>();
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces().Where(n => n.OperationalStatus != OperationalStatus.Down))
            {
                foreach (UnicastIPAddressInformation address in nic.GetIPProperties().UnicastAddresses.Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork))
                {
                    adapters.Add(new CogNamerNetworkAdapter { IP = address.Address, SubnetMask = address.IPv4Mask ?? IPAddress.Any });
                }
            }
            _cache = adapters.ToArray();
            return _cache;
        }
    }
}
