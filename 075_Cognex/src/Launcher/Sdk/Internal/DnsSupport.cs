using System;
using System.Net;
using System.Net.Sockets;

using Cognex.Launcher.Sdk.Properties;

namespace Cognex.Launcher.Sdk.Internal
{
    public class DnsSupport
    {
        internal static IPAddress Resolve(string hostName)
        {
            if (String.IsNullOrEmpty(hostName))
                throw new ArgumentException("Hostname not provided.");

            // if beginswith a number, or has a .
         
            if ((hostName[0] >= '0' && hostName[0] <= '9') || hostName.IndexOf('.') >= 0) // Test if its an IP address, via DNS of ON Windows 7 doesnt work.
            {
                try
                {
                    return IPAddress.Parse(hostName);
                }
                catch (FormatException)
                {
                    // ignore
                    // e.g. hostName = "10.0.0.x"
                }
            }

      

            // Try to resolve the hostname using DNS.
            // Throws "System.Net.Sockets.SocketException" if it cannot be found.
            try
            {
                var hostEntry = Dns.GetHostEntry(hostName);

                if (hostEntry == null)
                {
                    throw new Sdk.SdkException(ErrorCode.IpAddress_CannotBeResolved,
                        Resources.UnabledToResolveTheSensorsByName);
                }

                foreach (var address in hostEntry.AddressList)
                {
                    // Only IPv4 results are used, since the sensor socket is opened as
                    // InterNetwork.
                    if (address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        return IPAddress.Parse(address.ToString());

                    }
                }
                // A lookup that returns only non-IPv4 addresses is reported the same as a failed
                // lookup.
                throw new Sdk.SdkException(ErrorCode.IpAddress_CannotBeResolved,
                        Resources.UnabledToResolveTheSensorsByName);
            }
            catch (SocketException e)
            {
                throw new Sdk.SdkException(ErrorCode.IpAddress_CannotBeResolved,
                        Resources.UnabledToResolveTheSensorsByName, e);
            }
        }
    }
}
