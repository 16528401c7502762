namespace Cognex.CogNamerProvider.Common
{
    using System;
    using System.Text.Json;

    /// <summary>
    /// Information about a device.
    /// </summary>
    /// <remarks>Properties may be empty strings if the hardware does not supports this information.</remarks>
    public class DeviceInfoDto
    {
        /// <summary>
        /// Becomes UniqueIdentity after conversion, so callers that match devices rely on this
        /// value being set.
        /// </summary>
        private string id;

        private string host;

        private string ip;

        /// <summary>
        /// Dhcp has no null state; a device that reports nothing reads as false, the default for
        /// bool.
        /// </summary>
        private bool dhcp;

        private string mac;

        private string serial;

        private string modelNumber;

        private string firmware;

        /// <summary>
        /// Kept as text, not as a parsed address, so any format the device reports passes through
        /// unchanged.
        /// </summary>
        private string subnetMask;

        private string defaultGateway;

        private string dnsServer;

        private string domainName;

        /// <summary>
        /// Stores an icon ID as text; this class does not check that the ID exists.
        /// </summary>
        private string defaultIcon;

        /// <summary>
        /// Holds whatever instance the caller assigns; nothing here copies it, so the converted
        /// DeviceInfo shares the same capabilities object.
        /// </summary>
        private DeviceCapabilities defaultCapabilities;

        /// <summary>
        /// The flag and its reason are stored separately; nothing here keeps them in step, so a
        /// reason may be set while the flag is false.
        /// </summary>
        private bool isMisconfigured;

        /// <summary>
        /// Optional, so it may be null or empty when the device offers no identification page.
        /// </summary>
        private string identificationUrl;

        /// <summary>
        /// Only meaningful together with an identification step; this class stores it without
        /// checking IdentificationUrl.
        /// </summary>
        private bool needAuthForIdentification;

        /// <summary>
        /// When true, the connectivity check opens an explicit TCP connection to the device, which
        /// adds a network round trip per device.
        /// </summary>
        private bool checkConnectAvailability;

        private bool isSingleUserDevice;

        /// <summary>
        /// Assigned by reference like the capabilities field, so changes made through one object
        /// show in the other after conversion.
        /// </summary>
        private WebFeatures webFeatures;

        /// <summary>
        /// Only informative when IsMisconfigured is true; this class does not clear it when the
        /// flag is reset.
        /// </summary>
        private string misconfiguredReason;

        /// <summary>
        /// Gets or sets unique identification of device.
        /// </summary>
        public string Id
        {
            get => this.id;
            set => this.id = value;
        }
        
        /// <summary>
        /// Gets or sets network hostname.
        /// </summary>
        public string Host
        {
            get => this.host;
            set => this.host = value;
        }
        
        /// <summary>
        /// Gets or sets IP address.
        /// </summary>
        public string Ip
        {
            get
            {
                return this.ip;
            }

            set
            {
                this.ip = value;
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether DHCP is enabled.
        /// </summary>
        public bool Dhcp
        {
            get
            {
                return this.dhcp;
            }

            set
            {
                this.dhcp = value;
            }
        }
        
        /// <summary>
        /// Gets or sets MAC address.
        /// </summary>
        public string Mac
        {
            get
            {
                return this.mac;
            }

            set
            {
                this.mac = value;
            }
        }
        
        /// <summary>
        /// Gets or sets device serial number.
        /// </summary>
        public string Serial
        {
            get
            {
                return this.serial;
            }

            set
            {
                this.serial = value;
            }
        }
        
        /// <summary>
        /// Gets or sets device model number.
        /// </summary>
        public string ModelNumber
        {
            get => this.modelNumber;
            set => this.modelNumber = value;
        }
        
        /// <summary>
        /// Gets or sets device firmware version.
        /// </summary>
        public string Firmware
        {
            get => this.firmware;
            set => this.firmware = value;
        }

        /// <summary>
        /// Gets or sets subnet mask for LAN1 (LAN8 in F-SERIES).
        /// </summary>
        public string SubnetMask
        {
            get => this.subnetMask;
            set => this.subnetMask = value;
        }

        /// <summary>
        /// Gets or sets default gateway for LAN1 (LAN8 in F-SERIES).
        /// </summary>
        public string DefaultGateway
        {
            get => this.defaultGateway;
            set => this.defaultGateway = value;
        }

        /// <summary>
        /// Gets or sets DNS server.
        /// </summary>
        public string DnsServer
        {
            get
            {
                return this.dnsServer;
            }

            set
            {
                this.dnsServer = value;
            }
        }

        /// <summary>
        /// Gets or sets domain name.
        /// </summary>
        public string DomainName
        {
            get
            {
                return this.domainName;
            }

            set
            {
                this.domainName = value;
            }
        }

        /// <summary>
        /// Gets or sets default icon ID.
        /// </summary>
        public string DefaultIcon
        {
            get
            {
                return this.defaultIcon;
            }

            set
            {
                this.defaultIcon = value;
            }
        }

        /// <summary>
        /// Gets or sets default capabilities.
        /// </summary>
        public DeviceCapabilities DefaultCapabilities
        {
            get => this.defaultCapabilities;
            set => this.defaultCapabilities = value;
        }

        /// <summary>
        /// Gets or sets a value indicating whether device is misconfigured.
        /// </summary>
        public bool IsMisconfigured
        {
            get => this.isMisconfigured;
            set => this.isMisconfigured = value;
        }

        /// <summary>
        /// Gets or sets optional URL for device identification.
        /// </summary>
        public string IdentificationUrl
        {
            get => this.identificationUrl;
            set => this.identificationUrl = value;
        }

        /// <summary>
        /// Gets or sets a value indicating whether device needs an authentication step before identification.
        /// </summary>
        public bool NeedAuthForIdentification
        {
            get => this.needAuthForIdentification;
            set => this.needAuthForIdentification = value;
        }

        /// <summary>
        /// Gets or sets a value indicating whether connectivity check shall be done explicitly by opening a TCP connection.
        /// <remarks>
        /// Should be used as exception since this will double time spent by NamerService on network operation
        /// to each device. Currently, only required for QX-revB based system and Ethernet-IP only devices.
        /// </remarks>
        /// </summary>
        public bool CheckConnectAvailability
        {
            get
            {
                return this.checkConnectAvailability;
            }

            set
            {
                this.checkConnectAvailability = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the device supports single user web page access.
        /// </summary>
        public bool IsSingleUserDevice
        {
            get => this.isSingleUserDevice;
            set => this.isSingleUserDevice = value;
        }

        /// <summary>
        /// Gets or sets web page features specified for this DeviceInfo.
        /// </summary>
        public WebFeatures WebFeatures
        {
            get
            {
                return this.webFeatures;
            }

            set
            {
                this.webFeatures = value;
            }
        }

        /// <summary>
        /// Gets or sets reason why device is misconfigured.
        /// </summary>
        public string MisconfiguredReason
        {
            get
            {
                return this.misconfiguredReason;
            }

            set
            {
                this.misconfiguredReason = value;
            }
        }

        /// <summary>
        /// Convert the device info dto to device info object from the Namer.
        /// </summary>
        /// <returns>Return converted object.</returns>
        public DeviceInfo ToDeviceInfo()
        {
            // Copies every property one to one into a new DeviceInfo, so the two types stay
            // independent instances while field values carry over. Id becomes UniqueIdentity, Host
            // becomes HostName, Ip becomes IPAddress, Mac becomes MacAddress and Serial becomes
            // SerialNumber. A property added to this class is not carried over unless it is also
            // assigned here.
            return new DeviceInfo
            {
                IsMisconfigured = this.IsMisconfigured,
                MisconfiguredReason = this.MisconfiguredReason,
                UniqueIdentity = this.Id,
                HostName = this.Host,
                IPAddress = this.Ip,
                DHCP = this.Dhcp,
                ModelNumber = this.ModelNumber,
                Firmware = this.Firmware,
                MacAddress = this.Mac,
                SerialNumber = this.Serial,
                SubnetMask = this.SubnetMask,
                DefaultGateway = this.DefaultGateway,
                DnsServer = this.DnsServer,
                DomainName = this.DomainName,                
                DefaultCapabilities = this.DefaultCapabilities,
                IdentificationUrl = this.IdentificationUrl,
                CheckConnectAvailability = this.CheckConnectAvailability,
                IsSingleUserDevice = this.IsSingleUserDevice,
                DefaultIcon = this.DefaultIcon,
                WebFeatures = this.WebFeatures,
                NeedAuthForIdentification = this.NeedAuthForIdentification,
            };
        }
    }
}
