using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using Cognex.Telvaren.Net.Implementation;

namespace Cognex.DataMan.SDK
{
	/// <summary>
	/// Discovers available DataMan systems, both network and serial and changes network settings for 
	///	network systems.
	/// </summary>
	public class DataManSystemManager : IDisposable
	{
		#region Family Members

		/// <summary>
		/// Informs users of messages from child threads.
		/// </summary>
		public delegate void SystemDiscoveredEventHandler(object sender, Events.SystemDiscoveredEventArgs e);

		#endregion
		#region Members

		SystemDiscoveredEventHandler SystemDiscoveredEventHandlerDelegate = null;

		private SerialPortScanner _serialScanner = null;
		private NetworkDiscoverer _networkDiscoverer = null;
		private Cognex.Telvaren.ComponentModel.Implementation.TelvarenEventNotifier _eventNotifier = null;

		#endregion
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the DataManSystemManager class.
		/// </summary>
		public DataManSystemManager()
		{
			// Create a notifier to relay events from the inner components to the outer class.
			_eventNotifier = new Cognex.Telvaren.ComponentModel.Implementation.TelvarenEventNotifier();
			// Both inner components raise through this one notifier, so every discovery, serial or
			// network, reaches subscribers via _eventNotifier_Notify.
			_eventNotifier.Notify += new EventHandler(_eventNotifier_Notify);
			
			//Initialize the inner components.
			_serialScanner = new SerialPortScanner(_eventNotifier);
			_networkDiscoverer = new NetworkDiscoverer(_eventNotifier);
		}
		#endregion

		#region Public Members

		/// <summary>
		/// Searches the network and serial ports for DataMan systems.
		/// </summary>
		/// <remarks>
		/// The Refresh call is asynchronous and immediately returns.  The SystemDiscovered event is 
		/// signalled for each found system.  Network systems may take 30 seconds or more to complete.
		/// </remarks>
		public void Refresh()
		{
			// Both searches run on their own threads, so the call returns at once and events from
			// the two sources may interleave.
			_networkDiscoverer.Refresh();
			_serialScanner.Refresh();
		}

		/// <summary>
		/// Changes the network properties of the specified DataMan system.
		/// </summary>
		/// <param name="macAddress">The unique hardware address of the target system.  This can be retrieved 
		///	after connecting to the system, or from the sticker applied to the bottom of the system.</param>
		/// <param name="useDHCP">Determines if the system retrieves its network properties from a DHCP server.</param>
		/// <param name="ipAddress">The assigned IP address if DHCP is not used.</param>
		/// <param name="subnet">The network subnet mask, if DHCP is not used.</param>
		/// <param name="gateway">The network gateway address, if DHCP is not used.</param>
		/// <param name="username">The username for authentication to the target system.</param>
		/// <param name="password">The password for autnetication to the target system.</param>
		public void ForceNetworkSettings(string macAddress, bool useDHCP, string ipAddress, string subnet, string gateway, string username, string password)
		{
			_networkDiscoverer.ForceNetworkSettings(macAddress, useDHCP, ipAddress, subnet, gateway, username, password);
		}

		/// <summary>
		/// Releases the network discoverer.
		/// </summary>
		public void Dispose()
		{
			// Only the network listener holds resources needing release; the serial port is closed
			// after each probe.
			_networkDiscoverer.Dispose();
		}
		#endregion
		
		#region Events

		/// <summary>
		/// Raised for each system discovered, asynchronously
		/// </summary>
		public event SystemDiscoveredEventHandler SystemDiscovered
		{
			add { SystemDiscoveredEventHandlerDelegate += value; }
			remove { SystemDiscoveredEventHandlerDelegate -= value; }
		}
		#endregion
		
		#region Private/Internal Members

		private void _eventNotifier_Notify(object sender, EventArgs e)
		{
			// The exact type check passes only SystemDiscoveredEventArgs on; other notifications
			// on the shared notifier are ignored.
			if (e.GetType() == typeof(Events.SystemDiscoveredEventArgs) && SystemDiscoveredEventHandlerDelegate != null)
				SystemDiscoveredEventHandlerDelegate(this, (Events.SystemDiscoveredEventArgs)e);
		}

