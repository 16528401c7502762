namespace Cognex.CogNamerProvider.Common
{
    /// <summary>
    /// The "set-network-settings" command's parameters: the device (from NetworkRequestBase) and its new settings.
    /// </summary>
    public class NetworkSettingsUpdateRequest : NetworkRequestBase
    {
        public bool DHCP { get; set; }
        public string SubnetMask { get; set; }
        public string DefaultGateway { get; set; }
        public string DnsServer { get; set; }
        public string DomainName { get; set; }
    }
}
