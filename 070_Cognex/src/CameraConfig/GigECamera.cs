using System;
using System.Net;

namespace Cognex.CameraConfig
{
    /// <summary>
    /// A camera found on the network, together with the address and mask of the host adapter it was
    /// seen on.
    /// </summary>
    [Serializable]
    public class GigECamera : CommonBase
    {
        #region Private Fields

        private Adapter _adapter;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        ///     Initializes a new instance of the GigECamera class.
        /// </summary>
        public GigECamera()
        {
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        ///     The device Vendor
        /// </summary>
        public string Vendor { get; set; }


        /// <summary>
        ///     The device Model
        /// </summary>
        public string Model { get; set; }


        /// <summary>
        ///     The device Serial Number
        /// </summary>
        public string Serial { get; set; }


        /// <summary>
        ///     The parent adapter
        /// </summary>
        public Adapter Parent
        {
            get => _adapter;
            set
            {
                // Assigning the parent has no other side effect.
                if (_adapter != value)
                    _adapter = value;
            }
        }


        /// <summary>
        ///     The current IP address of the host's network adapter
        /// </summary>
        public IPAddress HostAddress { get; set; }


        /// <summary>
        ///     The current subnet mask of the host's network adapter
        /// </summary>
        public IPAddress HostSubnetMask { get; set; }


        /// <summary>
        ///     Is IP information unavailable for this device?
        /// </summary>
        /// <remarks>The adapter may be assigned an available IP address after one or more DHCP attempts.</remarks>
        public bool IsHostUnavailable => HostAddress == null || HostSubnetMask == null;


        /// <summary>
        ///     Returns the host adapter's IP address as a string, or Unavailable if the adapter is unable to contact a DHCP
        ///     server.
        /// </summary>
        /// <returns>The IP address as a string, or Unavailable if not avaiable.</returns>
        public string FormattedHostAddress
        {
            get
            {
                if (!IsHostUnavailable)
                    return HostAddress.ToString();

                return "Unavailable";
            }
        }


        /// <summary>
        ///     Returns the host adapter's IP subnet mask, or Unavailable if the adapter is unable to contact a DHCP server.
        /// </summary>
        /// <returns>The subnet mask as a string, or Unavailable.</returns>
        public string FormattedHostSubnetMask
        {
            get
            {
                if (!IsHostUnavailable)
                    return HostSubnetMask.ToString();

                return "Unavailable";
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        ///     Returns the host subnet as a string, or Unavailable if the adapter does not
        ///     currently have an assigned IP address.
        /// </summary>
        /// <returns>The host adapter's current IP subnet, or Unavailable if no IP address/subnet mask is currently assigned.</returns>
        /// <remarks>
        ///     This is useful when checking if a camera's IP is on the same subnet
        ///     as the host adapter.
        /// </remarks>
        public string GetHostSubnet()
        {
            // Throws when HostAddress or HostSubnetMask is null. Use GetFormattedHostSubnet when
            // either may be missing.
            byte[] ipBytes = HostAddress.GetAddressBytes();
            byte[] subnetBytes = HostSubnetMask.GetAddressBytes();
            //Apply mask to ip address
            for (var i = 0; i < ipBytes.Length; i++)
                ipBytes[i] &= subnetBytes[i];

            //Get subnet address
            return new IPAddress(ipBytes).ToString();
        }


        /// <summary>
        ///     Returns the host adapter's subnet as a string, or Unavailable if not available.
        /// </summary>
        /// <returns>The IP subnet as a string if both IP and subnet mask are available.</returns>
        public string GetFormattedHostSubnet()
        {
            if (HostAddress == null || HostSubnetMask == null)
                return "Unavailable";

            return GetHostSubnet();
        }

        #endregion Public Methods

        #region HelperMethods

        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the copy shares Parent and the IPAddress
        /// instances with the original.
        /// </summary>
        private GigECamera Copy()
        {
            return (GigECamera) MemberwiseClone();
        }

        #endregion HelperMethods
    }
}
