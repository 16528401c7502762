using System;
using System.Collections.Generic;
using System.Net;

namespace Cognex.GigE
{
    [Serializable()]
    public abstract class CogCommonBase
    {
        /// <summary>
        /// Gets or sets the comma separated Mac address string.
        /// Also calculates and sets the Formatted (dash separated) MacAddress.
        /// </summary>
        public string MacAddress
        {
            get
            {
                return _mac;
            }

            set
            {
                // The formatted copy is only rebuilt when the value changes. Setting null throws
                // on .Length.
                if (_mac != value)
                {
                    _mac = value;
                    // Inserts a dash after every two characters. A 12-digit string such as
                    // 0030534A1B2C becomes 00-30-53-4A-1B-2C: each insert lengthens the string,
                    // and the step of 3 skips past the new dash.
                    _formattedMac = _mac;
                    for (int i = 0; i < _formattedMac.Length - 2; i += 3)
                    {
                        _formattedMac = _formattedMac.Insert(i + 2, "-");
                    }
                }
            }
        }

        /// <summary>
        /// Gets the dash separated Mac address string.
        /// </summary>
        public string FormattedMacAddress
        {
            get
            {
                return _formattedMac;
            }
        }

        private string _mac;
        private string _formattedMac;

        /// <summary>
        /// Gets or sets the unformatted version of the IP address.
        /// </summary>
        public IPAddress Address
        {
            get
            {
                return _ipaddress;
            }

            set
            {
                _ipaddress = value;
            }
        }

        /// <summary>
        /// Gets or sets the unformatted version of the subnet mask.
        /// </summary>
        public IPAddress SubnetMask
        {
            get
            {
                return _subnet;
            }

            set
            {
                _subnet = value;
            }
        }

        /// <summary>
        /// Determines whether the device has a valid IP address and subnet mask.
        /// </summary>
        public bool IsUnavailable
        {
            get
            {
                // Either field being null marks the device unavailable; the formatted getters
                // below then show "Unavailable" instead of dereferencing null.
                return (Address == null) || (SubnetMask == null);
            }
        }

        private IPAddress _ipaddress;
        private IPAddress _subnet;
        
        /// <summary>
        ///  check that the entered subnet mask is contiguous and that the host part
        ///  of the entered ip address is neither all zeros nor all ones.
        /// </summary>
        public string CheckValidAddressRange(string ipAddress, string subnetMask)
        {
            byte[] sMaskByte = IPAddress.Parse(subnetMask).GetAddressBytes();
            UInt32 sMask = (uint)((sMaskByte[0] << 24) | (sMaskByte[1] << 16) | (sMaskByte[2] << 8) | sMaskByte[3]);
            // Keeps the unshifted mask; the loop below consumes sMask, and this copy is later
            // inverted to get the host-bit mask.
            UInt32 notSMask = (UInt32)sMask;
            while ((sMask & 0x80000000) > 0)
            {
                sMask <<= 1;
            }
            // Every path returns a non-empty message on failure and String.Empty on success, so
            // callers test for emptiness. Malformed input strings throw from IPAddress.Parse
            // instead.
            if (sMask == 0)
            {
                byte[] ipAddrByte = IPAddress.Parse(ipAddress).GetAddressBytes();
                UInt32 ipAddr = (uint)((ipAddrByte[0] << 24) | (ipAddrByte[1] << 16) | (ipAddrByte[2] << 8) | ipAddrByte[3]);
                UInt32 subnet = ((UInt32)ipAddr) & (~notSMask);
                // A host part of all zeros (the network address) or all ones (the broadcast
                // address) is rejected. With a /24 mask that means .0 and .255, which is where the
                // message text comes from.
                if (subnet == 0 || subnet == (~notSMask))
                    return String.Format("{0} is not a valid IP address.\n0 and 255 are reserved values.", ipAddress);
                else
                    return String.Empty;
            }
            else
                return String.Format("{0} is not a valid subnet mask.", subnetMask);
        }

        /// <summary>
        /// Gets the formatted address string.
        /// </summary>
        public string FormattedAddress
        {
            get
            {
                if (!IsUnavailable)
                    return _ipaddress.ToString();
                else
                    return "Unavailable";
            }
        }

        /// <summary>
        /// Gets the formatted subnet mask string.
        /// </summary>
        public string FormattedSubnetMask
        {
            get
            {
                if (!IsUnavailable)
                    return _subnet.ToString();
                else
                    return "Unavailable";
            }
        }

