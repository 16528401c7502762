using System;
using System.Linq;
using System.Net;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The network settings view's presenter: fills the view from the sensor's settings (Subject),
    /// checks the entries as they change (OKEnabled only while all pass) and writes them back into
    /// Subject in ApplyChanges. Any change of them takes a sensor restart.
    /// </summary>
    public class NetworkSettingsController
    {
        private readonly INetworkSettingsView mView;
        private SolmetorSettings mSubject;
        private bool mSensorIsAnEmulator;

        public NetworkSettingsController(INetworkSettingsView view)
        {
            mView = view;
        }

        public SolmetorSettings Subject
        {
            get { return mSubject; }
            set
            {
                mSubject = value;
                if (mSubject != null)
                    ReadSettings();
            }
        }

        /// <summary>An emulator runs on the PC, whose network it uses: nothing can be edited.</summary>
        public bool SensorIsAnEmulator
        {
            get { return mSensorIsAnEmulator; }
            set
            {
                mSensorIsAnEmulator = value;
                mView.EntireControlEnabled = !value;
            }
        }

        /// <summary>Whether the entries differ from the settings, so that writing them takes a restart.</summary>
        public bool SensorRestartRequired
        {
            get
            {
                if (mSubject == null)
                    return false;
                SolmetorNetworkSettings ns = mSubject.NetworkSettings;
                bool dhcp = mView.DhcpEnabled;
                return mView.HostName != ns.HostName || dhcp != ns.DhcpEnabled ||
                    (dhcp
                        ? mSubject.DhcpTimeoutSupported && mView.DhcpTimeout != ns.DhcpTimeout
                        : !Equals(mView.StaticIPAddress, ns.StaticIPAddress) || !Equals(mView.StaticSubnetMask, ns.StaticSubnetMask) ||
                          !Equals(mView.StaticDefaultGateway, ns.StaticDefaultGateway) || !Equals(mView.StaticDnsServer, ns.StaticDnsServer) ||
                          (mView.StaticDomainName ?? string.Empty) != (ns.StaticDomainName ?? string.Empty)) ||
                    mView.TelnetPort != ns.TelnetPort ||
                    (mSubject.EipWatchdogTimeoutActionSupported && mView.EipWatchdogTimeoutAction != ns.EipWatchdogTimeoutAction) ||
                    (mSubject.ProtocolServiceSupported && mView.ProtocolService != ns.ProtocolService) ||
                    (mSubject.ModbusSettingsSupported && mView.IsModbusSelected &&
                     (mView.ModbusMaxConnections != ns.ModbusSettings.MaxConnections || mView.ModbusIdleTimeout != ns.ModbusSettings.IdleTimeout)) ||
                    (mSubject.ForceNetworkLinkModeSupported && mView.LinkMode != null && mView.LinkMode.Mode != ns.LinkMode);
            }
        }

        private static string GetLinkModeText(SolmetorNetworkLinkModes mode)
        {
            switch (mode)
            {
                case SolmetorNetworkLinkModes.Force10Half: return InSightDisplay.NetworkSettings_Link_10Half;
                case SolmetorNetworkLinkModes.Force10Full: return InSightDisplay.NetworkSettings_Link_10Full;
                case SolmetorNetworkLinkModes.Force100Half: return InSightDisplay.NetworkSettings_Link_100Half;
                case SolmetorNetworkLinkModes.Force100Full: return InSightDisplay.NetworkSettings_Link_100Full;
                case SolmetorNetworkLinkModes.Force1000Full: return InSightDisplay.NetworkSettings_Link_1000Full;
                case SolmetorNetworkLinkModes.AutoNegotiation: return InSightDisplay.NetworkSettings_AutoNegotiate;
                default: return string.Empty;
            }
        }

        private void ReadSettings()
        {
            SolmetorNetworkSettings ns = mSubject.NetworkSettings;
            mView.HostName = ns.HostName;
            mView.DhcpEnabled = ns.DhcpEnabled;
            mView.StaticIPAddress = ns.StaticIPAddress;
            mView.StaticSubnetMask = ns.StaticSubnetMask;
            mView.StaticDefaultGateway = ns.StaticDefaultGateway;
            mView.StaticDnsServer = ns.StaticDnsServer;
            mView.StaticDomainName = ns.StaticDomainName;
            mView.DhcpIPAddress = ns.DhcpIPAddress;
            mView.DhcpSubnetMask = ns.DhcpSubnetMask;
            mView.DhcpDefaultGateway = ns.DhcpDefaultGateway;
            mView.DhcpDnsServer = ns.DhcpDnsServer;
            mView.DhcpDomainName = ns.DhcpDomainName;
            mView.DhcpTimeout = ns.DhcpTimeout;
            mView.TelnetPort = ns.TelnetPort;

            mView.EipWatchdogTimeoutVisible = mSubject.EipWatchdogTimeoutActionSupported;
            mView.EipWatchdogTimeoutAction = ns.EipWatchdogTimeoutAction;

            bool protocols = mSubject.ProtocolServiceSupported;
            mView.ProtocolServiceEnabled = protocols;
            if (protocols)
                mView.UpdateProtocolServices(mSubject.ProtocolServiceInfo);
            mView.ProtocolService = ns.ProtocolService;
            mView.IsRobotProtocolSupported = mSubject.RobotProtocolsSupported;

            // The bounds go in before the values, so that the values are not checked against stale limits.
            SolmetorModbusSettings modbus = ns.ModbusSettings;
            mView.ModbusMaxConnectionsMin = modbus.MaxConnectionsMin;
            mView.ModbusMaxConnectionsMax = modbus.MaxConnectionsMax;
            mView.ModbusMaxConnections = modbus.MaxConnections;
            mView.ModbusIdleTimeoutMin = modbus.IdleTimeoutMin;
            mView.ModbusIdleTimeoutMax = modbus.IdleTimeoutMax;
            mView.ModbusIdleTimeout = modbus.IdleTimeout;

            bool linkModes = mSubject.ForceNetworkLinkModeSupported;
            mView.LinkModeEnabled = linkModes;
            mView.CurrentLinkModeVisible = linkModes;
            if (linkModes)
            {
                NetworkSettingsLinkModeOption[] options = ns.SupportedLinkModes
                    .Select(mode => new NetworkSettingsLinkModeOption(mode, GetLinkModeText(mode))).ToArray();
                mView.SetLinkModeOptions(options, options.FirstOrDefault(o => o.Mode == ns.LinkMode));
                mView.CurrentLinkMode = GetLinkModeText(ns.CurrentLinkMode);
            }
            OnSettingsChanged();
        }

        /// <summary>The view calls this on every edit: enables what the choices allow and checks the entries.</summary>
        public void OnSettingsChanged()
        {
            bool dhcp = mView.DhcpEnabled;
            mView.DhcpSettingsVisible = dhcp;
            mView.DhcpTimeoutEnabled = dhcp && mSubject.DhcpTimeoutSupported;
            mView.EipWatchdogTimeoutActionEnabled = (mView.ProtocolService & SolmetorProtocolServices.EipService) != 0;
            mView.ModbusSettingsEnabled = mSubject.ModbusSettingsSupported && mView.IsModbusSelected;
            mView.TelnetPortEnabled = true;
            NetworkSettingsLinkModeOption linkMode = mView.LinkMode;
            mView.LinkModeWarning = linkMode != null && linkMode.Mode != SolmetorNetworkLinkModes.AutoNegotiation
                ? InSightDisplay.NetworkSettings_LinkModeWarning : string.Empty;

            mView.HostNameErrorInfo = SolmetorHost.IsValidHostName(mView.HostName, false) ? string.Empty : InSightDisplay.InvalidHostName;
            string error = string.Empty;
            string subnetError = string.Empty;
            string gatewayError = string.Empty;
            string dnsError = string.Empty;
            string domainError = string.Empty;
            if (!dhcp)
            {
                IPAddress ip = mView.StaticIPAddress;
                IPAddress mask = mView.StaticSubnetMask;
                if (ip == null)
                    error = InSightDisplay.IPAddressCannotBeBlankError;
                else if (mask == null)
                    subnetError = InSightDisplay.SubnetMaskCannotBeBlankError;
                else if (SolmetorHost.IsValidHostIPAddress(ip, mask, out error))
                    SolmetorHost.IsValidSubnetIPAddress(mask, ip, out subnetError);
                gatewayError = CheckOptionalAddress(mView.StaticDefaultGateway, mask);
                dnsError = CheckOptionalAddress(mView.StaticDnsServer, mask);
                string domain = mView.StaticDomainName ?? string.Empty;
                if (!SolmetorHost.IsValidHostName(domain, true))
                    domainError = InSightDisplay.DomainNameError;
            }
            mView.StaticIPAddressErrorInfo = error ?? string.Empty;
            mView.StaticSubnetMaskErrorInfo = subnetError ?? string.Empty;
            mView.StaticDefaultGatewayErrorInfo = gatewayError;
            mView.StaticDnsServerErrorInfo = dnsError;
            mView.StaticDomainNameErrorInfo = domainError;
            mView.TelnetPortErrorInfo = IsValidTelnetPort(mView.TelnetPort) ? string.Empty : InSightDisplay.TelnetPortError;

            mView.OKEnabled = !mSensorIsAnEmulator &&
                string.IsNullOrEmpty(mView.HostNameErrorInfo) && string.IsNullOrEmpty(mView.StaticIPAddressErrorInfo) &&
                string.IsNullOrEmpty(mView.StaticSubnetMaskErrorInfo) && string.IsNullOrEmpty(mView.StaticDefaultGatewayErrorInfo) &&
                string.IsNullOrEmpty(mView.StaticDnsServerErrorInfo) && string.IsNullOrEmpty(mView.StaticDomainNameErrorInfo) &&
                string.IsNullOrEmpty(mView.TelnetPortErrorInfo);
        }

        /// <summary>A gateway or DNS server may be left empty (or 0.0.0.0); else it must be a host address.</summary>
        private static string CheckOptionalAddress(IPAddress address, IPAddress mask)
        {
            string error = string.Empty;
            if (address != null && !address.Equals(IPAddress.Any) && mask != null)
                SolmetorHost.IsValidHostIPAddress(address, mask, out error);
            return error ?? string.Empty;
        }

        /// <summary>The ports SolmetorNetworkSettings.TelnetPort refuses (its own FTP port aside).</summary>
        private bool IsValidTelnetPort(int port)
        {
            int[] reserved = { 80, 502, 1069, 1070, 1212, 44818, 50000 };
            return port >= 1 && port <= ushort.MaxValue && !reserved.Contains(port) &&
                port != mSubject.NetworkSettings.FtpSettings.LocalPort;
        }

        /// <summary>Writes the view's entries into Subject; a new host name needs the change manager's authorization.</summary>
        public void ApplyChanges()
        {
            SolmetorNetworkSettings ns = mSubject.NetworkSettings;
            string hostName = mView.HostName;
            if (hostName != ns.HostName && (mView.HostNameChangeManager == null || mView.HostNameChangeManager.AuthorizeChange(hostName)))
                ns.HostName = hostName;
            ns.DhcpEnabled = mView.DhcpEnabled;
            if (ns.DhcpEnabled)
            {
                if (mSubject.DhcpTimeoutSupported)
                    ns.DhcpTimeout = mView.DhcpTimeout;
            }
            else
            {
                ns.StaticIPAddress = mView.StaticIPAddress;
                ns.StaticSubnetMask = mView.StaticSubnetMask;
                ns.StaticDefaultGateway = mView.StaticDefaultGateway;
                ns.StaticDnsServer = mView.StaticDnsServer;
                ns.StaticDomainName = mView.StaticDomainName;
            }
            ns.TelnetPort = mView.TelnetPort;
            if (mSubject.EipWatchdogTimeoutActionSupported)
                ns.EipWatchdogTimeoutAction = mView.EipWatchdogTimeoutAction;
            if (mSubject.ProtocolServiceSupported)
                ns.SetProtocolService(mView.ProtocolService, mSubject.ProtocolServiceInfo);
            if (mSubject.ModbusSettingsSupported && mView.IsModbusSelected)
            {
                ns.ModbusSettings.MaxConnections = mView.ModbusMaxConnections;
                ns.ModbusSettings.IdleTimeout = mView.ModbusIdleTimeout;
            }
            if (mSubject.ForceNetworkLinkModeSupported && mView.LinkMode != null)
                ns.LinkMode = mView.LinkMode.Mode;

        }
    }
}
