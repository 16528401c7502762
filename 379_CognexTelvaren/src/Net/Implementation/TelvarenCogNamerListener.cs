using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Compat;
using Cognex.Telvaren.Net.Implementation.Attributes;
using Cognex.Telvaren.Exceptions;

namespace Cognex.Telvaren.Net.Implementation
{
    /// <summary>
    /// Keeps the live set of discovered devices keyed by MAC address, filters them by DeviceTypes,
    /// and raises HostsChanged and SystemBootDetected through the synchronization context captured
    /// at construction. Internal state is guarded by lock(this), which is the same monitor the
    /// synchronized event accessors take.
    /// </summary>
    public class TelvarenCogNamerListener : IDisposable
    {
        #region Public methods and properties
        public TelvarenCogNamerListener()
        {
            try
            {
                // Captured here so that event handlers later run on the constructing thread's
                // context. Build this object on the thread that should receive HostsChanged and
                // SystemBootDetected, such as the UI thread.
                _syncContext = SynchronizationContext.Current ?? new SynchronizationContext();
                _netInterface = new TelvarenNetworkMonitorNetworkInterface();
                _V4Handler = new TelvarenCogNamerProtocolHandler(this, _netInterface);
                // The handler is attached before Start so that packets arriving as soon as the
                // interface starts are not lost.
                _V4Handler.PacketReceived += NamerPacketNotify;
                _netInterface.Start();
            }
            catch (Exception x)
            {
                TelvarenTrace.TraceError("Exception in SolmetorNetworkMonitor.Initialize: " + x.ToString());
                // The caller never receives a half-built object to dispose, so the network
                // interface is released here before the exception is rethrown.
                DoDispose();
                throw;
            }
        }


