/*
 * Defines the typed attributes that describe a device found on the network, and a keyed collection
 * that holds them. Each attribute carries its kind as an attribute type plus a payload, and
 * renders that payload as text through StringValue. Equality and hashing are built on the type and
 * that text, and Merge relies on that equality to decide whether an incoming attribute is new or
 * changed. The dictionary keys on attribute type, so it keeps at most one attribute of each type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Net;
using Cognex.Telvaren.Net.Implementation.Attributes;

namespace Cognex.InSight.Net.Attributes
{
    /// <summary>
    /// Two attributes compare equal when they have the same attribute type and identical
    /// StringValue text, even if they are instances of different subclasses.
    /// </summary>
    [Serializable]
    internal abstract class SolmetorNetworkDeviceAttribute
    {
        readonly SolmetorNetworkDeviceAttributeType mBrowseName;

        protected SolmetorNetworkDeviceAttribute(SolmetorNetworkDeviceAttributeType programmaticName)
        {
            mBrowseName = programmaticName;
        }

        public SolmetorNetworkDeviceAttributeType AttributeName
        {
            get { return this.mBrowseName; }
        }

        /// <summary>
        /// Equality, hashing and ToString all go through this text, so it must stay stable for a
        /// given payload; changing a subclass's formatting changes which attributes Merge treats as
        /// different.
        /// </summary>
        public abstract string StringValue { get; }

        public override string ToString()
        {
            return this.StringValue;
        }

        public override bool Equals(object obj)
        {
            if (obj is SolmetorNetworkDeviceAttribute)
            {
                // The string comparison is ordinal and case-sensitive, and a null StringValue on
                // this instance would throw here.
                return AttributeName == ((SolmetorNetworkDeviceAttribute)obj).AttributeName && StringValue.Equals(((SolmetorNetworkDeviceAttribute)obj).StringValue);
            }
            else
            {
                // The base is object, so any non-attribute argument falls back to reference
                // equality, which is always false for a different object.
                return base.Equals(obj);
            }
        }

        public override int GetHashCode()
        {
            // Equal attributes share both the type and the text, so XOR-ing their two hashes keeps
            // GetHashCode consistent with Equals.
            return this.StringValue.GetHashCode() ^ this.AttributeName.GetHashCode();
        }
    }

    /// <summary>
    /// Keyed by attribute type, so adding a second attribute of the same type replaces the first
    /// rather than adding another entry.
    /// </summary>
    [Serializable]
    internal class SolmetorNetworkDeviceAttributeDictionary : INetworkDeviceAttributeProvider    
    {
        readonly Dictionary<SolmetorNetworkDeviceAttributeType, SolmetorNetworkDeviceAttribute> mDictionary;

        public SolmetorNetworkDeviceAttributeDictionary(SolmetorNetworkDeviceAttributeDictionary dictionary)
        {
            // Copies the map entries, so later Add or Merge calls on either dictionary do not
            // affect the other, while the attribute objects themselves are shared.
            mDictionary = new Dictionary<SolmetorNetworkDeviceAttributeType, SolmetorNetworkDeviceAttribute>(dictionary.mDictionary);
        }
        
        public SolmetorNetworkDeviceAttributeDictionary(INetworkDeviceAttributeProvider dictionary)
        {
            mDictionary = new Dictionary<SolmetorNetworkDeviceAttributeType, SolmetorNetworkDeviceAttribute>();
            // If the provider yields several attributes of one type, the last one enumerated wins
            // because Add overwrites.
            foreach (SolmetorNetworkDeviceAttribute attr in dictionary)
            {
                this.Add(attr);
            }
        }

        public SolmetorNetworkDeviceAttributeDictionary()
        {
            mDictionary = new Dictionary<SolmetorNetworkDeviceAttributeType, SolmetorNetworkDeviceAttribute>();
        }

        public void Add(SolmetorNetworkDeviceAttribute attr)
        {
            // The indexer assignment overwrites an existing entry instead of throwing as
            // Dictionary.Add would; a null attribute throws when its AttributeName is read.
            this.mDictionary[attr.AttributeName] = attr;
        }

        public SolmetorNetworkDeviceAttribute this[SolmetorNetworkDeviceAttributeType name]
        {
            get 
            {
                SolmetorNetworkDeviceAttribute attr;
                // TryGetValue leaves attr null for a missing type, so the indexer returns null
                // rather than throwing KeyNotFoundException, and callers test the result for null.
                this.mDictionary.TryGetValue(name, out attr);
                return attr;
            }
        }

        public bool Contains(SolmetorNetworkDeviceAttributeType name)
        {
            return this.mDictionary.ContainsKey(name);
        }

        /// <summary>
        /// Returns <see langword="true"/> if new and/or different attributes were added.
        /// </summary>
        public bool Merge(INetworkDeviceAttributeProvider attributes)
        {
            // Attributes absent from the incoming set are kept, so Merge only ever adds or
            // replaces entries and never shrinks the dictionary.
            bool changedOrAdded = false;
            foreach (SolmetorNetworkDeviceAttribute attr in attributes)
            {
                bool has = Contains(attr.AttributeName);
                // Uses the stored attribute's own Equals. For example, a stored HostName "cam1"
                // against an incoming "CAM1" counts as unchanged, because string attributes
                // compare host names ignoring case; an IpAddress with a new address is replaced
                // and makes Merge return true.
                if (has && !this[attr.AttributeName].Equals(attr))
                {
                    this.mDictionary.Remove(attr.AttributeName);
                    has = false;
                }
                if (!has)
                {
                    // Set only on an add or a replacement, so merging attributes that all equal
                    // the stored ones returns false.
                    changedOrAdded = true;
                    Add(attr);
                }
            }
            return changedOrAdded;
        }

        public int Count
        {
            get { return this.mDictionary.Count; }
        }

        #region IEnumerable<SolmetorNetworkDeviceAttribute> Members

        public IEnumerator<SolmetorNetworkDeviceAttribute> GetEnumerator()
        {
            // Yields the stored attributes in the dictionary's internal order; calling Add or
            // Merge while enumerating makes the enumerator throw.
            return this.mDictionary.Values.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.mDictionary.Values.GetEnumerator();
        }

        #endregion
    }

    [Serializable]
    internal class SolmetorMacAddressAttribute : SolmetorNetworkDeviceAttribute
    {
        private readonly long mMacAddress;
        
        internal SolmetorMacAddressAttribute(long macAddress)
            : base(SolmetorNetworkDeviceAttributeType.MacAddress)
        {
            mMacAddress = macAddress;
        }

        public override string StringValue
        {
            get { return Format(mMacAddress); }
        }

        public long MacAddress
        {
            get { return mMacAddress; }
        }

        /// <summary>
        /// Builds the text from the end. Each pass takes the low byte as two lowercase hex digits,
        /// puts it in front, and shifts right by 8. After six passes only the low 48 bits have been
        /// used. For example, 0x0102030405FF traces "ff", "05-ff", …, "01-02-03-04-05-ff".
        /// </summary>
        public static string Format(long macAddress)
        {
            StringBuilder outStr = new StringBuilder(32);
            for (int index = 0; index < 6; index++)
            {
                // A dash goes in front of every byte except the first one processed (the last byte
                // printed), so no dash leads or trails.
                if (index > 0)
                {
                    outStr.Insert(0, Cognex.InSight.Internal.Resources.Strings.NL("-"));
                }
                outStr.Insert(0, string.Format(CultureInfo.InvariantCulture, Cognex.InSight.Internal.Resources.Strings.NL("{0:x2}"), macAddress & 0xFFL));
                // Bits above the sixth byte are never printed, so sign extension from the
                // arithmetic shift of a negative value has no effect on the output.
                macAddress = macAddress >> 8;
            }
            return outStr.ToString();
        }
    }

    [Serializable]
    internal class SolmetorStringAttribute : SolmetorNetworkDeviceAttribute
    {
        private readonly string mValue;
        
        internal SolmetorStringAttribute(SolmetorNetworkDeviceAttributeType programmaticName, string value)
            : base(programmaticName)
        {
            mValue = value;
        }

        public override string StringValue
        {
            get { return mValue; }
        }

        /// <summary>
        /// Attributes of different types are never equal. HostName and GroupName compare ignoring
        /// case under the current culture, and every other type falls back to the base's
        /// type-and-exact-text test.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is SolmetorStringAttribute)
            {
                SolmetorStringAttribute that = (SolmetorStringAttribute)obj;
                if (AttributeName != that.AttributeName)
                    return false;
                if (AttributeName == SolmetorNetworkDeviceAttributeType.HostName || AttributeName == SolmetorNetworkDeviceAttributeType.GroupName)
                {
                    return this.mValue.Equals(that.mValue, StringComparison.CurrentCultureIgnoreCase);
                }
            }
            // Also reached when obj is another attribute subclass, which the base can still call
            // equal if its type and text match.
            return base.Equals(obj);
        }
        
        public override int GetHashCode()
        {
            if (AttributeName == SolmetorNetworkDeviceAttributeType.HostName || AttributeName == SolmetorNetworkDeviceAttributeType.GroupName)
            {
                // Lowercasing gives case variants of a host or group name the same hash, matching
                // the case-insensitive Equals above.
                return this.mValue.ToLower().GetHashCode() ^ this.AttributeName.GetHashCode();
            }
            else
            {
                return base.GetHashCode();
            }
        }
    }

    [Serializable]
    internal class SolmetorHardwareTypeAttribute : SolmetorNetworkDeviceAttribute
    {
        internal SolmetorHardwareTypeAttribute(Int32 hardwareType)
            : base(SolmetorNetworkDeviceAttributeType.InSightHardwareType)
        {
            HardwareType = hardwareType;
        }

        public override string StringValue
        {
            // Decimal text of the raw hardware type number, formatted with the current culture.
            get { return HardwareType.ToString(); }
        }

        public Int32 HardwareType { get; private set; }
    }

    [Serializable]
    internal class SolmetorNetworkSettingsAttribute : SolmetorNetworkDeviceAttribute
    {
        private readonly bool mDhcpEnabled;
        private readonly bool mUsingLlip;
        private readonly IPAddress mSubnetMask;
        private readonly IPAddress mDefaultGateway;
        private readonly IPAddress mDnsServer;
        private readonly string mDomainName;
        internal SolmetorNetworkSettingsAttribute(bool dhcpEnabled, bool usingLlip, IPAddress subnetMask, IPAddress defaultGateway, IPAddress dnsServer, string domainName)
          : base(SolmetorNetworkDeviceAttributeType.NetworkSettings)
        {
            mDhcpEnabled = dhcpEnabled;
            mUsingLlip = usingLlip;
            mSubnetMask = subnetMask;
            mDefaultGateway = defaultGateway;
            mDnsServer = dnsServer;
            mDomainName = domainName;
        }

        public bool DhcpEnabled
        {
            get { return mDhcpEnabled; }
        }
        public bool UsingLinkLocal
        {
            get { return mUsingLlip; }
        }
        public IPAddress SubnetMask
        {
            get { return mSubnetMask; }
        }
        public IPAddress DefaultGateway
        {
            get { return mDefaultGateway; }
        }
        public IPAddress DnsServer
        {
            get { return mDnsServer; }
        }
        public string DomainName
        {
            get { return mDomainName; }
        }
        public override string StringValue
        {
            // Six labelled lines, one per setting; string.Format renders null addresses or domain
            // as empty text. Because equality uses this whole text, a change to any single setting
            // makes Merge replace the attribute.
            get { return string.Format(Cognex.InSight.Internal.Resources.Strings.NL("Dhcp Enabled: {0}\nLink Local IP: {1}\nSubnet Mask: {2}\n")
                + Cognex.InSight.Internal.Resources.Strings.NL("Default Gateway: {3}\nDns Server: {4}\nDomain Name: {5}"),
                mDhcpEnabled, mUsingLlip, mSubnetMask, mDefaultGateway, mDnsServer, mDomainName); }
        }

    }

    [Serializable]
    internal class SolmetorIPAddressAttribute : SolmetorNetworkDeviceAttribute
    {
        private readonly IPAddress mIPAddress;

        internal SolmetorIPAddressAttribute(IPAddress ip)
            : base(SolmetorNetworkDeviceAttributeType.IpAddress)
        {
            mIPAddress = ip;
        }

        public IPAddress IPAddress
        {
            get { return mIPAddress; }
        }

        public override string StringValue
        {
            // A null address would throw here, and therefore also in Equals and GetHashCode.
            get { return mIPAddress.ToString(); }
        }
    }

    [Serializable]
    internal class SolmetorDeviceTypeAttribute : SolmetorNetworkDeviceAttribute
    {
        private readonly SolmetorNetworkDeviceType mDeviceType;
        private readonly TelvarenNetworkDeviceType mDeviceSubType;

        internal SolmetorDeviceTypeAttribute(SolmetorNetworkDeviceType deviceType, TelvarenNetworkDeviceType deviceSubType)
            : base(SolmetorNetworkDeviceAttributeType.DeviceType)
        {
            mDeviceType = deviceType;
            mDeviceSubType = deviceSubType;
        }

        public SolmetorNetworkDeviceType Type
        {
            get { return this.mDeviceType; }
        }
        public TelvarenNetworkDeviceType Subtype
        {
            get { return this.mDeviceSubType; }
        }

        public override string StringValue
        {
            // The text holds both enum names, so a change in either the type or the subtype makes
            // the attribute unequal.
            get { return string.Format(Cognex.InSight.Internal.Resources.Strings.NL("Type: {0} Subtype: {1}"), this.mDeviceType.ToString(), this.mDeviceSubType.ToString()); }
        }
    }
    
    [Serializable]
    internal class SolmetorInSightSecurityBitsAttribute : SolmetorNetworkDeviceAttribute
    {
        private readonly byte[] mSecurityBits;

        internal SolmetorInSightSecurityBitsAttribute(byte[] securityBits)
            : base (SolmetorNetworkDeviceAttributeType.InSightSecurityBits)
        {
            mSecurityBits = securityBits;
        }

        public byte[] SecurityBits
        {
            get { return this.mSecurityBits; }
        }

        public override string StringValue
        {
            get
            {
                StringBuilder builder = new StringBuilder(32);
                // Each byte becomes two lowercase hex digits with no separator, first byte first;
                // for example {0x0A, 0xFF} gives "0aff", and an empty array gives empty text.
                for (int index = 0; index < this.mSecurityBits.Length; index++)
                {
                    builder.AppendFormat(CultureInfo.InvariantCulture, Cognex.InSight.Internal.Resources.Strings.NL("{0:x2}"), mSecurityBits[index]);
                }
                
                return builder.ToString();
            }
        }

    }

    [Serializable]
    internal class SolmetorServicesAttribute : SolmetorNetworkDeviceAttribute
    {
        private readonly Service[] mServices;

        internal SolmetorServicesAttribute(Service[] services)
          : base(SolmetorNetworkDeviceAttributeType.Services)
        {
            mServices = services;
        }

        public Service[] Services
        {
            get { return this.mServices; }
        }

        public int GetServicePort(string serviceName)
        {
          // The name match ignores case using the invariant culture, and the first matching
          // service wins; a null serviceName throws.
          foreach (Service service in mServices)
          {
            if (serviceName.Equals(service.Name, StringComparison.InvariantCultureIgnoreCase))
            {
              // Service keeps the port as a signed Int16, so the ushort cast restores the 0–65535
              // range. For example, a stored -25536 is returned as 40000, and a found port is
              // never negative.
              return unchecked((ushort) service.Port);
            }
          }
          // Returning -1 cannot be confused with a real port, because found ports are never
          // negative.
          return -1;
        }

        public override string StringValue
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                foreach (Service service in mServices)
                {
                    // Produces name:port pairs joined by semicolons, such as "http:80;ftp:21". The
                    // trailing semicolon is stripped below, and an empty service list gives empty
                    // text.
                    builder.Append(service.Name).Append(':').Append(unchecked((ushort) service.Port)).Append(';');
                }
                if (builder.Length > 0)
                {
                    builder.Remove(builder.Length - 1, 1);
                }
                return builder.ToString();
            }
        }

        [Serializable]
        public struct Service
        {
            private readonly string mName;
            private readonly Int16 mPort;
            /// <summary>
            /// The port is truncated to 16 bits. Values from 32768 to 65535 are stored as negative
            /// numbers and read back through the ushort casts, while bits above 16 are lost.
            /// </summary>
            internal Service(string name, Int32 port) { this.mName = name; this.mPort = (Int16)port; }
            public string Name { get { return this.mName; } }
            public Int16 Port { get { return this.mPort; } }
        }
    }

    [Serializable]
    internal class SolmetorSupportedFeaturesAttribute : SolmetorNetworkDeviceAttribute
    {
        private readonly SolmetorSupportedFeatures mFeatures;

        internal SolmetorSupportedFeaturesAttribute(SolmetorSupportedFeatures features)
            : base(SolmetorNetworkDeviceAttributeType.InSightSupportedFeatures)
        {
            mFeatures = features;
        }

        public SolmetorSupportedFeatures SupportedFeatures
        {
            get { return this.mFeatures; }
        }

        public override string StringValue
        {
            get
            {
                // Equality follows the enum's ToString text, so any change in the flag value
                // produces different text.
                return this.mFeatures.ToString();
            }
        }
    }

    [Serializable]
    internal class SolmetorFenvavelSettingsAttribute : SolmetorNetworkDeviceAttribute
    {
        private readonly FenvavelSettings _settings;

        public FenvavelSettings Settings { get { return _settings; } }

        public SolmetorFenvavelSettingsAttribute(int settings)
            : base(SolmetorNetworkDeviceAttributeType.FenvavelSettings)
        {
            // The integer is cast without validation, so a value with no named member is still
            // stored and its ToString shows a number.
            _settings = (FenvavelSettings)settings;
        }

        public override string StringValue
        {
            get
            {
                return _settings.ToString();
            }
        }
    }

    [Serializable]
    internal class SolmetorFenvavelAddressAttribute : SolmetorNetworkDeviceAttribute
    {
        private readonly string mUri = String.Empty;

        /// <summary>
        /// The secondary flag selects a separate attribute type, so a primary and a secondary
        /// address occupy distinct dictionary slots and do not replace each other.
        /// </summary>
        public SolmetorFenvavelAddressAttribute(string uri, bool secondary)
            : base(secondary ? SolmetorNetworkDeviceAttributeType.FenvavelAddressSecondary : SolmetorNetworkDeviceAttributeType.FenvavelAddress)
        {
            mUri = uri;
        }

        public SolmetorFenvavelAddressAttribute(string uri)
            : this(uri, false)
        {
        }

        public string Uri
        {
            get { return mUri; }
        }

        public override string StringValue
        {
            get
            {
                return mUri;
            }
        }
    }

    [Serializable]
    internal class SolmetorUnknownNetworkDeviceAttribute : SolmetorNetworkDeviceAttribute
    {
        private readonly Net.Internal.CogNamerRecordType mRecordType;
        /// <summary>
        /// Every unrecognised record shares the Unknown type, so a dictionary keeps only the last
        /// one added or merged.
        /// </summary>
        public SolmetorUnknownNetworkDeviceAttribute(Net.Internal.CogNamerRecordType type)
            : base(SolmetorNetworkDeviceAttributeType.Unknown)
        {
            mRecordType = type;
        }

        public override string StringValue
        {
            // Putting the numeric record type in the text makes unknown attributes from different
            // record types compare unequal.
            get { return string.Format("Unknown Attribute: CogNamerRecordType = {0}", (Int32)mRecordType); }
        }
    }
}
