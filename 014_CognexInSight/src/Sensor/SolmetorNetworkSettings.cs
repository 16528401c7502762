/*
 * Holds a sensor's network configuration and converts it to and from a binary stream. Each
 * address-like setting is kept in a two-slot array: slot 0 is read and written through the Static*
 * properties, and slot 1 is filled by the internal constructor or ReadBinary and exposed read-only
 * through the Dhcp* properties. Property setters check ranges and address formats before storing.
 * WriteBinary and ReadBinary walk the fields in the same fixed order, and this class writes and
 * reads its own fields itself but hands the FTP, host-table and user-list blocks to those objects.
 * Clone builds a deep copy, and IsEqual compares two instances field by field.
 */
namespace Cognex.InSight.Sensor
{
    using Cognex.InSight.Internal.Resources;
    using Cognex.InSight.Internal;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Net;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The IPAddress-typed properties below are marked ComVisible(false), so COM clients reach
    /// those values only through their string twins.
    /// </summary>
    [Serializable, Guid("E0C0A7E6-1F9F-498b-965F-2F33620C83C9")]
    public sealed class SolmetorNetworkSettings : ICloneable
    {
        private const int FIXED = 0;
        private const int DHCP = 1;
        /// <summary>
        /// Equals the 0x10 width that ReadBinary uses for each address string.
        /// </summary>
        private const int MAXADDRESSLEN = 16;
        /// <summary>
        /// Written and read as a 16-bit flag; ReadBinary treats any nonzero value as true.
        /// </summary>
        private bool mDhcpEnabled;
        /// <summary>
        /// Starts at 5, the lowest value the DhcpTimeout setter accepts.
        /// </summary>
        private int mDhcpTimeout = 5;
        private int mTelnetPort = 0x17;
        /// <summary>
        /// Chooses which validation path the HostName setter takes: zero uses the sensor-name
        /// rules, anything else the host-name rules. It is stored as an int but written and read as
        /// a single byte.
        /// </summary>
        private int mStaticHostName;
        /// <summary>
        /// Carried only so WriteBinary can write back the byte that ReadBinary read.
        /// </summary>
        private int mReserved;
        /// <summary>
        /// Each of these five arrays has two slots, allocated by the parameterless constructor:
        /// index 0 backs the Static* properties and index 1 the Dhcp* properties.
        /// </summary>
        private readonly IPAddress[] mIPAddress;
        private readonly IPAddress[] mSubnetMask;
        private readonly IPAddress[] mDefaultGateway;
        private readonly IPAddress[] mDNSServer;
        private readonly string[] mDomainName;
        private string mHostName;
        private bool mHostTableFavored;
        /// <summary>
        /// A flag value; the ProtocolService setter keeps at most one main service and ORs in the
        /// Modbus, PTP and IQSS bits.
        /// </summary>
        private SolmetorProtocolServices mProtocolService = SolmetorProtocolServices.EipService;
        private SolmetorEipWatchdogTimeoutActions mWatchdogTimeoutAction;
        private SolmetorNetworkLinkModes mLinkMode;
        /// <summary>
        /// Left empty until the SupportedLinkModes getter or its internal setter fills it.
        /// </summary>
        private readonly List<SolmetorNetworkLinkModes> mSupportedLinkModes;
        private readonly SolmetorModbusSettings mModbusSettings;
        private readonly SolmetorFtpSettings mFtpSettings;
        private readonly SolmetorHostTableCollection mHostTable;
        private readonly SolmetorUserCollection mUserList;
        private readonly SolmetorIPsecRuleCollection mIPsecRuleList;
        private readonly SolmetorPowerlinkSettings mPowerlinkSettings;

        /// <summary>
        /// Chains to the parameterless constructor first, so the two-slot arrays exist before slot
        /// 1 of each is filled here; slot 0 stays null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal SolmetorNetworkSettings(IPAddress ipAddress, IPAddress subnetMask, IPAddress defaultGateway, IPAddress dnsServer, string domainName) : this()
        {
            this.mIPAddress[1] = ipAddress;
            this.mSubnetMask[1] = subnetMask;
            this.mDefaultGateway[1] = defaultGateway;
            this.mDNSServer[1] = dnsServer;
            this.mDomainName[1] = domainName;
        }

        /// <summary>
        /// Every readonly array and sub-settings object is created here, because readonly fields
        /// can only be assigned in a constructor and the other members index into these arrays
        /// without null checks.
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
            this.mModbusSettings = new SolmetorModbusSettings();
            this.mIPsecRuleList = new SolmetorIPsecRuleCollection();
            this.mPowerlinkSettings = new SolmetorPowerlinkSettings();
            this.mLinkMode = SolmetorNetworkLinkModes.AutoNegotiation;
            this.mSupportedLinkModes = new List<SolmetorNetworkLinkModes>();
        }