		internal class SerialPortScanner
		{
			#region Members

			System.IO.Ports.SerialPort _serialPort = null;

			/// <summary>
			/// Tried fastest first; a probe costs up to two 250 ms timeouts per rate, so an empty
			/// port takes about 2.5 seconds to pass.
			/// </summary>
			readonly int[] _baudRates = new int[5]
			{
				115200, 57600, 38400, 19200, 9600
			};

			Thread ScannerThread = null;
			private bool _isScannerThreadAlive = false;

			private Cognex.Telvaren.ComponentModel.Implementation.TelvarenEventNotifier _innerNotifier = null;

			#endregion
			#region Constructor

			//Initialize defaults.
			public SerialPortScanner(Cognex.Telvaren.ComponentModel.Implementation.TelvarenEventNotifier outerNotifier)
			{
				_innerNotifier = outerNotifier;

				_serialPort = new System.IO.Ports.SerialPort();
				_serialPort.DtrEnable					= true;
				_serialPort.ReadBufferSize				= 4096;
				_serialPort.ReadTimeout					= 250;
				_serialPort.WriteTimeout				= 250;
				_serialPort.DataBits					= 8;
				_serialPort.StopBits					= System.IO.Ports.StopBits.One;
				_serialPort.Handshake					= System.IO.Ports.Handshake.None;
				_serialPort.Parity						= System.IO.Ports.Parity.None;
			}

			#endregion
			#region Public Methods

			public void Refresh()
			{
				// Only one scan thread runs at a time; a Refresh while a scan is in progress is
				// ignored rather than queued.
				if (_isScannerThreadAlive == false)
				{
					_isScannerThreadAlive = true;
					ScannerThread = null;
					ScannerThread = new Thread(new ThreadStart(ScanSerialPorts));
					ScannerThread.Name = "Serial Port Scanner Thread";
					// Background so an unfinished scan never keeps the process alive at exit.
					ScannerThread.IsBackground = true;
					ScannerThread.Start();
				}
			}

			#endregion

			#region Private/Internal Methods

			private void ScanSerialPorts()
			{
				// Open the key where serial port locations are defined.
				try
				{
					Microsoft.Win32.RegistryKey key =  Microsoft.Win32.Registry.LocalMachine;
					// OpenSubKey returns null when the key is absent; the resulting exception is
					// caught by the outer catch, ending the scan with nothing found.
					key = key.OpenSubKey("Hardware\\DeviceMap\\SerialComm");
					string[] deviceNames = key.GetValueNames();
					foreach (string deviceName in deviceNames)
					{
						//Iterate through each port found and try the baud rates
						_serialPort.PortName = key.GetValue(deviceName) as string;

						for (int i=0; i<_baudRates.Length; i++)
						{
							try
							{
								_serialPort.BaudRate = _baudRates[i];
								// Each baud rate needs its own Open/Close cycle because BaudRate
								// is set before Open; a port left open would make the next Open
								// throw and be swallowed, skipping the remaining rates.
								_serialPort.Open();
								// Gives the device a short settle time after DTR is raised on open
								// before the probe is written.
								System.Threading.Thread.Sleep(50);
								try
								{
									// The command carries the id 123; a reply containing "123" is
									// taken as a reader echoing it back, so any response with that
									// text counts as a device.
									_serialPort.WriteLine( "||:123;1>GET DEVICE.TYPE\r\n");
									string response = _serialPort.ReadLine();
									if (System.Text.RegularExpressions.Regex.IsMatch(response, "123"))
									{
										//Found a device...
										DataManConnectionParams connectParams = new DataManConnectionParams();
										connectParams.Address = _serialPort.PortName;
										connectParams.Speed = _serialPort.BaudRate;
										
										Events.SystemDiscoveredEventArgs systemFoundArgs =
											new Events.SystemDiscoveredEventArgs(connectParams);
											
										// The port is closed before the event is raised so the
										// handler can open it to connect; the scan then moves on.
										_serialPort.Close();
										_innerNotifier.OnNotify(systemFoundArgs, true);
										
										// Stops trying slower rates once a device answers, so each
										// port is reported at most once, at the fastest rate that
										// replied.
										break;
									}
								}
								catch{}
								// Reached when the probe timed out (250 ms) or the reply lacked
								// the id; the port must be closed before the next baud rate is
								// tried.
								_serialPort.Close();

							}
							catch (System.UnauthorizedAccessException)
							{
								//If we got an unauthorized response, that means the port is outside the bounds
								//of the port list.
								break;
							}
							catch{}
						}
					}
				}
				catch{}
				finally
				{
					// Cleared in finally so a failure anywhere in the scan, including a missing
					// registry key, still lets a later Refresh start a new thread.
					_isScannerThreadAlive = false;
				}
			}

