using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Cognex.Designer.Utils
{
    /// <summary>
    /// Network facts of the local machine that the editors offer as choices.
    /// </summary>
    public static class NetworkUtils
    {
        /// <summary>
        /// The IPv4 addresses of this machine's network interfaces that are up (the loopback
        /// address included), in interface order.
        /// </summary>
        public static List<string> GetIpAddresses()
        {
            var addresses = new List<string>();
            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (networkInterface.OperationalStatus != OperationalStatus.Up)
                {
                    continue;
                }

                foreach (UnicastIPAddressInformation address in networkInterface.GetIPProperties().UnicastAddresses)
                {
                    if (address.Address.AddressFamily == AddressFamily.InterNetwork && !addresses.Contains(address.Address.ToString()))
                    {
                        addresses.Add(address.Address.ToString());
                    }
                }
            }

            return addresses;
        }
    }
}