        /// <summary>
        /// Builds the deep copy that Clone returns, so changing the copy's lists or sub-settings
        /// does not touch the original.
        /// </summary>
        private SolmetorNetworkSettings(SolmetorNetworkSettings original)
        {
            this.mDhcpEnabled = original.mDhcpEnabled;
            this.mStaticHostName = original.mStaticHostName;
            this.mHostName = original.mHostName;
            // Array.Clone copies only the slots, so both instances share the same IPAddress
            // objects.
            this.mDomainName = (string[]) original.mDomainName.Clone();
            this.mDNSServer = (IPAddress[]) original.mDNSServer.Clone();
            this.mDefaultGateway = (IPAddress[]) original.mDefaultGateway.Clone();
            this.mSubnetMask = (IPAddress[]) original.mSubnetMask.Clone();
            this.mIPAddress = (IPAddress[]) original.mIPAddress.Clone();
            this.mFtpSettings = (SolmetorFtpSettings) original.mFtpSettings.Clone();
            // A few values are taken through public getters rather than fields. That bypasses the
            // setters, so the values are copied exactly and not checked again.
            this.mLinkMode = original.LinkMode;
            // Reading SupportedLinkModes adds AutoNegotiation to the original's list when that
            // list is empty, so the copy is never empty either.
            this.mSupportedLinkModes = new List<SolmetorNetworkLinkModes>(original.SupportedLinkModes);
            // Each host-table entry, user and IPsec rule is rebuilt through its own copy
            // constructor, not shared, so edits to entries in one instance stay out of the other.
            this.mHostTable = new SolmetorHostTableCollection();
            foreach (SolmetorHostTableEntry entry in original.mHostTable)
            {
                this.mHostTable.Add(new SolmetorHostTableEntry(entry));
            }
            this.mUserList = new SolmetorUserCollection();
            foreach (SolmetorUser user in original.mUserList)
            {
                this.mUserList.Add(new SolmetorUser(user));
            }
            this.mIPsecRuleList = new SolmetorIPsecRuleCollection();
            foreach (SolmetorIPsecRule rule in original.mIPsecRuleList)
            {
                this.mIPsecRuleList.Add(new SolmetorIPsecRule(rule));
            }
            this.mHostTableFavored = original.HostTableFavored;
            this.mDhcpTimeout = original.DhcpTimeout;
            this.mWatchdogTimeoutAction = original.mWatchdogTimeoutAction;
            this.mProtocolService = original.mProtocolService;
            this.mTelnetPort = original.TelnetPort;
            this.mModbusSettings = (SolmetorModbusSettings) original.mModbusSettings.Clone();
            this.mPowerlinkSettings = (SolmetorPowerlinkSettings) original.mPowerlinkSettings.Clone();
        }

        public bool DhcpEnabled
        {
            get
            {
                return this.mDhcpEnabled;
            }
            set
            {
                this.mDhcpEnabled = value;
            }
        }

        public int DhcpTimeout
        {
            get
            {
                return this.mDhcpTimeout;
            }
            set
            {
                // Allowed range is 5 to 180 inclusive; a value such as 4 or 181 throws and leaves
                // the old value in place.
                if ((value < 5) || (value > 180))
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.mDhcpTimeout = value;
            }
        }

        public int TelnetPort
        {
            get
            {
                return this.mTelnetPort;
            }
            set
            {
                // Accepts 1 to 65535. It then rejects the FTP settings' current LocalPort and a
                // fixed list of other port numbers, so that setting a value equal to LocalPort
                // throws even though it is in range.
                if ((value < 1) || (value > 0xffff))
                {
                    throw new ArgumentOutOfRangeException();
                }
                if ((((value == this.mFtpSettings.LocalPort) || (value == 80)) || ((value == 0x1f6) || (value == 0x42d))) || (((value == 0x42e) || (value == 0x4bc)) || ((value == 0xaf12) || (value == 0xc350))))
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.mTelnetPort = value;
            }
        }

        public SolmetorEipWatchdogTimeoutActions EipWatchdogTimeoutAction
        {
            get
            {
                return this.mWatchdogTimeoutAction;
            }
            set
            {
                this.mWatchdogTimeoutAction = value;
            }
        }