			#endregion
		}

		internal class NetworkDiscoverer : IDisposable
		{
			#region Members

			/// <summary>
			/// Addresses already reported by this discoverer; locked because packets arrive on the
			/// listener thread.
			/// </summary>
			private List<string> _addresses = new List<string>();
			private Cognex.Telvaren.Net.Implementation.TelvarenCogNamerListener _listener = null;
			private Cognex.Telvaren.ComponentModel.Implementation.TelvarenEventNotifier _innerNotifier = null;

			bool _isDisposed = false;

			#endregion
			#region Constructor

			public NetworkDiscoverer(Cognex.Telvaren.ComponentModel.Implementation.TelvarenEventNotifier outerNotifier)
			{
				_innerNotifier = outerNotifier;
				_addresses.Clear();
				
				//Create a CogNamerListener...
				_listener = new Cognex.Telvaren.Net.Implementation.TelvarenCogNamerListener();
				// Also reports devices whose network settings do not fit the local subnet, which
				// is the case ForceNetworkSettings is meant to repair.
				_listener.DiscoverMisconfiguredDevices = true;
				_listener.PacketReceived += new Cognex.Telvaren.Net.Implementation.TelvarenCogNamerPacketEventHandler(PacketReceived);
			}

			#endregion
			#region Methods

			public void Refresh()
			{
				//Clear the found device list and refresh...
				lock (_addresses)
				{
					_addresses.Clear();
				}

				_listener.Refresh();
			}

