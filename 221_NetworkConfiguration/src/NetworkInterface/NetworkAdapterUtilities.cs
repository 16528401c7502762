using System;
using System.Diagnostics;
using System.Linq;
using System.Net;

namespace Cognex.Explorer.NetworkInterface
{
    /// <summary>
    /// Sets an adapter's IPv4 addressing through the host's network shell (netsh), the adapter being found by its MAC
    /// address. Throws when no adapter has that address, an address does not parse, or netsh fails.
    /// </summary>
    public static class NetworkAdapterUtilities
    {
        public static void SetDHCP(string macAddress)
        {
            SetAddress(macAddress, "source=dhcp");
        }

        public static void SetIPAddress(string macAddress, string ipAddress, string subnetMask)
        {
            SetAddress(macAddress, string.Format("source=static addr={0} mask={1}", IPAddress.Parse(ipAddress), IPAddress.Parse(subnetMask)));
        }

        private static void SetAddress(string macAddress, string settings)
        {
            INetworkAdapter adapter = new NetworkAdapters().GetAdapters().First(a => string.Equals(a.MacAddress, macAddress, StringComparison.OrdinalIgnoreCase));
            var startInfo = new ProcessStartInfo("netsh", string.Format("interface ip set address name=\"{0}\" {1}", adapter.AdapterName, settings))
            {
                UseShellExecute = false,
                CreateNoWindow = true,
            };
            using (Process process = Process.Start(startInfo))
            {
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException(string.Format("netsh failed with exit code {0}", process.ExitCode));
                }
            }
        }
    }
}
