using System;
using System.Threading;
using System.Net;
using System.IO;
using System.Globalization;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.ServiceModel;
using Cognex.InSight.Internal;
using System.ServiceModel.Channels;
using Cognex.InSight.NativeMode;
using System.Diagnostics;
using Cognex.InSight.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Cognex.InSight.Graphic;
using Cognex.Telvaren.Diagnostics;
using Cognex.InSight.Sensor;
using System.Collections.Generic;
using Cognex.InSight.UserAccess;
using Cognex.InSight.Resources;

namespace Cognex.InSight
{
	using InSight = Cognex.InSight.Resources.InSight;

	/// <summary>
	/// An object that represents an InSight machine vision system.
	/// </summary>
	[ComSourceInterfaces(typeof(ISolmetorInSightEvents))]
	[Guid("63644DED-0C6F-4702-B495-E47B2BA633E7")]
	public partial class SolmetorInSight : MarshalByRefObject, IDisposable, ISolmetorHostVersionProvider
	{
		private delegate void ConnectHandler(
			object address,
			string username,
			string password,
			bool forceConnect,
			SolmetorInSightLanguage language,
			Thread guiThread);

		private SynchronizationContext mMainThreadContext;

		private int mMainThreadID;
		private bool mDisconnecting;

		private bool mAsynchronous;

		[NonSerialized]
		private SolmetorIspClient mIsp;
		private bool mDisposed;
		[NonSerialized]
		private SolmetorSensor mSensor;
		[NonSerialized]
		private SolmetorFileManager mFileManager;

		/// <summary>
		/// Raised when the state of the SolmetorInSight changes.
		/// </summary>
		public event SolmetorStateChangedEventHandler StateChanged;

		/// <summary>
		/// Raised when the live acquisition mode changes.
		/// </summary>
		public event EventHandler LiveAcquisitionChanged;

		/// <summary>
		/// Raised when new results are available.
		/// </summary>
		public event EventHandler ResultsChanged;

		/// <summary>
		/// Raised when the InSight sends a message.
		/// </summary>
		public event SolmetorInSightMessageEventHandler InSightMessage;

		/// <summary>
		/// Raised when the sensor settings change.
		/// </summary>
		public event EventHandler SensorChanged;

		/// <summary>
		/// Raised when an asynchronous connect has completed.
		/// </summary>
		public event SolmetorConnectCompletedEventHandler ConnectCompleted;

		/// <summary>
		/// Raised when a load has completed.
		/// </summary>
		public event SolmetorLoadCompletedEventHandler LoadCompleted;

		/// <summary>
		/// Raised when a save has completed.
		/// </summary>
		public event SolmetorSaveCompletedEventHandler SaveCompleted;

		private IPAddress mIPAddress = IPAddress.Parse("0.0.0.0");
		private string mIPAddressString = "0.0.0.0";
		private string mUsername = String.Empty;
		private string mPassword = String.Empty;
		private readonly bool mRaiseMessageBoxEvents = true;
		static SolmetorInSight()
		{
			// A syslog listener is added for the whole process only when the "SyslogUDP" switch is
			// configured above Off.
			TraceSwitch traceSwitch = new TraceSwitch("SyslogUDP", "SyslogUDP");
			if (traceSwitch.Level != TraceLevel.Off)
			{
				Trace.Listeners.Add(new SyslogTraceListener());
			}
            // This is registered once per process, in the static constructor, before any instance
            // can need Newtonsoft types.
            NewtonsoftAssemblyLoader.RegisterForResolveAssemblyFailure();
		}

		/// <summary>
		/// Initializes a new instance of the SolmetorInSight class.
		/// </summary>
		public SolmetorInSight()
		{
			// The public constructor checks the license and disables the message box events. The
			// internal compatibility constructor does neither.
			solmetorInSight(true);
			mRaiseMessageBoxEvents = false;
		}

		/// <summary>
		/// Compatibility Constructor with a Parameter. 
		/// (added for backwards compatibility, don't use for new applications).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal SolmetorInSight(object obj)
		{
			solmetorInSight(false);
		}

		private void solmetorInSight(bool checkLicense)
		{
			mIsp = new SolmetorIspClient(this);
			if (checkLicense)
			{
				SolmetorLicense.CheckLicense();
			}
			mSensor = new SolmetorSensor(mIsp);
			mFileManager = new SolmetorFileManager(this);
		}

		/// <summary>
		/// Releases all resources used by SolmetorInSight.
		/// </summary>
		public virtual void Dispose()
		{
			mDisposed = true;
			// Any pending message box is cancelled first so it does not hold up the disconnect.
			mIsp.CancelMessageBox();
			try
			{
				// Setting the abort flag makes an asynchronous connect still in progress close its
				// connection when it completes.
				mIsp.AbortConnection = true;
				lock (this)
				{
					mIsp.DisconnectIspClient();
				}
			}
			finally
			{
				// This runs even when disconnecting throws.
				CloseCogSocket();
				GC.SuppressFinalize(this);
			}
		}

		private void SetMainThreadID()
		{
			mMainThreadID = Thread.CurrentThread.ManagedThreadId;
			// When the caller has no context, such as a console or worker thread, a plain
			// SynchronizationContext is used. Its Send runs the callback directly on the calling
			// thread.
			mMainThreadContext = SynchronizationContext.Current != null ? SynchronizationContext.Current : new SynchronizationContext();
		}

		internal SynchronizationContext MainThreadContext
		{
			get { return mMainThreadContext; }
		}

		/// <summary>
		/// The status byte the sensor reports for each slot of its results queue, numbered as
		/// <see cref="Cognex.InSight.Internal.SolmetorResultsQueueSlotStatus"/>: an unused (empty) slot and a slot
		/// without valid results hold no results.
		/// </summary>
		internal enum ResultsQueueSlotStatus : byte
		{
			Unused = 0,
			Pass = 1,
			Fail = 2,
			Warning = 3,
			Invalid = 4
		}

		internal int MainThreadID
		{
			get { return mMainThreadID; }
		}

		/// <summary>
		/// Gets the SolmetorInSight state.
		/// </summary>
		/// <value>
		/// The current state of SolmetorInSight.
		/// </value>
		/// <remarks>
		/// This property can be used to check the current state of SolmetorInSight.
		/// <br></br><br></br>
		/// The following table shows whether setting or getting properties of the
		/// SolmetorInSight are allowed in the specified state.<br></br>
		/// <table border="1">
		///     <tr>
		///         <th>State</th>
		///         <th>Connected</th>
		///         <th>Set Operation</th>
		///         <th>Get Operation</th>
		///     </tr>
		///     <tr>
		///         <td><b>NotConnected</b></td>
		///         <td align="center">No</td>
		///         <td align="center">No</td>
		///         <td align="center">No</td>
		///     </tr>
		///     <tr>
		///         <td>Offline</td>
		///         <td align="center">Yes</td>
		///         <td align="center">Yes</td>
		///         <td align="center">Yes</td>
		///     </tr>
		///     <tr>
		///         <td>Online</td>
		///         <td align="center">Yes</td>
		///         <td align="center">No</td>
		///         <td align="center">Yes</td>
		///     </tr>
		/// </table>
		/// </remarks>
		/// <seealso cref="SolmetorInSightState"/>
		public SolmetorInSightState State
		{
			get
			{
				// While an asynchronous connect is in flight this reports NotConnected, whatever
				// the client's own state is, so callers never act on a half-established
				// connection.
				return mDisposed ? SolmetorInSightState.Disposed : mAsynchronous ? SolmetorInSightState.NotConnected : mIsp.State;
			}
		}

		/// <summary>
		/// Gets the Internet Protocol (IP) address of the connected InSight.
		/// </summary>
		/// <value>
		/// The IP address of the connected InSight.
		/// </value>
		/// <remarks>
		/// This property can be used to get the IP address of the connected InSight, or
		/// 0.0.0.0 if not connected.
		/// </remarks>
		[ComVisible(false)]
		public IPAddress RemoteIPAddress
		{
			get
			{
				return mIPAddress;
			}
		}

		/// <summary>
		/// Gets the Internet Protocol (IP) address of the local machine
		/// </summary>
		/// <value>
		/// returns null if no open connection exists
		/// </value>
		[ComVisible(false)]
		public IPAddress LocalIPAddress
		{
			get
			{
				return mIsp != null ? mIsp.HostAddress : null;
			}
		}