			public void ForceNetworkSettings(string strMacAddress, bool useDHCP, string strIpAddress, string strSubnet, string strGateway, string username, string password)
			{
				string strUsedMacAddress = null;
				IPAddress ipAddress = null;
				IPAddress subnetAddress = null;
				IPAddress defaultGatewayAddress = null;

				string formattedString = strMacAddress.ToUpper();

				try
				{
					//This expression matches at least one sequence of one or two characters followed by a dash.
					System.Text.RegularExpressions.Match debug = System.Text.RegularExpressions.Regex.Match(formattedString, "([^\\-]{1,2}\\-){1,}");
					// Taken only when the string contains a dash; otherwise the colon form below is
					// checked.
					if (debug.Success)
					{
						//If it matched dashes properly, make sure there are exactly 5.
						if (debug.Groups[1].Captures.Count != 5)
							throw new System.FormatException("MAC address has at least one but not five dashes (-).");
					}
					else
					{
						//Maybe it used colons (it shouldn't, but just in case)
						debug = System.Text.RegularExpressions.Regex.Match(formattedString, "([^\\:]{1,2}\\:){1,}");
						if (debug.Groups.Count > 1)
						{
							//If it matched colons properly, make sure there are exactly 5...
							//If there are exactly 5, substitute the colons with dashes.
							//This will result in an overall format that cogNamer can handle.
							if (debug.Groups[1].Captures.Count == 5)
								formattedString = System.Text.RegularExpressions.Regex.Replace(
									formattedString, ":", "-");
							else
								throw new System.FormatException("MAC address has at least one but not five colons (:).");
						}
					}//End dashes vs. colons check.

					// Only the case is normalized, so "00-1a-2b-3c-4d-5e" is compared as
					// "00-1A-2B-3C-4D-5E" against each host's upper-cased address.
					strUsedMacAddress = formattedString;

				}
				catch (System.FormatException fmtException) { throw fmtException;}
				catch (System.IndexOutOfRangeException outOfRangeException) { throw outOfRangeException; }

				//Make sure the ipaddress is valid..
				if (useDHCP == false)
				{
					ipAddress = ValidateIPAddress(strIpAddress);
					if (ipAddress == null)
						throw new System.FormatException("Invalide IP Address.");

					//Make sure the subnet mask is valid...
					subnetAddress = ValidateIPAddress(strSubnet);
					if (subnetAddress == null)
						throw new System.FormatException("Invalide Subnet Mask.");

					//Make sure the gateway is valid...
					defaultGatewayAddress = (strGateway.Length > 0) ?
						 ValidateIPAddress(strGateway) : IPAddress.Any;
					if (defaultGatewayAddress == null)
						throw new System.FormatException("Invalide Gateway.");
				}

				try
				{
					//The _listener might be executing from the Refresh call...
					//Lock the device list from manipulation by another layer...

					//Get a list of all discovered hosts.
					List<TelvarenCogNamerDevice> machines = null;
					// The host list is copied under the lock so the loop below does not walk the
					// collection while the listener may be changing it.
					lock (_listener)
					{
						machines = new List<TelvarenCogNamerDevice>(_listener.Hosts);
					}//End the lock

					//Spin through all hosts...
					foreach (TelvarenCogNamerDevice device in machines)
					{
						if (device is TelvarenCogNamerDevice)
						{
							string formattedDeviceMacAddress = null;
							try
							{
								// Some devices throw from MacAddress; those are skipped so one bad
								// host does not stop the search.
								formattedDeviceMacAddress = device.MacAddress.ToUpper();
							}
							catch (System.FormatException)
							{
								//It is possible that a particular device will cause the MacAddress
								//property of the CogNamerDevice class to throw a format exception.
								//If that happens, it can be ignored as it isn't what the user
								//is really looking for anyway.
								continue;
							}

							if (formattedDeviceMacAddress.Equals(strUsedMacAddress))
							{
								//Found a match, try to configure the device...
								lock (_listener)
								{
									// The device's own host name, DNS server and domain are sent
									// back unchanged so only address, mask, gateway and DHCP are
									// altered.
									_listener.SendSetNetwork(device, username, password, device.HostName,
										useDHCP, ipAddress, subnetAddress, defaultGatewayAddress, device.DnsServer, device.DomainName, false);
									// The restart is sent after the settings so the device comes
									// back up using them.
									_listener.SendRestartCommand(device, username, password);
								}//End the lock for processing in a different thread.
								// Only the first host with a matching MAC is configured.
								return;
							}
						}
					}
				}
				catch (Cognex.Telvaren.Net.Implementation.TelvarenCogNamerException ck)
				{
					// Library errors are rethrown as InvalidOperationException, keeping the
					// listener's exception type out of the public surface.
					throw new InvalidOperationException(ck.Message);
				}

				//get here when device for MAC Address not found.
				throw new System.ArgumentException("Device " + strUsedMacAddress.ToString() + " not found.");
			}
			#region IDisposable Members

			/// <summary>
			/// Releases a discoverer.
			/// </summary>
			public void Dispose()
			{
				DoDispose(true);
				// Nothing remains for the finalizer after an explicit Dispose.
				GC.SuppressFinalize(this);
			}

			#endregion

			#endregion

			#region Private/Internal Methods

