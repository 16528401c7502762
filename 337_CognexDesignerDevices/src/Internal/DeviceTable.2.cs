/*
 * Keeps one DeviceStatusMonitor per uid in a dictionary guarded by deviceLock; an entry can be
 * created from a discovered address or from a live device handle, and DeviceRegistered is raised
 * only when the entry is first created. When enabled, a 30-second timer takes a snapshot of the
 * device handles, reconnects each non-simulated device whose Check fails, and records the outcome
 * as that device's connection error. It then does the same for connected components found through
 * the host register. Snapshots are copied under the lock, and calls to devices are made outside
 * it. Entries are removed only when a monitor reports a change that leaves both its device and its
 * address null.
 */
namespace Cognex.Designer.Devices.Internal
{
    using System;
    using System.Collections.Generic;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Diagnostics.Logging;
    using System.Linq;
    using System.Timers;
    using Resources = Cognex.Designer.Devices.Properties.Resources;

    /// <summary>
    /// The <see cref="DeviceTable"/> manages the state of the devices that are connecting through the Devices API.
    /// </summary>
    public class DeviceTable
    {
        private static readonly ILogger logger = LogManager.GetLogger(typeof(DeviceTable));

        /// <summary>
        /// Keyed by uid; an entry can hold an Address, a Device, or both. Every access after
        /// construction happens under deviceLock.
        /// </summary>
        private readonly Dictionary<string, DeviceStatusMonitor> deviceMap;

        private readonly object deviceLock = new object();

        private Timer checkConnections;

        /// <summary>
        /// Set for the whole of a device check pass, so a tick that arrives while an earlier pass
        /// is still running returns at once. System.Timers.Timer raises Elapsed on pool threads.
        /// </summary>
        private bool performingConnectionCheck;

        /// <summary>
        /// Same guard as performingConnectionCheck, for the component pass in CheckCss.
        /// </summary>
        private bool checkForCssChanges;

        public DeviceTable()
        {
            this.deviceMap = new Dictionary<string, DeviceStatusMonitor>();
            // The interval is 30000 ms, so 30 seconds. A new System.Timers.Timer is not running,
            // so no checks happen until CheckConnectionsEnabled is set to true. Assigning through
            // the property hooks up Elapsed.
            this.CheckConnections = new Timer(30000);
        }

        private Timer CheckConnections
        {
            get
            {
                return this.checkConnections;
            }

            set
            {
                // The setter moves the Elapsed subscription from the old timer to the new one.
                // Reassigning the same instance returns early, so the handler is never attached
                // twice.
                if (this.checkConnections == value)
                    return;

                if (this.checkConnections != null)
                    this.checkConnections.Elapsed -= this.CheckConnectionsOnTimerElapsed;

                this.checkConnections = value;

                if (this.checkConnections != null)
                    this.checkConnections.Elapsed += this.CheckConnectionsOnTimerElapsed;
            }
        }

        /// <summary>
        /// Triggered when a new device is registered.
        /// </summary>
        public event EventHandler<DeviceStatusEventArgs> DeviceRegistered;

        /// <summary>
        /// Indicates if CheckConnections is enabled.
        /// </summary>
        public bool CheckConnectionsEnabled
        {
            get
            {
                return this.CheckConnections.Enabled;
            }

            set
            {
                // Start and Stop on the timer toggle its Enabled flag, which is what the getter
                // reads back.
                if (value == true)
                    this.StartTimer();
                else
                    this.StopTimer();
            }
        }

        /// <summary>
        /// Gets all available Devices.
        /// </summary>
        public DeviceStatusMonitor[] GetAvailableDevices()
        {
            lock (this.deviceLock)
            {
                return this.deviceMap.Values.ToArray();
            }
        }

        /// <summary>
        /// Gets a value indicating if the device is present.
        /// </summary>
        public bool IsDevicePresent(string uid)
        {
            // Reads the map under deviceLock; a uid that is only registered by address, with no
            // device yet, counts as not present.
            lock (this.deviceLock)
            {
                return this.deviceMap.ContainsKey(uid) && this.deviceMap[uid].Device != null;
            }
        }

