#pragma warning disable 1591

using System;
using System.Net;
using System.Globalization;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

using Cognex.Telvaren.Diagnostics;

namespace Cognex.Telvaren.Platform
{
    public class TelvarenNetworkInterface : ITelvarenNetworkInterface
    {
        #region Regexes
        public static readonly Regex IPTest =
            new Regex(@"^(?:([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5]?))(\.(?:([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5]?))){3}$");
        public static readonly Regex DomainTest =
            new Regex(@"\w+([-.]\w+)*\.\w+([-.]\w+)*([,;]\s*\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*)*");
        #endregion

        #region Data members
        private string      _deviceName;
        private IPAddress   _address;
        private IPAddress   _subnetMask;
        private IPAddress   _defaultGateway;
        private bool        _DHCP;
        private IPAddress   _primaryDNS;
        private IPAddress   _alternateDNS;
        private string      _domain;
        private bool        _autoDNS;
        private bool        _enableAutoIP;
        private string      _macId;
        #endregion

        #region Properties
        public string DeviceName
        {
            set
            {
                this._deviceName = value;
            }

            get
            {
                return this._deviceName;
            }
        }

        public string MacId
        {
            get
            {
                return this._macId;
            }
        }

        public long MacIdNum
        {
            get
            {
                // A missing or empty MAC id gives 0 instead of throwing. Any other text must be
                // pure hex, or long.Parse throws FormatException.
                if (string.IsNullOrEmpty(this._macId)) return 0;
                // HexNumber allows no separators, so "00-11-22-33-44-55" throws. "001122334455"
                // gives 0x001122334455.
                return long.Parse(this._macId, NumberStyles.HexNumber);
            }

        }

        #region Address
        /// <summary>
        /// address of this device (in network order)
        /// </summary>
        [XmlIgnore]
        public IPAddress Address
        {
            set
            {
                this._address = value;
            }

            get
            {
                return this._address;
            }
        }

        /// <summary>
        /// address of this device (serialization helper)
        /// </summary>
        [XmlIgnore]
        public int AddressInt
        {
            get
            {
                return (IPAddress.HostToNetworkOrder(
                    BitConverter.ToInt32(
                        this._address.GetAddressBytes(), 0)));
            }//get
        }//AddressInt

        /// <summary>
        /// (for serialization)
        /// </summary>
        [XmlElement("Address")]
        public string AddressString
        {
            get
            {
                // This throws if Address is null. So the XML serializer needs every address set,
                // except the subnet mask.
                return Address.ToString();
            }
            set
            {
                Address = ParseIPString(value);
            }
        }
        #endregion

        public bool DHCP
        {
            set
            {
                this._DHCP = value;
            }

            get
            {
                return this._DHCP;
            }
        }

        #region PrimaryDNS
        /// <summary>
        /// Primary DNS address of this device (in network order)
        /// </summary>
        [XmlIgnore]
        public IPAddress PrimaryDNS
        {
            set
            {
                this._primaryDNS = value;
            }

            get
            {
                return this._primaryDNS;
            }
        }

        /// <summary>
        /// primary DNS address of this device (serialization helper)
        /// </summary>
        [XmlIgnore]
        public int PrimaryDNSInt
        {
            get
            {
                return (IPAddress.HostToNetworkOrder(BitConverter.ToInt32(this._primaryDNS.GetAddressBytes(), 0)));
            }//get
        }//PrimaryDNSInt

        [XmlElement("PrimaryDNS")]
        public string PrimaryDNSString
        {
            get
            {
                return PrimaryDNS.ToString();
            }
            set
            {
                PrimaryDNS = ParseIPString(value);
            }
        }
        #endregion PrimaryDNS

        #region AlternateDNS
        /// <summary>
        /// Alternate DNS address of this device (in network order)
        /// </summary>
        [XmlIgnore]
        public IPAddress AlternateDNS
        {
            set
            {
                this._alternateDNS = value;
            }

            get
            {
                return this._alternateDNS;
            }
        }

        /// <summary>
        /// alternate DNS address of this device (serialization helper)
        /// </summary>
        [XmlIgnore]
        public int AlternateDNSInt
        {
            get
            {
                return (IPAddress.HostToNetworkOrder(
                    BitConverter.ToInt32(this._alternateDNS.GetAddressBytes(), 0)));
            }
        }

        /// <summary>
        /// (for serialization)
        /// </summary>
        [XmlElement("AlternateDNS")]
        public string AlternateDNSString
        {
            get
            {
                return AlternateDNS.ToString();
            }
            set
            {
                AlternateDNS = ParseIPString(value);
            }
        }
        #endregion AlternateDNS

        #region Netmask
        /// <summary>
        /// Netmask of this device (in network order)
        /// </summary>
        [XmlIgnore]
        public IPAddress SubnetMask
        {
            set
            {
                this._subnetMask = value;
            }

            get
            {
                return this._subnetMask;
            }
        }

        /// <summary>
        /// subnet mask of this device (serialization helper)
        /// </summary>
        [XmlIgnore]
        public int SubnetMaskInt
        {
            get
            {
                // This is the only Int helper that checks for null. A missing mask gives 0, while
                // the other Int helpers throw on a null address.
                if (this._subnetMask != null)
                {
                    return (IPAddress.HostToNetworkOrder(
                        BitConverter.ToInt32(
                            this._subnetMask.GetAddressBytes(), 0)));
                }
                else
                {
                    return (0);
                }
            }//get
        }//SubnetMaskInt

        /// <summary>
        /// (for serialization)
        /// </summary>
        [XmlElement("SubnetMask")]
        public string SubnetMaskString
        {
            get
            {
                if (SubnetMask != null)
                {
                    return SubnetMask.ToString();
                }
                return "0.0.0.0";
            }
            set
            {
                SubnetMask = ParseIPString(value);
            }
        }
        #endregion Netmask

