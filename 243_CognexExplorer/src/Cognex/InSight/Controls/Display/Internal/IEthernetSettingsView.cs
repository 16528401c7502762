using System;
using System.Diagnostics.CodeAnalysis;
using System.Net;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The main display view portion pertaining to running the device's Ethernet settings dialog.
    /// </summary>
    internal interface IEthernetSettingsView
    {
        /// <summary>
        /// The device currently selected in the UI.
        /// </summary>
        Cognex.Telvaren.ComponentModel.ITelvarenSystemInformation SelectedDevice { get; }


        /// <summary>
        /// Are the Static IP fields enabled?
        /// </summary>
        Boolean StaticIpFieldsEnabled { get; set; }

        /// <summary>
        /// Is the Static IP or DHCP list control enabled?
        /// </summary>
        Boolean IPAddressEnabled { get; set; }


        /// <summary>
        /// Is the IP behavior DHCP-based?
        /// </summary>
        Boolean DhcpChecked { get; set; }

        /// <summary>
        /// The IP address field content.
        /// </summary>
        IPAddress IPAddress { get; set; }


        /// <summary>
        /// Error Tooltip for Host name field.
        /// </summary>
        String HostNameErrorInfo { get; set; }

        /// <summary>
        /// Error Tooltip for IP Address field.
        /// </summary>
        String IPAddressErrorInfo { get; set; }

        /// <summary>
        /// Error Tooltip for Subnet Mask field.
        /// </summary>
        String SubnetMaskErrorInfo { get; set; }

        /// <summary>
        /// Error Tooltip for Default Gateway field.
        /// </summary>
        String DefaultGatewayErrorInfo { get; set; }

        /// <summary>
        /// Error Tooltip for DNS Server field.
        /// </summary>
        String DnsServerErrorInfo { get; set; }

        /// <summary>
        /// Error Tooltip for Domain Name field.
        /// </summary>
        String DomainNameErrorInfo { get; set; }

        /// <summary>
        /// The host name field content.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Host", Justification = "Established ICVC public declaration.")]
        String HostName { get; set; }

        /// <summary>
        /// The subnet mask field content.
        /// </summary>
        IPAddress SubnetMask { get; set; }

        /// <summary>
        /// The default gateway field content.
        /// </summary>
        IPAddress DefaultGateway { get; set; }

        /// <summary>
        /// The DNS server field content.
        /// </summary>
        IPAddress DnsServer { get; set; }

        /// <summary>
        /// The domain name field content.
        /// </summary>
        String DomainName { get; set; }
    }
}
