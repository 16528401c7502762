using System;
using System.Linq;
using System.Net;

namespace Cognex.CogNamerProvider.Client
{
    internal static class NetworkExtensions
    {
        public static bool OnSubnet(this IPAddress targetAddress, IPAddress subnetAddr, IPAddress subnetMask)
        {
            if (IPAddress.Any.Equals(targetAddress))
            {
                return true;
            }

            byte[] targetBytes = targetAddress.GetAddressBytes();
            byte[] subnetBytes = subnetAddr.GetAddressBytes();
            byte[] maskBytes = subnetMask.GetAddressBytes();

            // Indexes come from the target's byte count, so all three addresses must be the same
            // family.
            var indexes = Enumerable.Range(0, targetBytes.Length);

            bool isOnSubnet = indexes.All(i => (targetBytes[i] & maskBytes[i]) == (subnetBytes[i] & maskBytes[i]));
            bool currentEqualsSubnet = indexes.All(i => (targetBytes[i] & ~maskBytes[i]) == 0);
            bool currentEqualsBroadcast = indexes.All(i => (targetBytes[i] | maskBytes[i]) == byte.MaxValue);

            return isOnSubnet && (!currentEqualsSubnet) && (!currentEqualsBroadcast);
        }
    }
}
