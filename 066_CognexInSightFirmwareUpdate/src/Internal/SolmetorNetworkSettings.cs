using System;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Cognex.Launcher.Sdk.InSight.Internal;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
    /// <summary>
    /// Holds a sensor's network configuration as read from firmware binary data, plus static
    /// validators for addresses and names. Each address array has two slots, indexed by FIXED for
    /// the static setting and DHCP for the value last obtained from DHCP.
    /// </summary>
    [System.Serializable]
    internal sealed class SolmetorNetworkSettings
    {
        /// <summary>
        /// Names are limited to 63 characters; the binary layout reserves one more byte for the
        /// terminating null.
        /// </summary>
        public const int MaxNameLength = 63;
        internal const int MaxNameLengthWithNull = MaxNameLength + 1;
        /// <summary>
        /// These values serve both as indexes into the two-slot address arrays and as the on-wire
        /// values of the mode flags in ReadBinary.
        /// </summary>
        private const int FIXED = 0;
        private const int DHCP = 1;
        private const int MAXADDRESSLEN = 16;

        private bool mDhcpEnabled = false;
        private int mDhcpTimeout = 5;
        private int mTelnetPort = 23;
        private SolmetorEipWatchdogTimeoutActions mWatchdogTimeoutAction;
        private int mStaticHostName = 0;
        private int mReserved = 0;
        private readonly IPAddress[] mIPAddress = new IPAddress[2];
        private readonly IPAddress[] mSubnetMask = new IPAddress[2];
        private readonly IPAddress[] mDefaultGateway = new IPAddress[2];
        private readonly IPAddress[] mDNSServer = new IPAddress[2];
        private readonly string[] mDomainName = new string[2];
        private string mHostName;
        private bool mHostTableFavored;
        private SolmetorProtocolServices mProtocolService = SolmetorProtocolServices.EipService;
        private SolmetorNetworkLinkModes mLinkMode = SolmetorNetworkLinkModes.AutoNegotiation;
        private readonly System.Collections.Generic.List<SolmetorNetworkLinkModes> mSupportedLinkModes =
            new System.Collections.Generic.List<SolmetorNetworkLinkModes>();

        private readonly SolmetorFtpSettings mFtpSettings = new SolmetorFtpSettings();
        private readonly SolmetorHostTableCollection mHostTable = new SolmetorHostTableCollection();
        private readonly SolmetorUserCollection mUserList = new SolmetorUserCollection();
        private readonly SolmetorIPsecRuleCollection mIPsecRuleList = new SolmetorIPsecRuleCollection();
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComVisible(false)]
        public static readonly string InSightMicroSeriesPrefix = "ism";
        [ComVisible(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static readonly string InSightEZSeriesPrefix = "is_ez";
        [ComVisible(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static readonly string InSightAdvantageSeriesPrefix = "isae";
        [ComVisible(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static readonly string InSightWaferIdPrefix = "is17";
        /// <summary>
        /// Characters that are valid in host names that are not letters and digits
        /// </summary>
        private static readonly char[] mHostExtraValidChars = new char[] { '_', '-', '.', ':' };
        /// <summary>
        /// Matches one word character, hyphen, period or colon. ECMAScript mode limits \w to ASCII
        /// letters, digits and underscore, so sensor names reject accented and other non-ASCII
        /// letters that host names accept.
        /// </summary>
        private static readonly Regex sensorRegex =
            new Regex(@"[\w\-\.:]", RegexOptions.ECMAScript);

        /// <summary>
        /// Used only internally for testing automation
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal SolmetorNetworkSettings(
            IPAddress ipAddress,
            IPAddress subnetMask,
            IPAddress defaultGateway,
            IPAddress dnsServer,
            string domainName)
            : this()
        {
            // Only the DHCP slots are filled here; the static slots stay null, so the static
            // getters return null and their string forms return "".
            mIPAddress[1] = ipAddress;
            mSubnetMask[1] = subnetMask;
            mDefaultGateway[1] = defaultGateway;
            mDNSServer[1] = dnsServer;
            mDomainName[1] = domainName;
        }

        internal SolmetorNetworkSettings()
        {
        }

        /// <summary>If true (the default) then the DHCP protocol will be used to obtain the IP configuration.
        /// If false then the sensor will use its hardcoded static IP configuration.</summary>
        public bool DhcpEnabled => mDhcpEnabled;

        /// <summary>Gets the maximum number of seconds the sensor will wait for the DHCP server to respond
        /// before giving up on DHCP.</summary>
        public int DhcpTimeout => mDhcpTimeout;

        /// <summary>Gets the TCP/IP port used to allow setup by command interpreter connections.</summary>
        public int TelnetPort => mTelnetPort;

        /// <summary>Specifies what action, if any, is taken on an EtherNet/IP watchdog timeout.</summary>
        public SolmetorEipWatchdogTimeoutActions EipWatchdogTimeoutAction => mWatchdogTimeoutAction;

        /// <summary>Static IP Address configured on the sensor.  Note that the setting will not take effect
        /// if also DhcpEnabled is true.</summary>
        [ComVisible(false)]
        public IPAddress StaticIPAddress
        {
            get { return mIPAddress[FIXED]; }
        }

        /// <summary>Static IP Address configured on the sensor.  Note that the setting will not take effect
        /// if also DhcpEnabled is true.</summary>
        public string StaticIPAddressString
        {
            get
            {
                if (mIPAddress[FIXED] != null)
                    return mIPAddress[FIXED].ToString();
                return "";
            }
        }

        /// <summary>Static Subnet Mask configured on the sensor.  Note that the setting will not take effect
        /// if also DhcpEnabled is true.</summary>
        [ComVisible(false)]
        public IPAddress StaticSubnetMask
        {
            get { return mSubnetMask[FIXED]; }
        }

        /// <summary>Static Subnet Mask configured on the sensor.  Note that the setting will not take effect
        /// if also DhcpEnabled is true.</summary>
        public string StaticSubnetMaskString
        {
            get
            {
                if (mSubnetMask[FIXED] != null)
                    return mSubnetMask[FIXED].ToString();
                return "";
            }
        }

        /// <summary>Static Default Gateway configured on the sensor.  Note that the setting will not take effect
        /// if also DhcpEnabled is true.</summary>
        [ComVisible(false)]
        public IPAddress StaticDefaultGateway
        {
            get { return mDefaultGateway[FIXED]; }
        }

        /// <summary>Static Default Gateway configured on the sensor.  Note that the setting will not take effect
        /// if also DhcpEnabled is true.</summary>
        public string StaticDefaultGatewayString
        {
            get
            {
                if (mDefaultGateway[FIXED] != null)
                    return mDefaultGateway[FIXED].ToString();
                return "";
            }
        }

        /// <summary>Static DNS Server configured on the sensor.  Note that the setting will not take effect
        /// if also DhcpEnabled is true.</summary>
        [ComVisible(false)]
        public IPAddress StaticDnsServer
        {
            get { return mDNSServer[FIXED]; }
        }

        /// <summary>Static DNS Server configured on the sensor.  Note that the setting will not take effect
        /// if also DhcpEnabled is true.</summary>
        public string StaticDnsServerString
        {
            get
            {
                if (mDNSServer[FIXED] != null)
                    return mDNSServer[FIXED].ToString();
                return "";
            }
        }

        /// <summary>Domain Name configured on the sensor.  Note that the setting will not take effect
        /// if also DhcpEnabled is true.</summary>
        public string StaticDomainName
        {
            get { return mDomainName[FIXED]; }
        }

        /// <summary>IP Address last returned by the DHCP server.</summary>
        [ComVisible(false)]
        public IPAddress DhcpIPAddress
        {
            get { return mIPAddress[DHCP]; }
        }

        /// <summary>IP Address last returned by the DHCP server.</summary>
        public string DhcpIPAddressString
        {
            get
            {
                if (mIPAddress[DHCP] != null)
                    return mIPAddress[DHCP].ToString();
                return "";
            }
        }

        /// <summary>Subnet Mask last returned by the DHCP server.</summary>
        [ComVisible(false)]
        public IPAddress DhcpSubnetMask
        {
            get { return mSubnetMask[DHCP]; }
        }

        /// <summary>Subnet Mask last returned by the DHCP server.</summary>
        public string DhcpSubnetMaskString
        {
            get
            {
                if (mSubnetMask[DHCP] != null)
                    return mSubnetMask[DHCP].ToString();
                return "";
            }
        }

        /// <summary>Default Gateway last returned by the DHCP server.</summary>
        [ComVisible(false)]
        public IPAddress DhcpDefaultGateway
        {
            get { return mDefaultGateway[DHCP]; }
        }

        /// <summary>Default Gateway last returned by the DHCP server.</summary>
        public string DhcpDefaultGatewayString
        {
            get
            {
                if (mDefaultGateway[DHCP] != null)
                    return mDefaultGateway[DHCP].ToString();
                return "";
            }
        }

        /// <summary>DNS Server last returned by the DHCP server.</summary>
        [ComVisible(false)]
        public IPAddress DhcpDnsServer
        {
            get { return mDNSServer[DHCP]; }
        }

        /// <summary>DNS Server last returned by the DHCP server.</summary>
        public string DhcpDnsServerString
        {
            get
            {
                if (mDNSServer[DHCP] != null)
                    return mDNSServer[DHCP].ToString();
                return "";
            }
        }

        /// <summary>Domain Name last returned by the DHCP server.</summary>
        public string DhcpDomainName
        {
            get { return mDomainName[DHCP]; }
        }

        /// <summary>Host Name of the sensor to be used for identifying the sensor on the Ethernet network.</summary>
        public string HostName
        {
            get { return mHostName; }
        }

        /// <summary>Gets information abouts the FTP settings.</summary>
        public SolmetorFtpSettings FtpSettings
        {
            get { return mFtpSettings; }
        }

        /// <summary>Read/Write access to the collection of entries in the HOSTS table.</summary>
        public SolmetorHostTableCollection HostTable
        {
            get { return mHostTable; }
        }

        /// <summary>Read/Write access to the collection of user names for user login access protection.
        /// If zero user names are present then user login is disabled.</summary>
        public SolmetorUserCollection UserList
        {
            get { return mUserList; }
        }

        /// <summary>
        /// Set of IPSec rules for sensor security.
        /// </summary>
        internal SolmetorIPsecRuleCollection IPsecRuleList
        {
            get { return mIPsecRuleList; }
        }

        /// <summary>If true, HOSTS table entries will be used to resolve peers and DNS will not be used at all.
        /// If false then DNS will be used first and HOSTS table will be secondary.</summary>
        public bool HostTableFavored
        {
            get { return mHostTableFavored; }
        }

        ///<summary>Enables or disables protocol services in the sensor.</summary>
        public SolmetorProtocolServices ProtocolService
        {
            get { return mProtocolService; }
        }

        /// <summary>
        ///  The link mode for the first network interface.
        /// </summary>
        public SolmetorNetworkLinkModes LinkMode
        {
            get { return mLinkMode; }
        }

        /// <summary>
        ///  The support link modes for the first network interface.
        /// </summary>
        public SolmetorNetworkLinkModes[] SupportedLinkModes
        {
            get
            {
                // With no modes recorded, AutoNegotiation is added on first access so callers
                // never get an empty array. A copy is returned, so changes to it do not affect
                // this object.
                if (mSupportedLinkModes.Count == 0)
                {
                    mSupportedLinkModes.Add(SolmetorNetworkLinkModes.AutoNegotiation);
                }
                return mSupportedLinkModes.ToArray();
            }
        }

        /// <summary>
        /// Fields are read strictly in binary layout order, and each read advances the reader.
        /// Reordering, adding or skipping any read shifts every field after it. The FTP, host table
        /// and user list sections follow the address block, so they must be read at the same
        /// points.
        /// </summary>
        internal void ReadBinary(IspReader br, bool largeUserListSupported)
        {
            // Any nonzero value counts as true for these two flags.
            mDhcpEnabled = br.ReadInt16() != FIXED;
            mHostTableFavored = br.ReadInt16() != FIXED;
            bool tmpHostNameFixed;
            // Only the exact value 1 marks the host name as fixed. Other nonzero values count as
            // not fixed, unlike the two flags above.
            if (br.ReadInt16() == DHCP)
                tmpHostNameFixed = true;
            else
                tmpHostNameFixed = false;
            mStaticHostName = br.ReadByte();
            mReserved = br.ReadByte();

            mFtpSettings.ReadBinary(br, tmpHostNameFixed);

            string svalue = br.ReadString(MAXADDRESSLEN);
            mIPAddress[FIXED] = SafeIPAddressParse(svalue);
            svalue = br.ReadString(MAXADDRESSLEN);
            mIPAddress[DHCP] = SafeIPAddressParse(svalue);
            svalue = br.ReadString(MAXADDRESSLEN);
            mSubnetMask[FIXED] = SafeIPAddressParse(svalue);
            svalue = br.ReadString(MAXADDRESSLEN);
            mSubnetMask[DHCP] = SafeIPAddressParse(svalue);
            svalue = br.ReadString(MAXADDRESSLEN);
            if (svalue.Equals("0.0.0.0"))
                mDefaultGateway[FIXED] = null;
            else
                mDefaultGateway[FIXED] = SafeIPAddressParse(svalue);
            svalue = br.ReadString(MAXADDRESSLEN);
            if (svalue.Equals("0.0.0.0"))
                mDefaultGateway[DHCP] = null;
            else
                mDefaultGateway[DHCP] = SafeIPAddressParse(svalue);
            svalue = br.ReadString(MAXADDRESSLEN);
            if (svalue.Equals("0.0.0.0"))
                mDNSServer[FIXED] = null;
            else
                mDNSServer[FIXED] = SafeIPAddressParse(svalue);
            svalue = br.ReadString(MAXADDRESSLEN);
            if (svalue.Equals("0.0.0.0"))
                mDNSServer[DHCP] = null;
            else
                mDNSServer[DHCP] = SafeIPAddressParse(svalue);

            mDomainName[FIXED] = br.ReadString(MaxNameLengthWithNull);
            mDomainName[DHCP] = br.ReadString(MaxNameLengthWithNull);
            mHostName = br.ReadString(MaxNameLengthWithNull);

            mHostTable.ReadBinary(br);
            mUserList.ReadBinary(br, largeUserListSupported);
        }

        private IPAddress SafeIPAddressParse(string address)
        {
            try
            {
                if (address == "")
                    return IPAddress.Parse("0.0.0.0");
                return IPAddress.Parse(address);
            }
            catch (Exception)
            {
                return IPAddress.Parse("0.0.0.0");
            }
        }

        /// <summary>Verifies if the specified address is a valid IP address to be used as a HOSTS table entry.
        /// Invalid IP addresses are 0s at the start, XxY, and ending with a 0s in all the fields in place of the
        /// Network ID and Host ID fields.
        /// <returns>True if a valid, well formad IP Address; false if not.
        /// </returns>
        public static bool IsValidHostIPAddress(string address)
        {
            // An empty or null string is accepted so an unset field passes validation. Unparsable
            // text returns false rather than throwing.
            if (address == null || address.Length == 0)
                return true;
            try
            {
                IPAddress ip = IPAddress.Parse(address);
                return IsValidHostIPAddress(ip, null, out _);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>Verifies if the specified IP address and subnet mask is valid for use as a HOSTS table entry.
        /// Invalid IP addresses are 0s at the start, XxY, and ending with a 0s in all the fields in place of the
        /// Network ID and Host ID fields.  Invalid subnet masks are non-continuous.
        /// </summary>
        /// <param name="address">The IP address to be checked</param>
        /// <param name="subnetMask">The subnet mask to be checked.  If null a subnet mask for the IP address type (A, B, C) will be used.</param>
        /// <param name="error">If null or an empty string returned then the IP Address plus Subnet Mask combination is valid,
        /// otherwise this will be the resource string of the error condition that caused the address to be invalid</param>
        /// <returns>True if valid address, false if not</returns>
        public static bool IsValidHostIPAddress(IPAddress address, IPAddress subnetMask, out string error)
        {
            // Bytes are in network order, so o[0] is the first octet. The checks below assume a
            // four-byte IPv4 address.
            byte[] o = address.GetAddressBytes();
            uint ipMask = GetIpNetMask(address);
            // first octet is 0 or in range 224-255?
            if (o[0] == 0 || o[0] > 223 || ipMask == 0)
            {
                error = "IPAddressFirstOctetError";
                return false;
            }
            uint netMask = ipMask;
            // A supplied mask widens the network part only when it is IPv4 and contiguous.
            // Otherwise it is ignored and only the derived mask applies.
            if (subnetMask != null && subnetMask.AddressFamily == AddressFamily.InterNetwork &&
                IsNetMaskContiguous(subnetMask))
            {
                netMask |= (uint)IPAddress.HostToNetworkOrder(BitConverter.ToInt32(subnetMask.GetAddressBytes(), 0));
            }
            // On little-endian hosts this converts to a value whose high byte is the first octet,
            // so it lines up with the masks.
            uint newAddr = (uint)IPAddress.HostToNetworkOrder(BitConverter.ToInt32(o, 0));
            // does host non-network portion of the address turn to 0s?
            if ((newAddr & netMask) == newAddr)
            {
                error = "IPAddressZeroHostError";
                return false;
            }
            // does host non-network portion of the address turn to 1s?
            else if ((newAddr & (~netMask)) == (~netMask))
            {
                error = "IPAddressBroadcastHostError";
                return false;
            }
            error = string.Empty;
            return true;
        }

        private static bool IsNetMaskContiguous(IPAddress netmask)
        {
            bool mLeadingZeros = true;
            // Puts the first octet in the high byte so the scan starts at the first bit of the
            // mask.
            uint mask = (uint)IPAddress.HostToNetworkOrder(BitConverter.ToInt32(netmask.GetAddressBytes(), 0));

            for (int i = 0; i < 32; i++)
            {
                bool active = ((mask & 0x80000000) != 0x80000000) ? false : true;

                if (!active && (mLeadingZeros == true))
                {
                    mLeadingZeros = false;
                } // End if
                else if (active && !mLeadingZeros)
                {
                    return false;
                } // End elseif

                mask <<= 1;
            } // End for

            return true;
        }

        /// <summary>Verifies if the specified subnet mask is a valid IP address to be used as a subnet mask.
        /// Invalid subnet masks are 0, a subnet with a leading zero, and non-contiguous subnet masks
        /// <returns>True if a valid, well formad subnet mask; false if not.
        /// </returns>
        public static bool IsValidSubnetIPAddress(string subnet)
        {
            // As with host addresses, an empty or null string is accepted and unparsable text
            // returns false.
            if (subnet == null || subnet.Length == 0)
                return true;
            try
            {
                IPAddress sub = IPAddress.Parse(subnet);
                // Without an IP address, the mask only has to be contiguous and have its top bit
                // set.
                return IsValidSubnetIPAddress(sub, null, out _);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Builds a mask with one leading 1 bit plus one more for each leading zero bit of the
        /// address. For 10.x.x.x (00001010) that gives five bits, 0xF8000000. For 192.x.x.x it
        /// gives one bit, 0x80000000. An all-zero address gives 0x80000000.
        /// </summary>
        private static uint GetIpNetMask(IPAddress ip)
        {
            byte[] ipBytes = ip.GetAddressBytes();
            uint mask = 0x80000000;
            // Reversing gives little-endian order, so ToUInt32 puts the first octet in the high
            // byte on little-endian hosts.
            Array.Reverse(ipBytes);
            uint value = BitConverter.ToUInt32(ipBytes, 0);
            while (((value & 0x80000000) == 0) && (value != 0))
            {
                mask = (mask >> 1) | 0x80000000;
                value <<= 1;
            }
            return mask;
        }

        /// <summary>Verifies if the specified subnet mask is a valid addres for use as a subnet mask.
        /// Invalid subnet masks are 0, a subnet with a leading zero, and non-contiguous subnet masks.
        /// The mask must also cover the network part implied by the class of the IP Address it is used with.
        /// </summary>
        /// <param name="subnet">The subnet mask to be checked</param>
        /// <param name="ip">The IPAddress this subnet will be used for</param>
        /// <param name="error">If null or an empty string returned then the subnet mask is valid,
        /// otherwise this will be the resource string of the error condition that caused the subnet mask to be invalid</param>
        /// <returns>True if valid subnet mask, false if not</returns>
        public static bool IsValidSubnetIPAddress(IPAddress subnet, IPAddress ip, out string error)
        {
            byte[] b = subnet.GetAddressBytes();

            if (!IsNetMaskContiguous(subnet))
            {
                error = "SubnetMaskNotContiguousError";
                return false;
            }
            uint mask = 0x80000000;
            if (ip != null)
            {
                mask = GetIpNetMask(ip);
            }
            // This produces the same high-byte-first value as the conversion in
            // IsValidHostIPAddress.
            uint bytes = (uint)IPAddress.NetworkToHostOrder(BitConverter.ToInt32(subnet.GetAddressBytes(), 0));
            if ((bytes | mask) != bytes)
            {
                error = "SubnetMaskInvalidForIpClassError";
                return false;
            }
            error = string.Empty;
            return true;
        }

        /// <summary>Determines if the argument string is valid for setting into the sensor as a host name.</summary>
        /// <param name="s">String to be validated</param>
        /// <param name="allowZeroLength">True to allow zero length strings to be valid false if not.</param>
        public static bool IsValidHostName(string s, bool allowZeroLength)
        {
            bool result = true;
            // A null string is treated as empty, so it is valid only when allowZeroLength is true.
            int minLength = allowZeroLength ? 0 : 1;

            if (s == null)
                s = string.Empty;

            // Length must be between minLength and 63 characters inclusive; every character must
            // then pass IsValidHostNameChar.
            if (s.Length >= minLength && s.Length <= MaxNameLength)
            {
                for (int i = 0; i < s.Length; i++)
                {
                    if (!IsValidHostNameChar(s[i]))
                    {
                        result = false;
                        break;
                    }
                }
            }
            else
                result = false;

            return result;
        }

        /// <summary>Determines if the argument character is a valid character to be used in a sensor host name.</summary>
        /// <param name="c">Character to be verified</param>
        public static bool IsValidHostNameChar(char c)
        {
            bool result = false;
            // char.IsLetterOrDigit accepts Unicode letters and digits, not only ASCII ones.
            if (char.IsLetterOrDigit(c))
                result = true;
            else
            {
                for (int i = 0; i < mHostExtraValidChars.Length && !result; i++)
                {
                    if (mHostExtraValidChars[i].Equals(c))
                        result = true;
                }
            }
            return result;
        }

        /// <summary>Determines if the argument string is valid for setting into the sensor as a sensor name.  Essentially the
        /// same as IsValidHostName, but doesn't allow any periods in the string
        /// </summary>
        /// <param name="s">String to be validated</param>
        /// <param name="allowZeroLength">True to allow zero length strings to be valid false if not.</param>
        public static bool IsValidSensorName(string s, bool allowZeroLength)
        {
            bool result = true;
            int minLength = allowZeroLength ? 0 : 1;

            if (s == null)
                s = string.Empty;

            // Same length rules as host names, with characters checked by the regex instead.
            if (s.Length >= minLength && s.Length <= MaxNameLength)
            {
                for (int i = 0; i < s.Length; i++)
                {
                    if (!IsValidSensorNameChar(s[i]))
                    {
                        result = false;
                        break;
                    }
                }
            }
            else
                result = false;

            return result;
        }

        /// <summary>Determines if the argument character is a valid character to be used in a sensor name.</summary>
        /// <param name="c">Character to be verified</param>
        public static bool IsValidSensorNameChar(char c)
        {
            bool result = false;
            // Each character is matched on its own, so the regex needs no anchors.
            if (sensorRegex.IsMatch(c.ToString()))
                result = true;
            return result;
        }
    }
}