        /// <summary>
        /// Gets the subnet that this camera is on.
        /// </summary>
        public string GetSubnet()
        {
            // Throws if Address or SubnetMask is null; GetFormattedSubnet does the null check
            // first.
            byte[] ipByte = Address.GetAddressBytes();
            byte[] subnetByte = SubnetMask.GetAddressBytes();

            // Assumes the address and mask have the same byte length, as with two IPv4 values. A
            // longer address would index past the mask array.
            for (int i = 0; i < ipByte.Length; ++i)
            {
                ipByte[i] &= subnetByte[i];
            }

            return new IPAddress(ipByte).ToString();
        }

        /// <summary>
        /// Gets the formatted subnet string.
        /// </summary>
        public string GetFormattedSubnet()
        {
            if (Address == null || SubnetMask == null)
                return "Unavailable";
            else
                return GetSubnet();
        }

        /// <summary>
        /// Gets the subnet that a certain ip address belongs to.
        /// </summary>
        /// <param name="ipAddress">the ip address</param>
        /// <param name="sMask">the subnet mask</param>
        public string GetSubnet(string ipAddress, string sMask)
        {
            byte[] ipBytes = IPAddress.Parse(ipAddress).GetAddressBytes();
            byte[] mBytes = IPAddress.Parse(sMask).GetAddressBytes();

            for (int i = 0; i < ipBytes.Length; ++i)
            {
                ipBytes[i] = (byte)(ipBytes[i] & mBytes[i]);
            }

            return new IPAddress(ipBytes).ToString();
        }
    }

    [Serializable()]
    public class CogGigECamera : CogCommonBase
    {
        string _vendor;
        string _model;
        string _serial;
        CogAdapter _adapter;
        IPAddress _hostAddress;
        IPAddress _hostSubnet;

        /// <summary>
        /// constructor
        /// </summary>
        public CogGigECamera()
        {
        }

        /// <summary>
        /// Gets or sets the vendor.
        /// </summary>
        public string Vendor
        {
            get
            {
                return _vendor;
            }
            set
            {
                _vendor = value;
            }
        }

        /// <summary>
        /// Sets or gets the model.
        /// </summary>
        public string Model
        {
            get
            {
                return _model;
            }
            set
            {
                _model = value;
            }
        }

        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        public string Serial
        {
            get
            {
                return _serial;
            }
            set
            {
                _serial = value;
            }
        }

