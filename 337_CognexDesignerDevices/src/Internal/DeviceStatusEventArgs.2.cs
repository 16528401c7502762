using System;

namespace Cognex.Designer.Devices.Internal
{
    /// <summary>
    /// Defines the event arguments for a DeviceStatus event.
    /// </summary>
    public class DeviceStatusEventArgs : EventArgs
    {
        /// <summary>
        /// A null monitor is accepted and passed through unchanged.
        /// </summary>
        private readonly DeviceStatusMonitor _device;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceStatusEventArgs"/> class.
        /// </summary>
        /// <param name="device">The connection status monitor for the device that has changed.</param>
        public DeviceStatusEventArgs(DeviceStatusMonitor device)
        {
            this._device = device;
        }

        /// <summary>
        /// Gets the <see cref="DeviceStatusMonitor"/> associated with this change.
        /// </summary>
        public DeviceStatusMonitor DeviceStatus
        {
            get
            {
                return this._device;
            }
        }
    }
}