		/// <summary>
		/// Gets the Internet Protocol (IP) address of the connected InSight.
		/// </summary>
		/// <value>
		/// The IP address of the connected InSight. This is the IP address
		/// as a string.
		/// </value>
		/// <remarks>
		/// This property can be used to get the IP address of the connected InSight, or
		/// 0.0.0.0 if not connected.
		/// </remarks>
		public string RemoteIPAddressString
		{
			get
			{
				return mIPAddressString;
			}
		}

		/// <remarks>
		/// Returns the username that the connected InSight.
		/// </remarks>
		public string Username
		{
			get
			{
				return mUsername;
			}
		}

		/// <remarks>
		/// Returns the password that the connected InSight.
		/// </remarks>
		public string Password
		{
			get
			{
				return mPassword;
			}
		}

		/// <summary>
		/// Gets or sets the advanced capabilities.
		/// Not intended to be used directly in customer code.
		/// </summary>
		/// <value>
		/// The advanced capabilities.
		/// </value>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ComVisible(false)]
		public SolmetorAdvancedCapabilities AdvancedCapabilities
		{
			get
			{
				return mIsp.AdvancedCapabilities;
			}
			set
			{
				mIsp.AdvancedCapabilities = value;
			}
		}

		/// <summary>
		/// Gets the language of the connected InSight.
		/// </summary>
		/// <value>
		/// The language of the connected InSight. The language property
		/// must adhere to the recommendations for user language abbreviations or RFC1766.
		/// </value>
		/// <remarks>
		/// This property can be used to find out what language the connected InSight
		/// supports.  The Language string variable should contain a valid cultural
		/// identifier that must adhere to the recommendations for user language
		/// abbreviations or RFC1766.
		/// The language string should contain, as the first two letters, the lower-case, two-letter abbreviation
		/// for the user's language as defined in ISO standard 639, and may contain, as the third and fourth letters, the
		/// upper-case, two-letter abbreviation for the user's country/region as defined in ISO standard 3166.
		/// To connect to an InSight that supports English use the cultural identifier "en-US".
		/// To connect to an InSight that supports French use the cultural identifier "fr-FR".
		/// </remarks>
		public SolmetorInSightLanguage Language
		{
			get
			{
				return mIsp.Language;
			}
		}

		/// <summary>
		/// Gets or sets whether or not a soft online is connected.
		/// </summary>
		/// <value>
		/// True if in soft connected online state, otherwise false.
		/// </value>
		/// <remarks>
		/// This boolean value indicates whether or not a soft online is connected. In a soft
		/// online the sensor has not acquired and executed the job on the sensor using live
		/// inputs. This is different than switching to a discrete online because we still
		/// allow the current results to be sent to the camera while maintaining the IO
		/// pattern selected. With a discrete online the sensor is routing results and camera inputs
		/// to/from the discrete IO module.
		/// IS.TRIG.PAS is sent to the InSight when this online mode is activated via the Sensor
		/// Explorer or .NET API. Setting this property to Off will set the sensor back to its
		/// original mode.
		/// </remarks>
		public bool SoftOnline
		{
			get
			{
				return mIsp.SoftOnline;
			}
			set
			{
				mIsp.SoftOnline = value;
			}
		}

		/// <summary>
		/// Gets whether or not a discrete online is connected.
		/// </summary>
		/// <value>
		/// True if in discrete online mode, otherwise false.
		/// </value>
		/// <remarks>
		/// This boolean value indicates whether or not the discrete online is connected. In a discrete
		/// online the sensor has not acquired nor executed the vision job on the sensor. All
		/// snaps and results are requested off of the remote input module and the results are
		/// sent out through the remote output module.
		/// Applying SoftOnline will undo this online mode.
		/// </remarks>
		public bool DiscreteOnline
		{
			get
			{
				return mIsp.DiscreteOnline;
			}
		}

		/// <summary>
		/// Gets whether or not the vision job is running locally on the camera
		/// </summary>
		/// <value>
		/// True if the vision job is running locally on the camera, otherwise false.
		/// </value>
		/// <remarks>
		/// This boolean value indicates whether or not the vision job is running locally on the camera. In this online mode
		/// the sensor is responsible for all acquiring and executing all vision tools. The results computed
		/// are read with an Ethernet connected Cognex PC application. This online mode
		/// is activated by setting the SoftOnline or DiscreteOnline property to false or by
		/// subscribing to the ResultsChanged of the InSight object.
		/// </remarks>
		public bool NativeOnline
		{
			get
			{
				return mIsp.NativeOnline;
			}
		}

		/// <summary>
		/// Whether or not the SolmetorInSight object is currently in constant acquisition mode.
		/// </summary>
		/// <value>
		/// True if the SolmetorInSight object is in constant acquisition mode,
		/// otherwise false.
		/// </value>
		/// <remarks>
		/// This boolean value indicates whether or not the SolmetorInSight object is currently in
		/// constant acquisition mode.
		/// </remarks>
		public bool LiveAcquisition
		{
			get
			{
				return mIsp.GetLiveAcquisition(-1);
			}
			set
			{
				mIsp.SetLiveAcquisition(value, null);
			}
		}

		/// <summary>
		/// Gets the SolmetorResultSet object.
		/// </summary>
		/// <value>
		/// The SolmetorResultSet object that contains the update.
		/// </value>
		/// <remarks>
		/// The SolmetorResultSet object inside of the SolmetorResultsChangedEventArgs
		/// used to get the results from the latest job result sent by the
		/// connected InSight.
		/// </remarks>
		public SolmetorResultSet Results
		{
			get
			{
				return mIsp.Results;
			}
		}

		/// <summary>
		/// Gets the SolmetorInSightSecurityAccess object.
		/// </summary>
		/// <value>
		/// The SolmetorInSightSecurityAccess object that contains the user access level.
		/// </value>
		public SolmetorInSightSecurityAccess Access
		{
			get
			{
				return mIsp.Access;
			}
		}

		/// <summary>
		/// AccessDowngraded
		/// </summary>
		/// <value>
		/// True if the camera authorization level was lowered from the level
		/// requested during connect, false otherwise.
		/// </value>
		public bool AccessDowngraded
		{
			get
			{
				return mIsp.AccessDowngraded;
			}
		}

		/// <summary>
		/// Gets the SolmetorSensor object.
		/// </summary>
		/// <value>
		/// The SolmetorSensor object that represents the sensor.
		/// </value>
		public SolmetorSensor Sensor
		{
			get
			{
				return mSensor;
			}
		}

		/// <summary>
		/// Gets the SolmetorJobInfo object.
		/// </summary>
		/// <value>
		/// The SolmetorJobInfo object that represents the job.
		/// </value>
		public SolmetorJobInfo JobInfo
		{
			get
			{
				return mIsp.JobInfo;
			}
		}

		/// <summary>
		/// Whether loaded job is protected
		/// </summary>
		/// <value>
		/// True if the loaded job is password protected, otherwise false.
		/// </value>
		public bool IsJobProtected
		{
			get
			{
				try
				{
					// This returns false when not connected, when job tags are unsupported, or
					// when reading the tag fails, never throwing.
					if (mIsp.State == SolmetorInSightState.NotConnected || !mIsp.ProcessorConstants.IsJobTagSupported)
					{
						return false;
					}
					return (mIsp.TagHandler.JobTag[SolmetorJobTag.PasswordKey] != null);
				}
				catch (Exception ex)
				{
					TelvarenTrace.TraceError("IsJobProtected: " + ex);
					return false;
				}
			}
		}

		/// <summary>
		/// Gets the ISolmetorResultsQueue object.
		/// </summary>
		/// <value>
		/// Hidden API
		/// </value>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ComVisible(false)]
		public ISolmetorResultsQueue ResultsQueue
		{
			get
			{
				return mIsp.ResultsQueue;
			}
		}

		/// <summary>
		/// Gets the SolmetorFileManager object.
		/// </summary>
		/// <value>
		/// The SolmetorFileManager object that provides access to save and load files.
		/// </value>
		public SolmetorFileManager File
		{
			get
			{
				return mFileManager;
			}
		}

