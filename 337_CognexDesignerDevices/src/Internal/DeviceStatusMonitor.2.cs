using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using System;
using System.Threading;

namespace Cognex.Designer.Devices.Internal
{
    /// <summary>
    /// Defines a service for monitoring and observing device connection status.
    /// </summary>
    public class DeviceStatusMonitor
    {
        private IDevice _device;
        private EventHandler _deviceChanged;
        private DeviceAddress _address;
        private Exception _lastConnectionException;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceStatusMonitor"/> class.
        /// </summary>
        public DeviceStatusMonitor()
        {
            // Subscribes to a host-wide event and never unsubscribes, so the host keeps every
            // monitor it has seen reachable.
            Host.Register.ComponentRemoving += this.ComponentRemoving;
        }

        /// <summary>
        /// Occurs when the Device has changed.
        /// </summary>
        public event EventHandler DeviceChanged
        {
            // Lock-free add: retries the compare-exchange until no other thread changed the
            // delegate between read and swap, so concurrent subscriptions are never lost.
            add
            {
                EventHandler onDeviceChanged;
                EventHandler targetA1 = this._deviceChanged;

                do
                {
                    onDeviceChanged = targetA1;
                    targetA1 = Interlocked.CompareExchange<EventHandler>(
                                                     ref this._deviceChanged, onDeviceChanged + value, onDeviceChanged);
                }
                while (
                    targetA1 != onDeviceChanged);
            }
            // Same retry loop as add; removing a handler that was never added leaves the delegate
            // unchanged.
            remove
            {
                EventHandler onDeviceChanged;
                EventHandler targetA1 = this._deviceChanged;

                do
                {
                    onDeviceChanged = targetA1;
                    targetA1 = Interlocked.CompareExchange<EventHandler>(
                                                     ref this._deviceChanged, onDeviceChanged - value, onDeviceChanged);
                }
                while (
                    targetA1 !=
                    onDeviceChanged);
            }
        }

        /// <summary>
        /// Gets or sets the address for the device.
        /// </summary>
        /// <value>
        /// The address for the device.
        /// </value>
        public DeviceAddress Address
        {
            get { return this._address; }
            set { this._address = value; }
        }

        /// <summary>
        /// Gets or sets the last connection exception.
        /// </summary>
        /// <value>
        /// The last connection exception.
        /// </value>
        public Exception LastConnectionException
        {
            get { return this._lastConnectionException; }
            set { this._lastConnectionException = value; }
        }

        /// <summary>
        /// Gets or sets the device.
        /// </summary>
        /// <value>
        /// The device.
        /// </value>
        public IDevice Device
        {
            get
            {
                return this._device;
            }
            set
            {
                // Setting the same instance raises no event; setting null after a device does
                // raise one.
                if (this._device != value)
                {
                    this._device = value;
                    this.OnDeviceChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets the unique id for this device.
        /// </summary>
        public string UID
        {
            get
            {
                // Address takes precedence over Device; with neither, the result is an empty
                // string rather than null.
                if (this.Address != null)
                {
                    return this.Address.UID;
                }
                else if (this.Device != null)
                {
                    return this.Device.UID;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Determine if current device can be export.
        /// </summary>
        /// <returns>true if IExportable.CanExport returns true.</returns>
        public bool CanExport()
        {
            var exportable = this.Device as IExportable;
            
            if (exportable != null)
            {
                return exportable.CanExport();
            }

            // A missing device, or one that is not IExportable, reports false rather than
            // throwing.
            return false;
        }

        /// <summary>
        /// Export current device.
        /// </summary>
        /// <returns>Device Project Content.</returns>
        public ProjectContent Export()
        {
            var exportable = this.Device as IExportable;
            // Unlike CanExport, this throws when there is nothing to export, so callers should
            // check CanExport first.
            if (exportable == null)
                throw new Exception("Current Device can not exportable.");
            var context = new ExportContext(exportable);
            return exportable.Export(context);
        }

        /// <summary>
        /// Converts the device identification string to displayable name.
        /// </summary>
        /// <returns></returns>
        public string ToDisplayName()
        {
            if (this.Address != null)
                return this.Address.UID;
            if (this.Device != null)
                return this.Device.UID;
            return "";
        }

        /// <summary>
        /// Raises the DeviceChanged event.
        /// </summary>
        /// <param name="e">An <see cref="System.EventArgs" /> that contains the event data.</param>
        protected virtual void OnDeviceChanged(EventArgs e)
        {
            // Copies the delegate first so a handler removed on another thread cannot leave it
            // null between the check and the call.
            var handler = this._deviceChanged;

            if (handler != null)
                handler(this, e);
        }

        private void ComponentRemoving(object sender, ComponentEventArgs e)
        {
            // Matches by handle, not reference, and clears through the Device setter so
            // DeviceChanged is raised.
            if (this._device != null && e.Handle == this._device.Handle)
                this.Device = null;
        }
    }
}
