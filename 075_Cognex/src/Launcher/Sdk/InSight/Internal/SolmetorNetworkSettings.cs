namespace Cognex.Launcher.Sdk.InSight.Internal
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;
    using SolmetorFtpSettings = Cognex.InSight.FirmwareUpdate.Internal.SolmetorFtpSettings;

    /// <summary>
    /// Network configuration settings for a SOLMETOR based product.
    /// </summary>
    [Serializable()]
    internal sealed class SolmetorNetworkSettings
    {
        /// <summary>
        /// Maximum length in bytes (64) that can be stored in the camera, including null-terminator byte.
        /// </summary>
        internal const int MaxNameLengthWithNull = 64;

        /// <summary>
        /// Maximum number of characters that can be stored in the camera (63).
        /// </summary>
        public const int MaxNameLength = MaxNameLengthWithNull - 1;

        #region Constants

        // DHCP
        private const int FIXED = 0;

        private const int DHCP = 1;

        private const int MAXADDRESSLEN = 16;
        #endregion Constants

        #region Private Members

        private bool mDhcpEnabled;

        private int mDhcpTimeout = 5;

        private int mStaticHostName;

        private int mReserved;

        private readonly IPAddress[] mIPAddress;

        private readonly IPAddress[] mSubnetMask;

        private readonly IPAddress[] mDefaultGateway;

        private readonly IPAddress[] mDNSServer;

        private readonly string[] mDomainName;

        private string mHostName;

        private int mTelnetPort = 23;

        private SolmetorProtocolServices mProtocolService = SolmetorProtocolServices.EipService;

        private bool mHostTableFavored;

        private SolmetorEipWatchdogTimeoutActions mWatchdogTimeoutAction;

        private SolmetorNetworkLinkModes mLinkMode = SolmetorNetworkLinkModes.AutoNegotiation;

        private readonly List<SolmetorNetworkLinkModes> mSupportedLinkModes = new List<SolmetorNetworkLinkModes>();

        private readonly SolmetorFtpSettings mFtpSettings;

        private readonly SolmetorHostTableCollection mHostTable;

        private readonly SolmetorUserCollection mUserList;

        private readonly SolmetorIPsecRuleCollection mIPsecRuleList;

        #endregion Private Members

        #region Constructors

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        internal SolmetorNetworkSettings(IPAddress ipAddress, IPAddress subnetMask, IPAddress defaultGateway, IPAddress dnsServer, string domainName)
            : this()
        {
            // Index 1 holds the DHCP-assigned values. The static slots at index 0 stay null.
            this.mIPAddress[1] = ipAddress;
            this.mSubnetMask[1] = subnetMask;
            this.mDefaultGateway[1] = defaultGateway;
            this.mDNSServer[1] = dnsServer;
            this.mDomainName[1] = domainName;
        }

        /// <summary>
        /// Every address array has two slots: index 0 is static and index 1 is DHCP.
        /// </summary>
        internal SolmetorNetworkSettings()
        {
            this.mDomainName = new string[2];
            this.mDNSServer = new IPAddress[2];
            this.mDefaultGateway = new IPAddress[2];
            this.mSubnetMask = new IPAddress[2];
            this.mIPAddress = new IPAddress[2];
            this.mFtpSettings = new SolmetorFtpSettings();
            this.mHostTable = new SolmetorHostTableCollection();
            this.mUserList = new SolmetorUserCollection();
            this.mIPsecRuleList = new SolmetorIPsecRuleCollection();
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Set the camera to use DHCP to obtain its IP address?
        /// </summary>
        public bool DhcpEnabled { get { return this.mDhcpEnabled; } }

        /// <summary>
        /// Camera's dhcp timeout in seconds.  
        /// </summary>
        public int DhcpTimeout { get { return this.mDhcpTimeout; } }

        /// <summary>
        /// Camera's telnet port.
        /// </summary>
        public int TelnetPort { get { return this.mTelnetPort; } }

        /// <summary>
        /// Action to execute when the EIP watchdog times out
        /// </summary>
        public SolmetorEipWatchdogTimeoutActions EipWatchdogTimeoutAction { get { return this.mWatchdogTimeoutAction; } }

        /// <summary>
        /// Camera's fixed IP address.
        /// </summary>
        [ComVisibleAttribute(false)]
        public IPAddress StaticIPAddress { get { return this.mIPAddress[0]; } }

        /// <summary>
        /// Camera's fixed IP address.
        /// </summary>
        public string StaticIPAddressString

        {
            get
            {
                if (this.mIPAddress[0] != null)
                    return this.mIPAddress[0].ToString();

                return "";
            }
        }

        /// <summary>
        /// Camera's fixed subnet mask.
        /// </summary>
        [ComVisibleAttribute(false)]
        public IPAddress StaticSubnetMask { get { return this.mSubnetMask[0]; } }

        /// <summary>
        /// Camera's fixed subnet mask.
        /// </summary>
        public string StaticSubnetMaskString
        {
            get
            {
                if (this.mSubnetMask[0] != null)
                    return this.mSubnetMask[0].ToString();

                return "";
            }
        }

        /// <summary>
        /// Camera's fixed default gateway.
        /// </summary>
        [ComVisibleAttribute(false)]
        public IPAddress StaticDefaultGateway { get { return this.mDefaultGateway[0]; } }

        /// <summary>
        /// Camera's fixed default gateway.
        /// </summary>
        public string StaticDefaultGatewayString
        {
            get
            {
                if (this.mDefaultGateway[0] != null)
                    return this.mDefaultGateway[0].ToString();

                return "";
            }
        }

        /// <summary>
        /// Camera's fixed dns server address.
        /// </summary>
        [ComVisibleAttribute(false)]
        public IPAddress StaticDnsServer { get { return this.mDNSServer[0]; } }

        /// <summary>
        /// Camera's fixed dns server address.
        /// </summary>
        public string StaticDnsServerString
        {
            get
            {
                if (this.mDNSServer[0] != null)
                    return this.mDNSServer[0].ToString();

                return "";
            }
        }
        /// <summary>
        /// Camera's fixed domain name server.
        /// </summary>
        public string StaticDomainName { get { return this.mDomainName[0]; } }

        /// <summary>
        /// Camera's dynamic ip address.
        /// </summary>
        [ComVisibleAttribute(false)]
        public IPAddress DhcpIPAddress { get { return this.mIPAddress[1]; } }

        /// <summary>
        /// Camera's dynamic ip address.
        /// </summary>
        public string DhcpIPAddressString
        {
            get
            {
                if (this.mIPAddress[1] != null)
                    return this.mIPAddress[1].ToString();

                return "";
            }
        }

        /// <summary>
        /// Camera's dynamic subnet mask.
        /// </summary>
        [ComVisibleAttribute(false)]
        public IPAddress DhcpSubnetMask { get { return this.mSubnetMask[1]; } }

        /// <summary>
        /// Camera's dynamic subnet mask.
        /// </summary>
        public string DhcpSubnetMaskString
        {
            get
            {
                if (this.mSubnetMask[1] != null)
                    return this.mSubnetMask[1].ToString();

                return "";
            }
        }

        /// <summary>
        /// Camera's dynamic default gateway.
        /// </summary>
        [ComVisibleAttribute(false)]
        public IPAddress DhcpDefaultGateway { get { return this.mDefaultGateway[1]; } }

        /// <summary>
        /// Camera's dynamic default gateway.
        /// </summary>
        public string DhcpDefaultGatewayString
        {
            get
            {
                if (this.mDefaultGateway[1] != null)
                    return this.mDefaultGateway[1].ToString();

                return "";
            }
        }

        /// <summary>
        /// Camera's dynamic dns server address.
        /// </summary>
        [ComVisibleAttribute(false)]
        public IPAddress DhcpDnsServer { get { return this.mDNSServer[1]; } }

        /// <summary>
        /// Camera's dynamic dns server address.
        /// </summary>
        public string DhcpDnsServerString
        {
            get
            {
                if (this.mDNSServer[1] != null)
                    return this.mDNSServer[1].ToString();

                return "";
            }
        }
        /// <summary>
        /// Camera's dynamic domain name server.
        /// </summary>
        public string DhcpDomainName { get { return this.mDomainName[1]; } }

        /// <summary>
        /// Camera's host name.  Sent by client to DHCP server, if supported.
        /// </summary>
        public string HostName { get { return this.mHostName; } }

        /// <summary>
        /// Camera's anonymous FTP settings.
        /// </summary>
        public SolmetorFtpSettings FtpSettings { get { return this.mFtpSettings; } }

        /// <summary>
        /// Camera's HOSTS table.
        /// </summary>
        public SolmetorHostTableCollection HostTable { get { return this.mHostTable; } }

        /// <summary>
        /// Camera's user list.
        /// </summary>
        public SolmetorUserCollection UserList { get { return this.mUserList; } }

        /// <summary>
        /// Camera's IPsec rule list. 
        /// </summary>
        internal SolmetorIPsecRuleCollection IPsecRuleList { get { return this.mIPsecRuleList; } }

        public bool HostTableFavored { get { return this.mHostTableFavored; } }

        /// <summary>
        /// EIP or FieldBus Ethernet Service Enable
        /// </summary>
        public SolmetorProtocolServices ProtocolService { get { return this.mProtocolService; } }

        /// <summary>
        /// Link mode
        /// </summary>
        public SolmetorNetworkLinkModes LinkMode { get { return this.mLinkMode; } }

        /// <summary>
        /// Supported link mode
        /// </summary>
        public SolmetorNetworkLinkModes[] SupportedLinkModes
        {
            get
            {
                // An empty list is treated as supporting only auto-negotiation, and that default
                // is added to the list the first time this is read.
                if (this.mSupportedLinkModes.Count == 0)
                {
                    this.mSupportedLinkModes.Add(SolmetorNetworkLinkModes.AutoNegotiation);
                }
                return this.mSupportedLinkModes.ToArray();
            }
        }
        #endregion Public Properties

        internal void ReadBinary(IspReader br, bool largeUserListSupported)
        {
            // The field order and sizes here must match the camera's binary layout exactly. Every
            // read moves the stream forward, so reordering or skipping a read shifts every later
            // field.
            mDhcpEnabled = br.ReadInt16() != 0; // SolmetorDhcpIp m_cip_Enable
            mHostTableFavored = br.ReadInt16() != 0;

            bool hostNameTypeByte;
            // Only the value 1 selects the byte-sized host name type handed to the FTP settings
            // reader. Any other value selects the other form.
            if (br.ReadInt16() == 1) //SolmetorDhcpIp enum's 2byte
            {
                hostNameTypeByte = true; //SOLMETOR_DHCP_IP_DHCP_STATIC
            }
            else
            {
                hostNameTypeByte = false; //SOLMETOR_DHCP_IP_STATIC
            }

            mStaticHostName = br.ReadByte(); // SolmetorBool::SolmetorBoolType m_cb_UseStaticHost
            mReserved = br.ReadByte(); // m_cb_Reserved

            // The FTP settings are read from the middle of this record, so they must be read at
            // exactly this point.
            mFtpSettings.ReadBinary(br, hostNameTypeByte);

            string addrTemp1 = br.ReadString(MAXADDRESSLEN); // Ip settings
            string addrTemp2 = br.ReadString(MAXADDRESSLEN);

            mIPAddress[0] = SafeIPAddressParse(addrTemp1);
            mIPAddress[1] = SafeIPAddressParse(addrTemp2);

            mSubnetMask[0] = SafeIPAddressParse(br.ReadString(MAXADDRESSLEN));
            mSubnetMask[1] = SafeIPAddressParse(br.ReadString(MAXADDRESSLEN));

            string defGatewayTemp = br.ReadString(MAXADDRESSLEN);
            if (defGatewayTemp.Equals("0.0.0.0"))
            {
                mDefaultGateway[0] = null;
            }
            else
            {
                mDefaultGateway[0] = SafeIPAddressParse(defGatewayTemp);
            }
            defGatewayTemp = br.ReadString(MAXADDRESSLEN);
            if (defGatewayTemp.Equals("0.0.0.0"))
            {
                mDefaultGateway[1] = null;
            }
            else
            {
                mDefaultGateway[1] = SafeIPAddressParse(defGatewayTemp);
            }

            defGatewayTemp = br.ReadString(MAXADDRESSLEN);
            if (defGatewayTemp.Equals("0.0.0.0"))
            {
                mDNSServer[0] = null;
            }
            else
            {
                mDNSServer[0] = SafeIPAddressParse(defGatewayTemp);
            }
            defGatewayTemp = br.ReadString(MAXADDRESSLEN);
            if (defGatewayTemp.Equals("0.0.0.0"))
            {
                mDNSServer[1] = null;
            }
            else
            {
                mDNSServer[1] = SafeIPAddressParse(defGatewayTemp);
            }

            // Domain names and the host name occupy 64-byte fields that include the null
            // terminator.
            mDomainName[0] = br.ReadString(MaxNameLengthWithNull);
            mDomainName[1] = br.ReadString(MaxNameLengthWithNull);
            mHostName = br.ReadString(MaxNameLengthWithNull);

            mHostTable.ReadBinary(br);

            // The layout of the user list depends on whether the camera supports a large user
            // list, so the caller must pass the camera's actual capability.
            mUserList.ReadBinary(br, largeUserListSupported);
        }

        /// <summary>
        /// The IP Address cannot be none, we intentionally default to 0.0.0.0.
        /// The reason for this is that when deserializing we do not know if a
        /// problem occurred.  Rather then rewrite the code, this is the minimal
        /// approach to defaulting.
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        private IPAddress SafeIPAddressParse(string address)
        {
            try
            {
                return address == "" ? IPAddress.Parse("0.0.0.0") : IPAddress.Parse(address);
            }
            catch (Exception)
            {
                return IPAddress.Parse("0.0.0.0");
            }
        }

        /// <summary>
        /// Determine whether the specified IP address is a valid host ip.
        /// </summary>
        /// <param name="address">The address to test.</param>
        /// <returns>True, if address can be used to configure a host ip address.</returns>
        public static bool IsValidHostIPAddress(string address)
        {
            // A null or empty address counts as valid.
            if (address == null || address.Length == 0)
            {
                return true;//we allow 0 length to be valid to getting dhcp ip assigned easier
            }
            try
            {
                string error;
                // Passing a null subnet means only the class mask derived from the address is
                // used.
                return IsValidHostIPAddress(IPAddress.Parse(address), null, out error);
            }
            catch
            {
                // Parse failures, and anything else thrown, are reported as invalid rather than
                // propagated.
                return false;
            }

        }
        /// <summary>
        /// Determine whether the specified IP address is a valid host ip.
        /// </summary>
        /// <param name="address">The address to test.</param>
        /// <param name="subnetMask">The subnet mask to test.</param>
        /// <param name="error">A string describing the problem with the specified host ip, subnet mask and gateway combination. </param>
        /// <returns>True, if address can be used to configure a host ip address.</returns>
        /// <remarks>
        /// Note we can handle a null subnet mask, for the case when the subnet mask field is disabled in the
        /// GUI, pass a null reference.  The subnet for the address will then be calculated based on the ip address.
        /// </remarks>
        public static bool IsValidHostIPAddress(IPAddress address, IPAddress subnetMask, out string error)
        {
            byte[] ipByte = address.GetAddressBytes();
            uint ipNetMask = GetIpNetMask(address);

            // The first octet must lie in 1..223, so zero, multicast and reserved ranges (224 and
            // up) are rejected before any mask test. GetIpNetMask returns 0 only if it has shifted
            // through all 32 bits, which never happens for a nonzero address, so that test only
            // guards against a changed mask routine.
            if (ipByte[0] == 0 || ipByte[0] > 223 || ipNetMask == 0)//may have been cast into signed value, don't pre-flip it must be 0 to do byte swapping comparison
            {
                error = "IPAddressFirstOctetError";
                return false;
            }

            // The effective mask is the OR of the class mask and the caller's subnet mask. Since a
            // contiguous mask ORed with a shorter contiguous mask is the longer of the two, a
            // subnet narrower than the address class widens the network part here.
            uint netMask = ipNetMask;//since it's unsigned the "clear sign mask" will be assumed and we'll end up with OR of ip class and subnet mask
            // A non-IPv4 or non-contiguous subnet mask is ignored, and only the class mask is
            // used.
            if (subnetMask != null && subnetMask.AddressFamily == AddressFamily.InterNetwork && IsNetMaskContiguous(subnetMask))
                netMask |= (uint)IPAddress.HostToNetworkOrder(BitConverter.ToInt32(subnetMask.GetAddressBytes(), 0));

            uint networkOrderIpByte = (uint)IPAddress.HostToNetworkOrder(BitConverter.ToInt32(ipByte, 0));//HostToNetworkOrder makes sure that byte ordering is Big Endian to correctly do the network masks
            if (((networkOrderIpByte) & netMask) == networkOrderIpByte)
            {
                error = "IPAddressZeroHostError";
                return false;
            }
            if (((networkOrderIpByte) & ~netMask) == ~netMask)
            {
                error = "IPAddressBroadcastHostError";
                return false;
            }
            error = String.Empty;
            return true;
        }

        private static bool IsNetMaskContiguous(IPAddress netmask)
        {
            bool foundZero = true;
            uint netMask = (uint)(IPAddress.HostToNetworkOrder(BitConverter.ToInt32(netmask.GetAddressBytes(), 0)));
            for (int x = 0; x < 32; x++)
            {
                // This reads the current top bit, which after the shifts walks from the most to
                // the least significant bit.
                bool isLowOrderBitSet = ((netMask & 0x80000000) != 0);
                // The first clear bit flips the state, and any set bit after that makes the mask
                // non-contiguous. An all-zero mask and an all-ones mask both pass.
                if (!isLowOrderBitSet && foundZero)
                {
                    foundZero = false;
                }
                else if (isLowOrderBitSet && !foundZero)
                {
                    return false;
                }

                netMask = (netMask << 1);//shift the mask order by 1 bit to the left               
            }
            return true;
        }

        /// <summary>
        /// Determine whether the specified subnet address is valid.
        /// </summary>
        /// <param name="subnet">The address to test.</param>
        /// <returns>True, if address can be used to configure a subnet mask.</returns>
        public static bool IsValidSubnetIPAddress(string subnet)
        {
            // A null or empty subnet counts as valid.
            if (subnet == null || subnet.Length == 0)
            {
                return true;
            }

            try
            {
                string error;
                // Passing a null IP means only contiguity and a top bit being set are checked.
                return IsValidSubnetIPAddress(IPAddress.Parse(subnet), null, out error);
            }
            catch
            {
                return false;
            }
        }

        private static uint GetIpNetMask(IPAddress ip)
        {
            byte[] ipByte = ip.GetAddressBytes();
            // The result starts with one bit set, a /1 mask.
            uint netMask = 0x80000000;//set the sign mask on singed 32bit integer value

            // Reversing the bytes makes BitConverter put the first octet into the top byte on a
            // little-endian machine, which the loop below relies on.
            Array.Reverse(ipByte);//ip is network order but we need it to be host order for our mask calculations
            uint uIp = BitConverter.ToUInt32(ipByte, 0);
            // One mask bit is added for each leading zero bit of the address. For example, 10.x
            // (00001010) gives 5 leading zeros and a 6-bit mask 0xFC000000, and 192.x gives
            // 0x80000000. An address of 0 stops the loop at once.
            while ((uIp & 0x80000000) == 0 && uIp != 0)//while the leading bit of the host order ip is clear
            {
                // The new bit comes in from the top, so the mask stays contiguous.
                netMask = ((netMask >> 1) | (0x80000000));
                uIp <<= 1;//shift the ip address to the left to peel off the next byte
            }
            return netMask;
        }

        /// <summary>
        /// Determine whether the specified subnet address is a valid host ip.
        /// </summary>
        /// <param name="subnet">The subnet to test.</param>
        /// <param name="ip">The ip to test to with the subnet.  In GUI's this value can't be gotten until the ip has been entered.  If valid ip doesn't return valid subnet giving GUI ability to test pairs.</param>
        /// <param name="error">A string describing the problem with the specified host ip, subnet mask and gateway combination. </param>
        /// <returns>True, if address can be used to configure a host ip address.</returns>
        /// <remarks>
        /// Note we can handle a null ip address, for the case when the host ip field is disabled in the GUI, pass a null reference.
        /// </remarks>
        public static bool IsValidSubnetIPAddress(IPAddress subnet, IPAddress ip, out string error)
        {
            // The result of this call is discarded. If subnet is null, the call throws here.
            subnet.GetAddressBytes();
            if (!IsNetMaskContiguous(subnet))
            {
                error = "SubnetMaskNotContiguousError";
                return false;
            }

            // With no IP address given, only the top bit is required, so any contiguous mask with
            // at least one set bit passes the test below.
            uint ipMask = 0x80000000;
            if (ip != null)
            {
                ipMask = GetIpNetMask(ip);
            }

            // NetworkToHostOrder performs the same byte swap as HostToNetworkOrder, so the first
            // octet ends up in the top byte, as in the host test.
            uint networkOrderSubnetMask = (uint)IPAddress.NetworkToHostOrder(BitConverter.ToInt32(subnet.GetAddressBytes(), 0));
            // The subnet mask must already hold every bit of the address's class-style mask. In
            // other words, it must be at least as long as the mask that GetIpNetMask derives from
            // the address.
            if ((networkOrderSubnetMask | ipMask) != networkOrderSubnetMask)//if you and the 2 then if you get a different value it wasn't 1111111100000000
            {
                error = "SubnetMaskInvalidForIpClassError";
                return false;
            }
            error = String.Empty;
            return true;
        }

        /// <summary>
        /// Determines whether the specified string can be used as a host name.
        /// </summary>
        /// <param name="s">The string to test.</param>
        /// <param name="allowZeroLength">True, if testing fields that allow zero length strings.</param>
        /// <returns>True, if string is a valid host name.</returns>
        public static bool IsValidHostName(string s, bool allowZeroLength)
        {
            bool isValid = true;
            // Zero length is allowed only when the caller asks for it. The upper limit is
            // MaxNameLength (63), leaving room for the null byte in the 64-byte field.
            int minLenth = allowZeroLength ? 0 : 1;

            // A null value is treated as an empty string, so it passes only when allowZeroLength
            // is true.
            if (s == null)
                s = String.Empty;

            if (s.Length >= minLenth && s.Length <= MaxNameLength)
            {
                foreach (char c in s)
                {
                    if (!IsValidHostNameChar(c))
                    {
                        isValid = false;
                        break;
                    }
                }
            }
            else
            {
                isValid = false;
            }


            return isValid;
        }

        /// <summary>
        /// Determine whether the specified char is an allowable char in an host name.
        /// </summary>
        /// <param name="c">The char to test.</param>
        /// <returns>True, if character is allowed in a host name.</returns>
        public static bool IsValidHostNameChar(char c)
        {
            bool isValid = false;

            //is one of the standard letter or digits clr functions to determine classification
            if (Char.IsLetterOrDigit(c))
            {
                isValid = true;
            }
            else//must be beyond the "standard" character set, so test for possibles
            {
                foreach (char special in mHostExtraValidChars)
                {
                    if (special.Equals(c))
                    {
                        isValid = true;
                        break;
                    }
                }
            }
            return isValid;
        }

        /// <summary>
        /// Characters accepted in a host name besides letters and digits.
        /// </summary>
        static readonly char[] mHostExtraValidChars = { '_', '-', '.', ':' };//if you change this list, change documentation in specific product network setting classes


        /// <summary>
        /// Prefix on SISW serial number reported for InSight MicroSeries cameras.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [ComVisibleAttribute(false)]
        public static readonly string InSightMicroSeriesPrefix = "ism";

        /// <summary>
        /// Prefix on SISW serial number reported for InSight EZSeries cameras.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [ComVisibleAttribute(false)]
        public static readonly string InSightEZSeriesPrefix = "is_ez";

        /// <summary>
        /// Prefix on SISW serial number reported for InSight Advantage Series cameras.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [ComVisibleAttribute(false)]
        public static readonly string InSightAdvantageSeriesPrefix = "isae";

        /// <summary>
        /// Prefix on SISW serial number reported for InSight Wafer ID cameras.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [ComVisibleAttribute(false)]
        public static readonly string InSightWaferIdPrefix = "is17";

        /// <summary>
        /// Determines whether the specified string can be used as a sensor name.
        /// </summary>
        /// <param name="s">The string to test.</param>
        /// <param name="allowZeroLength">True, if testing fields that allow zero length strings.</param>
        /// <returns>True, if string is a valid sensor name.</returns>
        public static bool IsValidSensorName(string s, bool allowZeroLength)
        {
            bool isValid = true;
            int minLenth = allowZeroLength ? 0 : 1;

            if (s == null)
                s = String.Empty;

            // This uses the same length rule as host names: 0 or 1 to 63 characters.
            if (s.Length >= minLenth && s.Length <= MaxNameLength)
            {
                foreach (char c in s)
                {
                    if (!IsValidSensorNameChar(c))
                    {
                        isValid = false;
                        break;
                    }
                }
            }
            else
            {
                isValid = false;
            }


            return isValid;
        }

        /// <summary>
        /// This regular expression cannot be changed!
        /// </summary>
        static readonly Regex sensorRegex = new Regex("[\\w\\-\\.:]", RegexOptions.ECMAScript);

        /// <summary>
        /// Determine whether the specified char is an allowable char in an sensor name.
        /// </summary>
        /// <param name="c">The char to test.</param>
        /// <returns>True, if character is allowed in a sensor name.</returns>
        public static bool IsValidSensorNameChar(char c)
        {
            bool isValid = false;

            //is one of the allowed characters for sensor names
            if (sensorRegex.IsMatch(c.ToString()))
            {
                isValid = true;
            }
            return isValid;
        }
    }
}