        /// <summary>
        /// Gets if a device connection failed.
        /// </summary>
        public DeviceConnectionState GetDeviceConnectionState(string uid)
        {
            lock (this.deviceLock)
            {
                DeviceStatusMonitor status;
                // Returns null both for an unknown uid and for an entry that has only an address.
                if (this.deviceMap.ContainsKey(uid) == true)
                    status = this.deviceMap[uid];
                else
                    return null;

                if (status.Device == null)
                    return null;

                // LastConnectionException is set back to null after a successful reconnect in
                // InvokeConnectionManager, so a non-null value reflects the most recent failed
                // check.
                return new DeviceConnectionState(
                    uid,
                    status.Device.IsConnected,
                    status.LastConnectionException);
            }
        }

        /// <summary>
        /// Registers a device by uid.
        /// </summary>
        /// <param name="deviceAddress">The DeviceAddress.</param>
        public void RegisterAvailableDevice(DeviceAddress deviceAddress)
        {
            DeviceStatusMonitor status = null;
            bool isNewDevice = false;

            lock (this.deviceLock)
            {
                if (logger.IsTraceEnabled)
                    logger.Trace(Resources.DiagnosticsNewDevice, deviceAddress.UID);

                // If the device was registered first, its entry has a null Address; the address is
                // filled in without raising DeviceRegistered. An address that is already set is
                // never replaced.
                if (!this.deviceMap.ContainsKey(deviceAddress.UID))
                {
                    status = new DeviceStatusMonitor();
                    status.Address = deviceAddress;
                    this.deviceMap.Add(deviceAddress.UID, status);

                    isNewDevice = true;
                }
                else if (this.deviceMap[deviceAddress.UID].Address == null)
                {
                    this.deviceMap[deviceAddress.UID].Address = deviceAddress;
                }
            }

            // Raised only for a newly created entry, and after the lock is released, so handlers
            // run without holding deviceLock.
            if (isNewDevice == true)
                this.DeviceRegistered?.Invoke(this, new DeviceStatusEventArgs(status));
        }

        /// <summary>
        /// Enables or disables all devices by calling DeviceDefinition.IDevice.Enabled.
        /// </summary>
        internal void EnableDevices(bool enabled)
        {
            IDevice[] connectedDevices;

            lock (this.deviceLock)
            {
                // Entries that have only an address contribute null here; the loop skips them.
                connectedDevices = this.deviceMap.Values.Select(x => x.Device).ToArray();
            }

            for (int i = 0; i < connectedDevices.Length; i++)
            {
                var device = connectedDevices[i];

                if (device == null)
                    continue;

                try
                {
                    device.Enabled = enabled;
                } 
                catch (Exception e)
                {
                    // A failure on one device is logged and does not stop the others from being
                    // set.
                    logger.InfoException(string.Format(Resources.DiagnosticsSetEnabled, device.UID), e);
                }
            }
        }

        /// <summary>
        /// Registers the device.
        /// </summary>
        internal void RegisterDevice(IDevice device)
        {
            DeviceStatusMonitor status = null;
            bool newDevice = false;

            lock (this.deviceLock)
            {
                if (!this.deviceMap.ContainsKey(device.UID))
                {
                    // Only entries created here subscribe to DeviceChanged, so cleanup in
                    // OnDeviceChanged applies to monitors built by this method.
                    status = new DeviceStatusMonitor();

                    // Set the device (the handle to the underlying camera)
                    status.Device = device;
                    status.DeviceChanged += this.OnDeviceChanged;

                    this.deviceMap.Add(device.UID, status);
                    newDevice = true;
                }
                else
                {
                    // An existing entry, for example one created from an address, gets the new
                    // handle in place of the old one. No DeviceRegistered event is raised.
                    this.deviceMap[device.UID].Device = device;
                }
            }

            if (newDevice == true)
                this.DeviceRegistered?.Invoke(this, new DeviceStatusEventArgs(status));
        }

        /// <summary>
        /// Sets an exception the indicates the device could not connect. Affects the result of GetDeviceConnectionState().
        /// </summary>
        internal void SetConnectionError(IDevice device, Exception e)
        {
            lock (this.deviceLock)
            {
                // Unknown uids are ignored. Passing null clears the error, which is how a
                // successful reconnect is recorded.
                if (!this.deviceMap.ContainsKey(device.UID))
                    return;

                this.deviceMap[device.UID].LastConnectionException = e;
            }
        }