			private IPAddress ValidateIPAddress(string address)
			{
				IPAddress ipAddress = null;
				try
				{
					//Check the format of the address.
					System.Text.RegularExpressions.Match debug = System.Text.RegularExpressions.Regex.Match(address, @"([0-9]{1,3})\.([0-9]{1,3})\.([0-9]{1,3})\.([0-9]{1,3})");
					if (debug.Success == true)
					{
						//Check the validity of the IP
						ipAddress = IPAddress.Parse(address);
					}
					else
					{
						throw new System.ArgumentException();
					}
				}
				catch
				{
					ipAddress = null;
				}
				return ipAddress;
			}
			private void PacketReceived(object sender, Cognex.Telvaren.Net.Implementation.TelvarenCogNamerPacketEventArgs args)
			{
				// Compared alongside the named types; the cast gives a name to a type value the
				// enum itself does not list.
				Cognex.Telvaren.Net.Implementation.Attributes.TelvarenNetworkDeviceType DEVICETYPE_MUSTANGCXL
					= (Cognex.Telvaren.Net.Implementation.Attributes.TelvarenNetworkDeviceType)0x506;

				if ((args.Device.Type == Cognex.Telvaren.Net.Implementation.Attributes.TelvarenNetworkDeviceType.DataMan200Series) ||
						(args.Device.Type == Cognex.Telvaren.Net.Implementation.Attributes.TelvarenNetworkDeviceType.DataMan8100Ethernet) ||
						(args.Device.Type == Cognex.Telvaren.Net.Implementation.Attributes.TelvarenNetworkDeviceType.DataMan8100WiFi) ||
						(args.Device.Type == Cognex.Telvaren.Net.Implementation.Attributes.TelvarenNetworkDeviceType.DataMan8500Ethernet) ||
						(args.Device.Type == Cognex.Telvaren.Net.Implementation.Attributes.TelvarenNetworkDeviceType.DataMan8500WiFi) ||
						(args.Device.Type == DEVICETYPE_MUSTANGCXL))
				{
					DataManConnectionParams connectParams = new DataManConnectionParams();
					connectParams.Address = args.Device.IPAddress.ToString();
					// Discovery packets can arrive repeatedly for the same host; only the first
					// packet per IP address since the last Refresh raises an event.
					bool isNew;
					lock (_addresses)
					{
						isNew = _addresses.Contains(connectParams.Address) == false;
						if (isNew)
							_addresses.Add(connectParams.Address);
					}
					if (isNew)
					{

						Events.SystemDiscoveredEventArgs systemFoundArgs =
							new Events.SystemDiscoveredEventArgs(
								new DataManConnectionParams(
								   connectParams.Address,
								   args.Device.HostName,
								   args.Device.SerialNumber,
								   args.Device.Type.ToString(),
								   args.Device.MacAddress,
								   args.Device.SubnetMask.ToString(),
								   args.Device.DefaultGateway.ToString(),
								   args.Device.IsDhcpEnabled
									)
								);
						// Raised from the listener's packet callback thread, so subscribers must
						// marshal to any UI thread themselves.
						_innerNotifier.OnNotify(systemFoundArgs, true);
					}
				}
			}

			#region IDisposable Members

			/// <summary>
			/// Breaks down an object's connection and releases runtime resources.
			/// </summary>
			~NetworkDiscoverer()
			{
				DoDispose(false);
			}

			/// <summary>
			/// Performs object dismantling operations.
			/// </summary>
			/// <remarks>This method is defined to avoid issues with customer owned lifetimes that are not propagated
			/// across assemblies.  No attempt should be made to call this by any means other than <see cref="Dispose()"/> and
			/// the destructor.  User code should not/cannot override this method.
			/// </remarks>
			/// <param name="disposing"><c>true</c> to indicate explicit object release.  <c>false</c> indicates entry from the
			/// runtime library garbage collection runtime system.</param>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			protected virtual void DoDispose(bool disposing)
			{
				//Mark for release...
				_isDisposed = true;

				// Managed listener disposal happens only on an explicit Dispose; from the
				// finalizer the listener may already be collected, so it is left alone.
				if (disposing && _listener != null)
				{
					_listener.Dispose();
					_listener = null;
				}
			}

			/// <summary>
			/// Is the object in question released?
			/// </summary>
			internal bool IsDisposed
			{
				get { return _isDisposed; }
			}

			#endregion
			#endregion
		}
		#endregion

	} //End Class DataManSystemManager
}
namespace Cognex.DataMan.SDK
{
	namespace Imaging
	{

		//Data Format Enum (JPEG | BITMAP)
		/// <summary>
		/// Indicates the output format type of the image.
		/// </summary>
		/// <remarks>This affects size and quality.</remarks>
		public enum DataManImageFormat
		{
			// Summary:
			//     Indicates bitmap format for the image.
			bitmap = 0,
			// Summary:
			//     Indicates JPEG format for the image.
			jpeg = 1,
		}
		//Data Quality Enum
		/// <summary>
		/// Indicates the capture quality of the image.
		/// </summary>
		/// <remarks>This affects size and format.</remarks>
		public enum DataManImageQuality
		{
			// Summary:
			//     Show image in low quality.
			Low = 10,
			// Summary:
			//     Show image in medium quality
			Medium = 50,
			// Summary:
			//     Show image in high quality
			High = 90,
		}