        [ComVisible(false)]
        public IPAddress StaticIPAddress
        {
            get
            {
                return this.mIPAddress[0];
            }
            set
            {
                // A null value throws ArgumentNullException here, while the string variant throws
                // ArgumentOutOfRangeException for null.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                // Validation runs on the address's text form through SolmetorHost, and the
                // IPAddress object itself is then stored.
                if (!SolmetorHost.IsValidHostIPAddress(value.ToString()))
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.mIPAddress[0] = value;
            }
        }

        public string StaticIPAddressString
        {
            get
            {
                if (this.mIPAddress[0] != null)
                {
                    return this.mIPAddress[0].ToString();
                }
                return "";
            }
            set
            {
                // The string passes SolmetorHost's check and is then parsed through
                // SafeIPAddressParse. If that parse fails, slot 0 receives the SafeIPAddressParse
                // fallback instead of an exception.
                if ((value == null) || !SolmetorHost.IsValidHostIPAddress(value))
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.mIPAddress[0] = this.SafeIPAddressParse(value);
            }
        }

        [ComVisible(false)]
        public IPAddress StaticSubnetMask
        {
            get
            {
                return this.mSubnetMask[0];
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                // Subnet masks go through IsValidSubnetIPAddress instead of the host-address check
                // used for the IP, gateway and DNS properties.
                if (!SolmetorHost.IsValidSubnetIPAddress(value.ToString()))
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.mSubnetMask[0] = value;
            }
        }

        public string StaticSubnetMaskString
        {
            get
            {
                if (this.mSubnetMask[0] != null)
                {
                    return this.mSubnetMask[0].ToString();
                }
                return "";
            }
            set
            {
                if ((value == null) || !SolmetorHost.IsValidSubnetIPAddress(value))
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.mSubnetMask[0] = this.SafeIPAddressParse(value);
            }
        }

        [ComVisible(false)]
        public IPAddress StaticDefaultGateway
        {
            get
            {
                return this.mDefaultGateway[0];
            }
            set
            {
                // Unlike the IP address and subnet mask, null is allowed and clears the static
                // gateway; WriteBinary then writes the Strings.NL placeholder for it.
                if ((value != null) && !SolmetorHost.IsValidHostIPAddress(value.ToString()))
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.mDefaultGateway[0] = value;
            }
        }

        public string StaticDefaultGatewayString
        {
            get
            {
                if (this.mDefaultGateway[0] != null)
                {
                    return this.mDefaultGateway[0].ToString();
                }
                return "";
            }
            set
            {
                // A null string clears the slot, and any other string must pass the host-address
                // check before it is parsed.
                if (value != null)
                {
                    if (!SolmetorHost.IsValidHostIPAddress(value))
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    this.mDefaultGateway[0] = this.SafeIPAddressParse(value);
                }
                else
                {
                    this.mDefaultGateway[0] = null;
                }
            }
        }

        [ComVisible(false)]
        public IPAddress StaticDnsServer
        {
            get
            {
                return this.mDNSServer[0];
            }
            set
            {
                // Null clears the static DNS server in the same way as the gateway.
                if ((value != null) && !SolmetorHost.IsValidHostIPAddress(value.ToString()))
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.mDNSServer[0] = value;
            }
        }

        public string StaticDnsServerString
        {
            get
            {
                if (this.mDNSServer[0] != null)
                {
                    return this.mDNSServer[0].ToString();
                }
                return "";
            }
            set
            {
                // Follows the gateway string setter: null clears the slot, and a non-null string
                // must validate before it is parsed.
                if (value != null)
                {
                    if (!SolmetorHost.IsValidHostIPAddress(value))
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    this.mDNSServer[0] = this.SafeIPAddressParse(value);
                }
                else
                {
                    this.mDNSServer[0] = null;
                }
            }
        }

        public string StaticDomainName
        {
            get
            {
                return this.mDomainName[0];
            }
            set
            {
                // At most 63 characters (0x3f), one less than the 0x40-wide field WriteBinary uses
                // for domain names. For example, a 64-character name throws and the old value
                // stays in place.
                if (value.Length <= 0x3f)
                {
                    this.mDomainName[0] = value;
                }
                else
                {
                    throw new ArgumentException(Strings.ParameterLengthExceeded());
                }
            }
        }

        /// <summary>
        /// The Dhcp* members have getters only; their slot-1 values come from the internal
        /// constructor or from ReadBinary.
        /// </summary>
        [ComVisible(false)]
        public IPAddress DhcpIPAddress
        {
            get
            {
                return this.mIPAddress[1];
            }
        }

