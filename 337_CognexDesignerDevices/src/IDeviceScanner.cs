using System;

namespace Cognex.Designer.Devices
{
	/// <summary>
	/// Defines a device scanner. A DiscoverService manages one or more device scanners.
	/// A discover service is a service running in the application itself that collects
	/// information about scanners and provides associated services to clients.
	/// </summary>
	public interface IDeviceScanner
	{
		/// <summary>
		/// Occurs when the device scanner has found one or more devices.
		/// </summary>
		event EventHandler<ScanEventArgs> DevicesFound;

		/// <summary>
		/// Gets the device category of the device this scanner scans.
		/// </summary>
		string DeviceCategory { get; }

		/// <summary>
		/// Gets the device default connections.
		/// </summary>
		/// <returns>An array of device addresses.</returns>
		DeviceAddress[] GetDefaultConnections();

		/// <summary>
		/// Tells the scanner to scan for devices. When it has found one or
		/// more devices it generates a DevicesFound event. Which devices
		/// to search for or the maximum number of devices to find depends on
		/// the implementation and the device category.
		/// </summary>
		void Scan();
	}
}