        /// <summary>
        /// Gets or sets the parent node
        /// </summary>
        public CogAdapter Parent
        {
            get
            {
                return _adapter;
            }
            set
            {
                if (_adapter != value)
                {
                    _adapter = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the unformatted version of the host address.
        /// </summary>
        public IPAddress HostAddress
        {
            get
            {
                return _hostAddress;
            }

            set
            {
                _hostAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets the unformatted version of the host subnet mask.
        /// </summary>
        public IPAddress HostSubnetMask
        {
            get
            {
                return _hostSubnet;
            }

            set
            {
                _hostSubnet = value;
            }
        }

        /// <summary>
        /// Determines whether the host device has a valid IP address and subnet mask.
        /// </summary>
        public bool IsHostUnavailable
        {
            get
            {
                return (HostAddress == null) || (HostSubnetMask == null);
            }
        }

        /// <summary>
        /// Gets the formatted host address string.
        /// </summary>
        public string FormattedHostAddress
        {
            get
            {
                if (!IsHostUnavailable)
                    return _hostAddress.ToString();
                else
                    return "Unavailable";
            }
        }

        /// <summary>
        /// Gets the formatted host subnet mask string.
        /// </summary>
        public string FormattedHostSubnetMask
        {
            get
            {
                if (!IsHostUnavailable)
                    return _hostSubnet.ToString();
                else
                    return "Unavailable";
            }
        }

        /// <summary>
        /// Gets the subnet that the host is on.
        /// </summary>
        public string GetHostSubnet()
        {
            // Throws if the host fields are null; GetFormattedHostSubnet guards this.
            byte[] ipByte = HostAddress.GetAddressBytes();
            byte[] subnetByte = HostSubnetMask.GetAddressBytes();

            for (int i = 0; i < ipByte.Length; ++i)
            {
                ipByte[i] &= subnetByte[i];
            }

            return new IPAddress(ipByte).ToString();
        }

        /// <summary>
        /// Gets the formatted host subnet string.
        /// </summary>
        public string GetFormattedHostSubnet()
        {
            if (HostAddress == null || HostSubnetMask == null)
                return "Unavailable";
            else
                return GetHostSubnet();
        }

        /// <summary>
        /// Gets the tip text to be displayed for each camera.
        /// </summary>
        public string TipText
        {
            get
            {
                // Multi-line tooltip; tabs roughly align the values, with two tabs after the
                // shorter labels.
                string result = String.Format("Vendor:\t\t{0}\n" +
                                               "Model:\t\t{1}\n" +
                                               "Serial:\t\t{2}\n" +
                                               "MAC address:\t{3}\n" +
                                               "IP Address:\t{4}\n" +
                                               "Subnet Mask:\t{5}\n" +
                                               "Subnet:\t\t{6}",
                                               this.Vendor,
                                               this.Model,
                                               this.Serial,
                                               this.FormattedMacAddress,
                                               this.FormattedAddress,
                                               this.FormattedSubnetMask,
                                               this.GetFormattedSubnet());
                return result;
            }
        }

        /// <summary>
        /// Gets the tip text to display if a node is not matched(on a different subnet than the host).
        /// </summary>
        public string UnmatchTipText
        {
            get
            {
                return "The camera is on a different subnet than the network connection to which it is connected.\n" +
                       "This camera cannot be used for image acquisitions.";
            }
        }

        /// <summary>
        /// Gets the tip text to display if the IP address is in use by another camera
        /// </summary>
        public string SameIPTipText
        {
            get
            {
                return "Another camera has the same IP address and Subnet.\n" +
                       "This camera cannot be used for image acquisitions.";
            }
        }

        /// <summary>
        /// Gets the tip text to display if the IP address is conflicting with its host.
        /// </summary>
        public string ConflictIPTipText
        {
            get
            {
                return "IP address is the same as its host IP address.\n" +
                       "This camera cannot be used for image acquisitions.";
            }
        }
    }

    [Serializable()]
    public class CogGigECameras : IEnumerable<CogGigECamera>
    {
        List<CogGigECamera> cameras;

        public CogGigECameras()
        {
            cameras = new List<CogGigECamera>();
            // The list is filled once, on construction. To pick up cameras attached later, create
            // a new instance.
            GetCameraList();
        }

        void GetCameraList()
        {
            // Reads the list from a string fragment rather than a document, so several sibling
            // camera elements are accepted.
            System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(CogGigEModule.GetCameraList(), System.Xml.XmlNodeType.Element, null);
            // No resolver, so external entities and DTDs referenced in the list are never fetched.
            reader.XmlResolver = null;
            while ((reader.NodeType == System.Xml.XmlNodeType.Element && reader.Name.Equals("camera")) || reader.Read())
            {
                // Handles each camera start element. ReadElementString moves the reader past the
                // elements it reads, so one camera's children are consumed here.
                if (reader.NodeType != System.Xml.XmlNodeType.EndElement && reader.Name.Equals("camera"))
                {
                    CogGigECamera cam = new CogGigECamera();

                    // The first child is a colon-separated description: the vendor is taken from
                    // field 1 and the model from field 2, with leading spaces trimmed. Fewer than
                    // three fields throws IndexOutOfRangeException.
                    string[] integers = reader.ReadElementString().Split(':');
                    cam.Vendor = integers[1].TrimStart();
                    cam.Model = integers[2].TrimStart();

                    // The children must come in this fixed order: host address, host mask, camera
                    // address, camera mask, serial, MAC. Reordering or omitting one misassigns
                    // fields or throws from Parse.
                    cam.HostAddress = IPAddress.Parse(reader.ReadElementString());
                    cam.HostSubnetMask = IPAddress.Parse(reader.ReadElementString());

                    cam.Address = IPAddress.Parse(reader.ReadElementString());
                    cam.SubnetMask = IPAddress.Parse(reader.ReadElementString());
                    cam.Serial = reader.ReadElementString();
                    // Goes through the MacAddress setter, so FormattedMacAddress is computed here.
                    cam.MacAddress = reader.ReadElementString();

                    cameras.Add(cam);
                }
            }
            reader.Close();
        }

        #region IEnumerable<CogGigECamera> Members

        public IEnumerator<CogGigECamera> GetEnumerator()
        {
            // List<T>.Enumerator already implements IEnumerator<T>; the cast only boxes the struct
            // enumerator.
            return (IEnumerator<CogGigECamera>)cameras.GetEnumerator();
        }
        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return (System.Collections.IEnumerator)cameras.GetEnumerator();
        }

        #endregion
    }
}