        /// <summary>
        /// Like the other *String getters, this returns an empty string for an empty slot, where
        /// the IPAddress getter returns null.
        /// </summary>
        public string DhcpIPAddressString
        {
            get
            {
                if (this.mIPAddress[1] != null)
                {
                    return this.mIPAddress[1].ToString();
                }
                return "";
            }
        }

        [ComVisible(false)]
        public IPAddress DhcpSubnetMask
        {
            get
            {
                return this.mSubnetMask[1];
            }
        }

        public string DhcpSubnetMaskString
        {
            get
            {
                if (this.mSubnetMask[1] != null)
                {
                    return this.mSubnetMask[1].ToString();
                }
                return "";
            }
        }

        [ComVisible(false)]
        public IPAddress DhcpDefaultGateway
        {
            get
            {
                return this.mDefaultGateway[1];
            }
        }

        public string DhcpDefaultGatewayString
        {
            get
            {
                if (this.mDefaultGateway[1] != null)
                {
                    return this.mDefaultGateway[1].ToString();
                }
                return "";
            }
        }

        [ComVisible(false)]
        public IPAddress DhcpDnsServer
        {
            get
            {
                return this.mDNSServer[1];
            }
        }

        public string DhcpDnsServerString
        {
            get
            {
                if (this.mDNSServer[1] != null)
                {
                    return this.mDNSServer[1].ToString();
                }
                return "";
            }
        }

        public string DhcpDomainName
        {
            get
            {
                return this.mDomainName[1];
            }
        }

        public string HostName
        {
            get
            {
                return this.mHostName;
            }
            set
            {
                // When mStaticHostName is zero, the name must be 1 to 63 characters and pass
                // IsValidSensorName. An empty string is also reported as ParameterLengthExceeded.
                if (this.mStaticHostName == 0)
                {
                    if ((value.Length <= 0) || (value.Length > 0x3f))
                    {
                        throw new ArgumentException(Strings.ParameterLengthExceeded());
                    }
                    if (!SolmetorHost.IsValidSensorName(value, false))
                    {
                        throw new ArgumentException(Strings.InvalidSensorName());
                    }
                    this.mHostName = value;
                }
                else
                {
                    // Otherwise a name that passes IsValidHostName is stored as given. A name that
                    // fails only the name rules but passes the length check is not rejected: it is
                    // replaced by the text of the static IP address, or of the DHCP address when
                    // no static one is set.
                    if (SolmetorHost.IsValidHostName(value, false))
                    {
                        this.mHostName = value;
                        return;
                    }
                    if (!SolmetorHost.IsValidHostNameLength(value, false))
                    {
                        throw new ArgumentException(Strings.InvalidSensorName());
                    }
                    // So in this branch the stored host name can differ from the value assigned;
                    // reading HostName back afterwards returns the address text, not the rejected
                    // name.
                    this.mHostName = (this.mIPAddress[0] == null) ? this.mIPAddress[1].ToString() : this.mIPAddress[0].ToString();
                }
            }
        }

        /// <summary>
        /// FtpSettings, HostTable, UserList and ModbusSettings return the live objects, so callers
        /// edit this instance's settings in place; there is no setter to swap them out.
        /// </summary>
        public SolmetorFtpSettings FtpSettings
        {
            get
            {
                return this.mFtpSettings;
            }
        }

        public SolmetorHostTableCollection HostTable
        {
            get
            {
                return this.mHostTable;
            }
        }

        public SolmetorUserCollection UserList
        {
            get
            {
                return this.mUserList;
            }
        }

        internal SolmetorIPsecRuleCollection IPsecRuleList
        {
            get
            {
                return this.mIPsecRuleList;
            }
        }

        public bool HostTableFavored
        {
            get
            {
                return this.mHostTableFavored;
            }
            set
            {
                this.mHostTableFavored = value;
            }
        }

