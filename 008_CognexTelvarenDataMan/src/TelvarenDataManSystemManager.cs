namespace Cognex.Telvaren.DataMan
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.IO;
	using System.Net;
	using System.Net.Sockets;
	using System.Text.RegularExpressions;
	using System.Threading;

	using Cognex.Telvaren.ComponentModel;
	using Cognex.Telvaren.ComponentModel.Implementation;
	using Cognex.Telvaren.Exceptions;
	using Cognex.Telvaren.Net;
	using Cognex.Telvaren.Net.Implementation;
	using Cognex.Telvaren.Net.Implementation.Attributes;
	using Cognex.DataMan.SDK;

	/// <summary>
	/// The system manager for DataMan Cameras.
	/// </summary>
	/// 
	/// <threadsafety static="true" instance="true"/>
	///
	public class TelvarenDataManSystemManager : TelvarenSystemManagerBase
	{
		/// <summary>
		/// The prefix of a DataManTelvaren device address.
		/// </summary>
		public const string AddressPrefix = "telvaren-dataman";

		internal const string BaseName = "DataMan";

		/// <summary>
		/// The set of System Type Descriptions for the devices supported by this module
		/// </summary>
		private static ITelvarenSystemTypeInformation[] _supportedProductTypes = new ITelvarenSystemTypeInformation[]
		{
			new TelvarenSystemTypeInformation("DM200", "DataMan200", "DataMan DM200 ID Reader", Resources.DataMan200, "telvaren-dataman200", true),
			new TelvarenSystemTypeInformation("DM300", "DataMan300", "DataMan DM300 ID Reader", Resources.DataMan300, "telvaren-dataman300", true),
            new TelvarenSystemTypeInformation("DM500", "DataMan500", "DataMan DM500 ID Reader", Resources.DataMan500, "telvaren-dataman500", true),
            new TelvarenSystemTypeInformation("DM8xxx", "DataMan8000", "DataMan DM8000 ID Reader", Resources.DataMan8000, "telvaren-dataman8xxx", true),
            new TelvarenSystemTypeInformation("DM60", "DataMan60", "DataMan DM60 ID Reader", Resources.DataMan60, "telvaren-dataman60", true),
            new TelvarenSystemTypeInformation("DM503", "DataMan503", "DataMan DM503 ID Reader", Resources.DataMan503, "telvaren-dataman503", true),
            new TelvarenSystemTypeInformation("DM260", "DataMan260", "DataMan DM260 ID Reader", Resources.DataMan260, "telvaren-dataman260", true),
			new TelvarenSystemTypeInformation("DM360", "DataMan360", "DataMan DM360 ID Reader", Resources.DataMan360, "telvaren-dataman360", true),
		};

		private static string GenerateDevicePrefix(TelvarenNetworkDeviceType networkDeviceType)
		{
			string prefix = AddressPrefix;

			switch (networkDeviceType)
			{
				case TelvarenNetworkDeviceType.DataMan200Series:
					prefix += "200";
					break;
				case TelvarenNetworkDeviceType.DataMan300Series:
					prefix += "300";
					break;
				case TelvarenNetworkDeviceType.DM500:
					prefix += "500";
					break;
				case TelvarenNetworkDeviceType.DM8000:
				case TelvarenNetworkDeviceType.DM85xx:
				case TelvarenNetworkDeviceType.DM83xx:
				case TelvarenNetworkDeviceType.DM84xx:
				case TelvarenNetworkDeviceType.DM8xxx:
					prefix += "8xxx";
					break;
				case TelvarenNetworkDeviceType.DM60:
					prefix += "60";
					break;
				case TelvarenNetworkDeviceType.DM503:
					prefix += "503";
					break;
				case TelvarenNetworkDeviceType.DM260:
					prefix += "260";
					break;
				case TelvarenNetworkDeviceType.DM360:
					prefix += "360";
					break;
			}

			prefix += "://";
			return prefix;
		}

		/// <summary>
		/// Initializes a new <see cref="TelvarenDataManSystemManager"/>.
		/// </summary>
		public TelvarenDataManSystemManager()
			: base("DataManSystem", "DataMan", "Manages systems that communicate with DataMan readers")
		{
		}

		/// <inheritdoc/>
		public override object GetService(Type serviceType)
		{
			if (serviceType == typeof(ITelvarenSystemDiscoveryService))
			{
				return new TelvarenDataManSystemDiscovery();
			}

			return base.GetService(serviceType);
		}

		/// <inheritdoc/>
		protected override bool InternalCanConnect(ITelvarenConnectionParameters parameters, Type service)
		{
			if (parameters.Address == null || !parameters.Address.StartsWith(AddressPrefix))
			{
				return false;
			}

			if (service == null || service != typeof(ITelvarenSystem))
			{
				return false;
			}

			return true;
		}

		/// <inheritdoc/>
		protected override ITelvarenAsyncMethod InternalBeginConnect(ITelvarenConnectionParameters parameters, Type service)
		{
			return new TelvarenDataManAsyncConnect(ExtractAddress(parameters), parameters.Password);
		}

		/// <inheritdoc/>
		protected override object InternalConnect(ITelvarenConnectionParameters parameters, Type service)
		{
			if (service == typeof(ITelvarenSystem))
			{
				if (parameters.Address.StartsWith(AddressPrefix))
				{
					string address = ResolveAddress(ExtractAddress(parameters));
					try
					{
                        DataManConnectionParams param = new DataManConnectionParams(address);
                        param.PassWord = parameters.Password;
						DataManSystem system = new DataManSystem();
						try
						{
							system.Connect(param);
							return TelvarenDataManSystem.CreateNew(address, parameters.Password, system, CreateSystemInformation(address));
						}
						catch (Exception)
						{
							system.Dispose();
							throw;
						}
					}
					catch (Exception)
					{
						throw new IOException(string.Format(Strings.UnableToConnect, address));
					}
				}
				else
				{
					throw new TelvarenInvalidAddressException(parameters.Address);
				}
			}
			else
			{
				throw new TelvarenServiceNotSupportedException();
			}
		}

		/// <inheritdoc/>
        protected override ITelvarenSystemTypeInformation[] InternalGetSystemTypes()
		{
			ThrowIfDisposed();
			return _supportedProductTypes;
		}

        /// <inheritdoc/>
        protected override ITelvarenSystemTypeInformation InternalGetSystemType(ITelvarenConnectionParameters parameters)
        {
            ThrowIfDisposed();

            return StaticGetSystemType(parameters.Address);
        }

        /// <summary>
        /// Maps an address back to an entry of _supportedProductTypes by the text after
        /// AddressPrefix. The indexes here must follow the order of that array, so reordering or
        /// inserting entries there needs the same change here.
        /// </summary>
        internal static ITelvarenSystemTypeInformation StaticGetSystemType(string address)
        {
            if (address != null && address.StartsWith(AddressPrefix))
            {
                string productTypeString = address.Substring(AddressPrefix.Length);

                // "503" must be tested before "500" could be matched as a prefix of it. "503" is
                // not a prefix of "500", so the current order still works, but if a model suffix
                // is ever added that starts with an existing one, it has to be placed first.
                if (productTypeString.StartsWith("200"))
                {
                    return _supportedProductTypes[0];
                }
                if (productTypeString.StartsWith("300"))
                {
                    return _supportedProductTypes[1];
                }
                if (productTypeString.StartsWith("500"))
                {
                    return _supportedProductTypes[2];
                }
                if (productTypeString.StartsWith("8xxx"))
                {
                    return _supportedProductTypes[3];
                }
                if (productTypeString.StartsWith("60"))
                {
                    return _supportedProductTypes[4];
                }
                if (productTypeString.StartsWith("503"))
                {
                    return _supportedProductTypes[5];
                }
                if (productTypeString.StartsWith("260"))
                {
                    return _supportedProductTypes[6];
                }
                if (productTypeString.StartsWith("360"))
                {
                    return _supportedProductTypes[7];
                }

                // default
                return _supportedProductTypes[0];
            }

            // Null is returned for a null address or one outside this module's prefix.
            return null;
        }

		private static ITelvarenSystemInformation CreateSystemInformation(TelvarenCogNamerDevice device)
		{
			string deviceIpV4Address = device.IPAddress.ToString();
			string friendlyName = device.HostName;
			string address;
			bool privateSubnet = false;

			// Link-local (169.254.x.x) readers get a name-based URL because their self-assigned IP
			// does not reach across subnets. They are also flagged as Local scope in the Ethernet
			// settings.
			if (deviceIpV4Address.StartsWith("169.254."))
			{
				address = TelvarenUrl.CreateNamedSystemUrl(GenerateDevicePrefix(device.Type), friendlyName);
				privateSubnet = true;
			}
			else
			{
				address = GenerateDevicePrefix(device.Type) + deviceIpV4Address;
			}

            TelvarenEthernetSettings settings = new TelvarenEthernetSettings(friendlyName, device.MacAddressLong, device.IPAddress.ToString(), device.SubnetMask.ToString(), device.DefaultGateway.ToString(),
            device.DnsServer.ToString(), device.DomainName, device.IsDhcpEnabled, privateSubnet ? TelvarenEthernetDeviceScope.Local : TelvarenEthernetDeviceScope.Remote, device.LocalInterface);

            TelvarenSystemInformation information = new TelvarenSystemInformation(address, settings, device.ModelNumber, device.SerialNumber, device.VersionString,
                                        friendlyName, friendlyName, device.Description, device.Comments, device.MacAddress,
                                        StaticGetSystemType(address));
			return information;
		}

		/// <summary>
		/// Builds system information for a typed or resolved address. It tries CogNamer first and
		/// then DNS, and falls back to a placeholder DM200 description when the reader cannot be
		/// identified.
		/// </summary>
		private static ITelvarenSystemInformation CreateSystemInformation(string deviceAddress)
		{
			string strippedAddress = StripPortNumber(deviceAddress);
			TelvarenCogNamerDevice device = ResolveWithCogNamer(strippedAddress);

			if (device == null)
			{
				IPHostEntry iPHostEntry = Dns.GetHostEntry(strippedAddress);

				if (iPHostEntry != null)
				{
					foreach (IPAddress iPAddress in iPHostEntry.AddressList)
					{
						if (iPAddress.AddressFamily == AddressFamily.InterNetwork)
						{
							device = TelvarenCogNamerResolver.Resolve(iPAddress);
							// The first IPv4 address from DNS is used, even when CogNamer does not
							// answer for it, so the fallback URL carries an IP rather than the
							// host name.
							strippedAddress = iPAddress.ToString();
							break;
						}
					}
				}
			}

            if (device != null)
			{
                return TelvarenDataManSystemManager.CreateSystemInformation(device);
			}
			else
			{
				// This fallback URL has no model suffix, so StaticGetSystemType reports it as
				// DM200.
				return new TelvarenSystemInformation(TelvarenDataManSystemManager.AddressPrefix + "://" + strippedAddress, null,
					"DM200", "0000", "0.0", "DM200 Reader", "Remote DM200 Reader", "DM200 reader on a remote subnet", string.Empty, null);
			}
		}

		/// <summary>
		/// Returns the address to hand to DataManConnectionParams. When the reader advertises a
		/// telnet service port, the result has the form "ip:port". It throws IOException when
		/// neither CogNamer nor DNS yields anything.
		/// </summary>
		private static string ResolveAddress(string deviceAddress)
		{
			// If we have an IP and a port, just return this address (for modems)
			if (Regex.IsMatch(deviceAddress, @"^.*\..*\..*\..*:.*"))
			{
				return deviceAddress;
			}

			string ipAddress = null;

			TelvarenCogNamerDevice device = ResolveWithCogNamer(deviceAddress);

			if (device == null)
			{
				IPHostEntry iPHostEntry = Dns.GetHostEntry(deviceAddress);

				if (iPHostEntry != null)
				{
					// Unlike CreateSystemInformation, this loop breaks only when CogNamer answers;
					// otherwise the last IPv4 entry from DNS wins.
					foreach (IPAddress iPAddress in iPHostEntry.AddressList)
					{
						if (iPAddress.AddressFamily == AddressFamily.InterNetwork)
						{
							device = TelvarenCogNamerResolver.Resolve(iPAddress);
							ipAddress = iPAddress.ToString();
							if (device != null)
							{
								break;
							}
						}
					}
				}
			}

			if (device != null)
			{
				ipAddress = device.IPAddress.ToString();
				int port = device.GetServicePort("telnet");

				// A negative port means the device reported no telnet service, so the plain IP is
				// returned.
				if (port >= 0)
				{
					return ipAddress + ":" + port;
				}
				else
				{
					return ipAddress;
				}
			}
			else if (ipAddress != null)
			{
				return ipAddress;
			}
			else 
			{
				throw new IOException();
			}
		}

		private static TelvarenCogNamerDevice ResolveWithCogNamer(string deviceAddress)
		{
			// Only strings that start with a digit or contain a dot are tried as IP literals. A
			// FormatException from the parse is swallowed, and the string is then resolved as a
			// name.
			if (((deviceAddress[0] >= '0' && deviceAddress[0] <= '9') ||
					(deviceAddress.IndexOf('.') > 0)))
			{
				try
				{
					IPAddress ipAddress = IPAddress.Parse(deviceAddress);

					if (ipAddress != null)
					{
						TelvarenCogNamerDevice device = TelvarenCogNamerResolver.Resolve(ipAddress);

						if (device != null)
						{
							return device;
						}
					}
				}
				catch (FormatException)
				{
				}
			}

			return TelvarenCogNamerResolver.Resolve(deviceAddress);
		}

		private static string ExtractAddress(ITelvarenConnectionParameters parameters)
		{
			TelvarenUrl url = new TelvarenUrl(parameters.Address);
			return url.Host;
		}

		/// <summary>
		/// Anything after the first colon is removed only for the dotted "a.b.c.d:port" shape.
		/// Other strings are returned unchanged.
		/// </summary>
		private static string StripPortNumber(string address)
		{
			if (Regex.IsMatch(address, @"^.*\..*\..*\..*:.*"))
			{
				return address.Substring(0, address.IndexOf(':'));
			}
			return address;
		}

		/// <summary>
		/// Detects DataMan systems on the network.
		/// </summary>
		public class TelvarenDataManSystemDiscovery : ITelvarenSystemDiscoveryService, IDisposable
		{
			ITelvarenSystemInformation[] _detectedSystems;
			TelvarenCogNamerListener _listener = new TelvarenCogNamerListener();
			ArrayList _detectedSystemsArray = new ArrayList();
			/// <summary>
			/// Creates a <see cref="TelvarenDataManSystemDiscovery"/>.
			/// </summary>
			public TelvarenDataManSystemDiscovery()
			{
				_listener.PacketReceived +=
					new TelvarenCogNamerPacketEventHandler(PacketReceived);
				_listener.Refresh();
			}

			ITelvarenSystemInformation[] ITelvarenSystemDiscoveryService.GetDetectedSystems()
			{
				// The array is cached until a new system is added or a refresh happens, so
				// repeated calls return the same instance.
				if (null == _detectedSystems)
					_detectedSystems = (ITelvarenSystemInformation[])_detectedSystemsArray.ToArray(typeof(ITelvarenSystemInformation));
				return _detectedSystems;
			}

			void PacketReceived(object sender, TelvarenCogNamerPacketEventArgs args)
			{
                // matches the supported DataMan platforms
                if (args.Device.Type == TelvarenNetworkDeviceType.DataMan200Series ||
                    args.Device.Type == TelvarenNetworkDeviceType.DataMan300Series ||
                    args.Device.Type == TelvarenNetworkDeviceType.DM500 ||
                    args.Device.Type == TelvarenNetworkDeviceType.DM8xxx ||
                    args.Device.Type == TelvarenNetworkDeviceType.DM8000 ||
                    args.Device.Type == TelvarenNetworkDeviceType.DM85xx ||
                    args.Device.Type == TelvarenNetworkDeviceType.DM83xx || 
                    args.Device.Type == TelvarenNetworkDeviceType.DM84xx || 
                    args.Device.Type == TelvarenNetworkDeviceType.DM60 ||
                    args.Device.Type == TelvarenNetworkDeviceType.DM503 ||
                    args.Device.Type == TelvarenNetworkDeviceType.DM260 ||
	                args.Device.Type == TelvarenNetworkDeviceType.DM360)
				{
					// construct a telvaren system information from the cognamer 
					// information available
					ITelvarenSystemInformation systemInformation = CreateSystemInformation(args.Device);

					// check to see if the new information is already in the detected systems collection
					for (int i = 0; i < _detectedSystemsArray.Count; i++)
					{
						// Readers are deduplicated by their address URL, so a repeat packet from
						// the same reader is ignored.
						if (((ITelvarenSystemInformation)_detectedSystemsArray[i]).Address == systemInformation.Address)
						{
							return;
						}
					}

					// otherwise, add the new one to the collection
					_detectedSystemsArray.Add(systemInformation);
					// The cached array is invalidated so that the next GetDetectedSystems call
					// includes the new entry.
					_detectedSystems = null;
				}
			}

			ITelvarenAsyncMethod ITelvarenSystemDiscoveryService.BeginResolveSystem(string address)
			{
				return null;
			}

            void ITelvarenSystemDiscoveryService.RefreshDetectedSystems()
			{
				// The cache and the list are cleared before the refresh, so that only systems that
				// answer again are reported.
				_detectedSystems = null;
				_detectedSystemsArray.Clear();
				_listener.Refresh();
			}

            /// <inheritdoc/>
            public bool DetectMisconfiguredDevices
            {
                get
                {
                    return false;
                }
                set
                {
                }
            }

			void IDisposable.Dispose()
			{
				// The handler is detached before disposing. After this the listener is null, and
				// the instance must not be used again.
				_listener.PacketReceived -= new TelvarenCogNamerPacketEventHandler(PacketReceived);
				_listener.Dispose();
				_listener = null;
			}
		}

		/// <summary>
		/// Runs one connection attempt on a dedicated thread and raises Completed through an
		/// TelvarenEventNotifier. The address passed in is still unresolved, and ResolveAddress runs
		/// on the worker thread.
		/// </summary>
		private class TelvarenDataManAsyncConnect : ITelvarenAsyncMethod
		{
			// the address to try to connect to
			private string _address;

			// the connection kit used to try to connect
			private DataManSystem _system;

			// the password used to try to connect
			private string _password;

			// used to copy the completion on the apartment thread
			private TelvarenEventNotifier _connectNotifier;

			// if an exception is raised in the connect, it is saved here for later
			private Exception _connectException;

			private TelvarenCompletedEventHandler _completed;

			/// <summary>
			/// Creates an evented connection object
			/// </summary>
			/// <param name="address">the address to connect to</param>
			/// <param name="password">the password to use</param>
			public TelvarenDataManAsyncConnect(string address, string password)
			{
				_address = address;
				_password = password;
				_system = new DataManSystem();
				// create the connect notifier and hook up evented handler
				_connectNotifier = new TelvarenEventNotifier();
				_connectNotifier.Notify += new EventHandler(OnConnect);
			}

			/// <summary>
			/// Responds to _connectNotifier notification. 
			/// Called on the Apartment Thread.
			/// </summary>
			/// <param name="sender">event sender</param>
			/// <param name="args">arguments</param>
			private void OnConnect(object sender, EventArgs args)
			{
				TelvarenCompletedEventArgs connectArgs = null;

				// The outcome is signalled only by _connectException. A non-null exception means
				// failure, and the unconnected _system is then discarded.
				if (_system != null && _connectException == null)
				{
					// construct a telvaren connection object
					try
					{
						connectArgs = new TelvarenCompletedEventArgs(
							new TelvarenDataManSystem(_address, _password, _system, TelvarenDataManSystemManager.CreateSystemInformation(_address)), null);
					}
					catch (Exception)
					{
						_system.Dispose();
						_system = null;
						throw;
					}
				}
				else
				{
					if (_system != null)
					{
						_system.Dispose();
						_system = null;
					}
					connectArgs = new TelvarenCompletedEventArgs(null, _connectException);
				}


				// to this point, everything has happened on a thread pool thread.  Any control operations we perform must operate on the Apartment thread
				// control the completed event back through the notifier to make sure we are back on a gui/apartment thread
				if (_completed != null)
				{
					_completed(this, connectArgs);
				}
			}


			#region ITelvarenAsyncMethod Implementation

			/// <summary>
			/// Connects asychronously to a device.
			/// </summary>
			public void Start()
			{
				// start a thread to do the connect so we can return to
				// the caller--generally a GUI thread
				ThreadStart StarterThread = new ThreadStart(StarterThreadHandler);
				new Thread(StarterThread).Start();
			}

			/// <summary>
			/// Called on the thread pool thread.  Does all the work of 
			/// figuring out the connection address and then actually connecting.
			/// </summary>
			private void StarterThreadHandler()
			{
				try
				{
					// _address is overwritten with the resolved form, for example "ip:port". That
					// value is both the connect target and the address given to the resulting
					// system.
					_address = ResolveAddress(_address);

                    DataManConnectionParams param = new DataManConnectionParams(_address);
                    param.PassWord = _password;
					_system.Connect(param);
				}
				catch (Exception)
				{
					// Any failure, whether in resolution or in connecting, is reported as an
					// IOException that names the address.
					_connectException = new IOException(string.Format(Strings.UnableToConnect, _address));
				}

				try
				{
					// raise the connection event.
					// Has to wait till here to reduct comparisons
					// of the connection and a null pointer.
					if (_connectNotifier != null)
					{
						// notify returns immediately
						_connectNotifier.OnNotify(new EventArgs(), false);
					}
				}
				catch (ObjectDisposedException)
				{

                    Cognex.Telvaren.Diagnostics.TelvarenTrace.TraceError("ObjectDisposedException during_connectNotifier.OnNotify()");
				}
			}

			/// <summary>
			/// Aborts connecting.
			/// </summary>
			public void Abort()
			{
			}

			/// <summary>
			/// Retrieves the progress and status of connecting.
			/// </summary>
			/// <param name="status">
			/// A <b>String</b> that represents the current status, such as "Reading Device Information"
			/// </param>
			/// <returns>
			/// The progress of the connection as an <b>Int</b>, which is -1 for indeterminate or a percentage between 0 and 1 (inclusive).
			/// </returns>
			public int GetProgress(out string status)
			{
				// -1 is returned permanently because no progress is tracked.
				status = string.Empty;
				// indeterminate progress
				return -1;
			}

			public event TelvarenCompletedEventHandler Completed
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add
				{
					// Add and remove are synchronized so that a subscription from another thread
					// does not race the combine.
					_completed = (TelvarenCompletedEventHandler)System.Delegate.Combine(_completed, value);
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove
				{
					_completed = (TelvarenCompletedEventHandler)System.Delegate.Remove(_completed, value);
				}
			}

			#endregion

		}
	}
}