		//Data Size Enum
		/// <summary>
		/// Indicates the resolution of the image to be captured.
		/// </summary>
		/// <remarks>This affects size and quality.</remarks>
		public enum DataManImageSize
		{
			// Summary:
			//     The full size of the image
			Full = 0,
			// Summary:
			//     The quarter size of the image
			Quarter = 1,
			// Summary:
			//     The sixteenth size of the image
			Sixteenth = 2,
			// Summary:
			//     The sixtyforth size of the image
			Sixtyforth = 3,
		}

		/// <summary>
		/// Indicates whether read and/or no-read results are processed for statistics or training.
		/// </summary>
		public enum DataManImageType
		{
			// Summary:
			//    All image types
			All = 0,
			// Summary
			//    No-read
			NoRead = 1,
			// Summary
			//    Read
			Read = 2,
		}


		/// <summary>
		/// Defines events and properties for a Live Mode interface.
		/// </summary>
		public interface IDataManImaging
		{
			// Summary:
			//     Gets or sets whether to capture only the image associated with the first good read or to capture all
			//		images associated with good reads in a multiple image burst mode.
			bool TransferAllBurstImages { get; set; }

            // Summary:
            //      Gets or sets whether to capture only images of the read or no-read type, or to captuer all images.
            DataManImageType ImageTransferType { get; set; }


			// Summary:
			//     Gets the set and configuration used to determine live mode behavior.
			//      This object should be cached and configured prior to a connection attempt.
			IDataManImagingLive Live {get;}

			// Summary:
			//     Gets the set and configuration used to istermine process result image behavior.
			//		This object should be cached and configured prior to connection attempt.
			IDataManImagingProcessMonitor ProcessMonitor { get; }
		}

		/// <summary>
		/// Defines properties of an image captured in live mode mode.
		/// </summary>
		public interface IDataManImagingLive
		{
			/// <summary>
			/// Gets or sets the size of the captured image.
			/// </summary>
			DataManImageSize Size { get; set; }

			/// <summary>
			/// Gets or sets the quality of the captured image.
			/// </summary>
			DataManImageQuality Quality { get; set; }

			/// <summary>
			/// Gets or sets the format of the captured image.
			/// </summary>
			DataManImageFormat Format { get; set; }

			/// <summary>
			/// Gets or sets whether the device should process images.
			/// </summary>
			bool Enabled { get; set; }
		}

		/// <summary>
		/// Defines properties of an image captured in live process mode.
		/// </summary>
		public interface IDataManImagingProcessMonitor
		{
			/// <summary>
			/// Gets or sets the size of the captured image.
			/// </summary>
			DataManImageSize Size { get; set; }

			/// <summary>
			/// Gets or sets the quality of the captured image.
			/// </summary>
			DataManImageQuality Quality { get; set; }

			/// <summary>
			/// Gets or sets the format of the captured image.
			/// </summary>
			DataManImageFormat Format { get; set; }
		}

	}//End namespace Imaging

	namespace Events
	{
		/// <summary>
		/// Provides event for alignment events
		/// </summary>
		public class CQAlignmentArrivedEventArgs : System.EventArgs
		{
			private string _data;
			/// <summary>
			/// The full response.
			/// </summary>
			public string Data { get { return _data; } }

			/// <summary>
			/// Given the data provide the event args.
			/// </summary>
			public CQAlignmentArrivedEventArgs(string data)
			{
				_data = data;
			}
		}

		/// <summary>
		/// Provides visibility to the <see cref="DataManSystem.EarlyExitCallback"/> and events add/remove accessors when a DMCC response is
		/// available through one of the data control channels.
		/// </summary>
		public class DmccResponseArrivedEventArgs : System.EventArgs
		{
			private string _id;
			private string _status;
			private string _data;

			/// <summary>
			/// Gets the ID string for the command that was sent to generate this response.
			/// </summary>
			public string Id { get { return _id; } }

			/// <summary>
			/// Gets the status string for the command that was sent to generate this response.
			/// </summary>
			public string Status { get { return _status; } }

			/// <summary>
			/// Gets the data string for this response.
			/// </summary>
			public string Data { get { return _data; } }