        #region DefaultGateway
        /// <summary>
        /// address of the default gateway of this device (in network order)
        /// </summary>
        [XmlIgnore]
        public IPAddress DefaultGateway
        {
            set
            {
                this._defaultGateway = value;
            }

            get
            {
                return this._defaultGateway;
            }
        }

        /// <summary>
        /// address of the default gateway of this device (serialization helper)
        /// </summary>
        [XmlIgnore]
        public int DefaultGatewayInt
        {
            get
            {
                return (IPAddress.HostToNetworkOrder(
                    BitConverter.ToInt32(this._defaultGateway.GetAddressBytes(), 0)));
            }//get
        }//DefaultGatewayInt

        /// <summary>
        /// (for serialization)
        /// </summary>
        [XmlElement("DefaultGateway")]
        public string DefaultGatewayString
        {
            get
            {
                return DefaultGateway.ToString();
            }
            set
            {
                DefaultGateway = ParseIPString(value);
            }
        }
        #endregion DefaultGateway

        public string DomainName
        {
            set
            {
                this._domain = value;
            }

            get
            {
                return this._domain;
            }
        }

        public bool AutoDNS
        {
            set
            {
                this._autoDNS = value;
            }

            get
            {
                return this._autoDNS;
            }
        }

        #region EnableAutoIP
        public bool EnableAutoIP
        {
            set
            {
                this._enableAutoIP = value;
            }

            get
            {
                return this._enableAutoIP;
            }
        }
        #endregion EnableAutoIP

        #region CurrentAddress

        /// <summary>
        /// address currently in use by this device
        /// </summary>
        [XmlIgnore]
        public IPAddress CurrentIPAddress
        {
            get
            {
                // This reads the live address from the platform on every get, not the stored
                // Address. Text that cannot be parsed shows as 0.0.0.0.
                return ParseIPString(TelvarenPlatformLibrary.GetCurrentIP());
            }
        }

        /// <summary>
        /// (for serialization)
        /// </summary>
        [XmlElement("CurrentIPAddress")]
        public string CurrentIPAddressString
        {
            get
            {
                return CurrentIPAddress.ToString();
            }
            // This is left empty on purpose. The current address is written to XML for reference
            // only, and loading it back must not change any setting.
            set
            {
            }
        }
        #endregion CurrentAddress
        #endregion

        #region Constructors
        /// <summary>
        /// Parameterless constructor used by the XML serializer.
        /// </summary>
        public TelvarenNetworkInterface()
        {
        }

        /// <summary>
        /// AutoDNS and EnableAutoIP are not set here and start as false. A null address given here
        /// makes its String and Int getters throw later.
        /// </summary>
        public TelvarenNetworkInterface(string deviceName,
                                   string macId,
                                   IPAddress ip, IPAddress subMask, IPAddress gateway,
                                   IPAddress primaryDNS, IPAddress altDNS,
                                   string domain,
                                   bool isDhcp)
        {
            this._macId = macId;
            this._deviceName = deviceName;
            this._address = ip;
            this._subnetMask = subMask;
            this._defaultGateway = gateway;
            this._primaryDNS = primaryDNS;
            this._alternateDNS = altDNS;
            this._domain = domain;
            this._DHCP = isDhcp;
        }
        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Commit the current network settings to the adapter.
        /// </summary>
        ///
        /// <returns>boolean indicating success</returns>
        public bool CommitSettings()
        {
            try
            {
                TelvarenPlatformLibrary.SetNetworkInterface(this);
                return true;
            }
            catch (System.Exception e)
            {
                TelvarenTrace.TraceError("CommitSettings() failed: " + e.Message);
                return false;
            }
        }//CommitSettings


        /// <summary>
        /// The timeout is passed to the platform library unchanged. Its units and what a false
        /// result means are set there.
        /// </summary>
        public static bool WaitForValidIPAddress(int timeout)
        {
            return TelvarenPlatformLibrary.WaitForValidIPAddress(timeout);
        }//WaitForValidIPAddress


        #endregion

        #region Private Members

        private bool ResetAdapter()
        {
            try
            {
                TelvarenPlatformLibrary.ResetNetworkDriver();
                return true;
            }
            catch (System.Exception e)
            {
                TelvarenTrace.TraceError("ResetAdapter() failed: " + e.Message);
                return false;
            }
        }//ResetAdapter

        private string GetIPString(IPAddress addr)
        {
            // Gives an empty string for a null address, where ToString would throw.
            return ((null != addr)? addr.ToString() : "");
        }
        #endregion

        #region Helper functions

        /// <summary>
        /// Parse a dot.decimal string. If the string cannot be parsed return the
        /// invalid IP address. This is necessary for serialization. In the event
        /// that an object of this type is deserialized having an invalid string
        /// for one of its addresses, it is impossible to catch an exception.
        /// Return invalid address instead.
        /// </summary>
        ///
        /// <param name="str">
        /// The dot.decimal string to parse.
        /// </param>
        ///
        /// <returns>
        /// An IPAddress object based on the string argument or an invalid address
        /// in the event that the string could not be parsed.
        /// </returns>
        private static IPAddress ParseIPString(string str)
        {
            try
            {
                return (IPAddress.Parse(str));
            }
            catch
            {
                // This parses the text again on each failure, so callers get a new object and
                // never a shared one.
                return (IPAddress.Parse("0.0.0.0"));
            }//catch
        }//ParseIPString

        #endregion
    }//class TelvarenNetworkInterface
}//namespace Cognex.Telvaren.Platform