        public SolmetorProtocolServices ProtocolService
        {
            get
            {
                return this.mProtocolService;
            }
            set
            {
                // Checks the main services in a fixed priority order: EipService, then
                // ProfiNetService, MCProtocolScanner and Powerlink, keeping only the first one
                // found. For example, a value holding both ProfiNetService and EipService plus
                // Modbus is stored as EipService with Modbus.
                if ((value & SolmetorProtocolServices.EipService) == SolmetorProtocolServices.EipService)
                {
                    this.mProtocolService = SolmetorProtocolServices.EipService;
                }
                else if ((value & SolmetorProtocolServices.ProfiNetService) == SolmetorProtocolServices.ProfiNetService)
                {
                    this.mProtocolService = SolmetorProtocolServices.ProfiNetService;
                }
                else if ((value & SolmetorProtocolServices.MCProtocolScanner) == SolmetorProtocolServices.MCProtocolScanner)
                {
                    this.mProtocolService = SolmetorProtocolServices.MCProtocolScanner;
                }
                else if ((value & SolmetorProtocolServices.Powerlink) == SolmetorProtocolServices.Powerlink)
                {
                    this.mProtocolService = SolmetorProtocolServices.Powerlink;
                }
                else
                {
                    this.mProtocolService = SolmetorProtocolServices.None;
                }
                // Modbus, PTP and IQSS are ORed on after the main service is picked, so here PTP
                // sits beside a main service, whereas SetEnableProtocolService treats PTP as a
                // replacing choice.
                if ((value & SolmetorProtocolServices.Modbus) == SolmetorProtocolServices.Modbus)
                {
                    this.mProtocolService |= SolmetorProtocolServices.Modbus;
                }
                if ((value & SolmetorProtocolServices.PTP) == SolmetorProtocolServices.PTP)
                {
                    this.mProtocolService |= SolmetorProtocolServices.PTP;
                }
                if ((value & SolmetorProtocolServices.IQSS) == SolmetorProtocolServices.IQSS)
                {
                    this.mProtocolService |= SolmetorProtocolServices.IQSS;
                }
            }
        }

        /// <summary>
        /// Returns the new flag set after enabling one service, starting from currentService.
        /// Modbus and IQSS carry over in every case. Enabling Modbus or IQSS adds it to all existing
        /// bits; enabling any other service replaces any other previous choice, including PTP. An
        /// unlisted or combined value returns currentService unchanged.
        /// </summary>
        public static SolmetorProtocolServices SetEnableProtocolService(SolmetorProtocolServices serviceToEnable, SolmetorProtocolServices currentService)
        {
            switch (serviceToEnable)
            {
                // Enabling None drops every bit except Modbus and IQSS. For example, EipService
                // with Modbus becomes Modbus alone.
                case SolmetorProtocolServices.None:
                {
                    SolmetorProtocolServices services = SolmetorProtocolServices.None;
                    if ((currentService & SolmetorProtocolServices.Modbus) == SolmetorProtocolServices.Modbus)
                    {
                        services |= SolmetorProtocolServices.Modbus;
                    }
                    if ((currentService & SolmetorProtocolServices.IQSS) == SolmetorProtocolServices.IQSS)
                    {
                        services |= SolmetorProtocolServices.IQSS;
                    }
                    return services;
                }
                case SolmetorProtocolServices.EipService:
                {
                    SolmetorProtocolServices services = SolmetorProtocolServices.EipService;
                    if ((currentService & SolmetorProtocolServices.Modbus) == SolmetorProtocolServices.Modbus)
                    {
                        services |= SolmetorProtocolServices.Modbus;
                    }
                    if ((currentService & SolmetorProtocolServices.IQSS) == SolmetorProtocolServices.IQSS)
                    {
                        services |= SolmetorProtocolServices.IQSS;
                    }
                    return services;
                }
                case SolmetorProtocolServices.MCProtocolScanner:
                {
                    SolmetorProtocolServices services = SolmetorProtocolServices.MCProtocolScanner;
                    if ((currentService & SolmetorProtocolServices.Modbus) == SolmetorProtocolServices.Modbus)
                    {
                        services |= SolmetorProtocolServices.Modbus;
                    }
                    if ((currentService & SolmetorProtocolServices.IQSS) == SolmetorProtocolServices.IQSS)
                    {
                        services |= SolmetorProtocolServices.IQSS;
                    }
                    return services;
                }
                case SolmetorProtocolServices.ProfiNetService:
                {
                    SolmetorProtocolServices services = SolmetorProtocolServices.ProfiNetService;
                    if ((currentService & SolmetorProtocolServices.Modbus) == SolmetorProtocolServices.Modbus)
                    {
                        services |= SolmetorProtocolServices.Modbus;
                    }
                    if ((currentService & SolmetorProtocolServices.IQSS) == SolmetorProtocolServices.IQSS)
                    {
                        services |= SolmetorProtocolServices.IQSS;
                    }
                    return services;
                }
                case SolmetorProtocolServices.Powerlink:
                {
                    SolmetorProtocolServices services = SolmetorProtocolServices.Powerlink;
                    if ((currentService & SolmetorProtocolServices.Modbus) == SolmetorProtocolServices.Modbus)
                    {
                        services |= SolmetorProtocolServices.Modbus;
                    }
                    if ((currentService & SolmetorProtocolServices.IQSS) == SolmetorProtocolServices.IQSS)
                    {
                        services |= SolmetorProtocolServices.IQSS;
                    }
                    return services;
                }
                case SolmetorProtocolServices.Modbus:
                {
                    // Like IQSS, Modbus is added to all existing bits rather than replacing the
                    // main service.
                    SolmetorProtocolServices services = currentService | SolmetorProtocolServices.Modbus;
                    if ((currentService & SolmetorProtocolServices.IQSS) == SolmetorProtocolServices.IQSS)
                    {
                        services |= SolmetorProtocolServices.IQSS;
                    }
                    return services;
                }
                // PTP clears the current main service. For example, EipService with IQSS becomes
                // PTP with IQSS.
                case SolmetorProtocolServices.PTP:
                {
                    SolmetorProtocolServices services = SolmetorProtocolServices.PTP;
                    if ((currentService & SolmetorProtocolServices.Modbus) == SolmetorProtocolServices.Modbus)
                    {
                        services |= SolmetorProtocolServices.Modbus;
                    }
                    if ((currentService & SolmetorProtocolServices.IQSS) == SolmetorProtocolServices.IQSS)
                    {
                        services |= SolmetorProtocolServices.IQSS;
                    }
                    return services;
                }
                // IQSS is ORed onto every existing bit. Because currentService is already
                // included, the Modbus check below adds nothing new.
                case SolmetorProtocolServices.IQSS:
                {
                    SolmetorProtocolServices services = currentService | SolmetorProtocolServices.IQSS;
                    if ((currentService & SolmetorProtocolServices.Modbus) == SolmetorProtocolServices.Modbus)
                    {
                        services |= SolmetorProtocolServices.Modbus;
                    }
                    return services;
                }
            }
            return currentService;
        }

