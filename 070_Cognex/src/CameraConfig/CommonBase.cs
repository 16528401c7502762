using System;
using System.Net;

namespace Cognex.CameraConfig
{
    /// <summary>
    /// Serializable base for anything with a MAC, IP address and subnet mask. A null Address or
    /// SubnetMask means the IP data is not known.
    /// </summary>
    [Serializable]
    public abstract class CommonBase
    {
        private string _mac;

        #region Public Properties

        /// <summary>
        ///     MAC Address for the camera
        /// </summary>
        public string MacAddress
        {
            get => _mac;
            set
            {
                if (_mac == value)
                    return;

                // The value must not be null, because the formatting loop below reads its Length.
                _mac = value;
                // A dash goes after every two characters. The length grows with each insert, so
                // the bound is re-read each pass. Example: "00112233AABB" becomes
                // "00-11-22-33-AA-BB".
                FormattedMacAddress = _mac;
                for (var i = 0; i < FormattedMacAddress.Length - 2; i += 3)
                    FormattedMacAddress = FormattedMacAddress.Insert(i + 2, "-");
            }
        }


        /// <summary>
        ///     Read-Only version of the MacAddress property
        /// </summary>
        public string FormattedMacAddress { get; private set; }


        /// <summary>
        ///     Camera's IP Address.
        /// </summary>
        public IPAddress Address { get; set; }


        /// <summary>
        ///     Camera's IP Subnet Mask.
        /// </summary>
        public IPAddress SubnetMask { get; set; }


        /// <summary>
        ///     Is IP information unavailable for this device?
        ///     Camera could be DHCP enabled but not actively communicating with a DHCP server.
        /// </summary>
        public bool IsUnavailable => Address == null || SubnetMask == null;

        /// <summary>
        ///     Check whether a selected IP address is in our valid IP range
        /// </summary>
        /// <param name="ipAddress">The input Ip address, the form is a.b.c.d</param>
        /// <param name="subnetMask">The netmask, the form is a.b.c.d</param>
        /// <returns></returns>
        public string CheckValidAddressRange(string ipAddress, string subnetMask)
        {
            byte[] maskBytes = IPAddress.Parse(subnetMask).GetAddressBytes();

            var mask = (uint) maskBytes[0] << 24 | (uint) maskBytes[1] << 16 | (uint) maskBytes[2] << 8 | maskBytes[3];
            uint mask0 = mask;
            while ((mask & 0x80000000) > 0)
                mask <<= 1;

            if (mask == 0)
            {
//Is valid mask
                byte[] ipBytes = IPAddress.Parse(ipAddress).GetAddressBytes();

                uint hostIP = ((uint) ipBytes[0] << 24 | (uint) ipBytes[1] << 16 | (uint) ipBytes[2] << 8 |
                                ipBytes[3]) & (~mask0);
                // Rejects an all-zero host and an all-ones host. With a /24 mask that is .0 and
                // .255.
                if (hostIP == 0 || hostIP == ~mask0)
                    return string.Format("{0} is not a valid IP address.\n0 and 255 are reserved values.", ipAddress);

                // An empty string means the address is acceptable. A malformed address or mask
                // throws from IPAddress.Parse instead of returning a message.
                return string.Empty;
            }

            return string.Format("{0} is not a valid subnet mask.", subnetMask);
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Returns a string representing the IP address.
        ///     Will return unavailable if IP is unavailable.
        /// </summary>
        /// <returns>Returns the IP address as a string, "Unavailable" if unavailable.</returns>
        public string FormattedAddress
        {
            get
            {
                if (!IsUnavailable)
                    return Address.ToString();

                return "Unavailable";
            }
        }


        /// <summary>
        ///     Returns the IP subnet mask as a string.
        ///     Will return unavailable if unavailable.
        /// </summary>
        /// <returns>Returns the subnet mask as a string, "Unavailable" if unavailable.</returns>
        public string FormattedSubnetMask
        {
            get
            {
                if (!IsUnavailable)
                    return SubnetMask.ToString();

                return "Unavailable";
            }
        }


        /// <summary>
        ///     Returns the IP address subnet as a string.
        ///     Can be useful when comparing IP addresses.
        ///     Returns "Unavailable" if IP is unavailable.
        /// </summary>
        /// <returns>Returns a string of the IP address subnet, "Unavailable" if IP is unavailable.</returns>
        public string GetSubnet()
        {
            if (IsUnavailable)
                return "Unavailable";

            byte[] ipBytes = Address.GetAddressBytes();
            byte[] subnetBytes = SubnetMask.GetAddressBytes();
            //Apply mask to ip address
            for (var i = 0; i < ipBytes.Length; i++)
                ipBytes[i] &= subnetBytes[i];

            //Get subnet address
            return new IPAddress(ipBytes).ToString();
        }


        /// <summary>
        ///     Returns the IP address subnet as a string, or Unavailable if one or both addresses are unavailable.
        /// </summary>
        /// <returns>The IP address subnet as a string.</returns>
        public string GetFormattedSubnet()
        {
            if (Address == null || SubnetMask == null)
                return "Unavailable";

            return GetSubnet();
        }

        /// <summary>
        ///     Apply the mask to retrieve the subnet
        /// </summary>
        /// <param name="ipAddress">The input Ip address, the form is a.b.c.d</param>
        /// <param name="sMask">The netmask, the form is a.b.c.d</param>
        public string GetSubnet(string ipAddress, string sMask)
        {
            // The mask is indexed by the IP's byte count, so both strings must be the same address
            // family.
            byte[] ipBytes = IPAddress.Parse(ipAddress).GetAddressBytes();
            byte[] maskBytes = IPAddress.Parse(sMask).GetAddressBytes();

            for (var i = 0; i < ipBytes.Length; i++)
                ipBytes[i] = (byte) (ipBytes[i] & maskBytes[i]);

            return new IPAddress(ipBytes).ToString();
        }

        #endregion
    }
}
