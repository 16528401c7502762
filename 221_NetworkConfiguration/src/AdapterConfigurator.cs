/*
 * A console entry point that sets one network adapter, picked by MAC address, either to a static
 * address or to DHCP, and reports the result only through its exit code: 0 on success, -1
 * otherwise.
 */
using System;
using System.Linq;
using Cognex.Explorer.NetworkInterface;
using Security.Checks;

namespace NetworkConfiguration
{
    internal class AdapterConfigurator
    {
        private static void Main(string[] args)
        {
            string mode = args[0];
            string macAddress = args[1];
            // The MAC match ignores case, and no settings are touched unless some listed adapter
            // matches.
            if (!new NetworkAdapters().GetAdapters().Any(adapter => string.Equals(adapter.MacAddress, macAddress, StringComparison.OrdinalIgnoreCase)))
            {
                Environment.Exit(-1);
            }

            // Any mode that differs from the looked-up string, whatever its value, takes the DHCP
            // branch.
            if (string.Equals(mode, AssemblyGuard.LookupString(0), StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    // These arguments are read inside the try, so a missing address or mask ends
                    // with exit code -1.
                    string ipAddress = args[2];
                    string subnetMask = args[3];
                    NetworkAdapterUtilities.SetIPAddress(macAddress, ipAddress, subnetMask);
                    Environment.Exit(0);
                }
                catch (Exception)
                {
                    Environment.Exit(-1);
                }
            }
            else
            {
                try
                {
                    NetworkAdapterUtilities.SetDHCP(macAddress);
                    Environment.Exit(0);
                }
                catch (Exception)
                {
                    Environment.Exit(-1);
                }
            }
        }
    }
}