        public void Dispose()
        {
            this.DoDispose();
            GC.SuppressFinalize(this);
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual void DoDispose()
        {
            // Set first so that a SendIdentify worker already running sees it and stops sending.
            _isDisposed = true;
            if (_netInterface != null)
            {
                _netInterface.Dispose();
                _netInterface = null;
            }
        }

        internal bool IsDisposed
        {
            get
            {
                return _isDisposed;
            }
        }


        /// <summary>
        /// Vision systems that have been received by this TelvarenNetworkListener.
        /// </summary>
        /// <remarks>This is the recommended way to get a list of {<see cref="TelvarenCogNamerDevice"/>} classes for Vision Systems on the network.</remarks>
        /// <returns>List of vision systems as {<see cref="TelvarenCogNamerDevice"/>} objects found on the network.</returns>
        public System.Collections.Generic.ICollection<TelvarenCogNamerDevice> Hosts
        {
            get
            {
                lock (this)
                {
                    // The snapshot is rebuilt only after InvalidateHostsCollection clears it. A
                    // caller holding an earlier read-only list keeps seeing the old contents.
                    if (_hosts == null)
                    {
                        List<TelvarenCogNamerDevice> hostList = new List<TelvarenCogNamerDevice>();
                        foreach (TelvarenCogNamerDevice host in _internalHosts.Values)
                            hostList.Add(host);
                        _hosts = hostList.AsReadOnly();
                    }
                    return _hosts;
                }
            }
        }

        
        private void NotifyHostsChanged()
        {
            if (HostsChangedEvent != null)
            {
                SendOrPostCallback handler = delegate
                {
                    PropertyChangedEventHandler hostsChanged = HostsChangedEvent;
                    if (hostsChanged != null)
                        hostsChanged(this, new PropertyChangedEventArgs("Hosts"));
                };
                // Post is asynchronous, so handlers run later on the captured context, after the
                // caller's lock has been released.
                _syncContext.Post(handler, this);
            }
        }


        private void NotifySystemBootDetected(TelvarenCogNamerPacketEventArgs e)
        {
            if (SystemBootDetectedEvent != null)
            {
                SendOrPostCallback handler = delegate(object data)
                {
                    TelvarenCogNamerPacketEventArgs esent = data as TelvarenCogNamerPacketEventArgs;
                    // Checked again because every handler may have been removed between posting
                    // and running.
                    if (SystemBootDetectedEvent != null)
                        SystemBootDetectedEvent(this, esent);
                };
                _syncContext.Post(handler, e);
            }
        }


        /// <summary>
        /// If Discover misconfigured devices is set to true, when DHCP search is performed,
        /// the TelvarenNetworkListener will also discover devices that have been assigned an
        /// incorrect IP address. Default setting is false.
        /// </summary>
        /// <remarks>It is strongly recommended to keep this feature turned off wherever possible, to reduce unnecessary network traffic.
        /// </remarks>
        public bool DiscoverMisconfiguredDevices
        {
            set
            {
                _discoverMisconfiguredDevices = value;
            }
            get
            {
                return _discoverMisconfiguredDevices;
            }
        }

        /// <summary>
        /// Re-fires a scan for vision systems that are currently connected to the network.  When
        /// this feature is used, all currently known {<see cref="TelvarenCogNamerDevice"/>} info will be cleared. Any device that continues
        /// to exist on the network will be re-added to {<see cref="Hosts"/>} collection.
        /// This is useful for detecting a dynamically assigned IP address that has changed.
        /// </summary>
        public virtual void Refresh()
        {
            if (_isDisposed)
                throw new ObjectDisposedException(null);
            // The flag is cleared when the queued SendIdentify starts, so a second Refresh is
            // ignored only until then.
            if (_refreshQueued) //only allow one refresh operation at a time
                return;
            _refreshQueued = true;

            // Known hosts and pending boot tracking are dropped. A device reappears only once it
            // answers the new round of refresh packets.
            ClearHosts();
            lock (this)
            {
                _bootList.Clear();
                _bootTimes.Clear();
            }
            _netInterface.ClearCachedInterfaceInfo();
            ThreadPool.QueueUserWorkItem(SendIdentify, this);
        }


        /// <summary>
        /// The types of devices searched for by this TelvarenNetworkListener.
        /// </summary>
        /// <remarks>
        /// Keeping the device type list short reduces network traffic. Only
        /// devices that match one of these device types will be queried.
        /// </remarks>
        public TelvarenNetworkDeviceType[] DeviceTypes
        {
            get
            {
                return _deviceTypes;
            }
            set
            {
                // Setting the filter triggers a full Refresh, so hosts accepted under the old
                // filter are rediscovered under the new one.
                _deviceTypes = value;
                Refresh();
            }
        }

        private bool TryIpParse(string name, out IPAddress ip)
        {
            // Only strings that start with a digit or contain a dot are tried as addresses. "cam1"
            // goes straight to the name lookup, while "cam.local" is tried, fails parsing and
            // returns false. The name must not be empty because name[0] is read.
            if ((name[0] >= '0' && name[0] <= '9') || name.IndexOf('.') >= 0)
            {
                try
                {
                    ip = IPAddress.Parse(name);
                    return true;
                }
                catch (FormatException) { }
            }
            ip = null;
            return false;
        }

        /// <summary>
        /// Find the info about the target device, either one that is in the Hosts list, or one that is broadcasting its resolve response,
        /// or, if configured to do so, a misconfigured device, such as one broadcasting Discovery response using DHCP without being set up to receive DHCP.
        /// </summary>
        public TelvarenCogNamerDevice Resolve(string name)
        {
            IPAddress ip;
            if (TryIpParse(name, out ip))
                return Resolve(ip);
            else
            {
                lock (this)
                {
                    foreach (TelvarenCogNamerDevice device in _internalHosts.Values)
                    {
                        // Host names are compared with ordinal, case-sensitive Equals.
                        if (device.HostName.Equals(name))
                            return device;
                    }
                }
                TelvarenCogNamerDevice ret = null;
                try
                {
                    // A communication failure is treated like "not found" and yields null rather
                    // than an exception.
                    ret = TelvarenCogNamerResolver.Resolve(name);
                }
                catch (TelvarenCommunicationException) { }
                // The second lookup, passing true, runs only when the first found nothing and
                // DiscoverMisconfiguredDevices is on, which keeps the extra traffic off by
                // default.
                if (ret == null && DiscoverMisconfiguredDevices)
                {
                    try
                    {
                        ret = TelvarenCogNamerResolver.Resolve(name, true);
                    }
                    catch (TelvarenCommunicationException) { }
                }

                return ret;
            }
        }

        /// <summary>
        /// Find the info about the target device, either one that is in the Hosts list, or one that is broadcasting its resolve response.
        /// </summary>
        public TelvarenCogNamerDevice Resolve(IPAddress ip)
        {
            lock (this)
            {
                foreach (TelvarenCogNamerDevice device in _internalHosts.Values)
                {
                    if (device.IPAddress.Equals(ip))
                        return device;
                }
            }
            TelvarenCogNamerDevice ret = null;
            try
            {
                // Addresses not in the cache fall back to the resolver. The result is null when
                // nothing answers or communication fails.
                ret = TelvarenCogNamerResolver.Resolve(ip);
            }
            catch (TelvarenCommunicationException) { }
            return ret;
        }

        /// <summary>
        /// Configures the identify light to flash on the target device.
        /// </summary>
        /// <param name="sensor"></param>
        public void SendFlash(TelvarenCogNamerDevice sensor)
        {
            _V4Handler.SendFlash(sensor);
        }


        /// <summary>
        /// Resets the target Sensor to factory defaults.
        /// </summary>
        /// <exception cref="TelvarenCogNamerCredentialsException"/>
        /// <exception cref="TelvarenCommunicationException"/>
        /// <param name="system"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        public void SendResetToFactoryDefaults(TelvarenCogNamerDevice system, string username, string password)
        {
            _V4Handler.SendFactoryReset(system, username, password);
        }


        /// <summary>
        /// Sets the target device's network settings and sends the command to reset the device.
        /// </summary>
        /// <param name="sensor">The target Sensor.</param>
        /// <param name="username">Credentialed username.</param>
        /// <param name="password">Credentialed password.</param>
        /// <param name="hostname">The hostname the device will be set to. If this is an empty string the HostName stored in flash will be unchanged. Changes to the host name require a reset to take effect.</param>
        /// <param name="useDhcp">Should we use DHCP to assign the IP Address.</param>
        /// <param name="ip">The static IP address. If UseDhcp is true this should be set to "Any", "0.0.0.0", or "127.0.0.1" to have the server assign an IP address, or an IP address can be specified.</param>
        /// <param name="subnet">The subnet mask. If not using DHCP subnet should be specified. Set to 0.0.0.0 or 127.0.0.1 to let the server determine setting.</param>
        /// <param name="gateway">The static Gateway. Set to 0.0.0.0 or 127.0.0.1 to let the server determine setting.</param>
        /// <param name="dns">Not currently supported by any Sensor. Leave blank.</param>
        /// <param name="domainName">Not currently supported by any Sensor. Leave blank.</param>
        /// <param name="reset">If true, the device is restarted immediately.</param>
        /// <exception cref="TelvarenCogNamerCredentialsException"/>
        /// <exception cref="TelvarenCommunicationException"/>
        public void SendSetNetwork(TelvarenCogNamerDevice sensor, string username, string password, string hostname, bool useDhcp, IPAddress ip, IPAddress subnet, IPAddress gateway, IPAddress dns, string domainName, bool reset)
        {
            _V4Handler.SendSetNetwork(sensor, username, password, hostname, useDhcp, ip, subnet, gateway, dns, domainName, reset);
        }


        /// <summary>
        /// Resets the administrator password to Administrator's factory default.
        /// </summary>
        /// <param name="sensor">The Sensor on which to perform the reset.</param>
        public void SendResetAdminPassword(TelvarenCogNamerDevice sensor)
        {
            _V4Handler.SendResetAdminPassword(sensor);
        }


        /// <summary>
        /// Queries {sensor} for if this is supported.
        /// </summary>
        /// <param name="sensor"></param>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public bool SupportsCommand(TelvarenCogNamerDevice sensor, TelvarenCogNamerCommand cmd)
        {
            return _V4Handler.SendSupportsCommand(sensor, cmd);
        }

        /// <summary>
        /// Restarts the target vision system.
        /// </summary>
        public void SendRestartCommand(TelvarenCogNamerDevice sensor, string username, string password)
        {
            _V4Handler.SendRestart(sensor, username, password);
        }

        /// <summary>
        /// Starts a backup session on the target Sensor.
        /// </summary>
        /// <param name="sensor"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="port">The port that should be opened by the client and will be used by the device for DMIP connections.</param>
        /// <param name="files">A list of files that should be backed up.</param>
        /// <returns></returns>
        public int SendBackupSessionStart(TelvarenCogNamerDevice sensor, string username, string password, out int port, out string files)
        {
            return _V4Handler.SendBackupSessionStart(sensor, username, password, out port, out files);
        }

        public int SendRestoreSessionStart(TelvarenCogNamerDevice sensor, string username, string password, Cognex.Telvaren.ComponentModel.TelvarenBackupAndRestoreContentType content, out int port)
        {
            return _V4Handler.SendRestoreSessionStart(sensor, username, password, content, out port);
        }
        public void SendBackupRestoreHeartbeat(TelvarenCogNamerDevice sensor, int sessionId)
        {
            _V4Handler.SendBackupRestoreHeartbeat(sensor, sessionId);
        }

        public void SendBackupRestoreComplete(TelvarenCogNamerDevice sensor, int session, bool success)
        {
            _V4Handler.SendBackupRestoreComplete(sensor, session, success);
        }

        /// <summary>
        /// Returns the device's default name as a string.
        /// </summary>
        /// <param name="device">The device to get the name from.</param>
        /// <returns></returns>
        public string GetDefaultHostName(TelvarenCogNamerDevice device)
        {
            return _V4Handler.GetDefaultHostName(device);
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        internal TelvarenCogNamerDevice RequestAdditionalAttributes(TelvarenCogNamerDevice device, TelvarenCogNamerAttributeType[] attributeTypes)
        {
            List<TelvarenNetworkDeviceAttribute> attributes = new List<TelvarenNetworkDeviceAttribute>();
            try
            {
                // Attributes the device already carries are removed from the request. After each
                // removal i is decremented, so the element shifted into slot i is still checked.
                List<TelvarenCogNamerAttributeType> query = new List<TelvarenCogNamerAttributeType>(attributeTypes);
                //filter out the existing attributes
                for (int i=0;i<query.Count;i++)
                    if (device.Attributes.Contains(query[i]))
                        query.Remove(query[i--]);
                //reqeust the rest.
                if (query.Count > 0)
                {
                    INetworkDeviceAttributeProvider newAttributes = _V4Handler.GetAttributes(device, query.ToArray());
                    foreach (TelvarenNetworkDeviceAttribute attr in newAttributes)
                        attributes.Add(attr);
                }
                    //add the request attributes to a copy of the device's attributes, create a new device from the copy.
                if (attributes.Count > 0)
                {
                    // The new attributes go into a copy, so the passed device is left unchanged.
                    // Callers must use the returned instance.
                    TelvarenNetworkDeviceAttributeDictionary attrs = new TelvarenNetworkDeviceAttributeDictionary(device.Attributes);
                    foreach (TelvarenNetworkDeviceAttribute attr in attributes)
                        attrs.Add(attr);

                    return new TelvarenCogNamerDevice(attrs, device.LocalInterface, device.Scope);
                }
            }
            catch (TelvarenCogNamerException) { }
            catch (TelvarenCommunicationException) { }
            // The device is returned unchanged when nothing was missing, nothing came back, or a
            // protocol or communication exception was swallowed.
            return device;
        }
        #endregion Public methods and properties


        #region Implementation
        private void SendIdentify(object state)
        {
            if (_isDisposed)
                return;
            // Cleared at the start rather than the end, so Refresh can queue another round while
            // this one is still sleeping between sends.
            _refreshQueued = false;
            Random r = new Random();
            // Four refresh packets are sent with growing, jittered delays, and each sleep is the
            // running total. With every random draw at 0 the sleeps are 0, 750, 2250 and 4500 ms.
            // With every draw at 499 they are 499, 1748, 3747 and 6496 ms.
            int counter = r.Next(0, 500);

            for (int i = 0; i < 4; i++)
            {
                Thread.Sleep(counter);
                counter += (i + 1) * 750 + r.Next(0, 500);
                try
                {
                    lock (this)
                    {
                        // Checked under the lock so that no packet is sent once disposal has
                        // begun.
                        if (_isDisposed)
                            break;
                        TelvarenTrace.WriteLineIf(__switch.TraceVerbose, "TelvarenNetworkListener: V4 Refresh");
                        _V4Handler.SendRefresh();
                    }
                }
                catch (Exception)
                {
                    // Any send failure ends the remaining attempts for this round.
                    break;
                }
            }
        }

        #region Hosts

        private void InvalidateHostsCollection()
        {
            // Clearing the cached snapshot makes the next Hosts read build a fresh list.
            _hosts = null;
            NotifyHostsChanged();
        }

        private void AddHost(TelvarenCogNamerDevice host)
        {
            lock (this)
            {
                // The MAC must not already be a key, because Dictionary.Add throws
                // ArgumentException on a duplicate. AddHostToCache looks the MAC up first, and a
                // changed device is removed before it is added again.
                _internalHosts.Add(host.MacAddress, host);
                _newHostEvent.Set();
                InvalidateHostsCollection();
            }
            TelvarenTrace.WriteLineIf(__switch.TraceVerbose, "SolmetorNetworkListener: AddHost " + host.HostName + "  " + host.IPAddress.ToString());
        }

        private void RemoveHost(TelvarenCogNamerDevice host)
        {
            lock (this)
            {
                _internalHosts.Remove(host.MacAddress);
                InvalidateHostsCollection();
            }
            TelvarenTrace.WriteLineIf(__switch.TraceVerbose, "SolmetorNetworkListener: RemoveHost " + host.HostName + "  " + host.ToString());
        }

        private void ClearHosts()
        {
            lock (this)
            {
                _internalHosts.Clear();
                InvalidateHostsCollection();
            }
            TelvarenTrace.WriteLineIf(__switch.TraceVerbose, "SolmetorNetworkListener: ClearHosts");
        }

        private TelvarenCogNamerDevice GetHost(string mac)
        {
            TelvarenCogNamerDevice ret;
            lock (this)
                ret = _internalHosts.ContainsKey(mac) ? _internalHosts[mac] : null;

            return ret;
        }


        internal IEnumerable<TelvarenCogNamerDevice> GetHostCache()
        {
            List<TelvarenCogNamerDevice> copy = new List<TelvarenCogNamerDevice>();
            lock (this)
                foreach (TelvarenCogNamerDevice host in _internalHosts.Values)
                    copy.Add(host);
            return copy;
        }

        internal void AddHostToCache(TelvarenCogNamerDevice newHost)
        {
            // Devices whose type fails the DeviceTypes filter are ignored entirely.
            if (!IsSupportedHostType(newHost.Type))
                return;
            TelvarenCogNamerDevice host = GetHost(newHost.MacAddress);
            // A known MAC is replaced only when at least one incoming attribute differs from the
            // stored one. Identical announcements cause no change and no HostsChanged.
            if (host != null)
            {
                foreach (TelvarenNetworkDeviceAttribute attr in newHost.Attributes)
                {
                    if (!attr.Equals(host.Attributes[attr.AttributeType]))
                    {
                        RemoveHost(host);
                        AddHost(newHost);
                        break;
                    }
                }
            }
            else
                AddHost(newHost);
        }

        private bool IsSupportedHostType(TelvarenNetworkDeviceType type)
        {
            for (int i = 0; i < _deviceTypes.Length; i++)
            {
                // A filter entry matches an exact type, Any (0), or a family entry whose low byte
                // is zero. For example, the filter InSightAny (0x100) accepts InSightMicroSeries
                // (0x104) because 0x104 & 0xff00 is 0x100, while the filter InSight3400 (0x102)
                // accepts only 0x102. An empty filter array accepts nothing.
                if (_deviceTypes[i] == type 
                    || (int)_deviceTypes[i] == (int)TelvarenNetworkDeviceType.Any
                    || ((_deviceTypes[i] & TelvarenNetworkDeviceType.SubtypeMask) == 0 && (int)_deviceTypes[i] == ((int)type & 0xff00))
                    )
                    return true;
            }
            return false;
        }

        internal void RemoveHostFromCache(TelvarenCogNamerDevice host)
        {
            RemoveHost(host);
        }
        #endregion Hosts
        #endregion Implementation

        #region Events
        private TelvarenCogNamerPacketEventHandler SystemBootDetectedEvent;

        /// <summary>
        /// Sent when a boot is detected. If _discoverMisconfiguredDevices is set to true this will also be sent if a device
        /// sends a resolve response.
        /// </summary>
        public event TelvarenCogNamerPacketEventHandler SystemBootDetected
        {
            // Synchronized accessors lock on this instance, which is the same monitor used by
            // lock(this) in the host methods.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.SystemBootDetectedEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.SystemBootDetectedEvent -= value;
            }
        }

        private TelvarenCogNamerPacketEventHandler PacketReceivedEvent;
        /// <summary>
        /// Fired whenever a Cognex Discovery UDP packet is received, after it has been parsed.
        /// </summary>
        public event TelvarenCogNamerPacketEventHandler PacketReceived
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.PacketReceivedEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.PacketReceivedEvent -= value;
            }
        }

