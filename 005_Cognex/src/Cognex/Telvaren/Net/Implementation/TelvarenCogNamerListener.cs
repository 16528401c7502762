using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Cognex.Telvaren;
using Cognex.Telvaren.Common;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Net;
using Cognex.Telvaren.Net.Implementation;
using Cognex.Telvaren.Net.Implementation.Attributes;
using Cognex.Telvaren.Net.Implementation.Security;

namespace Cognex.Telvaren.Net.Implementation
{
    using Strings = Cognex.Telvaren.Common.Strings;
	/// <summary>Performs refresh logic for CogNamer listener.</summary>
	[CLSCompliant(false)]
	public class TelvarenCogNamerListener : IDisposable
	{
		internal static TraceSwitch __switch = new TraceSwitch("TelvarenNetworkMonitor", "Trace Level");

		///<summary>Namer socket</summary>
		protected TelvarenNetworkMonitorNetworkInterface _netInterface;

		/// <summary>Protocol V4 Handler.</summary>
		protected TelvarenCogNamerProtocolHandler _V4Handler;

		/// <summary>Context used to post notifications.</summary>
		private readonly MySynchronizationContext _syncContext;

		/// <summary>If this object is disposed.</summary>
		private bool _isDisposed;

		/// <summary>If commands are routed to the test callback instead of the network.</summary>
		private bool _testMode;

		/// <summary>Thread-safe access to private host list.</summary>
		private readonly object _lockHosts = new object();

		/// <summary>Active list of hosts.</summary>
		private IList<TelvarenCogNamerDevice> _hosts;

		/// <summary>Namer device types.</summary>
		private TelvarenNetworkDeviceType[] _deviceTypes = new[] { TelvarenNetworkDeviceType.Any };

		/// <summary>If we should attempt namer discovery on hosts we don't seem to have a route to.</summary>
		private bool _discoverMisconfiguredDevices;

		/// <summary>Internal active host list.</summary>
		private readonly Dictionary<string, TelvarenCogNamerDevice> _internalHosts = new Dictionary<string, TelvarenCogNamerDevice>();

		/// <summary>Tracks if a responder is already queued to refresh.</summary>
		private bool _refreshQueued;

		/// <summary>Event fired when a new host is added.</summary>
		private readonly AutoResetEvent _newHostEvent = new AutoResetEvent(false);

		/// <summary>Event fired when a new system boot is detected.</summary>
		public event TelvarenCogNamerPacketEventHandler SystemBootDetected;

		/// <summary>Event fired when a new namer packet is received (does not poll).</summary>
		public event TelvarenCogNamerPacketEventHandler PacketReceived;

		/// <summary>List of Boot detections to device name.</summary>
		private readonly Dictionary<long, TelvarenCogNamerDevice> _bootList = new Dictionary<long, TelvarenCogNamerDevice>();

		/// <summary>List of Boot Time detections to device name.</summary>
		private readonly Dictionary<long, int> _bootTimes = new Dictionary<long, int>();

		/// <summary>Remote subnets.</summary>
		private readonly List<TelvarenRemoteSubnet> _remoteSubnets = new List<TelvarenRemoteSubnet>();

		/// <summary>Thread-safe access to private remote subnets list.</summary>
		private List<TelvarenRemoteSubnet> _internalRemoteSubnets = new List<TelvarenRemoteSubnet>();

		/// <summary>List of Remote Subnet Browsers.</summary>
		private readonly List<TelvarenCogNamerRemoteSubnetBrowser> _remoteSubnetBrowsers = new List<TelvarenCogNamerRemoteSubnetBrowser>();

		/// <summary>
		/// Construct a namer listener.
		/// </summary>
		public TelvarenCogNamerListener()
		{
			try
			{
				_syncContext = MySynchronizationContext.Current;
				_netInterface = new TelvarenNetworkMonitorNetworkInterface();

				_V4Handler = new TelvarenCogNamerProtocolHandler(this, _netInterface);
				_V4Handler.PacketReceived += NamerPacketNotify;

				_netInterface.Start();
			}
			catch (Exception e)
			{
				TelvarenTrace.TraceError("Exception in SolmetorNetworkMonitor.Initialize: " + e);
				DoDispose();
				throw;
			}
		}

		/// <summary>
		/// Construct a namer listener that posts its notifications on the given context.
		/// </summary>
		/// <param name="sync">The context notifications are posted to.</param>
		public TelvarenCogNamerListener(MySynchronizationContext sync)
		{
			try
			{
				_syncContext = sync;
				_netInterface = new TelvarenNetworkMonitorNetworkInterface();

				_V4Handler = new TelvarenCogNamerProtocolHandler(this, _netInterface);
				_V4Handler.PacketReceived += NamerPacketNotify;

				_netInterface.Start();
			}
			catch (Exception e)
			{
				TelvarenTrace.TraceError("Exception in SolmetorNetworkMonitor.Initialize: " + e);
				DoDispose();
				throw;
			}
		}

		#region Disposition