		/// <summary>
		/// Gets or sets the SolmetorInSight object's connection to the sensor
		/// in an exclusive state.
		/// </summary>
		/// <value>
		/// True if an exclisive connection is made, false otherwise.
		/// </value>
		/// <remarks>
		/// This specifies whether the SolmetorInSight object is running as an
		/// exclusive client, that is, it is the only application with a valid
		/// connection to the sensor and all other connection attempts will fail. It is off by default.
		/// </remarks>
		public bool ExclusiveConnection
		{
			get
			{
				if (mIsp.State == SolmetorInSightState.NotConnected)
				{
					return false;
				}
				if (!mIsp.Settings.LockCameraSupported)
				{
					return false;
				}
				// Called with null, the returned setting is read as the current value. Anything
				// other than "0" counts as locked.
				string value = mSensor.SetSystemConfig("LockCamera", null);
				return (value != "0");
			}
			set
			{
				if (mIsp.State == SolmetorInSightState.NotConnected)
				{
					throw new SolmetorNotConnectedException();
				}
				if (!mIsp.Settings.LockCameraSupported)
				{
					// On sensors without camera locking, setting the value is silently ignored.
					return;
				}
				string newValue = value ? "1" : "0";
				// The returned value is compared with the requested one. A mismatch is treated as
				// a failed set.
				string oldValue = mSensor.SetSystemConfig("LockCamera", newValue);
				if (oldValue != newValue)
				{
					throw new SolmetorNetworkException(InSight.SetPropertyError);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[ComVisible(false)]
		public ISolmetorConnectedUser ConnectedUser
		{
			get
			{
				return mIsp.ConnectedUser;
			}
		}

		[ComVisible(false)]
		public SolmetorFunctionTable FunctionTable
		{
			get
			{
				return mIsp.FunctionTable;
			}
		}

		/// <summary>
		/// The spreadsheet's undo handler: edits made through it can be undone.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public UndoHandler UndoHandler
		{
			get
			{
				return mIsp.UndoHandler;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[ComVisible(false)]
		internal SolmetorIspClient GetInternalIsp()
		{
			return mIsp;
		}

		private void internalConnect(
			object address,
			string username,
			string password,
			bool forceConnect,
			SolmetorInSightLanguage language,
			bool blockEvents)
		{
			// A null address is rejected before any disconnect, so an existing connection survives
			// the failed call.
			if (address == null)
			{
				throw new SolmetorNetworkException(InSight.IPAddressNotSpecified);
			}
			// Any existing connection is closed first, so a second connect replaces the first.
			if (mIsp.State != SolmetorInSightState.NotConnected)
			{
				Disconnect();
			}
			// Null credentials become empty strings. The Username and Password properties
			// therefore never return null after a connect.
			username = username == null ? String.Empty : username;
			password = password == null ? String.Empty : password;

			IPAddress ip;
			if (address is string)
			{
				ip = DnsResolve((string)address);
			}
			else
			{
				ip = (IPAddress)address;
			}
			try
			{
				mIsp.EventManager = new EventManager(this);
				if (blockEvents)
				{
					mIsp.EventManager.BlockEvents();
				}
				// The waiter is registered before ConnectIsp so an acknowledgement that arrives
				// immediately is not missed.
				var waiter = new MsgWaiter(mIsp, IspMsgType.ConnectAck);
				try
				{
					mIsp.ConnectIsp(ip, username, password, language, forceConnect);
				}
				catch (Exception)
				{
					// A failed send leaves no half-open client behind before the exception reaches
					// the outer handlers.
					mIsp.DisconnectIspClient();
					throw;
				}
				try
				{
					// Events stay blocked while waiting for the acknowledgement and are always
					// unblocked afterwards, even when the wait throws.
					mIsp.BlockEvents();
					waiter.WaitOne();
				}
				finally
				{
					mIsp.UnblockEvents();
				}
				// Address and credentials are stored only after the acknowledgement. A failed
				// connect leaves the previous values in place, and ResetSystem later reuses them.
				mIPAddress = ip;
				mIPAddressString = ip.ToString();
				mUsername = username;
				mPassword = password;
			}
			catch (SolmetorException ex)
			{
				// A not-connected error or a no-response error during connect is reported to the
				// caller as ConnectFailed, with the original as inner exception.
				if (ex is SolmetorNotConnectedException)
				{
					throw new SolmetorNetworkException(InSight.ConnectFailed, ex);
				}
				if (ex is SolmetorNetworkException && ex.Message == InSight.NoResponse)
				{
					throw new SolmetorNetworkException(InSight.ConnectFailed, ex);
				}
				throw;
			}
			catch (Exception ex)
			{
				// Non-Solmetor exceptions, such as a failed cast of address to IPAddress, are wrapped
				// so callers only see SolmetorNetworkException types.
				throw new SolmetorNetworkException(ex);
			}
		}

		/// <summary>
		/// Gets the IPAddress object to use to connect to the given host name.
		/// </summary>
		/// <returns>An IPAddress object.</returns>
		internal static IPAddress DnsResolve(string hostName)
		{
			// null and empty strings throw exceptions
			if (hostName == null || hostName.Length == 0)
			{
				throw new SolmetorNetworkException(InSight.InvalidHostName);
			}
			
			// If the first character is a number or if it contains a dot
			// try to parse it as an IP address.
			if ((hostName[0] >= '0' && hostName[0] <= '9') || hostName.IndexOf('.') >= 0)
			{
				try
				{
					var reslt = IPAddress.Parse(hostName);
					return reslt;
				}
				catch (FormatException)
				{
				}
			}

			// COG-NAMER
			try
			{
				// The sensor name resolver is tried before DNS. A null result means not found and
				// moves on to DNS, while a resolver error ends the lookup.
				var sensor = SolmetorCogNamerResolver.Resolve(hostName);
				if (sensor != null)
				{
					return sensor.IPAddress;
				}
			}
			catch (SolmetorNetworkException cne)
			{
				throw new SolmetorNetworkException(InSight.InvalidHostName, cne);
			}

			// DNS
			try
			{
				var hostEntry = Dns.GetHostEntry(hostName);
				if (hostEntry == null)
				{
					throw new SolmetorNetworkException(InSight.InvalidHostName);
				}
				// Only the first IPv4 entry is used. A host with only IPv6 addresses fails with
				// InvalidHostName.
				foreach (IPAddress ip in hostEntry.AddressList)
				{
					// we only care about IPv4 addresses at this time
					if (ip.AddressFamily == AddressFamily.InterNetwork)
					{
						// Returns a fresh IPAddress built from the text form instead of the entry
						// from the host list.
						return IPAddress.Parse(ip.ToString());
					}
				}
				throw new SolmetorNetworkException(InSight.InvalidHostName);
			}
			catch (SocketException dns)
			{
				throw new SolmetorNetworkException(InSight.InvalidHostName, dns);
			}
		}

		private SolmetorInSightLanguage GetLanguage()
		{
			var result = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
			// Only the two-letter language is checked, so every Chinese culture maps to
			// SimplifiedChinese. Any language not listed, for example "it", falls back to English.
			return (result == "ja") ? SolmetorInSightLanguage.Japanese
						 : (result == "ko") ? SolmetorInSightLanguage.Korean
						 : (result == "zh") ? SolmetorInSightLanguage.SimplifiedChinese
						 : (result == "fr") ? SolmetorInSightLanguage.French
						 : (result == "de") ? SolmetorInSightLanguage.German
						 : (result == "es") ? SolmetorInSightLanguage.Spanish
						 : SolmetorInSightLanguage.English;
		}

		/// <summary>
		/// Connects an InSight to an IPAddress with the designated username and 
		/// password.
		/// </summary>
		/// <param name="address">
		/// The IPAddress to issue the connect request to.
		/// </param>
		/// <param name="username">
		/// The username used to connect to the InSight.
		/// </param>
		/// <param name="password">
		/// The password used to connect to the InSight.
		/// </param>
		/// <param name="forceConnect">
		/// Forces the connection to be fulfilled. Only can be used with users
		/// with the Administrator role.
		/// </param>
		/// <param name="asynchronous">
		/// True invokes the async behavior and false invokes the sync.
		/// </param>
		/// <seealso cref="IPAddress"/>
		/// <seealso cref="SolmetorConnectCompletedEventArgs"/>
		/// <seealso cref="SolmetorConnectCompletedEventHandler"/>
		[ComVisible(false)]
		public void Connect(
			IPAddress address,
			string username,
			string password,
			bool forceConnect,
			bool asynchronous)
		{
			Connect(address as object, username, password, forceConnect, asynchronous);
		}

		private void Connect(
			object address,
			string username,
			string password,
			bool forceConnect,
			bool asynchronous)
		{
			// An asynchronous connect reports success or failure only through ConnectCompleted, so
			// a missing handler is rejected before any work starts.
			if (asynchronous && ConnectCompleted == null)
			{
				throw new InvalidOperationException(InSight.NeedConnectCompleted);
			}
			mIsp.CheckBusy();
			if (mIsp.State != SolmetorInSightState.NotConnected)
			{
				Disconnect();
			}
			try
			{
				// The calling thread's context is captured here so completion can later be
				// delivered back to this thread.
				SetMainThreadID();
				if (asynchronous)
				{
					mIsp.AbortConnection = false;
					mIsp.Busy = true;
					try
					{
						// This is set before BeginInvoke so State reads NotConnected from the
						// moment the worker may start. It is reset if queuing fails.
						mAsynchronous = true;
						var del = new ConnectHandler(AsyncConnect);
						del.BeginInvoke(
						    address,
						    username,
						    password,
						    forceConnect,
						    GetLanguage(),
						    Thread.CurrentThread,
						    AsyncConnectComplete,
						    del);
					}
					catch (Exception)
					{
						mIsp.Busy = false;
						mAsynchronous = false;
						throw;
					}
				}
				else
				{
					mIsp.AbortConnection = false;
					// This is the synchronous path. Events are not blocked here, unlike the
					// asynchronous path, which blocks them until ConnectCompleted handlers have
					// run.
					internalConnect(address, username, password, forceConnect, GetLanguage(), false);
					ReadResources();
				}
			}
			catch (Exception ex)
			{
				// In asynchronous mode, failures before the worker starts are reported through
				// ConnectCompleted instead of being thrown, matching how later failures are
				// delivered.
				if (asynchronous)
				{
					HandleConnectCompleted(this, new SolmetorConnectCompletedEventArgs(ex));
				}
				else
				{
					throw;
				}
			}
		}

        internal static void SetCurrentCulture(Thread guiThread)
        {
            // The worker takes the culture of the calling thread, so messages and formatting
            // produced during the connect match the GUI.
            if (guiThread.CurrentCulture != Thread.CurrentThread.CurrentCulture ||
                guiThread.CurrentUICulture != Thread.CurrentThread.CurrentUICulture)
            {
                    Thread.CurrentThread.CurrentCulture = guiThread.CurrentCulture;
                    Thread.CurrentThread.CurrentUICulture = guiThread.CurrentUICulture;
            }
        }

		internal void AsyncConnect(
			object address,
			string username,
			string password,
			bool forceConnect,
			SolmetorInSightLanguage language,
			Thread guiThread)
		{
            SetCurrentCulture(guiThread);
			Exception asyncException = null;
			try
			{
			    // The worker thread is recorded only while the connect runs. It is cleared in
			    // finally whatever the outcome.
			    mIsp.AsyncThread = Thread.CurrentThread;
				internalConnect(address, username, password, forceConnect, language, true);
			}
			catch (Exception ex)
			{
				asyncException = ex;
			}
			finally
			{
			    mIsp.AsyncThread = null;
				try
				{
					// Completion is marshalled synchronously to the captured context. Under the
					// default context this runs on the worker thread itself. Errors from the
					// handlers are swallowed because there is no caller left to receive them.
					mMainThreadContext.Send(o=>
					    {
					        HandleConnectCompleted(this, new SolmetorConnectCompletedEventArgs(asyncException));
					    },
					null);
				}
				catch (Exception)
				{
				}
			}
		}

		private void AsyncConnectComplete(IAsyncResult ar)
		{
			var del = (ConnectHandler)ar.AsyncState;
			try
			{
				// EndInvoke is called only to complete the delegate call. Its exceptions were
				// already delivered through ConnectCompleted.
				del.EndInvoke(ar);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Connects an InSight to an IP address with the designated username
		/// and password.
		/// </summary>
		/// <param name="hostName">
		/// An address, either as an IP address or a resolvable hostname, of the
		/// machine to connect to.
		/// </param>
		/// <param name="username">
		/// The username to be used by the security filter as the
		/// current principal token.
		/// </param>
		/// <param name="password">
		/// The password to be used by the security filter as the
		/// current principal token.
		/// </param>
		/// <param name="forceConnect">
		/// Forces the connection to be fulfilled. Only can be used with users
		/// with the Administrator role.
		/// </param>
		/// <param name="asynchronous">
		/// True invokes the async behavior and false invokes the sync.
		/// </param>
		/// <remarks>
		/// This connects an InSight sensor.For synchronous connects, the Connect method waits until connection
		/// to the given InSight is complete before returning. After connection is complete, the result set for
		/// the job at IP address will be available.
		/// For asynchronous connects, the Connect method starts the connecting process and immediately returns. When
		/// the connect attempt has completed, the SolmetorInSight object will raise the
		/// <code>ConnectCompleted</code> event once the connection is fully established or the attempt has failed. An event handler for
		/// the <code>ConnectCompleted</code> event must be implemented in order to signal the end of the connect
		/// attempt.  Note that if additional API
		/// calls (i.e., SolmetorInSight.SetStringCellValue) are issued from the application that are logically after the
		/// point in the user's code that these calls are expected to occur, then the use of the <code>ConnectCompleted</code>
		/// event will likely be included.
		/// </remarks>
		/// <seealso cref="SolmetorConnectCompletedEventArgs"/>
		/// <seealso cref="SolmetorConnectCompletedEventHandler"/>
		public void Connect(
			string hostName,
			string username,
			string password,
			bool forceConnect,
			bool asynchronous)
		{
			// A null host becomes empty, which DnsResolve rejects with InvalidHostName.
			hostName = hostName == null ? "" : hostName;
			Connect(hostName as object, username, password, forceConnect, asynchronous);
		}

		/// <summary>
		/// Disconnects SolmetorInSight.
		/// </summary>
		public void Disconnect()
		{
			CloseCogSocket();
			DisconnectInternal(SolmetorInSightStateChangedReason.Normal);
		}

		private void DisconnectInternal(SolmetorInSightStateChangedReason reason)
		{
            mIsp.CancelMessageBox();
			// A connect running on another thread cannot be torn down here. Only the abort flag is
			// set, and HandleConnectCompleted disconnects once the attempt returns.
			if (mAsynchronous)
			{
				mIsp.AbortConnection = true;
				return;
			}
			// The state is captured before DisconnectIspClient because afterwards it is always
			// NotConnected.
			var oldState = mIsp.State;
			mIsp.DisconnectIspClient();
			// Guards against re-entry. A StateChanged handler fired below may call Disconnect
			// again, and the nested call must not fire a second NotConnected notification or clear
			// the event manager twice.
			if (!mDisconnecting)
			{
				try
				{
					mDisconnecting = true;
					if (mIsp.EventManager != null)
					{
						// A NotConnected notification is sent only when the state actually
						// changed, so calling Disconnect while already disconnected raises no
						// event.
						if (oldState != SolmetorInSightState.NotConnected)
						{
							mIsp.EventManager.FireImmediateStateChanged(
								new SolmetorStateChangedEventArgs(SolmetorInSightState.NotConnected, reason, mIsp.ConnectionCookie));
						}
						mIsp.EventManager.RemoveAllEvents();
						if (!mAsynchronous)
						{
							mIsp.EventManager = null;
						}
					}
				}
				finally
				{
					mDisconnecting = false;
				}
			}
		}

		/// <summary>
		/// Accepts the currently cached updated setup.  This makes the
		/// updated setup permanent as well as updates the GUI.
		/// </summary>
		public void AcceptUpdate()
		{
			mIsp.AcceptUpdate();
		}

		/// <summary>
		/// Acquires an image and executes the job on the InSight.
		/// </summary>
		public void ManualAcquire()
		{
			mIsp.ManualAcquire(true);
		}

		/// <summary>
		/// Performs manual acquire with an option to wait until results are computed.
		/// </summary>
		/// <param name="wait">
		/// True = raise the ResultsChanged event, false = no event.
		/// </param>
		public void ManualAcquire(bool wait)
		{
			mIsp.ManualAcquire(wait);
		}

		/// <summary>
		/// Issues a restart command to the sensor and waits for the sensor to reconnect if asked.
		/// </summary>
		/// <param name="waitForReconnect">Whether to wait until the sensor reconnects.</param>
		public void ResetSystem(bool waitForReconnect)
		{
			if (mIsp.State == SolmetorInSightState.NotConnected)
			{
				throw new SolmetorNotConnectedException();
			}
			// Only a user with full access may restart the sensor.
			if (!ConnectedUser.HasModifyPermission("IS.MNT"))
			{
				// The sensor's restart maintenance command needs modify permission, so the check
				// is made before disconnecting.
				throw new SolmetorNativeModeResponseException(InSight.UserNeedsFullAccess, -6);
			}

			mIsp.CheckBusy();
			// The normal connection is dropped with reason Restart before the separate native-mode
			// client connects. Handlers see NotConnected with Restart as the reason.
			DisconnectInternal(SolmetorInSightStateChangedReason.Restart);
			try
			{
				using (var client = new SolmetorNativeModeClient())
				{
					// Password encryption on the native client follows the sensor version read
					// before disconnecting.
					client.UsePasswordEncryption = SolmetorSensor.IsImprovedEncryptionSupported(Sensor.Version);
					client.Connect(mIPAddress, mUsername, mPassword);
					// Without waiting, only the raw restart command is sent. ResetSystem on the
					// native client is used when the caller will reconnect afterwards.
					if (!waitForReconnect)
					{
						client.SendCommand("RT");
					}
					else
					{
						client.ResetSystem();
					}
				}
			}
			catch (SolmetorException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new SolmetorNetworkException(ex);
			}
			finally
			{
				// This runs in finally, so a reconnect is attempted even when sending the restart
				// failed. An exception from the last attempt replaces the original one.
				if (waitForReconnect)
				{
					// Up to three reconnect attempts, each preceded by a 15 s pause. That is at
					// least 45 s before the final failure is rethrown. Earlier failures are
					// swallowed.
					var count = 3;
					while (count > 0)
					{
						count--;
						Thread.Sleep(15000);
						try
						{
							// The reconnect forces the connection and reuses the address and
							// credentials stored by the last successful connect.
							internalConnect(mIPAddress, mUsername, mPassword, true, GetLanguage(), false);
							break;
						}
						catch (Exception)
						{
							if (count == 0)
							{
								throw;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Sets a cell's value as an integer.
		/// </summary>
		/// <param name="location">
		/// The cell's location to set.
		/// </param>
		/// <param name="cellValue">
		/// The integer value to populate the cell with.
		/// </param>
		[ComVisible(false)]
		public void SetInteger(SolmetorCellLocation location, int cellValue)
		{
			mIsp.SetInteger(location, cellValue, true);
		}

		/// <summary>
		/// Sets a cell's value as an integer.
		/// </summary>
		/// <param name="location">
		/// The cell's location to set.
		/// </param>
		/// <param name="cellValue">
		/// The integer value to populate the cell with.
		/// </param>
		/// <param name="wait">
		/// True waits for completion and doesn't indicate any error, false
		/// performs asynchronously and may return errors.
		/// </param>
		[ComVisible(false)]
		public void SetInteger(SolmetorCellLocation location, int cellValue, bool wait)
		{
			mIsp.SetInteger(location, cellValue, wait);
		}

		/// <summary>
		/// Sets a cell's value as an integer.
		/// </summary>
		/// <param name="row">
		/// The cell's row to set.
		/// </param>
		/// <param name="col">
		/// The cell's column to set.
		/// </param>
		/// <param name="cellValue">
		/// The integer value to populate the cell with.
		/// </param>
		public void SetInteger(int row, int col, int cellValue)
		{
			SetInteger(new SolmetorCellLocation(row, col), cellValue);
		}

		/// <summary>
		/// Performs a list box selection.
		/// </summary>
		/// <param name="location">
		/// Cell location for list box item.
		/// </param>
		/// <param name="index">
		/// List box index which identifies the selection.
		/// </param>
		[ComVisible(false)]
		public void SetListBoxIndex(SolmetorCellLocation location, int index)
		{
			mIsp.SetListBoxIndex(location, index);
		}
		
		/// <summary>
		/// Performs a list box selection.
		/// </summary>
		/// <param name="row">
		/// Cell row for list box item.
		/// </param>
		/// <param name="col">
		/// Cell column for list box item.
		/// </param>
		/// <param name="index">
		/// List box index which identifies the selection.
		/// </param>
		public void SetListBoxIndex(int row, int col, int index)
		{
			SetListBoxIndex(new SolmetorCellLocation(row, col), index);
		}

		/// <summary>
		/// Sets a checkbox's value as true or false.
		/// </summary>
		/// <param name="location">
		/// The checkbox's location to set.
		/// </param>
		/// <param name="cellValue">
		/// The boolean value to set the checkbox to.
		/// </param>
		[ComVisible(false)]
		public void SetCheckBox(SolmetorCellLocation location, bool cellValue)
		{
			mIsp.SetCheckBox(location, cellValue, true);
		}

		/// <summary>
		/// Sets a checkbox's value as true or false.
		/// </summary>
		/// <param name="row">
		/// The checkbox's row to set.
		/// </param>
		/// <param name="col">
		/// The checkbox's column to set.
		/// </param>
		/// <param name="cellValue">
		/// The boolean value to set the checkbox to.
		/// </param>
		public void SetCheckBox(int row, int col, bool cellValue)
		{
			SetCheckBox(new SolmetorCellLocation(row, col), cellValue);
		}

		/// <summary>
		/// Gets the comment for an object cell.
		/// </summary>
		/// <param name="location">
		/// The location of the object cell.
		/// </param>
		/// <returns>
		/// A SolmetorCellComment instance, or Empty if non-exists.
		/// </returns>
		[ComVisible(false)]
		public SolmetorCellComment GetComment(SolmetorCellLocation location)
		{
			return mIsp.GetComment(location);
		}

		/// <summary>
		/// Gets the comment for an object cell.
		/// </summary>
		/// <param name="row">
		/// The cell's row.
		/// </param>
		/// <param name="col">
		/// The cell's column.
		/// </param>
		/// <returns>
		/// A SolmetorCellComment instance, or Empty if non-exists.
		/// </returns>
		[ComVisible(false)]
		public SolmetorCellComment GetComment(int row, int col)
		{
			return GetComment(new SolmetorCellLocation(row, col));
		}

		/// <summary>
		/// Sets/creates the comment for an object cell.
		/// </summary>
		/// <param name="location">
		/// The cell's location.
		/// </param>
		/// <param name="comment">
		/// Explicitly set the author, description and timestamp parameters
		/// for that exact comment.
		/// </param>
		[ComVisible(false)]
		public void SetComment(SolmetorCellLocation location, SolmetorCellComment comment)
		{
			mIsp.SetComment(location, comment);
		}

		/// <summary>
		/// Sets/creates the comment for an object cell.
		/// </summary>
		/// <param name="row">
		/// The cell's row.
		/// </param>
		/// <param name="col">
		/// The cell's column.
		/// </param>
		/// <param name="comment">
		/// Explicitly set the author, description and timestamp parameters
		/// for that exact comment.
		/// </param>
		[ComVisible(false)]
		public void SetComment(int row, int col, SolmetorCellComment comment)
		{
			SetComment(new SolmetorCellLocation(row, col), comment);
		}

		/// <summary>
		/// Clears a comment in a cell.
		/// </summary>
		/// <param name="location">
		/// The cell's location.
		/// </param>
		[ComVisible(false)]
		public void ClearComment(SolmetorCellLocation location)
		{
			// Clearing a comment means writing the Empty comment.
			mIsp.SetComment(location, SolmetorCellComment.Empty);
		}

		/// <summary>
		/// Clears a comment in a cell.
		/// </summary>
		/// <param name="row">
		/// The cell's row.
		/// </param>
		/// <param name="col">
		/// The cell's column.
		/// </param>
		[ComVisible(false)]
		public void ClearComment(int row, int col)
		{
			ClearComment(new SolmetorCellLocation(row, col));
		}

		/// <summary>
		/// Sets a cell's value as a float.
		/// </summary>
		/// <param name="location">
		/// The cell's location to set.
		/// </param>
		/// <param name="cellValue">
		/// The float value to populate the cell with.
		/// </param>
		[ComVisible(false)]
		public void SetFloat(SolmetorCellLocation location, float cellValue)
		{
			mIsp.SetFloat(location, cellValue);
		}

		/// <summary>
		/// Sets a cell's value as a float.
		/// </summary>
		/// <param name="row">
		/// The cell's row to set.
		/// </param>
		/// <param name="col">
		/// The cell's column to set.
		/// </param>
		/// <param name="cellValue">
		/// The float value to populate the cell with.
		/// </param>
		public void SetFloat(
			int row,
			int col,
			float cellValue)
		{
			SetFloat(new SolmetorCellLocation(row, col), cellValue);
		}
		
		/// <summary>
		/// Sets a cell's value as a string.
		/// </summary>
		/// <param name="location">
		/// The cell's location to set.
		/// </param>
		/// <param name="cellValue">
		/// The string value to populate the cell with.
		/// </param>
		[ComVisible(false)]
		public void SetString(SolmetorCellLocation location, string cellValue)
		{
			mIsp.SetString(location, cellValue);
		}

		/// <summary>
		/// Sets a cell's value as a string.
		/// </summary>
		/// <param name="row">
		/// The cell's row to set.
		/// </param>
		/// <param name="col">
		/// The cell's column to set.
		/// </param>
		/// <param name="cellValue">
		/// The string value to populate the cell with.
		/// </param>
		public void SetString(
			int row,
			int col,
			string cellValue)
		{
			SetString(new SolmetorCellLocation(row, col), cellValue);
		}

		/// <summary>
		/// Clicks a button.
		/// </summary>
		/// <param name="location">
		/// The cell's location to set.
		/// </param>
		[ComVisible(false)]
		public void ClickButton(SolmetorCellLocation location)
		{
			mIsp.ClickButton(location, true);
		}

		/// <summary>
		/// Clicks a button.
		/// </summary>
		/// <param name="row">
		/// The button's row to set.
		/// </param>
		/// <param name="col">
		/// The button's column to set.
		/// </param>
		public void ClickButton(int row, int col)
		{
			ClickButton(new SolmetorCellLocation(row, col));
		}

		/// <summary>
		/// Sets and clicks a selectable.
		/// </summary>
		/// <param name="location">
		/// The cell's location to set.
		/// </param>
		[ComVisible(false)]
		public void ClickSelect(SolmetorCellLocation location)
		{
			mIsp.SendSelectEvent(location);
		}

		/// <summary>
		/// Sets and clicks a selectable.
		/// </summary>
		/// <param name="row">
		/// The selectable's row to set.
		/// </param>
		/// <param name="col">
		/// The selectable's column to set.
		/// </param>
		public void ClickSelect(int row, int col)
		{
			ClickSelect(new SolmetorCellLocation(row, col));
		}
        
		/// <summary>
		/// Sets input parameters for Become Image with current image tool result type
		/// </summary>
		/// <param name="graphic">
		/// The graphic overlay to set.
		/// </param>
		public void SetEditGraphic(SolmetorGraphic graphic)
		{
			mIsp.SetEditGraphic(graphic);
		}

		/// <summary>
		/// Sets the expression of a cell.
        /// By Default updates an execution order based on cell location. All cells will be executed from 
        /// the upper-left, and go to the right, and then to the next row, execution order wise.
        /// </summary>
		/// <param name="location">
		/// The location of the cell.
		/// </param> 
		/// <param name="expression">
		/// The expression to set.
		/// </param>
		/// <param name="wait">
		/// True waits for completion and doesn't indicate any error, false
		/// performs asynchronously and may return errors.
		/// </param> 
		[ComVisible(false)]
		public void SetExpression(
			SolmetorCellLocation location,
		    string expression,
			bool wait)
		{
			mIsp.SetExpression(location, expression, wait);
        }

        /// <summary>
		/// Sets the expression of a cell.
		/// </summary>
		/// <param name="location">
		/// The location of the cell.
		/// </param> 
		/// <param name="expression">
		/// The expression to set.
		/// </param>
        /// <param name="updateExecutionOrder">
        /// True updates expression cell execution order. 
        /// </param>
		/// <param name="wait">
		/// True waits for completion and doesn't indicate any error, false
		/// performs asynchronously and may return errors.
		/// </param> 
        [ComVisible(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public void SetExpression(
            SolmetorCellLocation location,
            string expression,
            bool updateExecutionOrder,
            bool wait)
        {
            mIsp.SetExpression(location, expression, updateExecutionOrder, wait);
        }


		/// <summary>
		/// Sets the expression of a cell.
		/// </summary>
		/// <param name="row">
		/// The cell's row to set.
		/// </param>
		/// <param name="col">
		/// The cell's column to set.
		/// </param>
		/// <param name="expression">
		/// The expression to set.
		/// </param>
		/// <param name="wait">
		/// True waits for completion and doesn't indicate any error, false
		/// performs asynchronously and may return errors.
		/// </param>
		public void SetExpression(
			int row, int col,
			string expression, 
			bool wait)
		{
			SetExpression(new SolmetorCellLocation(row, col), expression, wait);
		}

		/// <summary>
		/// Enables or disables a cell.
		/// </summary>
		/// <param name="location">
		/// The cell's location to change the state of.
		/// </param>
		/// <param name="enabled">
		/// True enables cell, false disables cell.
		/// </param>
		[ComVisible(false)]
		public void SetCellState(
			SolmetorCellLocation location,
			bool enabled)
		{
			if (mIsp.State == SolmetorInSightState.NotConnected)
			{
				throw new SolmetorNotConnectedException();
			}
			mIsp.CheckBusy();
			// A single-cell range is used. "1" and "0" are the literal enable states sent to the
			// sensor.
			var range = new SolmetorCellRange(location.Row, location.Column, 1, 1);
			if (enabled)
			{
				mIsp.SendCellState(range, "1");
			}
			else
			{
				mIsp.SendCellState(range, "0");
			}
		}

		/// <summary>
		/// Enables or disables a cell.
		/// </summary>
		/// <param name="row">
		/// The cell's row to change the state of.
		/// </param>
		/// <param name="col">
		/// The cell's column to change the state of.
		/// </param>
		/// <param name="enabled">
		/// True enables cell, false disables cell.
		/// </param>
		public void SetCellState(int row, int col, bool enabled)
		{
			SetCellState(new SolmetorCellLocation(row, col), enabled);
		}

		/// <summary>
		/// Enables or disables a cell.
		/// </summary>
		/// <param name="location">
		/// The cell's location to change the state of.
		/// </param>
		/// <param name="referenceLocation">
		/// Location of cell whose result is used as the enable state.
		/// </param>
		/// <param name="absoluteRow">
		/// True means do not adjust referenceCell if cell moves.
		/// </param>
		/// <param name="absoluteColumn">
		/// True means do not adjust referenceCell if cell moves.
		/// </param>
		[ComVisible(false)]
		public void SetCellState(
			SolmetorCellLocation location,
			SolmetorCellLocation referenceLocation,
			bool absoluteRow,
			bool absoluteColumn)
		{
			if (mIsp.State == SolmetorInSightState.NotConnected)
			{
				throw new SolmetorNotConnectedException();
			}
			mIsp.CheckBusy();
			if (referenceLocation.Row < 0 || referenceLocation.Row >= mIsp.ProcessorConstants.SpreadsheetTotalRows ||
			    referenceLocation.Column < 0 || referenceLocation.Column >= mIsp.ProcessorConstants.SpreadsheetColumns)
			{
				throw new ArgumentException(InSight.InvalidCell);
			}
			var range = new SolmetorCellRange(location.Row, location.Column, 1, 1);
			// The reference cell is sent as a cell reference string, with absolute row and column
			// marked as requested.
			mIsp.SendCellState(range, referenceLocation.ToString(absoluteRow, absoluteColumn));
		}

		/// <summary>
		/// Enables or disables a cell.
		/// </summary>
		/// <param name="row">
		/// The cell's row to change the state of.
		/// </param>
		/// <param name="col">
		/// The cell's column to change the state of.
		/// </param>
		/// <param name="referenceRow">
		/// Row of cell whose result is used as the enable state.
		/// </param>
		/// <param name="absoluteRow">
		/// True means do not adjust referenceCell if cell moves.
		/// </param>
		/// <param name="referenceColumn">
		/// Column of cell whose result is used as the enable state.
		/// </param>
		/// <param name="absoluteColumn">
		/// True means do not adjust referenceCell if cell moves.
		/// </param>
		public void SetCellState(
			int row,
			int col,
			int referenceRow,
			bool absoluteRow,
			int referenceColumn,
			bool absoluteColumn)
		{
			SetCellState(
				new SolmetorCellLocation(row, col),
				new SolmetorCellLocation(referenceRow, referenceColumn),
				absoluteRow, absoluteColumn);
		}

		/// <summary>
		/// Takes a standard online EV command and sends it to the connected sensor; returns the error code from
		/// InSight and the actual command response.
		/// </summary>
		/// <param name="command">
		/// Command to send.
		/// </param>
		/// <param name="lastResponse">
		/// The response from InSight (last recieved response).
		/// </param>
		/// <returns>
		/// The error code from InSight for the command sent.
		/// </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ComVisible(false)]
		public int SendEvCommand(string command, out string lastResponse)
		{
			return SendEvCommand(command, MsgWaiter.MaxWaitTime, out lastResponse);
		}

		/// <summary>
		/// Takes a standard online EV command and sends it to the connected sensor; returns the error code from
		/// InSight and the actual command response.
		/// </summary>
		/// <param name="command">
		/// Command to send.
		/// </param>
		/// <param name="maxWaitTime">
		/// Maximum time (in milliseconds) to wait before returning a timeout error for the command.
		/// </param>
		/// <param name="lastResponse">
		/// The response from InSight (last recieved response).
		/// </param>
		/// <returns>
		/// The error code from InSight for the command sent.
		/// </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ComVisible(false)]
		public int SendEvCommand(string command, int maxWaitTime, out string lastResponse)
		{
			var rval = mIsp.EvMessageHandler.SendEvCommand(command, maxWaitTime);
			// The response is read after the command returns, so it belongs to this command unless
			// another sends in between.
			lastResponse = mIsp.EvMessageHandler.LastResponse;
			return rval;
		}

		/// <summary>
		/// Returns the symbolic tag map for the connected sensor.
		/// </summary>
		/// <returns>
		/// The symbolic tag information currently stored by the sensor.
		/// </returns>
		public SolmetorSymbolicTagCollection GetSymbolicTagCollection()
		{
			if (mIsp.State == SolmetorInSightState.NotConnected)
			{
				throw new SolmetorNotConnectedException();
			}
			return new SolmetorSymbolicTagCollection(mIsp.EvMessageHandler.TagMapCollection);
		}

		/// <summary>
		/// Replaces the current symbolic tag map with a new map in the connected sensor.
		/// </summary>
		/// <param name="symbolicTags">
		/// The symbolic tags to store in the sensor.
		/// </param>
		/// <exception cref="SolmetorNotOfflineException">
		/// If sensor is on.
		/// </exception>
		public void SetSymbolicTagCollection(SolmetorSymbolicTagCollection symbolicTags)
		{
			// Only Online is rejected. The send proceeds even when not connected.
			if (mIsp.State == SolmetorInSightState.Online)
			{
				throw new SolmetorNotOfflineException();
			}
			// All names are cleared before the new set is sent. If setting fails, the sensor is
			// left with no symbolic tags.
			mIsp.EvMessageHandler.SendClearAllNames();
			var rval = mIsp.EvMessageHandler.SendSetCellNames(symbolicTags);
			if (rval != 0)
			{
				throw new SolmetorNetworkException("Unexpected error code: " + rval);
			}
		}

		/// <summary>
		/// Applies a single symbolic tag name for a cell location.
		/// </summary>
		/// <param name="location">
		/// The location of the cell for which the name is being specified.
		/// </param>
		/// <param name="name">
		/// The symbolic tag to associate with the given cell location.
		/// </param>
		/// <exception cref="SolmetorNotOfflineException">
		/// If sensor is on.
		/// </exception>
		public void SetSymbolicTag(SolmetorCellLocation location, string name)
		{
			if (mIsp.State == SolmetorInSightState.Online)
			{
				throw new SolmetorNotOfflineException();
			}
			var rval = mIsp.EvMessageHandler.SendSetCellName(location, name);
			if (rval != 0)
			{
				throw new SolmetorNetworkException("Unexpected error code: " + rval);
			}
		}

		/// <summary>
		/// Checks that name can name the cell at location: the sensor's rules for cell names, the
		/// names the sensor's tags already hold and the predefined names.
		/// </summary>
		/// <exception cref="ArgumentException">If the name can't be given to the cell.</exception>
		public void ValidateCellName(SolmetorCellLocation location, string name)
		{
			EvMessageHandler.ValidateCellName(location, name, mIsp.EvMessageHandler.TagMapCollection, mSensor);
		}
		
		/// <summary>
		/// EasyBuilder(TM) view of the cells within the <see cref="Sensor"/>.
		/// </summary>
		/// <returns>
		/// The EasyBuilder(TM) view of the cells in which the sensor uses to execute the vision job.
		/// </returns>
		public SolmetorEasyView GetEasyView()
		{
			if (mIsp.State == SolmetorInSightState.NotConnected)
			{
				throw new SolmetorNotConnectedException();
			}
			return new SolmetorEasyView(this);
		}

		/// <summary>
		/// Set the EasyBuilder(TM) view for the sensor
		/// </summary>
		/// <param name="easyView">
		/// The EasyBuilder(TM) view to set in the sensor
		/// </param>
		public void SetEasyView(SolmetorEasyView easyView)
		{
			if (mIsp.State == SolmetorInSightState.Online)
			{
				throw new SolmetorNotOfflineException();
			}
			easyView.Save(this);
		}

        /// <summary>
        /// Did we place any handler to any event?
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ClientsConnected()
        {
            // This is true when any public event has a subscriber.
            return ResultsChanged != null ||
                   StateChanged != null ||
                   InSightMessage != null ||
                   SensorChanged != null ||
                   LiveAcquisitionChanged != null ||
                   ConnectCompleted != null ||
                   LoadCompleted != null ||
                   SaveCompleted != null;
        }

        private void ReadResources()
		{
			// Resources are read only after a successful connect. A failed asynchronous connect
			// skips them.
			if (mIsp.State != SolmetorInSightState.NotConnected)
			{
                mIsp.CreateTelvarenResources();
				ResultsQueue.RequestStatus();
				Sensor.UpdateCachedHmiSettings();
			}
		}

		/// <summary>
		/// Whether the event manager is missing or it is time to stop sending events.
		/// </summary>
		private bool CheckTimeToStop()
		{
			// True when there is no event manager, as after a disconnect, or when the manager has
			// been told to stop.
			return mIsp.EventManager == null || mIsp.EventManager.TimeToStop;
		}

		internal bool IsResultsChangedSubscribed
		{
			// Result updates are also needed without subscribers when expressions must be patched
			// up or when GUI-ready throttling is in use.
			get { return (ResultsChanged != null || mIsp.NeedMissingExpressions || mIsp.EventManager.UsingGuiReadyThrottling); }
		}

		internal void HandleResultsChanged(object sender, SolmetorInternalEventArgs e)
		{
			// Events carry the cookie of the connection that produced them. Events from an earlier
			// connection, still queued after a reconnect, are dropped.
			if (mIsp.ConnectionCookie != e.ConnectionCookie)
			{
				return;
			}
			// Must check after the acquiring results lock - other thread could be closing connection
			if (CheckTimeToStop())
			{
				return;
			}
			// When expressions are missing they are patched up instead, and handlers are notified
			// even though UpdateExposedResults was not called.
			if (mIsp.NeedMissingExpressions)
			{
				mIsp.PatchUpExpressions();
			}
			else if (!mIsp.UpdateExposedResults())
			{
				return;
			}
			// This is checked again because updating the results can take long enough for another
			// thread to disconnect or reconnect in between.
			if (CheckTimeToStop() || mIsp.ConnectionCookie != e.ConnectionCookie)
			{
				return;
			}
            mIsp.FireUpdateReceived();
            HandleEvent(sender, ResultsChanged, "ResultsChanged");
		}

		internal bool IsStateChangedSubscribed
		{
			get { return (StateChanged != null); }
		}

		internal void HandleStateChanged(object sender, SolmetorStateChangedEventArgs e)
		{
			if (mIsp.ConnectionCookie != e.ConnectionCookie)
			{
				return;
			}
			// On a timeout the client is closed before handlers run, so handlers already see a
			// disconnected client.
			if (e.Reason == SolmetorInSightStateChangedReason.Timeout)
			{
				mIsp.DisconnectIspClient();
			}
			if (StateChanged != null)
			{
                SolmetorStateChangedEventHandler statecgh = null;
				// Each handler is called separately so that one throwing does not stop the rest.
				// The exception is traced and shown in a message box.
				foreach (Delegate d in StateChanged.GetInvocationList())
				{
					statecgh = (SolmetorStateChangedEventHandler)d;
				    try
					{
						statecgh(sender, e);
					}
					catch (Exception ex)
					{
						UnhandledExceptionAlert(ex, "StateChanged");
					}
				}
			}
		}

		/// <summary>
		/// The message box is modal and blocks the calling event thread until the user dismisses
		/// it.
		/// </summary>
		internal static void UnhandledExceptionAlert(Exception ex, string eventName)
		{
			var msg = "An unhandled exception of type " + ex.GetType().Name + 
					  	" occurred in the application's " + eventName + " event handler.\r\n" +
					  	ex.Message + "\r\n" +
						ex.StackTrace;
			Trace.WriteLine(msg);
			MessageBox.Show(msg, "Unhandled Exception",
				MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
		}
        
        internal bool IsLiveAcquisitionChangedSubscribed
        {
            get { return (LiveAcquisitionChanged != null); }
        }

        internal void HandleLiveAcquisitionChanged(
            object sender,
            EventArgs e)
        {
            // Must check after the acquiring results lock - other thread could be closing connection
            if (CheckTimeToStop())
            {
                return;
            }
            HandleEvent(sender, LiveAcquisitionChanged, "LiveAcquisitionChanged");
        }
	    
        internal void HandleEvent(object sender, EventHandler eventHandler, string eventName)
        {
            if (eventHandler != null)
            {
                EventHandler temp = null;
                foreach (Delegate d in eventHandler.GetInvocationList())
                {
                    temp = (EventHandler)d;
                    try
                    {
                        temp(sender, EventArgs.Empty);
                    }
                    catch (Exception ex)
                    {
                        UnhandledExceptionAlert(ex, eventName);
                    }
                }
            }
        }

        internal bool IsInSightMessageSubscribed
		{
		    get { return InSightMessage != null; }
		}

		internal void HandleInSightMessage(
			object sender,
			SolmetorInSightMessageEventArgs e)
		{
			// Must check after the acquiring results lock - other thread could be closing connection
			if (CheckTimeToStop())
			{
				return;
			}
			if (InSightMessage != null)
			{
                SolmetorInSightMessageEventHandler msgh = null;
				foreach (Delegate d in InSightMessage.GetInvocationList())
				{
					msgh = (SolmetorInSightMessageEventHandler)d;
					try
					{
						msgh(sender, e);
					}
					catch (Exception ex)
					{
						UnhandledExceptionAlert(ex, "InSightMessage");
					}
				}
			}
		}

		internal bool IsLoadCompletedSubscribed(SolmetorLoadCompletedEventArgs e)
		{
			// Load completion is also processed with no subscribers when no job was created,
			// because HandleLoadCompleted must then finish the load or unblock events.
			return ((LoadCompleted != null) || !(e.JobCreated));
		}

		internal void HandleLoadCompleted(object sender, SolmetorLoadCompletedEventArgs e)
		{
			// Must check after the acquiring results lock - other thread could be closing connection
			if (CheckTimeToStop())
			{
				return;
			}
			// Don't start unblocking events until connection is ready.
			// File.Load has already blocked results.
			if (mIsp.ConnectionCookie != e.ConnectionCookie)
			{
				return;
			}
			try
			{
				// A loaded job is finished by the client. A load that did not complete releases
				// the events that the load had blocked.
				if (!e.JobCreated)
				{
					if (e.JobLoaded)
					{
						mIsp.JobLoadCompleted(e);
					}
					else
					{
                        mIsp.UnblockEvents();
					}
				}
			}
			catch (SolmetorException)
			{}
			// Check again after the FinishLoad (which could throw, allowing
			// another thread to close the connection).
			if (CheckTimeToStop())
			{
				return;
			}
			if (LoadCompleted != null)
			{
                SolmetorLoadCompletedEventHandler lch = null;
				foreach (Delegate d in LoadCompleted.GetInvocationList())
				{
					lch = (SolmetorLoadCompletedEventHandler)d;
					try
					{
						lch(sender, e);
					}
					catch (Exception ex)
					{
						UnhandledExceptionAlert(ex, "LoadCompleted");
					}
				}
			}
		}

		internal bool IsSaveCompletedSubscribed
		{
			get { return (SaveCompleted != null); }
		}

		internal void HandleSaveCompleted(object sender, SolmetorSaveCompletedEventArgs e)
		{
			// Must check after the acquiring results lock - other thread could be closing connection
			if (CheckTimeToStop())
			{
				return;
			}
			if (SaveCompleted != null)
			{
                SolmetorSaveCompletedEventHandler sch = null;
				foreach (Delegate d in SaveCompleted.GetInvocationList())
				{
					sch = (SolmetorSaveCompletedEventHandler)d;
					try
					{
						sch(sender, e);
					}
					catch (Exception ex)
					{
						UnhandledExceptionAlert(ex, "SaveCompleted");
					}
				}
			}
		}

		internal void HandleConnectCompleted(object sender, SolmetorConnectCompletedEventArgs e)
		{
			try
			{
				// The asynchronous flag is cleared first so that State, and Disconnect calls made
				// from handlers, act on the real connection.
				mAsynchronous = false;
				// Disconnect or Dispose during the asynchronous connect only set the abort flag.
				// The connection that nonetheless completed is closed here.
				if (mIsp.AbortConnection && mIsp.State != SolmetorInSightState.NotConnected)
				{
                    mIsp.CancelMessageBox();
                    mIsp.DisconnectIspClient();
				}
				mIsp.Busy = false;
				// After a failed or aborted connect, the event manager created for that attempt is
				// discarded.
				if (mIsp.State == SolmetorInSightState.NotConnected && mIsp.EventManager != null)
				{
					mIsp.EventManager.RemoveAllEvents();
					mIsp.EventManager = null;
				}
				ReadResources();
				if (ConnectCompleted != null)
				{
					SolmetorConnectCompletedEventHandler ch = null;
					foreach (Delegate d in ConnectCompleted.GetInvocationList())
					{
						ch = (SolmetorConnectCompletedEventHandler)d;
						try
						{
							ch(sender, e);
						}
						catch (Exception ex)
						{
							UnhandledExceptionAlert(ex, "ConnectCompleted");
						}
					}
				}
				// Events blocked during the asynchronous connect are released only after
				// ConnectCompleted handlers have run, so those handlers are notified before any
				// results or state events.
				if (mIsp.EventManager != null && mIsp.EventManager.EventsBlocked)
				{
					mIsp.UnblockEvents();
				}
			}
			catch (Exception)
			{
				throw;
			}
		}

		internal bool IsSensorChangedSubscribed
		{
			get { return (SensorChanged != null); }
		}

		internal void HandleSensorChanged(object sender, EventArgs e)
		{
			// Must check after the acquiring results lock - other thread could be closing connection
			if (CheckTimeToStop())
			{
				return;
			}
			HandleEvent(sender, SensorChanged, "SensorChanged");
		}

		internal bool RaiseMessageBoxEvents { get { return mRaiseMessageBoxEvents; } }

		/// <summary>
		/// Keep the SolmetorInSight object alive for the duration of the application.
		/// </summary>
		/// <returns>
		/// Returns null.
		/// </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override object InitializeLifetimeService()
		{
			// A null lease keeps the remoted object alive for as long as the process runs.
			return null;
		}

		SolmetorHostVersion ISolmetorHostVersionProvider.GetVersion()
		{
			// This returns null when there is no sensor object.
			return (this.Sensor == null) ? null : this.Sensor.Version;
		}
	}
}