			/// <summary>
			/// Internal initialization. Used to initialize the object to generate an DMCC response
			/// event.
			/// </summary>
			/// <param name="id">The ID string for the originating command.</param>
			/// <param name="status">The status string for the originating command.</param>
			/// <param name="data">The data for the originating command.</param>
			public DmccResponseArrivedEventArgs(string id, string status, string data)
			{
				_id = id;
				_status = status;
				_data = data;
			}
		}

		/// <summary>
		/// Returns status of the device configuration result.
		/// </summary>
		public class GetConfigEventArgs : System.EventArgs
		{
			/// <summary>
			/// Indicates if the GetConfig call succeeded or failed.
			/// </summary>
			private bool _error;
			/// <summary>
			/// The text of the error message if _error is true.
			/// </summary>
			private string _message;

			/// <summary>
			/// Creates a new instance of this class.
			/// </summary>
			/// <param name="error">A boolean indicating if the GetConfig call returned an error.</param>
			/// <param name="message">The error message</param>
			public GetConfigEventArgs(bool error, string message)
			{
				_error = error;
				_message = message;
			}

			/// <summary>
			/// Gets a boolean indicating if the GetConfig call returned an error.
			/// </summary>
			public bool Error { get { return _error; } }
			/// <summary>
			/// Gets the text of the error message if , Error, returns true.
			/// </summary>
			public string Message { get { return _message; } }
		}

		/// <summary>
		/// Provides the data of a graphic arriving from the device.
		/// </summary>
		public class GraphicArrivedEventArgs : System.EventArgs
		{
			/// <summary>
			/// Returns the ID of a result transmission
			/// </summary>
			private string _id;
			private string _data;
			/// <summary>
			/// The <see cref="GraphicArrivedEventArgs.Id"/> property returns the identification code 
			/// associated with a barcode read.
			/// </summary>
			public string Id { get { return _id; } }
			/// <summary>
			/// The <see cref="GraphicArrivedEventArgs.Data"/> property returns the graphic data relating to the current 
			/// barcode read.
			/// <see cref="GraphicArrivedEventArgs"/>
			/// </summary>
			public string Data { get { return _data; } }

			/// <summary>
			/// The class constructor automatically initializes members such as ID and Data.
			/// </summary>
			public GraphicArrivedEventArgs(string id, string data)
			{
				_id = id;
				_data = data;
			}
		}

		/// <summary>
		/// Returns an image captured by a client and allows the client to handle the image in the
		/// complex event returned by the ImageCallBack callback
		/// </summary>
		public class ImageArrivedEventArgs : System.EventArgs
		{
			private string _id;
			private System.Drawing.Image _image;
			private bool _requested;
			/// <summary>
			/// Gets the result string sent with the image - if the system is set to only transmit the 
			/// barcode along with an image, then this string will contain the barcode. If it is set to 
			/// only an image, it will be an empty string.
			/// </summary>
			public string Id { get { return _id; } }
			/// <summary>
			/// Gets the image sent from an In-Sight sensor as a <see cref="System.Drawing.Image"/> object.
			/// You must then assign it to a picture box, or convert it to the proper format.
			/// </summary>
			public System.Drawing.Image Image { get { return _image; } }
			/// <summary>
			/// Gets a boolean indicating whether this image was requeted or sent autonomously.
			/// </summary>
			public bool Requested { get { return _requested; } }

			/// <summary>
			/// Constructor that allows assignment of image data, and result string.
			/// </summary>
			/// <param name="id">The ID portion of the result string.</param>
			/// <param name="img">The image that was received.</param>
			/// <param name="requested">A boolean indicating if this image was requested or sent 
			/// autonomously.</param>
			public ImageArrivedEventArgs(string id, System.Drawing.Image img, bool requested)
			{
				_id = id;
				_image = img;
				_requested = requested;
			}
		}

		/// <summary>
		/// Provides visibility to the <see cref="DataManSystem.ReadCallback"/> and events add/remove 
		/// accessors when a result string is available and gives student programers an opportunity to 
		/// view the data before it is missed.
		/// </summary>
		public class ResultArrivedEventArgs : System.EventArgs
		{
			private string _id;
			private string _result;
			private string _data;

