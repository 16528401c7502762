using System;
using System.Net;

namespace Cognex.CogNamerProvider.Client
{
    internal static class NetworkUtilities
    {
        public static IPAddress SetIPField(IPAddress address, IPAddress submask)
        {
            byte[] ip = address.GetAddressBytes();
            byte[] mask = submask.GetAddressBytes();

            string newIPValue = String.Empty;
            for (int segmentIndex = 0; segmentIndex < 4; segmentIndex++)
            {
                // Keep only the bits of the respective IP segment that are set in the respective
                // section of the submask.
                // This zeroes out the host portion of the IP address.
                newIPValue += (ip[segmentIndex] & mask[segmentIndex]).ToString();
                // Add dot after each segment, except the last.
                if (segmentIndex != 3)
                {
                    newIPValue += ".";
                }
            }
            return IPAddress.Parse(newIPValue);
        }
    }
}
