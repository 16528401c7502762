using System.Net;

namespace Cognex.Extensions
{
    /// <summary>
    /// Whether two addresses lie in one subnet (the network server checks of the display's HMI
    /// settings and the explorer's directory mode).
    /// </summary>
    public static class IPAddressSubnetExtensions
    {
        public static bool IsInSameSubnet(this IPAddress address, IPAddress other, IPAddress subnetMask)
        {
            byte[] a = address.GetAddressBytes();
            byte[] b = other.GetAddressBytes();
            byte[] mask = subnetMask.GetAddressBytes();
            if (a.Length != b.Length || a.Length != mask.Length)
            {
                return false;
            }
            for (int i = 0; i < a.Length; i++)
            {
                if ((a[i] & mask[i]) != (b[i] & mask[i]))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