        public SolmetorModbusSettings ModbusSettings
        {
            get
            {
                return this.mModbusSettings;
            }
        }

        public SolmetorPowerlinkSettings PowerlinkSettings
        {
            get
            {
                return this.mPowerlinkSettings;
            }
        }

        public SolmetorNetworkLinkModes LinkMode
        {
            get
            {
                return this.mLinkMode;
            }
            set
            {
                this.mLinkMode = value;
            }
        }

        /// <summary>
        /// The getter returns a copy of the list as an array, so changing that array does not alter
        /// the stored modes.
        /// </summary>
        public SolmetorNetworkLinkModes[] SupportedLinkModes
        {
            get
            {
                // An empty list gets AutoNegotiation added on read, so this getter never returns
                // an empty array and it changes the stored list the first time it runs.
                if (this.mSupportedLinkModes.Count == 0)
                {
                    this.mSupportedLinkModes.Add(SolmetorNetworkLinkModes.AutoNegotiation);
                }
                return this.mSupportedLinkModes.ToArray();
            }
            internal set
            {
                // Replaces the whole list with the given modes instead of merging them.
                this.mSupportedLinkModes.Clear();
                this.mSupportedLinkModes.AddRange(value);
            }
        }

        /// <summary>
        /// Writes the record in a fixed order that ReadBinary must match field for field: three
        /// 16-bit flags, two single bytes, the FTP block, eight address strings, the two domain
        /// names, the host name, and then the host table, user list and IPsec rules. Moving or
        /// adding a field changes the stream layout.
        /// </summary>
        internal void WriteBinary(IspWriter bw, bool protectedUserOnlineOfflineSupported)
        {
            bw.Write((short) (this.mDhcpEnabled ? 1 : 0));
            bw.Write((short) (this.mHostTableFavored ? 1 : 0));
            // The third flag comes from FtpSettings.PassiveTransfersEnabled; ReadBinary reads the
            // same slot back and passes it to FtpSettings.ReadBinary.
            bw.Write((short) (this.mFtpSettings.PassiveTransfersEnabled ? 1 : 0));
            // The casts keep only the low byte of the int fields.
            bw.Write((byte) this.mStaticHostName);
            bw.Write((byte) this.mReserved);
            this.mFtpSettings.WriteBinary(bw);
            // The addresses go in pairs, slot 0 then slot 1, for IP address, subnet mask, gateway
            // and DNS server in that order. The IP address and subnet mask are written with no
            // null check.
            bw.WriteIP(this.mIPAddress[0].ToString());
            bw.WriteIP(this.mIPAddress[1].ToString());
            bw.WriteIP(this.mSubnetMask[0].ToString());
            bw.WriteIP(this.mSubnetMask[1].ToString());
            // A null gateway or DNS server is written as the Strings.NL placeholder, which
            // ReadBinary maps back to null.
            if (this.mDefaultGateway[0] != null)
            {
                bw.WriteIP(this.mDefaultGateway[0].ToString());
            }
            else
            {
                bw.WriteIP(Strings.NL("0.0.0.0"));
            }
            if (this.mDefaultGateway[1] != null)
            {
                bw.WriteIP(this.mDefaultGateway[1].ToString());
            }
            else
            {
                bw.WriteIP(Strings.NL("0.0.0.0"));
            }
            if (this.mDNSServer[0] != null)
            {
                bw.WriteIP(this.mDNSServer[0].ToString());
            }
            else
            {
                bw.WriteIP(Strings.NL("0.0.0.0"));
            }
            if (this.mDNSServer[1] != null)
            {
                bw.WriteIP(this.mDNSServer[1].ToString());
            }
            else
            {
                bw.WriteIP(Strings.NL("0.0.0.0"));
            }
            // Domain names and the host name each take a 0x40-wide field, which matches the
            // 63-character limits the setters enforce.
            bw.Write(this.mDomainName[0], 0x40);
            bw.Write(this.mDomainName[1], 0x40);
            bw.Write(this.mHostName, 0x40);
            this.mHostTable.WriteBinary(bw);
            // The flag passed in only controls how the user list writes itself.
            this.mUserList.WriteBinary(bw, protectedUserOnlineOfflineSupported);
            this.mIPsecRuleList.WriteBinary(bw);
        }