		/// <summary>
		/// Releases the resources used by this listener.
		/// </summary>
		public void Dispose()
		{
			DoDispose();
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// This method is called when this instance is being disposed.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual void DoDispose()
		{
			_isDisposed = true;

			for (int i = 0; i < _remoteSubnetBrowsers.Count; ++i)
			{
				_remoteSubnetBrowsers[i].Stop();
			}
			_remoteSubnetBrowsers.Clear();

			if (_netInterface != null)
			{
				_netInterface.Dispose();
				_netInterface = null;
			}
		}

		/// <summary>
		/// Determines if this object has been disposed.
		/// </summary>
		internal bool IsDisposed
		{
			get { return _isDisposed; }
		}

		#endregion Disposition

		#region Host Lists

		///<summary>The currently discovered hosts.</summary>
		public ICollection<TelvarenCogNamerDevice> Hosts
		{
			get
			{
				lock (_lockHosts)
				{
					if (_hosts == null)
					{
						var tempHosts = new List<TelvarenCogNamerDevice>();
						foreach (var val in _internalHosts.Values)
						{
							tempHosts.Add(val);
						}

						_hosts = tempHosts.AsReadOnly();
					}
					return _hosts;
				}
			}
		}

		/// <summary>
		/// It's not really a PropertyChanged, but naming the event
		/// this way is so the SolmetorHostManager will be able to
		/// bind to it while being built.  (SolmetorHostManager does
		/// runtime and compile time binding.)
		/// </summary>
		public event PropertyChangedEventHandler HostsChanged;

		//WARNING: no lock here
		private void NotifyHostsChanged()
		{
			if (HostsChanged != null)
			{
				if (_syncContext == null)
				{
					HostsChanged(this, new PropertyChangedEventArgs("Hosts"));
				}
				else
				{
					SendOrPostCallback mySend = (o =>
					{
						PropertyChangedEventHandler hostsChanged = HostsChanged;
						if (hostsChanged != null) hostsChanged(this, new PropertyChangedEventArgs("Hosts"));
					});
					_syncContext.Post(mySend, this);
				}
			}
		}

		//WARNING: no lock here
		private void NotifySystemBootDetected(TelvarenCogNamerPacketEventArgs e)
		{
			if (SystemBootDetected != null)
			{
				if (_syncContext == null)
				{
					SystemBootDetected(this, e);
				}
				else
				{
					SendOrPostCallback mySend = (o =>
					{
						var ev = o as TelvarenCogNamerPacketEventArgs;
						if (SystemBootDetected != null) SystemBootDetected(this, ev);
					});
					_syncContext.Post(mySend, e);
				}
			}
		}

		/// <summary>If we should attempt namer discovery on hosts we don't seem to have a route to.</summary>
		public bool DiscoverMisconfiguredDevices
		{
			get { return _discoverMisconfiguredDevices; }
			set { _discoverMisconfiguredDevices = value; }
		}

		/// <summary>
		/// Provides an asynchronous method to start a new host refresh.
		/// </summary>
		public virtual void Refresh()
		{
			if (_isDisposed)
				throw new ObjectDisposedException(null);

			if (_refreshQueued)
				return;
			_refreshQueued = true;

			ClearHosts();
			lock (_bootList)
			{
				_bootList.Clear();
				_bootTimes.Clear();
			}
			_netInterface.ClearCachedInterfaceInfo();
			UpdateRemoteSubnetBrowsers();

			ThreadPool.QueueUserWorkItem(SendIdentify, this);
		}

		/// <summary>Supported device types for this listener.</summary>
		public TelvarenNetworkDeviceType[] DeviceTypes
		{
			get { return _deviceTypes; }
			set
			{
				_deviceTypes = value;
				Refresh();
			}
		}

		/// <summary>Subnets.</summary>
		public IList<TelvarenRemoteSubnet> RemoteSubnets
		{
			get
			{
				return _remoteSubnets;
			}
		}

		/// <summary>
		/// Rebuilds the remote subnet browsers if the subnet list changed and restarts their scans.
		/// </summary>
		private void UpdateRemoteSubnetBrowsers()
		{
			bool changed = _remoteSubnets.Count != _remoteSubnetBrowsers.Count;
			if (!changed)
			{
				for (int i = 0; i < _remoteSubnets.Count; ++i)
				{
					if (!_remoteSubnetBrowsers[i].RemoteSubnet.Equals(_remoteSubnets[i]))
					{
						changed = true;
					}
				}
			}

			if (changed)
			{
				for (int i = 0; i < _remoteSubnetBrowsers.Count; ++i)
				{
					_remoteSubnetBrowsers[i].Stop();
				}
				_remoteSubnetBrowsers.Clear();

				lock (_lockHosts)
				{
					_internalRemoteSubnets = new List<TelvarenRemoteSubnet>(_remoteSubnets);
				}

				for (int i = 0; i < _remoteSubnets.Count; ++i)
				{
					_remoteSubnetBrowsers.Add(new TelvarenCogNamerRemoteSubnetBrowser(_remoteSubnets[i], _V4Handler));
					_remoteSubnetBrowsers[i].Start();
				}
			}

			for (int i = 0; i < _remoteSubnetBrowsers.Count; ++i)
			{
				_remoteSubnetBrowsers[i].Refresh();
			}
		}

		#endregion Host Lists

		#region EventHandlerSupport

		internal void ConfigureTestMode(bool val, SendCommandExDelegate callbackTarget)
		{
			_V4Handler.TestCallback = callbackTarget;
			_testMode = val;
		}

		/// <summary>Sets the delegate that is called if IPAS tests are being done.</summary>
		public delegate void SendCommandExDelegate(int cmd, byte flags, TelvarenCogNamerErrorCode resultCode, TelvarenCogNamerRecordList records, IPEndPoint endPoint);

		internal bool TestMode
		{
			get { return _testMode; }
		}

		/// <summary>
		/// Forwards namer packets and tracks device boots.
		/// </summary>
		private void NamerPacketNotify(object sender, TelvarenCogNamerPacketEventArgs e)
		{
			if (PacketReceived != null)
			{
				PacketReceived(this, e);
			}

			if (!IsSupportedHostType(e.Device.Type))
				return;

			long mac = e.Device.MacAddressLong;
			bool boot = false;
			lock (_bootList)
			{
				if (e.Command == TelvarenCogNamerCommand.IPRequest)
				{
					if (!_bootTimes.ContainsKey(mac) || Environment.TickCount - _bootTimes[mac] > 10000)
					{
						_bootList[mac] = e.Device;
						_bootTimes[mac] = Environment.TickCount;
						boot = true;
					}
				}
				else if (e.Command == TelvarenCogNamerCommand.Hello && _bootList.ContainsKey(mac))
				{
					_bootList.Remove(mac);
					_bootTimes.Remove(mac);
					boot = true;
				}
			}
			if (boot)
				NotifySystemBootDetected(e);
		}

		#endregion EventHandlerSupport

		#region Resolve Methods

		/// <summary>
		/// Attempts to parse the name as an ip address.
		/// </summary>
		/// <param name="name">The address to try parsing.</param>
		/// <param name="ip">Reference to the destination parsed ip object.</param>
		/// <returns>True if parsed as an ip.</returns>
		private bool TryIpParse(string name, out IPAddress ip)
		{
			if (!string.IsNullOrEmpty(name) && (name[0] >= '0' && name[0] <= '9' || name.IndexOf('.') >= 0))
			{
				try
				{
					ip = IPAddress.Parse(name);
					return true;
				}
				catch (FormatException)
				{
				}
			}
			ip = null;
			return false;
		}

		///<summary>Resolve a hostname to a specific address.</summary>
		///<remarks>The input parameter can be a hostname or an IP address.</remarks>
		///<returns>Returns null if no hosts were found.</returns>
		public TelvarenCogNamerDevice Resolve(string name)
		{
			IPAddress ip;
			if (TryIpParse(name, out ip))
			{
				return Resolve(ip);
			}

			lock (_lockHosts)
			{
				foreach (var dev in _internalHosts.Values)
				{
					if (dev.HostName.Equals(name))
					{
						return dev;
					}
				}
			}

			TelvarenCogNamerDevice device = null;
			try
			{
				device = ResolveDevice(name);
			}
			catch (TelvarenCommunicationException)
			{
			}
			if (device == null && DiscoverMisconfiguredDevices)
			{
				try
				{
					device = ResolveDevice(name, true);
				}
				catch (TelvarenCommunicationException) { }
			}
			return device;
		}

		/// <summary>Resolve a CogNamer Device.</summary>
		/// <param name="name">The host name to resolve.</param>
		/// <returns>A CogNamer Device object.</returns>
		public static TelvarenCogNamerDevice ResolveDevice(string name)
		{
			return ResolveDevice(name, false);
		}

		/// <summary>Resolve a CogNamer Device.</summary>
		/// <param name="name">The host name to resolve.</param>
		/// <param name="broadcast">True if the devices should be contacted on the network broadcast instead of as they are currently configured.</param>
		/// <returns>A CogNamer Device object.</returns>
		public static TelvarenCogNamerDevice ResolveDevice(string name, bool broadcast)
		{
			return TelvarenCogNamerResolver.Resolve(new TelvarenStringAttribute(TelvarenCogNamerAttributeType.HostName, name), TelvarenCogNamerResolver.ResolveTimeout, broadcast ? IPAddress.Broadcast : IPAddress.Any);
		}

		/// <summary>Resolve a CogNamer Device by its MAC address.</summary>
		/// <param name="macAddress">The device's MAC address.</param>
		/// <param name="broadcast">True if the devices should be contacted on the network broadcast instead of as they are currently configured.</param>
		/// <returns>A CogNamer Device object.</returns>
		public static TelvarenCogNamerDevice ResolveDevice(System.Net.NetworkInformation.PhysicalAddress macAddress, bool broadcast)
		{
			return TelvarenCogNamerResolver.Resolve(new TelvarenMacAddressAttribute(macAddress.GetAddressBytes()), TelvarenCogNamerResolver.ResolveTimeout, broadcast ? IPAddress.Broadcast : IPAddress.Any);
		}

		/// <summary>Resolve a host name to a specific ip address.</summary>
		/// <param name="ip">The host ip to resolve to a device.</param>
		/// <returns>A CogNamer Device object.</returns>
		public static TelvarenCogNamerDevice ResolveDevice(IPAddress ip)
		{
			return TelvarenCogNamerResolver.Resolve(null, TelvarenCogNamerResolver.ResolveTimeout, ip);
		}

		/// <summary>
		/// Resolve a host name to a specific ip address.
		/// </summary>
		/// <param name="ip">The host ip to resolve to a device.</param>
		/// <returns>If response is received, this will be the device attributes, otherwise null.</returns>
		public TelvarenCogNamerDevice Resolve(IPAddress ip)
		{
			lock (_lockHosts)
			{
				foreach (var dev in _internalHosts.Values)
				{
					if (dev.IPAddress.Equals(ip))
					{
						return dev;
					}
				}
			}

			TelvarenCogNamerDevice device = null;
			try
			{
				device = ResolveDevice(ip);
			}
			catch (TelvarenCommunicationException)
			{
			}
			return device;
		}

		#endregion Resolve Methods

		#region Command Methods

		/// <summary>
		/// Sends a SET_NETWORK command to a sensor, setting the network configuration.
		/// </summary>
		/// <param name="reset">Resets the device after applying the settings.</param>
		public void SendSetNetwork(TelvarenCogNamerDevice sensor, string username, string password, string hostname, bool useDhcp, IPAddress ip,
			IPAddress subnet, IPAddress gateway, IPAddress dns, string domainName, bool reset)
		{
			_V4Handler.SendSetNetwork(sensor, username, password, hostname, useDhcp, ip, subnet, gateway, dns, domainName, reset);
		}

		/// <summary>
		/// Sends the flash command to a sensor.
		/// </summary>
		public void SendFlash(TelvarenCogNamerDevice sensor)
		{
			_V4Handler.SendFlash(sensor);
		}

		/// <summary>
		/// Resets the given camera to factory settings.
		/// </summary>
		public void SendResetToFactoryDefaults(TelvarenCogNamerDevice system, string username, string password)
		{
			_V4Handler.SendFactoryReset(system, username, password);
		}

		/// <summary>
		/// Sends the reset admin password command to a device.
		/// </summary>
		public void SendResetAdminPassword(TelvarenCogNamerDevice sensor)
		{
			_V4Handler.SendResetAdminPassword(sensor);
		}

		/// <summary>
		/// Sends the command to a device to determine if a specific command is supported.
		/// </summary>
		public bool SupportsCommand(TelvarenCogNamerDevice sensor, TelvarenCogNamerCommand cmd)
		{
			return _V4Handler.SendSupportsCommand(sensor, cmd);
		}

		/// <summary>
		/// Determine which form of the command the target device supports.
		/// </summary>
		public CommandSupport GetSupportsCommand(TelvarenCogNamerDevice sensor, TelvarenCogNamerCommand cmd)
		{
			return _V4Handler.GetSupportsCommand(sensor, cmd);
		}

		/// <summary>
		/// The result of the SupportsCommand method.
		/// </summary>
		public enum CommandSupport
		{
			///<summary>The command is not supported, and trying to execute it will result in an error.</summary>
			NotSupported,
			///<summary>The command is only supported during IP REQUEST</summary>
			OnlyDuringIPREQUEST,
			///<summary>The command can be sent at any time.</summary>
			Supported
		}

		/// <summary>
		/// Sends a RESTART command.
		/// </summary>
		public void SendRestartCommand(TelvarenCogNamerDevice sensor, string username, string password)
		{
			_V4Handler.SendRestart(sensor, username, password);
		}

		/// <summary>
		/// Returns the default host name of a given device.
		/// </summary>
		public string GetDefaultHostName(TelvarenCogNamerDevice device)
		{
			return _V4Handler.GetDefaultHostName(device);
		}

		/// <summary>
		/// Sends a Get Attributes command to a device.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Runtime.InteropServices.ComVisible(false)]
		internal TelvarenCogNamerDevice RequestAdditionalAttributes(
			TelvarenCogNamerDevice device, TelvarenCogNamerAttributeType[] attributeTypes)
		{
			List<TelvarenNetworkDeviceAttribute> attr = new List<TelvarenNetworkDeviceAttribute>();
			try
			{
				List<TelvarenCogNamerAttributeType> requestAttributes = new List<TelvarenCogNamerAttributeType>(attributeTypes);
				for (int i = 0; i < requestAttributes.Count; i++)
				{
					if (device.Attributes.Contains(requestAttributes[i]))
					{
						requestAttributes.Remove(requestAttributes[i--]);
					}
				}
				if (requestAttributes.Count > 0)
				{
					INetworkDeviceAttributeProvider newAttributes = _V4Handler.GetAttributes(device, requestAttributes.ToArray());
					foreach (TelvarenNetworkDeviceAttribute da in newAttributes)
					{
						attr.Add(da);
					}
				}
				if (attr.Count > 0)
				{
					TelvarenNetworkDeviceAttributeDictionary newAttr = new TelvarenNetworkDeviceAttributeDictionary(device.Attributes);
					foreach (TelvarenNetworkDeviceAttribute da in attr)
					{
						newAttr.Add(da);
					}

					return new TelvarenCogNamerDevice(newAttr, device.LocalInterface, device.Scope);
				}
			}
			catch (TelvarenCogNamerException)
			{
			}
			catch (TelvarenCommunicationException)
			{
			}
			return device;
		}

		#endregion Command Methods

		#region CogNamer Protocol

		#region Identify

		/// <summary>
		/// Used as the ThreadPool handler.
		/// </summary>
		private void SendIdentify(object state)
		{
			if (_isDisposed)
				return;

			_refreshQueued = false;

			Random rnd = new Random();
			int delay = rnd.Next(0, 500);
			for (int i = 0; i < 4; ++i)
			{
				Thread.Sleep(delay);
				delay += (i + 1) * 750 + rnd.Next(0, 500);

				try
				{
					lock (_lockHosts)
					{
						if (_isDisposed)
							break;
						TelvarenTrace.WriteLineIf(__switch.TraceVerbose, "TelvarenNetworkListener: V4 Refresh");
						_V4Handler.SendRefresh();
					}
				}
				catch (Exception)
				{
					break;
				}
			}
		}

		#endregion Identify

		#region Cache Lock Wrappers

		private void InvalidateHostsCollection()
		{
			_hosts = null;
			NotifyHostsChanged();
		}

		private void AddHost(TelvarenCogNamerDevice host)
		{
			lock (_lockHosts)
			{
				_internalHosts.Add(host.MacAddress, host);
				_newHostEvent.Set();
				InvalidateHostsCollection();
			}
			TelvarenTrace.WriteLineIf(__switch.TraceVerbose, "SolmetorNetworkListener: AddHost " + host.HostName + "  " + host.IPAddress);
		}

		private void RemoveHost(TelvarenCogNamerDevice host)
		{
			lock (_lockHosts)
			{
				_internalHosts.Remove(host.MacAddress);
				InvalidateHostsCollection();
			}
			TelvarenTrace.WriteLineIf(__switch.TraceVerbose, "SolmetorNetworkListener: RemoveHost " + host.HostName + "  " + host);
		}

		private void ClearHosts()
		{
			lock (_lockHosts)
			{
				_internalHosts.Clear();
				InvalidateHostsCollection();
			}
			TelvarenTrace.WriteLineIf(__switch.TraceVerbose, "SolmetorNetworkListener: ClearHosts");
		}

		private TelvarenCogNamerDevice GetHost(string mac)
		{
			lock (_lockHosts)
			{
				return _internalHosts.ContainsKey(mac) ? _internalHosts[mac] : null;
			}
		}

		#endregion Cache Lock Wrappers

		internal IEnumerable<TelvarenCogNamerDevice> GetHostCache()
		{
			List<TelvarenCogNamerDevice> cache = new List<TelvarenCogNamerDevice>();
			lock (_lockHosts)
			{
				foreach (TelvarenCogNamerDevice dev in _internalHosts.Values)
				{
					cache.Add(dev);
				}
			}
			return cache;
		}

		internal void AddHostToCache(TelvarenCogNamerDevice newHost)
		{
			if (!IsSupportedHostType(newHost.Type))
				return;

			TelvarenCogNamerDevice old = GetHost(newHost.MacAddress);
			if (old != null)
			{
				foreach (TelvarenNetworkDeviceAttribute newAttr in newHost.Attributes)
				{
					if (!newAttr.Equals(old.Attributes[newAttr.AttributeType]))
					{
						RemoveHost(old);
						AddHost(newHost);
						break;
					}
				}
			}
			else
			{
				AddHost(newHost);
			}
		}

		private bool IsSupportedHostType(TelvarenNetworkDeviceType type)
		{
			for (int i = 0; i < _deviceTypes.Length; i++)
			{
				if (_deviceTypes[i] == type || _deviceTypes[i] == TelvarenNetworkDeviceType.Any)
					return true;
				if ((_deviceTypes[i] & TelvarenNetworkDeviceType.SubtypeMask) == 0 &&
					_deviceTypes[i] == (type & TelvarenNetworkDeviceType.ParentTypeMask))
					return true;
			}
			return false;
		}

		internal void RemoveHostFromCache(TelvarenCogNamerDevice host)
		{
			RemoveHost(host);
		}

		#endregion CogNamer Protocol

		/// <param name="hostName">device's name</param>
		/// <param name="duration">length of time to perform action</param>
		/// <param name="stopEvt">call set() to stop.</param>		
		public static void IdentifyDevice(string hostName, TimeSpan duration, ManualResetEvent stopEvt)
		{
			TelvarenCogNamerIdentifyService service = new TelvarenCogNamerIdentifyService(hostName);
			service.Identify(duration, stopEvt);
		}

		public static void ResetDeviceToDefaults(string deviceAddress, string username, string password, ManualResetEvent stopEvt, Action<string> statusCallBack)
		{
			TelvarenCogNamerResetToDefaultService service = new TelvarenCogNamerResetToDefaultService(deviceAddress, username, password);
			service.ResetToDefaults(stopEvt, statusCallBack);
		}

		public static void ChangeNetworkSettings(string hostName, string username, string password, TelvarenEthernetSettings settings,
			ManualResetEvent stopEvt, Action<string> statusCallBack)
		{
			TelvarenCogNamerChangeSettingsService service = new TelvarenCogNamerChangeSettingsService(hostName, username, password);
			service.Change(settings, stopEvt, statusCallBack);
		}

		/// <summary>
		/// Resets the administrator password of the device with the given MAC address: waits until
		/// the device asks for its network settings after the user cycles its power, then sends it the
		/// reset admin password command. Progress goes to statusCallBack (0 starting, 10 waiting for
		/// the restart, 70 sending the reset, 100 done); setting stopEvt cancels the wait.
		/// </summary>
		public static void ResetPassword(string macAddress, ManualResetEvent stopEvt, Action<string, int> statusCallBack)
		{
			TelvarenCogNamerDevice device = null;
			using (ManualResetEvent restarted = new ManualResetEvent(false))
			using (TelvarenCogNamerListener listener = new TelvarenCogNamerListener())
			{
				listener.DiscoverMisconfiguredDevices = true;
				listener.PacketReceived += delegate(object sender, TelvarenCogNamerPacketEventArgs e)
				{
					if (e.Command == TelvarenCogNamerCommand.IPRequest && TelvarenNetworkHelper.CompareMacId(e.Device.MacAddress, macAddress))
					{
						device = e.Device;
						restarted.Set();
					}
				};
				if (statusCallBack != null)
					statusCallBack("Initializing...", 0);
				if (statusCallBack != null)
					statusCallBack("Please manually cycle power...", 10);
				if (WaitHandle.WaitAny(new WaitHandle[] { restarted, stopEvt }) != 0)
					throw new TelvarenOperationCanceledException();
				if (statusCallBack != null)
					statusCallBack("Resetting the administrator password...", 70);
				listener.SendResetAdminPassword(device);
				if (statusCallBack != null)
					statusCallBack("Done", 100);
			}
		}


		#region Protocol Handler

		/// <summary>
		/// This class services various incoming types of requests.
		/// </summary>
		[CLSCompliant(false)]
		protected class TelvarenCogNamerProtocolHandler
		{
			#region Classes

			/// <summary>
			/// A mockReceiver for responses to be sent to.
			/// </summary>
			public class CogNamerResponse : IDisposable
			{
				/// <summary>
				/// The type of command being responded to.
				/// </summary>
				public readonly NamerCommand Command;

				/// <summary>Contains the mac address of the sender.</summary>
				public readonly long MacAddress;

				/// <summary>
				/// Tracks if we got a response.
				/// </summary>
				public bool GotResponse;

				/// <summary>
				/// The error code from the result.
				/// </summary>
				public TelvarenCogNamerErrorCode ErrorCode;

				/// <summary>
				/// Any records generated during the response.
				/// </summary>
				public TelvarenCogNamerRecordList Records;

				/// <summary>
				/// This is signaled when the response command is returned.
				/// </summary>
				public ManualResetEvent ResponseReceivedEvent = new ManualResetEvent(false);

				/// <summary>
				/// Constructs a new mockReceiver
				/// </summary>
				/// <param name="cmd">The command we are expecting a response to.</param>
				/// <param name="macAddress">This is the mac address of the sender.</param>
				public CogNamerResponse(NamerCommand cmd, long macAddress)
				{
					Command = cmd;
					MacAddress = macAddress;
				}

				public void Dispose()
				{
					ResponseReceivedEvent.Close();
				}
			}

			#endregion Classes

			#region Constants

			private const int NamerPort = 1069;
			private const int FlexibleNamerProtocolVersion = 4;
			private const int NamerMagic4 = 0x43474E4D;

			/// <summary>Opcodes for the TELVAREN Namer Protocol</summary>
			public enum NamerCommand
			{
				///<summary>Placeholder, does nothing.</summary>
				NOOP = 0x00000000,

				///<summary>Generic ID broadcast.</summary>
				Hello = 0x00000001,

				///<summary>Request ID of sensor of IP address.</summary>
				Identify = 0x00000002,

				///<summary>Boot information.</summary>
				IPRequest = 0x00000003,

				///<summary>Sets IP Settings (DHCP, Gateway).</summary>
				IPAssign = 0x00000004,

				///<summary>Resets camera to the factory default settings.</summary>
				FactoryReset = 0x00000005,

				///<summary>Sets user-changable settings (such as, Camera Name)</summary>
				SetAttribute = 0x00000006,

				///<summary>Command to flash user light.</summary>
				Flash = 0x00000007,

				///<summary>Get current list of cameras.</summary>
				QueryCache = 0x00000008,

				///<summary>Command to reboot the camera.</summary>
				RestartSystem = 0x00000009,

				///<summary>Retrieves attributes</summary>
				GetAttribute = 0x0000000a,

				///<summary>Resets the Admin password</summary>
				ResetAdminPassword = 0x0000000b
			}

			/// <summary>Bit-flags for TELVAREN Namer Protocol</summary>
			[Flags]
			public enum NamerFlags
			{
				///<summary>No flags set</summary>
				None = 0x00,

				///<summary>Only generate error responses for commands not supported during IPREQUEST</summary>
				SupportsCommandProbe = 0x20,

				///<summary>The destination is a set of systems</summary>
				Broadcast = 0x40,

				///<summary>This packet is a response packet</summary>
				Response = 0x80,
			}

			#endregion Constants

			private readonly TelvarenCogNamerListener _netMonitor;
			private readonly TelvarenNetworkMonitorNetworkInterface _netInterface;

			private static readonly TraceSwitch _switch = new TraceSwitch("TelvarenNetworkMonitor", "Trace Level");

			/// <summary>
			/// Event that is fired when a packet is received.
			/// </summary>
			public event TelvarenCogNamerPacketEventHandler PacketReceived;

			/// <summary>
			/// Callback that receives outgoing commands while in test mode.
			/// </summary>
			public SendCommandExDelegate TestCallback;

			private readonly List<CogNamerResponse> _waitingMessages = new List<CogNamerResponse>();

			private AutoResetEvent _responseReceivedEvent = new AutoResetEvent(false);

			public TelvarenCogNamerProtocolHandler(TelvarenCogNamerListener netMonitor, TelvarenNetworkMonitorNetworkInterface netInterface)
			{
				_netMonitor = netMonitor;
				_netInterface = netInterface;

				_netInterface.PacketReceived += HandlePacket;
			}

			/// <summary>
			/// Sends the packet used to force discover devices.
			/// </summary>
			public void SendRefresh()
			{
				TelvarenCogNamerRecordList records = new TelvarenCogNamerRecordList(2);
				var knownSystemBuffer = new System.IO.MemoryStream(256);
				var knownSystemWriter = new System.IO.BinaryWriter(knownSystemBuffer);

				foreach (var host in _netMonitor.GetHostCache())
				{
					if (knownSystemBuffer.Position + System.Text.Encoding.UTF8.GetByteCount(host.HostName) > 8150)
						break;//don't overflow the buffer.

					//we only use the first ip
					TelvarenCogNamerPacket.WriteIP(knownSystemWriter, host.IPAddress);
					TelvarenCogNamerPacket.WriteString(knownSystemWriter, host.HostName);
				}
				if (knownSystemBuffer.Position != 0)
				{
					records.Add(new TelvarenCogNamerRecord(TelvarenCogNamerAttributeType.KnownSystems, knownSystemBuffer.ToArray()));
				}

				if (_netMonitor.DiscoverMisconfiguredDevices)
				{
					SendCommandEx(NamerCommand.Identify, NamerFlags.Broadcast, TelvarenCogNamerErrorCode.Success, records,
						new IPEndPoint(IPAddress.Broadcast, NamerPort));
				}
				else
				{
					SendCommandEx(NamerCommand.Identify, NamerFlags.None, TelvarenCogNamerErrorCode.Success, records, null);
				}
			}

			/// <summary>
			/// Sends an identify packet to a given ip.
			/// </summary>
			/// <param name="ip">The ip address to identify.</param>
			public void SendIdentify(IPAddress ip)
			{
				var records = new TelvarenCogNamerRecordList(1);
				var address = ip.GetAddressBytes();
				Array.Reverse(address); //TELVAREN uses network byte ordering.
				records.Add(new TelvarenCogNamerRecord(TelvarenCogNamerAttributeType.IpAddress, address));
				SendCommandEx(NamerCommand.Identify, NamerFlags.None, TelvarenCogNamerErrorCode.Success, records, null);
			}

			/// <summary>
			/// Sends an identify packet to a given name.
			/// </summary>
			/// <param name="name">The host name to identify.</param>
			public void SendIdentify(string name)
			{
				var records = new TelvarenCogNamerRecordList(1);
				records.Add(new TelvarenCogNamerRecord(TelvarenCogNamerAttributeType.HostName, name));
				SendCommandEx(NamerCommand.Identify, NamerFlags.None, TelvarenCogNamerErrorCode.Success, records, null);
			}

			public bool SendSupportsCommand(TelvarenCogNamerDevice device, TelvarenCogNamerCommand cmd)
			{
				CogNamerResponse response = SendCommandGetResponse(GetNamerCommand(cmd), NamerFlags.SupportsCommandProbe, null, device, 1000, 3);
				return response.GotResponse && response.ErrorCode == TelvarenCogNamerErrorCode.Success;
			}

			public TelvarenCogNamerListener.CommandSupport GetSupportsCommand(TelvarenCogNamerDevice device, TelvarenCogNamerCommand cmd)
			{
				CogNamerResponse response = SendCommandGetResponse(GetNamerCommand(cmd), NamerFlags.SupportsCommandProbe, null, device, 1000, 3);
				if (response.GotResponse)
				{
					if (response.ErrorCode == TelvarenCogNamerErrorCode.Success)
					{
						return TelvarenCogNamerListener.CommandSupport.Supported;
					}
					if (response.ErrorCode == TelvarenCogNamerErrorCode.ErrorOnlySupportedDuringIpRequest)
					{
						return TelvarenCogNamerListener.CommandSupport.OnlyDuringIPREQUEST;
					}
					return TelvarenCogNamerListener.CommandSupport.NotSupported;
				}
				return TelvarenCogNamerListener.CommandSupport.NotSupported;
			}

			/// <summary>
			/// Sends the set network command to a device.
			/// </summary>
			/// <param name="reset">Sends the factory reset command instead of the IP assign command.</param>
			public void SendSetNetwork(TelvarenCogNamerDevice device, string username, string password, string hostname, bool useDhcp, IPAddress ip,
				IPAddress subnet, IPAddress gateway, IPAddress dns, string domainName, bool reset)
			{
				TelvarenCogNamerRecordList records = new TelvarenCogNamerRecordList();

				var macAddr = new byte[6];
				Array.Copy(BitConverter.GetBytes(device.MacAddressLong), macAddr, 6);
				Array.Reverse(macAddr);
				records.Add(TelvarenCogNamerAttributeType.MacAddress, macAddr);

				if (username != null && username != String.Empty)
				{
					var crypt = new System.IO.MemoryStream();
					var cryptBw = new System.IO.BinaryWriter(crypt);
					TelvarenCogNamerPacket.WriteString(cryptBw, Encrypt.av_encrypt(username));
					TelvarenCogNamerPacket.WriteString(cryptBw, Encrypt.av_encrypt(password));
					records.Add(TelvarenCogNamerAttributeType.Credentials, crypt.ToArray());
				}

				records.Add(TelvarenCogNamerAttributeType.HostName, hostname);

				if (ip == null)
				{
					ip = IPAddress.Any;
				}
				if (subnet == null)
				{
					subnet = IPAddress.Any;
				}
				if (dns == null)
				{
					dns = IPAddress.Any;
				}
				if (gateway == null)
				{
					gateway = IPAddress.Any;
				}
				if (domainName == null)
				{
					domainName = string.Empty;
				}

				if (!useDhcp)
				{
					records.Add(new TelvarenIPAddressAttribute(ip).ToRecord());

					var nswStr = new System.IO.MemoryStream();
					var nswWriter = new System.IO.BinaryWriter(nswStr);
					nswStr.WriteByte(0);
					TelvarenCogNamerPacket.WriteIP(nswWriter, subnet);
					TelvarenCogNamerPacket.WriteIP(nswWriter, gateway);
					TelvarenCogNamerPacket.WriteIP(nswWriter, dns);
					TelvarenCogNamerPacket.WriteString(nswWriter, domainName);
					records.Add(TelvarenCogNamerAttributeType.NetworkSettings, nswStr.ToArray());
				}
				else
				{
					records.Add(TelvarenCogNamerAttributeType.NetworkSettings, new byte[] { 1 });
				}

				CogNamerResponse response = SendCommandGetResponse(reset ? NamerCommand.FactoryReset : NamerCommand.IPAssign, NamerFlags.None,
					records, device, 1000, 3);
				if (response == null || !response.GotResponse)
				{
					throw new TelvarenCommunicationException(Strings.ResponseNotReceived);
				}
				if (response.ErrorCode != TelvarenCogNamerErrorCode.Success)
				{
					throw new TelvarenCogNamerException(response.ErrorCode);
				}
			}

			public void SendFactoryReset(TelvarenCogNamerDevice device, string username, string password)
			{
				TelvarenCogNamerRecordList records = new TelvarenCogNamerRecordList();

				var macAddr = new byte[6];
				Array.Copy(BitConverter.GetBytes(device.MacAddressLong), macAddr, 6);
				Array.Reverse(macAddr);
				records.Add(TelvarenCogNamerAttributeType.MacAddress, macAddr);

				if (username != null && username != String.Empty)
				{
					var crypt = new System.IO.MemoryStream();
					var cryptBw = new System.IO.BinaryWriter(crypt);
					TelvarenCogNamerPacket.WriteString(cryptBw, Encrypt.av_encrypt(username));
					TelvarenCogNamerPacket.WriteString(cryptBw, Encrypt.av_encrypt(password));
					records.Add(TelvarenCogNamerAttributeType.Credentials, crypt.ToArray());
				}

				CogNamerResponse response = SendCommandGetResponse(NamerCommand.FactoryReset,
					NamerFlags.None, records, device, 1000, 3);
				if (response == null || !response.GotResponse)
				{
					throw new TelvarenCommunicationException(Strings.ResponseNotReceived);
				}
				if (response.ErrorCode != TelvarenCogNamerErrorCode.Success)
				{
					throw new TelvarenCogNamerException(response.ErrorCode);
				}
			}

			public void SendRestart(TelvarenCogNamerDevice device, string username, string password)
			{
				TelvarenCogNamerRecordList records = new TelvarenCogNamerRecordList();
				records.Add(((TelvarenMacAddressAttribute)device.Attributes[TelvarenCogNamerAttributeType.MacAddress]).ToRecord());

				if (username != null && username != String.Empty)
				{
					records.Add(CreateCredentialsRecord(username, password));
				}

				CogNamerResponse response = SendCommandGetResponse(NamerCommand.RestartSystem,
					NamerFlags.None, records, device, 1000, 3);
				if (response == null || !response.GotResponse)
				{
					throw new TelvarenCommunicationException(Strings.ResponseNotReceived);
				}
				if (response.ErrorCode != TelvarenCogNamerErrorCode.Success)
				{
					throw new TelvarenCogNamerException(response.ErrorCode);
				}
			}

			public void SendFlash(TelvarenCogNamerDevice device)
			{
				SendCommand(NamerCommand.Flash, NamerFlags.None, null, device);
			}

			public void SendResetAdminPassword(TelvarenCogNamerDevice device)
			{
				CogNamerResponse response = SendCommandGetResponse(NamerCommand.ResetAdminPassword,
					NamerFlags.None, null, device, 1000, 3);
				if (response == null || !response.GotResponse)
				{
					throw new TelvarenCommunicationException(Strings.ResponseNotReceived);
				}
				if (response.ErrorCode != TelvarenCogNamerErrorCode.Success)
				{
					throw new TelvarenCogNamerException(response.ErrorCode);
				}
			}

			public string GetDefaultHostName(TelvarenCogNamerDevice device)
			{
				var attr = GetAttribute(device, TelvarenCogNamerAttributeType.DefaultHostName) as TelvarenStringAttribute;
				return attr.StringValue;
			}

			public TelvarenNetworkDeviceAttribute GetAttribute(TelvarenCogNamerDevice device, TelvarenCogNamerAttributeType attribute)
			{
				return GetAttributes(device, new[] { attribute })[attribute];
			}

			public INetworkDeviceAttributeProvider GetAttributes(TelvarenCogNamerDevice device, TelvarenCogNamerAttributeType[] attributes)
			{
				TelvarenCogNamerRecordList records = new TelvarenCogNamerRecordList();

				foreach (TelvarenCogNamerAttributeType t in attributes)
				{
					records.Add(new TelvarenCogNamerRecord(t, String.Empty));
				}

				CogNamerResponse response = SendCommandGetResponse(NamerCommand.GetAttribute, NamerFlags.None, records, device, 1000, 3);
				if (response == null || !response.GotResponse)
				{
					throw new TelvarenCommunicationException(Strings.ResponseNotReceived);
				}
				if (response.ErrorCode == TelvarenCogNamerErrorCode.ErrorNonExistentRecord)
				{
					if (response.Records.Count == 0)
					{
						throw new TelvarenCogNamerException(response.ErrorCode);
					}
				}
				else if (response.ErrorCode != TelvarenCogNamerErrorCode.Success)
				{
					throw new TelvarenCogNamerException(response.ErrorCode);
				}
				TelvarenNetworkDeviceAttributeDictionary d = new TelvarenNetworkDeviceAttributeDictionary();
				foreach (TelvarenCogNamerAttributeType t in attributes)
				{
					TelvarenNetworkDeviceAttribute a = response.Records.GetAttribute(t);
					if (a != null)
					{
						d.Add(a);
					}
				}
				return d;
			}

			#region Packet Processing and Dispatching

			/// <summary>
			/// This is the method called whenever a packet is received.
			/// </summary>
			/// <param name="sender">
			/// A <see cref="System.Object"/> representing the sender of the command.
			/// </param>
			/// <param name="p">
			/// A <see cref="TelvarenPacketReceivedEventHandler"/> that carries packet information.
			/// </param>
			private void HandlePacket(object sender, TelvarenPacketReceivedEventArgs p)
			{
				if (p.Length < 8)
				{
					return;
				}
				using (System.IO.MemoryStream packetMs = new System.IO.MemoryStream(p.Data, 0, p.Length))
				{
					using (System.IO.BinaryReader br = new System.IO.BinaryReader(packetMs))
					{
						int sourceMagic = IPAddress.NetworkToHostOrder(br.ReadInt32());
						if (NamerMagic4 != sourceMagic)
						{
							return;
						}

						try
						{
							int sourceCodeVersion = br.ReadByte();
							int flags = br.ReadByte();
							int cmd = TelvarenCogNamerPacket.ReadVarInt(br);

							if (_switch.TraceVerbose)
							{
								TelvarenTrace.WriteLine(string.Format(System.Globalization.CultureInfo.CurrentCulture,
									"SolmetorNetworkMonitor: ReceivePacket - Magic[{0:x}] Version[{1}] Cmd[{2}]", sourceMagic, sourceCodeVersion, cmd));
							}

							if (sourceCodeVersion == FlexibleNamerProtocolVersion)
							{
								if ((flags & (int)NamerFlags.Response) != 0)
								{
									HandleResponsePacket((NamerCommand)cmd, p, br);
								}
								else if ((flags & (int)NamerFlags.SupportsCommandProbe) == 0)
								{
									switch ((NamerCommand)cmd)
									{
										case NamerCommand.Hello:
											HandleHelloPacket(p, br);
											break;

										case NamerCommand.IPRequest:
											HandleIPRequest(p, br);
											break;
									}
								}
							}
							p.Handled = true;
						}
						catch (Exception e)
						{
							TelvarenTrace.WriteLineIf(_switch.TraceWarning,
							"SolmetorNetworkMonitor: ReceivePacket - WARNING - UNEXPECTED ERROR! " + e.Message);
						}
					}
				}
			}

			public void NetworkChangedNotify()
			{
				SendRefresh();
			}


			#region Packet Handlers

			private void HandleHelloPacket(TelvarenPacketReceivedEventArgs p, System.IO.BinaryReader br)
			{
				TelvarenCogNamerPacket.ReadVarInt(br);
				TelvarenCogNamerRecordList records = ReadRecords(br);
				TelvarenNetworkSettingsAttribute ns = records.GetAttribute(TelvarenCogNamerAttributeType.NetworkSettings) as TelvarenNetworkSettingsAttribute;
				IPAddress subnetMask = ns == null ? IPAddress.Any : ns.SubnetMask;
				TelvarenEthernetDeviceScope scope;
				if (p.IsPacketLocal(subnetMask))
				{
					scope = TelvarenEthernetDeviceScope.SubnetLocal;
				}
				else if (IsRemoteSubnetPacket(p))
				{
					scope = TelvarenEthernetDeviceScope.RemoteSubnet;
					TelvarenCogNamerRecord ip = records.FindRecord(TelvarenCogNamerAttributeType.IpAddress);
					if (ip != null)
					{
						System.IO.BinaryWriter ipWriter = new System.IO.BinaryWriter(new System.IO.MemoryStream(ip.Data));
						TelvarenCogNamerPacket.WriteIP(ipWriter, p.IPEndPoint.Address);
					}
				}
				else
				{
					scope = TelvarenEthernetDeviceScope.LinkLocal;
				}
				TelvarenDeviceTypeAttribute deviceType = (TelvarenDeviceTypeAttribute)records.GetAttribute(TelvarenCogNamerAttributeType.DeviceType);
				if (scope == TelvarenEthernetDeviceScope.SubnetLocal || scope == TelvarenEthernetDeviceScope.RemoteSubnet || _netMonitor.DiscoverMisconfiguredDevices)
				{
					TelvarenCogNamerDevice newHost = new TelvarenCogNamerDevice(records.GetAttributes(), p.LocalIP, scope);

					if (PacketReceived != null)
					{
						PacketReceived(this, new TelvarenCogNamerPacketEventArgs(TelvarenCogNamerCommand.Hello, newHost));
					}

					_netMonitor.AddHostToCache(newHost);
				}
			}

			private void HandleIPRequest(TelvarenPacketReceivedEventArgs p, System.IO.BinaryReader br)
			{
				if (PacketReceived != null)
				{
					TelvarenCogNamerPacket.ReadVarInt(br);
					TelvarenCogNamerRecordList records = ReadRecords(br);
					TelvarenCogNamerDevice newHost = new TelvarenCogNamerDevice(records.GetAttributes(), p.LocalIP, TelvarenEthernetDeviceScope.LinkLocal);

					PacketReceived(this, new TelvarenCogNamerPacketEventArgs(TelvarenCogNamerCommand.IPRequest, newHost));
				}
			}


			private void HandleResponsePacket(NamerCommand nCmd, TelvarenPacketReceivedEventArgs p, System.IO.BinaryReader br)
			{
				int errorCode = TelvarenCogNamerPacket.ReadVarInt(br);

				TelvarenCogNamerRecordList records = null;
				lock (_waitingMessages)
				{
					foreach (CogNamerResponse response in _waitingMessages)
					{
						if (response.Command == nCmd)
						{
							if (records == null)
							{
								records = ReadRecords(br);
							}
							TelvarenMacAddressAttribute mac = records.GetAttribute(TelvarenCogNamerAttributeType.MacAddress) as TelvarenMacAddressAttribute;
							if (mac == null)
							{
								break;
							}
							if (mac.MacAddress == response.MacAddress)
							{
								response.ErrorCode = (TelvarenCogNamerErrorCode)errorCode;
								response.Records = records;
								response.GotResponse = true;
								response.ResponseReceivedEvent.Set();
								break;
							}
						}
					}
				}
			}

			private void HandleQueryCache(TelvarenPacketReceivedEventArgs p)
			{

				var rstr = new System.IO.MemoryStream();
				var rwriter = new System.IO.BinaryWriter(rstr);
				TelvarenCogNamerErrorCode err = TelvarenCogNamerErrorCode.Success;
				foreach (TelvarenCogNamerDevice host in _netMonitor.GetHostCache())
				{
					int len = 4 + TelvarenCogNamerPacket.GetStringLength(host.HostName);
					if (rstr.Length + len > 8100)
					{
						err = TelvarenCogNamerErrorCode.ErrorQueryCacheRecordTruncated;
						break;
					}

					TelvarenCogNamerPacket.WriteIP(rwriter, host.IPAddress);
					TelvarenCogNamerPacket.WriteString(rwriter, host.HostName);
				}

				TelvarenCogNamerRecordList rl = new TelvarenCogNamerRecordList();
				rl.Add(TelvarenCogNamerAttributeType.KnownSystems, rstr.ToArray());
				SendResponse(NamerCommand.QueryCache, NamerFlags.None, err, rl, p.IPEndPoint);
			}
			#endregion Packet Handlers

			#region Packet Dispatch

			public TelvarenCogNamerRecord CreateCredentialsRecord(string user, string pass)
			{
				var crypt = new System.IO.MemoryStream();
				var cryptBw = new System.IO.BinaryWriter(crypt);
				TelvarenCogNamerPacket.WriteString(cryptBw, Encrypt.av_encrypt(user));
				TelvarenCogNamerPacket.WriteString(cryptBw, Encrypt.av_encrypt(pass));
				return new TelvarenCogNamerRecord(TelvarenCogNamerAttributeType.Credentials, crypt.ToArray());
			}

			public void RegisterCommandMapping(TelvarenCogNamerCommand cmd, NamerCommand pCmd)
			{
				if (this._CommandMap == null)
					_CommandMap = new Dictionary<TelvarenCogNamerCommand, NamerCommand>();

				if (this._CommandMap.ContainsKey(cmd))
				{
					this._CommandMap.Remove(cmd);
				}

				this._CommandMap.Add(cmd, pCmd);
			}

			private Dictionary<TelvarenCogNamerCommand, NamerCommand> _CommandMap;
			
			/// <summary>
			/// Uses lookup table to check if the packet application should handle this command.
			/// </summary>
			private NamerCommand GetNamerCommand(TelvarenCogNamerCommand cmd)
			{
				switch(cmd)
				{
					case TelvarenCogNamerCommand.FactoryReset:
						return NamerCommand.FactoryReset;
					case TelvarenCogNamerCommand.Flash:
						return NamerCommand.Flash;
					case TelvarenCogNamerCommand.IPRequest:
						return NamerCommand.IPRequest;
					case TelvarenCogNamerCommand.SetNetwork:
						return NamerCommand.IPAssign;
					case TelvarenCogNamerCommand.Restart:
						return NamerCommand.RestartSystem;
					case TelvarenCogNamerCommand.SetAttribute:
						return NamerCommand.SetAttribute;
					case TelvarenCogNamerCommand.ResetAdminPassword:
						return NamerCommand.ResetAdminPassword;
				}

				// Check to see if the calling application requested to be the responsible party
				if (_CommandMap != null && _CommandMap.ContainsKey(cmd))
					return _CommandMap[cmd];

				return NamerCommand.NOOP;
			}

			public void SendCommand(NamerCommand cmd, NamerFlags flags, TelvarenCogNamerRecordList records, TelvarenCogNamerDevice device)
			{
				if (records == null)
					records = new TelvarenCogNamerRecordList();

				if (records.FindRecord(TelvarenCogNamerAttributeType.MacAddress) == null)
				{
					var macAddr = new byte[6];
					Array.Copy(BitConverter.GetBytes(device.MacAddressLong), macAddr, 6);
					Array.Reverse(macAddr);
					records.Add(new TelvarenCogNamerRecord(TelvarenCogNamerAttributeType.MacAddress, macAddr));
				}

				//Make sure we use the specific device if it's possible.

				IPEndPoint unicastEndpoint = null;
				if (CanSendUnicast(device))
				{//try a unicast, fallback on subnet broadcast (device types shouldn't move).
					SendCommandEx(cmd, flags, TelvarenCogNamerErrorCode.Success, records, GetUnicastEndpoint(device));
				}
				else if (_netMonitor.DiscoverMisconfiguredDevices || device.Scope == TelvarenEthernetDeviceScope.Unknown)
				{
					unicastEndpoint = new IPEndPoint(IPAddress.Broadcast, NamerPort);
					flags |= NamerFlags.Broadcast;
					SendCommandEx(cmd, flags, TelvarenCogNamerErrorCode.Success, records, unicastEndpoint);
				}
				else
				{
					SendCommandEx(cmd, flags, TelvarenCogNamerErrorCode.Success, records, null);
				}
			}

			private IPEndPoint GetUnicastEndpoint(TelvarenCogNamerDevice device)
			{
				int port = device.GetServicePort("cognamer-udp"); //compatible.
				if (port <= 0)
					port = NamerPort;
				return new IPEndPoint(device.IPAddress, port);
			}

			private bool CanSendUnicast(TelvarenCogNamerDevice device)
			{
				if (device.Scope == TelvarenEthernetDeviceScope.Unknown)
					return false;//who knows.

				//send a query to see if the device is still online and configued.
				TelvarenCogNamerRecordList records = new TelvarenCogNamerRecordList();
				var macAddr = new byte[6];
				Array.Copy(BitConverter.GetBytes(device.MacAddressLong), macAddr, 6);
				Array.Reverse(macAddr);
				records.Add(new TelvarenCogNamerRecord(TelvarenCogNamerAttributeType.MacAddress, macAddr));

				CogNamerResponse response = SendCommandGetResponse(NamerCommand.NOOP, NamerFlags.None, records, GetUnicastEndpoint(device), device.MacAddressLong, 1000, 3);
				return response.GotResponse;
			}

			private void SendResponse(NamerCommand cmd, NamerFlags flags, TelvarenCogNamerErrorCode resultCode, TelvarenCogNamerRecordList records, IPEndPoint endPoint)
			{
				flags |= NamerFlags.Response;
				SendCommandEx(cmd, flags, resultCode, records, endPoint);
			}

			public void SendCommandEx(NamerCommand cmd, NamerFlags flags, TelvarenCogNamerErrorCode resultCode, TelvarenCogNamerRecordList records, IPEndPoint endPoint)
			{
				if (_netMonitor.TestMode)
				{
					TestCallback((int)cmd, (byte)flags, resultCode, records, endPoint);
					return;
				}

				TelvarenCogNamerPacket packet = new TelvarenCogNamerPacket((int)cmd, (byte)flags, (int)resultCode, records);
				var buffer = packet.GetBuffer();
				try
				{
					if (endPoint == null)
						_netInterface.SendSubnetBroadcast(buffer, buffer.Length);
					else
						_netInterface.SendPacket(buffer, buffer.Length, endPoint);
				}
				catch (SocketException)
				{ //on the CF this can happen because there's no route to the destination.

				}
			}

			public CogNamerResponse SendCommandGetResponse(NamerCommand cmd, NamerFlags flags, TelvarenCogNamerRecordList records,
				TelvarenCogNamerDevice device, int timeout, int retries)
			{
				IPEndPoint unicastEndpoint = null;
				if (CanSendUnicast(device))
				{ //try a unicast, fallback on subnet broadcast (device types shouldn't move).
					unicastEndpoint = GetUnicastEndpoint(device);
				}
				else if (_netMonitor.DiscoverMisconfiguredDevices || device.Scope == TelvarenEthernetDeviceScope.Unknown)
				{
					unicastEndpoint = new IPEndPoint(IPAddress.Broadcast, NamerPort);
					flags |= NamerFlags.Broadcast;
				}

				if (records == null)
					records = new TelvarenCogNamerRecordList();
				if (records.FindRecord(TelvarenCogNamerAttributeType.MacAddress) == null)
				{
					var macAddr = new byte[6];
					Array.Copy(BitConverter.GetBytes(device.MacAddressLong), macAddr, 6);
					Array.Reverse(macAddr);
					records.Add(new TelvarenCogNamerRecord(TelvarenCogNamerAttributeType.MacAddress, macAddr));
				}

				return SendCommandGetResponse(cmd, flags, records, unicastEndpoint, device.MacAddressLong, timeout, retries);
			}

			public CogNamerResponse SendCommandGetResponse(NamerCommand cmd, NamerFlags flags, TelvarenCogNamerRecordList records,
				IPEndPoint endPoint, long macAddress, int timeout, int retries)
			{
				CogNamerResponse response = new CogNamerResponse(cmd, macAddress);
				lock (_waitingMessages)
				{
					_waitingMessages.Add(response);
				}

				for (int i = 0; i < retries && !response.GotResponse; ++i)
				{
					SendCommandEx(cmd, flags, TelvarenCogNamerErrorCode.Success, records, endPoint);
					response.GotResponse = response.ResponseReceivedEvent.WaitOne(timeout, false);
				}
				lock (_waitingMessages)
				{
					_waitingMessages.Remove(response);
				}
				response.Dispose();
				return response;
			}

			#endregion Packet Dispatch

			#endregion Packet Procesing and Dispatching


			#region Utility Functions

			private TelvarenCogNamerRecordList ReadRecords(System.IO.BinaryReader br)
			{
				int len = TelvarenCogNamerPacket.ReadVarInt(br);
				if (br.BaseStream.Position + len > br.BaseStream.Length)
				{
					throw new TelvarenCommunicationException("Inconsistent Length");
				}
				TelvarenCogNamerRecordList records = new TelvarenCogNamerRecordList();
				try
				{
					while (br.BaseStream.Position + 2 < br.BaseStream.Length)
					{
						int t = br.ReadByte();
						int rlen = TelvarenCogNamerPacket.ReadVarInt(br);
						records.Add(new TelvarenCogNamerRecord((TelvarenCogNamerAttributeType)t, br.ReadBytes(rlen)));
					}
				}
				catch (System.IO.EndOfStreamException)
				{ }
				return records;
			}

			private bool IsRemoteSubnetPacket(TelvarenPacketReceivedEventArgs p)
			{
				foreach (var subnet in _netMonitor.RemoteSubnets)
				{
					int subnetAddress = BitConverter.ToInt32(subnet.IPAddress.GetAddressBytes(), 0);
					int subnetMask = BitConverter.ToInt32(subnet.Mask.GetAddressBytes(), 0);

					int packetIPAddress = BitConverter.ToInt32(p.IPEndPoint.Address.GetAddressBytes(), 0);

					if ((subnetAddress & subnetMask) == (packetIPAddress & subnetMask))
					{
						return true;
					}
				}

				return false;
			}

			#endregion Utility Functions
		}

		#endregion Protocol Handler

		#region RemoteSubnetHandler

		/// <summary>
		/// Scans over the subnet addresses.
		/// </summary>
		protected class TelvarenCogNamerRemoteSubnetBrowser
		{
			private const int mDiscoveryRateMs = 50;
			private const int mInterScanDelay = 2 * 60 * 1000;
			private const int NamerPort = 1069;

			private readonly TelvarenRemoteSubnet mSubnet;
			private readonly TelvarenCogNamerProtocolHandler mProtoHandler;
			private readonly uint mNetAddress;
			private readonly int mMaxHostAddress;

			private bool mRunning;
			private int mCurrentHostAddress = 1;

			private readonly System.Threading.Timer mTimer;

			/// <summary>
			/// Constructs a new method for scanning over the full subnet range.
			/// </summary>
			/// <param name="subnet">The remote subnet to scan.</param>
			/// <param name="protoHandler">The handler used to send the identify packets.</param>
			public TelvarenCogNamerRemoteSubnetBrowser(TelvarenRemoteSubnet subnet, TelvarenCogNamerProtocolHandler protoHandler)
			{
				mSubnet = subnet;
				mProtoHandler = protoHandler;
				mNetAddress = (uint)IPAddress.NetworkToHostOrder(BitConverter.ToInt32(subnet.IPAddress.GetAddressBytes(), 0) & BitConverter.ToInt32(subnet.Mask.GetAddressBytes(), 0));
				mMaxHostAddress = IPAddress.NetworkToHostOrder(~BitConverter.ToInt32(subnet.Mask.GetAddressBytes(), 0));
				mTimer = new System.Threading.Timer(Timer_Tick, null, Timeout.Infinite, Timeout.Infinite);
			}

			/// <summary>
			/// Start Polling Remote Subnets.
			/// </summary>
			public void Start()
			{
				lock (this)
				{
					mRunning = true;
					mCurrentHostAddress = 1;
					mTimer.Change(0, Timeout.Infinite);
				}
			}

			/// <summary>
			/// Stop Polling Remote Subnets.
			/// </summary>
			public void Stop()
			{
				lock (this)
				{
					mRunning = false;
				}
			}

			/// <summary>
			/// Restarts the scan from the first host address.
			/// </summary>
			public void Refresh()
			{
				lock (this)
				{
					if (mRunning)
					{
						mCurrentHostAddress = 1;
						mTimer.Change(0, Timeout.Infinite);
					}
				}
			}

			public TelvarenRemoteSubnet RemoteSubnet
			{
				get
				{
					return mSubnet;
				}
			}

			private void Timer_Tick(object state)
			{
				lock (this)
				{
					if (!mRunning)
					{
						mTimer.Dispose();
						return;
					}

					if (mCurrentHostAddress == 1)
					{
						SendBroadcastIdentify();
					}

					SendIdentify(mCurrentHostAddress);
					++mCurrentHostAddress;

					if (mCurrentHostAddress == mMaxHostAddress)
					{
						mCurrentHostAddress = 1;
						mTimer.Change(mInterScanDelay, Timeout.Infinite);
					}
					else
					{
						mTimer.Change(mDiscoveryRateMs, Timeout.Infinite);
					}
				}
			}

			private void SendBroadcastIdentify()
			{
				var subnetBroadcast = mNetAddress + (uint)mMaxHostAddress;
				var subnetBroadcastIp = new IPAddress(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)subnetBroadcast)));
				mProtoHandler.SendCommandEx(TelvarenCogNamerProtocolHandler.NamerCommand.Identify,
					TelvarenCogNamerProtocolHandler.NamerFlags.None,
					TelvarenCogNamerErrorCode.Success, null,
					new IPEndPoint(subnetBroadcastIp, NamerPort));
			}

