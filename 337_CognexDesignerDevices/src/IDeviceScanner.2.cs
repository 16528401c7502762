/*
 * Scan returns void, so found devices reach callers only through DevicesFound, while
 * GetDefaultConnections returns addresses directly.
 */
using System;
namespace Cognex.Designer.Devices
{
    public interface IDeviceScanner
    {
        event EventHandler<ScanEventArgs> DevicesFound;
        string DeviceCategory { get; }
        DeviceAddress[] GetDefaultConnections();
        void Scan();
    }
}
