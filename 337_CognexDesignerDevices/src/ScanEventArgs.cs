/*
 * Carries the addresses a DeviceScanner found to DevicesFound handlers; the array is stored as
 * given and exposed as IEnumerable.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.Core;

namespace Cognex.Designer.Devices
{
    public class ScanEventArgs : EventArgs
    {
        private readonly DeviceAddress[] devices;

        public ScanEventArgs(DeviceAddress[] devices)
        {
            this.devices = devices;
        }

        public IEnumerable<DeviceAddress> Devices
        {
            get { return devices; }
        }
    }
}
