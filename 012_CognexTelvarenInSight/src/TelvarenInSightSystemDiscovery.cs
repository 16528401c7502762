/*
 * Reports In-Sight sensors seen by a SolmetorNetworkListener as Telvaren system information, and
 * raises boot events from the listener's namer packets. GetDetectedSystems converts the listener's
 * host collection into an array and rebuilds it only when the listener hands back a different
 * collection instance. Emulator hosts are kept or dropped by whether their address belongs to this
 * machine. The namer packet callback is installed on the listener only while either event has a
 * subscriber. Start packets record a sensor by MAC in _bootList and raise SystemBootDetected; Stop
 * packets raise it only for MACs recorded since the last RefreshDetectedSystems.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cognex.InSight;
using Cognex.InSight.Net;
using Cognex.InSight.Sensor;
using Cognex.Telvaren.Common;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Net;
using Cognex.Telvaren.Net.Implementation;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.Services.Implementation;
using System.Net;

namespace Cognex.Telvaren.InSight
{
    /// <summary>
    /// Implements <see cref="ITelvarenSystemDiscoveryService"/> for InSight sensors.
    /// </summary>
    internal class TelvarenInSightSystemDiscovery : ITelvarenSystemBootDetectionService, ITelvarenRemoteSystemDiscoveryService, ITelvarenSystemDiscoveryService, IDisposable
    {
        /// <summary>
        /// Sensors whose Start packet arrived since the last refresh, keyed by MAC. A Stop for a
        /// MAC not in this list raises no event.
        /// </summary>
        readonly Dictionary<long, SolmetorHostSensor> _bootList = new Dictionary<long, SolmetorHostSensor>();

        /// <summary>
        /// Construct a new TelvarenInSightSystemDiscovery with all required
        /// dependencies.
        /// </summary>
        public TelvarenInSightSystemDiscovery()
        {
            // The listener is created here, owned by this instance and released in Dispose.
            this._networkListener = new SolmetorNetworkListener();
        }

        /// <summary>
        /// Discard unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            if (this._networkListener != null)
            {
                this._networkListener.Dispose();
                // Nulling the field makes a second Dispose call do nothing.
                this._networkListener = null;
            }
        }

        /// <summary>
        /// The cache is keyed on reference identity: if the listener returns the same collection
        /// object as last time, the previously built array is returned as is. Callers of repeated
        /// calls therefore share one array instance.
        /// </summary>
        public ITelvarenSystemInformation[] GetDetectedSystems () {
            SolmetorHostCollection hosts = this._networkListener.Hosts;
            if (!object.ReferenceEquals(hosts, this._hosts))
            {
                this._hosts = hosts;
                List<ITelvarenSystemInformation> systems = new List<ITelvarenSystemInformation>();
                foreach (SolmetorHostSensor host in hosts)
                {
                    // Only these three exception types drop a single host and let the loop
                    // continue; any other exception leaves the method.
                    try {
                        // A host for which no type information is found is skipped.
                        TelvarenInSightSystemTypeInformation info = TelvarenInSightSystemManager.GetSystemTypeInfo(host);
                        if (info != null) {
                            // Only emulator hosts are filtered, and only while the filter is not
                            // None. With None they fall to the else branch and are always added.
                            // An emulator with a null IPAddress is dropped when filtering.
                            if (info.UrlPrefix == "telvaren-isemu" && this._inSightEmulatorFilter != EmulatorFilter.None)
                            {
                                if (host.IPAddress != null)
                                {
                                    bool local = false;
                                    // The host counts as local when its address equals any address
                                    // that DNS resolves for this machine's own host name. This
                                    // lookup runs for each emulator host on every rebuild.
                                    foreach (System.Net.IPAddress address in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
                                    {
                                        if (address.Equals(host.IPAddress)) {
                                            local = true;
                                            break;
                                        }
                                    }
                                    if (local)
                                    {
                                        // With the default filter Local (1), a local emulator
                                        // passes because 1 & 1 is nonzero.
                                        if ((this._inSightEmulatorFilter & EmulatorFilter.Local) != EmulatorFilter.None)
                                        {
                                            systems.Add(CreateSystemInformation(host, info.UrlPrefix));
                                        }
                                    }
                                    else
                                    {
                                        // With the default filter Local (1), a remote emulator is
                                        // dropped because 1 & 2 is 0.
                                        if ((this._inSightEmulatorFilter & EmulatorFilter.Remote) != EmulatorFilter.None) {
                                            systems.Add(CreateSystemInformation(host, info.UrlPrefix));
                                        }
                                    }
                                }
                            }
                            else {
                                systems.Add(CreateSystemInformation(host, info.UrlPrefix));
                            }
                        }
                    }
                    catch (NullReferenceException) { }
                    catch (FormatException) { }
                    catch (ArgumentException) { }
                }

                // The array is cached together with the _hosts reference set above.
                this._detectedSystems = systems.ToArray();
            }

            return this._detectedSystems;
        }

        /// <summary>
        /// Create an instance of <see cref="TelvarenSystemInformation"/>
        /// corresponding to the IP address of the given <see cref="SolmetorHostSensor"/>.
        /// </summary>
        /// <param name="sensor">
        /// The sensor descriptor.
        /// </param>
        /// <returns>
        /// Returns an instance of <see cref="TelvarenSystemInformation"/>
        /// corresponding to the IP address of the given <see cref="SolmetorHostSensor"/>.
        /// </returns>
        private static ITelvarenSystemInformation CreateSystemInformation(SolmetorHostSensor sensor, string prefix)
        {
            string url;
            string ipAddress = sensor.IPAddressString;
            // Determine if the address is a self-assigned address. Only then do
            // we use the device name to construct the URL.
            bool linkLocal = false;
            if (ipAddress.StartsWith("169.254.")) {
                url = TelvarenUrl.CreateNamedSystemUrl(prefix, sensor.Name);
                // The link-local flag also selects Local rather than All as the ethernet device
                // scope below.
                linkLocal = true;
            }
            else {
                url = prefix + "://" + ipAddress;
            }

            string serialNumber = String.Empty;
            try {
                serialNumber = sensor.SerialNumber;
            }
            catch {
                // Ignore serial number errors and use an empty serial number.
            }

            // Unlike the serial number, these properties are read without a guard. Exceptions from
            // them reach the caller, where GetDetectedSystems catches three types and
            // NamerPacketNotify swallows all.
            TelvarenEthernetSettings ethernet = new TelvarenEthernetSettings(sensor.Name,
                                               sensor.MacAddressLong,
                                               sensor.IPAddress.ToString(),
                                               sensor.SubnetMask.ToString(),
                                               sensor.NetworkSettings.DefaultGateway.ToString(),
                                               sensor.NetworkSettings.DnsServer.ToString(),
                                               sensor.NetworkSettings.DomainName,
                                               sensor.NetworkSettings.DhcpEnabled,
                                               linkLocal ? TelvarenEthernetDeviceScope.Local : TelvarenEthernetDeviceScope.All,
                                               sensor.LocalInterface);

            // A null version becomes an empty string. The system type is looked up from the URL
            // built above.
            TelvarenSystemInformation sysInfo = new TelvarenSystemInformation(
                url,
                ethernet,
                sensor.ModelNumber,
                serialNumber,
                sensor.Version == null ? string.Empty : sensor.Version.ToString(),
                sensor.Name,
                TelvarenInSightSystemManager.GetDisplayName(sensor.Name, prefix),
                "In-Sight sensor model " + sensor.ModelNumber,
                "",
                sensor.MacAddress,
                TelvarenInSightSystemManager.StaticGetSystemType(url)
                );

            return sysInfo;
        }

        /// <summary>
        /// See <see cref="ITelvarenRemoteSystemDiscoveryService.BeginResolveSystem"/>.
        /// </summary>
        public ITelvarenAsyncMethod BeginResolveSystem(string address)
        {
            // Returns null when the address maps to no In-Sight system type. Otherwise it returns
            // an async method that carries a NotImplementedException.
            ITelvarenAsyncMethod am = null;
            ITelvarenSystemType st = TelvarenInSightSystemManager.StaticGetSystemType(address);
            if (st != null)
            {
                am = new TelvarenAsyncMethodError(new NotImplementedException());
            }
            return am;
        }

        public void RefreshDetectedSystems()
        {
            // Clearing forgets every recorded Start, so a Stop that arrives after a refresh raises
            // no event. The listener is refreshed only if it has not been disposed.
            this._bootList.Clear();
            if (this._networkListener != null)
            {
                this._networkListener.Refresh();
            }
        }

        public bool DetectMisconfiguredDevices
        {
            get
            {
                // The property maps to the MisconfiguredDevices bit of the listener's scope. The
                // setter sets or clears only that bit and leaves the others as they are.
                return (this._networkListener.Scope & SolmetorNetworkMonitorScope.MisconfiguredDevices) != 0;
            }
            set
            {
                if (value)
                {
                    this._networkListener.Scope |= SolmetorNetworkMonitorScope.MisconfiguredDevices;
                }
                else
                {
                    this._networkListener.Scope &= ~SolmetorNetworkMonitorScope.MisconfiguredDevices;
                }
            }
        }

        public event TelvarenSystemInformationEventHandler SystemBootDetected
        {
            add
            {
                // After each add or remove, the callback is re-evaluated, so the listener gets a
                // callback only while someone is subscribed.
                this._systemBootEvent += value;
                this.UpdateNamerPacketCallback();
            }
            remove
            {
                this._systemBootEvent -= value;
                this.UpdateNamerPacketCallback();
            }
        }

        public TelvarenRemoteSubnet[] GetRemoteSubnets()
        {
            // Load Remote Subnet List
            IList<SolmetorNetworkMonitorSubnet> inSightlist = this._networkListener.RemoteSubnets;
            // The subnets are copied into a new array, so changing the returned array does not
            // change the listener's list.
            TelvarenRemoteSubnet[] telvarenSubnets = new TelvarenRemoteSubnet[inSightlist.Count];
            for (int i = 0; i < (inSightlist.Count); i++)
            {
                telvarenSubnets[i] = new TelvarenRemoteSubnet(inSightlist[i].IPAddress, inSightlist[i].SubnetMask);
            }
            return telvarenSubnets;
        }

        public void AddRemoteSubnet(TelvarenRemoteSubnet subnet)
        {
            // Builds a listener subnet from the address and mask and adds it to the listener's
            // list.
            this._networkListener.RemoteSubnets.Add(new SolmetorNetworkMonitorSubnet(subnet.IPAddress, subnet.Mask));
        }

        public void RemoveRemoteSubnet(TelvarenRemoteSubnet subnet)
        {
            this._networkListener.RemoteSubnets.Remove(new SolmetorNetworkMonitorSubnet(subnet.IPAddress, subnet.Mask));
        }

        internal SolmetorNetworkListener NetworkListener
        {
            get
            {
                return this._networkListener;
            }
        }

        /// <summary>
        /// Subscribers receive every raw namer packet before any type, version or scope filtering
        /// is applied.
        /// </summary>
        internal event SolmetorNetworkListener.NamerPacketNotify NamerPacketReceived
        {
            add
            {
                this._packetNotify += value;
                this.UpdateNamerPacketCallback();
            }
            remove
            {
                this._packetNotify -= value;
                this.UpdateNamerPacketCallback();
            }
        }

        private void UpdateNamerPacketCallback()
        {
            // The callback is needed when either delegate is non-null. A non-null delegate always
            // has at least one target, so the length checks do not change the result.
            bool needCallback = false;
            if (this._packetNotify != null)
            {
                if (this._packetNotify.GetInvocationList().Length > 0)
                {
                    needCallback = true;
                }
            }
            else if (this._systemBootEvent != null)
            {
                if (this._systemBootEvent.GetInvocationList().Length > 0)
                {
                    needCallback = true;
                }
            }

            // The _namerPacketCallbackInstalled flag ensures InitCameraConfiguration is called
            // only on transitions: with the handler when the first subscriber appears, and with
            // null when the last one leaves.
            if (needCallback && !this._namerPacketCallbackInstalled) {
                this._networkListener.InitCameraConfiguration(new SolmetorNetworkListener.NamerPacketNotify (this.NamerPacketNotify));
            }
            else if (!needCallback && this._namerPacketCallbackInstalled) {
                this._networkListener.InitCameraConfiguration(null);
            }

            this._namerPacketCallbackInstalled = needCallback;
        }

        private void NamerPacketNotify(SolmetorNetworkMonitorCommand cmd, SolmetorHostSensor sensor)
        {
            // Raw subscribers are notified first, even for packets the filtering below discards.
            if (this._packetNotify != null) {
                this._packetNotify(cmd, sensor);
            }

            // filter out service hosts
            if (sensor.Subtype != SolmetorHostSubtype.Service)
            {
                // Only Insight and Vppxxx host types can raise boot events.
                if (sensor.Type == SolmetorHostType.Insight || sensor.Type == SolmetorHostType.Vppxxx)  {

                    // For v4.0 In-Sight sensors or greater, filter out events from local connections.
                    if (sensor.Version != null && sensor.Version.Major >= 4 && ((int) (sensor.Scope & SolmetorNetworkMonitorScope.LocalSubnet) != 0))
                    {
                        // For example, a 4.x sensor whose scope includes LocalSubnet is dropped
                        // here, while a 3.x sensor with the same scope continues.
                        return;
                    }

                    // If this returns null, reading UrlPrefix below throws inside the try, and the
                    // packet raises no event.
                    TelvarenInSightSystemTypeInformation info = TelvarenInSightSystemManager.GetSystemTypeInfo(sensor);
                    
                    try {
                        if (cmd == SolmetorNetworkMonitorCommand.Start)
                        {
                            // The indexer overwrites the entry for a repeated Start from the same
                            // MAC, so the list holds one entry per MAC, yet each Start still
                            // raises the event.
                            this._bootList[sensor.MacAddressLong] = sensor;
                            if (this._systemBootEvent != null)
                            {
                                this._systemBootEvent(this, new TelvarenSystemInformationEventArgs(CreateSystemInformation(sensor, info.UrlPrefix)));
                            }
                        }
                        else if (cmd == SolmetorNetworkMonitorCommand.Stop)
                        {
                            // Removing the key means that only the first Stop after a Start raises
                            // the event. The event arguments are the same kind for Start and Stop
                            // and do not carry the command.
                            if (this._bootList.ContainsKey(sensor.MacAddressLong)) {
                                this._bootList.Remove(sensor.MacAddressLong);
                                if (this._systemBootEvent != null) {
                                    this._systemBootEvent(this, new TelvarenSystemInformationEventArgs(CreateSystemInformation(sensor, info.UrlPrefix)));
                                }
                            }
                        }
                    }
                    catch (Exception) {
                        // Squelch all errors.
                    }
                }
            }
        }

        #region Fields

        /// <summary>
        /// Holds the listener; it is set to null by Dispose.
        /// </summary>
        private SolmetorNetworkListener _networkListener;
        /// <summary>
        /// The last host collection instance converted by GetDetectedSystems.
        /// </summary>
        private SolmetorHostCollection _hosts;
        private ITelvarenSystemInformation[] _detectedSystems;

        #region Namer Packet Callback Handling

        private SolmetorNetworkListener.NamerPacketNotify _packetNotify;
        /// <summary>
        /// Records whether the listener currently holds this instance's NamerPacketNotify callback.
        /// </summary>
        private bool _namerPacketCallbackInstalled;

        #endregion

        /// <summary>
        /// Backing delegate for SystemBootDetected; it is also consulted when deciding whether the
        /// callback is needed.
        /// </summary>
        private TelvarenSystemInformationEventHandler _systemBootEvent;

        /// <summary>
        /// These are bit flags. All (0xffff) includes both the Local and the Remote bits.
        /// </summary>
        [Flags]
        private enum EmulatorFilter
        {
            None = 0x0000,
            Local = 0x0001,
            Remote = 0x0002,
            All = 0xffff
        }

        /// <summary>
        /// By default, emulators running on this machine are reported and emulators on other hosts
        /// are dropped.
        /// </summary>
        private EmulatorFilter _inSightEmulatorFilter = EmulatorFilter.Local;
        #endregion
    }
}