        /// <summary>
        /// Reads fields in the order WriteBinary wrote them and overwrites every slot, including
        /// the static ones.
        /// </summary>
        internal void ReadBinary(IspReader br, bool largeUserListSupported)
        {
            // The first two flags count as true for any nonzero value, but the third counts as
            // true only when it equals exactly 1. For example, a stored 2 gives DhcpEnabled true
            // but passes false to the FTP reader.
            this.mDhcpEnabled = br.ReadInt16() != 0;
            this.mHostTableFavored = br.ReadInt16() != 0;
            bool isSSHEnabled = br.ReadInt16() == 1;
            this.mStaticHostName = br.ReadByte();
            this.mReserved = br.ReadByte();
            this.mFtpSettings.ReadBinary(br, isSSHEnabled);
            // Each address is a fixed 0x10-wide string; the first two are the static and the DHCP
            // IP address.
            string address = br.ReadString(0x10);
            string str2 = br.ReadString(0x10);
            // IP addresses and subnet masks are never set to null here: empty or unparseable text
            // becomes the SafeIPAddressParse fallback.
            this.mIPAddress[0] = this.SafeIPAddressParse(address);
            this.mIPAddress[1] = this.SafeIPAddressParse(str2);
            this.mSubnetMask[0] = this.SafeIPAddressParse(br.ReadString(0x10));
            this.mSubnetMask[1] = this.SafeIPAddressParse(br.ReadString(0x10));
            // A gateway or DNS string equal to the Strings.NL placeholder becomes null, undoing
            // the substitution WriteBinary made for empty slots.
            string a = br.ReadString(0x10);
            if (a.Equals(Strings.NL("0.0.0.0")))
            {
                this.mDefaultGateway[0] = null;
            }
            else
            {
                this.mDefaultGateway[0] = this.SafeIPAddressParse(a);
            }
            string str4 = br.ReadString(0x10);
            if (str4.Equals(Strings.NL("0.0.0.0")))
            {
                this.mDefaultGateway[1] = null;
            }
            else
            {
                this.mDefaultGateway[1] = this.SafeIPAddressParse(str4);
            }
            string str5 = br.ReadString(0x10);
            if (str5.Equals(Strings.NL("0.0.0.0")))
            {
                this.mDNSServer[0] = null;
            }
            else
            {
                this.mDNSServer[0] = this.SafeIPAddressParse(str5);
            }
            string str6 = br.ReadString(0x10);
            if (str6.Equals(Strings.NL("0.0.0.0")))
            {
                this.mDNSServer[1] = null;
            }
            else
            {
                this.mDNSServer[1] = this.SafeIPAddressParse(str6);
            }
            // Strings are read at the same 0x40 width they were written with.
            this.mDomainName[0] = br.ReadString(0x40);
            this.mDomainName[1] = br.ReadString(0x40);
            this.mHostName = br.ReadString(0x40);
            this.mHostTable.ReadBinary(br);
            this.mUserList.ReadBinary(br, largeUserListSupported);
        }

