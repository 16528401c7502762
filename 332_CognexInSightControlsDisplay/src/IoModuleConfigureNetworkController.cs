using System;
using System.Net;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Sensor;
using Cognex.Telvaren.Net.Implementation;

namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// The IO module's network dialog presenter: fills the view from the module's ethernet settings (Subject),
    /// shows the static address fields only without DHCP, and checks the entries as they change (OK only
    /// while all pass). The caller reads the entries back from the dialog.
    /// </summary>
    internal class IoModuleConfigureNetworkController : IDisposable
    {
        private IIoModuleConfigureNetworkView mView;
        private TelvarenEthernetSettings mSubject;

        public IoModuleConfigureNetworkController(IIoModuleConfigureNetworkView view)
        {
            mView = view;
        }

        public TelvarenEthernetSettings Subject
        {
            get { return mSubject; }
            set
            {
                mSubject = value;
                if (mSubject == null)
                    return;
                mView.HostName = mSubject.HostName;
                mView.IPAddress = ToAddress(mSubject.IpAddress);
                mView.SubnetMask = ToAddress(mSubject.SubMask);
                mView.DefaultGateway = ToAddress(mSubject.Gateway);
                mView.DnsServer = ToAddress(mSubject.PrimaryDNS);
                mView.DomainName = mSubject.DomainName;
                mView.DhcpChecked = mSubject.Dhcp;
                OnDhcpEnabledChanged(mSubject.Dhcp);
            }
        }

        private static IPAddress ToAddress(string text)
        {
            IPAddress address;
            return IPAddress.TryParse(text ?? string.Empty, out address) ? address : null;
        }

        public void OnDhcpEnabledChanged(bool enabled)
        {
            mView.StaticIpFieldsEnabled = !enabled;
            Validate();
        }

        public void OnHostNameChanged(string hostName)
        {
            Validate();
        }

        public void OnStaticDomainNameChanged(string domainName)
        {
            Validate();
        }

        public void OnStaticIPAddressChanged(IPAddress address)
        {
            Validate();
        }

        public void OnStaticSubnetMaskChanged(IPAddress mask)
        {
            Validate();
        }

        public void OnStaticDefaultGatewayChanged(IPAddress gateway)
        {
            Validate();
        }

        public void OnStaticDnsServerChanged(IPAddress dnsServer)
        {
            Validate();
        }

        /// <summary>The host name always; the static fields only without DHCP (gateway and DNS server may be empty).</summary>
        private void Validate()
        {
            mView.HostNameErrorInfo = SolmetorHost.IsValidHostName(mView.HostName, false) ? string.Empty : InSightDisplay.InvalidHostName;
            string error = string.Empty;
            string subnetError = string.Empty;
            string gatewayError = string.Empty;
            string dnsError = string.Empty;
            string domainError = string.Empty;
            if (!mView.DhcpChecked)
            {
                IPAddress ip = mView.IPAddress;
                IPAddress mask = mView.SubnetMask;
                if (ip == null)
                    error = InSightDisplay.IPAddressCannotBeBlankError;
                else if (mask == null)
                    subnetError = InSightDisplay.SubnetMaskCannotBeBlankError;
                else if (SolmetorHost.IsValidHostIPAddress(ip, mask, out error))
                    SolmetorHost.IsValidSubnetIPAddress(mask, ip, out subnetError);
                gatewayError = CheckOptionalAddress(mView.DefaultGateway, mask);
                dnsError = CheckOptionalAddress(mView.DnsServer, mask);
                if (!SolmetorHost.IsValidHostName(mView.DomainName ?? string.Empty, true))
                    domainError = InSightDisplay.DomainNameError;
            }
            mView.IPAddressErrorInfo = error ?? string.Empty;
            mView.SubnetMaskErrorInfo = subnetError ?? string.Empty;
            mView.DefaultGatewayErrorInfo = gatewayError;
            mView.DnsServerErrorInfo = dnsError;
            mView.DomainNameErrorInfo = domainError;
            mView.OKEnabled = string.IsNullOrEmpty(mView.HostNameErrorInfo) && string.IsNullOrEmpty(mView.IPAddressErrorInfo) &&
                string.IsNullOrEmpty(mView.SubnetMaskErrorInfo) && string.IsNullOrEmpty(mView.DefaultGatewayErrorInfo) &&
                string.IsNullOrEmpty(mView.DnsServerErrorInfo) && string.IsNullOrEmpty(mView.DomainNameErrorInfo);
        }

        private static string CheckOptionalAddress(IPAddress address, IPAddress mask)
        {
            string error = string.Empty;
            if (address != null && !address.Equals(IPAddress.Any) && mask != null)
                SolmetorHost.IsValidHostIPAddress(address, mask, out error);
            return error ?? string.Empty;
        }

        public void Dispose()
        {
            mSubject = null;
        }
    }
}
