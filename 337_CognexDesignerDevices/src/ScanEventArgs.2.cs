using System;
using System.Collections.Generic;

namespace Cognex.Designer.Devices
{
    /// <summary>
    /// Provides data for the <see cref="IDeviceScanner.DevicesFound"/> event.
    /// </summary>
    public class ScanEventArgs : EventArgs
    {
        /// <summary>
        /// The array is kept by reference and exposed as an enumerable, so changes to the caller's
        /// array show through.
        /// </summary>
        private readonly DeviceAddress[] _devices;

        /// <summary>
        /// Initializes a new instance of the <see cref="ScanEventArgs" /> class.
        /// </summary>
        /// <param name="devices">The devices.</param>
        public ScanEventArgs(DeviceAddress[] devices)
        {
            // A null array is stored as given, and Devices then returns null.
            _devices = devices;
        }

        /// <summary>
        /// Gets the devices.
        /// </summary>
        /// <value>
        /// The devices.
        /// </value>
        public IEnumerable<DeviceAddress> Devices
        {
            get { return _devices; }
        }
    }
}
