/*
 * Validates the Ethernet settings a user edits for a selected device and pushes field values,
 * enablement and error text to an IEthernetSettingsView. Each On...Changed handler validates one
 * field, sets its m_Valid flag and calls UpdateAllControlDataValid, which recomputes the combined
 * flag and calls the OnAllControlDataValidChanged hook only when that flag flips. A changed IP
 * address or host name also starts a background checker that pings or resolves the new value; at
 * most one checker runs and one waits, and each completion handler reports a duplicate only if the
 * view still shows the checked value, then starts the waiting checker. PC-side subnet, gateway,
 * DNS and domain come from the local network interface whose address matches the device's
 * LocalInterface, and that interface is cached between calls.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Net.Implementation;
using Cognex.Explorer;
using Cognex.InSight.Sensor;
using System.Net.NetworkInformation;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal class EthernetSettingsController
    {
        /// <summary>
        /// Base for the background lookups: subclasses set _duplicateDetected in DoTask and assign
        /// Result = this only when not aborted, so a completion handler can treat a null Result as
        /// an aborted check.
        /// </summary>
        private abstract class DeviceInfoChecker : TelvarenAsyncMethodBackgroundThread
        {
            protected bool _duplicateDetected;

            protected DeviceInfoChecker()
                : base(null)
            {
            }

            /// <summary>
            /// Meaningful only once DoTask has finished; true means the checked value answered on
            /// the network.
            /// </summary>
            public bool DuplicateDetected
            {
                get { return _duplicateDetected; }
            }
        }

        /// <summary>
        /// Detects whether some host already answers at a proposed IP address.
        /// </summary>
        private class DeviceIPChecker : DeviceInfoChecker
        {
            private readonly IPAddress _ip;

            public DeviceIPChecker(IPAddress ip)
            {
                _ip = ip;
            }

            public IPAddress IPAddress
            {
                get { return _ip; }
            }

            protected override void DoTask(object state)
            {
                // Each run starts as no duplicate, and only a successful reply turns the flag on.
                _duplicateDetected = false;
                // Up to three pings, stopping early only on abort; a success does not end the
                // loop, so one reply out of three is enough to flag a duplicate.
                for (int i = 0; i < 3 && !AbortRequested; i++)
                {
                    using (Ping ping = new Ping())
                    {
                        // A TTL of 1 keeps the echo request from crossing a router, so only hosts
                        // on the local segment can answer; fragmentation is allowed.
                        PingOptions options = new PingOptions(1, false);
                        // A 100 ms timeout with an empty payload, so the check takes roughly 300
                        // ms when nothing answers.
                        PingReply reply = ping.Send(_ip, 100, new byte[0], options);
                        if (reply.Status == IPStatus.Success) //Ping succeeded
                        {
                            _duplicateDetected = true;
                        }
                    }
                }
                // An aborted run leaves Result null, which OnDeviceIPCheckCompleted treats as no
                // finding.
                if (!AbortRequested)
                {
                    Result = this;
                }
            }
        }

        /// <summary>
        /// Detects whether a proposed host name already resolves, either through the device naming
        /// listener or through DNS.
        /// </summary>
        private class DeviceHostNameChecker : DeviceInfoChecker
        {
            private readonly string _hostName;

            public DeviceHostNameChecker(string hostName)
            {
                _hostName = hostName;
            }

            public string HostName
            {
                get { return _hostName; }
            }

            protected override void DoTask(object state)
            {
                // Stays null unless one lookup returns an entry; any non-null value counts as a
                // duplicate.
                object dnsResult = null;
                try
                {
                    // Both lookups start at once: the device resolver runs asynchronously through
                    // the delegate's BeginInvoke, and DNS runs through BeginGetHostEntry.
                    ResolveDelegate deviceResolver = new ResolveDelegate(TelvarenCogNamerListener.ResolveDevice);
                    IAsyncResult deviceResolverResult = deviceResolver.BeginInvoke(_hostName, null, null);
                    IAsyncResult dnsResolverResult = Dns.BeginGetHostEntry(_hostName, null, null);

                    // Polls the two pending lookups in turn with 100 ms waits, so an abort is
                    // noticed within about 200 ms. A lookup's handle is set to null once it has
                    // finished, and the loop ends when both are done or when either has produced a
                    // result.
                    while (!AbortRequested && (dnsResolverResult != null || deviceResolverResult != null))
                    {
                        if (dnsResolverResult != null)
                        {
                            if (dnsResolverResult.AsyncWaitHandle.WaitOne(100, false))
                            {
                                try
                                {
                                    // EndGetHostEntry rethrows a failed lookup as a
                                    // SocketException; it is caught here so the device lookup can
                                    // still decide the outcome.
                                    dnsResult = Dns.EndGetHostEntry(dnsResolverResult);
                                }
                                catch (SocketException)
                                {
                                    // Not known to DNS, the device lookup is still awaited
                                }
                                dnsResolverResult = null;
                                if (dnsResult != null) break;
                            }
                        }

                        // Abort is checked again between the two waits, so an abort during the DNS
                        // wait skips the second wait.
                        if (deviceResolverResult != null && !AbortRequested)
                        {
                            if (deviceResolverResult.AsyncWaitHandle.WaitOne(100, false))
                            {
                                // A null return from the device resolver means not found, and the
                                // loop keeps waiting for DNS if that lookup is still pending.
                                dnsResult = deviceResolver.EndInvoke(deviceResolverResult);
                                deviceResolverResult = null;
                                if (dnsResult != null) break;
                            }
                        }
                    }
                }
                catch (SocketException)
                {
                    // Do nothing, dnsResult will be null
                }
                // A name that resolves by either route is reported as possibly in use.
                if (dnsResult != null)
                    _duplicateDetected = true;
                // As in the IP checker, an aborted run publishes no Result.
                if (!AbortRequested)
                {
                    Result = this;
                }
            }

            /// <summary>
            /// Matches the signature of TelvarenCogNamerListener.ResolveDevice so that method can
            /// be invoked asynchronously.
            /// </summary>
            private delegate TelvarenCogNamerDevice ResolveDelegate(string hostname);
        }

        /// <summary>
        /// The last combined validity that was reported; it is compared against AllControlDataValid
        /// so the change hook fires only on a transition.
        /// </summary>
        protected bool m_AllControlDataValid;
        private readonly IEthernetSettingsView _View;
        /// <summary>
        /// The checker now running, or null when idle; together with the queued slot this allows
        /// one running check and one pending check.
        /// </summary>
        private DeviceInfoChecker _CurrentDeviceInfoChecker;
        /// <summary>
        /// A single pending slot: a newer request overwrites an older one that has not started yet.
        /// </summary>
        private DeviceInfoChecker _QueuedDeviceInfoChecker;
        /// <summary>
        /// Caches the PC network interface matched to a LocalInterface address, kept with its
        /// unicast entry in _localInterfaceIP and rescanned only when that address changes.
        /// </summary>
        private NetworkInterface _localInterface;
        private UnicastIPAddressInformation _localInterfaceIP;
        /// <summary>
        /// Every field flag starts valid, so a blank form counts as valid until a handler has run
        /// for that field.
        /// </summary>
        protected bool m_ValidIPAddress = true;
        protected bool m_ValidSubnetMask = true;
        protected bool m_ValidDefaultGateway = true;
        protected bool m_ValidDnsServer = true;
        protected bool m_ValidDomainName = true;
        protected bool m_ValidHostName = true;

        internal EthernetSettingsController(IEthernetSettingsView view)
        {
            _View = view;
        }

        /// <summary>
        /// Starts with DHCP off and the static fields disabled; UpdateFields sets the real state
        /// once a device is known.
        /// </summary>
        public virtual void Init()
        {
            _View.DhcpChecked = false;
            _View.StaticIpFieldsEnabled = false;
        }

        /// <summary>
        /// Copies a device's stored settings into the view; IPAddress.Parse throws if any stored
        /// address string is malformed.
        /// </summary>
        public void UpdateFields(TelvarenEthernetSettings device)
        {
            _View.DhcpChecked = device.Dhcp;
            _View.IPAddressEnabled = !device.Dhcp;
            _View.StaticIpFieldsEnabled = !device.Dhcp;
            _View.IPAddress = IPAddress.Parse(device.IpAddress);
            _View.SubnetMask = IPAddress.Any.Equals(IPAddress.Parse(device.SubMask)) ? null : IPAddress.Parse(device.SubMask);
            _View.DefaultGateway = IPAddress.Any.Equals(IPAddress.Parse(device.Gateway)) ? null : IPAddress.Parse(device.Gateway);
            _View.DnsServer = IPAddress.Any.Equals(IPAddress.Parse(device.PrimaryDNS)) ? null : IPAddress.Parse(device.PrimaryDNS);
            _View.DomainName = device.DomainName;
            _View.HostName = device.HostName;
        }

        public void CopyPcNetworkSettings()
        {
            // IPAddress.Any means not found; GetNetworkInterfaceSettings overwrites only what it
            // finds, and the Any checks below turn the rest into blanks.
            IPAddress subnetMask = IPAddress.Any;
            IPAddress defaultGateway = IPAddress.Any;
            IPAddress dnsServer = IPAddress.Any;
            string domainName = String.Empty;

            TelvarenEthernetSettings device = SelectedDeviceEthernetSettings;
            if (device != null)
            {
                IPAddress ipAddress = null;

                // Without a LocalInterface nothing is looked up: the IP field is left as it is,
                // and subnet, gateway and DNS are cleared.
                if (device.LocalInterface != null)
                {
                    ipAddress = device.LocalInterface;
                    GetNetworkInterfaceSettings(device.LocalInterface, ref subnetMask, ref defaultGateway, ref dnsServer, ref domainName);
                }

                if (subnetMask.Equals(IPAddress.Any)) subnetMask = null;
                if (defaultGateway.Equals(IPAddress.Any)) defaultGateway = null;
                if (dnsServer.Equals(IPAddress.Any)) dnsServer = null;

                if (ipAddress != null && subnetMask != null)
                {
                    // Masking the two uint values works byte for byte, so the byte order
                    // BitConverter uses does not change the resulting address.
                    uint ipVal = BitConverter.ToUInt32(ipAddress.GetAddressBytes(), 0);
                    uint subnetVal = BitConverter.ToUInt32(subnetMask.GetAddressBytes(), 0);

                    uint network = ipVal & subnetVal;
                    _View.IPAddress = new IPAddress(BitConverter.GetBytes(network));
                }

                _View.SubnetMask = subnetMask;
                _View.DefaultGateway = defaultGateway;
                _View.DnsServer = dnsServer;
                // The domain is the empty string when no interface was found.
                _View.DomainName = domainName;
            }
        }

        /// <summary>
        /// Fills the ref arguments with the subnet mask, the first IPv4 gateway, the first IPv4 DNS
        /// server and the machine domain of the local interface that owns interfaceIP. When no
        /// interface owns the address, only the subnet is set, guessed from the first octet;
        /// gateway, DNS and domain keep whatever the caller passed.
        /// </summary>
        protected void GetNetworkInterfaceSettings(IPAddress interfaceIP, ref IPAddress subnet, ref IPAddress gateway, ref IPAddress dns, ref string domain)
        {
            if (interfaceIP != null)
            {
                // Reuses the cached interface while the address is unchanged, which avoids
                // scanning every adapter on each call.
                if (_localInterfaceIP == null || !_localInterfaceIP.Address.Equals(interfaceIP))
                {
                    // Cleared before scanning, so an address owned by no interface leaves the
                    // cache empty and the guess branch runs.
                    _localInterface = null;
                    _localInterfaceIP = null;
                    foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
                    {
                        foreach (UnicastIPAddressInformation unicastAddress in networkInterface.GetIPProperties().UnicastAddresses)
                        {
                            if (unicastAddress.Address.Equals(interfaceIP))
                            {
                                _localInterface = networkInterface;
                                _localInterfaceIP = unicastAddress;
                                break;
                            }
                        }
                    }
                }
            }
            if (_localInterface != null)
            {
                IPInterfaceProperties adapterProperties = _localInterface.GetIPProperties();
                // The mask comes from the matched unicast entry, not from the interface as a
                // whole.
                subnet = _localInterfaceIP.IPv4Mask;
                // Only the first IPv4 gateway is used; IPv6 entries are skipped, and the DNS loop
                // below works the same way.
                foreach (GatewayIPAddressInformation item in adapterProperties.GatewayAddresses)
                {
                    if (item.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        gateway = item.Address;
                        break;
                    }
                }
                foreach (IPAddress dnsAddress in adapterProperties.DnsAddresses)
                {
                    if (dnsAddress.AddressFamily == AddressFamily.InterNetwork)
                    {
                        dns = dnsAddress;
                        break;
                    }
                }
                // The domain is the machine-wide DNS domain, not one specific to this interface.
                IPGlobalProperties globalProperties = IPGlobalProperties.GetIPGlobalProperties();
                domain = globalProperties.DomainName;
            }
            else
            {
                switch (interfaceIP.GetAddressBytes()[0])  //Try to guess subnet from IP address class
                {
                    case 0x00:
                    case 0x01:
                    case 0x02:
                    case 0x03:
                    case 0x04:
                    case 0x05:
                    case 0x06:
                    case 0x07:
                    case 0x08:
                    case 0x09:
                    case 0x0a:
                    case 0x0b:
                    case 0x0c:
                    case 0x0d:
                    case 0x0e:
                    case 0x0f:
                    case 0x10:
                    case 0x11:
                    case 0x12:
                    case 0x13:
                    case 0x14:
                    case 0x15:
                    case 0x16:
                    case 0x17:
                    case 0x18:
                    case 0x19:
                    case 0x1a:
                    case 0x1b:
                    case 0x1c:
                    case 0x1d:
                    case 0x1e:
                    case 0x1f:
                    case 0x20:
                    case 0x21:
                    case 0x22:
                    case 0x23:
                    case 0x24:
                    case 0x25:
                    case 0x26:
                    case 0x27:
                    case 0x28:
                    case 0x29:
                    case 0x2a:
                    case 0x2b:
                    case 0x2c:
                    case 0x2d:
                    case 0x2e:
                    case 0x2f:
                    case 0x30:
                    case 0x31:
                    case 0x32:
                    case 0x33:
                    case 0x34:
                    case 0x35:
                    case 0x36:
                    case 0x37:
                    case 0x38:
                    case 0x39:
                    case 0x3a:
                    case 0x3b:
                    case 0x3c:
                    case 0x3d:
                    case 0x3e:
                    case 0x3f:
                    case 0x40:
                    case 0x41:
                    case 0x42:
                    case 0x43:
                    case 0x44:
                    case 0x45:
                    case 0x46:
                    case 0x47:
                    case 0x48:
                    case 0x49:
                    case 0x4a:
                    case 0x4b:
                    case 0x4c:
                    case 0x4d:
                    case 0x4e:
                    case 0x4f:
                    case 0x50:
                    case 0x51:
                    case 0x52:
                    case 0x53:
                    case 0x54:
                    case 0x55:
                    case 0x56:
                    case 0x57:
                    case 0x58:
                    case 0x59:
                    case 0x5a:
                    case 0x5b:
                    case 0x5c:
                    case 0x5d:
                    case 0x5e:
                    case 0x5f:
                    case 0x60:
                    case 0x61:
                    case 0x62:
                    case 0x63:
                    case 0x64:
                    case 0x65:
                    case 0x66:
                    case 0x67:
                    case 0x68:
                    case 0x69:
                    case 0x6a:
                    case 0x6b:
                    case 0x6c:
                    case 0x6d:
                    case 0x6e:
                    case 0x6f:
                    case 0x70:
                    case 0x71:
                    case 0x72:
                    case 0x73:
                    case 0x74:
                    case 0x75:
                    case 0x76:
                    case 0x77:
                    case 0x78:
                    case 0x79:
                    case 0x7a:
                    case 0x7b:
                    case 0x7c:
                    case 0x7d:
                    case 0x7e:
                    case 0x7f:
                        subnet = new IPAddress(new byte[] { 0xff, 0x00, 0x00, 0x00 });
                        break;
                    case 0x80:
                    case 0x81:
                    case 0x82:
                    case 0x83:
                    case 0x84:
                    case 0x85:
                    case 0x86:
                    case 0x87:
                    case 0x88:
                    case 0x89:
                    case 0x8a:
                    case 0x8b:
                    case 0x8c:
                    case 0x8d:
                    case 0x8e:
                    case 0x8f:
                    case 0x90:
                    case 0x91:
                    case 0x92:
                    case 0x93:
                    case 0x94:
                    case 0x95:
                    case 0x96:
                    case 0x97:
                    case 0x98:
                    case 0x99:
                    case 0x9a:
                    case 0x9b:
                    case 0x9c:
                    case 0x9d:
                    case 0x9e:
                    case 0x9f:
                    case 0xa0:
                    case 0xa1:
                    case 0xa2:
                    case 0xa3:
                    case 0xa4:
                    case 0xa5:
                    case 0xa6:
                    case 0xa7:
                    case 0xa8:
                    case 0xa9:
                    case 0xaa:
                    case 0xab:
                    case 0xac:
                    case 0xad:
                    case 0xae:
                    case 0xaf:
                    case 0xb0:
                    case 0xb1:
                    case 0xb2:
                    case 0xb3:
                    case 0xb4:
                    case 0xb5:
                    case 0xb6:
                    case 0xb7:
                    case 0xb8:
                    case 0xb9:
                    case 0xba:
                    case 0xbb:
                    case 0xbc:
                    case 0xbd:
                    case 0xbe:
                    case 0xbf:
                        subnet = new IPAddress(new byte[] { 0xff, 0xff, 0x00, 0x00 });
                        break;
                    case 0xc0:
                    case 0xc1:
                    case 0xc2:
                    case 0xc3:
                    case 0xc4:
                    case 0xc5:
                    case 0xc6:
                    case 0xc7:
                    case 0xc8:
                    case 0xc9:
                    case 0xca:
                    case 0xcb:
                    case 0xcc:
                    case 0xcd:
                    case 0xce:
                    case 0xcf:
                    case 0xd0:
                    case 0xd1:
                    case 0xd2:
                    case 0xd3:
                    case 0xd4:
                    case 0xd5:
                    case 0xd6:
                    case 0xd7:
                    case 0xd8:
                    case 0xd9:
                    case 0xda:
                    case 0xdb:
                    case 0xdc:
                    case 0xdd:
                    case 0xde:
                    case 0xdf:
                        subnet = new IPAddress(new byte[] { 0xff, 0xff, 0xff, 0x00 });
                        break;
                    // No guess is made for first octets of 0xE0 and above, so the caller's value
                    // stays; every caller here passes IPAddress.Any.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Null when no device is selected or when its connection settings are not Ethernet
        /// settings.
        /// </summary>
        protected TelvarenEthernetSettings SelectedDeviceEthernetSettings
        {
            get
            {
                var device = _View.SelectedDevice;
                return ((device != null) ? device.ConnectionSettings as TelvarenEthernetSettings : null);
            }
        }

        /// <summary>
        /// Turning DHCP on clears the static-field errors, because those fields no longer count.
        /// Turning it off revalidates the current IP, gateway, DNS and domain values so their error
        /// text matches what is shown. The host name keeps its error either way, because it is
        /// validated in both modes.
        /// </summary>
        public void OnDhcpEnabledChanged(bool isChecked)
        {
            _View.StaticIpFieldsEnabled = !isChecked;
            _View.IPAddressEnabled = !isChecked;

            if (isChecked)
            {
                _View.SubnetMaskErrorInfo = String.Empty;
                _View.IPAddressErrorInfo = String.Empty;
                _View.DefaultGatewayErrorInfo = String.Empty;
                _View.DnsServerErrorInfo = String.Empty;
                _View.DomainNameErrorInfo = String.Empty;
            }
            else
            {
                OnStaticIPAddressChanged(_View.IPAddress);
                OnStaticDefaultGatewayChanged(_View.DefaultGateway);
                OnStaticDnsServerChanged(_View.DnsServer);
                OnStaticDomainNameChanged(_View.DomainName);
            }

            UpdateAllControlDataValid();
        }

        /// <summary>
        /// The host name is checked whatever the DHCP state; a duplicate found later only changes
        /// the error text and never clears m_ValidHostName.
        /// </summary>
        public virtual void OnHostNameChanged(string hostName)
        {
            if (SolmetorHost.IsValidSensorName(hostName, false))
            {
                _View.HostNameErrorInfo = "";
                m_ValidHostName = true;
            }
            else
            {
                _View.HostNameErrorInfo = Cognex.Explorer.Resources.Explorer.HostNameError;
                m_ValidHostName = false;
            }

            UpdateAllControlDataValid();

            // The network check runs only for a well-formed name that differs, ignoring case, from
            // the device's current name, so keeping the device's own name is never flagged.
            if (m_ValidHostName && hostName != null && SelectedDeviceEthernetSettings != null
                && !hostName.Equals(SelectedDeviceEthernetSettings.HostName, StringComparison.InvariantCultureIgnoreCase))
            {
                DeviceHostNameChecker infoChecker = new DeviceHostNameChecker(hostName);
                infoChecker.Completed += OnDeviceHostNameCheckCompleted;
                QueueDeviceInfoChecker(infoChecker);
            }
        }
        /// <summary>
        /// Validation and the duplicate ping run only while the IP field is enabled, that is, in
        /// static mode.
        /// </summary>
        public virtual void OnStaticIPAddressChanged(IPAddress ipAddr)
        {
            if (_View.IPAddressEnabled)
            {
                ValidateIPAddress(ipAddr, _View.SubnetMask);
            }

            // Compared as text against the stored address, so the device's current address is not
            // pinged back at itself.
            if (_View.IPAddressEnabled && m_ValidIPAddress && ipAddr != null && SelectedDeviceEthernetSettings != null
                && !ipAddr.ToString().Equals(SelectedDeviceEthernetSettings.IpAddress))
            {
                DeviceIPChecker ipChecker = new DeviceIPChecker(ipAddr);
                ipChecker.Completed += OnDeviceIPCheckCompleted;
                QueueDeviceInfoChecker(ipChecker);
            }
        }

        /// <summary>
        /// Starts the checker at once when idle. Otherwise the checker takes the single pending
        /// slot, and if it is the same kind as the running one, the running one is aborted because
        /// its value has already been superseded. A running check of the other kind is left to
        /// finish.
        /// </summary>
        private void QueueDeviceInfoChecker(DeviceInfoChecker infoChecker)
        {
            // If no tasks are in process or queued already, run this one.
            if (_CurrentDeviceInfoChecker == null)
            {
                _CurrentDeviceInfoChecker = infoChecker;
                _CurrentDeviceInfoChecker.Start();
            }
            else // Add this one to the end of the queue
            {
                _QueuedDeviceInfoChecker = infoChecker;

                if (infoChecker.GetType() == _CurrentDeviceInfoChecker.GetType())
                {
                    // Abort ongoing.. user is continuing to type text that they intend to be in the current control
                    _CurrentDeviceInfoChecker.Abort();
                }
            }
        }
        /// <summary>
        /// Called from both completion handlers: it disposes the finished checker and starts the
        /// pending one, so checks run strictly one after another.
        /// </summary>
        private void DequeueDeviceInfoChecker()
        {
            if (_CurrentDeviceInfoChecker != null)
            {
                ((IDisposable)_CurrentDeviceInfoChecker).Dispose();
                _CurrentDeviceInfoChecker = null;
            }

            // If there is a queued checker, start it.
            if (_QueuedDeviceInfoChecker != null)
            {
                _CurrentDeviceInfoChecker = _QueuedDeviceInfoChecker;
                _QueuedDeviceInfoChecker = null;
                _CurrentDeviceInfoChecker.Start();
            }
        }

        /// <summary>
        /// Flags the address only if the check finished, got a reply, the field is still enabled
        /// and valid, and the view still holds the address that was pinged; anything else is stale
        /// and ignored. A confirmed duplicate makes the IP address invalid.
        /// </summary>
        void OnDeviceIPCheckCompleted(object sender, TelvarenCompletedEventArgs e)
        {
            DeviceIPChecker requester = (DeviceIPChecker)sender;
            if (e.Result != null && requester.DuplicateDetected && m_ValidIPAddress && _View.IPAddressEnabled && _View.IPAddress != null
                && requester.IPAddress.Equals(_View.IPAddress))
            {
                _View.IPAddressErrorInfo = Cognex.Explorer.Resources.Explorer.IPAddressAlreadyExistsError;
                m_ValidIPAddress = false;
                UpdateAllControlDataValid();
            }
            // Runs on every completion, including ignored ones, so the pending slot always
            // advances.
            DequeueDeviceInfoChecker();
        }
        /// <summary>
        /// Uses the same staleness tests as the IP handler, but a duplicate name only shows a
        /// warning and leaves validity unchanged.
        /// </summary>
        void OnDeviceHostNameCheckCompleted(object sender, TelvarenCompletedEventArgs e)
        {
            DeviceHostNameChecker requester = (DeviceHostNameChecker)sender;
            if (e.Result != null && requester.DuplicateDetected && m_ValidHostName && _View.HostName != null
                && requester.HostName.Equals(_View.HostName))
            {
                _View.HostNameErrorInfo = Cognex.Explorer.Resources.Explorer.DeviceNameMayAlreadyExist;
            }
            DequeueDeviceInfoChecker();
        }

        /// <summary>
        /// Checks the mask against the IP currently shown in the view, and only in static mode.
        /// </summary>
        public virtual void OnStaticSubnetMaskChanged(IPAddress subnetMask)
        {
            if (_View.StaticIpFieldsEnabled)
            {
                ValidateSubnet(_View.IPAddress, subnetMask);
            }
        }

        /// <summary>
        /// Three outcomes: a blank address or one rejected by IsValidHostIPAddress makes the field
        /// invalid; an accepted address outside the PC's network shows a warning but stays valid;
        /// otherwise the error text is cleared.
        /// </summary>
        private void ValidateIPAddress(IPAddress ipAddr, IPAddress subnet)
        {
            if (ipAddr == null)
            {
                _View.IPAddressErrorInfo = Cognex.Explorer.Resources.Explorer.IPAddressCannotBeBlankError;
                m_ValidIPAddress = false;
                UpdateAllControlDataValid();
            }
            else
            {
                string errorMsg;
                if (!SolmetorHost.IsValidHostIPAddress(ipAddr, subnet, out errorMsg))
                {
                    _View.IPAddressErrorInfo = errorMsg;
                    m_ValidIPAddress = false;
                    UpdateAllControlDataValid();
                }
                else
                {
                    if (!IsCompatibleIPAddress(ipAddr))
                    {
                        _View.IPAddressErrorInfo = Cognex.Explorer.Resources.Explorer.IncompatibleIPAddress;
                        m_ValidIPAddress = true; // but only a warning
                        UpdateAllControlDataValid();
                    }
                    else
                    {
                        _View.IPAddressErrorInfo = String.Empty;
                        m_ValidIPAddress = true;
                        UpdateAllControlDataValid();
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors ValidateIPAddress: a blank or rejected mask is invalid, while a mask that
        /// differs from the PC interface's mask is only a warning.
        /// </summary>
        private void ValidateSubnet(IPAddress ipAddr, IPAddress subnet)
        {
            if (subnet == null)
            {
                _View.SubnetMaskErrorInfo = Cognex.Explorer.Resources.Explorer.SubnetMaskCannotBeBlankError;
                m_ValidSubnetMask = false;
                UpdateAllControlDataValid();
            }
            else
            {
                string errorMsg;
                if (!SolmetorHost.IsValidSubnetIPAddress(subnet, ipAddr, out errorMsg))
                {
                    _View.SubnetMaskErrorInfo = errorMsg;
                    m_ValidSubnetMask = false;
                    UpdateAllControlDataValid();
                }
                else
                {
                    if (!IsCompatibleSubnetMask(subnet))
                    {
                        _View.SubnetMaskErrorInfo = Cognex.Explorer.Resources.Explorer.IncompatibleSubnetMask;
                        m_ValidSubnetMask = true; // but only a warning
                        UpdateAllControlDataValid();
                    }
                    else
                    {
                        _View.SubnetMaskErrorInfo = String.Empty;
                        m_ValidSubnetMask = true;
                        UpdateAllControlDataValid();
                    }
                }
            }
        }

        private bool IsCompatibleIPAddress(IPAddress ip)
        {
            TelvarenEthernetSettings ipAddress = SelectedDeviceEthernetSettings;
            if (ipAddress != null && ipAddress.LocalInterface != null)
            {
                IPAddress subnetMask = IPAddress.Any;
                IPAddress defaultGateway = IPAddress.Any;
                IPAddress dnsServer = IPAddress.Any;
                string domainName = String.Empty;
                IPAddress deviceIPAddress = ipAddress.LocalInterface;

                GetNetworkInterfaceSettings(deviceIPAddress, ref subnetMask, ref defaultGateway, ref dnsServer, ref domainName);

                // When no interface was found for an address of 0xE0 and above, subnetMask is
                // still Any rather than null; a mask of 0 makes both sides 0, so the test passes.
                if (subnetMask != null)
                {
                    uint ipVal = BitConverter.ToUInt32(ip.GetAddressBytes(), 0);
                    uint deviceIPVal = BitConverter.ToUInt32(deviceIPAddress.GetAddressBytes(), 0);
                    uint subnetVal = BitConverter.ToUInt32(subnetMask.GetAddressBytes(), 0);
                    return ((ipVal & subnetVal) == (deviceIPVal & subnetVal));
                }
            }
            // Without a selected Ethernet device or a local address there is nothing to compare,
            // so no warning is raised.
            return true; // default to true.. unable to test
        }

        private bool IsCompatibleSubnetMask(IPAddress subnet)
        {
            TelvarenEthernetSettings ipAddress = SelectedDeviceEthernetSettings;
            if (ipAddress != null && ipAddress.LocalInterface != null)
            {
                IPAddress subnetMask = IPAddress.Any;
                IPAddress defaultGateway = IPAddress.Any;
                IPAddress dnsServer = IPAddress.Any;
                string domainName = String.Empty;
                IPAddress deviceIPAddress = ipAddress.LocalInterface;
                GetNetworkInterfaceSettings(deviceIPAddress, ref subnetMask, ref defaultGateway, ref dnsServer, ref domainName);
                if (subnetMask != null)
                {
                    return subnet.Equals(subnetMask);
                }
            }
            return true; // default to true.. unable to test
        }

        /// <summary>
        /// A blank gateway is allowed; only a non-blank value rejected by IsValidHostIPAddress,
        /// which is called without a subnet, is an error.
        /// </summary>
        public virtual void OnStaticDefaultGatewayChanged(IPAddress defaultGateway)
        {
            string errorMsg;
            if (defaultGateway != null && !SolmetorHost.IsValidHostIPAddress(defaultGateway, null, out errorMsg))
            {
                _View.DefaultGatewayErrorInfo = errorMsg;

                m_ValidDefaultGateway = false;
                UpdateAllControlDataValid();
            }
            else
            {
                _View.DefaultGatewayErrorInfo = "";
                m_ValidDefaultGateway = true;
                UpdateAllControlDataValid();
            }
        }

        /// <summary>
        /// Same rule as the gateway: a blank DNS server is accepted.
        /// </summary>
        public virtual void OnStaticDnsServerChanged(IPAddress dnsServer)
        {
            string errorMsg;
            if (dnsServer != null && !SolmetorHost.IsValidHostIPAddress(dnsServer, null, out errorMsg))
            {
                _View.DnsServerErrorInfo = errorMsg;
                m_ValidDnsServer = false;
                UpdateAllControlDataValid();
            }
            else
            {
                _View.DnsServerErrorInfo = "";
                m_ValidDnsServer = true;
                UpdateAllControlDataValid();

            }
        }

        /// <summary>
        /// Validity rests entirely on SolmetorHost.IsValidHostName, and the error text is a fixed
        /// resource string rather than one supplied by the validator.
        /// </summary>
        public virtual void OnStaticDomainNameChanged(string domainName)
        {
            if (SolmetorHost.IsValidHostName(domainName, true))
            {
                _View.DomainNameErrorInfo = "";
                m_ValidDomainName = true;
            }
            else
            {
                _View.DomainNameErrorInfo = Cognex.Explorer.Resources.Explorer.DomainNameError;
                m_ValidDomainName = false;
            }

            UpdateAllControlDataValid();
        }

        /// <summary>
        /// The host name must always be valid, and the five static-field flags count only when DHCP
        /// is off. Example: with DHCP on, a false m_ValidIPAddress still yields true.
        /// </summary>
        protected bool AllControlDataValid
        {
            get
            {
                return (m_ValidHostName &&
                    (_View.DhcpChecked ||
                         (m_ValidIPAddress && m_ValidSubnetMask && m_ValidDefaultGateway && m_ValidDnsServer && m_ValidDomainName)));
            }
        }
        /// <summary>
        /// Calls the hook only when the combined value changes, so repeated validations of an
        /// unchanged form do not notify.
        /// </summary>
        protected void UpdateAllControlDataValid()
        {
            if (m_AllControlDataValid != AllControlDataValid)
            {
                m_AllControlDataValid = AllControlDataValid;
                OnAllControlDataValidChanged();
            }
        }

        /// <summary>
        /// Empty here; subclasses override it to react when the form's overall validity flips.
        /// </summary>
        protected virtual void OnAllControlDataValidChanged()
        {
        }
    }
}