			private void SendIdentify(int hostAddress)
			{
				var targetAddress = mNetAddress + (uint)hostAddress;
				var targetIp = new IPAddress(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)targetAddress)));
				mProtoHandler.SendCommandEx(TelvarenCogNamerProtocolHandler.NamerCommand.Identify,
					TelvarenCogNamerProtocolHandler.NamerFlags.None,
					TelvarenCogNamerErrorCode.Success, null,
					new IPEndPoint(targetIp, NamerPort));
			}
		}
		#endregion RemoteSubnetHandler

		/// <summary>
		/// A static class for supporting Cog-Namer functionalities not attached to a 
		/// Cog-Namer listening object.
		/// </summary>
		protected static class TelvarenCogNamerResolver
		{
			#region Constants

			private const int RecvPacketSize = 8196;
			private const int RecvBufferSize = 130000;
			private const int NamerMagic4 = 0x43474E4D;
			private const int NamerPort = 1069;
			private const int AltNamerPort = 51069;
			private const int FlexibleNamerProtocolVersion = 4;

			#endregion Constants

			#region Enums

			private enum ResolveMode
			{
				Unicast,
				LocalBroadcast,
				SubnetBroadcast,
			}
			#endregion Enums

			public static int ResolveTimeout = 2000;

			public static TelvarenCogNamerDevice Resolve(TelvarenNetworkDeviceAttribute filter, int timeout, IPAddress dstIp)
			{
				TelvarenCogNamerDevice result = null;

				ResolveMode mode = GetResolveMode(dstIp);
				Dictionary<Socket, TelvarenNetworkAdapter> sockets = null;
				try
				{
					TelvarenCogNamerProtocolHandler.NamerFlags flags = TelvarenCogNamerProtocolHandler.NamerFlags.None;

					//broadcast
					if (dstIp.Equals(IPAddress.Broadcast))
					{
						flags = TelvarenCogNamerProtocolHandler.NamerFlags.Broadcast;
					}

					sockets = BindSockets(mode);
					TelvarenCogNamerRecordList records = new TelvarenCogNamerRecordList(1);
					if (filter != null)
					{
						records.Add(filter.ToRecord());
					}

					TelvarenCogNamerPacket packet = new TelvarenCogNamerPacket((int)TelvarenCogNamerProtocolHandler.NamerCommand.Identify,
						(byte)flags, 0, records);
					byte[] buffer = new byte[RecvPacketSize];

					int maxWait = Environment.TickCount + timeout;
					int idNum = 0;
					while (result == null && maxWait - Environment.TickCount > 0)
					{
						foreach (Socket sock in sockets.Keys)
						{
							switch (mode) //send
							{
								case ResolveMode.SubnetBroadcast:
									SendSubnetBroadcast(sockets[sock], sock, packet);
									break;
								case ResolveMode.LocalBroadcast:
									SendLocalBroadcast(sock, packet);
									break;
								case ResolveMode.Unicast:
									SendUnicast(sock, packet, dstIp, idNum > 0);
									break;
							}
						}

						idNum++;

						int waitTime = Environment.TickCount + timeout / 3;
						int prevWait = waitTime - Environment.TickCount;
						while (result == null && prevWait > 0) //handle any responses
						{
							List<Socket> readCheck = new List<Socket>(sockets.Keys);
							Socket.Select(readCheck, null, null, prevWait * 1000);
							foreach (Socket sock in readCheck)
							{
								if (result != null)
									break;
								int len = sock.Receive(buffer);
								result = ProcessPacket(sockets[sock], buffer, len, mode);
								if (result != null)
								{
									if (filter != null)
									{
										if (!ContainsAttribute(result, filter))
										{
											result = null;
										}
									}
								}
							}
							prevWait = waitTime - Environment.TickCount;
						}
					}
				}
				catch (SocketException e)
				{
					throw new TelvarenCommunicationException(e);
				}
				finally
				{
					if (sockets != null)
					{
						foreach (Socket sock in sockets.Keys)
						{
							sock.Close();
						}
					}
				}
				return result;
			}

			private static Dictionary<Socket, TelvarenNetworkAdapter> BindSockets(ResolveMode mode)
			{
				Dictionary<Socket, TelvarenNetworkAdapter> result = new Dictionary<Socket, TelvarenNetworkAdapter>();
				switch (mode)
				{
					case ResolveMode.Unicast:
						{
							Socket sock = BindCogNamerSocket(IPAddress.Any, 0, false);
							result[sock] = null;
						}
						break;
					case ResolveMode.SubnetBroadcast: //fall through
					case ResolveMode.LocalBroadcast:
						{
							bool reuse = (mode == ResolveMode.LocalBroadcast);
							TelvarenNetworkAdapter[] adapters = TelvarenNetworkAdapter.GetAllNetworkAdapters();
							foreach (TelvarenNetworkAdapter adapter in adapters)
							{
								bool isLoopback = adapter.IP.Equals(IPAddress.Loopback);
                            
								// Do not bind to the Loopback port if there are other network interface ports available
								if (!isLoopback || adapters.Length == 1) {
									Socket sock;
									try
									{
										sock = BindCogNamerSocket(adapter.IP, reuse ? NamerPort : 0, reuse);
									}
									catch
									{
										foreach (Socket opened in result.Keys)
										{
											opened.Close();
										}
										throw;
									}
									result[sock] = adapter;
								}
							}
						}
						break;
				}
				return result;
			}

			private static Socket BindCogNamerSocket(IPAddress localIP, int port, bool reuse)
			{
				Socket sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
				try
				{
					sock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, RecvBufferSize);
					sock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
					if (reuse)
						sock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);

					sock.Bind(new IPEndPoint(localIP, port));
					TelvarenNetworkMonitorNetworkInterface.DisableUdpConnReset(sock);
				}
				catch
				{
					sock.Close();
					throw;
				}
				return sock;
			}

			private static void SendSubnetBroadcast(TelvarenNetworkAdapter adapter, Socket sock, TelvarenCogNamerPacket packet)
			{
				var buffer = packet.GetBuffer();
				sock.SendTo(buffer, buffer.Length, SocketFlags.None, new IPEndPoint(adapter.SubnetBroadcast, NamerPort));
			}

			private static void SendLocalBroadcast(Socket sock, TelvarenCogNamerPacket packet)
			{
				sock.SendTo(packet.GetBuffer(), packet.GetBuffer().Length, SocketFlags.None, new IPEndPoint(IPAddress.Broadcast, NamerPort));
			}

			private static void SendUnicast(Socket sock, TelvarenCogNamerPacket packet, IPAddress dstIp, bool altPort)
			{
				sock.SendTo(packet.GetBuffer(), packet.GetBuffer().Length, SocketFlags.None, new IPEndPoint(dstIp, NamerPort));
				if (altPort)
					sock.SendTo(packet.GetBuffer(), packet.GetBuffer().Length, SocketFlags.None, new IPEndPoint(dstIp, AltNamerPort));
			}

			private static TelvarenCogNamerDevice ProcessPacket(TelvarenNetworkAdapter adapter, byte[] buffer, int len, ResolveMode mode)
			{
				if (len < 8)
				{
					return null;
				}

				System.IO.BinaryReader br = new System.IO.BinaryReader(new System.IO.MemoryStream(buffer, 0, len));
				int sourceMagic = IPAddress.NetworkToHostOrder(br.ReadInt32());
				if (NamerMagic4 != sourceMagic)
				{
					return null;
				}
				try
				{
					//Version
					int version = br.ReadByte();

					//Flags
					int flags = br.ReadByte();

					//Command
					int cmd = TelvarenCogNamerPacket.ReadVarInt(br);

					//Broadcast
					bool broadcast = (flags & 0x40) != 0;
					if (version == FlexibleNamerProtocolVersion
						&& ((flags & 0x80) == 0) //response packet
						&& ((flags & 0x20) == 0) //Supports Command Probe
						&& cmd == (int)TelvarenCogNamerProtocolHandler.NamerCommand.Hello)
					{
						TelvarenCogNamerPacket.ReadVarInt(br);
						TelvarenCogNamerRecordList records = ReadRecords(br, len);

						INetworkDeviceAttributeProvider da = records.GetAttributes();
						TelvarenEthernetDeviceScope scope = GetScope(adapter, da, broadcast, mode);
						TelvarenCogNamerDevice host = new TelvarenCogNamerDevice(da,
							IPAddress.Any, scope);
						return host;
					}
				}
				catch (Exception)
				{
				}
				return null;
			}

			private static TelvarenEthernetDeviceScope GetScope(TelvarenNetworkAdapter adapter, INetworkDeviceAttributeProvider attributes, bool broadcast, ResolveMode mode)
			{
				TelvarenIPAddressAttribute ia = attributes[TelvarenCogNamerAttributeType.IpAddress] as TelvarenIPAddressAttribute;
				TelvarenNetworkSettingsAttribute sa = attributes[TelvarenCogNamerAttributeType.NetworkSettings] as TelvarenNetworkSettingsAttribute;
				if (sa != null && ia != null)
				{
					if (mode == ResolveMode.Unicast)
					{
						TelvarenNetworkAdapter[] ifs = TelvarenNetworkAdapter.GetAllNetworkAdapters();
						foreach (TelvarenNetworkAdapter aa in ifs)
						{
							if (aa.IsInSubnet(ia.IPAddress))
							{
								return TelvarenEthernetDeviceScope.SubnetLocal;
							}
						}
						return TelvarenEthernetDeviceScope.RemoteSubnet;
					}
					if (adapter != null)
					{
						if (adapter.SubnetMask.Equals(sa.SubnetMask) && adapter.IsInSubnet(ia.IPAddress))
						{
							return TelvarenEthernetDeviceScope.SubnetLocal;
						}
						if (broadcast || mode == ResolveMode.LocalBroadcast)
						{
							return TelvarenEthernetDeviceScope.LinkLocal;
						}
					}
				}
				return TelvarenEthernetDeviceScope.Unknown;
			}

			private static TelvarenCogNamerRecordList ReadRecords(System.IO.BinaryReader br, int len)
			{
				int reclen = TelvarenCogNamerPacket.ReadVarInt(br);
				if (br.BaseStream.Position + reclen > len)
				{
					throw new TelvarenCommunicationException("Inconsistent Length");
				}
				TelvarenCogNamerRecordList records = new TelvarenCogNamerRecordList();
				try
				{
					while (br.BaseStream.Position + 2 < len)
					{
						int t = br.ReadByte();
						int rlen = TelvarenCogNamerPacket.ReadVarInt(br);
						records.Add(new TelvarenCogNamerRecord((TelvarenCogNamerAttributeType)t, br.ReadBytes(rlen)));
					}
				}
				catch (System.IO.EndOfStreamException)
				{ }
				return records;
			}

			private static bool ContainsAttribute(TelvarenCogNamerDevice host, TelvarenNetworkDeviceAttribute filterAttr)
			{
				bool containsAttribute = false;
				if (host.Attributes.Contains(filterAttr.AttributeType))
				{
					TelvarenNetworkDeviceAttribute current = host.Attributes[filterAttr.AttributeType];
					if (current.Equals(filterAttr))
					{
						containsAttribute = true;
					}
				}
				return containsAttribute;
			}

			private static ResolveMode GetResolveMode(IPAddress dstIP)
			{
				if (dstIP.Equals(IPAddress.Broadcast))
				{
					return ResolveMode.LocalBroadcast;
				}

				if (dstIP.Equals(IPAddress.Any))
				{
					return ResolveMode.SubnetBroadcast;
				}

				return ResolveMode.Unicast;
			}
		}
	}
}
