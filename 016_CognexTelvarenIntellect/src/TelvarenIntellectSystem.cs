using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Threading;
using Cognex.Telvaren;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Intellect.Internal;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.Intellect
{
	/// <summary>
	/// This class represents an Intellect system.
	/// </summary>
	internal class TelvarenIntellectSystem : 
		TelvarenVisionSystemBase, 
		ITelvarenImageConfigureService, 
		ITelvarenResultsQueueEditService, 
		ITelvarenResultsQueueService, 
		ITelvarenSoftwareTriggerService, 
		ITelvarenLiveAcquisitionService, 
		ITelvarenOnlineOfflineService, 
		ITelvarenToolResultService, 
		ITelvarenUpdateControl, 
		ITelvarenEditableFileSystemService, 
		ITelvarenFileSystemService, 
		ITelvarenImageTransferService, 
		ITelvarenChangeJobService, 
		ITelvarenViewService, 
		ITelvarenComponentConfigurationWithNotifyService, 
		ITelvarenComponentConfigurationService,
		ITelvarenUIDocumentService
	{
		//--------------------------------------------------
		//  Private data members
		//--------------------------------------------------

		TelvarenIntellectCommandChannel _commandChannel = new TelvarenIntellectCommandChannel();
		TelvarenIntellectBackgroundChannel _backgroundChannel = new TelvarenIntellectBackgroundChannel();

		TelvarenIntellectTimer _timerBackgroundChannelListener = new TelvarenIntellectTimer();
		TelvarenIntellectTimer _timerSlowDataUpdater = new TelvarenIntellectTimer();
		TelvarenIntellectTimer _timerFastDataUpdater = new TelvarenIntellectTimer();

		/// <summary>
		/// All bits stay set until a logon returns narrower rights; Restrict tests single bits of
		/// this value.
		/// </summary>
		uint _userAccessRights = 0xFFFFFFFF;
		bool _listeningForPackets = true;
		/// <summary>
		/// The listener sets this when it posts a notification, and the UI thread clears it once
		/// that notification is handled; while it is set the listener stops draining.
		/// </summary>
		bool _asyncEventInProgress;

		/// <summary>
		/// Background notifications are posted here and raised as events in _eventNotifier_Notify.
		/// </summary>
		TelvarenEventNotifier _eventNotifier;
		enum NotifyEventAction { StatusChanged, Dispose, InspectionResultsReceived, ActiveJobNameChanged, SoftOnlineChanged }
		class NotifyEventArgs : EventArgs
		{
			public NotifyEventAction Action;
			public NotifyEventArgs(NotifyEventAction action) { Action = action; }
		}

		TelvarenIntellectImageSensorInfo _imageSensorInfo;
		TelvarenIntellectSystemTypeInfo _systemTypeInfo;
		TelvarenIntellectProductsInfo _productInfo;
		TelvarenIntellectField<TelvarenIntellectSmartLinkInfo> _smartLinkInfo;
		bool _smartLinkTablesChanged;

		TelvarenIntellectNetBrowseClient _netBrowseClient;
		bool _updatePending;
		TelvarenImageConfiguration _imageConfiguration;
		bool _connected;
		/// <summary>
		/// A negative value disables automatic background transfers; the starting value is -1.
		/// </summary>
		int _imageUpdateInterval = -1;
		ITelvarenImageQualifyService _qualifyService;
		bool _preserveQualifiedImage;
		ITelvarenUIDocument[] _uiDocuments;
		TelvarenIntellectImageMarkingMode _lastRequestedMarkingMode = TelvarenIntellectImageMarkingMode.NoTools;

		bool _acquireLiveImages;
		bool _sendImagesEnabled;
		TelvarenReferenceHandle<ITelvarenTaskResult> _results;

		bool _getQueuedImageViaSideChannel;
		TelvarenImageConfiguration _requestedQueuedImageConfiguration;
		TelvarenImageConfiguration _previousRequestedQueuedImageConfiguration;
		TelvarenStatusLevel _requestedQueuedStatusLevel;
		/// <summary>
		/// A value of 0 in _previousRequestedQueuedID means no side-channel fetch has finished yet.
		/// </summary>
		int _requestedQueuedID;
		int _previousRequestedQueuedID;
		TelvarenReferenceHandle<ITelvarenTaskResult> _requestedQueuedResults;
		bool _requestQueuedResultAgain;
		System.Threading.ManualResetEvent _requestedQueuedImageArrivedEvent = new System.Threading.ManualResetEvent(false);

		TelvarenIntellectField<TelvarenIntellectImageQueueInfo> _imageQueueInfo;
		/// <summary>
		/// -1 means no queue entry is selected; otherwise this is an index into the current queue
		/// info.
		/// </summary>
		int _imageQueueIndex = -1;
		bool _imageQueueFrozen;
		bool _imageQueueSaving;

		static readonly ITelvarenFont __defaultSmartLinkFont = TelvarenFonts.SansSerifBold2;
		/// <summary>
		/// These are the base cell width and height, scaled by the configured percentages.
		/// </summary>
		static readonly int __defaultSmartLinkCellWidth = 130;
		static readonly int __defaultSmartLinkCellHeight = 30;
		ITelvarenTable _smartLinkTable;
		TelvarenTableConfiguration _smartLinkTableConfig = new TelvarenTableConfiguration(TelvarenRelativePosition.AboveLeft, 100, 100, 100);

		static TelvarenPropertyDescriptorCollection __properties;
		/// <summary>
		/// All three properties report changes through ResultChanged, so the image and the
		/// SmartLink table are read again whenever a result is accepted.
		/// </summary>
		static TelvarenPropertyDescriptor[] __propertyDescriptors = new TelvarenPropertyDescriptor[]
		{
			new TelvarenPropertyDescriptor<TelvarenIntellectSystem, ITelvarenToolResult>(
				"Result",
				delegate(TelvarenIntellectSystem obj) { return obj.Result; },
				null,
				null,
				delegate(TelvarenIntellectSystem obj, EventHandler h) { obj.ResultChanged += h; },
				delegate(TelvarenIntellectSystem obj, EventHandler h) { obj.ResultChanged -= h; }
				),

			new TelvarenPropertyDescriptor<TelvarenIntellectSystem, ITelvarenImage>(
				"Image",
				delegate(TelvarenIntellectSystem obj) { return ((ITelvarenComponent)(obj.Result)).Components[0] as ITelvarenImage; },
				null,
				null,
				delegate(TelvarenIntellectSystem obj, EventHandler h) { obj.ResultChanged += h; },
				delegate(TelvarenIntellectSystem obj, EventHandler h) { obj.ResultChanged -= h; }
				),

			new TelvarenPropertyDescriptor<TelvarenIntellectSystem, ITelvarenTable>(
				"SmartLinkTable",
				delegate(TelvarenIntellectSystem obj) { return obj._smartLinkTable; },
				null,
				null,
				delegate(TelvarenIntellectSystem obj, EventHandler h) { obj.ResultChanged += h; },
				delegate(TelvarenIntellectSystem obj, EventHandler h) { obj.ResultChanged -= h; }
				),
		};

		/// <summary>
		/// Gets a list of the properties associated with this component.
		/// </summary>
		/// <returns>A PropertyDescriptorCollection containing the properties.</returns>
		public override PropertyDescriptorCollection GetProperties()
		{
			// The collection is built once and cached in a static field shared by every instance.
			if (__properties == null)
			{
				__properties = new TelvarenPropertyDescriptorCollection(base.GetProperties(), __propertyDescriptors);
			}
			return __properties;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Cognex.Telvaren.Intellect.TelvarenIntellectSystem"/> class.
		/// </summary>
		/// <param name="netBrowseClient">The network browse client.</param>
		public TelvarenIntellectSystem(TelvarenIntellectNetBrowseClient netBrowseClient)
			: base("Unknown", "Unknown", "OBVODEX System")
		{
			_netBrowseClient = netBrowseClient;

			_eventNotifier = new TelvarenEventNotifier();
			_eventNotifier.Notify += new EventHandler(_eventNotifier_Notify);

			// A change of qualified types restarts qualification; the handler is removed in
			// Dispose.
			_qualifyService = (ITelvarenImageQualifyService)GetService(typeof(ITelvarenImageQualifyService));
			if (_qualifyService != null)
				_qualifyService.QualifiedImageTypesChanged += new EventHandler(qualifyService_QualifiedImageTypesChanged);
		}

		/// <summary>
		/// Gets the command channel.
		/// </summary>
		/// <value>The command channel.</value>
		public TelvarenIntellectCommandChannel CommandChannel
		{
			get { return _commandChannel; }
		}

		/// <summary>
		/// Gets the background channel.
		/// </summary>
		/// <value>The background channel.</value>
		public TelvarenIntellectBackgroundChannel BackgroundChannel
		{
			get { return _backgroundChannel; }
		}

		public TelvarenTableConfiguration SmartLinkTableConfiguration
		{
			get
			{
				return _smartLinkTableConfig;
			}
			set
			{
				_smartLinkTableConfig = value;
				InvalidateUIDocuments(true);
			}
		}

		/// <summary>
		/// Connects to an Intellect system on the specified network address.
		/// </summary>
		/// <param name="uri">The requested system to connect to.</param>
		/// <param name="userName">The login user name.</param>
		/// <param name="password">The login password.</param>
		public void Connect(string uri, string userName, string password)
		{
			ThrowIfDisposed();

			// Check that the address uses one of the supported schemes.
			TelvarenUrl url = new TelvarenUrl(uri);
			// The scheme comparison ignores case.
			if (!url.Scheme.Equals("telvaren-intellect", StringComparison.InvariantCultureIgnoreCase) &&
				!url.Scheme.Equals("telvaren-intellect-emu", StringComparison.InvariantCultureIgnoreCase))
			{
				throw new TelvarenInvalidAddressException(uri);
			}

			// Resolve the system's network address and port.
			string host = url.Host;
			IPAddress ipAddress = null;
			// This port is used when the address gives none.
			int port = 3246;
			try
			{
				// A literal IP address takes its port from the URL. Any other host goes through
				// GetIPAddressFromNamedAddress and takes its port from a ':' suffix in the host
				// text. A non-numeric suffix throws FormatException out of Connect.
				ipAddress = IPAddress.Parse(host);
				if (!url.IsDefaultPort)
				{
					port = url.Port;
				}
			}
			catch (FormatException)
			{
				ipAddress = GetIPAddressFromNamedAddress(host);
				string[] hostAndPort = host.Split(':');
				if (hostAndPort.Length > 1)
				{
					port = Convert.ToInt32(hostAndPort[1]);
				}
			}

			// Name resolution gives null when nothing was found.
			if (ipAddress == null)
			{
				throw new TelvarenInvalidAddressException(uri);
			}

			// Connect to the system's network address.
			_commandChannel.Connect(ipAddress, port);

			// Get the product list from the Intellect system.
			TelvarenIntellectProductsInfo productInfo = _commandChannel.GetProductsInfo();
			_commandChannel.SetSelectedProduct(productInfo.InspectionProduct);

			// Get the image sensor information.  This contains a valid subrectangle of the entire image sensor.
			_imageSensorInfo = _commandChannel.GetImageSensorInfo();

			// Determine if this is a color system.
			_systemTypeInfo = _commandChannel.GetSystemTypeInfo();

			// Log in to the Intellect system.
			LogUserIn(userName, password);

			// Reset the image configuration; the default is determined when it is first requested.
			_imageConfiguration = default(TelvarenImageConfiguration);

			string modelName = TelvarenIntellectResources.Text(_systemTypeInfo.ModelType);
			string systemName = _commandChannel.GetSystemName();
			string serialNumber = _commandChannel.GetSystemSerialNumber();
			string firmwareName = _commandChannel.GetFirmwareName();
			string macAddress = _commandChannel.GetMacAddress();

			SystemInformation = new TelvarenIntellectSystemInformation(macAddress, ipAddress.ToString(), uri,
				modelName, serialNumber, firmwareName, systemName);

			BrowseName = ipAddress.ToString();
			DisplayName = systemName;
			Description = firmwareName;

			// The background channel opens only after the command channel has logged in, so a
			// rejected logon throws before it is opened. Its image transfer is configured from
			// ImageConfiguration, which needs _imageSensorInfo and _systemTypeInfo from above.
			_backgroundChannel.Connect(ipAddress, port);
			_backgroundChannel.SetSelectedProduct(productInfo.InspectionProduct);
			LogBackgroundUserIn(userName, password);

			// Set the compression and quality for the image transfer.
			_backgroundChannel.SetImageQuality(500, TelvarenIntellectCompressionType.None, 200);

			// Set the background transfer mode so that data sets are separately sent.
			_backgroundChannel.SetBackgroundTransferMode(true, true, TelvarenIntellectImageSelect.All);

			// Add the selected product to the transfer so that job changes are notified.
			_backgroundChannel.AddBackgroundHistoryTransfer(TelvarenIntellectHistoryPacketType.SystemState, -1, -1);

			_backgroundChannel.AddBackgroundHistoryTransfer(TelvarenIntellectHistoryPacketType.SmartLinkTable, -1, -1);

			// Enable the background image transfer.
			SendImagesEnabled = true;

			// Initialize the image queue info part.
			TelvarenIntellectImageQueueInfo queueInfo = _commandChannel.GetImageQueueInfo();
			// Queue and SmartLink info must be in place before the timers start, because the timer
			// callbacks read them.
			_imageQueueInfo.SetData(queueInfo);

			// Initialize smartlink info.
			TelvarenIntellectProductsInfo products = _commandChannel.GetProductsInfo();
			short currentProduct = products.SelectedProduct;
			TelvarenIntellectSmartLinkInfo smartLinkInfo = _commandChannel.GetSmartLinkInfo(currentProduct);
			_smartLinkInfo.SetData(smartLinkInfo);

			// The slow timer sends a keep-alive and refreshes SmartLink info every 10 s. The fast
			// timer refreshes queue info every 2 s. The listener ticks at once and then every 50
			// ms. Any exception in these callbacks ends in AsyncDispose.
			_timerSlowDataUpdater.Start(SlowDataUpdater, 10000, 10000);
			_timerFastDataUpdater.Start(FastDataUpdater, 2000, 2000);
			_timerBackgroundChannelListener.Start(BackgroundChannelListener, 0, 50);

			// This is set last, so Connected stays false if any step above throws.
			_connected = true;
		}

		/// <summary>
		/// Gets a value indicating whether or not the service is connected.
		/// </summary>
		/// <value>True if connected; False if disconnected.</value>
		public override bool Connected
		{
			get { return _connected; }
		}

		/// <summary>
		/// Gets the IP address from named address.
		/// If it cannot be determined using the Telvaren network, then an attempt is made to resolve normally.
		/// </summary>
		/// <param name="namedAddress">The system to search for.</param>
		/// <returns></returns>
		IPAddress GetIPAddressFromNamedAddress(string namedAddress)
		{
			TelvarenIntellectNetNode node = null;

			// This blocks the caller. It polls every 200 ms for up to 5 s to find the node, then
			// for up to 3 s more for its refreshed entry, so about 8 s at worst.
			if (_netBrowseClient.IsStarted)
			{
				node = _netBrowseClient.GetNetNode(namedAddress);

				if (node == null)
				{
					// The net browse client has already started elsewhere.  This means that it may not have
					// received any packets yet.  Re-browse the network and wait.
					_netBrowseClient.UpdateNetNodes();
					for (int totalowed = 0; totalowed < 5000; totalowed += 200)
					{
						Thread.Sleep(200);

						node = _netBrowseClient.GetNetNode(namedAddress);
						if (node != null)
						{
							break;
						}
					}
				}
			}
			else
			{
				_netBrowseClient.Start();
				for (int totalAllowed = 0; totalAllowed < 5000; totalAllowed += 200)
				{
					Thread.Sleep(200);

					node = _netBrowseClient.GetNetNode(namedAddress);
					if (node != null)
					{
						break;
					}
				}
			}

			if (node != null)
			{
				string macAddress = node.MacAddress;

				// Wait for updated information of this node.
				_netBrowseClient.UpdateNetNode(macAddress);
				for (int totalAllowed = 0; totalAllowed < 3000; totalAllowed += 200)
				{
					Thread.Sleep(200);

					TelvarenIntellectNetNode updatedNode = _netBrowseClient.GetNetNode(namedAddress);
					if (updatedNode != null)
					{
						if (updatedNode.Updated)
						{
							// If no refreshed entry arrives within 3 s, the node found first is
							// used.
							node = updatedNode;
							break;
						}
					}
				}

				try
				{
					// An unparsable node address gives null, which Connect turns into
					// TelvarenInvalidAddressException.
					return IPAddress.Parse(node.IpAddress);
				}
				catch (FormatException)
				{
					// Exception thrown when address is of invalid format.
					return null;
				}
			}
			else
			{
				try
				{
					// Split the port number off of the host name.
					string[] nameAndPort = namedAddress.Split(':');

					IPHostEntry entry = Dns.GetHostEntry(nameAndPort[0]);
					int count = entry.AddressList.Length;

					// Check if there are any IP addresses.
					if (count > 0)
					{
						// Look for an IPv4 address first.
						for (int i = 0; i < count; ++i)
						{
							if (entry.AddressList[i].AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
							{
								return entry.AddressList[i];
							}
						}

						// If there is no IPv4 address, return the first address in the list.
						return entry.AddressList[0];
					}
				}
				catch (System.Net.Sockets.SocketException)
				{
					// No such address was found.
				}
				catch (ArgumentException)
				{
				}

				// DNS failures and empty address lists also give null.
				return null;
			}
		}

		//Establish the command channel to the TELVAREN system.
		void EstablishCommandChannel(IPAddress ipAddress)
		{
			_commandChannel.Connect(ipAddress);

			// Get the product list from the Intellect system.
			TelvarenIntellectProductsInfo productInfo = _commandChannel.GetProductsInfo();
			_commandChannel.SetSelectedProduct(productInfo.InspectionProduct);
		}

		//Establish the Background Channel to the TELVAREN system.
		void EstablishBackgroundChannel(IPAddress ipAddress)
		{
			_backgroundChannel.Connect(ipAddress);

			// Get the product list from the Intellect system.
			TelvarenIntellectProductsInfo productInfo = _commandChannel.GetProductsInfo();
			_backgroundChannel.SetSelectedProduct(productInfo.InspectionProduct);

			// Set the compression and quality for the image transfer.
			_backgroundChannel.SetImageQuality(500, TelvarenIntellectCompressionType.None, 200);

			// Set the background transfer mode so that data sets are separately sent.
			_backgroundChannel.SetBackgroundTransferMode(true, true, TelvarenIntellectImageSelect.All);

			// Add the selected product to the transfer so that job changes are notified.
			_backgroundChannel.AddBackgroundHistoryTransfer(TelvarenIntellectHistoryPacketType.SystemState, -1, -1);

			_backgroundChannel.AddBackgroundHistoryTransfer(TelvarenIntellectHistoryPacketType.SmartLinkTable, -1, -1);

			// Enable the background image transfer.
			SendImagesEnabled = true;
		}

		//Logs the user into the system if expired via TelvarenIntellectCommandChannel.
		void LogUserIn(string userName, string password)
		{
			// Do nothing if no username was specified.
			if (userName.Length == 0)
			{
				// An empty user name skips logon and leaves _userAccessRights with all bits set,
				// so Restrict hides no service.
				return;
			}

			// No need to login, no users are defined.
			if (_commandChannel.GetUserCount() == 0)
			{
				// With no users defined, the rights also stay at all bits set.
				return;
			}

			TelvarenIntellectLoginResult loginResult = _commandChannel.LogUserIn(userName, password, "TELVAREN Logging user in.");

			// Login was rejected, throw an exception.
			if (loginResult.ErrorCode != 0)
			{
				// A nonzero error code rejects the logon; the message carries the user name and
				// the system's error name.
				string format = TelvarenIntellectResources.Text(TelvarenIntellectException.InvalidLogon);
				string message = string.Format(CultureInfo.CurrentCulture, format, userName, loginResult.ErrorCodeName);
				throw new TelvarenInvalidLogonException(message);
			}

			// Set user rights for this user.
			_userAccessRights = loginResult.AccessRights;
		}

		/// <summary>
		/// This uses the same skip rules as LogUserIn, taking the user count from the command
		/// channel, so both channels log in under the same conditions.
		/// </summary>
		void LogBackgroundUserIn(string userName, string password)
		{
			// Do nothing if no username was specified.
			if (userName.Length == 0)
			{
				return;
			}

			// No need to login, no users are defined.
			if (_commandChannel.GetUserCount() == 0)
			{
				return;
			}

			_backgroundChannel.LogUserIn(userName, password, "TELVAREN Background Logging user in.");
		}

		/// <summary>
		/// Each table's output string is looked up by the table's UserId. Rows split on '\n' and
		/// columns on '\t'. Positions with no cell (GetCell returns null) are skipped, and tables
		/// with no entry keep their old values. For example, "1\t2\nA\tB" fills rows 0 and 1,
		/// columns 0 and 1. An output that is not Initialized changes nothing.
		/// </summary>
		void UpdateSmartLinkOutputs(TelvarenIntellectSmartLinkOutput output)
		{
			if (!output.Initialized)
			{
				return;
			}

			TelvarenIntellectSmartLinkInfo smartLinkInfo = _smartLinkInfo.GetData();
			foreach (TelvarenIntellectSmartLinkTable table in smartLinkInfo.Tables)
			{
				string csv;
				if (output.Values.TryGetValue(table.UserId, out csv))
				{
					string[] rows = csv.Split('\n');
					for (ushort row = 0; row < rows.Length; row++)
					{
						string[] columns = rows[row].Split('\t');
						for (ushort column = 0; column < columns.Length; column++)
						{
							TelvarenIntellectSmartLinkCell cell = table.GetCell(row, column);
							if (cell != null)
							{
								cell.Value = columns[column];
							}
						}
					}
				}
			}
		}

		//Configures the Bacground Image transfer parameters.
		void UpdateBackgroundImageTransfer()
		{
			//--------------------------------------------------
			// Image format

			TelvarenImageConfiguration imageConfiguration = ImageConfiguration;

			// RGB565 and Grayscale pass through unchanged. Every other format, including the
			// Monochrome of NativeImageConfiguration, goes out as Native.
			switch (imageConfiguration.PixelFormat)
			{
				case TelvarenPixelFormat.RGB565: _backgroundChannel.ImageFormat = TelvarenIntellectImageFormat.RGB565; break;
				case TelvarenPixelFormat.Grayscale: _backgroundChannel.ImageFormat = TelvarenIntellectImageFormat.Grayscale; break;
				case TelvarenPixelFormat.RawBayer: _backgroundChannel.ImageFormat = TelvarenIntellectImageFormat.Native; break;
				case TelvarenPixelFormat.Undefined: _backgroundChannel.ImageFormat = TelvarenIntellectImageFormat.Native; break;
				default: _backgroundChannel.ImageFormat = TelvarenIntellectImageFormat.Native; break;
			}

			//--------------------------------------------------
			// Image transfer Rectangle

			TelvarenRectangle region =
				new TelvarenRectangle(
					Math.Max(0, (int)imageConfiguration.ValidBounds.X),
					Math.Max(0, (int)imageConfiguration.ValidBounds.Y),
					Math.Min((int)_imageSensorInfo.ImageSizeX, (int)imageConfiguration.ValidBounds.SizeX),
					Math.Min((int)_imageSensorInfo.ImageSizeY, (int)imageConfiguration.ValidBounds.SizeY));

			// A size of zero or less on either axis asks for the largest reduction, 256. Otherwise
			// the larger of the two truncated ratios wins, clamped to 1..256, so the image fits
			// both axes. For example, a 640 x 480 region at size 200 x 100 gives ratios 3 and 4,
			// so the reduction is 4.
			int horizontalReduction;
			if (imageConfiguration.Size.X <= 0 || imageConfiguration.Size.Y <= 0)
			{
				horizontalReduction = 256;
			}
			else
			{
				int height2 = region.Size.X / imageConfiguration.Size.X;
				int vertical2 = region.Size.Y / imageConfiguration.Size.Y;

				int tempHorizontalReduction = Math.Max(height2, vertical2);
				horizontalReduction = Math.Max(1, Math.Min(tempHorizontalReduction, 256));
			}
			TelvarenTrace.TraceVerbose("sendImageSizingDownscale=" + horizontalReduction);

			// Quality adds a further factor of 1, 2 or 4; any unknown quality counts as Best.
			int verticalReduction;
			switch (imageConfiguration.ImageQuality)
			{
				case TelvarenImageQuality.Best: verticalReduction = 1; break;
				case TelvarenImageQuality.Good: verticalReduction = 2; break;
				case TelvarenImageQuality.Average: verticalReduction = 4; break;
				default: verticalReduction = 1; break;
			}
			// The quality factor is halved until the product is at most 256, so the byte below can
			// hold product - 1. For example, 256 x 4 becomes 256 x 1, which is sent as 255.
			while (verticalReduction * horizontalReduction > 256)
			{
				verticalReduction /= 2;
			}
			TelvarenTrace.TraceVerbose("sendImageQualityDownscale=" + verticalReduction);

			// For example, reduction 4 with Good quality (factor 2) gives 8, which is sent as 7.
			// The same value is used for both axes.
			byte reduction = (byte)(horizontalReduction * verticalReduction - 1);
			_backgroundChannel.SetBackgroundImageTransfer(
				(short)region.X, (short)region.Y, (short)(region.LastX - 1), (short)(region.LastY - 1),
				reduction, reduction, false, _imageConfiguration);

			// Request a separate marking buffer if in RGB format.
			bool separateMarkingBuffer = _backgroundChannel.ImageFormat != TelvarenIntellectImageFormat.Grayscale;
			// Any format other than Grayscale, Native included, gets the separate marking buffer.
			_backgroundChannel.SetSeparateMarkingBuffer(separateMarkingBuffer);
		}

		/// <summary>
		/// This is true when the right's bit is clear in _userAccessRights; with the all-ones
		/// default nothing is restricted.
		/// </summary>
		bool Restrict(TelvarenIntellectRight right)
		{
			return (_userAccessRights & ((uint)right)) == 0;
		}

		void ReleaseImageFromQueue(int imageId)
		{
			try
			{
				_commandChannel.ReleaseImageFromQueue(imageId);
			}
			catch (TelvarenCommandFailedException exception)
			{
				// These two system error codes are ignored; any other command failure propagates.
				if (exception.SystemErrorCode == -6 || exception.SystemErrorCode == -1)
				{
					return;
				}

				throw;
			}
		}

		void UpdateImageQueueInfo()
		{
			TelvarenIntellectImageQueueInfo old = _imageQueueInfo.GetData();

			TelvarenIntellectImageQueueInfo current = _commandChannel.GetImageQueueInfo();

			// -1 means the lengths differ, which always counts as a change. With equal lengths,
			// the scan stops at the first differing ID, and reaching Length means the queue is
			// unchanged. For example, old IDs 5, 6, 7 and new IDs 5, 6, 8 stop at index 2, so the
			// new info is stored.
			int firstDifferentImage = -1;
			if (current.Images.Length == old.Images.Length)
			{
				// compare the images sequentially.
				firstDifferentImage = 0;
				for (; firstDifferentImage < current.Images.Length; firstDifferentImage++)
				{
					if (current.Images[firstDifferentImage].ID != old.Images[firstDifferentImage].ID)
					{
						break;
					}
				}
			}

			if (firstDifferentImage < current.Images.Length)
			{
				_imageQueueInfo.SetData(current);

				// Send notification.
				if (StatusChanged != null)
				{
					// FastDataUpdater also calls this, so StatusChanged is raised through
					// _eventNotifier rather than directly.
					_eventNotifier.OnNotify(new NotifyEventArgs(NotifyEventAction.StatusChanged), false);
				}
			}
		}
		

		void UpdateSmartLinkInfo(short productId)
		{
			TelvarenIntellectSmartLinkInfo oldSmartLinkInfo = _smartLinkInfo.GetData();

			// 0 means re-read the current product's info, as SlowDataUpdater does. A nonzero ID
			// equal to the stored one returns at once, so results from the same job cost no
			// command round trip.
			if (productId == 0)
			{
				productId = oldSmartLinkInfo.ProductId;
			}
			else if (productId == oldSmartLinkInfo.ProductId)
			{
				return; // No need to updeate.
			}

			// Check if product has been deleted.  If so, then set the smartLinkInfo to 0.
			TelvarenIntellectProductsInfo products = _commandChannel.GetProductsInfo();
			// A deleted product falls back to -1, the ID that ChangeJob and ActiveJobName use for
			// the default product.
			if (!products.ProductExists(productId))
			{
				productId = -1;
			}

			TelvarenIntellectSmartLinkInfo current = _commandChannel.GetSmartLinkInfo(productId);
			// _smartLinkTablesChanged is consumed by the next InspectionResultsReceived, which
			// raises OnAvailableViewsChanged on the UI thread.
			if (!current.Equals(oldSmartLinkInfo))
			{
				_smartLinkInfo.SetData(current);
				_smartLinkTablesChanged = true;
			}
		}

		/// <summary>
		/// Requests the updated image, independent of trigger.  This is only called after a manipulate
		/// event or after a raise of any event which may change what the current result should be.
		/// </summary>
		void RequestUpdatedImage()
		{
			if (_imageQueueFrozen)
			{
				RequestQueuedImage();
			}
			else
			{
				RequestUpdate();
			}
		}

		//Disconnects gracefully (if possible) if there was an error that caused the background thread to abort.
		void AsyncDispose()
		{
			// The listener flag is cleared first so a running drain loop ends; Dispose itself is
			// routed to the UI thread.
			_listeningForPackets = false;

			_timerBackgroundChannelListener.Stop();
			_timerSlowDataUpdater.Stop();
			_timerFastDataUpdater.Stop();

			// Notify the user of the exception.
			_eventNotifier.OnNotify(new NotifyEventArgs(NotifyEventAction.Dispose), false);
		}

		void SetFreezeQueue(bool value)
		{
			if (_imageQueueFrozen != value)
			{
				if (FrozenChanging != null)
				{
					FrozenChanging(this, EventArgs.Empty);
				}

				// Lock the image queue for the selected job.
				_commandChannel.LockImageQueue(value);
				// The flag must be set before ResultsIndex is assigned below, because that setter
				// rejects any index other than -1 while unfrozen. It must also be cleared before
				// UpdateInterval = 0, whose setter only re-enables transfers when the queue is not
				// frozen.
				_imageQueueFrozen = value;

				// Enter/exit the queue mode, update the background image transfer,
				// and update the view.
				if (value)
				{
					// Automatic transfers stop so the frozen image is not replaced. If no index
					// was chosen yet, the last queue entry is shown.
					UpdateInterval = -1;

					UpdateImageQueueInfo();

					TelvarenIntellectImageQueueInfo queueInfo = _imageQueueInfo.GetData();
					if (_imageQueueIndex == -1 && queueInfo.Images.Length > 0)
					{
						ResultsIndex = queueInfo.Images.Length - 1;
					}
				}
				else
				{
					// Zero re-enables automatic transfers, unless the queue is saving.
					UpdateInterval = 0;
					ResultsIndex = -1;
				}

				if (FrozenChanged != null)
				{
					FrozenChanged(this, EventArgs.Empty);
				}
				if (LiveAcquisitionEnabledChanged != null)
				{
					LiveAcquisitionEnabledChanged(this, EventArgs.Empty);
				}
			}
		}
		//The Qualify service must keep track when an image that should be qualified was already saved.  If one was
		//saved, the next image will be saved because it is the rejected result of the previous inspection.
		void qualifyService_QualifiedImageTypesChanged(object sender, EventArgs e)
		{
			_preserveQualifiedImage = false;
		}
		bool NeedToQualify
		{
			get
			{
				return (LiveAcquisition == TelvarenCondition.False)
					&& IsFrozen == false && IsPaused == false
					&& _qualifyService != null;
			}
		}
		//Handles the latest inspection results when they arrive.
		void InspectionResultsReceived()
		{
			// This runs on the UI thread through _eventNotifier. The finally block always reopens
			// the background listener, including when the system is disposed or no results are
			// available.
			try
			{
				using (TelvarenIntellectPerformanceCounters.InspectionResultsReceived.Timing())
				{
					if (this.IsDisposed)
					{
						return;
					}
	
					// Get the new results.
					TelvarenIntellectReceivedResults receivedResults = _backgroundChannel.GetLatestInspectionResults();
					if (receivedResults == null)
					{
						return;
					}
					//If not in LiveAcquisition and not frozen or paused and the QualifyService exists, then qualify the results.
					//If the job does not need to save the image, then put the results in the garbage can, otherwise save the image.
					bool newResultQualified = true;
					// When qualification applies, a result that qualifies is kept and remembered
					// in _preserveQualifiedImage. A later result that does not qualify is dropped
					// while the kept one still qualifies, so the qualified image stays on screen
					// until the job or the qualified image types change.
					if (NeedToQualify)
					{
						if (_qualifyService.QualifyImage(receivedResults.Status))
						{
							_preserveQualifiedImage = true;
						}
						else
						{
							ITelvarenTaskResult results = _results.Get();
							//results may be null or the user may be launching jobs too fast for the telvaren framework to get an update on a previous job
							//It is happening very quickly so we don't want this exception to go unnoticed or break the automation
							if (_preserveQualifiedImage && results != null && _qualifyService.QualifyImage(results.StatusLevel))
							{
								newResultQualified = false;
							}
						}
					}

					// A dropped result still sets _updatePending and raises UpdateReceived below.
					// AcceptUpdate then presents the kept result again.
					if (newResultQualified)
					{
						// Convert the notification into the result.
						_results.Set(new TelvarenTaskResult(
							"Result",
							"Inspection Result",
							"Intellect Inspection Result",
							receivedResults.ImageId,
							DateTime.UtcNow,
							receivedResults.Status,
							"",
							receivedResults.Bitmap));

						// Update the SmartLink output.
						UpdateSmartLinkOutputs(receivedResults.SmartLinkOutput);
						if (_smartLinkTablesChanged)
						{
							_smartLinkTablesChanged = false;
							OnAvailableViewsChanged();
						}

						// If the queue is in the freeze mode, and the received result is
						// the one with the queue index, notify the listeners.
						if (_imageQueueFrozen)
						{
							TelvarenIntellectImageQueueInfo queueInfo = _imageQueueInfo.GetData();
							if (_imageQueueIndex >= 0 && _imageQueueIndex < queueInfo.Images.Length)
							{
								TelvarenIntellectQueuedImage image = queueInfo.Images[_imageQueueIndex];

								// Check the queue index to see if this is the image with the queue index.
								// If so, raise the ResultsIndexChanged event to update the current image.
								if (image.ID == receivedResults.ImageId)
								{
									// ResultsIndexChanged fires only once the image for the frozen
									// index has actually arrived, and never while a GetQueuedImage
									// fetch is running.
									if (ResultsIndexChanged != null && !_getQueuedImageViaSideChannel)
									{
										ResultsIndexChanged(this, EventArgs.Empty);
									}
								}
							}
						}
					}

					// Done with the results
					receivedResults.Dispose();

					// Make sure we update after the resulting image has arrived.
					_updatePending = true;
	
					// Send the notification off to anyone concerned.
					if (UpdateReceived != null)
					{
						UpdateReceived(this, EventArgs.Empty);
					}
				}
			}
			finally
			{
				// Allow background thread to continue
				_asyncEventInProgress = false;
			}
		}
		void UpdateResults(TelvarenIntellectReceivedResults receivedResults)
		{
		}

		//Handles the notifications posted from the background thread.
		void _eventNotifier_Notify(object sender, EventArgs e)
		{
			NotifyEventArgs args = (NotifyEventArgs)e;
			switch (args.Action)
			{
				case NotifyEventAction.StatusChanged:
					if (StatusChanged != null)
					{
						StatusChanged(this, EventArgs.Empty);
					}
					break;
				case NotifyEventAction.Dispose:
					// This is reached from AsyncDispose after a timer callback has failed, so
					// disposal happens on the UI thread.
					Dispose();
					break;
				case NotifyEventAction.InspectionResultsReceived:
					InspectionResultsReceived();
					// Clearing the flag lets the listener resume draining on its next tick.
					_asyncEventInProgress = false;
					break;
				case NotifyEventAction.ActiveJobNameChanged:
					if (ActiveJobNameChanged != null)
					{
						ActiveJobNameChanged(this, EventArgs.Empty);
					}
					// A job change ends any preserved qualified image, so the new job's first
					// qualifying result is kept.
					_preserveQualifiedImage = false;
					_asyncEventInProgress = false;
					break;
				case NotifyEventAction.SoftOnlineChanged:
					if (SoftOnlineChanged != null)
					{
						SoftOnlineChanged(this, EventArgs.Empty);
					}
					_asyncEventInProgress = false;
					break;
			}
		}

		//Keeps the connection alive and refreshes the SmartLink information.
		void SlowDataUpdater(object sender)
		{
			try
			{
				_backgroundChannel.KeepAlive();
				UpdateSmartLinkInfo(0);
			}
			catch (Exception ex)
			{
				TelvarenTrace.TraceError("Caught exception in the TelvarenIntellectSystem.SlowDataUpdater thread: " + ex.Message);

				// Abort.
				AsyncDispose();
			}
		}

		//Refreshes the image queue information.
		void FastDataUpdater(object sender)
		{
			try
			{
				UpdateImageQueueInfo();
			}
			catch (Exception ex)
			{
				TelvarenTrace.TraceError("Caught exception in the TelvarenIntellectSystem.FastDataUpdater thread: " + ex.Message);

				// Abort.
				AsyncDispose();
			}
		}

		//Listens to TELVAREN system background packets.
		void BackgroundChannelListener(object sender)
		{
			try
			{
				// Each tick drains packets until none are left or a posted notification is still
				// unhandled. On each pass a result comes before a job change, and a job change
				// comes before an online/offline change.
				while (_listeningForPackets)
				{
					// Get and process the packet.
					bool packetReceived = _backgroundChannel.ResultsAvailable || _backgroundChannel.GetAndProcessPacket();

					// No packets are in the pipe or previous callback has not completed.
					if (!packetReceived || _asyncEventInProgress)
					{
						// Leaving the loop while a notification is pending keeps at most one
						// notification queued for the UI thread. The flag is cleared there, and
						// draining resumes on the next 50 ms tick.
						break;
					}

					// If a result is available, get the selected results.
					if (_backgroundChannel.ResultsAvailable)
					{
						bool sendUpdateNotification = true;

						// While GetQueuedImage waits, a result that matches the requested ID,
						// status and configuration is diverted into _requestedQueuedResults and
						// wakes the waiting thread. Any other result sets
						// _requestQueuedResultAgain, so the waiter sends its request again on its
						// next 200 ms pass.
						if (_getQueuedImageViaSideChannel)
						{
							//If someone has called GetQueuedImage, then we want to retrieve the image on the other background displayAll channel and not this one
							//because we don't want to receive and mangle the normal image results with a different configuration.
							if (_backgroundChannel.DoesLatestInspectionMatch(_requestedQueuedStatusLevel, false, _requestedQueuedID, _requestedQueuedImageConfiguration, _requestedQueuedImageConfiguration.PixelFormat))
							{
								TelvarenIntellectReceivedResults sideChannelResults = _backgroundChannel.GetLatestInspectionResultsViaSideChannel();
								_requestedQueuedResults.Set(new TelvarenTaskResult(
									"Side Channel Result",
									"Inspection Result",
									"Intellect Inspection Result",
									sideChannelResults.ImageId,
									DateTime.UtcNow,
									sideChannelResults.Status,
									string.Empty,
									sideChannelResults.Bitmap));
								_requestedQueuedImageArrivedEvent.Set();
								sideChannelResults.Dispose();
								_getQueuedImageViaSideChannel = false;
								_requestQueuedResultAgain = false;
								// A diverted result raises no InspectionResultsReceived, so the
								// result shown to listeners stays as it was.
								sendUpdateNotification = false;
							}
							else
							{
								//let's see if we need to ask for it again. Below
								_requestQueuedResultAgain = true;
							}
						}
						//Once we've gotten all the results we wanted from the side channel, we want to release the image that we used.
						if (_getQueuedImageViaSideChannel || _previousRequestedQueuedID != 0)
						{
							// This drains a late arrival that matches the previous side-channel
							// request, so an image fetched for GetQueuedImage never shows up as a
							// normal inspection result. _previousRequestedQueuedID stays 0 until
							// the first fetch has finished.
							if (_backgroundChannel.DoesLatestInspectionMatch(_requestedQueuedStatusLevel, false, _previousRequestedQueuedID, _previousRequestedQueuedImageConfiguration, _previousRequestedQueuedImageConfiguration.PixelFormat))
							{
								TelvarenIntellectReceivedResults sideChannelResults = _backgroundChannel.GetLatestInspectionResultsViaSideChannel();
								sideChannelResults.Dispose();
								sendUpdateNotification = false;
							}
						}

						if (sendUpdateNotification)
						{
							// The product reported with the result refreshes the SmartLink info
							// before the UI thread writes the outputs, so cells go into the tables
							// of the job that produced them.
							short currentProductId = _backgroundChannel.ResultsProductId;

							// Update consequential information.
							UpdateSmartLinkInfo(currentProductId);

							// Set the flag to notify the main thread.
							_asyncEventInProgress = true;

							// Send notification.
							_eventNotifier.OnNotify(new NotifyEventArgs(NotifyEventAction.InspectionResultsReceived), false);
						}
					}
						// Check other packets and update consequential information.
					else if (_backgroundChannel.SystemState.InspectionProductChanged)
					{
						// Reset flag.
						_backgroundChannel.SystemState.InspectionProductChanged = false;

						// Both channels switch to the new product before ActiveJobNameChanged
						// reaches listeners, so handlers that query the system already see the new
						// job.
						TelvarenIntellectReceivedHistory receivedHistory = _backgroundChannel.SystemState;
						short productId = receivedHistory.InspectionState.InspectionProduct;

						// Notify command channel.
						_commandChannel.SetSelectedProduct(productId);
						_backgroundChannel.SetSelectedProduct(productId);

						// Set the flag to notify the main thread.
						_asyncEventInProgress = true;
						_eventNotifier.OnNotify(new NotifyEventArgs(NotifyEventAction.ActiveJobNameChanged), false);
					}
					else if (_backgroundChannel.SystemState.InspectionModeChanged)
					{
						// Reset flag.
						_backgroundChannel.SystemState.InspectionModeChanged = false;

						// Set the flag to notify the main thread.
						_asyncEventInProgress = true;
						_eventNotifier.OnNotify(new NotifyEventArgs(NotifyEventAction.SoftOnlineChanged), false);
					}
				}
			}
				// Recover but give error message.
			catch (Exception ex)
			{
				TelvarenTrace.TraceError("Caught exception in the TelvarenIntellectSystem.BackgroundChannelListener thread: " + ex.Message);

				// Abort.
				AsyncDispose();
			}
		}

		/// <summary>
		/// Releases resources used by this object.
		/// </summary>
		/// <param name="disposing">Indicates whether this is being called from Dispose() or from the finalizer.</param>
		protected override void Dispose(bool disposing)
		{
			// Allow multiple calls:
			if (IsDisposed)
			{
				return;
			}

			// Packet listening stops first, then the timers, before the channels they use are
			// disposed. The stored results are cleared last.
			if (disposing)
			{
				// Stop receiving packets.
				_listeningForPackets = false;

				// Always access these in the right order.
				// Stop timers first.
				_timerSlowDataUpdater.Dispose();
				_timerFastDataUpdater.Dispose();
				_timerBackgroundChannelListener.Dispose();
				_commandChannel.Dispose();
				_backgroundChannel.Dispose();

				// Finally delete all containing computed objects:
				_results.Set(null);
				_requestedQueuedResults.Set(null);

				// _requestedQueuedImageArrivedEvent is intentionally not disposed here, because the
				// foreground thread may still be waiting on it.
				
				if (_qualifyService != null)
					_qualifyService.QualifiedImageTypesChanged -= new EventHandler(qualifyService_QualifiedImageTypesChanged);
			}

			base.Dispose(disposing);
		}



		/// <summary>
		/// Gets the current state of the system.
		/// </summary>
		/// <value>The system state.</value>
		public override TelvarenSystemState SystemState
		{
			get
			{
				// Live acquisition takes precedence, then freeze (reported as Saving while
				// saving), then online/offline. IsOnline queries the system, so this getter costs
				// a command round trip unless live or frozen.
				if (this.LiveAcquisition == TelvarenCondition.True)
				{
					return TelvarenSystemState.Acquire;
				}
				if (this.IsFrozen)
				{
					if (!IsSaving)
						return TelvarenSystemState.Freeze;
					else
						return TelvarenSystemState.Saving;
				}
				switch (this.IsOnline)
				{
					case TelvarenCondition.True: return TelvarenSystemState.Online;
					case TelvarenCondition.False: return TelvarenSystemState.Offline;
					default: return TelvarenSystemState.Unknown;
				}
			}
		}
		/// <summary>
		/// Occurs when the <see cref="TelvarenVisionSystemBase.SystemState"/> value changes.
		/// </summary>
		public override event EventHandler SystemStateChanged
		{
			add
			{
				// Each of these five events can change SystemState. Removing a handler detaches it
				// from all five.
				IsOnlineChanged += value;
				LiveAcquisitionChanged += value;
				FrozenChanged += value;
				AvailableViewsChanged += value;
				SavingChanged += value;
			}
			remove
			{
				IsOnlineChanged -= value;
				LiveAcquisitionChanged -= value;
				FrozenChanged -= value;
				AvailableViewsChanged -= value;
				SavingChanged -= value;
			}
		}

		/// <summary>
		/// Gets the specified service interface.
		/// </summary>
		/// <param name="service">The Type of the requested service interface.</param>
		/// <returns>The service interface on this system.</returns>
		public override object GetService(Type service)
		{
			// A service is hidden, and null is returned, when the logged-in user lacks the right
			// it needs. Live acquisition needs both RunningState and ImageParameters.
			if ((service == typeof(ITelvarenSoftwareTriggerService) && Restrict(TelvarenIntellectRight.RunningState)) ||
				(service == typeof(ITelvarenOnlineOfflineService) && Restrict(TelvarenIntellectRight.RunningState)) ||
				(service == typeof(ITelvarenLiveAcquisitionService) && Restrict(TelvarenIntellectRight.RunningState)) ||
				(service == typeof(ITelvarenLiveAcquisitionService) && Restrict(TelvarenIntellectRight.ImageParameters)) ||
				(service == typeof(ITelvarenChangeJobService) && Restrict(TelvarenIntellectRight.ProductChangeOver)) ||
				(service == typeof(ITelvarenResultsQueueService) && Restrict(TelvarenIntellectRight.ImageParameters)) ||
				(service == typeof(ITelvarenResultsQueueEditService) && Restrict(TelvarenIntellectRight.ImageParameters)))
			{
				return null;
			}

			return base.GetService(service);
		}

		#region ITelvarenUIDocumentService Members

		public ITelvarenUIDocument[] UIDocuments
		{
			get
			{
				if (_uiDocuments == null)
				{
					_uiDocuments = CreateUIDocuments();
				}
				return _uiDocuments;
			}
			set
			{
				// Null discards the cached documents and raises UIDocumentsChanged; they are
				// rebuilt on the next read.
				if (value == null)
				{
					InvalidateUIDocuments(true);
				}
				else if (value != _uiDocuments)
				{
					_uiDocuments = value;
					OnUIDocumentsChanged();
				}
			}
		}

		public event EventHandler UIDocumentsChanged;

		public void InvalidateUIDocuments(bool raiseUIDocumentsChanged)
		{
			_uiDocuments = null;
			if (raiseUIDocumentsChanged)
			{
				OnUIDocumentsChanged();
			}
		}

		private void OnUIDocumentsChanged()
		{
			if (UIDocumentsChanged != null)
			{
				UIDocumentsChanged(this, EventArgs.Empty);
			}
		}

		private ITelvarenUIDocument[] CreateUIDocuments()
		{
			// The names are ImageOnly, ImageWithGraphics, then SmartLinkTable0, SmartLinkTable1
			// and so on; CreateView parses the index back from the last kind.
			List<ITelvarenUIDocument> documents = new List<ITelvarenUIDocument>();

			// Image only view.
			documents.Add(CreateImageView(false));

			// Image with markings view.
			documents.Add(CreateImageView(true));

			TelvarenIntellectSmartLinkInfo smartLinkInfo = _smartLinkInfo.GetData();

			for (int index = 0; index < smartLinkInfo.Tables.Length; index++)
			{
				documents.Add(CreateSmartLinkTableView(index, smartLinkInfo.Tables[index]));
			}

			return documents.ToArray();
		}

		private TelvarenUIDocument CreateSmartLinkTableView(int index, TelvarenIntellectSmartLinkTable smartLinkTable)
		{
			TelvarenUIDocument document = new TelvarenUIDocument();
			document.Name = "SmartLinkTable" + index.ToString();
			document.Editor = "Auto";

			TelvarenUIGrid screen = new TelvarenUIGrid();
			screen.Background = TelvarenColors.Empty;
			document.Components.Add(screen);

			TelvarenUIImage image = new TelvarenUIImage();
			screen.Components.Add(image);

			image.HorizontalAlignment = TelvarenHorizontalAlignment.Stretch;
			image.VerticalAlignment = TelvarenVerticalAlignment.Stretch;
			image.Bindings.Add("Source", new TelvarenUIBinding("System.Image"));

			string name = (smartLinkTable != null) ? smartLinkTable.Name : "Table Not Availble";
			TelvarenNamedItem item = new TelvarenNamedItem(document.Name, name, "View showing image, markings and a SmartLink table.");

			TelvarenUITableView viewTable = new TelvarenUITableView();
			screen.Components.Add(viewTable);

			// TableScale is a percentage, so 150 gives a content scale of 1.5.
			float scale = (this._smartLinkTableConfig.TableScale / 100.0f);
			viewTable.ContentScale = scale;

			// One extra row holds the table name, matching CreateTelvarenTable. For example, 3 rows
			// and 2 columns with all scales at 100 give width 2 x 130 = 260 and height 4 x 30 =
			// 120. Zero rows or columns still reserve one.
			int height2 = Math.Max(1, (int)smartLinkTable.Rows);
			int vertical2 = Math.Max(1, (int)smartLinkTable.Columns);
			viewTable.Width = vertical2 * __defaultSmartLinkCellWidth * scale * this._smartLinkTableConfig.CellWidthScale / 100.0f;
			viewTable.Height = (height2 + 1) * __defaultSmartLinkCellHeight * scale * this._smartLinkTableConfig.CellHeightScale / 100.0f;
			viewTable.Background = TelvarenColors.LightYellow;
			viewTable.Foreground = TelvarenColors.DarkBlue;
			viewTable.VerticalAlignment = TelvarenVerticalAlignment.Top;
			viewTable.Margin = new TelvarenThickness(3, 3, 3, 3);

			// Horizontal placement is set here and vertical placement in the next switch, both
			// from the same TablePosition.
			switch (this._smartLinkTableConfig.TablePosition)
			{
				case TelvarenRelativePosition.AboveRight:
				case TelvarenRelativePosition.BelowRight:
				case TelvarenRelativePosition.Right:
					viewTable.HorizontalAlignment = TelvarenHorizontalAlignment.Right;
					break;
				case TelvarenRelativePosition.Center:
					viewTable.HorizontalAlignment = TelvarenHorizontalAlignment.Center;
					break;
				case TelvarenRelativePosition.Below:
					viewTable.GetExtendedProperty<int>("Grid.Row", 1);
					{
						TelvarenUIGrid.TelvarenUIRowDefinition rowDef = new TelvarenUIGrid.TelvarenUIRowDefinition();
						rowDef.MaxHeight = 0.333f;
						rowDef.VerticalAlignment = TelvarenVerticalAlignment.Bottom;
						viewTable.HorizontalAlignment = TelvarenHorizontalAlignment.Center;
						screen.RowDefinitions.Components.Add(rowDef);
					}
					break;
				case TelvarenRelativePosition.Above:
					{
						// Above clears the row definitions and puts the table row first, capped at
						// a third of the height, with the image row second.
						screen.RowDefinitions.Components.Clear();
						// Insert the top row of the grid for the table.
						TelvarenUIGrid.TelvarenUIRowDefinition rowDef = new TelvarenUIGrid.TelvarenUIRowDefinition();
						rowDef.MaxHeight = 0.333f;
						rowDef.VerticalAlignment = TelvarenVerticalAlignment.Top;
						screen.RowDefinitions.Components.Add(rowDef);
						// Add the row with the image.
						screen.RowDefinitions.Components.Add(new TelvarenUIGrid.TelvarenUIRowDefinition());

						viewTable.HorizontalAlignment = TelvarenHorizontalAlignment.Center;
					}
					// Move the image to row=1.
					image.GetExtendedProperty<int>("Grid.Row", 1);
					break;
				default:
					viewTable.HorizontalAlignment = TelvarenHorizontalAlignment.Left;
					break;
			}
			switch (this._smartLinkTableConfig.TablePosition)
			{
				case TelvarenRelativePosition.BelowLeft:
				case TelvarenRelativePosition.BelowRight:
				case TelvarenRelativePosition.Below:
					viewTable.VerticalAlignment = TelvarenVerticalAlignment.Bottom;
					break;
				case TelvarenRelativePosition.Center:
					viewTable.VerticalAlignment = TelvarenVerticalAlignment.Middle;
					break;
				case TelvarenRelativePosition.Left:
					// Left splits the grid into a left column of at most half the width for the
					// table and a right column for the image.
					screen.ColumnDefinitions.Components.Clear();
					{
						// Add a 50% wide column on the left.
						TelvarenUIGrid.TelvarenUIColumnDefinition colDef = new TelvarenUIGrid.TelvarenUIColumnDefinition();
						colDef.MaxWidth = 0.5f;
						colDef.HorizontalAlignment = TelvarenHorizontalAlignment.Left;
						screen.ColumnDefinitions.Components.Add(colDef);

						// Add a column on the right for the image.
						screen.ColumnDefinitions.Components.Add(new TelvarenUIGrid.TelvarenUIColumnDefinition());
					}
					viewTable.VerticalAlignment = TelvarenVerticalAlignment.Stretch;
					image.GetExtendedProperty<int>("Grid.Column", 1);
					break;
				case TelvarenRelativePosition.Right:
					{
						TelvarenUIGrid.TelvarenUIColumnDefinition colDef = new TelvarenUIGrid.TelvarenUIColumnDefinition();
						colDef.MaxWidth = 0.5f;
						colDef.HorizontalAlignment = TelvarenHorizontalAlignment.Right;
						screen.ColumnDefinitions.Components.Add(colDef);
					}
					viewTable.VerticalAlignment = TelvarenVerticalAlignment.Stretch;
					viewTable.GetExtendedProperty<int>("Grid.Column", 1);
					break;
				default:
					viewTable.VerticalAlignment = TelvarenVerticalAlignment.Top;
					break;
			}
			
			viewTable.GetExtendedProperty<ITelvarenFont>("Font", SmartLinkFont);
			viewTable.GetExtendedProperty<bool>("ApplyColors", false).SetValue(true);
			viewTable.Bindings.Add("Content", new TelvarenUIBinding("System.SmartLinkTable"));

			return document;
		}

		internal static TelvarenUIDocument CreateImageView(bool withGraphics)
		{
			TelvarenUIDocument document = new TelvarenUIDocument();
			document.Name = withGraphics ? "ImageWithGraphics" : "ImageOnly";
			document.Editor = "Auto";

			TelvarenUIGrid screen = new TelvarenUIGrid();
			document.Components.Add(screen);

			TelvarenUIImage image = new TelvarenUIImage();
			screen.Components.Add(image);
			image.HorizontalAlignment = TelvarenHorizontalAlignment.Stretch;
			image.VerticalAlignment = TelvarenVerticalAlignment.Stretch;
			image.Bindings.Add("Source", new TelvarenUIBinding("System.Image"));
			return document;
		}
		
		private ITelvarenTable CreateTelvarenTable(TelvarenIntellectSmartLinkTable table)
		{

			//--------------------------------------------------
			// Create a array of strings for the table.

			int numRows = Math.Max(1, table.Rows + 1);
			int numCols = Math.Max(1, (int)table.Columns);
			TelvarenTable<object> telvarenTable = new TelvarenTable<object>();

			// Cell sizes use only the cell scales; TableScale is applied to the view as
			// ContentScale instead.
			float cellWidth = __defaultSmartLinkCellWidth * _smartLinkTableConfig.CellWidthScale / 100.0f;
			float cellHeight = __defaultSmartLinkCellHeight * _smartLinkTableConfig.CellHeightScale / 100.0f;

			// Row 0 holds only the table name. Cell (row, column) is stored at location (column,
			// row + 1). For example, a table of 2 rows and 3 columns gets the range (0,0) to
			// (2,2), with three rows including the title.
			telvarenTable.Add(new TelvarenTableLocation(0, 0), table.Name);

			for (ushort rowIndex = 0; rowIndex < table.Rows; rowIndex++)
			{
				for (ushort colIndex = 0; colIndex < table.Columns; colIndex++)
				{
					TelvarenIntellectSmartLinkCell cell = table.GetCell(rowIndex, colIndex);
					TelvarenTableLocation location = new TelvarenTableLocation(colIndex, rowIndex + 1);
					telvarenTable.Add(location, cell);
				}
			}
			
			telvarenTable.TableRange = new TelvarenTableRange(new TelvarenTableLocation(0, 0), new TelvarenTableLocation(numCols - 1, numRows - 1));

			TelvarenTableBandCollection columns = new TelvarenTableBandCollection(0);
			for (int i = 0; i < numCols; i++)
			{
				columns.Add(new TelvarenTableBand(cellWidth, "Column " + i));
			}
			TelvarenTableBandCollection rows = new TelvarenTableBandCollection(0);
			for (int i = 0; i < numRows; i++)
			{
				rows.Add(new TelvarenTableBand(cellHeight, "Row " + i));
			}


			telvarenTable.Formatting = new TelvarenTableFormatting(columns, rows);

			return telvarenTable;
		}

		private ITelvarenFont SmartLinkFont
		{
			get
			{
				// Round away precision errors.
				float size = (float)Math.Round(__defaultSmartLinkFont.Size * this._smartLinkTableConfig.TableScale / 100.0);
				// For example, a base size of 10 at TableScale 125 gives 12.5, which Math.Round
				// takes to 12 (half to even). The font then gets the largest supported size not
				// above that.
				return TelvarenFont.Get(__defaultSmartLinkFont.Family, TelvarenFont.SupportedSizeNoBiggerThan(size), __defaultSmartLinkFont.Style);
			}
		}

		public override ITelvarenView CreateView(string browseName)
		{
			// Table views rebuild _smartLinkTable from the current SmartLink info; any other view
			// name clears it.
			if (browseName.StartsWith("SmartLinkTable"))
			{
				TelvarenIntellectSmartLinkTable telvarenTable = null;
				string tableNumber = browseName.Substring("SmartLinkTable".Length);
				int index = Convert.ToInt32(tableNumber);
				TelvarenIntellectSmartLinkInfo smartLinkInfo = _smartLinkInfo.GetData();
				if (index < smartLinkInfo.Tables.Length)
				{
					telvarenTable = smartLinkInfo.Tables[index];
				}
				_smartLinkTable = (telvarenTable != null) ? CreateTelvarenTable(telvarenTable) : null;
			}
			else
			{
				_smartLinkTable = null;
			}

			
			// Only ImageOnly goes without tool markings. During a GetQueuedImage fetch the mode is
			// only recorded; the fetch applies it when it restores the channel.
			_lastRequestedMarkingMode = browseName == "ImageOnly" ? TelvarenIntellectImageMarkingMode.NoTools : TelvarenIntellectImageMarkingMode.ToolSpecific;
			if (!_getQueuedImageViaSideChannel)
				_backgroundChannel.SetMarkingMode(_lastRequestedMarkingMode);

			RequestUpdatedImage();

			ITelvarenView view = base.CreateView(browseName);
			// This runs after base.CreateView, so the table formatting replaces what the view was
			// created with. Aggregate views are walked recursively.
			FixTableFormatting(view);

			return view;
		}

		private void FixTableFormatting(ITelvarenView view)
		{
			if (IsDisposed || view == null || view.IsDisposed)
			{
				return;
			}

			if (view is TelvarenTableView)
			{
				TelvarenTableView tableView = view as TelvarenTableView;
				if (view == null || view.IsDisposed)
				{
					return;
				}

				// Use a fixed Font for higher precision on the size.
				ITelvarenFont font = SmartLinkFont;

				TelvarenStringFormat textFormat = new TelvarenStringFormat(TelvarenHorizontalAlignment.Center, TelvarenVerticalAlignment.Middle, 0);

				tableView.DrawingFormat =
					new TelvarenDrawingFormat(textFormat, font, TelvarenColors.DarkBlue, TelvarenColors.LightYellow);
				tableView.SelectedDrawingFormat =
					new TelvarenDrawingFormat(textFormat, font, TelvarenColors.DarkBlue, TelvarenColors.Yellow);
				tableView.DisabledDrawingFormat =
					new TelvarenDrawingFormat(textFormat, font, TelvarenColors.DarkGray, TelvarenColors.LightGray);
				tableView.ShowGrid = true;
				tableView.BackBrush = null;

				return;
			}

			TelvarenAggregateView aggregateView = view as TelvarenAggregateView;
			if (aggregateView != null)
			{
				foreach (ITelvarenView childView in aggregateView.GetViews())
				{
					FixTableFormatting(childView);
				}
			}
		}
		#endregion

		#region ITelvarenImageTransferService Members

		/// <summary>
		/// Gets or sets the frequency which images are sent.
		/// </summary>
		/// <value>
		/// A negative value disables the automatic background image transfers;
		/// zero or a positive value enables them.
		/// </value>
		public int UpdateInterval
		{
			get
			{
				return _imageUpdateInterval;
			}
			set
			{
				ThrowIfDisposed();

				// A negative value stops automatic transfers. Zero or more re-enables them only
				// when the queue is neither frozen nor saving. Setting the current value again
				// does nothing, even if Trigger or AcceptUpdate has switched transfers in the
				// meantime.
				if (_imageUpdateInterval == value)
					return;

				_imageUpdateInterval = value;

				if (_imageUpdateInterval < 0)
				{
					_backgroundChannel.EnableAutomaticBackgroundTransfers(false);
				}
				else
				{
					if (!_imageQueueFrozen && !_imageQueueSaving)
					{
						_backgroundChannel.EnableAutomaticBackgroundTransfers(true);
					}
				}
			}
		}

		/// <summary>
		/// Occurs when the system notices that there is an update in a system.
		/// </summary>
		public event EventHandler UpdateReceived;

		/// <summary>
		/// Occurs when a new update is being calculated
		/// </summary>
		public event EventHandler Updating;

		/// <summary>
		/// Occurs when a the result property has been updated; that is, when a subsequent call to Result will return a different value.
		/// </summary>
		public event EventHandler Updated
		{
			add
			{
				ResultChanged += value;
			}
			remove
			{
				ResultChanged -= value;
			}
		}
		/// <summary>
		/// Gets flag indicating whether an updated value is available.  This flag will be cleared when the <see cref="AcceptUpdate"/> method is called.
		/// </summary>
		/// <value>True if an update needs to be accepted with <see cref="AcceptUpdate"/>; False if no unnaccepted updates are available.</value>
		public bool UpdatePending
		{
			get
			{
				return _updatePending;
			}
		}

		/// <summary>
		/// Accepts an update from a live system.  Update to the system's <see cref="ImageConfiguration"/> may affect this
		/// update until this method is called.
		/// </summary>
		/// <returns>True if accepted presenting the waiting <see cref="Result"/>; False if there is no <see cref="Result"/> to accept.</returns>
		public bool AcceptUpdate()
		{
			ThrowIfDisposed();

			// This returns false when there is no result or no pending update; the pending flag is
			// consumed only after both checks pass.
			if (_results.Get() == null)
			{
				return false;
			}

			if (!_updatePending)
			{
				return false;
			}

			_updatePending = false;

			// In live mode each accepted frame triggers the next one, so images arrive no faster
			// than they are accepted. Otherwise automatic transfers resume under the same
			// conditions as in UpdateInterval.
			if (_acquireLiveImages)
			{
				Trigger();
			}
			else
			{
				if (!_imageQueueFrozen && !_imageQueueSaving)
				{
					if (_imageUpdateInterval >= 0)
					{
						_backgroundChannel.EnableAutomaticBackgroundTransfers(true);
					}
				}
			}

			// ResultChanged is raised even when the stored result is unchanged, as happens after a
			// non-qualifying result was dropped.
			if (Updating != null)
			{
				Updating(this, EventArgs.Empty);
			}
			if (ResultChanged != null)
			{
				ResultChanged(this, EventArgs.Empty);
			}

			return true;
		}

		/// <summary>
		/// Request a new image to be transferred, independent of triggering.
		/// </summary>
		public void RequestUpdate()
		{
			ThrowIfDisposed();

			_backgroundChannel.RequestImage(-2);
		}

		#endregion

		#region ITelvarenFileSystemService Members

		/// <summary>
		/// Gets a list of the sub-directories within the provided directory.
		/// </summary>
		/// <param name="path">The current directory being browsed.</param>
		/// <returns>
		/// Only one sub-directory, "Products"
		/// </returns>
		public string[] GetDirectories(string path)
		{
			if (path == null || path.Length == 0 || path == "\\")
			{
				return new string[] { "Products" };
			}
			else if (path == "\\Products")
			{
				string[] emptyArray = { };
				return emptyArray;
			}
			else
			{
				throw new TelvarenFileNotFoundException();
			}
		}

		/// <summary>
		/// Gets a list of the files within the provided directory.
		/// </summary>
		/// <param name="path">The current directory being browsed.</param>
		/// <returns>
		/// When "Products" is given, a list of all the saved products.
		/// </returns>
		public string[] GetFiles(string path)
		{
			ThrowIfDisposed();

			if (path == null || path.Length == 0 || path == "\\")
			{
				string[] emptyArray = { };
				return emptyArray;
			}
			else if (path == "\\Products")
			{
				// Only products saved to flash are listed, at one GetProductInfo call per product.
				List<string> products = new List<string>();
				TelvarenIntellectProductsInfo productsInfo = _commandChannel.GetProductsInfo();
				for (int index = 0; index < productsInfo.Products.Count; index++)
				{
					TelvarenIntellectProduct product = productsInfo.Products[index];
					TelvarenIntellectProductInfo productInfo = _commandChannel.GetProductInfo(product.ID);
					if (productInfo.SavedToFlash)
					{
						products.Add(product.Name);
					}
				}
				return products.ToArray();
			}
			else
			{
				throw new TelvarenFileNotFoundException();
			}
		}

		/// <summary>
		/// Sends a file from the PC to the system.  Not supported by this system.
		/// </summary>
		/// <param name="localFilename">File to send to the system.</param>
		/// <param name="remoteFilename">Remote name to use on the system when saving; if null or empty, then use the same file name as the local filename.</param>
		public void SendFileToSystem(string localFilename, string remoteFilename)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Gets a file from the system to the PC.  Not supported by this system.
		/// </summary>
		/// <param name="localFilename">Destination filename to save to on the PC.</param>
		/// <param name="remoteFilename">File to get from the System.</param>
		public void GetFileFromSystem(string localFilename, string remoteFilename)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Deletes a file from the system.  Not supported by this system.
		/// </summary>
		/// <param name="remoteFilename">The file to delete.</param>
		public void RemoveFile(string remoteFilename)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Renames a file on the main system.  Not supported by this system.
		/// </summary>
		/// <param name="remoteFilename">The old name of the file.</param>
		/// <param name="newRemoteFilename">The new name of the file.</param>
		public void RenameFile(string remoteFilename, string newRemoteFilename)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Creates a directory on the system.  Not supported by this system.
		/// </summary>
		/// <param name="remotePath">The directory name to add on the remote system.</param>
		public void CreateDirectory(string remotePath)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Deletes a directory on the system.  Not supported by this system.
		/// </summary>
		/// <param name="remotePath">The directory to delete on the remote system.</param>
		public void DeleteDirectory(string remotePath)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Renames a directory on the system.  Not supported by this system.
		/// </summary>
		/// <param name="remotePath">The old name of the directory.</param>
		/// <param name="newRemotePath">The new name of the directory.</param>
		public void RenameDirectory(string remotePath, string newRemotePath)
		{
			throw new NotSupportedException();
		}

		public void SendImageToSystem(string localFilename)
		{
			throw new NotSupportedException();
		}

		#endregion

		#region ITelvarenSoftwareTriggerService Members

		/// <summary>
		/// Triggers the acquisition and calculation of an updated value;
		/// calling this method is equivalent to pressing the trigger of a barcode reader.
		/// </summary>
		public void Trigger()
		{
			ThrowIfDisposed();
			// Transfers are enabled first so the triggered result is sent even while
			// UpdateInterval is negative.
			_backgroundChannel.EnableAutomaticBackgroundTransfers(true);
			TelvarenTrace.TraceInformation("TelvarenIntellectSystem.Trigger");
			_backgroundChannel.TriggerInspection();
		}

		/// <summary>
		/// Gets value indicating if a service is able to be used.
		/// </summary>
		/// <remarks>
		/// <para>
		/// This property can sometimes be false if the service is momentarily busy, such as during
		/// acquisition and/or calculation.
		/// </para>
		/// </remarks>
		/// <value>
		/// <para>
		/// <c>true</c> if the service is able to be used at this time; otherwise, <c>false</c>.
		/// </para>
		/// </value>
		public bool TriggerEnabled
		{
			get
			{
				return !_acquireLiveImages;
			}
		}

		/// <summary>
		/// Occurs when the <see cref="ITelvarenSoftwareTriggerService.TriggerEnabled"/> value changes.
		/// </summary>
		public event EventHandler TriggerEnabledChanged;
		#endregion

		#region ITelvarenOnlineOfflineService Members

		/// <summary>
		/// Gets a value indicating whether system is running in Online mode (or if it is switching to online mode).
		/// </summary>
		/// <value><c>true</c> if this instance is online; otherwise, <c>false</c>.</value>
		public TelvarenCondition IsOnline
		{
			get
			{
				return SoftOnline;
			}
		}

		/// <summary>
		/// Occurs when the <see cref="ITelvarenOnlineOfflineService.IsOnline"/> property has changed.
		/// </summary>
		public event EventHandler IsOnlineChanged
		{
			add
			{
				SoftOnlineChanged += value;
			}
			remove
			{
				SoftOnlineChanged -= value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this system is online.
		/// </summary>
		/// <value><c>True</c> if online; <c>False</c> if offline.</value>
		public TelvarenCondition SoftOnline
		{
			get
			{
				ThrowIfDisposed();
				// The system is asked on every read.
				TelvarenIntellectSystemStatus status = _commandChannel.GetSystemStatus();
				return status.Inspecting ? TelvarenCondition.True : TelvarenCondition.False;
			}
			set
			{
				ThrowIfDisposed();

				if (value != TelvarenCondition.True && value != TelvarenCondition.False)
				{
					throw new ArgumentException();
				}

				// A command is sent only when the mode actually changes.
				TelvarenIntellectSystemStatus status = _commandChannel.GetSystemStatus();
				bool inspecting = value == TelvarenCondition.True;

				// The system is already in the desired mode.
				if (status.Inspecting == inspecting)
				{
					return;
				}

				_commandChannel.EnableInspections(inspecting);
			}
		}

		/// <summary>
		/// Occurs when the <see cref="ITelvarenOnlineOfflineService.SoftOnline"/> property value changes.
		/// </summary>
		public event EventHandler SoftOnlineChanged;

		/// <summary>
		/// Gets value indicating if a service is able to be used.
		/// </summary>
		/// <remarks>
		/// <para>
		/// This property can sometimes be false if the service is momentarily busy, such as during
		/// acquisition and/or calculation.
		/// </para>
		/// </remarks>
		/// <value>
		/// <para>
		/// <c>true</c> if the service is able to be used at this time; otherwise, <c>false</c>.
		/// </para>
		/// </value>
		public bool SoftOnlineEnabled
		{
			get
			{
				if (_acquireLiveImages)
				{
					return false;
				}

				return true;
			}
		}


		/// <summary>
		/// Occurs when the <see cref="ITelvarenOnlineOfflineService.SoftOnline"/> property value changes.
		/// </summary>
		public event EventHandler SoftOnlineEnabledChanged;
		#endregion

		#region ITelvarenLiveAcquisitionService Members

		/// <summary>
		/// Gets or sets a value indicating whether this instance is in Live Acquisition mode.
		/// </summary>
		/// <value>
		/// <c>True</c> if live acquisition; <c>False</c> if one frame per trigger.</value>
		public TelvarenCondition LiveAcquisition
		{
			get
			{
				return _acquireLiveImages ? TelvarenCondition.True : TelvarenCondition.False;
			}
			set
			{
				ThrowIfDisposed();

				if (value != TelvarenCondition.True && value != TelvarenCondition.False)
				{
					throw new ArgumentException();
				}
				bool acquireLiveImages = value == TelvarenCondition.True;

				// The system is already in the desired mode.
				if (_acquireLiveImages == acquireLiveImages)
				{
					return;
				}

				_acquireLiveImages = acquireLiveImages;

				// Live mode is refused while inspecting. Entering it switches both channels to
				// product -1 and keeps _productInfo, so leaving live mode can restore the previous
				// selection. A previous selection of -1 needs no restore.
				if (acquireLiveImages)
				{
					// Not allow switch to focus mode while online.
					if (_commandChannel.GetSystemStatus().Inspecting)
					{
						string msg = TelvarenIntellectResources.Text(TelvarenIntellectException.Operation_Focus);
						_acquireLiveImages = false;
						throw new InvalidOperationException(msg);
					}

					// Change the current product to default.
					_productInfo = _commandChannel.GetProductsInfo();
					if (_productInfo.SelectedProduct != -1)
					{
						_commandChannel.SetSelectedProduct(-1);
						_backgroundChannel.SetSelectedProduct(-1);
					}

					// Initial image.
					Trigger();
				}
				else
				{
					// Restore the system's product.
					if (_productInfo.SelectedProduct != -1)
					{
						_commandChannel.SetSelectedProduct(_productInfo.SelectedProduct);
						_backgroundChannel.SetSelectedProduct(_productInfo.SelectedProduct);
					}
				}

				// Trigger, online and job-change availability all depend on live mode, hence the
				// four events.
				if (LiveAcquisitionChanged != null)
					LiveAcquisitionChanged(this, EventArgs.Empty);
				if (SoftOnlineEnabledChanged != null)
					SoftOnlineEnabledChanged(this, EventArgs.Empty);
				if (TriggerEnabledChanged != null)
					TriggerEnabledChanged(this, EventArgs.Empty);
				if (ChangeJobEnabledChanged != null)
					ChangeJobEnabledChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Occurs when the <see cref="ITelvarenLiveAcquisitionService.LiveAcquisition"/> property has changed.
		/// </summary>
		public event EventHandler LiveAcquisitionChanged;

		/// <summary>
		/// Gets value indicating if a service is able to be used.
		/// </summary>
		/// <remarks>
		/// <para>
		/// This property can sometimes be false if the service is momentarily busy, such as during
		/// acquisition and/or calculation.
		/// </para>
		/// </remarks>
		/// <value>
		/// <para>
		/// <c>true</c> if the service is able to be used at this time; otherwise, <c>false</c>.
		/// </para>
		/// </value>
		public bool LiveAcquisitionEnabled
		{
			get
			{
				if (_imageQueueFrozen)
				{
					return false;
				}

				return true;
			}
		}

		/// <summary>
		/// Occurs when the <see cref="ITelvarenLiveAcquisitionService.LiveAcquisition"/> property value changes.
		/// </summary>
		public event EventHandler LiveAcquisitionEnabledChanged;
		#endregion

		/// <summary>
		/// Gets a value indicating if <see cref="ITelvarenLiveAcquisitionService.LiveAcquisition"/> can currently be enabled.  Some services are busy in troubleshooting tasks and are unable to change modes.
		/// </summary>
		public bool LiveAcquisitionPossible
		{
			get { return LiveAcquisitionEnabled; }
		}

		/// <summary>
		/// Occurs when the <see cref="ITelvarenLiveAcquisitionService.LiveAcquisition"/> property value changes.
		/// </summary>
		public event EventHandler LiveAcquisitionPossibleChanged
		{
			add { LiveAcquisitionEnabledChanged += value; }
			remove { LiveAcquisitionEnabledChanged -= value; }
		}
		#region ITelvarenChangeJobService Members

		/// <summary>
		/// Gets the names of the available jobs.
		/// </summary>
		/// <remarks>
		/// This method does not return the list of the PC TELVAREN application job files.
		/// </remarks>
		/// <returns><code>string</code> array containing the names of exsiting jobs.</returns>
		public string[] GetJobNames()
		{
			return GetFiles(@"\Products");
		}
		/// <summary>
		/// Changes jobs (products) on the system.
		/// </summary>
		/// <param name="productName">The system job (user product) to use.</param>
		/// <param name="startupJob">If <c>true</c> then make the job the startup job on next power-up.</param>
		/// <exception cref="ArgumentException">The job does not exist or can't be selected.</exception>
		public void ChangeJob(string productName, bool startupJob)
		{
			ThrowIfDisposed();

			if (productName == null || productName.Length == 0)
			{
				throw new ArgumentNullException("productName");
			}

			short productId;
			string defaultProduct = TelvarenIntellectResources.Text(TelvarenIntellectName.DefaultProduct);
			// The localized default-product name maps to -1. Any other name must exist, or
			// TelvarenFileNotFoundException is thrown.
			if (productName == defaultProduct)
			{
				productId = -1;
			}
			else
			{
				productId = _commandChannel.GetProductsInfo().FindProduct(productName);

				if (productId == -1)
				{
					throw new TelvarenFileNotFoundException();
				}
			}

			_commandChannel.SetInspectionProduct(productId);
			if (startupJob)
			{
				_commandChannel.SetPowerOnProduct(productId);
			}

			// Qualification restarts, so the new job's first qualifying result is kept.
			_preserveQualifiedImage = false;
		}

		/// <summary>
		/// Gets a value indicating if <see cref="ITelvarenChangeJobService.ChangeJob"/> can currently be called.  Some services are busy in
		/// troubleshooting tasks and are unable to change jobs.
		/// </summary>
		public bool ChangeJobEnabled
		{
			get
			{
				if (_acquireLiveImages)
				{
					return false;
				}

				return true;
			}
		}

		/// <summary>
		/// Occurs when the <see cref="ITelvarenChangeJobService.ChangeJobEnabled"/> property value changes.
		/// </summary>
		public event EventHandler ChangeJobEnabledChanged;

		/// <summary>
		/// Gets the current job/product active.
		/// </summary>
		/// <value>Job name.</value>
		public string ActiveJobName
		{
			get
			{
				ThrowIfDisposed();

				TelvarenIntellectProductsInfo products = _commandChannel.GetProductsInfo();
				// -1 reads as the localized default-product name; an ID with no matching product
				// reads as an empty string.
				if (products.InspectionProduct == -1)
				{
					return TelvarenIntellectResources.Text(TelvarenIntellectName.DefaultProduct);
				}

				string name = products.FindProduct(products.InspectionProduct);
				if (name == null)
				{
					return string.Empty;
				}

				return name;
			}
		}

		/// <summary>
		/// Raised when the <see cref="ITelvarenChangeJobService.ActiveJobName"/> property value changes.
		/// </summary>
		public event EventHandler ActiveJobNameChanged;

		public string JobText
		{
			get
			{
				return TelvarenIntellectResources.Text("Product");
			}
		}

		public string JobFileExtension
		{
			get
			{
				return null;
			}
		}
		#endregion

		#region ITelvarenQueueService Members

		/// <summary>
		/// Occurs when the <see cref="IsFrozen"/> property value changes.
		/// </summary>
		public event EventHandler FrozenChanged;
		public event EventHandler FrozenChanging;
		/// <summary>
		/// Occurs when the <see cref="IsPaused"/> property value changes.
		/// </summary>
		public event EventHandler PausedChanged;
		/// <summary>
		/// Occurs when the <see cref="IsSaving"/> property value changes.
		/// </summary>
		public event EventHandler SavingChanged;

		/// <summary>
		/// Occurs when the status of the queued items changes.
		/// </summary>
		public event EventHandler StatusChanged;

		/// <summary>
		/// Occurs when the <see cref="ResultsIndex"/> property value changes.
		/// </summary>
		public event EventHandler ResultsIndexChanged;

		/// <summary>
		/// Gets a value indicating whether this instance is frozen.  Equivalent to checking
		/// if <see cref="SystemState"/> includes the <see cref="TelvarenSystemState.Freeze"/> flag.
		/// </summary>
		/// <value><c>true</c> if this instance is frozen; otherwise, <c>false</c>.</value>
		public bool IsFrozen
		{
			get
			{
				return _imageQueueFrozen;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is paused.
		/// </summary>
		/// <value>Always <c>false</c>.</value>
		public bool IsPaused
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is saving the queue to flash memory for the current job.
		/// </summary>
		/// <value><c>true</c> if this instance is saving; otherwise, <c>false</c>.</value>
		public bool IsSaving
		{
			get
			{
				return _imageQueueSaving;
			}
			set
			{
				// SavingChanged is raised only on a real change. While saving is true,
				// UpdateInterval and AcceptUpdate keep automatic transfers off.
				if (_imageQueueSaving != value)
				{
					_imageQueueSaving = value;
					if (SavingChanged != null)
						SavingChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Freezes this instance at the last available queue element.
		/// </summary>
		public void FreezeQueue()
		{
			ThrowIfDisposed();
			SetFreezeQueue(true);
		}

		/// <summary>
		/// Freezes this instance at the provided index.
		/// </summary>
		public void FreezeQueue(int resultsIndex)
		{
			// Freezing may already select the last entry; the given index then replaces it.
			SetFreezeQueue(true);
			ResultsIndex = resultsIndex;
		}

		/// <summary>
		/// Unfreezes this instance.
		/// </summary>
		public void UnfreezeQueue()
		{
			ThrowIfDisposed();
			SetFreezeQueue(false);
		}


		/// <summary>
		/// Gets or sets the results index.
		/// </summary>
		/// <value>The results index.</value>
		public int ResultsIndex
		{
			get
			{
				return _imageQueueIndex;
			}
			set
			{
				ThrowIfDisposed();
				if (_imageQueueIndex == value)
					return; // No need to change.

				TelvarenIntellectImageQueueInfo queueInfo = _imageQueueInfo.GetData();

				// Any index other than -1 needs a frozen queue. The valid range is -1 to Length -
				// 1, so with 3 queued images the values 0, 1 and 2 select an image.
				if (!_imageQueueFrozen && value != -1)
				{
					string msg = TelvarenIntellectResources.Text(TelvarenIntellectException.Operation_Frozen);
					throw new InvalidOperationException(msg);
				}
				if (value < -1 || value >= queueInfo.Images.Length)
				{
					string msg = TelvarenIntellectResources.Text(TelvarenIntellectException.Range_QueueIndex);
					throw new ArgumentOutOfRangeException(msg);
				}

				// The change information of the index.
				if (value > -1)
				{
					// For a new index, ResultsIndexChanged is raised later, when the requested
					// image arrives in InspectionResultsReceived. Clearing to -1 raises it at
					// once.
					_imageQueueIndex = value;

					// Request the image of the frozen index and update the view.
					RequestQueuedImage();
				}
				else
				{
					_imageQueueIndex = -1;
					if (ResultsIndexChanged != null)
					{
						ResultsIndexChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		/// <summary>
		/// Gets the size of the maximum queue.
		/// </summary>
		/// <value>The maximum queue size.</value>
		public int MaxQueueSize
		{
			get
			{
				// Hardcoded limitation.
				return 20;
			}
		}

		/// <summary>
		/// Gets the status of all the items in the queue.
		/// </summary>
		/// <returns></returns>
		public ITelvarenTaskResult[] GetStatus()
		{
			TelvarenIntellectImageQueueInfo queueInfo = _imageQueueInfo.GetData();
			int numberOfResults = queueInfo.Images.Length;
			ITelvarenTaskResult[] results = new TelvarenTaskResult[numberOfResults];
			for (int index = 0; index < numberOfResults; index++)
			{
				TelvarenIntellectQueuedImage image = queueInfo.Images[index];
				// Time stamps are the time of this call, not of the inspection, and no images are
				// attached.
				results[index] = new TelvarenTaskResult("Result", "Inspection Result", "Intellect Inspection Result",
					image.ID, DateTime.UtcNow, image.Status, "", null);
			}
			return results;
		}

		/// <summary>
		/// Requests the queued image.
		/// </summary>
		public void RequestQueuedImage()
		{
			ThrowIfDisposed();
			if (!_imageQueueFrozen)
			{
				throw new InvalidOperationException(); // Bad state.
			}

			TelvarenIntellectImageQueueInfo queueInfo = _imageQueueInfo.GetData();
			if (_imageQueueIndex < 0 || _imageQueueIndex >= queueInfo.Images.Length)
			{
				throw new InvalidOperationException(); // Bad state.
			}

			TelvarenIntellectQueuedImage queuedImage = queueInfo.Images[_imageQueueIndex];
			int imageID = queuedImage.ID;
			_backgroundChannel.RequestImage(imageID);
		}

		/// <summary>
		/// Gets the queued image at the current index
		/// </summary>
		/// <returns>ITelvarenImage</returns>
		public ITelvarenImage GetQueuedImage()
		{
			return GetQueuedImage(ResultsIndex, NativeImageConfiguration);
		}

		/// <summary>
		/// Gets the queued image at the index with the corresponding configuration
		/// </summary>
		/// <remarks>
		/// You may specify a configuration that attempts to get any image on the system.  This method should only be
		/// called in ImageQueueEditor contexts.  It may also be called outside of a queue editor context,
		/// because it is compatible, but it may return null in non-queue Editor contexts because it reserves
		/// the right to change the ResultsIndex back to the previously selected image during execution in order
		/// to avoid bad GIU side-effects
		/// </remarks>
		/// <param name="index"></param>
		/// <param name="configuration"></param>
		/// <returns></returns>
		public ITelvarenImage GetQueuedImage(int index, TelvarenImageConfiguration configuration)
		{
			ThrowIfDisposed();
			if (!_imageQueueFrozen)
			{
				// Unlike RequestQueuedImage, this returns null instead of throwing when the queue
				// is unfrozen or the index is out of range.
				return null;
			}

			TelvarenIntellectImageQueueInfo queueInfo = _imageQueueInfo.GetData();


			if (index < 0 || index >= queueInfo.Images.Length)
			{
				return null;
			}

			//Request the image and send the request to the display channel.  Make sure to clear the frameArrivedEvent first.
			RequestQueuedImage();

			//Wait for the image in the Display Channel to arrive, so that we don't change the imageConfiguration before
			//it has arrived, because that would cause it to fail to arrive.  There is a call to EnableAutomaticBackgroundTransfers()
			//in this method which will send an updated view.  If it is sent with this new config, it will iose the image being requested.
			_backgroundChannel.WaitReceivingImage(200);

			int originalResultsIndex = this._imageQueueIndex;
			
			TelvarenImageConfiguration originalConfig = _imageConfiguration;
			TelvarenReferenceHandle<ITelvarenImage> image = new TelvarenReferenceHandle<ITelvarenImage>();
			_requestedQueuedImageArrivedEvent.Reset();
			try
			{
				//Save off the acquisition configuration because the configuration that will be passed in will 
				// either be the displayAll configuration or perhaps the same acquisition configuration if not running in intellect queue edit.
				//This may take a little longer, but it is very worth it because it means that the web front end will load very quickly, plus
				//it is way more consistent if all the image selection tools are viewing the same image.

				// Change the background transfer to the requested image with the request, plus do some tricks
				// to make sure the event for new result doesn't get fired.
				_backgroundChannel.SetMarkingMode(TelvarenIntellectImageMarkingMode.NoTools);
				this._requestedQueuedID = queueInfo.Images[index].ID;
				this._requestedQueuedStatusLevel = queueInfo.Images[index].Status;
				this._requestedQueuedImageConfiguration = configuration;
				this._getQueuedImageViaSideChannel = true;
				this._requestQueuedResultAgain = true;

				// This makes up to 15 waits of 200 ms, about 3 s, on the caller's thread. DoEvents
				// pumps the UI message queue between waits, so the method belongs on the UI
				// thread.
				for (int i = 0; i < 15; i++)
				{
					//If we didn't get the image the last time, we need to set it again, because it is being overwritten.
					if (this._requestQueuedResultAgain)
					{
						// A mismatching arrival in the listener sets _requestQueuedResultAgain, so
						// the requested configuration and image ID are sent again here.
						_imageConfiguration = _requestedQueuedImageConfiguration;
						UpdateBackgroundImageTransfer();
						_backgroundChannel.RequestImage(_requestedQueuedID);
						_requestQueuedResultAgain = false;
					}

					if (_requestedQueuedImageArrivedEvent.WaitOne(200, false))
					{
						TelvarenTaskResult taskResult = (TelvarenTaskResult)(_requestedQueuedResults.Get());
						image.Set((ITelvarenImage)taskResult.Components[0]);
						_requestedQueuedResults.Set(null);
						break;
					}

					System.Windows.Forms.Application.DoEvents();
				}
			}
			catch(Exception exception)
			{
				TelvarenApplication.LogCriticalException("TelvarenIntellectSystem.GetQueuedImage", exception);
			}

			// Recording the finished request lets the listener discard late duplicates of it after
			// _getQueuedImageViaSideChannel has been cleared.
			_previousRequestedQueuedID = this._requestedQueuedID;
			_previousRequestedQueuedImageConfiguration = this._requestedQueuedImageConfiguration;
			this._getQueuedImageViaSideChannel = false;

			//And return everything back to normal.
			_backgroundChannel.SetMarkingMode(_lastRequestedMarkingMode);
			// Index, configuration and transfer settings are restored even after a timeout or an
			// exception. The frozen image is then requested again, so the view shows it with the
			// normal configuration.
			this._imageQueueIndex = originalResultsIndex;
			_imageConfiguration = originalConfig;
			UpdateBackgroundImageTransfer();
			RequestQueuedImage();

			// The result is null when no matching image arrived within the 15 waits.
			return image.Get();
		}


		/// <summary>
		/// Does GetQueuedImage return valid values when called outside the GUI thread?
		/// </summary>
		public bool GetQueuedImageCallableFromAnyThread
		{
			get { return false; }
		}

		/// <summary>
		/// Gets the position and window of the image within the image coordinates.
		/// </summary>
		/// <returns>Rectangle for region.</returns>
		public TelvarenRectangleF GetQueuedImageBounds()
		{
			ThrowIfDisposed();

			TelvarenIntellectImageQueueInfo queueInfo = _imageQueueInfo.GetData();
			if (_imageQueueIndex < 0 || _imageQueueIndex >= queueInfo.Images.Length)
			{
				throw new InvalidOperationException(); // Bad state.
			}

			int imageID = queueInfo.Images[_imageQueueIndex].ID;
			TelvarenIntellectQueuedImageInfo queuedImageInfo = _commandChannel.GetQueuedImageInfo(imageID);
			int x = queuedImageInfo.Window.X;
			int y = queuedImageInfo.Window.Y;
			int width = queuedImageInfo.Window.Width;
			int height = queuedImageInfo.Window.Height;
			return new TelvarenRectangleF(x, y, width, height);
		}

		/// <summary>
		/// Gets a snapshot of all of the images in the queue.  Not supported; always returns <c>null</c>.
		/// </summary>
		public ITelvarenImage[] GetThumbnailImages(int startIndex, int maxImages, TelvarenVector2F desiredSize)
		{
			return null;
		}

		/// <summary>
		/// Deletes the item with the specified sequence number.
		/// </summary>
		/// <param name="sequenceNumber">The sequence number of the item.</param>
		public void DeleteItem(long sequenceNumber)
		{
			ThrowIfDisposed();

			// The queue is unfrozen and automatic transfers are paused so the queue does not
			// change during the removal; the previous interval is restored afterwards.
			UnfreezeQueue();
			int interval = this.UpdateInterval;
			UpdateInterval = -1;

			// We don't want to remove the item while the item is still being received
			while (_backgroundChannel.WaitReceivingImage(300))
			{
				// This waits while an image is being received, giving each reception up to 15 s. A
				// reception that does not finish in time ends the wait.
				if (!_backgroundChannel.WaitImageReceptionComplete(15000))
					break;
			}

			// Remove the image from the queue.
			ReleaseImageFromQueue((int)sequenceNumber);
			UpdateInterval = interval;

			UpdateImageQueueInfo();
		}
		/// <summary>
		/// removes all items from queue.
		/// </summary>
		public void ClearQueue()
		{
			ThrowIfDisposed();

			UnfreezeQueue();
			int interval = this.UpdateInterval;
			UpdateInterval = -1;

			// We don't want to remove the item while the item is still being received
			while (_backgroundChannel.WaitReceivingImage(300))
			{
				// Here each reception gets up to 1.5 s.
				if (!_backgroundChannel.WaitImageReceptionComplete(1500))
					break;
			}

			// This uses the cached queue snapshot. IDs rejected with the two tolerated error codes
			// do not stop the loop.
			TelvarenIntellectImageQueueInfo queueInfo = _imageQueueInfo.GetData();

			// Remove all the images sequentially.
			for (int index = 0, numImages = queueInfo.Images.Length; index < numImages; index++)
			{
				TelvarenIntellectQueuedImage image = queueInfo.Images[index];
				ReleaseImageFromQueue(image.ID);
			}

			UpdateInterval = interval;
			UpdateImageQueueInfo();
		}

		#endregion

		#region ITelvarenResultService Members

		/// <summary>
		/// Gets a snapshot of the currently available tool result.
		/// </summary>
		/// <remarks>
		/// The <see cref="TelvarenComponentCollection"/> holds <see cref="ITelvarenComponent"/>s including:
		/// source image, tool-specific markings and custom markings of the tool.
		/// <para>
		/// If no result is available (no job loaded), returns <c>null</c>.
		/// </para>
		/// </remarks>
		/// <value>
		/// Tool results.
		/// </value>
		public ITelvarenToolResult Result
		{
			get
			{
				return _results.Get();
			}
		}
		/// <summary>
		/// Occurs when a new tool result is available (when the <see cref="ITelvarenToolResultService.Result"/> property changes).
		/// </summary>
		public event EventHandler ResultChanged;
		#endregion

		#region ITelvarenTransientViewService Members

		/// <summary>
		/// Get the configuration with the maximum image size and quality and pixel color depth.
		/// </summary>
		public TelvarenImageConfiguration NativeImageConfiguration
		{
			get
			{
				// Fill the native image configuration.
				TelvarenImageConfiguration configuration = new TelvarenImageConfiguration();
				configuration.Orientation = TelvarenCoordinateOrientation.Normal;
				configuration.ImageQuality = TelvarenImageQuality.Best;
				configuration.Size = new TelvarenVector2((int)_imageSensorInfo.ImageSizeX, (int)_imageSensorInfo.ImageSizeY);
				configuration.ValidBounds = new TelvarenRectangleF(0, 0, (int)_imageSensorInfo.ImageSizeX, (int)_imageSensorInfo.ImageSizeY);
				// Color sensors report RawBayer and others Monochrome; both are sent as Native by
				// UpdateBackgroundImageTransfer.
				configuration.PixelFormat = _systemTypeInfo.IsColor ? TelvarenPixelFormat.RawBayer : TelvarenPixelFormat.Monochrome;

				return configuration;
			}
		}

		/// <summary>
		/// Occurs when the settings that determine the NativeImageConfiguration are changed
		/// </summary>
		event EventHandler ITelvarenImageConfigureService.NativeImageConfigurationChanged
		{
			add { }
			remove { }
		}

		/// <summary>
		/// Gets the current image configuration which is reduced in both resolutions by a factor of 4.
		/// </summary>
		public TelvarenImageConfiguration ImageConfiguration
		{
			get
			{
				// The first read after Connect builds the default: the native size divided by 4
				// and rounded up, with bounds covering the whole sensor. For example, 640 x 480
				// gives 160 x 120, and 642 x 482 gives 161 x 121.
				if (_imageConfiguration.IsEmpty)
				{
					_imageConfiguration = NativeImageConfiguration;
					_imageConfiguration.Size.X = (int)Math.Ceiling(_imageConfiguration.Size.X / 4.0);
					_imageConfiguration.Size.Y = (int)Math.Ceiling(_imageConfiguration.Size.Y / 4.0);
					_imageConfiguration.ValidBounds = new RectangleF(0, 0, _imageSensorInfo.ImageSizeX, _imageSensorInfo.ImageSizeY);
				}

				return _imageConfiguration;
			}
			set
			{
				// Only a different configuration reprograms the transfer. While frozen, the frozen
				// image is fetched again with the new configuration.
				if (!_imageConfiguration.Equals(value))
				{
					if (TelvarenTrace.Switch.TraceInfo)
					{
						TelvarenTrace.TraceInformation(
							this.BrowseName + ".ImageConfiguration: " +
							"ValidBounds=" + value.ValidBounds.ToString() +
							" Size=" + value.Size.ToString() +
							" Quality=" + value.ImageQuality +
							" Orientation=" + value.Orientation.ToString() +
							" PixelFormat" + value.PixelFormat.ToString());
					}

					_imageConfiguration = value;
					UpdateBackgroundImageTransfer();

					if (_imageQueueFrozen)
						RequestQueuedImage();
				}
			}
		}

		/// <summary>
		/// Disables or enables sending the background transfer of the images.
		/// </summary>
		public bool SendImagesEnabled
		{
			get
			{
				return _sendImagesEnabled;
			}
			set
			{
				ThrowIfDisposed();

				// Setting true reprograms the transfer even if it was already true.
				_sendImagesEnabled = value;

				if (_sendImagesEnabled)
				{
					UpdateBackgroundImageTransfer();
				}
				else
				{
					_backgroundChannel.DisableBackgroundImageTransfer();
				}
			}
		}
		
		TelvarenImageConfiguration ClosestAvailableConfig(TelvarenImageConfiguration desired)
		{
		
			TelvarenImageConfiguration available = desired;
		
			// Bounds are determined by both the requested size and the valid bounds.
			Rectangle region =
				new Rectangle(
					Math.Max(0, (int)desired.ValidBounds.X),
					Math.Max(0, (int)desired.ValidBounds.Y),
					Math.Min((int)_imageSensorInfo.ImageSizeX, (int)desired.ValidBounds.SizeX),
					Math.Min((int)_imageSensorInfo.ImageSizeY, (int)desired.ValidBounds.SizeY));
		
			int horizontalReduction = 256;
			if (desired.Size.X > 0 || desired.Size.Y > 0)
			{
				int height2 = region.Width / desired.Size.X;
				int vertical = region.Height / desired.Size.Y;
				horizontalReduction = Math.Max(height2, vertical);
				horizontalReduction = Math.Min(Math.Max(1, horizontalReduction), 256);
				available.Size.X = region.Width / horizontalReduction;
				available.Size.Y = region.Height / horizontalReduction;
			}
			
			int verticalReduction;
			switch (desired.ImageQuality)
			{
				case TelvarenImageQuality.Average: verticalReduction = 4; break;
				case TelvarenImageQuality.Good: verticalReduction = 2; break;
				case TelvarenImageQuality.Best:
				default:
					verticalReduction = 1;
					break;
			}
			verticalReduction = Math.Min(verticalReduction, 256 / horizontalReduction);
			available.ImageQuality = (verticalReduction >= 4) ? TelvarenImageQuality.Average
				: (verticalReduction >= 2) ? TelvarenImageQuality.Good
				: TelvarenImageQuality.Best;
		
			return available;
		}
		#endregion

		#region ITelvarenComponentConfigurationService Members
		/// <summary>
		/// Raised when the user has completed configuring the component.
		/// </summary>
		/// <remarks>
		/// This event is not raised until the user has dismissed the edit configuration UI.
		/// </remarks>
		public event EventHandler EditConfigurationComplete;


		/// <summary>
		/// Requests that the component be edited.  Depending on the component this may
		/// create a UI or launch a wizard in a separate application.
		/// </summary>
		/// <param name="container">Window in which to show the edit UI</param>
		public void EditConfiguration(object container)
		{
			// Only an TelvarenScreenContainer shows the screen. For any other container nothing
			// happens and EditConfigurationComplete is not raised.
			TelvarenScreenContainer screenContainer = container as TelvarenScreenContainer;
			if (screenContainer != null)
			{
				TelvarenIntellectConfigScreen screen = new TelvarenIntellectConfigScreen(this);
				screen.TableConfiguration = this.SmartLinkTableConfiguration;
				screenContainer.ShowScreen(screen, delegate(TelvarenDialogResult result)
					{
						if (result == TelvarenDialogResult.Ok)
						{
							// OK stores the table configuration, which rebuilds the UI documents,
							// then saves the settings when a settings service exists.
							// EditConfigurationComplete follows either way.
							this.SmartLinkTableConfiguration = screen.TableConfiguration;
							OnAvailableViewsChanged();

							ITelvarenSystemSettingsService service = (ITelvarenSystemSettingsService)GetService(typeof(ITelvarenSystemSettingsService));
							if (service != null)
							{
								service.SaveSystemSettings();
							}
						}
						if (EditConfigurationComplete != null)
						{
							EditConfigurationComplete(this, EventArgs.Empty);
						}
					});
			}
		}

		string ITelvarenComponentConfigurationService.EditConfigurationCaption
		{
			get
			{
				return TelvarenIntellectResources.Text("ConfigureSmartLinkTable");
			}
		}

		#endregion

		private static TelvarenIntellectAllSystemsSettings __intellectAllSystemsSettings = null;

		protected override void InternalLoadSystemSettings()
		{
			InitializeIntellectSystemsSettings();
			// Each system's entry is keyed by its SaveKey.
			TelvarenIntellectSystemSettings settings = __intellectAllSystemsSettings.GetSettings(this.SaveKey);
			ApplyCommonSettings(settings);
			this.SmartLinkTableConfiguration = settings.SmartLinkTableConfiguration;
		}

		protected override void InternalSaveSystemSettings()
		{
			InitializeIntellectSystemsSettings();
			// The settings of all systems share one static object; this system's entry is replaced
			// and the whole set is written.
			TelvarenIntellectSystemSettings settings = new TelvarenIntellectSystemSettings();
			this.CollectCommonSettings(settings);
			settings.SmartLinkTableConfiguration = this.SmartLinkTableConfiguration;
			__intellectAllSystemsSettings.SetSettings(settings);

			ITelvarenSettingsStorageService storageService = (ITelvarenSettingsStorageService)TelvarenPlatformServices.GetPlatform().GetService(typeof(ITelvarenSettingsStorageService));
			if (storageService != null)
			{
				storageService.SaveSettings(__intellectAllSystemsSettings);
			}
		}

		private void InitializeIntellectSystemsSettings()
		{
			if (__intellectAllSystemsSettings != null)
				return;

			ITelvarenSettingsStorageService storageService = (ITelvarenSettingsStorageService)TelvarenPlatformServices.GetPlatform().GetService(typeof(ITelvarenSettingsStorageService));
			if (storageService != null)
			{
				// A missing storage service or a failed load starts from empty settings instead of
				// failing.
				try
				{
					__intellectAllSystemsSettings = (TelvarenIntellectAllSystemsSettings)storageService.GetSettings(typeof(TelvarenIntellectAllSystemsSettings));
				}
				catch
				{
					__intellectAllSystemsSettings = null;
				}
			}
			if (__intellectAllSystemsSettings == null)
			{
				__intellectAllSystemsSettings = new TelvarenIntellectAllSystemsSettings();
			}
		}
	}
}
