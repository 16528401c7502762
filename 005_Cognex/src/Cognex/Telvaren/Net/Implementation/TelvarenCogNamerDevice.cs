/*
 * Presents a discovered network device as typed properties read from its attribute provider, along
 * with the local interface it was seen on and its ethernet scope. Each property looks up one
 * attribute type and casts it to the expected attribute class. When the attribute is missing or of
 * another class, the property falls back to a default: empty string, null, zero, Any or version
 * 0.0.0. Version picks an InSight-specific parser by device family. Matches pairs a device with a
 * host either by MAC address or by host name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Cognex.Telvaren.Net.Implementation;
using Cognex.Telvaren.Net.Implementation.Attributes;

namespace Cognex.Telvaren.Net.Implementation
{
    [Serializable]
    [CLSCompliant(false)]
    public class TelvarenCogNamerDevice : ICloneable
    {
        /// <summary>
        /// The attribute provider and scope are not serialized, so a deserialized instance keeps
        /// only the local interface and reads them as null.
        /// </summary>
        [NonSerialized]
        readonly INetworkDeviceAttributeProvider _attributes;

        readonly System.Net.IPAddress _localInterface;

        [NonSerialized]
        private readonly TelvarenEthernetDeviceScope _scope;

        internal TelvarenCogNamerDevice(INetworkDeviceAttributeProvider attributes, System.Net.IPAddress localInterface, TelvarenEthernetDeviceScope scope)
        {
            _attributes = attributes;
            _localInterface = localInterface;
            _scope = scope;
        }

        internal TelvarenCogNamerDevice(TelvarenCogNamerDevice original)
        {
            // The copy shares the same attribute provider instance rather than duplicating it.
            _attributes = original._attributes;
            _localInterface = original._localInterface;
        }

        #region ICloneable Members

        object ICloneable.Clone()
        {
            return new TelvarenCogNamerDevice(this);
        }

        #endregion

        public INetworkDeviceAttributeProvider Attributes
        {
            get { return _attributes; }
        }

        public TelvarenNetworkDeviceType Type
        {
            get
            {
                // A missing DeviceType attribute yields Any, which Version then masks to choose
                // its parsing route.
                TelvarenDeviceTypeAttribute typeAttribute = _attributes[TelvarenCogNamerAttributeType.DeviceType] as TelvarenDeviceTypeAttribute;

                if (typeAttribute == null) return TelvarenNetworkDeviceType.Any;
                return typeAttribute.Type;
            }
        }

        public TelvarenEthernetDeviceScope Scope
        {
            get { return _scope; }
        }

        internal bool IsEqual(object obj)
        {
            // Requires the exact runtime type, then both the inherited Equals and an equal parsed
            // Version.
            if (obj == null || GetType() != obj.GetType()) return false;

            TelvarenCogNamerDevice device = (TelvarenCogNamerDevice) obj;
            return Equals(device) && Version.Equals(device.Version);
        }

        public bool Matches(TelvarenCogNamerDevice host)
        {
            bool match = false;

            if (host != null)
            {
                // We must compare INSIGHT-SDK and INSIGHT-PC-SDK hosts with the emulators differently, since the emulator
                // assumes the MAC address of the host. However, we cannot accept an exact match without the SDK type bit
                // strings for safety, since some manufacturers have utilized this block in their MAC addresses.

                if (host.Type == TelvarenNetworkDeviceType.InSightEmulatorPcHost || host.MacAddressLong >> 24 == 0xD024)
                {
                    // For an emulator host, or a host whose MAC value shifted right by 24 bits
                    // equals 0xD024, the match is by exact MAC value. A host with no MAC attribute
                    // reads 0 here, so it matches only a device that also lacks one.
                    if (MacAddressLong == host.MacAddressLong) match = true;
                }
                else
                {
                    // Every other host is paired by case-insensitive host name, so two devices
                    // with no host name both read empty and match.
                    match = host.HostName.Equals(HostName, StringComparison.CurrentCultureIgnoreCase);
                }
            }

            return match;
        }

        public string MacAddress
        {
            get { return GetAttributeString(TelvarenCogNamerAttributeType.MacAddress); }
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public long MacAddressLong
        {
            get
            {
                // Returns 0 when the attribute is missing or not a MAC attribute, so 0 also stands
                // for no MAC.
                TelvarenMacAddressAttribute attribute = _attributes[TelvarenCogNamerAttributeType.MacAddress] as TelvarenMacAddressAttribute;

                if (attribute != null)
                    return attribute.MacAddress;
                else
                    return 0;
            }
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public System.Net.IPAddress LocalInterface
        {
            get { return _localInterface; }
        }

        public string LocalInterfaceString
        {
            get { return _localInterface.ToString(); }
        }

        public string VersionString
        {
            get { return GetAttributeString(TelvarenCogNamerAttributeType.SoftwareVersion); }
        }

        public Version Version
        {
            get
            {
                string versionString = VersionString;
                // Only a null string returns here. A missing attribute reads as empty text; that
                // text fails parsing below and also ends at 0.0.0.
                if (versionString == null) return new Version(0, 0, 0);
                try
                {
                    // Masking keeps only the parent family bits, so InSight and InSight-emulator
                    // subtypes take the InSight parser and other types use System.Version parsing.
                    TelvarenNetworkDeviceType parent = Type & TelvarenNetworkDeviceType.ParentTypeMask;
                    if (parent == TelvarenNetworkDeviceType.InSightAny || parent == TelvarenNetworkDeviceType.InSightEmulatorAny)
                    {
                        Version version = null;
                        TryParseInSightVersion(versionString, out version);
                        return version ?? new Version(0, 0, 0);
                    }
                    else
                    {
                        // Text with fewer than two or more than four components throws
                        // ArgumentException, and a non-numeric part throws FormatException; both
                        // are caught below and give 0.0.0.
                        return new Version(versionString);
                    }
                }
                catch (ArgumentException)
                {
                    return new Version(0, 0, 0);
                }
                catch (FormatException)
                {
                    return new Version(0, 0, 0);
                }
            }
        }

        /// <summary>
        /// Parse special InSight sofware version stringss with a format similar to:
        ///  * "4.5.0.3 (30)"
        ///  * "4.5.0.3"
        ///  * "4.5.0"
        /// </summary>
        private static bool TryParseInSightVersion(string text, out Version ver)
        {
            ver = null;

            text = text ?? "";
            string[] parts = text.Trim().Split(' ');
            if (parts.Length <= 0 || parts.Length > 3) return false;

            string[] subparts = parts[0].Split('.');
            // Needs two to four dotted numbers; int.Parse throws FormatException on non-numeric
            // text, and the Version getter catches it.
            if (subparts.Length <= 1 || subparts.Length > 4) return false;

            int major = int.Parse(subparts[0], CultureInfo.InvariantCulture);
            int minor = int.Parse(subparts[1], CultureInfo.InvariantCulture);
            // A missing third number defaults to 0, and a fourth dotted number is not read at all.
            int bugfix = subparts.Length > 2 ? int.Parse(subparts[2], CultureInfo.InvariantCulture) : 0;

            int build = 0;
            if (parts.Length > 1)
            {
                string buildPart = parts[parts.Length - 1];
                // Only a last piece wrapped in parentheses sets the build; otherwise the build
                // stays 0.
                if (buildPart.StartsWith("(") && buildPart.EndsWith(")"))
                {
                    build = int.Parse(
                        buildPart.Substring(1, buildPart.Length - 2), CultureInfo.InvariantCulture);
                }
            }

            ver = new Version(major, minor, build, bugfix);
            return true;
        }

        public string SerialNumber
        {
            get { return GetAttributeString(TelvarenCogNamerAttributeType.SerialNumber); }
        }

        public Dictionary<string, int> GetServices()
        {
            Dictionary<string, int> serviceNamesAndPorts = new Dictionary<string, int>();

            TelvarenServicesAttribute servicesAttribute = _attributes[TelvarenCogNamerAttributeType.Services] as TelvarenServicesAttribute;

            if (servicesAttribute != null)
            {
                foreach (var service in servicesAttribute.Services)
                {
                    // Dictionary.Add throws ArgumentException if the attribute lists the same
                    // service name twice with identical case.
                    serviceNamesAndPorts.Add(service.Name, service.Port);
                }
            }

            return serviceNamesAndPorts;
        }

        public int GetServicePort(string serviceName)
        {
            TelvarenServicesAttribute servicesAttribute = _attributes[TelvarenCogNamerAttributeType.Services] as TelvarenServicesAttribute;

            // -1 covers both a device with no services attribute and a service name that isn't
            // listed.
            if (servicesAttribute == null) return -1;

            int val = servicesAttribute.GetServicePort(serviceName);

            return val;
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        string GetAttributeString(TelvarenCogNamerAttributeType attributeType)
        {
            // Starts as empty so an absent attribute reads as empty text rather than null.
            string attribValue = String.Empty;
            TelvarenNetworkDeviceAttribute attribute = _attributes[attributeType];

            if (attribute != null)
                attribValue = attribute.StringValue;

            return attribValue;
        }

        public byte[] GetDeviceSpecificAttribute(int attributeId)
        {
            // The int is cast straight to the attribute type enum, so an id with no named member
            // still finds any attribute stored under that value.
            TelvarenNetworkDeviceAttribute attribute = _attributes[(TelvarenCogNamerAttributeType)attributeId];

            if (attribute != null)
            {
                // Returns null when the attribute is absent, whereas the string variant below
                // returns empty.
                return attribute.ToRecord().Data;
            }

            return null;
        }

        public string GetDeviceSpecificAttributeString(int attributeId)
        {
            TelvarenNetworkDeviceAttribute attribute = _attributes[(TelvarenCogNamerAttributeType)attributeId];

            if (attribute != null)
            {
                return attribute.ToRecord().GetString();
            }

            return String.Empty;
        }

        public string ModelNumber
        {
            get { return GetAttributeString(TelvarenCogNamerAttributeType.ModelNumber); }
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        internal TelvarenNetworkSettingsAttribute NetworkSettings
        {
            get
            {
                // Looked up on every access; the getters below read it twice per call.
                return _attributes[TelvarenCogNamerAttributeType.NetworkSettings] as TelvarenNetworkSettingsAttribute;
            }
        }

        public bool IsDhcpEnabled
        {
            // False both when DHCP is off and when the device reported no network settings.
            get { return NetworkSettings != null && NetworkSettings.DhcpEnabled; }
        }

        public System.Net.IPAddress IPAddress
        {
            get
            {
                TelvarenIPAddressAttribute attribute = _attributes[TelvarenCogNamerAttributeType.IpAddress] as TelvarenIPAddressAttribute;

                if (attribute == null) return null;
                return attribute.IPAddress;
            }
        }

        public System.Net.IPAddress SubnetMask
        {
            // This getter and the three after it return null when no network settings attribute
            // was received.
            get { return NetworkSettings == null ? null : NetworkSettings.SubnetMask; }
        }

        public System.Net.IPAddress DefaultGateway
        {
            get { return NetworkSettings == null ? null : NetworkSettings.DefaultGateway; }
        }

        public System.Net.IPAddress DnsServer
        {
            get { return NetworkSettings == null ? null : NetworkSettings.DnsServer; }
        }

        public string DomainName
        {
            get { return NetworkSettings == null ? null : NetworkSettings.DomainName; }
        }

        public string HostName
        {
            get
            {
                // HostName, Comments and Description return empty rather than null when the
                // attribute is missing or is not a string attribute.
                TelvarenStringAttribute attribute = _attributes[TelvarenCogNamerAttributeType.HostName] as TelvarenStringAttribute;

                if (attribute == null) return string.Empty;
                return attribute.StringValue;
            }
        }

        public string Comments
        {
            get
            {
                TelvarenStringAttribute attribute = _attributes[TelvarenCogNamerAttributeType.Comments] as TelvarenStringAttribute;

                if (attribute == null) return string.Empty;
                return attribute.StringValue;
            }
        }

        public string Description
        {
            get
            {
                TelvarenStringAttribute attribute = _attributes[TelvarenCogNamerAttributeType.Description] as TelvarenStringAttribute;

                if (attribute == null) return string.Empty;
                return attribute.StringValue;
            }
        }
    }
}
