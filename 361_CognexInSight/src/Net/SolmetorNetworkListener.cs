using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading;
using Cognex.Telvaren.Diagnostics;
using Cognex.InSight.Internal;
using Cognex.InSight.Net.Attributes;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Net {
	/// <summary>
	/// Listens for system status messages broadcast on the local network. 
	/// Operates via the component within the .NET framework.
	/// </summary>
	/// <example>
	/// The following examples demonstrates how to create an <see cref="SolmetorNetworkListener"/> object that
	/// looks for all devices on the local network.
	/// <code>
	/// using (SolmetorNetworkListener listener = new SolmetorNetworkListener())
	/// {
	/// 	Console.WriteLine("Listening for sensors on the local network.  Press Enter to quit...");
	/// 	Console.ReadLine();  // Listen for messages until the Enter key is pressed
	/// 
	/// 	Console.WriteLine("{0} hosts found.", listener.Hosts.Count);
	/// 	for (int i = 0; i &lt; listener.Hosts.Count; i++)
	/// 	{
	/// 		Console.WriteLine("{0}: {1}", i + 1, listener.Hosts[i].Name);
	/// 	}
	/// }
	/// </code>
	/// </example>
    /// <exclude />
	[Guid("6A177146-8B82-4369-B469-D6F028FC5439")]
	public class SolmetorNetworkListener : IDisposable, INetworkMonitor
	{
		/// <exclude />
		/// <summary>
		/// Occurs when a change in the network is detected by the SolmetorNetworkListener object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ComVisible(false)]
		public delegate void NamerPacketNotify(SolmetorNetworkMonitorCommand cmd, SolmetorHostSensor sensor);

        /// <summary>
        /// Shared by every listener and monitor; verbose tracing of refreshes, host adds and
        /// removals and HostsChanged is gated on this switch.
        /// </summary>
        internal static TraceSwitch mSwitch = new TraceSwitch("SolmetorNetworkMonitor", "Trace Level");

        #region Construction and Destruction

        /// <summary>
        /// Initializes a new instance of the SolmetorNetworkListener which listens for network messages from InSight vision sensors and devices.
        /// </summary>
        public SolmetorNetworkListener()
        {
            // The public path checks the license before any sockets are opened; the internal
            // constructor skips this check.
            SolmetorLicense.CheckLicense();
            Initialize();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal SolmetorNetworkListener(object obj)
        {
            // Same setup as the public constructor but without the license check, for callers
            // inside the assembly.
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SolmetorNetworkListener"/> class.
        /// <para>
        /// Internal use only.
        /// </para>
        /// </summary>
        private void Initialize()
        {
            // The order matters: both handlers must be attached to the interface before Start, or
            // packets arriving at once would have no handler.
            try
            {
                mNetInterface = new SolmetorNetworkMonitorNetworkInterface();
                mV2Handler = new SolmetorNetworkMonitorV2Handler(this, mNetInterface);
                mV4Handler = new SolmetorNetworkMonitorV4Handler(this, mNetInterface);
                mNetInterface.AddProtocolHandlers(mV2Handler, mV4Handler);
                mNetInterface.Start();
            }
            catch (Exception e)
            {
                TelvarenTrace.TraceError("Exception in SolmetorNetworkMonitor.Initialize: " + e.ToString());
                // Tears down whatever was built so far (an interface started before a handler
                // threw) so a failed constructor leaves no running socket, then rethrows.
                DoDispose();
                throw;
            }
        }

        /// <summary>
        /// Disposes of the resources used by the instance of the <see cref="SolmetorNetworkListener"/> class.
        /// </summary>
        public void Dispose()
        {
            DoDispose();
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the collection of all monitored InSight sensors and devices currently available on the network.
        /// </summary>
        /// <value>
        /// A collection of objects that represent all the monitored InSight sensors and devices currently available
        /// on the local network.
        /// </value>
        public SolmetorHostCollection Hosts
        {
            get
            {
                // The cached collection is built and handed out under the same lock that guards
                // mInternalHosts, so a snapshot never mixes two states. A caller gets the same
                // instance until a host is added, removed or cleared; reference comparison against
                // a previous result therefore detects a change.
                lock (this)
                {
                    // If we don't already have a cached copy of the collection, 
                    // generate one and store it to return later.  We'll invalidate
                    // the cache if any hosts are added or removed.
                    if (mHosts == null)
                    {
                        // The underlying data is stored in a hashtable for quick 
                        // lookup ability.  Just copy all the (copy-constructible)
                        // hosts into a new collection and expose it to the user.
                        SolmetorHostCollection l = new SolmetorHostCollection();
                        foreach (SolmetorHostSensor host in mInternalHosts.Values)
                        {
                            l.Add(host);
                        }

                        mHosts = l;
                    }

                    return mHosts;
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Updates the collection of hosts by searching for the local network.
        /// </summary>
        public virtual void Refresh()
        {
            // Checked before ClearHosts so a disposed listener throws instead of touching a null
            // network interface.
            if (mIsDisposed)
            {
                throw new ObjectDisposedException(null);
            }

            // The host list is emptied first, so until devices answer again Hosts is empty;
            // HostsChanged in the monitor is held back by its refresh delay for that reason.
            ClearHosts();
            mNetInterface.ClearCachedInterfaceInfo();
            UpdateRemoteSubnetBrowsers();
                        
			// If the monitor died in a prior life, make sure we've got a thread and connection to the server...

            if (!mNetInterface.IsRunning)
            {
                mNetInterface.Dispose();
                mNetInterface = new SolmetorNetworkMonitorNetworkInterface();
                mNetInterface.AddProtocolHandlers(mV2Handler, mV4Handler);
                mNetInterface.Start();
            }

            // The identify broadcasts run on a pool thread because SendIdentify sleeps for several
            // seconds between rounds.
            ThreadPool.QueueUserWorkItem(SendIdentify, this);
        }

		/// <summary>
		/// Searches for a device on the network and determines whether it is still accessible.
		/// </summary>
		/// <param name="address">IP address of the device to check</param>
		/// <param name="timeToWait">Amount of time to wait (in milliseconds) for a response from the device.</param>
		/// <returns>Returns true if a device is found at the specified address; false, otherwise.</returns>
		public static bool PingHost(IPAddress address, int timeToWait)
		{
			return SolmetorPing.PingHost(address, timeToWait);
		}

		/// <summary>
		/// Gets or sets the expanded scope of network communications during network discovery.
		/// </summary>
		/// <value>The scope of monitored devices.</value>
		public SolmetorNetworkMonitorScope Scope
		{
			get
			{
				return mScope;
			}
			set
			{
				// Setting the same scope again does not trigger a refresh; any real change clears
				// the host list and rediscovers.
				if (mScope != value)
				{
					mScope = value;
					Refresh();
				}
			}
		}

		/// <summary>
		/// Gets a list of network subnets that will be monitored as part of network discovery.
		/// </summary>
		/// <value>A list of network subnets that will be monitored during network discovery.</value>
		public IList<SolmetorNetworkMonitorSubnet> RemoteSubnets
		{
			get
			{
				// Returned as the live list so callers edit it in place; edits only take effect on
				// the next Refresh, which compares it with the running browsers.
				return mRemoteSubnets;
			}
		}

		private void UpdateRemoteSubnetBrowsers()
		{
			// see if we need to rebuild this array... (yes if we lost connection, or there are more subnets specified)
			bool rebuild = mRemoteSubnets.Count != mRemoteSubnetBrowsers.Count;

			if (!rebuild)
			{
				// if we're not rebuilding, see if we have the required browsers
				for (int i = 0; i < mRemoteSubnets.Count; i++)
				{
					if (!mRemoteSubnetBrowsers[i].RemoteSubnet.Equals(mRemoteSubnets[i]))
					{
						rebuild = true;
					}
				}
			}

			if (rebuild)
			{
				// re-create the cog-namer listeners if the users changed the subnets list.

				for (int i = 0; i < mRemoteSubnetBrowsers.Count; i++)
				{
					// All old browsers are stopped before new ones start, so two browsers never
					// run for the same subnet.
					mRemoteSubnetBrowsers[i].Stop();
				}
				mRemoteSubnetBrowsers.Clear();

				lock (this)
				{
					// A copy is published under the lock for INetworkMonitor.GetRemoteSubnets, so
					// handlers reading it on other threads never see the caller's list while it is
					// being edited.
					mInternalRemoteSubnets = new List<SolmetorNetworkMonitorSubnet>(mRemoteSubnets);
				}

				for (int i = 0; i < mRemoteSubnets.Count; i++)
				{
					mRemoteSubnetBrowsers.Add(new SolmetorCogNamerRemoteSubnetBrowser(mRemoteSubnets[i], mV4Handler));
					mRemoteSubnetBrowsers[i].Start();
				}
			}

			// refresh all the subnets, whether we created new ones or are reusing the existing ones.

			for (int i = 0; i < mRemoteSubnetBrowsers.Count; i++)
			{
				mRemoteSubnetBrowsers[i].Refresh();
			}
		}

		private bool TryIpParse(string name, out IPAddress ip)
		{
			// Only names starting with a digit or containing a dot are tried as addresses, so
			// plain hostnames skip the parse exception.
			if (name.Length > 0 && name[0] >= '0' && name[0] <= '9' || name.IndexOf('.') >= 0)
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

        /// <summary>
        /// Resolves a host name into a sensor object.
        /// </summary>
        /// <returns>The sensor object or null if the name cannot be resolved.</returns>
        public SolmetorHostSensor Resolve(string name)
        {
            IPAddress ip;
            if (TryIpParse(name, out ip))
            {
                return Resolve(ip);
            }

            // Tick arithmetic is done by subtraction so the loop still ends correctly when
            // Environment.TickCount wraps past int.MaxValue.
            int end = Environment.TickCount + 2000;
            int nextRefresh = Environment.TickCount;

            do
            {
                lock (this)
                {
                    foreach (SolmetorHostSensor sensor in mInternalHosts.Values)
                    {
                        if (sensor.Name.Equals(name))
                        {
                            return sensor;
                        }
                    }
                }

                // Requests go out at once and then every 500 ms, so a 2000 ms window sends about
                // four identify and refresh rounds.
                if (Environment.TickCount - nextRefresh >= 0)
                {
                    // Send a directed refresh request to find hostnames
                    mV4Handler.SendIdentify(name);
                    mV2Handler.SendRefresh();

                    nextRefresh += 500;
                }

                int delta = nextRefresh - Environment.TickCount;
                if (delta > 0)
                {
                    // Wakes early when any host is added, not only the one searched for; the loop
                    // then rescans the cache.
                    mNewHostEvent.WaitOne(delta, false);
                }
            } while (end - Environment.TickCount > 0);

            // After the window closes, replies still in flight get up to another second before the
            // final lookup.
            mNetInterface.WaitForReceivedPackets(1000);

            lock (this)
            {
                foreach (SolmetorHostSensor sensor in mInternalHosts.Values)
                {
                    if (sensor.Name.Equals(name))
                    {
                        return sensor;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Resolves a host name into a sensor object.
        /// </summary>
        /// <returns>The sensor object or null if the name cannot be resolved.</returns>
        public SolmetorHostSensor Resolve(IPAddress ip)
        {
            // Same timing as the name lookup: about four directed requests over two seconds, a
            // one-second drain, then one last scan.
            int end = Environment.TickCount + 2000;
            int nextRefresh = Environment.TickCount;

            do
            {
                lock (this)
                {
                    foreach (SolmetorHostSensor sensor in mInternalHosts.Values)
                    {
                        if (sensor.IPAddress.Equals(ip))
                        {
                            return sensor;
                        }
                    }
                }

                if (Environment.TickCount - nextRefresh >= 0)
                {
                    // Send a directed refresh request to find ip addresses
                    mV4Handler.SendIdentify(ip);
                    mV2Handler.SendRefresh();

                    nextRefresh += 500;
                }

                int delta = nextRefresh - Environment.TickCount;
                if (delta > 0)
                {
                    mNewHostEvent.WaitOne(delta, false);
                }
            } while (end - Environment.TickCount > 0);

            mNetInterface.WaitForReceivedPackets(1000);

            lock (this)
            {
                foreach (SolmetorHostSensor sensor in mInternalHosts.Values)
                {
                    if (sensor.IPAddress.Equals(ip))
                    {
                        return sensor;
                    }
                }
            }

            return null;
        }

		/// <summary>
		/// Sends a flash command to a sensor device.
		/// </summary>
		/// <param name="sensor">A sensor device to send the flash command to.</param>
		/// <returns><c>True</c> if the command could be sent, <c>false</c> if the sensor did not
		/// support the command or not enough information was available to send the command.</returns>
		public bool SendFlash(SolmetorHostSensor sensor)
		{
			// Only Version4 devices can flash; any other scope returns false without sending
			// anything.
			if ((sensor.Scope & SolmetorNetworkMonitorScope.Version4) != 0)
			{
				mV4Handler.SendFlash(sensor);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sends a set network command to a sensor.  The sensor has to be part of the host
		/// collection to be successful and be of type SolmetorNetworkMonitorScope.Version4.
		/// </summary>
		/// <param name="sensor">A sensor device to send the set network command to.</param>
		/// <param name="username">The username with write permissions to change the sensor</param>
		/// <param name="password">The password associated to the username</param>
		/// <param name="hostname">The name the sensor will attempt to be assigned</param>
		/// <param name="useDhcp">True if the sensor should use DHCP information; otherwise, false</param>
		/// <param name="ip">The IP address the sensor will be assigned</param>
		/// <param name="subnet">The subnet mask the sensor will be assigned</param>
		/// <param name="gateway">The Gateway the sensor will be assigned</param>
		/// <param name="dns">The Dns Server the sensor will be assigned</param>
		/// <param name="domainName">The domain name the sensor will be assigned</param>
		/// <param name="reset">True to reset the device to factory default setting prior to applying this command</param>
		/// <returns><c>True</c> if the command could be sent, <c>false</c> if the sensor did not
		/// support the command or not enough information was available to send the command.</returns>
		public bool SendSetNetwork(SolmetorHostSensor sensor, string username, string password, string hostname, bool useDhcp, IPAddress ip, IPAddress subnet, IPAddress gateway, IPAddress dns, string domainName, bool reset)
		{
			if ((sensor.Scope & SolmetorNetworkMonitorScope.Version4) != 0)
			{
				// The reset argument is not passed through here; false is always sent.
				mV4Handler.SendSetNetwork(sensor, username, password, hostname, useDhcp, ip, subnet, gateway, dns, domainName, false);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Determines whether the specified sensor supports a network command.
		/// </summary>
		/// <param name="sensor">A sensor device to check for support of <paramref name="cmd"/></param>
		/// <param name="cmd">Cmd.</param>
		/// <returns><c>True</c> if the sensor supports the <paramref name="cmd"/> command, <c>false</c>
		/// if the sensor did not support the command or not enough information is available to determine
		/// a support status.</returns>
		public bool SupportsCommand(SolmetorHostSensor sensor, SolmetorNetworkMonitorCommand cmd)
		{
			// Version3 is checked first, so a sensor whose scope carries both flags is answered by
			// this rule: only IP requests, and only on InSight sensors.
			if ((sensor.Scope & SolmetorNetworkMonitorScope.Version3) != 0)
			{
				return cmd == SolmetorNetworkMonitorCommand.IPRequest && sensor.Type == SolmetorHostType.InSightSensor;
			}
			else if ((sensor.Scope & SolmetorNetworkMonitorScope.Version4) != 0)
			{
				SolmetorNetworkMonitorV4Handler.NamerCommand searchFor;
				switch (cmd)
				{
					case SolmetorNetworkMonitorCommand.FactoryReset:		searchFor = SolmetorNetworkMonitorV4Handler.NamerCommand.FactoryReset; break;
					case SolmetorNetworkMonitorCommand.Flash:			searchFor = SolmetorNetworkMonitorV4Handler.NamerCommand.Flash;		  break;
					case SolmetorNetworkMonitorCommand.IPRequest:		searchFor = SolmetorNetworkMonitorV4Handler.NamerCommand.IPRequest;	  break;
					case SolmetorNetworkMonitorCommand.SetNetwork:		searchFor = SolmetorNetworkMonitorV4Handler.NamerCommand.IPAssign;	  break;
					default:
						return false;
				}

				return mV4Handler.SendSupportsCommand(sensor, searchFor);
			}
			return false;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[ComVisible(false)]
		internal void InitCameraConfiguration(NamerPacketNotify namerPacketCallback)
        {
            // The previous callback is detached from both handlers before the new one is attached,
            // so at most one callback is registered at a time; passing null just detaches.
            if (mNamerPacketCallback != null)
            {
                mV2Handler.InitCameraConfiguration(null);
                mV4Handler.OnPacketReceived -= mNamerPacketCallback;
            }

            if (namerPacketCallback != null)
            {
                mV2Handler.InitCameraConfiguration(namerPacketCallback);
                mV4Handler.OnPacketReceived += namerPacketCallback;
            }

            mNamerPacketCallback = namerPacketCallback;
        }

		[EditorBrowsable(EditorBrowsableState.Never)]
		[ComVisible(false)]
		internal void SendIPConfigure(SolmetorHostSensor device, bool dhcp, string name, IPAddress staticIP, IPAddress subnetMask, IPAddress gateway, IPAddress dns, string domainName, bool reset)
		{
			// Exact equality, not a flag test: a device with Version4 combined with any other flag
			// is configured through the V2 handler by MAC address, and only name, DHCP, IP and
			// mask reach it.
			if (device.Scope == SolmetorNetworkMonitorScope.Version4)
			{
				mV4Handler.SendSetNetwork(device, string.Empty, string.Empty, name, dhcp, staticIP, subnetMask, gateway, dns, domainName, reset);
			}
			else
			{
				mV2Handler.SendIPConfigure(device.MacAddressLong, dhcp, name, staticIP, subnetMask);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[ComVisible(false)]
		internal SolmetorHostSensor RequestAdditionalSettings(SolmetorHostSensor device)
		{
			List<SolmetorNetworkDeviceAttribute> attributes = new List<SolmetorNetworkDeviceAttribute>();
            try
            {
			    if ((device.Scope & SolmetorNetworkMonitorScope.Version4) != 0)
			    {
				    List<SolmetorNetworkDeviceAttributeType> inquiry =
					    new List<SolmetorNetworkDeviceAttributeType>(new[] {
                            SolmetorNetworkDeviceAttributeType.NetworkSettings, 
                            SolmetorNetworkDeviceAttributeType.InSightSecurityBits, 
                            SolmetorNetworkDeviceAttributeType.InSightSupportedFeatures, 
                            SolmetorNetworkDeviceAttributeType.InSightMultiCameraInfo
                            });
				    // Attributes the device already has are dropped so only missing ones are
				    // requested; i-- keeps the index on the element that shifted into the removed
				    // slot.
				    for (int i = 0; i < inquiry.Count; i++)
				    {
					    if (device.Attributes.Contains(inquiry[i]))
					    {
						    inquiry.Remove(inquiry[i--]);
					    }
				    }
				    if (inquiry.Count > 0)
				    {
					    INetworkDeviceAttributeProvider newAttributes = mV4Handler.GetAttributes(device, inquiry.ToArray());
					    foreach (SolmetorNetworkDeviceAttribute attribute in newAttributes)
					    {
						    attributes.Add(attribute);
					    }
				    }
				    if (attributes.Count > 0)
				    {
					    SolmetorNetworkDeviceAttributeDictionary list = new SolmetorNetworkDeviceAttributeDictionary(device.Attributes);
					    foreach (SolmetorNetworkDeviceAttribute attrib in attributes)
					    {
						    list.Add(attrib);
					    }
					    // A new sensor is returned with merged attributes; the cached device is
					    // left unchanged.
					    return new SolmetorHostSensor(list, device.LocalInterface, device.IPAddress, device.Scope);
				    }
			    }
            }
            catch (SolmetorCogNamerException)
            {
                // Timed out on response.
            }
            catch (SolmetorNetworkException)
            {
                // Not supported.
            }
			// On timeout, an unsupported request, a non-Version4 device or nothing new, the same
			// device object comes back.
			return device;
		}

		#endregion

		#region IDisposable Implementation

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual void DoDispose()
		{
            // Set first so SendIdentify loops on pool threads stop at their next check instead of
            // using the interface being disposed.
            mIsDisposed = true;
            for (int i = 0; i < mRemoteSubnetBrowsers.Count; i++)
            {
                mRemoteSubnetBrowsers[i].Stop();
            }
            mRemoteSubnetBrowsers.Clear();

            if (mNetInterface != null)
            {
                mNetInterface.Dispose();
                mNetInterface = null;
            }
		}

        internal bool IsDisposed
        {
            get
            {
                return mIsDisposed;
            }
        }
		#endregion

		#region Private Methods

		private void SendIdentify(object state)
		{
			if (mIsDisposed)
			{
				return;
			}

            // Starting 0 to 499 ms in and adding 750, 1500, 2250 ms plus jitter, the four rounds
            // land at about 0, 1, 2.5 and 5 seconds; the random spread keeps several hosts on a
            // network from broadcasting in step.
            Random random = new Random();
			int delay = random.Next(0, 500);
			for (int count = 0; count < 4; count++)
			{
				Thread.Sleep(delay);
				delay += (count + 1) * 750 + random.Next(0, 500);

				try
				{
					// The disposed check is repeated under the lock between sends because Dispose
					// can run while this thread slept.
					lock (this)
					{
						if (mIsDisposed)
						{
							break;
						}

						Trace.WriteLineIf(mSwitch.TraceVerbose, "SolmetorNetworkListener: V2 Refresh");
						mV2Handler.SendRefresh();
						if (mIsDisposed)
						{
							break;
						}

						Trace.WriteLineIf(mSwitch.TraceVerbose, "SolmetorNetworkListener: V4 Refresh");
						mV4Handler.SendRefresh();
					}
				}
				catch (Exception)
				{
					// Don't let the adapter(s) go away cause us to crash...
					break;
				}
			}
		}

		private void InvalidateHostsCollection()
		{
			mHosts = null;
		}

		private void AddHost(SolmetorHostSensor host)
		{
			lock (this)
			{
				// Dictionary.Add throws on a MAC already present; callers remove the old entry
				// first.
				mInternalHosts.Add(host.MacAddress, host);
				// Wakes any Resolve waiting for new hosts.
				mNewHostEvent.Set();
				InvalidateHostsCollection();
			}
			Trace.WriteLineIf(mSwitch.TraceVerbose, "SolmetorNetworkListener: AddHost " + host.Name + "  " + host.IPAddress.ToString());
		}

		internal void RemoveHost(SolmetorHostSensor host)
		{
			lock (this)
			{
				mInternalHosts.Remove(host.MacAddress);
				InvalidateHostsCollection();
			}
			Trace.WriteLineIf(mSwitch.TraceVerbose, "SolmetorNetworkListener: RemoveHost " + host.Name + "  " + host.ToString());
		}

		private void ClearHosts()
		{
			lock (this)
			{
				mInternalHosts.Clear();
				InvalidateHostsCollection();
			}
			Trace.WriteLineIf(mSwitch.TraceVerbose, "SolmetorNetworkListener: ClearHosts");
		}

		private SolmetorHostSensor GetHost(string mac)
		{
			lock (this)
			{
				return mInternalHosts.ContainsKey(mac) ? mInternalHosts[mac] : null;
			}
		}

		private bool IsLocalHost(IPAddress address)
		{
			// Each call does a DNS lookup of this machine's own name.
			IPAddress[] addressList = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
			foreach (IPAddress addy in addressList)
			{
				if (addy.Equals(address))
				{
					return true;
				}
			}
			return false;
		}

		#endregion Private Methods

		#region INetworkMonitor Interface

		IEnumerable<SolmetorHostSensor> INetworkMonitor.GetHostCache()
		{
			List<SolmetorHostSensor> list = new List<SolmetorHostSensor>();
			lock (this)
			{
				foreach (SolmetorHostSensor host in mInternalHosts.Values)
				{
					list.Add(host);
				}
			}
			return list;
		}

		void INetworkMonitor.AddHostToCache(SolmetorHostSensor newHost)
		{
            using (TelvarenTrace.Comm.CogNamer.TraceBlock("AddHostToCache"))
            {
                SolmetorHostSensor oldHost = GetHost(newHost.MacAddress);
                if (oldHost != null)
                {
                    // A Version4 report replaces a Version3 entry for the same MAC outright,
                    // without merging.
                    if ((oldHost.Scope & SolmetorNetworkMonitorScope.Version3) != 0 && 
                        (newHost.Scope & SolmetorNetworkMonitorScope.Version4) != 0)
                    {
                        RemoveHost(oldHost);
                        AddHost(newHost);
                        return;
                    }
                    else if ((oldHost.Scope & SolmetorNetworkMonitorScope.Version4) != 0 && 
                             (newHost.Scope & SolmetorNetworkMonitorScope.Version3) != 0 &&
                             newHost.Version.Major >= 4)
                    {
                        return;
                    }

                    // if we already have it in the list, see if we got any new information on it
                    bool foundNewData = false;

                    // is there any new data?  (search by index rather than key as the NetBios name will 
                    // (I believe) be the same for v2 and v3 network communications, and the network scope field is
                    // part of SolmetorNetworkDeviceAttribute's Equals comparisons)
                    foreach (SolmetorNetworkDeviceAttribute attribute in newHost.Attributes)
                    {
                        // Checked by attribute type first: any type the cache lacks counts as new
                        // data.
                        if (!oldHost.Attributes.Contains(attribute.AttributeName))
                        {
                            foundNewData = true;
                            break;
                        }
                    }

                    // whether or not there's any new data, do the existing properties *change*
                    if (!foundNewData)
                    {
                        foreach (SolmetorNetworkDeviceAttribute attribute in newHost.Attributes)
                        {
                            // Then compared by value, so the same attribute with a changed value
                            // also triggers an update.
                            if (!attribute.Equals(oldHost.Attributes[attribute.AttributeName]))
                            {
                                foundNewData = true;
                                break;
                            }
                        }
                    }

                    // A host first seen on loopback (e.g. a local emulator) is replaced when the same device shows up on a real interface
                    if (!foundNewData && IPAddress.IsLoopback(oldHost.IPAddress) && !IPAddress.IsLoopback(newHost.IPAddress))
                    {
                        foundNewData = true;
                    }

                    // if the new host has any new information (either new data or different data) update the list
                    if (foundNewData)
                    {
                        // Old attributes are kept and newer ones merged over them, so details
                        // learned earlier through RequestAdditionalSettings survive an ordinary
                        // announcement.
                        SolmetorNetworkDeviceAttributeDictionary list = new SolmetorNetworkDeviceAttributeDictionary(oldHost.Attributes);
                        list.Merge(newHost.Attributes);

                        RemoveHost(oldHost);
                        AddHost(new SolmetorHostSensor(list, newHost.LocalInterface, newHost.IPAddress, newHost.Scope));
                        return;
                    }
                }
                else
                {
                    AddHost(newHost);
                }
            }
		}

		void INetworkMonitor.RemoveHostFromCache(SolmetorHostSensor host)
		{
			RemoveHost(host);
		}

		IEnumerable<SolmetorNetworkMonitorSubnet> INetworkMonitor.GetRemoteSubnets()
		{
			lock (this)
			{
				// Returns the published copy, which is replaced rather than edited, so readers may
				// enumerate it after the lock is released.
				return mInternalRemoteSubnets;
			}
		}

		SolmetorNetworkMonitorScope INetworkMonitor.Scope
		{
			get
			{
				return mScope;
			}
		}

		#endregion // INetworkMonitor Interface

		#region Private Data
		internal SolmetorNetworkMonitorNetworkInterface mNetInterface;
		private SolmetorNetworkMonitorV2Handler mV2Handler;
		private SolmetorNetworkMonitorV4Handler mV4Handler;
		private bool mIsDisposed = false;
		private SolmetorHostCollection mHosts; // a cached copy of the hosts, as generated when first fetched

		// protected by locking this instance, this index stores the host sensors
		private readonly Dictionary<string, SolmetorHostSensor> mInternalHosts = new Dictionary<string, SolmetorHostSensor>();

		/// <summary>
		/// An event set whenever a new host is added to the collection.
		/// </summary>
		private readonly AutoResetEvent mNewHostEvent = new AutoResetEvent(false);

		/// <summary>
		/// By default Version3 discovery is off; only Version4 devices on the local and remote
		/// subnets are looked for.
		/// </summary>
		private SolmetorNetworkMonitorScope mScope =
			SolmetorNetworkMonitorScope.Version4 | SolmetorNetworkMonitorScope.InSubnet | SolmetorNetworkMonitorScope.RemoteSubnets;

		private readonly List<SolmetorNetworkMonitorSubnet> mRemoteSubnets = new List<SolmetorNetworkMonitorSubnet>();
		private List<SolmetorNetworkMonitorSubnet> mInternalRemoteSubnets = new List<SolmetorNetworkMonitorSubnet>();

		private readonly List<SolmetorCogNamerRemoteSubnetBrowser> mRemoteSubnetBrowsers = new List<SolmetorCogNamerRemoteSubnetBrowser>();

		private NamerPacketNotify mNamerPacketCallback = null;

		#endregion // Event Data and other Members
	}

	/// <summary>
	/// Publishes InSight vision sensor status monitoring and identification.
	/// </summary>
    [Guid("6A157A96-8B82-4369-B469-D6F028FC5439")]
	[ComSourceInterfaces(typeof(ISolmetorNetworkMonitorEvents))]
	public class SolmetorNetworkMonitor : SolmetorNetworkListener
	{
		/// <summary>
		/// An event that occurs when a change in the network is detected by the SolmetorNetworkMonitor object.
		/// </summary>
		public event EventHandler HostsChanged;

		/// <summary>
		/// Initializes a new instance of the SolmetorNetworkMonitor.
		/// </summary>
		public SolmetorNetworkMonitor()
		{
			SolmetorLicense.CheckLicense();
			Initialize();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal SolmetorNetworkMonitor(object obj) : base(obj)
		{
			Initialize();
		}

		void Initialize()
		{
			// A Windows Forms timer, so HostsChanged is raised on the thread that created the
			// monitor; that thread needs a message loop or the event never fires.
			mEventTimer = new System.Windows.Forms.Timer();
			mEventTimer.Interval = 1000;
			mEventTimer.Tick += new EventHandler(mEventTimer_Tick);
			mEventTimer.Enabled = true;

			mPingInterval = 3;
			// The ping timer starts running at once even though Enabled is still false;
			// OnPingTimer checks Enabled on every tick.
			mPingTimer = new Timer(OnPingTimer, null, mPingInterval * 1000, mPingInterval * 1000);
		}

		/// <summary>
		/// Disposes of the resources used by the instance of the SolmetorNetworkMonitor class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void DoDispose()
		{
			// Cleared first so a timer tick already queued returns without reading hosts during
			// teardown.
			mEnabled = false;

			if (mEventTimer != null)
			{
				mEventTimer.Dispose();
				mEventTimer = null;
			}
			if (mPingTimer != null)
			{
				mPingTimer.Dispose();
				mPingTimer = null;
			}

			base.DoDispose();
		}
		
		#region Properties

		/// <summary>
		/// Turns on the timer that monitors activity on the local network. Perform discovery.
		/// </summary>
		public bool Enabled
		{
			get
			{
				return mEnabled;
			}
			set
			{
				if (mEnabled == value)
				{
					return;
				}
				if (IsDisposed)
				{
					throw new ObjectDisposedException(null);
				}
				mEnabled = value;
				if (value)
				{
					Refresh();
				}
				UpdateTimer();
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Clears the cached copy of all known host sensors and perform a discovery 
		/// of sensors on the local network.
		/// </summary>
		public override void Refresh()
		{
			// After a refresh the first three one-second ticks are skipped, so an empty host list
			// is not reported while devices are still answering.
			mRefreshDelayRemaining = 3;
			// Up to 15 further ticks may wait for traffic before the first report.
			mWaitDelayRemaining = WaitDelay;
			base.Refresh();
		}

		/// <summary>
		/// Gets or sets the number of seconds between ping messages that are sent to 
		/// confirm whether devices are still on the local network after an initial server 
		/// and device-monitor connection has been established.
		/// </summary>
		[DefaultValue(3)]
		public int PingInterval
		{
			get
			{
				return mPingInterval;
			}
			set
			{
				if (IsDisposed)
				{
					throw new ObjectDisposedException(null);
				}
				// Zero is allowed and stops pinging; negative values are rejected.
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException();
				}
				mPingInterval = value;
				UpdateTimer();
			}
		}

		private void UpdateTimer()
		{
			if (!Enabled || mPingInterval == 0)
			{
				mPingTimer.Change(Timeout.Infinite, Timeout.Infinite);
			}
			else
			{
				mPingTimer.Change(mPingInterval * 1000, mPingInterval * 1000);
			}
		}

		private void mEventTimer_Tick(object sender, EventArgs e)
		{
			if (!Enabled)
			{
				return;
			}

			if (mRefreshDelayRemaining > 0)
			{
				mRefreshDelayRemaining--;
				return;
			}

			SolmetorHostCollection hosts = Hosts;

			// Only before the first report: while packets are still arriving, reporting is held
			// back up to WaitDelay ticks, then the list is taken again.
			if (mLastHosts == null && hosts != mLastHosts)
			{
				if (mWaitDelayRemaining > 0 && !mNetInterface.WaitForReceivedPackets(500))
				{
					mWaitDelayRemaining--;
					return;
				}

				hosts = Hosts;
			}

			// Reference comparison works because Hosts keeps returning one cached instance until
			// the list changes.
			if (hosts != mLastHosts)
			{
				mLastHosts = hosts;
				if (HostsChanged != null)
				{
					if (mSwitch.TraceVerbose)
					{
						Trace.WriteLine("SolmetorNetworkMonitor: HostsChanged count=" + hosts.Count);
					}
					try
					{
						HostsChanged(this, EventArgs.Empty);
					}
					catch (Exception ex)
					{
						Trace.WriteLineIf(mSwitch.TraceError, "SolmetorNetworkMonitor: Error occurred firing HostsChanged: ");
						Trace.WriteLineIf(mSwitch.TraceError, ex.ToString());
						// The exception is rethrown onto the message loop that ran the timer.
						throw;
					}
				}
			}
		}

		private void OnPingTimer(object state)
		{
			lock (this)
			{
				// A ping sweep can last longer than the interval (one second per silent host), so
				// overlapping ticks return instead of running twice.
				if (mInPingTimer)
				{
					return;
				}
				mInPingTimer = true;
			}

			try
			{
				if (Enabled)
				{
					SolmetorHostCollection hosts = Hosts;
					// Iterates a snapshot; RemoveHost only invalidates the cache, so removals
					// during the sweep do not disturb this loop.
					foreach (SolmetorHostSensor host in hosts)
					{
						// Emulators are never pinged or dropped; any other host that does not
						// answer within one second is removed.
						if (host.Type != SolmetorHostType.InSightEmulator && !SolmetorPing.PingHost(host.IPAddress, 1000))
						{
							RemoveHost(host);
						}
					}
				}
			}
			finally
			{
				mInPingTimer = false;
			}
		}

		#endregion Methods

		#region Private Data

		System.Windows.Forms.Timer mEventTimer;
		private const int RefreshDelay = 3;
		private int mRefreshDelayRemaining;
		private const int WaitDelay = 15;
		private int mWaitDelayRemaining;

		private SolmetorHostCollection mLastHosts;

		private int mPingInterval;
		private System.Threading.Timer mPingTimer;

		private bool mEnabled;
		private bool mInPingTimer;
		#endregion Private Data
	}

	/// <summary>
	/// Represents a subnet on the network.
	/// </summary>
	[Guid("70A3304E-7D40-4271-9B6E-70CDE2C3791F")]
	public class SolmetorNetworkMonitorSubnet
	{
		private readonly IPAddress _ipAddress;
		private readonly IPAddress _mask;

		/// <summary>
		/// Initializes a new instance of the <see cref="SolmetorNetworkMonitorSubnet"/> class.
		/// </summary>
		/// <param name="ip">The ip.</param>
		/// <param name="mask">The mask.</param>
		public SolmetorNetworkMonitorSubnet(IPAddress ip, IPAddress mask)
		{
			_ipAddress = ip;
			_mask = mask;
		}

		/// <summary>
		/// Gets the IP address.
		/// </summary>
		public IPAddress IPAddress { get { return _ipAddress; } }

		/// <summary>
		/// Gets the subnet mask.
		/// </summary>
		public IPAddress SubnetMask { get { return _mask; } }

		/// <summary>
		/// Gets the broadcast address on the subnet.
		/// </summary>
		/// <value>
		/// The broadcast address.
		/// </value>
		public IPAddress BroadcastAddress
		{
			get
			{
				byte[] ip = _ipAddress.GetAddressBytes();
				byte[] mask = _mask.GetAddressBytes();

				for (int i = 0; i < 4; i++)
				{
					ip[i] = (byte)((ip[i] & mask[i]) | ~mask[i]);
				}
				return new IPAddress(ip);
			}
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>A hash code for the current <see cref="T:System.Object"/>.</returns>
		public override int GetHashCode()
		{
			return _ipAddress.GetHashCode() ^ _mask.GetHashCode();
		}

		/// <summary>
		/// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
		/// <returns>
		/// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
		/// </returns>
		public override bool Equals(object obj)
		{
			SolmetorNetworkMonitorSubnet that = obj as SolmetorNetworkMonitorSubnet;
			// Two subnets are equal only when both address and mask match exactly; the same
			// network given by two host addresses compares unequal and forces a browser rebuild.
			return that != null && (_ipAddress.Equals(that._ipAddress) && _mask.Equals(that._mask));
		}
	}
}
