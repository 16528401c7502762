/*
 * Finds vision sensors and emulators on the network through a listener the class owns, and turns
 * each found host into a system-information record. GetDetectedSystems rebuilds its cached array
 * only when the listener hands out a new host collection, and it drops emulators according to the
 * emulator filter. Subscribing to the boot or raw-packet events installs a packet callback on the
 * listener, and removing the last subscriber uninstalls it. NamerPacketNotify then tracks Hello
 * and Remove packets by MAC address in a boot list, which RefreshDetectedSystems empties.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Net;
using Cognex.Telvaren.Net.Implementation;
using Cognex.Telvaren.Services;
using Cognex.InSight.Net;
using Cognex.InSight.Net.Attributes;
using Cognex.InSight.Sensor;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.InSight
{
	/// <summary>
	/// Discovers In-Sight sensors and emulators through one SolmetorNetworkListener, which this class
	/// owns and disposes. It also raises boot and remove events and manages the remote subnets the
	/// listener searches.
	/// </summary>
	internal class TelvarenInSightSystemDiscovery : ITelvarenSystemDiscoveryService, IDisposable, ITelvarenSystemBootDetectionService, ITelvarenRemoteSystemDiscoveryService
	{
		private SolmetorNetworkListener _networkListener;
		/// <summary>
		/// Host collection used for the last rebuild; the cached array is reused while the listener
		/// still returns this same instance.
		/// </summary>
		private SolmetorHostCollection _hosts;
		private ITelvarenSystemInformation[] _detectedSystems;
		/// <summary>
		/// Keyed by MAC address as a long, so a repeated Hello from one device overwrites its entry
		/// rather than adding a second one.
		/// </summary>
		private readonly Dictionary<long, SolmetorHostSensor> _bootList = new Dictionary<long, SolmetorHostSensor>();
		private SolmetorNetworkListener.NamerPacketNotify _packetNotify;
		/// <summary>
		/// The shown code sets this only here, so only emulators running on this machine are
		/// reported.
		/// </summary>
		private EmulatorFilter _inSightEmulatorFilter = EmulatorFilter.Local;
		/// <summary>
		/// Records whether the listener currently holds this class's packet callback, so it is
		/// installed or cleared only when that state changes.
		/// </summary>
		private bool _namerPacketCallbackInstalled;
		private TelvarenSystemInformationEventHandler _systemBootEvent;

		[Flags()]
		private enum EmulatorFilter
		{
			None = 0x0,
			Local = 0x1,
			Remote = 0x2,
			/// <summary>
			/// All sets every low bit, so it passes both the Local and Remote tests.
			/// </summary>
			All = 0xFFFF
		}

		public TelvarenInSightSystemDiscovery()
		{
			_networkListener = new SolmetorNetworkListener();
		}

		public void Dispose()
		{
			if (!(_networkListener == null))
			{
				_networkListener.Dispose();
				// Clearing the field makes a second Dispose call do nothing.
				_networkListener = null;
			}
		}

		public ITelvarenSystemInformation[] GetDetectedSystems()
		{
			SolmetorHostCollection newHosts = _networkListener.Hosts;
			// Only re-create the array if we have new data
			if (!(ReferenceEquals(newHosts, _hosts)))
			{
				_hosts = newHosts;

				List<ITelvarenSystemInformation> sysInfos = new List<ITelvarenSystemInformation>();
				for (int i = 0; i < newHosts.Count; i++)
				{
					try
					{
						SolmetorHostSensor host = newHosts[i];
						if (host.NumberOfSupportedCameras > 0 && host.CameraInfo == null)
							//If we don't have extra camera info we need to ask for it
							host = _networkListener.RequestAdditionalSettings(host);

						TelvarenInSightSystemTypeInformation typeInfo = TelvarenInSightSystemManager.GetSystemTypeInfo(host);
						if (typeInfo != null)
						{
							// Only emulator hosts are filtered; every other recognised type is
							// added unconditionally in the else branch.
							if (typeInfo.UrlPrefix == "telvaren-isemu" && _inSightEmulatorFilter != EmulatorFilter.None)
							{
								// An emulator whose IP address is null is skipped entirely.
								if (host.IPAddress != null)
								{
									bool isLocal = false;
									// Local means the emulator's address matches one of this
									// machine's own DNS addresses.
									foreach (IPAddress ip in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
									{
										if (ip.Equals(host.IPAddress))
										{
											// The emulator is running locally
											isLocal = true;
											break;
										}
									}

									if (isLocal)
									{
										if ((_inSightEmulatorFilter & EmulatorFilter.Local) != 0)
											sysInfos.Add(CreateSystemInformation(host, typeInfo.UrlPrefix));
									}
									else if ((_inSightEmulatorFilter & EmulatorFilter.Remote) != 0)
									{
										sysInfos.Add(CreateSystemInformation(host, typeInfo.UrlPrefix));
									}
								}
							}
							else
							{
								sysInfos.Add(CreateSystemInformation(host, typeInfo.UrlPrefix));
							}
						}
					}
					catch (NullReferenceException) // Thrown somewhere in the SDK
					{
					}
					catch (FormatException) // Happens when address is in a non recognized format such as AC1209C7DE85
					{
					}
                    catch (ArgumentException) // Happens when IP address is 0.0.0.0
                    {
                    }
				}
				// Hosts that threw one of the caught exceptions are simply missing from the array;
				// they do not abort the loop.
				_detectedSystems = sysInfos.ToArray();
			}
			return _detectedSystems;
		}

		internal SolmetorNetworkListener NetworkListener
		{
			get
			{
				return _networkListener;
			}
		}

		private static ITelvarenSystemInformation CreateSystemInformation(SolmetorHostSensor sensor, string prefix)
		{
			string systemAddress;
			bool automatic = false;
			IPAddress ipAddress;
			string address;

			// A sensor that carries this machine's host name is addressed through loopback, so its
			// address becomes 127.0.0.1.
			if (sensor.Name.Equals(Dns.GetHostName(), StringComparison.InvariantCultureIgnoreCase))
			{
				ipAddress = IPAddress.Loopback;
				address = ipAddress.ToString();
			}
			else
			{
				ipAddress = sensor.IPAddress;
				address = sensor.IPAddressString;
			}

			if (address.StartsWith("169.254."))
			{
				systemAddress = TelvarenUrl.CreateNamedSystemUrl(prefix, sensor.Name);
				automatic = true;
			}
			else
				systemAddress = prefix + "://" + address;
			string serialNumber = string.Empty;
			// A failure reading the serial number leaves it as an empty string instead of failing
			// the whole record.
			try
			{
				serialNumber = sensor.SerialNumber;
			}
			catch
			{
			}
            
            TelvarenEthernetSettings ethernetSettings = new TelvarenEthernetSettings(sensor.Name,
				sensor.MacAddressLong, ipAddress.ToString(), sensor.SubnetMask.ToString(),
				sensor.NetworkSettings.DefaultGateway.ToString(), sensor.NetworkSettings.DnsServer.ToString(),
				sensor.NetworkSettings.DomainName, sensor.NetworkSettings.DhcpEnabled, automatic ? TelvarenEthernetDeviceScope.LocalMachine : TelvarenEthernetDeviceScope.LocalSegment,
				sensor.LocalInterface);

			string[] cameraNames = null;
			int count = sensor.NumberOfSupportedCameras;

			// Camera names stay null unless the count is positive and extra camera info is
			// present.
			if (count > 0 && sensor.CameraInfo != null)
			{
				cameraNames = new string[count];
				if (sensor.CameraInfo.Cameras != null)
					foreach (InSightMultiCameraInfo.InSightSingleCameraInfo camera in sensor.CameraInfo.Cameras)
						cameraNames[camera.Index] = (camera.Active ? camera.Name : string.Empty);
			}

            ITelvarenSystemTypeInformation stInfo = TelvarenInSightSystemManager.GetSystemTypeInfo(sensor);
            if (stInfo == null)
                stInfo = TelvarenInSightSystemManager.StaticGetSystemType(systemAddress);
			return new TelvarenSystemInformation(
				systemAddress,
				ethernetSettings, sensor.ModelNumber, serialNumber,
				sensor.Version == null ? string.Empty : sensor.Version.ToString(), sensor.Name,
				TelvarenInSightSystemManager.GetDisplayName(sensor.Name, prefix), "In-Sight sensor model " + sensor.ModelNumber, "", 
                sensor.MacAddress, stInfo, 
				cameraNames);
		}

		public ITelvarenAsyncMethod BeginResolveSystem(string address)
		{
			ITelvarenAsyncMethod ret = null;
            // Returns an error wrapping NotImplementedException for addresses this manager
            // recognises, and null for all others.
            if (TelvarenInSightSystemManager.StaticGetSystemType(address) != null)
			{
				ret = new TelvarenAsyncMethodError(new NotImplementedException());
			}
			return ret;
		}

		public void RefreshDetectedSystems()
		{
			// Clearing the boot list means a Remove that arrives after a refresh raises no event
			// until a new Hello is recorded.
			_bootList.Clear();
			if (_networkListener != null)
				_networkListener.Refresh();
		}

		public bool DetectMisconfiguredDevices
		{
			get
			{
				// True while the listener scope includes devices outside the local subnet; the
				// setter flips only that flag.
				return (_networkListener.Scope & SolmetorNetworkMonitorScope.OutOfSubnet) != 0;
			}
			set
			{
				if (value)
					_networkListener.Scope |= SolmetorNetworkMonitorScope.OutOfSubnet;
				else
					_networkListener.Scope &= ~SolmetorNetworkMonitorScope.OutOfSubnet;
			}
		}

		public event TelvarenSystemInformationEventHandler SystemBootDetected
		{
			add
			{
				_systemBootEvent += value;
				// Re-evaluated after every add and remove, so the listener callback exists only
				// while someone is subscribed.
				UpdateNamerPacketCallback();
			}
			remove
			{
				_systemBootEvent -= value;
				UpdateNamerPacketCallback();
			}
		}

		internal event SolmetorNetworkListener.NamerPacketNotify NamerPacketReceived
		{
			add
			{
				_packetNotify += value;
				UpdateNamerPacketCallback();
			}
			remove
			{
				_packetNotify -= value;
				UpdateNamerPacketCallback();
			}
		}

		private void UpdateNamerPacketCallback()
		{
			bool needCallback = false;
			// Either event having any subscriber is enough to need the callback.
			if (_packetNotify != null && _packetNotify.GetInvocationList().Length > 0)
			{
				needCallback = true;
			}
			else if (_systemBootEvent != null && _systemBootEvent.GetInvocationList().Length > 0)
			{
				needCallback = true;
			}

			if (needCallback && !_namerPacketCallbackInstalled)
				_networkListener.InitCameraConfiguration(NamerPacketNotify);
			else if (!needCallback && _namerPacketCallbackInstalled)
				_networkListener.InitCameraConfiguration(null);
			_namerPacketCallbackInstalled = needCallback;
		}

		private void NamerPacketNotify(SolmetorNetworkMonitorCommand cmd, SolmetorHostSensor sensor)
		{
			// Raw subscribers see every packet before any of the filtering below.
			if (_packetNotify != null)
				_packetNotify(cmd, sensor);

			if (sensor.Subtype != SolmetorHostSubtype.InSightEmulatorGeneric)
			{
				if (sensor.Type == SolmetorHostType.InSightEmulator || sensor.Type == SolmetorHostType.InSightSensor)
				{
					// Sensors with major version 4 or later that are inside the subnet raise no
					// boot or remove event.
					if (sensor.Version != null && sensor.Version.Major >= 4)
						if ((sensor.Scope & SolmetorNetworkMonitorScope.InSubnet) != 0)
							return;

					TelvarenInSightSystemTypeInformation typeInfo = TelvarenInSightSystemManager.GetSystemTypeInfo(sensor);
					try
					{
						if (cmd == SolmetorNetworkMonitorCommand.Hello)
						{
							// A Hello always records the device and raises SystemBootDetected.
							_bootList[sensor.MacAddressLong] = sensor;
							if (_systemBootEvent != null)
							{
								_systemBootEvent(this, new TelvarenSystemInformationEventArgs(CreateSystemInformation(sensor, typeInfo.UrlPrefix)));
							}
						}
						else if (cmd == SolmetorNetworkMonitorCommand.Remove)
						{
							// A Remove raises the same event, but only for a device whose Hello is
							// still in the boot list.
							if (_bootList.ContainsKey(sensor.MacAddressLong))
							{
								_bootList.Remove(sensor.MacAddressLong);
								if (_systemBootEvent != null)
								{
									_systemBootEvent(this, new TelvarenSystemInformationEventArgs(CreateSystemInformation(sensor, typeInfo.UrlPrefix)));
								}
							}
						}
					}
					catch (Exception ex)
					{
						// Any failure while building or raising the event is only written to debug
						// output.
						Debug.WriteLine(ex.Message);
					}
				}
			}
		}

		public TelvarenRemoteSubnet[] GetRemoteSubnets()
		{
			IList<SolmetorNetworkMonitorSubnet> subnets = _networkListener.RemoteSubnets;
			// Returns a fresh copy, so changing the array does not change the listener's list.
			TelvarenRemoteSubnet[] ret = new TelvarenRemoteSubnet[subnets.Count];

			for (int i = 0; i < subnets.Count; i++)
				ret[i] = new TelvarenRemoteSubnet(subnets[i].IPAddress, subnets[i].SubnetMask);

			return ret;
		}

		public void AddRemoteSubnet(TelvarenRemoteSubnet subnet)
		{
			_networkListener.RemoteSubnets.Add(new SolmetorNetworkMonitorSubnet(subnet.IPAddress, subnet.Mask));
		}

		public void RemoveRemoteSubnet(TelvarenRemoteSubnet subnet)
		{
			// Removal relies on SolmetorNetworkMonitorSubnet equality, because a new instance is built
			// from the same address and mask.
			_networkListener.RemoteSubnets.Remove(new SolmetorNetworkMonitorSubnet(subnet.IPAddress, subnet.Mask));
		}
	}
}