			/// <summary>
			/// The class constructor automatically initializes members such as ID and Result.
			/// </summary>
			/// <param name="result"></param>
			/// <param name="id"></param>
			/// <param name="data"></param>
			public ResultArrivedEventArgs(string result, string id, string data)
			{
				_result = result;
				_id = id;
				_data = data;
			}
			/// <summary>
			/// The <see cref="ResultArrivedEventArgs.Id"/> property returns the identification code 
			/// associated with a barcode read.
			/// </summary>
			public string Id { get { return _id; } }
			/// <summary>
			/// The <see cref="ResultArrivedEventArgs.Result"/> property returns result relating to the current 
			/// barcode read. Message content is controlled by the aligner settings.
			/// <see cref="ResultArrivedEventArgs"/>
			/// </summary>
			public string Result { get { return _result; } }
			/// <summary>
			/// Gets the data string for this response.
			/// </summary>
			public string Data { get { return _data; } }
		}

		/// <summary>
		/// Returns session statistics arriving asynchronously from the device.
		/// </summary>
		public class StatsArrivedEventArgs : System.EventArgs
		{
			private string _data;
			/// <summary>
			/// The class constructor automatically initializes members such as data.
			/// </summary>
			public StatsArrivedEventArgs(string data)
			{
				_data = data;
			}
			/// <summary>
			/// The <see cref="StatsArrivedEventArgs.Data"/> property returns result relating to the current 
			/// session statistics.  
			/// <see cref="StatsArrivedEventArgs"/>
			/// </summary>
			public string Data { get { return _data; } }
		}

		/// <summary>
		/// Provides visibility to the <see cref="DataManSystemManager.SystemDiscovered"/> and events 
		/// add/remove accessors when a network or serial device has been found and gives student 
		/// programers an opportunity to create a <see cref="DataManSystem"/> instance to connect.
		/// </summary>
		public class SystemDiscoveredEventArgs : System.EventArgs
		{
			/// <summary>
			/// The system top allow connection to.
			/// </summary>
			private DataManSystem _system;

			/// <summary>
			/// Initializes the event arguments.
			/// </summary>
			/// <param name="connectParams">Connection parameters of the discovered system.</param>
			public SystemDiscoveredEventArgs(DataManConnectionParams connectParams)
			{
				// Every discovery event builds a new unconnected system object from the
				// parameters; the caller connects it.
				_system = new DataManSystem(connectParams);
			}

			/// <summary>
			/// A pre-configured <see cref="DataManSystem"/> object that can be connected with the Connect method.
			/// </summary>
			public DataManSystem System { get { return _system; } }
		}

		/// <summary>
		///  Provides visibility to the <see cref="DataManSystem.TrainingCallback"/> and events add/remove 
		///  accessors when training completeion is acknowledged and gives student 
		///  programers an opportunity to view the data of completion string before it is missed.
		/// </summary>
		public class TrainingCompleteEventArgs : System.EventArgs
		{
			private string _data;

			/// <summary>
			/// The class constructor automatically initializes members such as data
			/// </summary>
			public TrainingCompleteEventArgs(string data)
			{
				_data = data;
			}
			/// <summary>
			/// The <see cref="TrainingCompleteEventArgs.Data"/> property returns results relating to the 
			/// training
			/// <see cref="TrainingCompleteEventArgs"/>
			/// </summary>
			public string Data { get { return _data; } }
		}

		/// <summary>
		/// Indicates which kinds of results the device transmits.
		/// </summary>
		public struct TransmittedResultTypes
		{
			/// <summary>
			/// XML read results.
			/// </summary>
			public bool XmlResult;
			/// <summary>
			/// XML statistics.
			/// </summary>
			public bool XmlStatistic;
			/// <summary>
			/// Image data.
			/// </summary>
			public bool ImageData;
			/// <summary>
			/// Image graphics.
			/// </summary>
			public bool ImageGraphic;
			/// <summary>
			/// Training results.
			/// </summary>
			public bool TrainingResult;
			/// <summary>
			/// CQ alignment graphics.
			/// </summary>
			public bool CQAlignmentGraphic;
		}

	} //END Namespace Events
}