        /// <summary>
        /// Returns the parsed address. Empty text, and any text that IPAddress.Parse rejects (null
        /// included, for which Parse throws), both become the address parsed from the Strings.NL
        /// placeholder, so callers receive that fallback in place of an exception.
        /// </summary>
        private IPAddress SafeIPAddressParse(string address)
        {
            try
            {
                if (address == "")
                {
                    return IPAddress.Parse(Strings.NL("0.0.0.0"));
                }
                return IPAddress.Parse(address);
            }
            catch (Exception)
            {
                return IPAddress.Parse(Strings.NL("0.0.0.0"));
            }
        }

        /// <summary>
        /// Returns false at the first field that differs and true only if every checked field
        /// matches. The sub-settings objects compare themselves through their own IsEqual methods.
        /// </summary>
        internal bool IsEqual(SolmetorNetworkSettings networkSettings)
        {
            if (this.mWatchdogTimeoutAction != networkSettings.mWatchdogTimeoutAction)
            {
                return false;
            }
            if (this.mDhcpEnabled != networkSettings.mDhcpEnabled)
            {
                return false;
            }
            if (this.mStaticHostName != networkSettings.mStaticHostName)
            {
                return false;
            }
            // Host names are compared with string ==, which compares contents and treats two nulls
            // as equal.
            if (this.mHostName != networkSettings.mHostName)
            {
                return false;
            }
            if (this.mProtocolService != networkSettings.ProtocolService)
            {
                return false;
            }
            // Domain names, IP addresses and subnet masks call Equals on this instance's value, so
            // these slots are expected to be non-null here.
            if (!this.mDomainName[1].Equals(networkSettings.mDomainName[1]))
            {
                return false;
            }
            if (!this.mDomainName[0].Equals(networkSettings.mDomainName[0]))
            {
                return false;
            }
            // Gateways and DNS servers are optional, so they are compared null-aware: two nulls
            // match, and null against a value does not. IPAddress.Equals compares the address
            // itself, not the object reference.
            if (this.mDNSServer[1] != null)
            {
                if (!this.mDNSServer[1].Equals(networkSettings.mDNSServer[1]))
                {
                    return false;
                }
            }
            else if (networkSettings.mDNSServer[1] != null)
            {
                return false;
            }
            if (this.mDNSServer[0] != null)
            {
                if (!this.mDNSServer[0].Equals(networkSettings.mDNSServer[0]))
                {
                    return false;
                }
            }
            else if (networkSettings.mDNSServer[0] != null)
            {
                return false;
            }
            if (this.mDefaultGateway[1] != null)
            {
                if (!this.mDefaultGateway[1].Equals(networkSettings.mDefaultGateway[1]))
                {
                    return false;
                }
            }
            else if (networkSettings.mDefaultGateway[1] != null)
            {
                return false;
            }
            if (this.mDefaultGateway[0] != null)
            {
                if (!this.mDefaultGateway[0].Equals(networkSettings.mDefaultGateway[0]))
                {
                    return false;
                }
            }
            else if (networkSettings.mDefaultGateway[0] != null)
            {
                return false;
            }
            if (!this.mSubnetMask[1].Equals(networkSettings.mSubnetMask[1]))
            {
                return false;
            }
            if (!this.mSubnetMask[0].Equals(networkSettings.mSubnetMask[0]))
            {
                return false;
            }
            if (!this.mIPAddress[1].Equals(networkSettings.mIPAddress[1]))
            {
                return false;
            }
            if (!this.mIPAddress[0].Equals(networkSettings.mIPAddress[0]))
            {
                return false;
            }
            if (!this.mFtpSettings.IsEqual(networkSettings.mFtpSettings))
            {
                return false;
            }
            if (!this.mHostTable.IsEqual(networkSettings.mHostTable))
            {
                return false;
            }
            if (!this.mUserList.IsEqual(networkSettings.mUserList))
            {
                return false;
            }
            if (this.mHostTableFavored != networkSettings.HostTableFavored)
            {
                return false;
            }
            if (this.mDhcpTimeout != networkSettings.DhcpTimeout)
            {
                return false;
            }
            if (this.mTelnetPort != networkSettings.TelnetPort)
            {
                return false;
            }
            if (!this.mModbusSettings.IsEqual(networkSettings.mModbusSettings))
            {
                return false;
            }
            if (!this.mPowerlinkSettings.IsEqual(networkSettings.mPowerlinkSettings))
            {
                return false;
            }
            if (this.mLinkMode != networkSettings.LinkMode)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns a deep copy made by the private copy constructor. The result is typed as object
        /// to satisfy ICloneable, so callers cast it back.
        /// </summary>
        public object Clone()
        {
            return new SolmetorNetworkSettings(this);
        }
    }
}
