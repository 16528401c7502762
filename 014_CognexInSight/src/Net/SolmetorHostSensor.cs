using System;
using Cognex.InSight.Net.Attributes;
using System.Net;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Net.Implementation.Attributes;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Net
{
    /// <summary>
    /// Represents an <see cref="InSightSensor"/> discovered on the local network.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.GuidAttribute("81D9712B-4247-4998-81AF-70EB4A05A07B")]
    public class SolmetorHostSensor : SolmetorHost, ICloneable
    {
        /// <summary>
        /// Creates a new <see cref="SolmetorHostSensor"/> object
        /// </summary>
        /// <param name="attributes">The attribute list with the data used to create the host</param>
        /// <param name="localInterface">The ip address of the local network interface that was used to discover the device.</param>
        /// <param name="scope">The network monitor <see cref="SolmetorNetworkMonitorScope"/> that was used to discover the device.</param>
        internal SolmetorHostSensor(INetworkDeviceAttributeProvider attributes, IPAddress localInterface, SolmetorNetworkMonitorScope scope)
            : base(GetNameAttribute(attributes), GetIpAttribute(attributes), GetTypeAttribute(attributes), GetSubtypeAttribute(attributes))
        {
            mAttributes = attributes;
            mLocalInterface = localInterface;
            mScope = scope;
        }

        /// <summary>
        /// Copy constructor used by Clone. The attribute provider is shared with the original, not
        /// copied.
        /// </summary>
        internal SolmetorHostSensor(SolmetorHostSensor original)
            : base(original.Name, original.IPAddress, original.Type, original.Subtype)
        {
            mAttributes = original.mAttributes;
            mLocalInterface = original.mLocalInterface;
            mScope = original.mScope;
        }

        readonly INetworkDeviceAttributeProvider mAttributes;
        readonly System.Net.IPAddress mLocalInterface;
        readonly SolmetorNetworkMonitorScope mScope;

        internal INetworkDeviceAttributeProvider Attributes
        {
            get
            {
                return this.mAttributes;
            }
        }


        private static string GetNameAttribute(INetworkDeviceAttributeProvider attributes)
        {
            SolmetorStringAttribute attr = attributes[SolmetorNetworkDeviceAttributeType.HostName] as SolmetorStringAttribute;
            // A missing host name becomes an empty string. Every '#' is replaced by two
            // underscores, so "cam#1" becomes "cam__1".
            return attr == null ? string.Empty : attr.StringValue.Replace("#", "__");
        }

        private static System.Net.IPAddress GetIpAttribute(INetworkDeviceAttributeProvider attributes)
        {
            SolmetorIPAddressAttribute attr = attributes[SolmetorNetworkDeviceAttributeType.IpAddress] as SolmetorIPAddressAttribute;
            // A missing address falls back to IPAddress.Any rather than null, so the base class
            // always receives an address.
            return attr == null ? System.Net.IPAddress.Any : attr.IPAddress;
        }

        /// <summary>
        /// Only the three device kinds listed below get a specific host type. A missing attribute
        /// or any other device kind maps to Unknown.
        /// </summary>
        private static SolmetorHostType GetTypeAttribute(INetworkDeviceAttributeProvider attributes)
        {
            SolmetorDeviceTypeAttribute attr = attributes[SolmetorNetworkDeviceAttributeType.DeviceType] as SolmetorDeviceTypeAttribute;
            if (attr == null)
            {
                return SolmetorHostType.Unknown;
            }
            else if (attr.Type == SolmetorNetworkDeviceType.InSight)
            {
                return SolmetorHostType.InSightSensor;
            }
            else if (attr.Type == SolmetorNetworkDeviceType.InSightEmulator)
            {
                return SolmetorHostType.InSightEmulator;
            }
            else if (attr.Type == SolmetorNetworkDeviceType.VisionView)
            {
                return SolmetorHostType.Browser;
            }
            else
            {
                return SolmetorHostType.Unknown;
            }
        }

        private static SolmetorHostSubtype GetSubtypeAttribute(INetworkDeviceAttributeProvider attributes)
        {
            SolmetorDeviceTypeAttribute attr = attributes[SolmetorNetworkDeviceAttributeType.DeviceType] as SolmetorDeviceTypeAttribute;
            return attr == null ? SolmetorHostSubtype.Unknown : attr.Subtype;
        }

        /// <summary>
        /// Equal only when the exact runtime types agree, the base comparison holds, and the parsed
        /// versions are equal.
        /// </summary>
        internal override bool IsEqual(object obj)
        {
            // if obj is null or is of a different type we can return quickly...
            if (obj == null || this.GetType() != obj.GetType())
                return false;            

            // since the GetType checked out we can go ahead and cast the object to the correct type...
            SolmetorHostSensor host = (SolmetorHostSensor)obj;

            // now see if the base class thinks that they're equal, if so see
            // if they're the same version...
            return base.IsEqual(host) && object.Equals(this.Version, host.Version);            
        }

        /// <summary>
        /// Determine if a <see cref="SolmetorHost"/> object represents this host.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This override provides rules for determining if two hosts are the same device that 
        /// are not valid for all hosts, such as the host's MAC address.
        /// </para>
        /// </remarks>
        /// <param name="hostBase">The <see cref="SolmetorHost"/> object to compare to this one.</param>
        /// <returns>
        /// 	<see langword="true"/> if the <paramref name="hostBase"/> is a match
        ///     for the instance of this class; otherwise, <see langword="false"/>.
        /// </returns>
        public override bool Matches(SolmetorHost hostBase)
        {
            // Anything that is not a SolmetorHostSensor, including null, never matches.
            bool matches = false;

            SolmetorHostSensor host = hostBase as SolmetorHostSensor;
            if (host != null)
            {
                // Emulators and devices whose MAC address has 0xD024 above its low 24 bits are
                // matched by MAC address alone, not by the base rules. The MAC is shifted right by
                // 24 to isolate the upper 3 of its 6 bytes. Both branches test the other host's
                // type and MAC, not this one's.
                if (host.Type != SolmetorHostType.InSightEmulator && host.MacAddressLong >> 24 != 0xD024)
                {
                    matches = base.Matches(host);
                }
                else
                {
                    // A missing MAC attribute reads as 0, so two such hosts that both lack it
                    // count as matching here.
                    if (this.MacAddressLong == host.MacAddressLong)
                    {
                        matches = true;
                    }
                }
            }

            return matches;
        }

        /// <summary>
        /// Prefix for all InSight Micro series sensors.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), ComVisible(false)]
        public static readonly string InSightMicroSeriesPrefix = "ism";
        /// <summary>
        /// Prefix for all InSight EZ series sensors.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), ComVisible(false)]
        public static readonly string InSightEZSeriesPrefix = "is_ez";
        /// <summary>
        /// Prefix for all InSight Advantage series sensors.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), ComVisible(false)]
        public static readonly string InSightAdvantageSeriesPrefix = "isae";
        /// <summary>
        /// Prefix for all InSight Wafer ID Reader series sensors.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), ComVisible(false)]
        public static readonly string InSightWaferIdPrefix = "is17";
        /// <summary>
        /// The MAC (Media Access Control) address of the InSight sensor. The MAC address is back-printed on InSight Micro
        /// sensors, but is printed on the face of all other InSight models.
        /// </summary>
        /// <seealso cref="MacAddressLong"/>
        public string MacAddress
        {
            get
            {
                SolmetorMacAddressAttribute attr = GetAttribute(SolmetorNetworkDeviceAttributeType.MacAddress) as SolmetorMacAddressAttribute;
                if (attr != null)
                {
                    return attr.StringValue;
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// The MAC (Media Access Control) address of the InSight sensor as a 64-bit integer whose low 48 bits hold the
        /// MAC address (the upper 3 of those bytes are the OUI). The MAC address is back-printed 
        /// on InSight Micro sensors, but is printed on the face of all other InSight models.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public long MacAddressLong
        {
            get
            {
                SolmetorMacAddressAttribute attr = GetAttribute(SolmetorNetworkDeviceAttributeType.MacAddress) as SolmetorMacAddressAttribute;
                if (attr != null)
                {
                    return attr.MacAddress;
                }
                return 0;
            }
        }
        /// <summary>
        /// The <see cref="System.Net.IPAddress"/> of the local network interface device that discoverd this device.
        /// </summary>
        /// <seealso cref="LocalInterfaceString"/>
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public IPAddress LocalInterface
        {
            get { return mLocalInterface; }
        }
        /// <summary>
        /// The string form of the <see cref="System.Net.IPAddress"/> of local network interface device that discoverd this device.
        /// </summary>
        /// <seealso cref="LocalInterface"/>
        public string LocalInterfaceString
        {
            get { return mLocalInterface.ToString(); }
        }
        /// <summary>
        /// The scope of the discovery protocol that was used to find this device.
        /// </summary>
        public SolmetorNetworkMonitorScope Scope
        {
            get { return mScope; }
        }
        /// <summary>
        /// The software verison attribute of this InSight sensor as a string.
        /// </summary>
        public string VersionString
        {
            get { return GetAttributeString(SolmetorNetworkDeviceAttributeType.SoftwareVersion); }
        }
        /// <summary>
        /// The version attribute of this InSight sensor as an instance of <see cref="System.Version"/>.
        /// </summary>
        public Version Version
        {
            get
            {
                string version = VersionString;
                // GetAttributeString returns an empty string rather than null when the attribute
                // is missing, so in practice the empty string reaches the parser and comes back
                // through the catch below.
                if (version == null)
                {
                    return null;
                }
                try
                {
                    // Sensors and emulators use the host's own version syntax, which is then
                    // rebuilt as a four-part Version. Every other type must parse as a plain
                    // dotted version.
                    switch (Type)
                    {
                        case SolmetorHostType.InSightEmulator:
                        case SolmetorHostType.InSightSensor:
                            SolmetorHostVersion v = SolmetorHostVersion.Parse(version);
                            return new Version(v.Major, v.Minor, v.BuildNumber, v.Revision);
                        default:
                            return new Version(version);
                    }
                }
                catch (ArgumentException)
                {
                    //If version is String.Empty
                    return null;
                }
                catch (System.FormatException)
                {
                    //If version is "A.B.C.D" where input characters are not integers
                    return null;
                }
            }
        }
        /// <summary>
        /// The serial number attribute of this InSight sensor as a string.
        /// </summary>
        public string SerialNumber
        {
            get { return GetAttributeString(SolmetorNetworkDeviceAttributeType.SerialNumber); }
        }
        SolmetorNetworkDeviceAttribute GetAttribute(SolmetorNetworkDeviceAttributeType recordType)
        {
            SolmetorNetworkDeviceAttribute string_attr = mAttributes[recordType];
            return string_attr;
        }
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        private string GetAttributeString(SolmetorNetworkDeviceAttributeType recordType)
        {
            // A missing attribute yields an empty string, never null.
            string val = string.Empty;
            SolmetorNetworkDeviceAttribute string_attr = mAttributes[recordType];
            if (string_attr != null)
            {
                val = string_attr.StringValue;
            }
            return val;
        }
        /// <summary>
        /// The model number attribute of this InSight sensor.
        /// </summary>
        public string ModelNumber
        {
            get { return GetAttributeString(SolmetorNetworkDeviceAttributeType.ModelNumber); }
        }
        /// <summary>
        /// The Product Part Number attribute of this InSight sensor as a string.
        /// </summary>
        public string ProductPartNumber
        {
            get { return GetAttributeString(SolmetorNetworkDeviceAttributeType.OrderingNumber); }
        }
        /// <summary>
        /// The Hardware Part Number attribute of this InSight sensor as a string.
        /// </summary>
        public string HardwarePartNumber
        {
            get { return GetAttributeString(SolmetorNetworkDeviceAttributeType.InSightHardwarePartNumber); }
        }
        [ComVisible(false)]
        internal Int32 HardwareTypeIdentifier
        {
            get
            {
                SolmetorHardwareTypeAttribute attr = mAttributes[SolmetorNetworkDeviceAttributeType.InSightHardwareType] as SolmetorHardwareTypeAttribute;
                if (attr != null)
                {
                    return attr.HardwareType;
                }
                // -1 marks a missing hardware-type attribute.
                return -1;
            }
        }

        /// <summary>
        /// This member supports the addin infrastructure and is not intended to be called directly.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), ComVisible(false)]
        internal byte[] GetSecurityBits()
        {
            // Returns null when the attribute is absent. Otherwise it returns the attribute's own
            // array, not a copy.
            byte[] bits = null;
            SolmetorInSightSecurityBitsAttribute attr = mAttributes[SolmetorNetworkDeviceAttributeType.InSightSecurityBits] as SolmetorInSightSecurityBitsAttribute;
            if (attr != null)
            {
                bits = attr.SecurityBits;
            }
            return bits;
        }
        /// <summary>
        /// Determines if this InSight Sensor supports the specified tool
        /// </summary>
        /// <param name="tool">The tool identifier - <see cref="SolmetorSupportedTools"/>. This type is included in the SDK so users can query sensors 
        /// for tool support without including the script assemblies for all of the tools.</param>
        /// <returns>true if the tool is supported by this sensor, false otherwise</returns>
        /// <exception cref="ArgumentOutOfRangeException"> If <see cref="SolmetorSupportedTools"/> has more members than the size of the supported
        /// tools bit field in this class and the structure is not serialized.</exception> 
        public bool SupportsTool(SolmetorSupportedTools tool)
        {
            byte[] bitBytes = GetSecurityBits();
            // With no security-bits attribute, every tool reports unsupported instead of throwing.
            if (bitBytes == null)
                return false;

            // Tool values are numbered from 1, so value 1 maps to bit 0. Zero, negative values, or
            // values past the end of the byte array throw.
            int toolBit = ((int)tool) - 1;
            if (toolBit < 0 || toolBit >= bitBytes.Length * 8)
                throw new ArgumentOutOfRangeException(Cognex.InSight.Internal.Resources.Strings.MemberOfSolmetorSupportedTools());

            // Bits are packed lowest bit first within each byte. For example, bit 10 is read from
            // byte 1, bit 2.
            int index = toolBit >> 3;
            int shiftCnt = toolBit & 7;
            return (((bitBytes[index] >> shiftCnt) & 1) == 1);
        }
        /// <summary>
        /// Determines if this InSight Sensor supports the specified feature.
        /// </summary>
        /// <param name="feature">The feature identifier.</param>
        /// <returns>true if the feature is supported by this sensor, false otherwise.</returns>
        public bool SupportsFeature(SolmetorSupportedFeatures feature)
        {
            SolmetorSupportedFeaturesAttribute attr = GetAttribute(SolmetorNetworkDeviceAttributeType.InSightSupportedFeatures) as SolmetorSupportedFeaturesAttribute;
            if (attr == null)
                return false;

            // Succeeds if any flag in the requested value is set, so a combined value passes when
            // just one of its flags is supported.
            return ((attr.SupportedFeatures & feature) != 0);
        }

        [ComVisible(false)]
        internal SolmetorNetworkSettingsAttribute NetworkSettings
        {
            get
            {
                SolmetorNetworkSettingsAttribute val = GetAttribute(SolmetorNetworkDeviceAttributeType.NetworkSettings) as SolmetorNetworkSettingsAttribute;
                return val;
            }
        }
        /// <summary>
        /// Indicates if the InSight device has the DHCP enabled or not.
        /// </summary>
        public bool IsDhcpEnabled
        {
            get
            {
                // Without a network-settings attribute, DHCP reads as off and the other network
                // properties below return null.
                return ((NetworkSettings != null) && NetworkSettings.DhcpEnabled);
            }
        }
        /// <summary>
        /// Subnet mask 
        /// </summary>
        public IPAddress SubnetMask
        {
            get
            {
                IPAddress val = null;
                if (NetworkSettings != null)
                {
                    val = NetworkSettings.SubnetMask;
                }
                return val;
            }
        }
        /// <summary>
        /// Default gateway
        /// </summary>
        public IPAddress DefaultGateway
        {
            get
            {
                IPAddress val = null;
                if (NetworkSettings != null)
                {
                    val = NetworkSettings.DefaultGateway;
                }
                return val;
            }
        }
        /// <summary>
        /// DNS Server
        /// </summary>
        public IPAddress DnsServer
        {
            get
            {
                IPAddress val = null;
                if (NetworkSettings != null)
                {
                    val = NetworkSettings.DnsServer;
                }
                return val;
            }
        }
        /// <summary>
        /// Domain Name
        /// </summary>
        public string DomainName
        {
            get
            {
                string val = null;
                if (NetworkSettings != null)
                {
                    val = NetworkSettings.DomainName;
                }
                return val;
            }
        }
        [ComVisible(false)]
        internal SolmetorFenvavelAddressAttribute FenvavelServer
        {
            get
            {
                SolmetorFenvavelAddressAttribute val = GetAttribute(SolmetorNetworkDeviceAttributeType.FenvavelAddress) as SolmetorFenvavelAddressAttribute;
                return val;
            }
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), ComVisible(false)]
        public string GetFenvavelPhysicalId()
        {
          // The central-server id is the MAC address with its dashes removed, for example
          // "00-11-22-33-44-55" becomes "001122334455". Emulators use the host name instead.
          if (Type != SolmetorHostType.InSightEmulator)
          {
            return this.MacAddress.Replace("-", String.Empty);
          }
          return Name;
        }
        [ComVisible(false)]
        internal SolmetorFenvavelAddressAttribute FenvavelSecondaryServer
        {
            get
            {
                SolmetorFenvavelAddressAttribute val = GetAttribute(SolmetorNetworkDeviceAttributeType.FenvavelAddressSecondary) as SolmetorFenvavelAddressAttribute;
                return val;
            }
        }
        [ComVisible(false)]
        internal SolmetorFenvavelSettingsAttribute FenvavelSettings
        {
            get
            {
                SolmetorFenvavelSettingsAttribute val = GetAttribute(SolmetorNetworkDeviceAttributeType.FenvavelSettings) as SolmetorFenvavelSettingsAttribute;
                return val;
            }
        }
        object ICloneable.Clone()
        {
            return new SolmetorHostSensor(this);
        }
    }
}
