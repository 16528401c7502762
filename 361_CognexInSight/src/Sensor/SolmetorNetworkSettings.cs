/*
 * Holds a sensor's network configuration, keeping each address, mask, gateway, DNS server and
 * domain name as a two-slot pair indexed by FIXED (0) and DHCP (1). Static slots are set through
 * validating properties, while DHCP slots are filled only by the internal address constructor or
 * by ReadBinary. WriteBinary and ReadBinary move the settings to and from a binary stream in one
 * fixed field order, passing nested blocks to the FTP settings, host table, user list and IPsec
 * rule objects. Clone runs the copy constructor to copy arrays and nested collections, and IsEqual
 * compares the two instances field by field. The protocol-service methods combine flag values by
 * checking them against exclusive and inclusive service lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;
using Cognex.InSight.Resources;

namespace Cognex.InSight.Sensor
{
    [Serializable]
    [Guid("E0C0A7E6-1F9F-498b-965F-2F33620C83C9")]
    public sealed class SolmetorNetworkSettings : ICloneable
	{
    
		/// <summary>
		/// FIXED and DHCP are the slot indices into every two-element address array. They are also
		/// the Int16 values WriteBinary writes for the DHCP flag.
		/// </summary>
		const int FIXED= 0;
		const int DHCP = 1;
		/// <summary>Maximum length of an address string.</summary>
		const int MAXADDRESSLEN= 16;
    	
		bool mDhcpEnabled = false;
		/// <summary>
		/// Default timeout is 5, the lowest value the DhcpTimeout setter accepts.
		/// </summary>
		const int cDefaultDhcpTimeout = 5;
		int mDhcpTimeout = cDefaultDhcpTimeout;
		const int cDefaultTelnetPort = 23;
		int mTelnetPort = cDefaultTelnetPort;

		/// <summary>
		/// Read and written as a single byte. When it is nonzero, the HostName setter uses the
		/// host-name validation path instead of the sensor-name path.
		/// </summary>
		int mStaticHostName;
		/// <summary>
		/// Carried through ReadBinary and WriteBinary as a single byte.
		/// </summary>
		int mReserved;
		
		/// <summary>
		/// Each of these arrays is created with exactly two elements, so FIXED and DHCP are the
		/// only valid indices.
		/// </summary>
		readonly IPAddress[] mIPAddress;             // ip address -- 0 = fixed, 1 = DHCP
        readonly IPAddress[] mSubnetMask;             // subnetmask -- 0 = fixed, 1 = DHCP
        readonly IPAddress[] mDefaultGateway;         // defaultGateway -- 0 = fixed, 1 = DHCP
		readonly IPAddress[] mDNSServer;             // dnsServer -- 0 = fixed, 1 = DHCP
		readonly string[] mDomainName;               // domainName -- 0 = fixed, 1 = DHCP
		string mHostName;               // sensor's Hostname
		bool mHostTableFavored;			// Whether the sensor should use the network services host table if DHCP provides a DNS server
		const SolmetorProtocolServices cDefaultProtocolService = SolmetorProtocolServices.EipService;
		SolmetorProtocolServices mProtocolService = cDefaultProtocolService;
		SolmetorEipWatchdogTimeoutActions mWatchdogTimeoutAction;	// watchdog timeout action
		SolmetorNetworkLinkModes mLinkMode = SolmetorNetworkLinkModes.AutoNegotiation;
		/// <summary>
		/// When this list is empty, the SupportedLinkModes getter fills it with AutoNegotiation
		/// before returning it.
		/// </summary>
		readonly List<SolmetorNetworkLinkModes> mSupportedLinkModes = new List<SolmetorNetworkLinkModes>();
		readonly SolmetorModbusSettings mModbusSettings;
		readonly SolmetorFtpSettings mFtpSettings;
		readonly SolmetorHostTableCollection mHostTable;
		readonly SolmetorUserCollection mUserList;
		readonly SolmetorIPsecRuleCollection mIPsecRuleList;
		readonly SolmetorPowerlinkSettings mPowerlinkSettings;

        /// <summary>
        /// Fills only the DHCP slots. The static slots stay null until a property setter or
        /// ReadBinary assigns them.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal SolmetorNetworkSettings(IPAddress ipAddress, IPAddress subnetMask, IPAddress defaultGateway, IPAddress dnsServer, string domainName)
            : this()
		{
			mIPAddress[DHCP]    = ipAddress;
			mSubnetMask[DHCP]   = subnetMask;
			mDefaultGateway[DHCP] = defaultGateway;
			mDNSServer[DHCP]  = dnsServer;
			mDomainName[DHCP]   = domainName;
		}

		/// <summary>
		/// Allocates the paired arrays and the nested settings objects that every other member
		/// dereferences without a null check. mLinkMode already starts at AutoNegotiation from its
		/// initializer.
		/// </summary>
		internal SolmetorNetworkSettings()
		{
			mDomainName = new string[2];
			mDNSServer = new IPAddress[2];
			mDefaultGateway = new IPAddress[2];
            mSubnetMask = new IPAddress[2];
            mIPAddress = new IPAddress[2];
            mFtpSettings = new SolmetorFtpSettings();
			mHostTable = new SolmetorHostTableCollection();
			mUserList = new SolmetorUserCollection();
			mModbusSettings = new SolmetorModbusSettings();
			mIPsecRuleList = new SolmetorIPsecRuleCollection();
			mPowerlinkSettings = new SolmetorPowerlinkSettings();
			CurrentLinkMode = SolmetorNetworkLinkModes.Unknown;
		}

		/// <summary>
		/// Array.Clone copies the slot arrays, so assigning a slot in the copy leaves the original
		/// unchanged, but the IPAddress elements are shared. Host entries, users and IPsec rules
		/// are each rebuilt through their own copy constructors.
		/// </summary>
		SolmetorNetworkSettings(SolmetorNetworkSettings original)
		{
			mDhcpEnabled = original.mDhcpEnabled;
			mStaticHostName = original.mStaticHostName;
			mHostName = original.mHostName;
			mDomainName = (string[])original.mDomainName.Clone();
			mDNSServer = (IPAddress[])original.mDNSServer.Clone();
			mDefaultGateway = (IPAddress[])original.mDefaultGateway.Clone();
			mSubnetMask = (IPAddress[])original.mSubnetMask.Clone();
			mIPAddress = (IPAddress[])original.mIPAddress.Clone();
			mFtpSettings = (SolmetorFtpSettings)original.mFtpSettings.Clone();
			LinkMode = original.LinkMode;
			// Reading through the property means a source with an empty list yields
			// [AutoNegotiation] here, and the source's own list gets that entry as well.
			mSupportedLinkModes = new List<SolmetorNetworkLinkModes>(original.SupportedLinkModes);
			CurrentLinkMode = original.CurrentLinkMode;

			mHostTable = new SolmetorHostTableCollection();
			foreach(SolmetorHostTableEntry hostEntry in original.mHostTable) {
				mHostTable.Add(new SolmetorHostTableEntry(hostEntry));
			}

			mUserList = new SolmetorUserCollection();
			foreach(SolmetorUser user in original.mUserList) {
				mUserList.Add(new SolmetorUser(user));
			}

			mIPsecRuleList = new SolmetorIPsecRuleCollection();
			foreach(SolmetorIPsecRule rule in original.mIPsecRuleList) {
				mIPsecRuleList.Add(new SolmetorIPsecRule(rule));
			}

			mHostTableFavored = original.HostTableFavored;
			mDhcpTimeout = original.DhcpTimeout;
			mWatchdogTimeoutAction = original.mWatchdogTimeoutAction;
			mProtocolService = original.mProtocolService;
			mTelnetPort = original.TelnetPort;
			mModbusSettings = (SolmetorModbusSettings)original.mModbusSettings.Clone();
			mPowerlinkSettings = (SolmetorPowerlinkSettings)original.mPowerlinkSettings.Clone();
		}

		#region Properties
		/// <summary>
		/// Gets or sets whether we will use DHCP to obtain an assigned IP Address.  
		/// </summary>
		public bool DhcpEnabled {
			get { return mDhcpEnabled; }
			set { mDhcpEnabled = value; }
        }

		/// <summary>
		/// Gets or sets the timeout for a DHCP IP address lease in seconds.
		/// </summary>
		/// <value>Value must be between 5 and 180 second for DHCP.</value>
		public int DhcpTimeout {
			get { return mDhcpTimeout; }
			set {
				// The accepted range is inclusive: 5 and 180 are stored, while 4 or 181 throw.
				if (value < 5 || value > 180) throw new ArgumentOutOfRangeException();
				mDhcpTimeout = value;
			}
		}

		/// <summary>
		/// Gets or sets the TCP port to make a Telnet connection to the sensor.
		/// </summary>
		public int TelnetPort {
			get { return mTelnetPort; }
			set {
				// The port must fit an unsigned 16-bit value, from 1 to 65535. It also must not
				// equal the FTP local port or any port in the fixed list on the next line.
				if (value < 1 || value > UInt16.MaxValue) throw new ArgumentOutOfRangeException();
				// For example, if FtpSettings.LocalPort is 2121, assigning 2121 throws, even
				// though 2121 is in range.
				if (value == mFtpSettings.LocalPort || value == 80 || value == 502 || value == 1069 || value == 1070 || value == 1212 || value == 44818 || value == 50000) {
					throw new ArgumentOutOfRangeException();
				}
				mTelnetPort = value;
			}
		}

		/// <summary>
		/// Gets or sets the EtherNet IP watchdog timeout action taken when the timeout expires.
		/// </summary>
		public SolmetorEipWatchdogTimeoutActions EipWatchdogTimeoutAction
		{
			get { return mWatchdogTimeoutAction; }
			set { mWatchdogTimeoutAction = value; }
		}

        /// <summary>
        /// Gets or sets the IPv4 Static IP Address.
        /// </summary>
        [ComVisible(false)]
		public IPAddress StaticIPAddress
        {
			get { return mIPAddress[FIXED]; }
			set {
				// A null value throws ArgumentNullException. An address that fails validation
				// throws ArgumentOutOfRangeException, and the check runs on the address's string
				// form.
				if (value == null) throw new ArgumentNullException();
				if (!SolmetorHost.IsValidHostIPAddress(value.ToString()))
					throw new ArgumentOutOfRangeException();
                mIPAddress[FIXED] = value;
            }
        }

        /// <summary>
        /// Gets or sets the IPv4 Static IP Address.
        /// </summary>
		public string StaticIPAddressString
        {
			get {
				// Returns an empty string rather than null when the slot is unset, and every
				// string getter here does the same.
				if (mIPAddress[FIXED] == null)
					return "";
				return mIPAddress[FIXED].ToString();
			}
			set {
				if (value == null || !SolmetorHost.IsValidHostIPAddress(value))
					throw new ArgumentOutOfRangeException();
				mIPAddress[FIXED] = SafeIPAddressParse(value);
            }
        }

        /// <summary>
        /// Gets or sets the IP Subnet Mask.
        /// </summary>
        [ComVisible(false)]
		public IPAddress StaticSubnetMask {
			get { return mSubnetMask[FIXED]; }
			set {
				if (value == null) throw new ArgumentNullException();
				// Uses subnet-mask validation rather than the host-address check the IP setters
				// use.
				if (!SolmetorHost.IsValidSubnetIPAddress(value.ToString()))
					throw new ArgumentOutOfRangeException();
				mSubnetMask[FIXED] = value;
			}
		}

		/// <summary>
		/// Gets or sets the IP Subnet Mask.
		/// </summary>
		public string StaticSubnetMaskString {
			get {
				if (mSubnetMask[FIXED] == null)
					return "";
				return mSubnetMask[FIXED].ToString();
			}
			set {
				if (value == null || !SolmetorHost.IsValidSubnetIPAddress(value))
					throw new ArgumentOutOfRangeException();
				mSubnetMask[FIXED] = SafeIPAddressParse(value);
			}
		}

		/// <summary>
		/// Gets or sets the Default Gateway.
		/// </summary>
		/// <remarks>Assign null to disable DefaultGateway address.</remarks>	
        [ComVisible(false)]
		public IPAddress StaticDefaultGateway {
			get { return mDefaultGateway[FIXED]; }
			set {
				if (value != null) {
					if (!SolmetorHost.IsValidHostIPAddress(value.ToString()))
						throw new ArgumentOutOfRangeException();
				}
				mDefaultGateway[FIXED] = value;
			}
		}

		/// <summary>
		/// Gets or sets the Default Gateway.
		/// </summary>
		public string StaticDefaultGatewayString
        {
			get {
				if (mDefaultGateway[FIXED] == null)
					return "";
				return mDefaultGateway[FIXED].ToString();
			}
			set {
				// A null string clears the slot, matching the IPAddress setter. A non-null string
				// must pass host-address validation.
				if (value != null) {
					if (!SolmetorHost.IsValidHostIPAddress(value))
						throw new ArgumentOutOfRangeException();
					mDefaultGateway[FIXED] = SafeIPAddressParse(value);
				} else
					mDefaultGateway[FIXED] = null;
			}
        }

		/// <summary>
		/// Gets or sets the DNS Server Address.
		/// </summary>
		/// <remarks>Assign null to disable DNS server IP address.</remarks>
        [ComVisible(false)]
		public IPAddress StaticDnsServer {
			get { return mDNSServer[FIXED]; }
			set {
				if (value != null) {
					if (!SolmetorHost.IsValidHostIPAddress(value.ToString()))
						throw new ArgumentOutOfRangeException();
				}
				mDNSServer[FIXED] = value;
			}
		}

		/// <summary>
		/// Gets or sets the DNS Server Address.
		/// </summary>
		public string StaticDnsServerString {
			get {
				if (mDNSServer[FIXED] == null)
					return "";
				return mDNSServer[FIXED].ToString();
			}
			set {
				if (value != null) {
					if (!SolmetorHost.IsValidHostIPAddress(value))
						throw new ArgumentOutOfRangeException();
					mDNSServer[FIXED] = SafeIPAddressParse(value);
				} else
					mDNSServer[FIXED] = null;
			}
        }

		/// <summary>
		/// Gets or sets the Domain Name.
		/// </summary>
		public string StaticDomainName {
			get { return mDomainName[FIXED]; }
			set {
				// More than 63 characters throws. WriteBinary stores the value in a 64-wide field.
				if (value.Length > 63) {
					throw new ArgumentException(Resources.InSight.ParameterLengthExceeded);
				}
				mDomainName[FIXED] = value;
			}
		}

		/// <summary>
		/// DHCP IP Address (read-only).
		/// </summary>
        [ComVisible(false)]
		public IPAddress DhcpIPAddress { get { return mIPAddress[DHCP]; } }

		/// <summary>
		/// DHCP IP Address (read-only).
		/// </summary>
		public string DhcpIPAddressString {
			get {
				if (mIPAddress[DHCP] == null)
					return "";
				return mIPAddress[DHCP].ToString();
			}
        }

		/// <summary>
		/// DHCP Subnet Mask (read-only).
		/// </summary>
        [ComVisible(false)]
		public IPAddress DhcpSubnetMask { get { return mSubnetMask[DHCP]; } }

		/// <summary>
		/// DHCP Subnet Mask (read-only).
		/// </summary>
		public string DhcpSubnetMaskString {
			get {
				if (mSubnetMask[DHCP] == null)
					return "";
				return mSubnetMask[DHCP].ToString();
			}
        }
			
		/// <summary>
		/// DHCP Default Gateway (read-only).
		/// </summary>
        [ComVisible(false)]
		public IPAddress DhcpDefaultGateway { get { return mDefaultGateway[DHCP]; } }

		/// <summary>
		/// DHCP Default Gateway (read-only).
		/// </summary>
		public string DhcpDefaultGatewayString {
			get {
				if (mDefaultGateway[DHCP] == null)
					return "";
				return mDefaultGateway[DHCP].ToString();
			}
        }

		/// <summary>
		/// DHCP Dns Server (read-only).
		/// </summary>
        [ComVisible(false)]
		public IPAddress DhcpDnsServer { get { return mDNSServer[DHCP]; } }

		/// <summary>
		/// DHCP Dns Server (read-only).
		/// </summary>
		public string DhcpDnsServerString {
			get {
				if (mDNSServer[DHCP] == null)
					return "";
				return mDNSServer[DHCP].ToString();
			}
        }

		/// <summary>
		/// DHCP Domain Name (read-only).
		/// </summary>
		public string DhcpDomainName { get { return mDomainName[DHCP]; } }

		/// <summary>
		/// Gets or sets the sensors hostname
		/// </summary>
		/// <value>Max length 63 characters.</value>
		public string HostName {
			get { return mHostName; }
			set {
				// A nonzero mStaticHostName selects host-name rules. A valid name is stored as
				// given. A name of valid length that fails the other checks is replaced by the
				// fixed IP address string, or by the DHCP one when the fixed slot is null.
				if (mStaticHostName != 0) {
					if (SolmetorHost.IsValidHostName(value, false)) {
						mHostName = value;
					} else if (SolmetorHost.IsValidHostNameLength(value, false)) {
						mHostName = mIPAddress[FIXED] == null ? mIPAddress[DHCP].ToString() : mIPAddress[FIXED].ToString();
					} else {
						throw new ArgumentException(Resources.InSight.InvalidSensorName);
					}
				} else {
					// On the sensor-name path, the length must be between 1 and 63. For example,
					// an empty string or a 64-character name throws ParameterLengthExceeded before
					// the name check runs.
					if (value.Length > 63 || value.Length == 0) {
						throw new ArgumentException(Resources.InSight.ParameterLengthExceeded);
					} else if (SolmetorHost.IsValidSensorName(value, false)) {
						mHostName = value;
					} else {
						throw new ArgumentException(Resources.InSight.InvalidSensorName);
					}
				}
			}
		}


		/// <summary>
		/// There is no setter, so callers change the FTP settings in place. The TelnetPort setter
		/// reads this object's LocalPort.
		/// </summary>
		public SolmetorFtpSettings FtpSettings {
			get { return mFtpSettings; }
		}

		/// <summary>Static Host Table of this sensor</summary>
		public SolmetorHostTableCollection HostTable {
			get { return mHostTable; }
		}

		/// <summary>User list in the sensor</summary>
		public SolmetorUserCollection UserList {
			get { return mUserList; }
		}

        /// <summary>Trusted IP addresses list.</summary>
        internal SolmetorIPsecRuleCollection IPsecRuleList {
			get { return mIPsecRuleList; }
		}

		/// <summary>Whether the Host Table is used in DNS provided.</summary>
		public bool HostTableFavored {
			get { return mHostTableFavored; }
			set { mHostTableFavored = value; }
		}

		/// <summary>
		/// Holds a flag combination. Outside callers change it only through SetProtocolService or
		/// TryEnableProtocolService.
		/// </summary>
		public SolmetorProtocolServices ProtocolService
		{
			get { return this.mProtocolService; }
			internal set { this.mProtocolService = value; }
		}

		/// <summary>Set the protocol service</summary>
		/// <param name="value">Desired values.</param>
		/// <param name="info">Exclusive and inclusive services list.</param>
		public void SetProtocolService(SolmetorProtocolServices value, SolmetorProtocolServicesInfo info) {
			// Keeps only services whose bits are all present in value: the first matching
			// exclusive entry plus every matching inclusive entry, ORed together. With exclusive
			// [A, B], inclusive [C, D] and value B|C|E, the result is B|C, because E is dropped as
			// it appears in neither list.
			if(info == null)
				throw new ArgumentNullException("info");
			SolmetorProtocolServices[] exclusive = info.Exclusive;
			SolmetorProtocolServices[] inclusive = info.Inclusive;

			System.Func<SolmetorProtocolServices, bool> match = service => ((value & service) == service);

			// If no exclusive entry matches, FirstOrDefault gives the enum's default of 0, so only
			// the inclusive bits remain.
			mProtocolService = exclusive.FirstOrDefault(match)
				| inclusive.Where(match).Aggregate(SolmetorProtocolServices.None, (sum, val) => sum | val);
		}

		/// <summary>Enable protocol service</summary>
		/// <param name="desired">Desired values.</param>
		/// <param name="supported">Supported features and protocol services in the current firmware.</param>
		public bool TryEnableProtocolService(SolmetorProtocolServices desired, ISolmetorSupportedSettings supported) {
			if(supported == null) {
				throw new ArgumentNullException("supported");
			}

			// Returns true only when the computed value differs from the stored one, and only then
			// is the field updated.
			SolmetorProtocolServices newValue = SetEnableProtocolService(desired, this.mProtocolService,
				supported.ProtocolServiceInfo);
			if(newValue != this.mProtocolService) {
				this.mProtocolService = newValue;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Starts from the services already in current: the first contained exclusive entry and
		/// every contained inclusive entry. Then value is applied, and any bits of current outside
		/// both lists are dropped whenever a branch matches.
		/// </summary>
		public static SolmetorProtocolServices SetEnableProtocolService(SolmetorProtocolServices value, SolmetorProtocolServices current,
			SolmetorProtocolServicesInfo info) {
			if(info == null)
				throw new ArgumentNullException("info");
			SolmetorProtocolServices[] exclusive = info.Exclusive;
			SolmetorProtocolServices[] inclusive = info.Inclusive;

			SolmetorProtocolServices exclNew = exclusive.FirstOrDefault(s => ((current & s) == s));
			List<SolmetorProtocolServices> inclNew = inclusive.Where(s => ((current & s) == s)).ToList();

			// Contains needs an exact match. With current = A|C: value B gives B|C, value D gives
			// A|C|D, and value 0 gives C. Value B|D matches no single entry, so current is
			// returned unchanged.
			if((int)value == 0)
				exclNew = SolmetorProtocolServices.None;
			else if(exclusive.Contains(value))
				exclNew = value;
			else if(inclusive.Contains(value))
				inclNew.Add(value);
			else
				return current;
			// Distinct removes a repeated inclusive entry, for example when value was already
			// present in current.
			return exclNew | inclNew.Distinct().Aggregate(SolmetorProtocolServices.None, (sum, val) => sum | val);
		}

		/// <summary>Settings for Modbus TCP/IP protocol service communication.</summary>
		public SolmetorModbusSettings ModbusSettings {
			get { return mModbusSettings; }
		}

		/// <summary>Settings for POWERLINK protocol service communication.</summary>
		public SolmetorPowerlinkSettings PowerlinkSettings
		{
			get { return mPowerlinkSettings; }
		}

		/// <summary>Network link mode.</summary>
		public SolmetorNetworkLinkModes LinkMode
		{
			get { return mLinkMode; }
			set { mLinkMode = value; }
		}

		/// <summary>Network connection current link mode (read-only).</summary>
		public SolmetorNetworkLinkModes CurrentLinkMode { get; internal set; }

		/// <summary>list of network modes supported by the network connection (read-only).</summary>
		public SolmetorNetworkLinkModes[] SupportedLinkModes
		{
			get
			{
				// The getter never returns an empty array, because an empty list first gets
				// AutoNegotiation. The returned array is a copy, so changing it does not touch the
				// list.
				if(mSupportedLinkModes.Count == 0) {
					mSupportedLinkModes.Add(SolmetorNetworkLinkModes.AutoNegotiation);
				}
				return mSupportedLinkModes.ToArray();
			}
			internal set
			{
				// Replaces the contents of the readonly list instead of the list itself. A null
				// value makes List.AddRange throw ArgumentNullException after the list has already
				// been cleared.
				mSupportedLinkModes.Clear();
				mSupportedLinkModes.AddRange(value);
			}
		}

        #endregion

        #region internal methods
		/// <summary>
		/// Field order is three Int16 flags, two bytes, the FTP block, eight addresses in
		/// fixed/DHCP pairs, three 64-wide strings, then the host table, user list and IPsec rules.
		/// ReadBinary reads the same fields in the same order up to the user list, so a change here
		/// must be matched there.
		/// </summary>
		internal void WriteBinary(IspWriter bw, bool protectedUserOnlineOfflineSupported)
		{
			bw.Write((Int16)(mDhcpEnabled ? DHCP : FIXED));
			bw.Write((Int16)(mHostTableFavored ? 1 : 0));
			// The FTP passive flag is written in this header rather than in the FTP block.
			// ReadBinary reads it here and passes it to mFtpSettings.ReadBinary.
			bw.Write((Int16)(mFtpSettings.PassiveTransfersEnabled ? 1 : 0));
			bw.Write((byte)mStaticHostName);
			bw.Write((byte)mReserved);

            mFtpSettings.WriteBinary(bw);

            // The IP address and subnet mask slots are written with ToString and no null check, so
            // all four must be set before writing.
            bw.WriteIP(mIPAddress[FIXED].ToString());
			bw.WriteIP(mIPAddress[DHCP].ToString());
			bw.WriteIP(mSubnetMask[FIXED].ToString());
			bw.WriteIP(mSubnetMask[DHCP].ToString());
			if (null != mDefaultGateway[FIXED]) {
				bw.WriteIP(mDefaultGateway[FIXED].ToString());
			} else {
				bw.WriteIP("0.0.0.0");
			}
			if (null != mDefaultGateway[DHCP]) {
				bw.WriteIP(mDefaultGateway[DHCP].ToString());
			} else {
				bw.WriteIP("0.0.0.0");
			}
			if (null != mDNSServer[FIXED]) {
				bw.WriteIP(mDNSServer[FIXED].ToString());
			} else {
				bw.WriteIP("0.0.0.0");
			}
			if (null != mDNSServer[DHCP]) {
				bw.WriteIP(mDNSServer[DHCP].ToString());
			} else {
				bw.WriteIP("0.0.0.0");
			}

			bw.Write(mDomainName[FIXED], 64);
			bw.Write(mDomainName[DHCP], 64);
			bw.Write(mHostName, 64);
			
			mHostTable.WriteBinary(bw);
			mUserList.WriteBinary(bw, protectedUserOnlineOfflineSupported);
			mIPsecRuleList.WriteBinary(bw);
		}
        #endregion

        #region internal methods

		/// <summary>
		/// Read the binarty setting
		/// </summary>
		/// <param name="br"></param>
		/// <param name="largeUserListSupported">true if this sensor's firmware supports up to 256 users in the user list</param>
		internal void ReadBinary(IspReader br, bool largeUserListSupported)
		{
			// Any nonzero value turns DHCP on, but passive is true only for exactly 1. A stored 2
			// therefore enables DHCP but leaves passive transfers off.
			mDhcpEnabled = (0 != br.ReadInt16());
			mHostTableFavored = (0 != br.ReadInt16());
			var passive = (1 == br.ReadInt16());
			mStaticHostName = br.ReadByte();
			mReserved = br.ReadByte();

			mFtpSettings.ReadBinary(br, passive);

			string ip1 = br.ReadString(MAXADDRESSLEN);
			string ip2 = br.ReadString(MAXADDRESSLEN);
			mIPAddress[0] = SafeIPAddressParse(ip1);
			mIPAddress[1] = SafeIPAddressParse(ip2);
			mSubnetMask[0] = SafeIPAddressParse(br.ReadString(MAXADDRESSLEN));
			mSubnetMask[1] = SafeIPAddressParse(br.ReadString(MAXADDRESSLEN));
			string address = br.ReadString(MAXADDRESSLEN);
			if (address.Equals("0.0.0.0")) {
				mDefaultGateway[0] = null;
			} else {
				mDefaultGateway[0] = SafeIPAddressParse(address);
			}
			address = br.ReadString(MAXADDRESSLEN);
			if (address.Equals("0.0.0.0")) {
				mDefaultGateway[1] = null;
			} else {
				mDefaultGateway[1] = SafeIPAddressParse(address);
			}
			address = br.ReadString(MAXADDRESSLEN);
			if (address.Equals("0.0.0.0")) {
				mDNSServer[0] = null;
			} else {
				mDNSServer[0] = SafeIPAddressParse(address);
			}
			address = br.ReadString(MAXADDRESSLEN);
			if (address.Equals("0.0.0.0")) {
				mDNSServer[1] = null;
			} else {
				mDNSServer[1] = SafeIPAddressParse(address);
			}

			// The domain names and the host name are read from 64-wide fields, matching the widths
			// WriteBinary uses.
			mDomainName[0] = br.ReadString(64);
			mDomainName[1] = br.ReadString(64);
			mHostName = br.ReadString(64);
            
			mHostTable.ReadBinary(br);
			mUserList.ReadBinary(br, largeUserListSupported);
		}

		/// <summary>
		/// Never throws. An empty string, a null, or anything IPAddress.Parse rejects all come back
		/// as 0.0.0.0.
		/// </summary>
		IPAddress SafeIPAddressParse(string address)
		{
			try {
				//treat empty interface address as "0.0.0.0"
				if(address == "") {
					return IPAddress.Parse("0.0.0.0");
				}
				return IPAddress.Parse(address);
			} catch(Exception) {
				//give invalid interface address as "0.0.0.0" (to match Windows OS behavior)
				return IPAddress.Parse("0.0.0.0");
			}
		}
        #endregion

        #region internal methods
		/// <summary>
		/// Compares scalar settings first, then the address pairs, then the nested FTP, host table,
		/// user list, Modbus and POWERLINK settings, returning at the first difference. IPsec
		/// rules, CurrentLinkMode and SupportedLinkModes are not compared.
		/// </summary>
		internal bool IsEqual(SolmetorNetworkSettings networkSettings) {
			if (this.mWatchdogTimeoutAction != networkSettings.mWatchdogTimeoutAction
				|| this.mDhcpEnabled != networkSettings.mDhcpEnabled
				|| this.mStaticHostName != networkSettings.mStaticHostName
				|| this.mHostName != networkSettings.mHostName
				|| this.mProtocolService != networkSettings.ProtocolService
				|| ! mDomainName[DHCP].Equals(networkSettings.mDomainName[DHCP])
				|| ! mDomainName[FIXED].Equals(networkSettings.mDomainName[FIXED])) {
				return false;
			}
			// Gateway and DNS slots may be null, so each pair is checked in both directions: null
			// on one side only counts as a difference.
			if (mDNSServer[DHCP] != null) {
				if( ! mDNSServer[DHCP].Equals(networkSettings.mDNSServer[DHCP])) {
					return false;
				}
			} else if (networkSettings.mDNSServer[DHCP] != null) {
				return false;
			}
			if( mDNSServer[FIXED] != null) {
				if( ! mDNSServer[FIXED].Equals(networkSettings.mDNSServer[FIXED])) {
					return false;
				}
			} else if (networkSettings.mDNSServer[FIXED] != null) {
				return false;
			}
			if( mDefaultGateway[DHCP] != null) {
				if(! mDefaultGateway[DHCP].Equals(networkSettings.mDefaultGateway[DHCP])) {
					return false;
				}
			} else if (networkSettings.mDefaultGateway[DHCP] != null) {
				return false;
			}
			if( mDefaultGateway[FIXED] != null) {
				if( ! mDefaultGateway[FIXED].Equals(networkSettings.mDefaultGateway[FIXED])) {
					return false;
				}
			} else if (networkSettings.mDefaultGateway[FIXED] != null) {
				return false;
			}
			// IP address and mask slots are compared with Equals directly, so this instance's
			// slots must be non-null.
			if (! mSubnetMask[DHCP].Equals(networkSettings.mSubnetMask[DHCP])) {
				return false;
			}
			if (! mSubnetMask[FIXED].Equals(networkSettings.mSubnetMask[FIXED])) {
				return false;
			}
			if (! mIPAddress[DHCP].Equals(networkSettings.mIPAddress[DHCP])) {
				return false;
			}
			if (! mIPAddress[FIXED].Equals(networkSettings.mIPAddress[FIXED])) {
				return false;
			}
			if (! this.mFtpSettings.IsEqual(networkSettings.mFtpSettings)) {
				return false;
			}
			if (! this.mHostTable.IsEqual(networkSettings.mHostTable)) {
				return false;
			}

			if (!this.mUserList.IsEqual(networkSettings.mUserList)) {
				return false;
			}

			if (this.mHostTableFavored != networkSettings.HostTableFavored) {
				return false;
			}

			if (this.mDhcpTimeout != networkSettings.DhcpTimeout) {
				return false;
			}

			if (this.mTelnetPort != networkSettings.TelnetPort) {
				return false;
			}
			if(! this.mModbusSettings.IsEqual(networkSettings.mModbusSettings)) {
				return false;
			}
			if (!this.mPowerlinkSettings.IsEqual(networkSettings.mPowerlinkSettings)) {
				return false;
			}
			if (LinkMode != networkSettings.LinkMode) {
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns an independent copy made by the copy constructor. Changes to its collections or
		/// arrays do not affect this instance.
		/// </summary>
		public object Clone() {
			return new SolmetorNetworkSettings(this);
		}
        #endregion

    }
}
