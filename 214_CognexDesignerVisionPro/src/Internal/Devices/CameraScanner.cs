/*
 * Finds camera ports on the hardware and reports each port not seen before to the scanner base as
 * a new device address. InternalScan holds a lock while it rescans the ports, skips port IDs
 * already recorded, and names each new port using the names of registered devices plus the names
 * already assigned in the same pass. The first scan that yields any ports also fixes the default
 * connections, and GetDefaultConnections runs a scan when none are set yet.
 */
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Devices;

namespace Cognex.Designer.VisionPro.Internal.Devices
{
	[System.Composition.Export(typeof(IDeviceScanner))]
	[System.Composition.Shared]
	internal class CameraScanner : DeviceScanner
	{
		private static readonly Diagnostics.Logging.ILogger TraceLogger = Diagnostics.Logging.LogManager.GetLogger("Cognex.Designer.VisionPro.Internal.Devices.CameraScanner");

		private readonly IVisionProHardware _hardware;
		/// <summary>
		/// IDs of every port ever turned into an address; entries are never removed, so a port
		/// whose device was deleted is not offered again by later scans.
		/// </summary>
		private readonly List<string> _cameraIds = new List<string>();

		private readonly object _lock = new object();

		private readonly Core.Internal.IRegister _objectRegister;

		[System.Composition.ImportingConstructor]
		public CameraScanner(IVisionProHardware hardware, Core.Internal.IRegister register)
		{
			_hardware = hardware;
			_objectRegister = register;
		}

		private DeviceAddress[] _defaultConnections;

		public override DeviceAddress[] GetDefaultConnections()
		{
			if (_defaultConnections != null)
				return _defaultConnections;
			if (_defaultConnections == null)
				Scan();
			// Yields an empty array rather than null when the scan found no ports and left the
			// defaults unset.
			return _defaultConnections ?? new DeviceAddress[0];
		}

		protected override string GetCategory()
		{
			return "Camera Devices";
		}

		protected override void InternalScan()
		{
			var deviceList = new List<DeviceAddress>();

			lock (_lock)
			{
				// Seeded with the names of all registered devices so the names generated below are
				// checked against existing devices.
				var connections = _objectRegister.FindComponents<IDevice>().Select(item => item.Handle.Name).ToList();

				_hardware.ScanPorts();

				// Counts only the ports added in this pass: it restarts at 0 on every scan, and
				// skipped ports do not use up a number.
				int order = 0;
				var ports = _hardware.Ports;
				for (int i = 0; i < ports.Length; i++)
				{
					//check, if this port was already created and deleted
					if (_cameraIds.Contains(ports[i].Id))
						continue;

					var address = CreateNewDeviceAddress();

					address.DisplayName = Core.ObjectModel.Internal.ObjectRegister.GenerateUniqueName(ports[i].DisplayName, connections, true);
					address.DefaultDriverName = "System.GenericCameraDevice";
					address.AutoConnectName = Core.ObjectModel.Internal.ObjectRegister.GenerateUniqueName(ports[i].ShortName, connections, true);
					address.ExtendedParameters.Add("InitialAddress", ports[i].Id);
					address.Order = order++;

					//camera type
					if (ports[i].Id.StartsWith("IndividualCamera") || ports[i].Id.StartsWith("CategoryCamera"))
						address.DeviceCategory = "System.Cameras";

					//port UID
					address.UID = ports[i].Id;

					deviceList.Add(address);
					_cameraIds.Add(ports[i].Id);

					// Feeding both new names back into the list means a second port with the same
					// display or short name in this pass is checked against this one too.
					connections.Add(address.DisplayName);
					connections.Add(address.AutoConnectName);

					TraceLogger.Trace("Camera port {0} added", ports[i].Id);
				}
			}

			// When no new ports were found, nothing is notified and the defaults stay as they
			// were.
			if (!deviceList.Any())
				return;

			// Only the first scan that finds ports sets the defaults; ports added by later scans
			// are notified but never join them.
			if (_defaultConnections == null)
				_defaultConnections = deviceList.ToArray();

			var devices = deviceList.ToArray();
			NotifyDevicesFound(devices);
		}
	}
}