        private PropertyChangedEventHandler HostsChangedEvent;
        /// <summary>
        /// Event fired whenever a device is added or removed from the {<see cref="Hosts"/>} collection.
        /// </summary>
        public event PropertyChangedEventHandler HostsChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.HostsChangedEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.HostsChangedEvent -= value;
            }
        }



        private void NamerPacketNotify(object sender, TelvarenCogNamerPacketEventArgs e)
        {
            // Raised synchronously on the receiving thread for every parsed packet, before the
            // device type filter, so subscribers also see unsupported devices.
            if (PacketReceivedEvent != null)
                PacketReceivedEvent(this, e);

            if (!IsSupportedHostType(e.Device.Type))
                return;

            // Boot detection has two stages per MAC. An IPRequest starts tracking and fires
            // SystemBootDetected, and the next Hello from that MAC fires it again and ends
            // tracking.
            lock (this)
            {
                if (e.Command == TelvarenCogNamerCommand.IPRequest)
                {
                    // Repeated IPRequests from one MAC within 10000 ms are ignored. The subtraction
                    // stays correct when Environment.TickCount wraps from int.MaxValue to negative,
                    // because the default unchecked int arithmetic still yields the elapsed ticks.
                    if (!_bootTimes.ContainsKey(e.Device.MacAddressLong) || (Environment.TickCount - _bootTimes[e.Device.MacAddressLong]) > 10000)
                    {
                        _bootList[e.Device.MacAddressLong] = e.Device;
                        _bootTimes[e.Device.MacAddressLong] = Environment.TickCount;
                        NotifySystemBootDetected(e);
                    }
                }
                else if (e.Command == TelvarenCogNamerCommand.Hello && _bootList.ContainsKey(e.Device.MacAddressLong))
                {
                    NotifySystemBootDetected(e);
                    _bootList.Remove(e.Device.MacAddressLong);
                    _bootTimes.Remove(e.Device.MacAddressLong);
                }
            }
        }
        #endregion Events


        #region Class Fields
        internal static TraceSwitch __switch = new TraceSwitch("TelvarenNetworkMonitor", "Trace Level");
        /// <summary>
        /// The default of Any accepts every device type.
        /// </summary>
        private TelvarenNetworkDeviceType[] _deviceTypes = new TelvarenNetworkDeviceType[] {TelvarenNetworkDeviceType.Any};
            
        //variables:
        Dictionary<string, TelvarenCogNamerDevice> _internalHosts = new Dictionary<string, TelvarenCogNamerDevice>();
        AutoResetEvent _newHostEvent = new AutoResetEvent(false);
        private TelvarenCogNamerProtocolHandler _V4Handler;
        private bool _refreshQueued = false;
        private SynchronizationContext _syncContext;
        private bool _isDisposed;
        IList<TelvarenCogNamerDevice> _hosts;
        bool _discoverMisconfiguredDevices = false;

        private TelvarenNetworkMonitorNetworkInterface _netInterface;
        /// <summary>
        /// Keyed by the numeric MAC, unlike _internalHosts, which uses the string form. Refresh
        /// clears both boot maps.
        /// </summary>
        private Dictionary<long, TelvarenCogNamerDevice> _bootList = new Dictionary<long, TelvarenCogNamerDevice>();
        private Dictionary<long, int> _bootTimes = new Dictionary<long, int>();

        #endregion  Class Fields
    }
}
