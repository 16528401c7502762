using Cognex.Designer.Core.Internal.Attributes;
using System;

namespace Cognex.Designer.Devices
{
    /// <summary>
    /// A class which can find devices.
    /// </summary>
    [Ignore]
    public abstract class DeviceScanner : IDeviceScanner
    {
        /// <summary>
        /// Raises the <see cref="E:DevicesFound" /> event.
        /// </summary>
        /// <param name="devices">The devices which have been found.</param>
        protected void NotifyDevicesFound(DeviceAddress[] devices)
        {
            // The null check means raising with no subscribers does nothing; the handler field is
            // read twice, so an unsubscribe between the check and the call can race.
            if (DevicesFound != null)
            {
                DevicesFound(this, new ScanEventArgs(devices));
            }
        }

        /// <summary>
        /// When overridden by the implementation class, scans for devices 
        /// and calls <see cref="M:NotifyDevicesFound" /> when devices are found.
        /// </summary>
        protected abstract void InternalScan();

        /// <summary>
        /// When overridden by the implementation class, returns the device 
        /// category of the devices found by the scanner.
        /// </summary>
        /// <returns>
        /// A device category. 
        /// </returns>
        protected abstract string GetCategory();

        /// <summary>
        /// Occurs when new devices are found.
        /// </summary>
        public event EventHandler<ScanEventArgs> DevicesFound;

        /// <summary>
        /// Gets the device category of the devices found by the scanner.
        /// </summary>
        public string DeviceCategory
        {
            // Evaluated on every access, so the subclass decides whether the category is fixed.
            get { return GetCategory(); }
        }

        /// <summary>
        /// When overridden by the implementation class, returns a list of auto-generated
        /// device addresses so devices can be found even when no devices are found during
        /// a scan.
        /// </summary>
        /// <remarks>
        /// The subclass may override the function to return an empty array (and
        /// not scan for devices at all) if there is something not fast enough about scanning
        /// for devices.
        /// </remarks>
        /// <returns>
        /// An array of all default device addresses.
        /// </returns>
        public virtual DeviceAddress[] GetDefaultConnections()
        {
            // The default is an empty array, never null, so callers can enumerate it directly.
            return new DeviceAddress[0];
        }

        /// <summary>
        /// Starts a scan.  If new devices are discovered, the <see cref="E:DevicesFound" /> event
        /// will be raised for each discovered device.
        /// </summary>
        public void Scan()
        {
            // Scan only delegates; whether it blocks and how often DevicesFound fires depend
            // entirely on the subclass.
            InternalScan();
        }

        /// <summary>
        /// Creates a new device address with the <see cref="P:DeviceCategory" /> set
        /// to the category for the device address.
        /// </summary>
        /// <returns>
        /// An empty device address.
        /// </returns>
        protected DeviceAddress CreateNewDeviceAddress()
        {
            // New addresses are stamped with this scanner's category so they match the category
            // registered in DriverAssociations.
            return new DeviceAddress() { DeviceCategory = GetCategory() };
        }
    }
}
