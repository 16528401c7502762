using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using System;

namespace Cognex.Designer.Devices.Internal
{
    /// <summary>
    /// This class provides events, and methods to receive device events, and status
    /// </summary>
    public class DeviceStatusMonitor
    {
        private IDevice m_Device;
        private DeviceAddress m_Address;
        private Exception m_ConnectionException;

        /// <summary>
        /// Device changed event for when a device has touched this device status monitor
        /// </summary>
        public event EventHandler DeviceChanged;


        /// <summary>
        /// Constructor that makes subscription to component removing events
        /// </summary>
        public DeviceStatusMonitor()
        {
            // Lets the monitor drop its device when that component is removed from the register.
            Host.Register.ComponentRemoving += OnComponentRemoving;
        }
        /// <summary>
        /// The device address in which this object derives from
        /// </summary>
        public DeviceAddress Address
        {
            get { return m_Address; }
            set { m_Address = value; }
        }
        /// <summary>
        /// The last exception to occur when a connection had occured
        /// </summary>
        public Exception LastConnectionException
        {
            get { return m_ConnectionException; }
            set { m_ConnectionException = value; }
        }
        /// <summary>
        /// The IDevice interface object
        /// </summary>
        public IDevice Device
        {
            get { return m_Device; }
            set
            {
                // Setting the same device again raises no event. Setting null does raise
                // DeviceChanged.
                if (m_Device == value)
                    return;

                m_Device = value;
                OnDeviceChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns true if the device can be exported, for migration purposes
        /// </summary>
        public bool CanExport()
        {
            // Returns false when there is no device or the device is not IExportable.
            var exportable = Device as IExportable;
            return exportable != null && exportable.CanExport();
        }

        /// <summary>
        /// Returns the exported project content
        /// </summary>
        /// <exception cref="Exception">The device is not exportable.</exception>
        public ProjectContent Export()
        {
            var exportable = Device as IExportable;
            // This also throws when Device is null.
            if (exportable == null)
                throw new Exception("Error Exporting from a non exportable device");

            ExportContext context = new ExportContext(exportable);
            return exportable.Export(context);
        }

        /// <summary>
        /// A UID of the Device or it's Address in which was originated from
        /// </summary>
        public string UID => Address != null ? Address.UID : Device != null ? Device.UID : string.Empty;

        /// <summary>
        /// The address UID, or device UID which can be used to display on the device status GUI control
        /// </summary>
        public string ToDisplayName()
        {
            // Same precedence as UID: the address UID first, then the device UID, and an empty
            // string when neither is set.
            if (Address != null)
                return Address.UID;
            if (Device != null)
                return Device.UID;

            return "";
        }
        /// <summary>
        /// The method which a derived class from this base class can override
        /// in regards to the DeviceChanged event.
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected virtual void OnDeviceChanged(EventArgs e)
        {
            // The handler is copied first so an unsubscribe between the check and the call cannot
            // cause a null reference.
            EventHandler deviceChanged = DeviceChanged;
            if (deviceChanged != null)
                deviceChanged(this, e);
        }

        //  implementation

        private void OnComponentRemoving(object sender, ComponentEventArgs e)
        {
            if (m_Device == null)
                return;

            // Components are matched by Handle. Clearing through the property raises
            // DeviceChanged.
            if (e.Handle == m_Device.Handle)
            {
                Device = null;
            }
        }
    }
}
