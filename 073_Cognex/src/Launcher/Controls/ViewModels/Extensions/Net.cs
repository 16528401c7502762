using System.Net;
using Cognex.InSight.Sensor;

namespace Cognex.Launcher.Controls.ViewModels.Extensions
{
    /// <summary>Address checks of the network view model (written from its caller).</summary>
    public static class Net
    {
        /// <summary>True for a dotted IPv4 address of four numbers from 0 to 255 (IPAddress.TryParse alone takes "1" or "1.2").</summary>
        public static bool IsValidIpAddress(this string address)
        {
            var parts = address?.Split('.');
            if (parts == null || parts.Length != 4)
                return false;
            foreach (var part in parts)
            {
                if (!byte.TryParse(part, out _))
                    return false;
            }
            return true;
        }

        /// <summary>True when the address can be a device's own address under that subnet mask (the camera core's rule).</summary>
        public static bool IsValidHostIpAddress(this IPAddress address, IPAddress subnetMask)
        {
            return SolmetorHost.IsValidHostIPAddress(address, subnetMask, out _);
        }

        /// <summary>True for a contiguous subnet mask (the camera core's rule).</summary>
        public static bool IsValidSubnet(this IPAddress subnetMask)
        {
            return subnetMask != null && SolmetorHost.IsValidSubnetIPAddress(subnetMask, null, out _);
        }
    }
}
