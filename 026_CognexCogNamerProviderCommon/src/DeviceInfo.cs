/*
 * Describes one device as a flat record of settable properties: its identity, network settings,
 * model and firmware, a misconfiguration flag with its reason, and nested DeviceCapabilities and
 * WebFeatures objects.
 */
namespace Cognex.CogNamerProvider.Common
{
    public class DeviceInfo
    {
        public string UniqueIdentity { get; set; }
        public string HostName { get; set; }
        /// <summary>
        /// Network values such as this address, the mask, gateway and DNS server are plain strings,
        /// and no format is checked here.
        /// </summary>
        public string IPAddress { get; set; }
        public bool DHCP { get; set; }
        public string ModelNumber { get; set; }
        public string Firmware { get; set; }
        public string MacAddress { get; set; }
        public string SerialNumber { get; set; }
        public string SubnetMask { get; set; }
        public string DefaultGateway { get; set; }
        public string DnsServer { get; set; }
        public string DomainName { get; set; }
        public bool IsMisconfigured { get; set; }
        /// <summary>
        /// Meant to be read with IsMisconfigured, but nothing here ties the two together, so a
        /// reason can be set while the flag is false.
        /// </summary>
        public string MisconfiguredReason { get; set; }
        public DeviceCapabilities DefaultCapabilities { get; set; }
        public string IdentificationUrl { get; set; }
        public bool CheckConnectAvailability { get; set; }
        public bool IsSingleUserDevice { get; set; }
        public string DefaultIcon { get; set; }
        public WebFeatures WebFeatures { get; set; }
        public bool NeedAuthForIdentification { get; set; }
    }
}