        /// <summary>
        /// Call after the device's uid has been changed. 
        /// </summary>
        internal void UpdateDeviceIdentifiers(IDevice device)
        {
            lock (this.deviceLock)
            {
                // If a device's uid is stale remove the existing registration
                var registeredUids = this.deviceMap.ToArray();
                // The loop runs over a copy, so it does not rely on the map staying unchanged
                // while monitors are modified.
                foreach(var monitor in registeredUids)
                {
                    if (monitor.Value.Device == null)
                        continue;

                    // Detaches a handle whose UID no longer matches its key. Example: the key is
                    // "A" but the device now reports "B"; the entry under "A" loses its Device,
                    // and RegisterDevice then files the device under "B".
                    if (monitor.Key != monitor.Value.Device.UID)
                    {
                        monitor.Value.Device = null;
                        continue;
                    }
                }
            }

            // Called after the lock is released; it creates or updates the entry under the
            // device's current uid.
            RegisterDevice(device);
        }

        private void OnDeviceChanged(object sender, EventArgs e)
        {
            // The sender is expected to be the monitor itself; any other sender is ignored.
            DeviceStatusMonitor status = sender as DeviceStatusMonitor;
            if (status == null)
                return;

            // Only perform a clean up when the device is gone and there is
            // no address object either.
            if (status.Device != null || status.Address != null)
                return;

            lock (this.deviceLock)
            {
                string delete = null;
                // The monitor does not give its key here, and keys can be stale, so the entry is
                // found by comparing references.
                foreach (var inventoryDevice in this.deviceMap)
                {
                    if (ReferenceEquals(inventoryDevice.Value, status))
                    {
                        delete = inventoryDevice.Key;
                        break;
                    }
                }

                if (delete != null)
                    this.deviceMap.Remove(delete);
            }
        }

        private void StartTimer()
        {
            this.CheckConnections.Start();
        }

        private void StopTimer()
        {
            this.CheckConnections.Stop();
        }

        /// <summary>
        /// Disconnect and reconnect devices.
        /// </summary>
        private void InvokeConnectionManager()
        {
            // Guard against overlapping timer ticks; the flag is cleared in finally, so the next
            // tick always runs.
            if (this.performingConnectionCheck)
                return;

            try
            {
                this.performingConnectionCheck = true;

                IDevice[] connectedDevices;

                lock (this.deviceLock)
                {
                    connectedDevices = this.deviceMap.Values.Select(x => x.Device).ToArray();
                }

                foreach(var device in connectedDevices)
                {
                    if (device == null)
                        continue;

                    try
                    {
                        // Simulated devices are never checked or restarted.
                        if (!device.IsSimulation)
                        {
                            // Check the connection and restart it if it reports as unhealthy
                            if (!device.Check())
                            {
                                // The device is disconnected, reconnected and its recorded error
                                // cleared, in that order. If any step throws, the catch below
                                // records that exception instead.
                                ConnectionUtilities.SafeDisconnect(device);
                                ConnectionUtilities.SafeConnect(device);
                                this.SetConnectionError(device, null);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        logger.TraceException(Resources.DiagnosticsCheckConnection, e);
                        // The failure is stored per device, and the loop goes on to the next one.
                        this.SetConnectionError(device, e);
                    }
                }                
            }
            catch (Exception e)
            {
                // Catches anything that escapes the per-device handling, so a timer tick never
                // ends with an exception.
                logger.ErrorException(Resources.DiagnosticsMainLoop, e);
            }
            finally
            {
                this.performingConnectionCheck = false;
            }
        }

        /// <summary>
        /// Method is called on a timer, attempts to disconnect and reconnect connected components.
        /// </summary>
        private void CheckCss()
        {
            if (this.checkForCssChanges)
                return;

            this.checkForCssChanges = true;

            // Get a list of connected components
            var components = Host.Register.FindComponents<IConnectedComponent>();

            // Cycle through components
            for (int i = 0; i < components.Length; i++)
            {
                var component = components[i];

                // If the connection checks out ignore it.
                if (component.CheckConnection())
                    continue;

                try
                {
                    // The order is disconnect, then connect. A failure is logged with the
                    // component's name, and the loop goes on.
                    component.Disconnect();
                    component.Connect();
                }
                catch (Exception e)
                {
                    logger.WarnException(Resources.DiagnosticsRestartStandardPort + component.Handle.Name, e);
                }
            }

            this.checkForCssChanges = false;
        }

        /// <summary>
        /// Runs on a timer thread: device handles are checked first, then connected components.
        /// </summary>
        private void CheckConnectionsOnTimerElapsed(object sender, EventArgs e)
        {
            this.InvokeConnectionManager();
            this.CheckCss();
        }        
    }
}
