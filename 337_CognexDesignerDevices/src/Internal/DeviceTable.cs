/*
 * Keeps a thread-safe registry of devices keyed by UID, where each DeviceStatusMonitor entry can
 * hold a published address, a live device object, or both. Registering an address or a device adds
 * an entry once and raises DeviceRegistered after the lock is released. A timer snapshots the
 * devices and reconnects any non-simulated device whose Check fails, storing or clearing the
 * connection exception. All dictionary access goes through _syncRoot.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;

namespace Cognex.Designer.Devices.Internal;

public partial class DeviceTable
{
	/// <summary>
	/// An entry can exist with only an Address or only a Device, depending on which registration
	/// call created it.
	/// </summary>
	private readonly Dictionary<string, DeviceStatusMonitor> _devices = new Dictionary<string, DeviceStatusMonitor>();

	private readonly object _syncRoot = new object();

	private Timer _checkConnectionTimer;

	/// <summary>
	/// Set for the duration of a check pass so that a timer tick arriving during a slow pass
	/// returns at once instead of running a second pass.
	/// </summary>
	private bool _checkConnectionTimerBusy;

	private bool _checkConnectionsEnabled;

	private static readonly ILogger Logger = LogManager.GetLogger(typeof(DeviceTable));

	/// <summary>
	/// Reads and drives the timer directly, so connection checking stays off until this is set to
	/// true.
	/// </summary>
	public bool CheckConnectionsEnabled
	{
		get
		{
			return _checkConnectionTimer.Enabled;
		}
		set
		{
			if (!value)
			{
				_checkConnectionTimer.Stop();
			}
			else
			{
				_checkConnectionTimer.Start();
			}
		}
	}

	public event EventHandler<DeviceStatusEventArgs> DeviceRegistered;

	public DeviceTable()
	{
		_checkConnectionTimer = new Timer();
		_checkConnectionTimer.Elapsed += CheckConnectionTimer_Elapsed;
		// Milliseconds, so one check pass runs every 30 seconds.
		_checkConnectionTimer.Interval = 30000.0;
	}

	public DeviceStatusMonitor[] GetAvailableDevices()
	{
		lock (_syncRoot)
		{
			return _devices.Values.ToArray();
		}
	}

	public bool IsDevicePresent(string uid)
	{
		lock (_syncRoot)
		{
			if (_devices.ContainsKey(uid))
			{
				// An entry created only from an address has no Device, so it counts as not
				// present.
				return _devices[uid].Device != null;
			}
			return false;
		}
	}

	public DeviceConnectionState GetDeviceConnectionState(string uid)
	{
		lock (_syncRoot)
		{
			if (_devices.ContainsKey(uid))
			{
				DeviceStatusMonitor deviceStatusMonitor = _devices[uid];
				if (deviceStatusMonitor.Device != null)
				{
					return new DeviceConnectionState(uid, deviceStatusMonitor.Device.IsConnected, deviceStatusMonitor.LastConnectionException);
				}
			}
			// Null covers both an unknown UID and an entry that has only an address.
			return null;
		}
	}

	public void RegisterAvailableDevice(DeviceAddress deviceAddress)
	{
		bool flag = false;
		DeviceStatusMonitor deviceStatusMonitor = null;
		lock (_syncRoot)
		{
			if (Logger.IsTraceEnabled)
			{
				Logger.Trace(DeviceStrings.LogRegisterPublishedDevice, new object[] { deviceAddress.UID });
			}
			// An existing entry keeps its address; the address is filled in only when missing, and
			// no event is raised.
			if (_devices.ContainsKey(deviceAddress.UID))
			{
				if (_devices[deviceAddress.UID].Address == null)
				{
					_devices[deviceAddress.UID].Address = deviceAddress;
				}
			}
			else
			{
				deviceStatusMonitor = new DeviceStatusMonitor();
				deviceStatusMonitor.Address = deviceAddress;
				_devices.Add(deviceAddress.UID, deviceStatusMonitor);
				flag = true;
			}
		}
		// Raised outside the lock, so handlers run without holding _syncRoot.
		if (flag && this.DeviceRegistered != null)
		{
			this.DeviceRegistered(this, new DeviceStatusEventArgs(deviceStatusMonitor));
		}
	}

	internal void RegisterDevice(IDevice device)
	{
		bool flag = false;
		DeviceStatusMonitor deviceStatusMonitor = null;
		lock (_syncRoot)
		{
			if (_devices.ContainsKey(device.UID))
			{
				_devices[device.UID].Device = device;
			}
			else
			{
				deviceStatusMonitor = new DeviceStatusMonitor();
				deviceStatusMonitor.Device = device;
				// Only entries created here subscribe, so only these can be removed by
				// Monitor_DeviceChanged.
				deviceStatusMonitor.DeviceChanged += Monitor_DeviceChanged;
				_devices.Add(device.UID, deviceStatusMonitor);
				flag = true;
			}
		}
		if (flag && this.DeviceRegistered != null)
		{
			this.DeviceRegistered(this, new DeviceStatusEventArgs(deviceStatusMonitor));
		}
	}

	internal void SetConnectionError(IDevice device, Exception e)
	{
		lock (_syncRoot)
		{
			if (_devices.ContainsKey(device.UID))
			{
				_devices[device.UID].LastConnectionException = e;
			}
		}
	}

	internal void UpdateDeviceIdentifiers(IDevice device)
	{
		lock (_syncRoot)
		{
			// Walks a copy and detaches the device from any entry whose key no longer matches it,
			// e.g. a device renamed from A to B leaves entry A without a Device, then
			// RegisterDevice stores it under B.
			KeyValuePair<string, DeviceStatusMonitor>[] array = _devices.ToArray();
			for (int i = 0; i < array.Length; i++)
			{
				KeyValuePair<string, DeviceStatusMonitor> keyValuePair = array[i];
				if (keyValuePair.Value.Device == null || keyValuePair.Key == keyValuePair.Value.Device.UID)
				{
					continue;
				}
				keyValuePair.Value.Device = null;
			}
		}
		RegisterDevice(device);
	}

	private void Monitor_DeviceChanged(object sender, EventArgs e)
	{
		// The entry is removed only once it holds neither a device nor an address.
		if (!(sender is DeviceStatusMonitor deviceStatusMonitor) || deviceStatusMonitor.Device != null || deviceStatusMonitor.Address != null)
		{
			return;
		}
		lock (_syncRoot)
		{
			foreach (KeyValuePair<string, DeviceStatusMonitor> device in _devices)
			{
				if (device.Value == deviceStatusMonitor)
				{
					string key = device.Key;
					_devices.Remove(key);
					// Leaves the loop right after Remove, so the modified dictionary is not
					// enumerated further.
					break;
				}
			}
		}
	}

	private void CheckConnections()
	{
		if (_checkConnectionTimerBusy)
		{
			return;
		}
		try
		{
			_checkConnectionTimerBusy = true;
			IDevice[] array;
			lock (_syncRoot)
			{
				// The snapshot is taken under the lock so that slow Check and reconnect calls run
				// without holding it.
				array = _devices.Values.Select((DeviceStatusMonitor d) => d.Device).ToArray();
			}
			IDevice[] array2 = array;
			foreach (IDevice device in array2)
			{
				try
				{
					if (device != null && !device.IsSimulation && !device.Check())
					{
						ConnectionUtilities.SafeDisconnect(device);
						ConnectionUtilities.SafeConnect(device);
						// If the reconnect completes without throwing, any earlier stored error is
						// cleared.
						SetConnectionError(device, null);
					}
				}
				catch (Exception ex)
				{
					Logger.TraceException(DeviceStrings.LogCheckConnectionFailed, ex);
					SetConnectionError(device, ex);
				}
			}
		}
		catch (Exception ex2)
		{
			Logger.ErrorException("Device checker failed", ex2);
		}
		finally
		{
			_checkConnectionTimerBusy = false;
		}
	}

	private void CheckConnectionTimer_Elapsed(object sender, EventArgs e)
	{
		CheckConnections();
		// Runs after every tick, including ones skipped by the busy flag.
		OnConnectionsChecked();
	}
}
