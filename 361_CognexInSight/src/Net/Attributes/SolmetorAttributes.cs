// ReSharper disable CheckNamespace
namespace Cognex.InSight.Net.Attributes
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Net;
    using System.Text;

    using Cognex.Telvaren.Net.Implementation.Attributes;
    using Cognex.InSight.Net.Internal;
    using Newtonsoft.Json;

    #region SolmetorNetworkDeviceAttributeDictionary
    /// <summary>
    /// A dictionary of attributes that describe InSight vision systems
    /// and other Cognex network devices.
    /// </summary>
#pragma warning disable IDE1006 // Naming Styles
    [Serializable]
    internal class SolmetorNetworkDeviceAttributeDictionary : INetworkDeviceAttributeProvider
#pragma warning restore IDE1006 // Naming Styles
    {
        /// <summary>
        /// Keyed by attribute type, so the dictionary holds at most one attribute of each type and
        /// adding another attribute of a type already present replaces the earlier one.
        /// </summary>
        private readonly Dictionary<SolmetorNetworkDeviceAttributeType, SolmetorNetworkDeviceAttribute> mDictionary;

        /// <summary>
        /// Copies the other dictionary's entries into a new backing dictionary, so later Add or
        /// Merge calls on either instance do not change the other's set of keys, while the
        /// attribute objects themselves are shared by both.
        /// </summary>
        public SolmetorNetworkDeviceAttributeDictionary(SolmetorNetworkDeviceAttributeDictionary dictionary)
        {
            this.mDictionary = new Dictionary<SolmetorNetworkDeviceAttributeType, SolmetorNetworkDeviceAttribute>(dictionary.mDictionary);
        }

        /// <summary>
        /// The foreach casts each element of the provider to SolmetorNetworkDeviceAttribute, and
        /// going through Add means that when the provider yields two attributes of one type, the
        /// one enumerated last is kept.
        /// </summary>
        public SolmetorNetworkDeviceAttributeDictionary(INetworkDeviceAttributeProvider dictionary)
        {
            this.mDictionary = new Dictionary<SolmetorNetworkDeviceAttributeType, SolmetorNetworkDeviceAttribute>();

            foreach (SolmetorNetworkDeviceAttribute attr in dictionary)
            {
                Add(attr);
            }
        }

        public SolmetorNetworkDeviceAttributeDictionary()
        {
            this.mDictionary = new Dictionary<SolmetorNetworkDeviceAttributeType, SolmetorNetworkDeviceAttribute>();
        }

        /// <summary>
        /// Assigns through the indexer instead of calling Dictionary.Add, so an attribute whose
        /// type is already present overwrites the old entry instead of throwing.
        /// </summary>
        public void Add(SolmetorNetworkDeviceAttribute attr)
        {
            this.mDictionary[attr.AttributeName] = attr;
        }

        /// <summary>
        /// Returns null when no attribute of the requested type is present, because TryGetValue
        /// leaves its out value at the default and no exception is raised.
        /// </summary>
        public SolmetorNetworkDeviceAttribute this[SolmetorNetworkDeviceAttributeType name]
        {
            get
            {
                SolmetorNetworkDeviceAttribute attr;
                this.mDictionary.TryGetValue(name, out attr);
                return attr;
            }
        }

        public bool Contains(SolmetorNetworkDeviceAttributeType name)
        {
            return (this.mDictionary.ContainsKey(name));
        }

        //has data changed or added with merge
        public bool Merge(INetworkDeviceAttributeProvider attributes)
        {
            // Returns true when any incoming attribute was added or replaced an unequal one.
            // Equality goes through the attributes' Equals, so an existing HostName "Cam1" merged
            // with an incoming "CAM1" leaves the entry as it is and, with nothing else new,
            // returns false.
            bool changed = false;

            foreach (SolmetorNetworkDeviceAttribute attr in attributes)
            {
                bool containsAttr = Contains(attr.AttributeName);
                // The indexer cannot return null here because Contains was checked first; a
                // differing value is removed so the block below adds the new one.
                if (containsAttr && !this[attr.AttributeName].Equals(attr))
                {
                    this.mDictionary.Remove(attr.AttributeName);
                    containsAttr = false;
                }

                if (!containsAttr)
                {
                    changed = true;
                    Add(attr);
                }
            }

            return changed;
        }

        public int Count => this.mDictionary.Count;

        /// <summary>
        /// Enumerates the stored attributes in the Dictionary's own value order, which callers
        /// should not rely on matching the order of Add calls.
        /// </summary>
        public IEnumerator<SolmetorNetworkDeviceAttribute> GetEnumerator()
        {
            return (this.mDictionary.Values.GetEnumerator());
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return (this.mDictionary.Values.GetEnumerator());
        }
    }
    #endregion

    #region SolmetorNetworkDeviceAttribute subclasses

    #region MAC Address
    /// <summary>
    /// Holds a 48-bit hardware address packed into the low six bytes of a long, as built by
    /// CogNamerRecord from the record's first six bytes.
    /// </summary>
    [Serializable]
    internal class SolmetorMacAddressAttribute : SolmetorNetworkDeviceAttribute
    {
        private readonly long mMacAddress;

        internal SolmetorMacAddressAttribute(long macAddress)
            : base(SolmetorNetworkDeviceAttributeType.MacAddress)
        {
            this.mMacAddress = macAddress;
        }

        public override string StringValue => Format(this.mMacAddress);

        public long MacAddress => this.mMacAddress;

        /// <summary>
        /// Walks from the least significant byte upward and inserts each byte as two lowercase hex
        /// digits at the front, so the text reads most significant byte first; only the low 48 bits
        /// are used. Example: 0x0011223344AA gives "aa", then "44-aa", and finally
        /// "00-11-22-33-44-aa".
        /// </summary>
        public static string Format(long macAddress)
        {
            StringBuilder result = new StringBuilder(32);
            for(int octetNumber = 0; octetNumber < 6; octetNumber++)
            {
                if(octetNumber > 0)
                {
                    // The dash goes in before the next, more significant byte is inserted, so six
                    // bytes give exactly five separators and no leading or trailing dash.
                    result.Insert(0, "-");
                }
                // Masking with 0xff keeps one byte, and the invariant culture keeps the hex text
                // the same on every machine.
                result.Insert(0, string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:x2}", macAddress & 0xff));
                macAddress = macAddress >> 8;
            }
            return result.ToString();
        }
    }
    #endregion

    #region String
    /// <summary>
    /// A <see cref="SolmetorStringAttribute"/> contains a string value for the attribute.
    /// </summary>
    [Serializable]
    internal class SolmetorStringAttribute : SolmetorNetworkDeviceAttribute
    {
        private readonly string mValue;

        internal SolmetorStringAttribute(SolmetorNetworkDeviceAttributeType programmaticName, string value)
            : base(programmaticName)
        {
            this.mValue = value;
        }

        public override string StringValue => this.mValue;

        /// <summary>
        /// Attributes of different types are never equal. For HostName and GroupName the values are
        /// compared ignoring letter case with the current culture; every other case, including an
        /// obj that is not a SolmetorStringAttribute, is left to the base class.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is SolmetorStringAttribute val)
            {
                if (AttributeName != val.AttributeName)
                {
                    return false;
                }

                if (AttributeName == SolmetorNetworkDeviceAttributeType.HostName ||
                    AttributeName == SolmetorNetworkDeviceAttributeType.GroupName)
                {
                    return this.mValue.Equals(val.mValue, StringComparison.CurrentCultureIgnoreCase);
                }
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// For HostName and GroupName the value is lowercased before hashing and combined with the
        /// type, so names that differ only in letter case get the same hash code.
        /// </summary>
        public override int GetHashCode()
        {
            if (AttributeName == SolmetorNetworkDeviceAttributeType.HostName ||
                AttributeName == SolmetorNetworkDeviceAttributeType.GroupName)
            {
                return this.mValue.ToLower().GetHashCode() ^ AttributeName.GetHashCode();
            }
            return base.GetHashCode();
        }
    }
    #endregion

    #region Hardware type
    /// <summary>
    /// A <see cref="SolmetorHardwareTypeAttribute"/> contains the attribute describing an InSight vision system's hardware type
    /// </summary>
    [Serializable]
    internal class SolmetorHardwareTypeAttribute : SolmetorNetworkDeviceAttribute
    {
        /// <summary>
        /// Takes the value as decoded from the record's var-int; StringValue shows it as a plain
        /// decimal number.
        /// </summary>
        internal SolmetorHardwareTypeAttribute(uint hardwareType)
            : base(SolmetorNetworkDeviceAttributeType.InSightHardwareType)
        {
            HardwareType = hardwareType;
        }

        public override string StringValue => HardwareType.ToString();

        public uint HardwareType { get; private set; }
    }
    #endregion

    #region Application Id
    /// <summary>
    /// A <see cref="SolmetorApplicationIdAttribute"/> contains the attribute describing the application that 
    /// is running in an InSight vision system.
    /// </summary>
    [Serializable]
    internal class SolmetorApplicationIdAttribute : SolmetorNetworkDeviceAttribute
    {
        /// <summary>
        /// The cast does no range check, so an id with no ApplicationIdDefines member is kept and
        /// StringValue shows its number instead of a name.
        /// </summary>
        internal SolmetorApplicationIdAttribute(int applicatoinId)
            : base(SolmetorNetworkDeviceAttributeType.ApplicationId)
        {
            ApplicationId = (ApplicationIdDefines)applicatoinId;
        }

        public override string StringValue => ApplicationId.ToString();

        /// <summary>
        /// Indicates whether the InSight vision system is in fail-safe mode
        /// </summary>
        public bool InFailSafeMode => ApplicationId == ApplicationIdDefines.FailSafe;

        public ApplicationIdDefines ApplicationId { get; private set; }
    }
    #endregion

    #region Network Settings
    /// <summary>
    /// An <see cref="SolmetorNetworkSettingsAttribute"/> describes a InSight vision system's IP settings.<br/>
    /// </summary>
    [Serializable]
    internal class SolmetorNetworkSettingsAttribute : SolmetorNetworkDeviceAttribute
    {
        /// <summary>
        /// Bit 0 of the record's flag byte, as decoded by CogNamerRecord.
        /// </summary>
        private readonly bool mDhcpEnabled;
        /// <summary>
        /// Bit 1 of the same flag byte.
        /// </summary>
        private readonly bool mUsingLlip;
        private readonly IPAddress mSubnetMask;
        private readonly IPAddress mDefaultGateway;
        private readonly IPAddress mDnsServer;
        private readonly string mDomainName;

        internal SolmetorNetworkSettingsAttribute(bool dhcpEnabled, bool usingLlip, IPAddress subnetMask,
            IPAddress defaultGateway, IPAddress dnsServer, string domainName)
            : base(SolmetorNetworkDeviceAttributeType.NetworkSettings)
        {
            this.mDhcpEnabled = dhcpEnabled;
            this.mUsingLlip = usingLlip;
            this.mSubnetMask = subnetMask;
            this.mDefaultGateway = defaultGateway;
            this.mDnsServer = dnsServer;
            this.mDomainName = domainName;
        }

        /// <summary>
        /// Flag to indicate whether DHCP is currently enabled
        /// </summary>
        public bool DhcpEnabled => this.mDhcpEnabled;

        /// <summary>
        /// Flag to indicate whether a link-local IP address is being used
        /// </summary>
        public bool UsingLinkLocal => this.mUsingLlip;

        /// <summary>
        /// The subnet mask used by the InSight vision system
        /// </summary>
        public IPAddress SubnetMask => this.mSubnetMask;

        /// <summary>
        /// The default gateway IP address used by the InSight vision system
        /// </summary>
        public IPAddress DefaultGateway => this.mDefaultGateway;

        /// <summary>
        /// The DNS server IP address used by the InSight vision system.
        /// </summary>
        public IPAddress DnsServer => this.mDnsServer;

        /// <summary>
        /// The domain name that the InSight vision system is associated with.
        /// </summary>
        public string DomainName => this.mDomainName;

        /// <summary>
        /// Produces six labelled lines separated by '\n'; a null address or domain name shows as an
        /// empty value, because string.Format writes nothing for null arguments.
        /// </summary>
        public override string StringValue => string.Format(
            "Dhcp Enabled: {0}\nLink Local IP: {1}\nSubnet Mask: {2}\n" +
            "Default Gateway: {3}\nDns Server: {4}\nDomain Name: {5}",
            this.mDhcpEnabled,
            this.mUsingLlip,
            this.mSubnetMask,
            this.mDefaultGateway,
            this.mDnsServer,
            this.mDomainName);
    }
#endregion

    #region IP
    [Serializable]
    internal class SolmetorIPAddressAttribute : SolmetorNetworkDeviceAttribute
    {
        /// <summary>
        /// Decoded by CogNamerPacket.ReadIP, which reverses the byte order found in the record.
        /// </summary>
        private readonly IPAddress mIPAddress;

        internal SolmetorIPAddressAttribute(IPAddress ip)
            : base(SolmetorNetworkDeviceAttributeType.IpAddress)
        {
            this.mIPAddress = ip;
        }

        public IPAddress IPAddress => this.mIPAddress;

        public override string StringValue => mIPAddress.ToString();
    }
#endregion

    #region Device type
    /// <summary>
    /// Stores the main device type and a subtype whose value, as CogNamerRecord builds it, carries
    /// the main type in its upper bits and the subtype byte in its lowest eight bits.
    /// </summary>
    [Serializable]
    internal class SolmetorDeviceTypeAttribute : SolmetorNetworkDeviceAttribute
    {
        private readonly SolmetorNetworkDeviceType mDeviceType;
        private readonly TelvarenNetworkDeviceType mDeviceSubType;

        internal SolmetorDeviceTypeAttribute(SolmetorNetworkDeviceType deviceType,
            TelvarenNetworkDeviceType deviceSubType)
            :
           base(SolmetorNetworkDeviceAttributeType.DeviceType)
        {
            this.mDeviceType = deviceType;
            this.mDeviceSubType = deviceSubType;
        }

        public SolmetorNetworkDeviceType Type => this.mDeviceType;

        public TelvarenNetworkDeviceType Subtype => this.mDeviceSubType;

        public override string StringValue => string.Format("Type: {0} Subtype: {1}",
            this.mDeviceType.ToString(), this.mDeviceSubType.ToString());
    }
    #endregion

    #region InSight Security Bits
    /// <summary>
    /// Holds the raw bytes of the record; CogNamerRecord reads up to 16 of them, and the array is
    /// handed out as is by SecurityBits.
    /// </summary>
    [Serializable]
    internal class SolmetorInSightSecurityBitsAttribute : SolmetorNetworkDeviceAttribute
    {
        private readonly byte[] mSecurityBits;

        internal SolmetorInSightSecurityBitsAttribute(byte[] securityBits)
            : base(SolmetorNetworkDeviceAttributeType.InSightSecurityBits)
        {
            this.mSecurityBits = securityBits;
        }

        public byte[] SecurityBits => this.mSecurityBits;

        /// <summary>
        /// Writes every byte as two lowercase hex digits with no separators, for example {0x0A,
        /// 0xFF} gives "0aff".
        /// </summary>
        public override string StringValue
        {
            get
            {
                StringBuilder result = new StringBuilder(32);
                for(int i = 0; i < this.mSecurityBits.Length; i++)
                {
                    result.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:x2}", this.mSecurityBits[i]);
                }
                return result.ToString();
            }
        }
    }
    #endregion

    #region Services
    [Serializable]
    internal class SolmetorServicesAttribute : SolmetorNetworkDeviceAttribute
    {
        /// <summary>
        /// Entries are kept in the order they appear in the record, which decides which one
        /// GetServicePort finds first.
        /// </summary>
        private readonly Service[] mServices;

        internal SolmetorServicesAttribute(Service[] services)
            : base(SolmetorNetworkDeviceAttributeType.Services)
        {
            this.mServices = services;
        }

        public Service[] Services => this.mServices;

        /// <summary>
        /// Matches the name ignoring case with the invariant culture and returns the first match.
        /// The port is stored as a signed short, so casting back to ushort restores values above
        /// 32767: 50000 is held as -15536 and returned as 50000. The result is then in 0–65535,
        /// which is why -1 can mark a name with no matching service.
        /// </summary>
        public int GetServicePort(string serviceName)
        {
            foreach (Service service in this.mServices)
            {
                if (serviceName.Equals(service.Name, StringComparison.InvariantCultureIgnoreCase))
                {
                    return unchecked((ushort) service.Port);
                }
            }
            return -1;
        }

        /// <summary>
        /// Joins the services as name:port pairs separated by ';' and drops the trailing separator,
        /// for example "http:80;telnet:23"; an empty array gives an empty string.
        /// </summary>
        public override string StringValue
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (Service service in this.mServices)
                {
                    sb.Append(service.Name).Append(':').Append(unchecked((ushort) service.Port)).Append(';');
                }
                // The check keeps Remove from being called on an empty builder when there are no
                // services.
                if (sb.Length > 0)
                {
                    sb.Remove(sb.Length - 1, 1);
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// A name and port pair, with the port squeezed into 16 bits so that it reads back through
        /// the ushort casts used by the class above.
        /// </summary>
        [Serializable]
        public struct Service
        {
            private readonly string mName;
            private readonly short mPort;

            internal Service(string name, int port)
            {
                this.mName = name;
                // The unchecked narrowing keeps only the low 16 bits, so 50000 becomes -15536 and
                // a value above 65535 wraps around.
                this.mPort = unchecked((short) port);
            }

            public string Name => this.mName;

            public short Port => this.mPort;
        }
    }
    #endregion

    #region Features
    [Serializable]
    internal class SolmetorSupportedFeaturesAttribute : SolmetorNetworkDeviceAttribute
    {
        private readonly SolmetorSupportedFeatures mFeatures;

        internal SolmetorSupportedFeaturesAttribute(SolmetorSupportedFeatures features)
            : base(SolmetorNetworkDeviceAttributeType.InSightSupportedFeatures)
        {
            this.mFeatures = features;
        }

        public SolmetorSupportedFeatures SupportedFeatures => this.mFeatures;

        /// <summary>
        /// Shows the value through the enum's own ToString, so a value with no named member appears
        /// as a number.
        /// </summary>
        public override string StringValue => mFeatures.ToString();
    }
    #endregion

    #region FENVAVEL Settings Flags
    [Serializable]
    internal class SolmetorFenvavelSettingsAttribute : SolmetorNetworkDeviceAttribute
    {
        private readonly FenvavelSettings _settings;

        public FenvavelSettings Settings => _settings;

        public SolmetorFenvavelSettingsAttribute(int settings)
            : base(SolmetorNetworkDeviceAttributeType.FenvavelSettings)
        {
            // Cast without validation, so bits with no FenvavelSettings member are kept as they are.
            _settings = (FenvavelSettings)settings;
        }

        public override string StringValue => _settings.ToString();
    }
    #endregion

    #region FENVAVEL Address
    /// <summary>
    /// An <see cref="SolmetorFenvavelAddressAttribute"/> specifies an alternate address of
    /// a FENVAVEL (Connection Discovery Server), either the primary or the secondary one.
    /// </summary>
    [Serializable]
    internal class SolmetorFenvavelAddressAttribute : SolmetorNetworkDeviceAttribute
    {
        private readonly string mUri = string.Empty;

        /// <summary>
        /// The flag picks the primary or the secondary attribute type, so both addresses can be
        /// stored in one attribute dictionary without replacing each other.
        /// </summary>
        public SolmetorFenvavelAddressAttribute(string uri, bool secondary) :
            base((secondary) ? SolmetorNetworkDeviceAttributeType.FenvavelAddressSecondary :
                               SolmetorNetworkDeviceAttributeType.FenvavelAddress)
        {
            mUri = uri;
        }

        /// <summary>
        /// Builds the primary address.
        /// </summary>
        public SolmetorFenvavelAddressAttribute(string uri) : this(uri, false)
        {
        }

        public string Uri => mUri;
        
        public override string StringValue => mUri;
    }
    #endregion

    #region Number of supported cameras
    [Serializable]
    internal class SolmetorInSightInSightNumberOfSupportedCamerasAttribute : SolmetorNetworkDeviceAttribute
    {
        private readonly int _numberOfCamerasSupported;

        public int NumberOfCamerasSupported => _numberOfCamerasSupported;

        /// <summary>
        /// Takes the count as decoded from the record's var-int, without any range check.
        /// </summary>
        public SolmetorInSightInSightNumberOfSupportedCamerasAttribute(int numberOfCamerasSupported)
                                                                : base(SolmetorNetworkDeviceAttributeType.InSightNumberOfSupportedCameras)
        {
            _numberOfCamerasSupported = numberOfCamerasSupported;
        }

        public override string StringValue => _numberOfCamerasSupported.ToString();
    }
    #endregion

    #region Multi-camera information
    /// <summary>
    /// Parses a JSON array of camera entries with Json.NET, which fills the public fields Index,
    /// Active and Name of each element by property name.
    /// </summary>
    [Serializable]
    internal class InSightMultiCameraInfo
    {
        [Serializable]
        internal struct InSightSingleCameraInfo
        {
            public int Index;
            public bool Active;
            public string Name;
        }

        private readonly InSightSingleCameraInfo[] _cameras;

        public InSightMultiCameraInfo(string json)
        {
            // A null or empty string yields an empty array, which makes ToString report "n/a"; any
            // other text goes to Json.NET, which throws on malformed JSON.
            if (string.IsNullOrEmpty(json))
            {
                _cameras = new InSightSingleCameraInfo[0];
            }
            else
            {
                _cameras = JsonConvert.DeserializeObject<InSightSingleCameraInfo[]>(json);
            }
        }

        public InSightSingleCameraInfo[] Cameras => _cameras;

        /// <summary>
        /// Concatenates one bracketed entry per camera and marks inactive ones. Example: camera 0
        /// "Left" active and camera 1 "Right" inactive give "[0:Left][1:Right&lt;inactive&gt;]".
        /// </summary>
        public override string ToString()
        {
            string result = string.Empty;
            foreach (InSightSingleCameraInfo camera in _cameras)
            {
                result += "[" + camera.Index + ":" + camera.Name;
                if (!camera.Active)
                {
                    result += "<inactive>";
                }
                result += "]";
            }

            // An empty camera list leaves the result empty, so the placeholder "n/a" is returned
            // instead.
            return !string.IsNullOrEmpty(result) ? result : "n/a";
        }
    }

    [Serializable]
    internal class SolmetorInSightMultiCameraInfoAttribute : SolmetorNetworkDeviceAttribute
    {
        private readonly InSightMultiCameraInfo _info;

        public InSightMultiCameraInfo Info => _info;

        /// <summary>
        /// The JSON is parsed here, at construction, so malformed input raises its exception when
        /// the attribute is created rather than when Info or StringValue is read.
        /// </summary>
        public SolmetorInSightMultiCameraInfoAttribute(string json)
                                                : base(SolmetorNetworkDeviceAttributeType.InSightMultiCameraInfo)
        {
            _info = new InSightMultiCameraInfo(json);
        }

        public override string StringValue => _info.ToString();
    }
    #endregion

    #region InSight Light Control
    [Serializable]
    internal class SolmetorInSightLightControlAttribute : SolmetorNetworkDeviceAttribute
    {
        /// <summary>
        /// Takes the enum value as cast from the record's var-int, with no check that it has a
        /// named member.
        /// </summary>
        internal SolmetorInSightLightControlAttribute(SolmetorLightControlType lightControl)
            : base(SolmetorNetworkDeviceAttributeType.InSightLightControl)
            {
                this.LightControl = lightControl;
            }

        public override string StringValue => LightControl.ToString();

        public SolmetorLightControlType LightControl { get; private set; }
    }
#endregion

    #region Unknown
    /// <summary>
    /// A <see cref="SolmetorUnknownNetworkDeviceAttribute"/> is returned whenever a discovery response
    /// contains a namer record that is unsupported by this version of the .NET API.
    /// </summary>
    [Serializable]
    internal class SolmetorUnknownNetworkDeviceAttribute : SolmetorNetworkDeviceAttribute
    {
        /// <summary>
        /// Kept so that StringValue can report which record was not understood. Every unknown
        /// record shares the Unknown attribute type, so in the attribute dictionary a later unknown
        /// record replaces an earlier one.
        /// </summary>
        private readonly CogNamerRecordType mRecordType;

        public SolmetorUnknownNetworkDeviceAttribute(CogNamerRecordType type)
            : base(SolmetorNetworkDeviceAttributeType.Unknown)
        {
            this.mRecordType = type;
        }

        /// <summary>
        /// The record type is shown as its number, cast to int, rather than as an enum name.
        /// </summary>
        public override string StringValue => string.Format(
            "Unknown Attribute: CogNamerRecordType = {0}", (int)mRecordType);
    }
    #endregion
    #endregion
}
