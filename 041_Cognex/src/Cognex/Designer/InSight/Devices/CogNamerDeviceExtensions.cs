/*
 * Builds an identify string for a device found through CogNamer. It first checks that the host
 * name, IP address and MAC address are all present, then parses the MAC and passes it with the
 * device's services to ControllerInfo.
 */
namespace Cognex.Designer.InSight.Devices
{
    using Cognex.CogNamer.Client;
    using Cognex.Designer.Remote.FileSystem;
    using System;
    using System.Net.NetworkInformation;

    public static partial class CogNamerDeviceExtensions
    {
        public static string AsIdentifyString(this CogNamerDevice device)
        {
            if (String.IsNullOrEmpty(device.HostName) || device.IPAddress == null || String.IsNullOrEmpty(device.MacAddress))
            {
                throw new ArgumentNullException(nameof(device));
            }

            // The MAC text is upper-cased first so that hex digits written in either case parse.
            PhysicalAddress macAddress = PhysicalAddress.Parse(device.MacAddress.ToUpperInvariant());

            return ControllerInfo.GetIdentifyString(device.HostName, device.IPAddress, false, macAddress, device.GetServices());
        }
    }
}
