/*
 * Finds the MAC address of the local adapter that holds a given IP by walking WMI adapter
 * configurations; loopback maps to an all-zero address and no match returns null.
 */
using System;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;

namespace Cognex.Controller.Emulator
{
    class NetworkUtilities
    {
        public string GetMacAddress(string ip)
        {
            if(ip == "127.0.0.1")
                return "00:00:00:00:00:00";

            var mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            var moc = mc.GetInstances();
            foreach (var mo in moc)
            {
                if (mo["IPAddress"] != null)
                {
                    // IPAddress can be a string array of every address on the adapter; a single
                    // value is compared as text below.
                    if (mo["IPAddress"] is Array)
                    {
                        if (!((string[]) mo["IPAddress"]).Any(p => p == ip))
                            continue;
                        return mo["MacAddress"].ToString();
                    }

                    if (ip == mo["IPAddress"].ToString())
                        return mo["MacAddress"].ToString();
                }
            }
            return null;
        }
    }
}
