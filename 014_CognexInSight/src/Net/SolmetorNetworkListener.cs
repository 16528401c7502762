using System;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using Cognex.Telvaren.Diagnostics;
using System.Collections.Generic;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Net
{
	#region class SolmetorNetworkListener

	/// <summary>
	/// Encapsulates the underlying network udp sockets and enables listeners to receive host notification messages.
	/// </summary>
	[Guid("6A177146-8B82-4369-B469-D6F028FC5439")]
	public class SolmetorNetworkListener : IDisposable, Cognex.InSight.Internal.INetworkMonitor
	{
		internal static TraceSwitch mSwitch = new TraceSwitch("SolmetorNetworkMonitor", "Trace Level");

		internal Cognex.InSight.Internal.SolmetorNetworkMonitorNetworkInterface mNetInterface;
		private SolmetorNetworkMonitorV2Handler mV2Handler;
		private Cognex.InSight.Internal.SolmetorNetworkMonitorV4Handler mV4Handler;
		/// <summary>
		/// Used to determine if the current instance has been disposed.
		/// </summary>
		private bool mIsDisposed;

		// Host collection properties
		private SolmetorHostCollection mHosts;
		
		/// <summary>
		/// By default the listener scans both protocol versions, both locally and on the remote
		/// subnets.
		/// </summary>
		private SolmetorNetworkMonitorScope mScope =
			SolmetorNetworkMonitorScope.Version3 |
			SolmetorNetworkMonitorScope.Version4 |
			SolmetorNetworkMonitorScope.InSubnet |
			SolmetorNetworkMonitorScope.RemoteSubnets;
		/// <summary>
		/// Hosts are keyed by MAC address string. AddHost uses Dictionary.Add, so any existing
		/// entry for a MAC must be removed before a new one is added.
		/// </summary>
		private readonly Dictionary<string, SolmetorHostSensor> mInternalHosts = new Dictionary<string, SolmetorHostSensor>();

		// Packet notification callback
		private NamerPacketNotify mNamerPacketCallback;

		// Refresh
		private readonly AutoResetEvent mNewHostEvent = new AutoResetEvent(false);
		
		#region Synchronization properties
		/// <summary>
		/// This is the caller's list, which it may edit freely. UpdateRemoteSubnetBrowsers reads it
		/// only during Refresh.
		/// </summary>
		private readonly List<SolmetorNetworkMonitorSubnet> mRemoteSubnets = new List<SolmetorNetworkMonitorSubnet>();
		/// <summary>
		/// This field is replaced as a whole under lock and never mutated in place. Readers of
		/// GetRemoteSubnets therefore keep a stable snapshot.
		/// </summary>
		private List<SolmetorNetworkMonitorSubnet> mInternalRemoteSubnets = new List<SolmetorNetworkMonitorSubnet>();
		private readonly List<SolmetorCogNamerRemoteSubnetBrowser> mRemoteSubnetBrowsers = new List<SolmetorCogNamerRemoteSubnetBrowser>();
		#endregion
		
		/// <summary>
		/// Creates a new SolmetorNetworkListener instance.
		/// </summary>
		/// <remarks>This will begin tracking hosts on the local network.  To guarantee timely disposal of the listener, it should be disposed using the 
		/// <see cref="SolmetorNetworkListener.Dispose()"/> member function when no longer required.</remarks>
		public SolmetorNetworkListener()
		{
			Cognex.InSight.Internal.SolmetorLicense.CheckLicense();
			Initialize();
		}

		/// <summary>
		/// ActiveX constructor.
		/// </summary>
		/// <param name="obj">An unused parameter. Required by the ActiveX interface.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal SolmetorNetworkListener(object obj)
		{
			Initialize();
		}

		/// <summary>
		/// Performs the actual initialization.
		/// </summary>
		private void Initialize()
		{
			try {
				// Create the network interfaces
				mNetInterface = new Cognex.InSight.Internal.SolmetorNetworkMonitorNetworkInterface();

				// Create the packet handlers
				mV2Handler = new SolmetorNetworkMonitorV2Handler(this, mNetInterface);
				mV4Handler = new Cognex.InSight.Internal.SolmetorNetworkMonitorV4Handler(this, mNetInterface);

				// Register the handlers with the network interface
				mNetInterface.AddProtocolHandlers(new Cognex.InSight.Internal.INetworkMonitorProtocolHandler[] { mV2Handler, mV4Handler });

				// We're ready to go, begin reception
				mNetInterface.Start();
			} catch (Exception e) {
				// On a failed start, release whatever was created and let the constructor throw.
				TelvarenTrace.TraceError("Exception in SolmetorNetworkMonitor.Initialize: " + e.ToString());
				DoDispose();
				throw;
			}
		}

		/// <summary>
		/// Gets a list of <see cref="SolmetorHostSensor"/>s on the network.
		/// </summary>
		/// <value>The list of <see cref="SolmetorHostSensor"/>s on the network.</value>
		///<threadsafety static="true" instance="true"/>
		public SolmetorHostCollection Hosts {
			get {
				lock (this) {
					// mHosts is a lazily built snapshot that is rebuilt only after
					// InvalidateHostsCollection. Each change yields a new instance, and
					// SolmetorNetworkMonitor uses reference equality on it to detect changes.
					if (mHosts == null) {
						SolmetorHostCollection tmpHosts = new SolmetorHostCollection();
						foreach (SolmetorHostSensor host in mInternalHosts.Values)
							tmpHosts.Add(host);
						mHosts = tmpHosts;
					}
					return mHosts;
				}
			}
		}

		#region Network Commands

		/// <summary>
		/// Updates <see cref="Hosts"/>.
		/// </summary>
		public virtual void Refresh()
		{
			if (mIsDisposed)
				throw new ObjectDisposedException(null);

			// Clear the host cache
			ClearHosts();

			// Clear the cached interface information
			mNetInterface.ClearCachedInterfaceInfo();

			// Update the remote subnet browsers
			UpdateRemoteSubnetBrowsers();

			// If the interface has stopped, replace it but keep the same handler objects. This
			// preserves their callbacks and state.
			if (!mNetInterface.IsRunning) {
				mNetInterface.Dispose();
				mNetInterface = new Cognex.InSight.Internal.SolmetorNetworkMonitorNetworkInterface();
				mNetInterface.AddProtocolHandlers(new Cognex.InSight.Internal.INetworkMonitorProtocolHandler[] { mV2Handler, mV4Handler });
				mNetInterface.Start();
			}

			// Send the new ID message
			// To avoid device overflow sends ID messages on all interfaces sequentially with short delays
			// long random delays to avoid network congestion
			ThreadPool.QueueUserWorkItem(SendIdentify, this);
		}

		/// <summary>
		/// Static utility method to test for host.
		/// </summary>
		/// <param name="address">IP address to check.</param>
		/// <param name="timeToWait">Maximum amount of time to wait for response</param>
		/// <returns>true if the host is reachable, false if it is not.</returns>
		public static bool PingHost(IPAddress address, int timeToWait)
		{
			return SolmetorPing.PingHost(address, timeToWait);
		}
		#endregion

		#region Monitor settings

		/// <summary>
		/// Gets or sets the scope of the network which the monitor will scan.
		/// </summary>
		/// <value>The <see cref="SolmetorNetworkMonitorScope"/> which the monitor will scan.</value>
		///<threadsafety static="true" instance="true"/>
		public SolmetorNetworkMonitorScope Scope {
			get {
				return mScope;
			}
			set {
				// A Refresh runs only when the value actually changes.
				if (mScope != value) {
					mScope = value;
					Refresh();
				}
			}
		}
		
		/// <summary>
		/// Gets a list of <see cref="SolmetorNetworkMonitorSubnet"/> that specify the remote (non-local) subnets to scan.
		/// </summary>
		/// <value>A list of <see cref="SolmetorNetworkMonitorSubnet"/> that specify the remote subnets to scan.</value>
		/// <remarks>If the list is empty, then no remote subnet browsing takes place.</remarks>
		public IList<SolmetorNetworkMonitorSubnet> RemoteSubnets {
			get {
				return mRemoteSubnets;
			}
		}
		
		/// <summary>
		/// Updates the remote subnet browsers.  If the subnet list has changed, the old browsers are stopped
		/// and new browsers are created and started; afterwards all browsers are refreshed.
		/// </summary>
		/// <remarks>This is expected to be called during Refresh operations only.</remarks>
		private void UpdateRemoteSubnetBrowsers()
		{
			// A different count, or any mismatch at the same index, forces a rebuild. This means a
			// reorder of the same subnets also counts as a change.
			bool reInit = !(mRemoteSubnets.Count == mRemoteSubnetBrowsers.Count);
			int newCnt;
			if (!reInit) {
				for (newCnt = 0; newCnt < mRemoteSubnets.Count; newCnt++) {
					if (!mRemoteSubnetBrowsers[newCnt].RemoteSubnet.Equals(mRemoteSubnets[newCnt])) {
						reInit = true;
					}
				}
			}
			
			// First possibility is that there's something there and something here
			if (reInit) {
				// Stop all the old ones
				int oldCnt;
				// The old browsers are stopped before the new ones are created, so two browsers
				// never run for the same list.
				for (oldCnt = 0; oldCnt < mRemoteSubnetBrowsers.Count; oldCnt++) {
					mRemoteSubnetBrowsers[oldCnt].Stop();
				}

				mRemoteSubnetBrowsers.Clear();

				// Synchronize mInternalRemoteSubnets
				lock (this) {
					// Publish a copy under the lock so the handlers never see the caller's list
					// mid-edit.
					mInternalRemoteSubnets = new List<SolmetorNetworkMonitorSubnet>(mRemoteSubnets);
				}

				for (newCnt = 0; newCnt < mRemoteSubnets.Count; newCnt++) {
					mRemoteSubnetBrowsers.Add(new SolmetorCogNamerRemoteSubnetBrowser(mRemoteSubnets[newCnt], this.mV4Handler));
					mRemoteSubnetBrowsers[newCnt].Start();
				}
			}

			// Whatever happened, refresh the browser(s).
			int refreshCnt;
			for (refreshCnt = 0; refreshCnt < mRemoteSubnetBrowsers.Count; refreshCnt++) {
				mRemoteSubnetBrowsers[refreshCnt].Refresh();
			}
		}
		
		#endregion

		#region Host access and discovery

		/// <summary>
		/// Attempts to parse the name as an ipaddress
		/// </summary>
		private bool TryIpParse(string name, out IPAddress ip)
		{
			// A parse is attempted only when the name starts with a digit or contains a dot. Any
			// other name goes to the name lookup.
			if ((name.Length > 0 && name[0] >= '0' && name[0] <= '9') || name.IndexOf('.') >= 0) {
				try {
					ip = IPAddress.Parse(name);
					return true;
				} catch (System.FormatException) { }
			}
			ip = null;
			return false;
		}

		/// <summary>
		/// Attempts to discover a host by name on the local network.
		/// This method will block for up to about 3 seconds waiting for the result.
		/// </summary>
		/// <param name="name">The host name.</param>
		/// <returns>A <see cref="SolmetorHostSensor"/> instance on success, otherwise <b>null</b>.</returns>
		public SolmetorHostSensor Resolve(string name)
		{
			IPAddress address;
			if (TryIpParse(name, out address))
				return Resolve(address);

			// TickCount values are compared only by subtraction, so the loop keeps working when
			// the counter wraps past int.MaxValue.
			int timeoutTicks = Environment.TickCount + 2000;
			int nextTick = Environment.TickCount;

			do {
				lock (this) {
					foreach (SolmetorHostSensor device in mInternalHosts.Values) {
						if (device.Name.Equals(name))
							return device;
					}
				}

				// Discovery messages go out every 500 ms, giving about four rounds in the 2000 ms
				// window. A final wait of up to 1000 ms for packets follows, for roughly 3 s in
				// total.
				if (Environment.TickCount - nextTick >= 0) {
					// Send the discovery messages
					mV4Handler.SendIdentify(name);
					mV2Handler.SendRefresh();

					// Next send in .5 second
					nextTick += 500;
				}

				// Wait for a new host to appear
				int timeRemaining = (nextTick - Environment.TickCount);
				// AddHost signals mNewHostEvent, which ends the wait early so the list is checked
				// again as soon as a host arrives.
				if (timeRemaining > 0)
					mNewHostEvent.WaitOne(timeRemaining, false);
			} while (timeoutTicks - Environment.TickCount > 0);
			mNetInterface.WaitForReceivedPackets(1000);

			// Look for the host a final time
			lock (this) {
				foreach (SolmetorHostSensor device in mInternalHosts.Values) {
					if (device.Name.Equals(name))
						return device;
				}
			}

			// It's not there
			return null;
		}

		/// <summary>
		/// Attempts to discover a host by IP address on the local network.
		/// This method will block for up to about 3 seconds waiting for the result.
		/// </summary>
		/// <param name="ip">The host IP address.</param>
		/// <returns>A <see cref="SolmetorHostSensor"/> instance on success, otherwise <b>null</b>.</returns>
		public SolmetorHostSensor Resolve(IPAddress ip)
		{
			// The timing rules match Resolve(string), but the match here is on IP address instead
			// of name.
			int timeoutTicks = Environment.TickCount + 2000;
			int nextTick = Environment.TickCount;

			do {
				// The device might already be in our list
				lock (this) {
					foreach (SolmetorHostSensor device in mInternalHosts.Values) {
						if (device.IPAddress.Equals(ip))
							return device;
					}
				}

				if (Environment.TickCount - nextTick >= 0) {
					// Send the discovery messages
					mV4Handler.SendIdentify(ip);
					mV2Handler.SendRefresh();

					// Next send in .5 second
					nextTick += 500;
				}

				// Wait for a new host to appear
				int timeRemaining = (nextTick - Environment.TickCount);
				if (timeRemaining > 0)
					mNewHostEvent.WaitOne(timeRemaining, false);
			} while (timeoutTicks - Environment.TickCount > 0);
			mNetInterface.WaitForReceivedPackets(1000);

			// Look for the host a final time
			lock (this) {
				foreach (SolmetorHostSensor device in mInternalHosts.Values) {
					if (device.IPAddress.Equals(ip))
						return device;
				}
			}
			
			// It's not there
			return null;
		}
		#endregion

		#region Sending messages

		/// <summary>
		/// Causes a visual indicator to flash on the specified host.
		/// </summary>
		/// <param name="sensor">An instance of <see cref="SolmetorHostSensor"/> representing the host to flash.</param>
		/// <returns>True if the sensor supports the flash command; otherwise false.</returns>
		public bool SendFlash(SolmetorHostSensor sensor)
		{
			// Only Version4 hosts support flash. Other hosts get false and no message is sent.
			if ((sensor.Scope & SolmetorNetworkMonitorScope.Version4) != 0) {
				mV4Handler.SendFlash(sensor);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Configures the Network Settings of the host.
		/// </summary>
		/// <param name="sensor">An instance of <see cref="SolmetorHostSensor"/> representing the host to configure.</param>
		/// <param name="username">The (optional) username with which to authenticate the configuration request.</param>
		/// <param name="password">The (optional) password with which to authenticate the configuration request.</param>
		/// <param name="hostname">The hostname to set.  A string.Empty value leaves the hostname untouched.</param>
		/// <param name="useDhcp">True to enable DHCP</param>
		/// <param name="ip">The IP address or the following null values to keep in the current IP address.</param>
		/// <param name="subnet">The IP Subnet or the following null values to keep in the current IP Subnet.</param>
		/// <param name="gateway">The Gateway IP or the following null values to keep in the current Gateway IP.</param>
		/// <param name="dns">The DNS IP or the following null values to keep in the current DNS IP.</param>
		/// <param name="domainName">The Domain name to set. No modification if null.</param>
		/// <param name="reset">Not used; the sensor is not reset by this command.</param>
		/// <returns>True if the sensor supports the SetNetwork command; otherwise false.</returns>
		public bool SendSetNetwork(SolmetorHostSensor sensor, string username, string password, string hostname, bool useDhcp, IPAddress ip, IPAddress subnet, IPAddress gateway, IPAddress dns, string domainName, bool reset)
		{
			if ((sensor.Scope & SolmetorNetworkMonitorScope.Version4) != 0) {
				// Reset is always passed as false, whatever the caller supplied.
				mV4Handler.SendSetNetwork(sensor, username, password, hostname, useDhcp, ip, subnet, gateway, dns, domainName, false);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Determines whether the host supports the specified command.
		/// </summary>
		/// <param name="sensor">Sensor to query.</param>
		/// <param name="cmd">Command to query.</param>
		/// <returns>Returns true if the query is supported.</returns>
		public bool SupportsCommand(SolmetorHostSensor sensor, SolmetorNetworkMonitorCommand cmd)
		{
			// Camera is version 3
			if ((sensor.Scope & SolmetorNetworkMonitorScope.Version3) != 0) {
				// Version3 hosts support only IPRequest, and only when the host is an InSight
				// sensor.
				switch (cmd) {
					case SolmetorNetworkMonitorCommand.IPRequest:
						return sensor.Type == SolmetorHostType.InSightSensor;

					default:
						return false;
				}
			}

			// Version 4
			if ((sensor.Scope & SolmetorNetworkMonitorScope.Version4) != 0) {
				Cognex.InSight.Internal.SolmetorNetworkMonitorV4Handler.NamerCommand request;
				switch (cmd) {
					case SolmetorNetworkMonitorCommand.FactoryReset:
						request = Cognex.InSight.Internal.SolmetorNetworkMonitorV4Handler.NamerCommand.FactoryReset;
						break;

					case SolmetorNetworkMonitorCommand.Flash:
						request = Cognex.InSight.Internal.SolmetorNetworkMonitorV4Handler.NamerCommand.Flash;
						break;

					case SolmetorNetworkMonitorCommand.IPRequest:
						request = Cognex.InSight.Internal.SolmetorNetworkMonitorV4Handler.NamerCommand.IPRequest;
						break;

					case SolmetorNetworkMonitorCommand.SetNetwork:
						request = Cognex.InSight.Internal.SolmetorNetworkMonitorV4Handler.NamerCommand.IPAssign;
						break;

					default:
						return false;
				}

				// Mapping to a namer command only selects what to ask. Support is decided by the
				// Version4 handler for this particular sensor.
				return mV4Handler.SendSupportsCommand(sensor, request);
			}

			return false;
		}

		#endregion

		#region Deprecated ActiveX functionality
		/// <summary>
		/// Delegate function prototype used for SolmetorNetworkMonitor message notifications.
		/// </summary>
		[ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
		public delegate void NamerPacketNotify(SolmetorNetworkMonitorCommand cmd, SolmetorHostSensor sensor);

		/// <summary>
		/// Internal use only.
		/// </summary>
		/// <param name="namerPacketCallback">Internal use only.</param>
		[ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
		internal void InitCameraConfiguration(NamerPacketNotify namerPacketCallback)
		{
			// Unhook any previous callback first, so one callback is never registered twice on the
			// V4 event.
			if (mNamerPacketCallback != null) {
				mV2Handler.InitCameraConfiguration(null);
				mV4Handler.OnPacketReceived -= mNamerPacketCallback;
			}
			if (namerPacketCallback != null) {
				mV2Handler.InitCameraConfiguration(namerPacketCallback);
				mV4Handler.OnPacketReceived += namerPacketCallback;
			}
			mNamerPacketCallback = namerPacketCallback;
		}

		/// <summary>
		/// Internal use only.
		/// </summary>
		/// <param name="device">Internal use only.</param>
		/// <param name="dhcp">Internal use only.</param>
		/// <param name="name">Internal use only.</param>
		/// <param name="staticIP">Internal use only.</param>
		/// <param name="subnetMask">Internal use only.</param>
		/// <param name="gateway">Internal use only.</param>
		/// <param name="dns">Internal use only.</param>
		/// <param name="domainName">Internal use only.</param>
		/// <param name="reset">Internal use only.</param>
		[ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
		internal void SendIPConfigure(SolmetorHostSensor device, bool dhcp, string name, IPAddress staticIP, IPAddress subnetMask, IPAddress gateway, IPAddress dns, string domainName, bool reset)
		{
			// This is an exact comparison, not a flag test. Only a scope of exactly Version4 takes
			// the V4 path, and anything else goes to the V2 handler.
			if (device.Scope == SolmetorNetworkMonitorScope.Version4) {
				mV4Handler.SendSetNetwork(device, string.Empty, string.Empty, name, dhcp, staticIP, subnetMask, gateway, dns, domainName, reset);
			} else {
				mV2Handler.SendIPConfigure(device.MacAddressLong, dhcp, name, staticIP, subnetMask);
			}
		}

		/// <summary>
		/// Gets the default host name for a specified host's MAC address
		/// </summary>
		/// <param name="device">The device to query.</param>
		/// <returns>Returns the default host name for the host.</returns>
		public string GetDefaultHostName(SolmetorHostSensor device)
		{
			// Version3 hosts derive the name from model number and MAC. All others ask the V4
			// handler.
			if ((device.Scope & SolmetorNetworkMonitorScope.Version3) != 0) {
				return SolmetorNetworkMonitorV2Handler.SolmetorHostSensorInfo.GetDefaultHostName(device.ModelNumber, device.MacAddressLong);
			}

			return mV4Handler.GetDefaultHostName(device);
		}

		/// <summary>
		/// Internal use only. Requests additional device attributes for devices that don't
		/// have them -- specifically InSight Network Settings.
		/// </summary>
		/// <param name="device">The device on which to operate.</param>
		/// <returns>Returns the updated device, if successful, otherwise the original value of device.</returns>
		[EditorBrowsable(EditorBrowsableState.Never), ComVisible(false)]
		internal SolmetorHostSensor RequestAdditionalSettings(SolmetorHostSensor device)
		{
			List<Net.Attributes.SolmetorNetworkDeviceAttribute> searchResults = new List<Net.Attributes.SolmetorNetworkDeviceAttribute>();

			try {
				if ((device.Scope & SolmetorNetworkMonitorScope.Version4) != 0) {
					List<Net.Attributes.SolmetorNetworkDeviceAttributeType> requestTypes = new List<Net.Attributes.SolmetorNetworkDeviceAttributeType>(new Net.Attributes.SolmetorNetworkDeviceAttributeType[] { Net.Attributes.SolmetorNetworkDeviceAttributeType.NetworkSettings, Net.Attributes.SolmetorNetworkDeviceAttributeType.InSightSecurityBits, Net.Attributes.SolmetorNetworkDeviceAttributeType.InSightSupportedFeatures });
					// Drop the attribute types the device already has. The ind-- after Remove
					// keeps the next element from being skipped.
					for (int ind = 0; ind < requestTypes.Count; ind++)
						if (device.Attributes.Contains(requestTypes[ind]))
							requestTypes.Remove(requestTypes[ind--]);
					if (requestTypes.Count > 0) {
						Net.Attributes.INetworkDeviceAttributeProvider additionalAttributes = mV4Handler.GetAttributes(device, requestTypes.ToArray());
						foreach (Net.Attributes.SolmetorNetworkDeviceAttribute attribute in additionalAttributes)
							searchResults.Add(attribute);
					}
					if (searchResults.Count > 0) {
						Net.Attributes.SolmetorNetworkDeviceAttributeDictionary attrDict = new Net.Attributes.SolmetorNetworkDeviceAttributeDictionary(device.Attributes);
						foreach (Net.Attributes.SolmetorNetworkDeviceAttribute attribute in searchResults)
							attrDict.Add(attribute);
						// A new sensor is built from the merged attributes, and the original
						// device object is left unchanged.
						return new SolmetorHostSensor(attrDict, device.LocalInterface, device.Scope);
					}
				}
			} catch (Internal.SolmetorCogNamerException) { } catch (SolmetorNetworkException) { }
			return device;
		}
		#endregion // Deprecated ActiveX functionality

		#region IDisposable Members

		/// <summary>
		/// Discards the <see cref="SolmetorNetworkListener"/> instance.
		/// </summary>
		/// <remarks>Using this member function guarantees immediate disposal of the listener instance, making the object and its associated resources available for garbage collection.</remarks>
		public void Dispose()
		{
			DoDispose();

			// Cleanup is complete at this point, so finalization is suppressed.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Performs the functions specified in <see cref="Dispose"/>.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual void DoDispose()
		{
			// This is set first so that a pending SendIdentify run sees it and stops sending.
			mIsDisposed = true;

			// Stop and destroy all of the remote reference subnets
			int browserCount;
			// Browsers are stopped before the network interface is disposed.
			for (browserCount = 0; browserCount < mRemoteSubnetBrowsers.Count; browserCount++) {
				mRemoteSubnetBrowsers[browserCount].Stop();
			}
			mRemoteSubnetBrowsers.Clear();
			
			// The null check lets DoDispose run safely from a failed Initialize or a second
			// Dispose.
			if (mNetInterface != null) {
				mNetInterface.Dispose();
				mNetInterface = null;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the listener has been disposed.
		/// </summary>
		/// <value>True if the listener has been disposed.</value>
		internal bool IsDisposed {
			get { return mIsDisposed; }
		}
		#endregion

		#region Misc Internals

		/// <summary>
		/// ThreadPool callback method used to send identify requests after a refresh.
		/// </summary>
		/// <param name="state">Not used.</param>
		private void SendIdentify(object state)
		{
			if (mIsDisposed)
				return;

			// Send identifies several times with growing random delays
			Random random = new Random();
			// The first send is delayed by a random 0–499 ms, and each later gap grows by 750 ms
			// steps plus jitter. With zero jitter the sends fall at 0, 750, 3000 and 7500 ms.
			int delay = random.Next(0, 500);

			for (int nTimes = 0; nTimes < 4; nTimes++) {
				Thread.Sleep(delay);
				delay += ((nTimes + 1) * 750) + random.Next(0, 500);

				try {
					// The disposed check and the sends share a lock, so no send is started after
					// disposal has been observed inside it.
					lock (this) {
						if (mIsDisposed)
							break;
						// Identify all devices
						mV2Handler.SendRefresh();

						if (mIsDisposed)
							break;
						mV4Handler.SendRefresh();
					}
				} catch (Exception) {
					// catch exceptions from the lock and the handlers
					break;
				}
			}
		}

		/// <summary>
		/// Clears the <see cref="mHosts"/> object so that a new one
		/// will be created next time Hosts is queried.
		/// </summary>
		private void InvalidateHostsCollection()
		{
			mHosts = null;
		}

		/// <summary>
		/// Adds a host to the current collection of SolmetorHost objects.
		/// </summary>
		/// <param name="host">A new SolmetorHost object to be added.</param>
		private void AddHost(SolmetorHostSensor host)
		{
			lock (this) {
				// Setting the event wakes any Resolve call waiting for a new host.
				mInternalHosts.Add(host.MacAddress, host);
				mNewHostEvent.Set();
				InvalidateHostsCollection();
			}
		}
	
		/// <summary>
		/// Removes a host from the collection.
		/// </summary>
		/// <param name="host">An SolmetorHost object to be removed from the collection.</param>
		internal void RemoveHost(SolmetorHostSensor host)
		{
			lock (this) {
				mInternalHosts.Remove(host.MacAddress);
				InvalidateHostsCollection();
			}
		}

		/// <summary>
		/// Clears all of the host sensors from the collection.
		/// </summary>
		private void ClearHosts()
		{
			lock (this) {
				mInternalHosts.Clear();
				InvalidateHostsCollection();
			}
		}

		/// <summary>
		/// Gets an instance of <see cref="SolmetorHostSensor"/> that corresponds to the specified MAC address.
		/// </summary>
		/// <param name="mac">A string representing the MAC address of the <see cref="SolmetorHostSensor"/> to get.</param>
		/// <returns>The corresponding instance of <see cref="SolmetorHostSensor"/> instance.</returns>
		private SolmetorHostSensor GetHost(string mac)
		{
			lock (this) {
				// An unknown MAC returns null instead of throwing.
				return mInternalHosts.ContainsKey(mac) ? mInternalHosts[mac] : null;
			}
		}

		/// <summary>
		/// Determines if an address is a local address.
		/// </summary>
		/// <param name="address">The address to check.</param>
		/// <returns>True if the IP address is probably local, false if no local adapter is known to use this address.</returns>
		private bool IsLocalHost(IPAddress address)
		{
			// An address is treated as local only if a name lookup of this machine's own host name
			// lists it.
			IPAddress[] addresses = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
			foreach (IPAddress myAddress in addresses) {
				if (myAddress.Equals(address))
					return true;
			}
			return false;
		}
		#endregion

		#region INetworkMonitor Members

		/// <summary>
		/// This returns a copy made under the lock, so callers can enumerate it while hosts change.
		/// </summary>
		IEnumerable<SolmetorHostSensor> Cognex.InSight.Internal.INetworkMonitor.GetHostCache()
		{
			List<SolmetorHostSensor> hosts = new List<SolmetorHostSensor>();
			lock (this) {
				foreach (SolmetorHostSensor device in mInternalHosts.Values)
					hosts.Add(device);
			}
			return hosts;
		}

		void Cognex.InSight.Internal.INetworkMonitor.AddHostToCache(SolmetorHostSensor newHost)
		{
			using (IDisposable timer = Cognex.InSight.Internal.SolmetorCommunicationCounters.AddHostToCache.Timing()) {
				// There are three cases. A Version3 entry is replaced by a Version4 reply. A late
				// Version3 reply from a host already known as Version4 with major version 4 or
				// higher is ignored. Otherwise the entry is rebuilt only if the attributes differ.
				SolmetorHostSensor oldHost = GetHost(newHost.MacAddress);

				// Is there an existing host at this MAC address?
				if (oldHost != null) {
					// Is it possible that we receive a version 3 response packet
					// after a version 4 packet from a specific host?  If this is
					// the case, we need to reject the version 3 packet.
					if ((oldHost.Scope & SolmetorNetworkMonitorScope.Version3) != 0 &&
						(newHost.Scope & SolmetorNetworkMonitorScope.Version4) != 0)
					{
						// Yup, uncache the Version 3 and add the Version 4.
						RemoveHost(oldHost);
						AddHost(newHost);
					} else if ((oldHost.Scope & SolmetorNetworkMonitorScope.Version4) != 0 &&
						(newHost.Scope & SolmetorNetworkMonitorScope.Version3) != 0 &&
						newHost.Version.Major >= 4)
					{
						// Do nothing -- this is a Version 4 host and we received another version three packet.
					} else {
						// Check to see if the values differ between the old and the new.
						// if they do, recreate the host.  This is the case of an SMC 
						// device configuring itself.
						bool valueChanged = false;
						
						// First pass check to verify everything in the new version
						// is present in the old, and that the values are the same.
						foreach (Net.Attributes.SolmetorNetworkDeviceAttribute attribute in newHost.Attributes) {
							// A new attribute name that is missing from the old host counts as a
							// change.
							if (!oldHost.Attributes.Contains(attribute.AttributeName)) {
								valueChanged = true;
								break; // out of checking loop
							}
						}
						// Second pass -- value checking.
						if (!valueChanged) {
							foreach (Net.Attributes.SolmetorNetworkDeviceAttribute attribute in newHost.Attributes) {
								if (!attribute.Equals(oldHost.Attributes[attribute.AttributeName])) {
									valueChanged = true;
									break; // out of checking loop
								}
							}
						}
						
						if (valueChanged) {
							// Old attributes are kept and overlaid with the new ones, so
							// attributes absent from this reply survive.
							Net.Attributes.SolmetorNetworkDeviceAttributeDictionary mergedDictionary = new Net.Attributes.SolmetorNetworkDeviceAttributeDictionary(oldHost.Attributes);
							mergedDictionary.Merge(newHost.Attributes);
							// The remove must come before AddHost, because Dictionary.Add throws
							// on an existing MAC.
							RemoveHost(oldHost);
							AddHost(new SolmetorHostSensor(mergedDictionary, newHost.LocalInterface, newHost.Scope));
						}
					}
				} else {
					// No old host at this address -- add new host.
					AddHost(newHost);
				}
			}
		}

		void Cognex.InSight.Internal.INetworkMonitor.RemoveHostFromCache(SolmetorHostSensor host)
		{
			RemoveHost(host);
		}

		IEnumerable<SolmetorNetworkMonitorSubnet> Cognex.InSight.Internal.INetworkMonitor.GetRemoteSubnets()
		{
			lock (this) {
				// This returns the current snapshot. It is never modified, only replaced in
				// UpdateRemoteSubnetBrowsers.
				return mInternalRemoteSubnets;
			}
		}

		SolmetorNetworkMonitorScope Cognex.InSight.Internal.INetworkMonitor.Scope {
			get { return mScope; }
		}
		#endregion
	}
	
	#endregion

	#region class SolmetorNetworkMonitor
	
	/// <summary>
	/// Provides <see cref="HostsChanged"/> event notification when new hosts are found on the local network or existing hosts disconnect.
	/// </summary>
	[Guid("6A157A96-8B82-4369-B469-D6F028FC5439")]
	[ComSourceInterfaces(typeof(Cognex.InSight.Internal.ISolmetorNetworkMonitorEvents))]
	public class SolmetorNetworkMonitor : SolmetorNetworkListener
	{
		/// <summary>
		/// This is the number of 1 s event-timer ticks skipped after a Refresh before hosts are
		/// reported.
		/// </summary>
		private const int RefreshDelay = 3;
		/// <summary>
		/// This is the maximum number of further ticks spent waiting for the first network response
		/// after a Refresh.
		/// </summary>
		private const int WaitDelay = 15;
		// The easy path would be a raw WinForms.Timer, but we don't really
		// want WinForms here so we need to do our own thread synchronization.
		private System.Windows.Forms.Timer mEventTimer;
		// While refreshing, we block until we have a value.
		private int mRefreshDelayRemaining;
		// When something changes, we don't want to immediately broadcast
		// to handlers -- this prevents accidental interruption of UI events.
		// We wait no more than 15 ticks for this to occur.
		private int mWaitDelayRemaining;
		// Used to detect changes to the Hosts collection
		private SolmetorHostCollection mLastHosts;

		// Allow changing of the report refresh rate
		private int mPingInterval;
		private System.Threading.Timer mPingTimer;
		private bool mEnabled;
		public event EventHandler HostsChanged;
		private bool mInPingTimer;

		#region Constructors
		/// <summary>
		/// Creates a new SolmetorNetworkMonitor instance.
		/// </summary>
		public SolmetorNetworkMonitor()
			: base()
		{
			Cognex.InSight.Internal.SolmetorLicense.CheckLicense();
			// The base constructor has already started the listener. This adds only the event and
			// ping timers.
			Initialize();
		}

		/// <summary>
		/// ActiveX constructor.
		/// </summary>
		/// <param name="obj">An unused parameter. Required by the ActiveX interface.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal SolmetorNetworkMonitor(object obj)
			: base(obj)
		{
			Initialize();
		}

		/// <summary>
		/// Performs the actual initialization.
		/// </summary>
		private void Initialize()
		{
			// Use a timer to detect changes to the host list
			mEventTimer = new System.Windows.Forms.Timer();
			mEventTimer.Interval = 1000; // 1 second
			mEventTimer.Tick += new EventHandler(mEventTimer_Tick);
			// The Windows Forms timer raises Tick on the thread that owns the message loop, so
			// HostsChanged is raised there.
			mEventTimer.Enabled = true;

			// Ping the known hosts every 3 seconds.
			mPingInterval = 3;
			// The ping timer runs on pool threads, so OnPingTimer guards itself against
			// overlapping runs.
			mPingTimer = new System.Threading.Timer(new System.Threading.TimerCallback(OnPingTimer), null,
				mPingInterval * 1000, mPingInterval * 1000);
		}
		#endregion Constructors

		/// <summary>
		/// Performs the functions specified in <see cref="SolmetorNetworkListener.Dispose"/>.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void DoDispose()
		{
			// Clearing mEnabled first makes any timer callback already in flight return without
			// touching hosts.
			mEnabled = false;
			if (mEventTimer != null)
				mEventTimer.Dispose();
			if (mPingTimer != null)
				mPingTimer.Dispose();

			base.DoDispose();
		}

		#region Monitor overrides

		/// <summary>
		/// Gets or Sets a value which indicates whether <see cref="HostsChanged"/> events are generated when the <see cref="SolmetorNetworkListener.Hosts"/>
		/// collection changes.
		/// </summary>
		/// <value>True to indicate that the <see cref="HostsChanged"/> event is to be generated when the <see cref="SolmetorNetworkListener.Hosts"/> collection changes.</value>
		/// <remarks><p>When the property is set, it enables this object to begin monitoring for active IP addresses on the network within the scope established 
		/// via <see cref="SolmetorNetworkListener.Scope"/>.</p>
		/// <p>Once monitoring has been enabled, the <see cref="SolmetorNetworkListener.Scope"/> property can be used to change the scope of the network monitor and cause another
		/// refresh.</p></remarks>
		public bool Enabled {
			get {
				return mEnabled;
			}
			set {
				if (mEnabled == value)
					return;

				if (IsDisposed)
					throw new ObjectDisposedException(null);

				mEnabled = value;
				if (value) {
					// Enabling starts a fresh discovery. Disabling only stops pinging and
					// suppresses events, and the host list is kept.
					Refresh();
				}
				UpdateTimer();
			}
		}
		#endregion Monitor overrides

		/// <summary>
		/// Updates <see cref="SolmetorNetworkListener.Hosts"/>.
		/// </summary>
		public override void Refresh()
		{
			// Both counters are reset so events stay quiet while the new discovery settles.
			mRefreshDelayRemaining = RefreshDelay;
			mWaitDelayRemaining = WaitDelay;
			base.Refresh();
		}

		#region Private Members

		/// <summary>
		/// Gets or sets the interval (in seconds) at which the known hosts are pinged; hosts that do not respond are removed.
		/// </summary>
		/// <value>An integer value representing the ping interval in seconds, or 0 to disable pinging.</value>
		[DefaultValue(RefreshDelay)]
		public int PingInterval {
			get {
				return mPingInterval;
			}
			set {
				if (IsDisposed)
					throw new ObjectDisposedException(null);

				// Zero is allowed and means pinging is off.
				if (value < 0)
					throw new ArgumentOutOfRangeException();

				mPingInterval = value;
				UpdateTimer();
			}
		}

		/// <summary>
		/// Updates the timer status.
		/// </summary>
		private void UpdateTimer()
		{
			// The timer stays stopped while disabled or when the interval is 0. Otherwise the
			// interval is applied in milliseconds.
			if (!Enabled || mPingInterval == 0)
				mPingTimer.Change(Timeout.Infinite, Timeout.Infinite);
			else
				mPingTimer.Change(mPingInterval * 1000, mPingInterval * 1000);
		}

		private void mEventTimer_Tick(object sender, EventArgs e)
		{
			if (!Enabled)
				return;

			if (mRefreshDelayRemaining > 0) {
				// We are in the middle of a refresh, ignore these events
				mRefreshDelayRemaining--;
				return;
			}

			// This will trigger a new snapshot of the hosts list
			SolmetorHostCollection hosts = Hosts;

			// If we've just started, we wait for a network response
			if (mLastHosts == null && !ReferenceEquals(hosts, mLastHosts)) {
				// We wait a limited number of ticks after startup
				if ((mWaitDelayRemaining > 0) &&
					(!mNetInterface.WaitForReceivedPackets(500))) {
					// Wait a bit more
					mWaitDelayRemaining--;
					return;
				} else {
					// Proceed
					hosts = Hosts;
				}
			}

			// Is this a change?
			if (!ReferenceEquals(hosts, mLastHosts)) {
				mLastHosts = hosts;
				if (HostsChanged != null) {
					HostsChanged(this, EventArgs.Empty);
				}
			}
		}

		private void OnPingTimer(object state)
		{
			// Only the claim on the flag is taken under the lock. The pinging itself runs without
			// holding it.
			lock (this) {
				if (mInPingTimer)
					return;
				mInPingTimer = true;
			}

			try {
				if (!Enabled)
					return;

				SolmetorHostCollection hosts = Hosts;
				// This iterates the snapshot. RemoveHost only invalidates mHosts and does not
				// alter this collection, so removing during the loop is allowed.
				foreach (SolmetorHostSensor host in hosts) {
					// don't remove emulators!
					if (host.Type != SolmetorHostType.InSightEmulator && !SolmetorNetworkListener.PingHost(host.IPAddress, 1000)) {
						RemoveHost(host);
					}
				}
			} finally {
				// The flag is cleared on every exit path so the next timer tick can run.
				mInPingTimer = false;
			}
		}
		#endregion
	}
	#endregion
}
