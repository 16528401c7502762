using System;
using System.Net;
using System.Net.Sockets;
using Cognex.InSight.FirmwareUpdate.Properties;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
    /// <summary>
    /// Provides the facilities to resolve a host name to its corresponding IP address.
    /// </summary>
    public class DnsSupport
    {
        #region Internals

        internal static IPAddress Resolve(string hostName)
        {
            if (String.IsNullOrEmpty(hostName))
            {
                throw new ArgumentException(Resource.HostnameNotProvided);
            }

            if ((hostName[0] >= '0' && hostName[0] <= '9') || hostName.IndexOf('.') >= 0)
            {
                try
                {
                    // Attempt to resolve the host name via direct conversion to an IP address.
                    // This avoids an unnecessary call to GetHostEntry, which will always
                    // fail if we're given an IP address.
                    return IPAddress.Parse(hostName);
                }
                catch (FormatException)
                {
                    // Hostname does not have valid IP format.
                }
            }

            // Attempt to resolve the host name through a DNS lookup
            try
            {
                var hostEntry = Dns.GetHostEntry(hostName);

                if (hostEntry == null)
                {
                    throw new FirmwareUpdateException(FirmwareUpdateError.Communications, Resource.UnabledToResolveTheSensorsByName);
                }

                // We always want to talk IPv4 so return the first InterNetwork address in the list.
                foreach (var address in hostEntry.AddressList)
                {
                    if (address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        return IPAddress.Parse(address.ToString());
                    }
                }

                throw new FirmwareUpdateException(FirmwareUpdateError.Communications, Resource.UnabledToResolveTheSensorsByName);
            }
            catch (SocketException exception)
            {
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications, Resource.UnabledToResolveTheSensorsByName, exception);
            }
        }

        #endregion
    }
}
