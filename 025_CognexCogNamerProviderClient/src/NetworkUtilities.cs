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
                // If the respective section of the submask is set to 255, keep the respective IP segment, 
                // else set it to "000". 
                // This zeroes out the host portion of the IP address.
                newIPValue += (mask[segmentIndex] == 255 ? ip[segmentIndex].ToString() : "000");
                // Add dot after each segment, except the last.
                if (segmentIndex != 3)
                {
                    newIPValue += ".";
                }
            }
            // Parse reads "000" as 0, giving a normal dotted address.
            return IPAddress.Parse(newIPValue);
        }
    }
}
