/*
 * Base for device scanners: Scan runs the subclass's InternalScan, which reports what it finds
 * through NotifyDevicesFound to DevicesFound subscribers, and CreateNewDeviceAddress stamps each
 * new address with the scanner's category.
 */
using System;
using Cognex.Designer.Core.Internal.Attributes;

namespace Cognex.Designer.Devices
{

    [Ignore]
    public abstract class DeviceScanner : IDeviceScanner
    {

        protected DeviceScanner()
        {
        }

        public event EventHandler<ScanEventArgs> DevicesFound;

        public string DeviceCategory
        {
            // Calls GetCategory on every access, so the value is whatever the subclass returns at
            // that moment.
            get { return GetCategory(); }
        }

        public virtual DeviceAddress[] GetDefaultConnections()
        {
            return new DeviceAddress[0];
        }

        public void Scan()
        {
            InternalScan();
        }

        protected abstract void InternalScan();

        protected abstract string GetCategory();

        protected void NotifyDevicesFound(DeviceAddress[] devices)
        {
            // With no handler attached, the found devices are dropped.
            if (DevicesFound != null)
                DevicesFound(this, new ScanEventArgs(devices));
        }

        protected DeviceAddress CreateNewDeviceAddress()
        {
            DeviceAddress devAddress = new DeviceAddress();
            devAddress.DeviceCategory = GetCategory();

            return devAddress;
        }
    }

}
