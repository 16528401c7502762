/*
 * View for an I/O module's network settings: host name, DHCP choice and timeout, and the static IP
 * address, subnet mask, gateway, DNS server and domain. Each field has a paired error-info string.
 * The presenter controls whether the static fields are enabled and whether OK is available.
 */
using System.Net;

namespace Cognex.InSight.Controls.Display
{
    interface IIoModuleConfigureNetworkView
    {
        bool StaticIpFieldsEnabled { get; set; }
        string HostName { get; set; }
        bool DhcpChecked { get; set; }
        IPAddress IPAddress { get; set; }
        IPAddress SubnetMask { get; set; }
        IPAddress DefaultGateway { get; set; }
        IPAddress DnsServer { get; set; }
        string DomainName { get; set; }
        string HostNameErrorInfo { get; set; }
        string IPAddressErrorInfo { get; set; }
        string SubnetMaskErrorInfo { get; set; }
        string DefaultGatewayErrorInfo { get; set; }
        string DnsServerErrorInfo { get; set; }
        string DomainNameErrorInfo { get; set; }
        /// <summary>
        /// If set to false, the ok button should be disabled.
        /// </summary>
        bool OKEnabled { set; }
        int DhcpTimeout { get; set; }
    }
}
