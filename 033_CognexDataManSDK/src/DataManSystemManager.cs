namespace Cognex.DataMan.SDK
{
    using System;
    using System.Net;
    using System.Text.RegularExpressions;
    using System.IO.Ports;
    using System.Threading;
    using System.Collections.Generic;

    using Microsoft.Win32;

    using Cognex.Telvaren.Net.Implementation;
    using Cognex.Telvaren.Net.Implementation.Attributes;
    using Cognex.Telvaren.ComponentModel.Implementation;

    using Cognex.DataMan.SDK.Events;

    /// <summary>
    /// Utilities for discovering and locating DataMan systems.
    /// </summary>
    public class DataManSystemManager : IDisposable
    {
        /// <summary>
        /// Provides a method of sending a event message without a TelvarenComponent. 
        /// </summary>
        private TelvarenEventNotifier _eventNotifier;

        /// <summary>
        /// Creates a new instance of the DataManSystemManager class.
        /// </summary>
        public DataManSystemManager()
        {
            // The notifier is created and subscribed before the scanner and the discoverer are
            // built, because both of them raise their events through it.
            _eventNotifier = new TelvarenEventNotifier();
            _eventNotifier.Notify += new EventHandler(_eventNotifier_Notify);

            _serialScanner = new SerialPortScanner(_eventNotifier);
            _networkDiscoverer = new NetworkDiscoverer(_eventNotifier);
        }

        private SerialPortScanner _serialScanner;

        private NetworkDiscoverer _networkDiscoverer;

        /// <summary>
        /// Re-discovers all DataMan systems connected to the network.
        /// </summary>
        public void Refresh()
        {
            // Each refresh starts the network listener again and starts a serial scan in the
            // background, so discovery events arrive later on other threads and not during this
            // call.
            _networkDiscoverer.Refresh();
            _serialScanner.Refresh();
        }

        /// <summary>
        /// Instructs the device with the given MAC address to use the given network parameters for its TCP/IP network configuration.
        /// </summary>
        /// <param name="macAddress">MAC address of the device to reconfigure</param>
        /// <param name="useDHCP">``true'' to have the device use DCHP for TCP/IP configuration, else ``false''.</param>
        /// <param name="ipAddress">New IP address of the device.</param>
        /// <param name="subnet">New subnet mask of the device.</param>
        /// <param name="gateway">New default gateway of the device.</param>
        /// <param name="username">Username for the device.</param>
        /// <param name="password">Password for the device.</param>
        public void ForceNetworkSettings(string macAddress, bool useDHCP, string ipAddress, string subnet, string gateway, string username, string password)
        {
            _networkDiscoverer.ForceNetworkSettings(macAddress, useDHCP, ipAddress, subnet, gateway, username, password);
        }

        #region Cleanup
        /// <summary>
        /// Releases resources associated with the component.
        /// </summary>
        public void Dispose()
        {
            // Only the network discoverer is released here; the serial scanner is not disposed by
            // this method.
            _networkDiscoverer.Dispose();
        }
        #endregion

        #region Event Handler
        /// <summary>
        /// Invoked when a DataMan system is discovered.
        /// </summary>
        public delegate void SystemDiscoveredEventHandler(object sender, SystemDiscoveredEventArgs e);
        /// <summary>
        /// Invoked when a DataMan system is discovered.
        /// </summary>
        private SystemDiscoveredEventHandler SystemDiscoveredEventHandlerDelegate;

        /// <summary>
        /// Invoked when a DataMan system is discovered.
        /// </summary>
        public event SystemDiscoveredEventHandler SystemDiscovered
        {
            add
            {
                this.SystemDiscoveredEventHandlerDelegate += value;
            }
            remove
            {
                this.SystemDiscoveredEventHandlerDelegate -= value;
            }
        }
        #endregion

        #region Event Support
        private void _eventNotifier_Notify(object sender, System.EventArgs e)
        {
            // Only notifications whose type is exactly SystemDiscoveredEventArgs are passed on, so
            // a subclass of that type would be dropped.
            if (e.GetType().Equals(typeof(SystemDiscoveredEventArgs)) && this.SystemDiscoveredEventHandlerDelegate != null)
            {
                this.SystemDiscoveredEventHandlerDelegate(this,
                    (SystemDiscoveredEventArgs)e);
            }
        }

        #endregion

        #region Serial Scanner class
        internal class SerialPortScanner
        {
            private TelvarenEventNotifier _innerNotifier;
            /// <summary>
            /// Serial port to use for connection.
            /// </summary>
            private SerialPort _serialPort;

            private Thread ScannerThread;
            private bool _isScannerThreadAlive;
            /// <summary>
            /// The probe tries these rates from highest to lowest and stops at the first one that
            /// gets a reply, so a reader that answers at more than one rate is reported at the
            /// highest of them.
            /// </summary>
            private readonly int[] _baudRates = { 115200, 57600, 38400, 19200, 9600 };
            public SerialPortScanner(TelvarenEventNotifier outerNotifier)
            {
                _innerNotifier = outerNotifier;
                _serialPort = new SerialPort();
                // The port settings are fixed at 8N1 with no handshake to match the defaults in
                // DataManConnectionParams, and the 250 ms timeouts keep a silent port from holding
                // up the scan for long.
                _serialPort.DtrEnable = true;

                _serialPort.ReadBufferSize = 4096;
                _serialPort.ReadTimeout = 250;
                _serialPort.WriteTimeout = 250;
                _serialPort.DataBits = 8;
                _serialPort.StopBits = StopBits.One;
                _serialPort.Handshake = Handshake.None;
                _serialPort.Parity = Parity.None;
            }
            public void Refresh()
            {
                // The flag keeps a second scan from starting while one is still running, so a
                // Refresh call made during a scan does nothing.
                if (!_isScannerThreadAlive)
                {
                    _isScannerThreadAlive = true;
                    ScannerThread = null;
                    ScannerThread = new Thread(new ThreadStart(ScanSerialPorts));
                    ScannerThread.Name = "Serial Port Scanner Thread";
                    ScannerThread.IsBackground = true;
                    ScannerThread.Start();
                }
            }
            private void ScanSerialPorts()
            {
                try
                {
                    RegistryKey rk = Registry.LocalMachine;
                    // The value names under this registry key name the serial devices, and each
                    // value holds the port name that is probed.
                    rk = rk.OpenSubKey(@"Hardware\DeviceMap\SerialComm");
                    string[] valueNames = rk.GetValueNames();
                    foreach (string sValueName in valueNames)
                    {
                        this._serialPort.PortName = rk.GetValue(sValueName) as string;
						for( int j = 0; j < _baudRates.Length; j++)
						{
							try
							{
								this._serialPort.BaudRate = _baudRates[j];
								this._serialPort.Open();
								// The short pause after opening the port gives the line time to
								// settle before the probe is written.
								System.Threading.Thread.Sleep(50);
								try
								{
									this._serialPort.WriteLine("||:123;1>GET DEVICE.TYPE\r\n");
									string inStr = this._serialPort.ReadLine();
									// The reply is accepted if it contains the probe's id 123
									// anywhere in the text; the contents of the reply are not
									// otherwise checked.
									if (Regex.IsMatch(inStr, "123"))
									{

										DataManConnectionParams _params = new
											DataManConnectionParams();
										_params.Address = _serialPort.PortName;
										_params.Speed = _serialPort.BaudRate;                                                    
										SystemDiscoveredEventArgs args = new
											SystemDiscoveredEventArgs(_params);
										// The port is closed before the notification is sent, so the
										// handler can open it to connect, and the break stops any
										// further baud rates from being tried on this port.
										_serialPort.Close();
										_innerNotifier.OnNotify(args, true);
										break;
									}
								}
								catch
								{ }

								// Whether the probe timed out or got a reply that did not match,
								// the port is closed before the next rate is tried.
								_serialPort.Close();
							}
							catch(UnauthorizedAccessException)
							{ break; }
							catch
							{
							}
						}
                    }
                }
                catch
                { }
                finally
                {
                    // The flag is reset in the finally block so that a scan that failed does not
                    // stop later calls to Refresh from starting a new one.
                    _isScannerThreadAlive = false;
                }
            }

        }

        #endregion Serial Scanner class

        #region Network Discoverer class
        internal class NetworkDiscoverer : IDisposable
        {
            /// <summary>
            /// List of addresses already discovered.
            /// </summary>
            private List<string> _addresses = new List<string>();

            /// <summary>
            /// Network discovery and configuration service.
            /// </summary>
            private TelvarenCogNamerListener _listener;

            /// <summary>
            /// Placed on all sent events to configure destination.
            /// </summary>
            private TelvarenEventNotifier _innerNotifier;

            /// <summary>
            /// Creates a NetworkDiscoverer instance.
            /// </summary>
            public NetworkDiscoverer(TelvarenEventNotifier outerNotifier)
            {
                _innerNotifier = outerNotifier;

                // Clear addresses list every time we
                // create a new instance of this class
                _addresses.Clear();

                _listener = new TelvarenCogNamerListener();
                // Devices whose network settings are wrong are still reported, so that
                // ForceNetworkSettings can reach them and correct them.
                _listener.DiscoverMisconfiguredDevices = true;
                _listener.PacketReceived += new TelvarenCogNamerPacketEventHandler(PacketReceived);
            }

            /// <summary>
            /// Rediscovers all DataMan devices on the network.
            /// </summary>
            public void Refresh()
            {
                //Clear addresses, so next receive event will be an actual system discovered event
                lock (_addresses)
                {
                    _addresses.Clear();
                }

                //Refresh the system discoverer
                _listener.Refresh();
            }

            /// <summary>
            /// The MAC address may be written with dashes or with colons; colons are changed to
            /// dashes before the comparison. A MAC such as aa:bb:cc:dd:ee:ff has five colons and
            /// becomes AA-BB-CC-DD-EE-FF.
            /// </summary>
            public void ForceNetworkSettings
            (
                string strMacAddress, bool useDHCP, string strIpAddress,
                string strSubnet, string strGateway, string username, string password
            )
            {
                string strFormattedMacAddress = null;

                IPAddress ipAddress = null;
                IPAddress ipSubnet = null;
                IPAddress ipGateway = null;

                // Get Formatted Mac address format= "|{-}{-}{-}{-}{-}{-}|"
                string strMac = strMacAddress.ToUpper();
                try
                {
                    // The pattern counts groups of one or two characters each followed by a dash,
                    // and a full MAC address has five of them.
                    Match m = Regex.Match(strMac, @"([^\-]{1,2}\-){1,}");
                    if (m.Success)
                    {
                        if (m.Groups[1].Captures.Count != 5)
                        {
                            throw new FormatException("MAC address has at least one but not five dashes (-).");
                        }
                    }
                    else
                    {
                        m = Regex.Match(strMac, @"([^\:]{1,2}\:){1,}");
                        if (m.Success)
                        {
                            if (m.Groups[1].Captures.Count == 5)
                            {
                                strMac = Regex.Replace(strMac, @":", @"-");
                            }
                            else
                            {
                                throw new FormatException("MAC address has at least one but not five colons (:).");
                            }
                        }
                    }
                    // A string that has neither dashes nor colons is passed through unchanged and
                    // will only match a device whose MAC address is written the same way.
                    strFormattedMacAddress = strMac;
                }
                catch (FormatException ex)
                {
                    throw ex;
                }
                catch (IndexOutOfRangeException ex)
                {
                    throw ex;
                }


                // When DHCP is used, the address, subnet and gateway stay null and are sent that
                // way.
                if (useDHCP == false)
                {
                    // Validate values
                    // Validate ipAddress and subnet
                    ipAddress = ValidateIPAddress(strIpAddress);

                    if (ipAddress == null)
                    {
                        throw new FormatException("Invalide IP Address.");
                    }
                    ipSubnet = ValidateIPAddress(strSubnet);
                    if (ipSubnet == null)
                    {
                        throw new FormatException("Invalide Subnet Mask.");
                    }
                    // Gateway is not required, so if there is an value convert it otherwise use ANY
                    // This will cause any device on that subnet to route there packets through
                    // that device.
                    ipGateway = strGateway.Length > 0 ? ValidateIPAddress(strGateway) : IPAddress.Any;
                    if (ipGateway == null)
                    {
                        throw new FormatException("Invalid Gateway.");
                    }
                }

                try
                {
                    List<TelvarenCogNamerDevice> hosts;
                    // The host list is copied while the lock is held so that packets arriving
                    // during the loop cannot change the collection being looped over.
                    lock (_listener)
                    {
                        hosts = new List<TelvarenCogNamerDevice>(_listener.Hosts);
                    }

                    foreach (TelvarenCogNamerDevice host in hosts)
                    {
                        if (host != null)
                        {
                            string compMac = null;
                            try
                            {
                                compMac = host.MacAddress.ToUpper();
                            }
                            catch (FormatException)
                            {
                                continue;
                            }

                            if (compMac.Equals(strFormattedMacAddress))
                            {
                                // Send set network command
                                lock (_listener)
                                {
                                    // The device keeps its own host name, DNS server and domain
                                    // name; only the IP settings given here are replaced. It is
                                    // then restarted so that the new settings take effect.
                                    _listener.SendSetNetwork
                                    (
                                        host,
                                        username,
                                        password,
                                        host.HostName,
                                        useDHCP,
                                        ipAddress,
                                        ipSubnet,
                                        ipGateway,
                                        host.DnsServer,
                                        host.DomainName,
                                        false
                                    );

                                    _listener.SendRestartCommand
                                    (
                                       host,
                                       username,
                                       password
                                    );

                                }
                                return;
                            }
                        }
                    }
                    // This is reached only when no device the listener knows of has a matching MAC
                    // address.
                    throw new ArgumentException("Device " + strFormattedMacAddress + " not found.");
                }
                catch (TelvarenCogNamerException ex)
                {
                    throw new InvalidOperationException(ex.Message);
                }
            }

            private IPAddress ValidateIPAddress(string address)
            {
                IPAddress returnAddress = null;
                try
                {
                    // The pattern is not anchored, so it only checks that four dotted numbers
                    // appear somewhere in the string; IPAddress.Parse still decides whether the
                    // address is valid.
                    Match MIPA = Regex.Match(address, @"([0-9]{1,3})\.([0-9]{1,3})\.([0-9]{1,3})\.([0-9]{1,3})");
                    if (MIPA.Success)
                    {
                        returnAddress = IPAddress.Parse(address);
                    }
                    else
                    {
                        throw new ArgumentException();
                    }
                }
                catch
                {
                    // Any parse failure is turned into a null result, which the caller reports as
                    // a FormatException.
                    return null;
                }
                return returnAddress;
            }

            /// <summary>
            /// Delegate called by the listener when a packet is received. Filters and raises SystemDiscovered event
            /// if a packet came from a DataMan system for the first time.
            /// </summary>
            private void PacketReceived(object sender, TelvarenCogNamerPacketEventArgs args)
            {
                // Make sure it's a DataMan device, otherwise drop the packet without firing the SystemDiscovered event.
                if (args.Device.Type == TelvarenNetworkDeviceType.DataManManualTrigger ||
                    args.Device.Type == TelvarenNetworkDeviceType.DataManAutoTrigger ||
                    args.Device.Type == TelvarenNetworkDeviceType.DataManImagerTrigger ||
                    args.Device.Type == TelvarenNetworkDeviceType.DataManImagerAutoTrigger ||
                    args.Device.Type == TelvarenNetworkDeviceType.DataManImagerPresentationClock ||
                    args.Device.Type == TelvarenNetworkDeviceType.DataManImagerPresentationTrigger)
                {
                    DataManConnectionParams _params = new DataManConnectionParams();
                    _params.Address = args.Device.IPAddress.ToString();

                    bool isNew;
                    lock (_addresses)
                    {
                        isNew = !_addresses.Contains(_params.Address);
                        if (isNew)
                        {
                            _addresses.Add(_params.Address);
                        }
                    }

                    // If the address wasn't already discovered...
                    if (isNew)
                    {
                        // ... send a systemdiscovered event
                        SystemDiscoveredEventArgs e = new SystemDiscoveredEventArgs(
                            new DataManConnectionParams(_params.Address,
                            args.Device.HostName,
                            args.Device.SerialNumber,
                            args.Device.Type.ToString(),
                            args.Device.MacAddress,
                            args.Device.SubnetMask.ToString(),
                            args.Device.DefaultGateway.ToString(),
                            args.Device.IsDhcpEnabled));

                        _innerNotifier.OnNotify(e, true);
                    }

                }
            }
            #region IDisposable Members
            /// <summary>
            /// Releases resources associated with NetworkDiscoverer.
            /// </summary>
            public void Dispose()
            {
                this.DoDispose(true);
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Releases resources associated with NetworkDiscoverer.
            /// </summary>
            ~NetworkDiscoverer()
            {
                this.DoDispose(false);
            }

            /// <summary>
            /// Releases the operating system resources associated with this object.
            /// </summary>
            /// <param name="disposing"><b>true</b> if called from Dispose.</param>
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
            protected virtual void DoDispose(bool disposing)
            {
                // The listener is released only when this is called from Dispose; from the
                // finalizer, only the flag is set.
                _isDisposed = true;
                if (disposing && _listener != null)
                {
                    _listener.Dispose();
                    _listener = null;
                }
            }

            private bool _isDisposed;
            internal bool IsDisposed
            {
                get
                {
                    return _isDisposed;
                }
            }
            #endregion

        }
        #endregion Network Discoverer class
    }

}
