using System;

namespace Cognex.Designer.Devices.Internal
{
    /// <summary>
    /// Event argument for detecting device status
    /// </summary>
    public class DeviceStatusEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="device">DeviceStatusMonitor </param>
        public DeviceStatusEventArgs(DeviceStatusMonitor device)
        {
            m_DeviceStatus = device;
        }
        /// <summary>
        /// DeviceStatusMonitor
        /// </summary>
        public DeviceStatusMonitor DeviceStatus
        {
            get { return m_DeviceStatus; }
        }
        /// <summary>
        /// The monitor is fixed when the event args are constructed, so every handler gets the same
        /// instance. A null monitor is not rejected.
        /// </summary>
        private readonly DeviceStatusMonitor m_DeviceStatus;
    }
}
