namespace Cognex.CogNamerProvider.Common
{
    /// <summary>
    /// The network settings of the PC's adapter that a device was found through, or the reason there are none.
    /// </summary>
    public class PcNetworkSettings
    {
        public string Error { get; set; }
        public bool DhcpEnabled { get; set; }
        public string IPAddress { get; set; }
        public string SubnetMask { get; set; }
        public string DefaultGateway { get; set; }
        public string DnsServer { get; set; }
        public string DomainName { get; set; }
    }
}
