/*
 * Changes a sensor's network settings on a worker thread and reports the outcome. It takes one of
 * three paths: an admin password reset; a direct SetNetwork command for devices that support it;
 * or a reboot-time sequence that waits for the device's IP request packet, answers it with a
 * configure packet and then checks the result over native mode. Callers choose the job with a
 * Begin method and then call Start, which creates the discovery listener and launches ThreadProc.
 * Discovery callbacks on another thread pass packets to the worker through two manual-reset events
 * and volatile fields. Errors pile up as flags, and any critical one makes Aborted true so later
 * steps stop; ThreadProc's finally block always reports the result through the completion
 * notifier.
 */
using System;
using System.Xml;
using System.Net;
using System.Threading;
using System.Diagnostics;
using System.Net.Sockets;
using System.Globalization;
using Cognex.InSight;
using Cognex.InSight.Sensor;
using Cognex.InSight.Net;
using Cognex.InSight.NativeMode;
using Cognex.InSight.Internal;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Net;
using Cognex.Telvaren.Net.Implementation;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.InSight {
	internal class TelvarenInSightNamerConfigurator : ITelvarenSystemChangeEthernetSettingsService, ITelvarenSystemResetToDefaultService, ITelvarenSystemAdminPasswordResetService,
		ITelvarenAsyncMethod {

		/// <summary>
		/// Parsed from the constructor's address string; its Host is resolved on the worker thread,
		/// and its macid, hostname and reset parameters are read in the constructor.
		/// </summary>
		readonly TelvarenUrl _address;

		// Detection
		private TelvarenInSightSystemDiscovery _disco;
		/// <summary>
		/// Target settings from BeginChange, or null for the reset and password jobs; ThreadProc
		/// fills a null value from the resolved device's current settings when the device is found.
		/// </summary>
		private TelvarenEthernetSettings _newSettings;

		// Completed Event(s)
		private TelvarenEventNotifier _completedNotifier;

		/// <summary>
		/// Info level gates the Log calls; because Log checks TraceInfo itself, error lines from
		/// SetError also appear only at Info or higher.
		/// </summary>
		private readonly static TraceSwitch mLogging = new TraceSwitch("CCMLog", "Enables In-Sight Connection Manager Logging");

		/// <summary>
		/// Each member is a separate bit, so SetError can OR several failures into mResult; Ok is
		/// zero and means no bit has been set.
		/// </summary>
		[Flags]
		public enum Results : int {
			Ok = 0,
			AutoRestartError = 1,
			TimeoutError = 2,
			IOError = 4,
			Failed = 8,
			OnlineError = 16,
			ErrorGoingOffline = 32,
			InvalidAccountError = 64,
			ConnectionError = 128,
			VerificationFailed = 256,
			OnlineAborted = 512,
			Aborted = 1024,
		};

		/// <summary>
		/// Completed shares the value of NetworkConfigSucceeded (16), so SendingPasswordReset,
		/// declared after it, gets 17.
		/// </summary>
		public enum States : int {
			Initializing,
			WaitingToConfigure,
			WaitingForOtherInSight,
			WaitingForRestart,
			SendingIPConfig,
			WaitingForHello,
			NamerConfigSuccessful,
			WaitingForOtherInSight2,
			ConnectingToInSight,
			GoingOffline,
			SendingSetNetConfig,
			SendingSoftReset,
			WaitingForHello2,
			ConnectingToNativeMode,
			GoingOnline,
			SendingGetNetwork,
			NetworkConfigSucceeded,
			Completed = NetworkConfigSucceeded,
			SendingPasswordReset,
		};

		/// <summary>
		/// Indexed by bit position within Results: entry 0 matches bit value 1 and entry 10 matches
		/// Aborted (1024); StateString picks the entry for the lowest set bit.
		/// </summary>
		private static readonly string[] ErrorStrings = new[] {
			Strings.StepFinish_Status_ManualRebootRequest,
			Strings.StepFinish_Status_RebootError,
			Strings.StepFinish_Status_IOError,
			Strings.StepFinish_Status_ConfigFailed,
			Strings.StepFinish_Status_OnlineError,
			Strings.StepFinish_Status_GoingOfflineError,
			Strings.StepFinish_Status_InvalidAccountError,
			Strings.StepFinish_Status_CouldNotConnect,
			Strings.StepFinish_Status_VerifyError,
			Strings.StepFinish_Status_OnlineAbortedError,
			Strings.StepFinish_Status_AbortError,
		};

		/// <summary>
		/// Set once by HandleIPRequest when the first IP request for the target MAC arrives, and by
		/// Abort to wake a waiting worker.
		/// </summary>
		private readonly ManualResetEvent mIPRequestEvent = new ManualResetEvent(false);
		/// <summary>
		/// Set by HelloMessageNotify or Abort; WaitForHello resets it before each wait, so a hello
		/// from an earlier wait is not counted.
		/// </summary>
		private readonly ManualResetEvent mHelloEvent = new ManualResetEvent(false);
		/// <summary>
		/// Handed to the password reset call as its abort signal; Abort sets it only when the
		/// password job is running.
		/// </summary>
		private readonly ManualResetEvent mAbortAdminPasswordReset = new ManualResetEvent(false);
		/// <summary>
		/// Together with mWaitingForHello, this limits HelloMessageNotify to accepting one hello
		/// per wait, and only while WaitForHello is running.
		/// </summary>
		private volatile bool mHelloReceived;
		private volatile bool mWaitingForHello;
		/// <summary>
		/// Host reported by the most recent accepted hello; RunIPConfig checks it, and native-mode
		/// connections go to its IPAddress.
		/// </summary>
		private volatile SolmetorHostSensor mNewHost;
		/// <summary>
		/// First IP request packet from the target device; later requests are ignored, and
		/// configure packets are sent back to this host.
		/// </summary>
		private volatile SolmetorHostSensor mIPRequest;
		/// <summary>
		/// OR of every error recorded so far; only SetError and the ConnectionError path in
		/// ThreadProc write it.
		/// </summary>
		private volatile Results mResult;
		/// <summary>
		/// Sticky: SetError ORs the flag in and nothing clears it, so after the first critical
		/// error Aborted stays true.
		/// </summary>
		private volatile bool mCriticalError;
		private volatile String mErrorString;
		private volatile States mState;
		/// <summary>
		/// Records whether CheckOnline found the sensor online, so RestoreOnline knows whether to
		/// put it back online.
		/// </summary>
		private bool mWasOnline;
		/// <summary>
		/// False by default, so an online sensor stops the sequence with OnlineError unless the
		/// caller allows taking it offline.
		/// </summary>
		private bool mOfflineOK;
		/// <summary>
		/// Host name actually sent: the configured name, or else the hostname URL parameter.
		/// </summary>
		private volatile String mNewName;
		private SensorConfig mConfig;
		private readonly string mUserName;
		private readonly string mPassword;
		private readonly string mMacId;
		private readonly string mResetToFactoryHostnameId;
		/// <summary>
		/// True when the caller asks for a reset or the address carries a reset parameter. It skips
		/// the SetNetwork path, skips the name and IP checks after the hello, and makes native mode
		/// log on as admin with an empty password.
		/// </summary>
		private readonly bool mReset;
		private bool mResetPassword;
		private SolmetorNativeModeClient mNativeMode;
		/// <summary>
		/// Percentage from 0 to 100, read by GetProgress; ThreadProc always leaves it at 100.
		/// </summary>
		private int mProgress;
		private Thread mThread;
		private bool mCancel;
		private Exception mUnhandledException;
		private bool _disposed;

		/// <summary>
		/// Only parses and stores inputs; no network activity happens until Start is called.
		/// </summary>
		public TelvarenInSightNamerConfigurator(string address, string username, string password, bool resetSettings) {
			_address = new TelvarenUrl(address);
			if (_address.Parameters.ContainsKey("macid")) {
				mMacId = _address.Parameters["macid"];
			}
			if (_address.Parameters.ContainsKey("hostname")) {
				mResetToFactoryHostnameId = _address.Parameters["hostname"];
			}

			mUserName = username;
			mPassword = password;
			// The reset parameter counts whenever it is present, whatever value it has.
			mReset = (resetSettings || _address.Parameters.ContainsKey("reset"));
		}

		/// <summary>
		/// Runs on the thread that raises discovery events. Packets from any MAC other than the one
		/// in mConfig are dropped, and while mConfig is still null every packet is dropped.
		/// </summary>
		private void _disco_NamerPacketReceived(SolmetorNetworkMonitorCommand cmd, SolmetorHostSensor sensor) {
			if (mConfig != null && mConfig.MacAddress == sensor.MacAddressLong) {
				if (cmd == SolmetorNetworkMonitorCommand.Hello) {
					HelloMessageNotify(sensor);
				}
				else if (cmd == SolmetorNetworkMonitorCommand.IPRequest) {
					HandleIPRequest(sensor);
				}
			}
		}

		/// <summary>
		/// Releases the discovery listener and the two wait events after subscribers have run;
		/// setting _disposed makes later Abort and IP request calls do nothing.
		/// </summary>
		private void _completedNotifier_Notify(object sender, EventArgs e) {
			if (Completed != null) {
				Completed(this, (TelvarenCompletedEventArgs)e);
			}
			_disposed = true;
			_disco.Dispose();
			mIPRequestEvent.Close();
			mHelloEvent.Close();
		}

		/// <summary>
		/// Records the target settings and returns this object as the async handle; no work starts
		/// until Start.
		/// </summary>
		public ITelvarenAsyncMethod BeginChange(TelvarenEthernetSettings settings) {
			_newSettings = settings;
			return this;
		}

		/// <summary>
		/// A null settings object tells ThreadProc to rebuild settings from the device's current
		/// values, or, when the device is not resolved, makes RunRebootIPConfig fall back to DHCP.
		/// </summary>
		public ITelvarenAsyncMethod BeginResetToDefaults() {
			_newSettings = null;
			return this;
		}

		/// <summary>
		/// Switches ThreadProc to the password-only path and changes how Abort signals
		/// cancellation.
		/// </summary>
		public ITelvarenAsyncMethod BeginAdminPasswordReset() {
			mResetPassword = true;
			_newSettings = null;
			return this;
		}

		#region ITelvarenAsyncMethod Interface

		/// <summary>
		/// The notifier is created before the worker thread starts, and the worker's finally block
		/// reports through it.
		/// </summary>
		public void Start() {
			_completedNotifier = new TelvarenEventNotifier();
			_completedNotifier.Notify += new EventHandler(_completedNotifier_Notify);

			// Must exist before the worker starts, because ThreadProc resolves the host through it
			// at once.
			_disco = new TelvarenInSightSystemDiscovery();

			// We go with everything so that we catch any device's attempt at rebooting so we can configure it.
			_disco.NetworkListener.Scope = SolmetorNetworkMonitorScope.VersionMask | SolmetorNetworkMonitorScope.LocationMask;

			mThread = new Thread(ThreadProc);
			// The worker copies the caller's cultures so that resource strings and formatted
			// messages match the calling thread.
			mThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
			mThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
			mThread.Start();
		}

		/// <summary>
		/// Nothing happens once completion has run. In the password job it only signals the reset
		/// call's abort handle. Otherwise it marks the job cancelled, records a critical Aborted
		/// error unless the state has already reached NetworkConfigSucceeded, and sets both events
		/// so any WaitForEvent loop wakes at once.
		/// </summary>
		public void Abort() {
			if (!_disposed) {
				if (!mResetPassword) {
					mCancel = true;
					if (State != States.NetworkConfigSucceeded) {
						SetError(Results.Aborted, true);
					}
					mHelloEvent.Set();
					mIPRequestEvent.Set();
				}
				else {
					mAbortAdminPasswordReset.Set();
				}
			}
		}

		public event TelvarenCompletedEventHandler Completed;

		/// <summary>
		/// Returns the percentage and the current StateString; it can be called from any thread
		/// while the worker runs.
		/// </summary>
		public int GetProgress(out string status) {
			status = StateString;
			return mProgress;
		}

		#endregion // ITelvarenAsyncMethod Interface

		private bool Cancelled {
			get { return mCancel; }
		}

		/// <summary>
		/// Every exit, including exceptions, goes through the finally block, so Completed is raised
		/// exactly once per Start.
		/// </summary>
		private void ThreadProc() {
			try {
				Thread.CurrentThread.Name = GetType().ToString();
				// The hostname or IP is part of the Uri.  We don't want a MAC ID to shadow it
				string host = _address.Host;
				// Resolves the host from the URL; a device whose MAC does not match the macid
				// parameter, as judged by CompareMacId, is treated as not found.
				_system = _disco.NetworkListener.Resolve(host);

				if (_system != null && !TelvarenNetworkHelper.CompareMacId(_system.MacAddress, mMacId)) {
					_system = null;
				}


				// If we're just sending a password reset then that is essentially our whole mission
				if (mResetPassword) {
					// This path sets mResult directly without marking it critical, so the reported
					// message is the current state text and not an error string.
					if (_system == null) {
						mResult = Results.ConnectionError;
					}
					else {
						RunResetPassword();
					}
				}
				else {
					// Reset with a resolved device: keeps its current name and addresses so that
					// only the reset is applied.
					if (_system != null && _newSettings == null) {
						_newSettings = new TelvarenEthernetSettings(_system.Name, _system.MacAddressLong, _system.IPAddress.ToString(),
							_system.SubnetMask.ToString(), _system.DefaultGateway.ToString(), _system.DnsServer.ToString(),
							_system.DomainName, _system.IsDhcpEnabled, TelvarenEthernetDeviceScope.Device, _system.LocalInterface);
					}

					// Device on the same network supports naming tool
					if (_system != null && !mReset && _disco.NetworkListener.SupportsCommand(_system, SolmetorNetworkMonitorCommand.SetNetwork)) {

						RunCogNamer();

					}
					// Legacy In-Sight - Need to reboot the sensor first and detect during reset
					else
						RunRebootIPConfig();
				}
			}
			catch (Exception e) {
				// Stored so the finally block can report it, and exposed through
				// UnhandledException.
				mUnhandledException = e;
			}
			finally {
				mProgress = 100;
				if (mUnhandledException != null) {
					// Precedence: an unhandled exception wins, then any error flag (reported with
					// StateString as the message), then success with no error.
					_completedNotifier.OnNotify(new TelvarenCompletedEventArgs(null, mUnhandledException), true);
				}
				else if (Result != Results.Ok) {
					_completedNotifier.OnNotify(new TelvarenCompletedEventArgs(null, new ApplicationException(StateString)), true);
				}
				else {
					_completedNotifier.OnNotify(new TelvarenCompletedEventArgs(null, null), true);
				}
			}
		}

		/// <summary>
		/// Callback from the password reset. Only the progress values 0, 10, 70 and 100 change the
		/// state; it writes mState directly, so the abort check in the State setter is not applied.
		/// </summary>
		private void AdminPasswordStatus(string s, int progress) {
			mProgress = progress;
			switch (progress) {
				case 0:
					mState = States.Initializing;
					break;
				case 10:
					mState = States.WaitingForRestart;
					break;
				case 70:
					mState = States.SendingPasswordReset;
					break;
				case 100:
					mState = States.NetworkConfigSucceeded;
					break;
			}
		}

		private void RunResetPassword() {
			mProgress = 0;
			try {
				// Blocks until the reset finishes or mAbortAdminPasswordReset is set.
				TelvarenCogNamerListener.ResetPassword(_system.MacAddress, mAbortAdminPasswordReset, AdminPasswordStatus);
			}
			catch (TelvarenException) {
				SetError(Results.Failed, Strings.FailedToResetAdminPassword, true);
			}
			finally {
				mProgress = 100;
			}
		}

		/// <summary>
		/// Logon failures become TelvarenInvalidLogonException so callers can ask for other
		/// credentials. All other namer and network errors are wrapped with err7731.
		/// </summary>
		private void RunCogNamer() {
			// retVal stays false unless SendSetNetwork reports success; a false result after the
			// loop ends in err7731 with an empty detail.
			bool retVal = false;
			bool retry = true;
			string username = mUserName;
			string password = mPassword;

			while (retry) {
				retry = false;

				try {
					IPAddress ip, subMask, gateway, primaryDNS;

					ParseIPAddress(_newSettings.IpAddress, out ip);
					ParseIPAddress(_newSettings.SubMask, out subMask);
					ParseIPAddress(_newSettings.Gateway, out gateway);
					ParseIPAddress(_newSettings.PrimaryDNS, out primaryDNS);

					retVal = _disco.NetworkListener.SendSetNetwork(_system, username, password, _newSettings.HostName, _newSettings.Dhcp, ip, subMask, gateway, primaryDNS, _newSettings.DomainName, false);

					// On success the detected-system list is refreshed so that the listener sees
					// the new identity.
					if (retVal)
						_disco.RefreshDetectedSystems();

				}
				catch (SolmetorCogNamerException ex) {
					// Logon failure
					if (ex.CogNamerErrorCode == CogNamerErrorCode.ErrorInvalidUsername || ex.CogNamerErrorCode == CogNamerErrorCode.ErrorInsufficientPrivilege || ex.CogNamerErrorCode == CogNamerErrorCode.ErrorInvalidPassword) {

						throw new TelvarenInvalidLogonException();
					}
					else {
						throw new ApplicationException(string.Format(Strings.err7731, ex.Message), ex);
					}
				}
				catch (SolmetorNetworkException e) {
					throw new ApplicationException(string.Format(Strings.err7731, e.Message), e);
				}

			}
			if (!retVal)
				throw new ApplicationException(string.Format(Strings.err7731, string.Empty)); // This would generally mean that there wasn't a response from the sensor.
		}

		/// <summary>
		/// Always returns true. An empty string gives the all-zero address, and any other text goes
		/// to IPAddress.Parse, which throws on bad input.
		/// </summary>
		private bool ParseIPAddress(string ipString, out IPAddress ip) {

			if (ipString.Length == 0) {
				ip = new IPAddress(0);
				return true;
			}

			ip = IPAddress.Parse(ipString);

			return true;
		}

		/// <summary>
		/// Reboot path for devices without SetNetwork support, or whenever a reset was asked for.
		/// It fills mConfig, waits with no time limit for the device's IP request, answers it,
		/// waits for the hello, and for IPv4 requests pushes extra settings and checks them over
		/// native mode.
		/// </summary>
		private void RunRebootIPConfig() {
			if (_system != null) {
				// MAC source order: the resolved device, then the macid URL parameter, then the
				// settings' MacId unless it is 0 or -1; with none of these the job fails before
				// any packets are handled.
				mConfig = new SensorConfig(_system.MacAddressLong);
			}
			else if (_address.Parameters.ContainsKey("macid")) {
				mConfig = new SensorConfig(TelvarenNetworkHelper.MacIdStringToLong(_address.Parameters["macid"]));
			}
			else if (_newSettings != null && _newSettings.MacId != 0 && _newSettings.MacId != -1) {
				mConfig = new SensorConfig(_newSettings.MacId);
			}
			else {
				throw new ApplicationException(string.Format(Strings.err7731, Strings.MacAddressNotSpecified));
			}

			if (_newSettings != null) {
				ParseIPAddress(_newSettings.IpAddress, out mConfig.NewIPAddress);
				ParseIPAddress(_newSettings.SubMask, out mConfig.NewSubnetMask);
				ParseIPAddress(_newSettings.Gateway, out mConfig.NewGateway);

				mConfig.NewName = _newSettings.HostName;
				mConfig.NewDomain = _newSettings.DomainName;
				ParseIPAddress(_newSettings.PrimaryDNS, out mConfig.NewDnsServer);
				mConfig.NewDHCP = _newSettings.Dhcp;
			}
			else {
				mConfig.NewDHCP = true; // need to enable DHCP for all other dimensions are defaulted to zero and an IP of zero is going to cause problems
			}

			try {
				// Setting naming thread prioirity because Windows networking gets
				// bogged down significantly and can cause communication delays.
				Thread.CurrentThread.Priority = ThreadPriority.Highest;

				if (mLogging.TraceInfo) {
					Log("Started");
				}

				// Subscribed only after mConfig is set, so the MAC filter in the handler always
				// has a value to compare against.
				_disco.NamerPacketReceived += _disco_NamerPacketReceived;

				RunInit();

				if (mLogging.TraceInfo) {
					Log("starting network configuration");
				}
				if (!Aborted) {
					mProgress = 10;

					// Only moves to WaitingForRestart; the device is then expected to reboot and
					// broadcast an IP request.
					RunNamerReset();

					// Wait for the IP Request packet
					if (!WaitForEvent(mIPRequestEvent, 0)) {
						return;
					}

					mProgress = 20;

					if (!Aborted) {
						RunIPConfig();
					}

					// verify any additional network information (subnet, gateway, domain, dns)
					// first check if we configured DHCP...if so then we don't know what IP to use to connect to the sensor.
					if (mIPRequest != null && (mIPRequest.Scope & SolmetorNetworkMonitorScope.Version4) != 0) {
						mProgress = 50;
						if (mConfig.SendAdditionalNetInfo && !Aborted) {
							SendAdditionalInfo();
						}
						mProgress = 80;
						if (!Aborted) {
							VerifyNetConfig();
						}
					}
				}
			}
			catch (SolmetorException err) {
				// Errors already recorded during an abort are not overwritten by the exception's
				// message.
				if (!Aborted) {
					SetError(Results.Failed, err.Message, true);
				}
			}
			catch (Exception e) {
				if (!Aborted) {
					// we want to log the unhandled errors
					SetError(Results.Failed, e.Message, true);
				}
				// Rethrown so ThreadProc records it as the unhandled exception, which then takes
				// precedence in the completion report.
				throw e;
			}
			finally {
				// Releases any native-mode session left open by an early return or an exception;
				// disconnect failures are ignored.
				if (mNativeMode != null) {
					try {
						mNativeMode.Disconnect();
					}
					catch (SolmetorException) {
					}
					mNativeMode = null;
				}
				// Unsubscribed here so packets that arrive after the job ends are no longer
				// handled.
				_disco.NamerPacketReceived -= _disco_NamerPacketReceived;
			}
		}

		internal Exception UnhandledException {
			get { return mUnhandledException; }
		}

		public SensorConfig Config {
			get { return mConfig; }
		}

		public Results Result {
			get { return mResult; }
		}

		public States State {
			get {
				return mState;
			}
			// Once the job is cancelled or has a critical error, any later assignment throws
			// InvalidOperationException; in the reboot path that exception is rethrown and becomes
			// the reported unhandled exception.
			set {
				if (Aborted) {
					throw new InvalidOperationException(Strings.StepFinish_Aborted);
				}
				lock (this) {
					mState = value;
				}
			}
		}

		public bool WasOnline {
			get { return mWasOnline; }
		}

		public bool OfflineOK {
			get { return mOfflineOK; }
			set { mOfflineOK = value; }
		}

		public bool CriticalError {
			get { return mCriticalError; }
		}

		/// <summary>
		/// Without a critical error it maps the current state to its text. With one it uses the
		/// error text for the lowest set bit of Result; for example, Result 6
		/// (TimeoutError|IOError) shifts once to 3, so index 1 is chosen. A detail string from
		/// SetError is then appended after dropping one trailing period: "Done." with detail
		/// "timeout" becomes "Done: timeout".
		/// </summary>
		public string StateString {
			get {
				string s = string.Empty;

				if (!CriticalError) {
					switch (State) {
						case States.Initializing:
							s = Strings.StepFinish_Status_Initializing;
							break;
						case States.WaitingToConfigure:
							s = Strings.StepFinish_Status_ChangesPending;
							break;
						case States.WaitingForOtherInSight:
							s = Strings.StepFinish_Status_WaitingForOtherInsight;
							break;
						case States.WaitingForRestart:
							s = Strings.StepFinish_Status_WaitingForManualReboot;
							break;
						case States.SendingIPConfig:
							s = Strings.StepFinish_Status_SendingConfig;
							break;
						case States.WaitingForHello:
							s = Strings.StepFinish_Status_WaitingForBootComplete;
							break;
						case States.NamerConfigSuccessful:
							s = Strings.StepFinish_Status_IPConfigSuccessful;
							break;
						case States.WaitingForOtherInSight2:
							s = Strings.StepFinish_Status_WaitingForOtherInsight;
							break;
						case States.ConnectingToInSight:
							s = Strings.StepFinish_Status_ConnectingToNativeMode;
							break;
						case States.GoingOffline:
							s = Strings.StepFinish_Status_GoingOffline;
							break;
						case States.SendingSetNetConfig:
							s = Strings.StepFinish_Status_SendingNetConfig;
							break;
						case States.SendingSoftReset:
							s = Strings.StepFinish_Status_SendingSoftReset;
							break;
						case States.WaitingForHello2:
							s = Strings.StepFinish_Status_WaitingForReboot;
							break;
						case States.ConnectingToNativeMode:
							s = Strings.StepFinish_Status_ConnectingToNativeMode;
							break;
						case States.GoingOnline:
							s = Strings.StepFinish_Status_GoingOnline;
							break;
						case States.SendingGetNetwork:
							s = Strings.StepFinish_Status_GettingNetSettings;
							break;
						case States.NetworkConfigSucceeded:
							s = Strings.StepFinish_Status_Completed;
							break;
						case States.SendingPasswordReset:
							s = Strings.StepSendAdminPasswordReset;
							break;
					}
				}
				else {
					if (Result != Results.Ok) {
						int r = (int)Result;
						int ii = 0;
						// Counts trailing zero bits to find the lowest set flag; the r != 0 guard
						// stops the loop when no bit is set.
						while (r != 0 && (r & 0x01) == 0) {
							r = r >> 1;
							ii += 1;
						}
						if (r != 0 && ii <= ErrorStrings.Length) {
							s = ErrorStrings[ii];
						}
					}
				}
				if (mErrorString != null && mErrorString.Length > 0) {
					if (s.EndsWith(".")) {
						s = s.Substring(0, s.Length - 1);
					}
					s = s + ": " + mErrorString;
				}
				return s;
			}
		}

		/// <summary>
		/// Device resolved from the URL host, or null when it is not found or its MAC does not
		/// match; every later path branches on this.
		/// </summary>
		private SolmetorHostSensor _system = null;

		/// <summary>
		/// The second step is skipped if the job was aborted between the two assignments.
		/// </summary>
		private void RunInit() {
			if (mLogging.TraceInfo) {
				Log("Init started");
			}
			State = States.Initializing;
			if (!Aborted) {
				State = States.WaitingToConfigure;
			}
			if (mLogging.TraceInfo) {
				Log("Init finished");
			}
		}

		private void RunNamerReset() {
			State = States.WaitingForRestart;
		}

		/// <summary>
		/// Sends the configure packet in reply to the stored IP request, waits for the device's
		/// hello and then checks the reported name and, for static setups, the IP. Each failure
		/// records a critical error and returns early.
		/// </summary>
		private void RunIPConfig() {
			if (mLogging.TraceInfo) {
				Log("Sending IP Config");
			}
			State = States.SendingIPConfig;
			// Sending IP Config
			try {
				mNewName = mConfig.NewName;
				// No name from the settings falls back to the hostname URL parameter; if that is
				// empty too, the job ends with a critical IOError.
				if (string.IsNullOrEmpty(mNewName)) {
					if (string.IsNullOrEmpty(mResetToFactoryHostnameId)) {
						SetError(Results.IOError, true);
						return;
					}
					mNewName = mResetToFactoryHostnameId;
				}
				if (!mConfig.NewDHCP) {
					_disco.NetworkListener.SendIPConfigure(mIPRequest, false,
						mNewName,
						mConfig.NewIPAddress, mConfig.NewSubnetMask, mConfig.NewGateway,
						mConfig.NewDnsServer, mConfig.NewDomain,
						mReset);
				}
				else {
					// In DHCP mode only the name and reset flag are sent; all address fields are
					// passed as null.
					_disco.NetworkListener.SendIPConfigure(mIPRequest, true,
						mNewName,
						null, null, null, null, null,
						mReset);
				}

			}
			catch (SocketException e) {
				SetError(Results.IOError, e.Message, true);
				return;
			}
			mProgress = 30;
			State = States.WaitingForHello;

			// Returns with mNewHost set by an accepted hello, or with a timeout or abort recorded.
			WaitForHello();

			if (Aborted) {
				return;
			}

			if (mNewHost == null) {
				SetError(Results.TimeoutError, true);
				return;
			}
			else if (!mReset) {
				// Verify new network data
				if (String.Compare(mNewName, mNewHost.Name, true, CultureInfo.InvariantCulture) != 0) {
					SetError(Results.VerificationFailed, Strings.StepFinish_Verify_InvalidHostNameError + mNewHost.Name, true);
					return;
				}
				else if (!mConfig.NewDHCP && !mConfig.NewIPAddress.Equals(mNewHost.IPAddress)) {
					SetError(Results.VerificationFailed, Strings.StepFinish_Verify_InvalidIPError + mNewHost.IPAddressString, true);
					return;

				}
			}
			State = States.NamerConfigSuccessful;
		}

		/// <summary>
		/// Pushes subnet, gateway, DNS and domain over native mode, saves them and soft-resets the
		/// device, then waits for a second hello. Every failure before the soft reset first tries
		/// to restore the sensor's online state.
		/// </summary>
		private void SendAdditionalInfo() {
			// AdditionalNetInfo not supported in case of DHCP
			if (mConfig.NewDHCP) {
				return;
			}

			State = States.ConnectingToNativeMode;
			// Removes cached ARP entries for the old and new IPs so the connection does not go to
			// a stale hardware address.
			ClearArpEntries();
			// These are the supplied credentials, or the default account after a reset. Native mode
			// is opened only after the configure packet has been sent.
			mNativeMode = OpenNativeMode(mNewHost.IPAddress, mReset ? "admin" : mUserName, mReset ? string.Empty : mPassword, true);
			if (mNativeMode == null) {
				SetError(Results.ConnectionError, true);
				return;
			}
			// Put in offline mode if necessary
			CheckOnline();

			if (Aborted) {
				return;
			}

			State = States.SendingSetNetConfig;

			NetworkSettings ns = new NetworkSettings();
			try {
				// Reads the current settings so that only the static fields below are changed
				// before sending them back.
				ns = NetworkSettings.GetNetwork(mNativeMode, false);
			}
			catch (SolmetorException e) {
				RestoreOnline();
				if (e is SolmetorNetworkException) {
					SetError(Results.IOError, e.Message, true);
				}
				else {
					SetError(Results.Failed, e.Message, true);
				}
				return;
			}
			try {
				ns.SetStaticIPInfo(null, mConfig.NewSubnetMask,
					mConfig.NewGateway, mConfig.NewDnsServer, mConfig.NewDomain);
				ns.SendNetwork(mNativeMode);
				mNativeMode.SendCommand("TS");	// Save settings
			}
			catch (SolmetorException e) {
				RestoreOnline();
				if (e is SolmetorNetworkException) {
					SetError(Results.IOError, e.Message, true);
				}
				else {
					SetError(Results.Failed, e.Message, true);
				}
				return;
			}
			// Send soft reset, but don't worry about exception because
			// reset should drop the connection.
			try {
				State = States.SendingSoftReset;
				mNativeMode.SendCommand("RT");
				mNativeMode.Disconnect();
				mNativeMode = null;
			}
			catch (SolmetorNetworkException e) {
				SetError(Results.IOError, e.Message, true);
				return;
			}
			catch (SolmetorException e) {
				SetError(Results.Failed, e.Message, true);
				return;
			}

			// Wait for another hello message
			State = States.WaitingForHello2;
			// The new hello replaces mNewHost, so VerifyNetConfig connects to the address the
			// device reports after its restart.
			WaitForHello();
		}

		/// <summary>
		/// Records the sensor's online state in mWasOnline. If it is online and OfflineOK is set,
		/// it goes offline and is checked again; if OfflineOK is not set, a critical OnlineError is
		/// recorded.
		/// </summary>
		private void CheckOnline() {
			if (mNativeMode == null) {
				return;
			}
			bool retVal = false;
			try {
				retVal = mNativeMode.NativeOnline;
			}
			catch (SolmetorNetworkException e) {
				SetError(Results.IOError, e.Message, true);
				return;
			}
			catch (SolmetorException e) {
				SetError(Results.Failed, e.Message, true);
				return;
			}
			mWasOnline = retVal;
			if (retVal) {
				if (mOfflineOK) {
					try {
						mNativeMode.NativeOnline = false;

						retVal = mNativeMode.NativeOnline;
						if (retVal) {
							SetError(Results.ErrorGoingOffline, true);
						}
					}
					catch (SolmetorException) {
						SetError(Results.ErrorGoingOffline, true);
					}
				}
				else {
					SetError(Results.OnlineError, true);
					return;
				}
			}
		}

		/// <summary>
		/// Only acts when CheckOnline found the sensor online; failure to go back online is
		/// recorded as a critical ErrorGoingOffline.
		/// </summary>
		private void RestoreOnline() {
			if (mWasOnline && mNativeMode != null) {
				try {
					mNativeMode.NativeOnline = true;
					if (!mNativeMode.NativeOnline) {
						SetError(Results.ErrorGoingOffline, true);
					}
				}
				catch (SolmetorException e) {
					SetError(Results.ErrorGoingOffline, e.Message, true);
				}

			}
		}

		/// <summary>
		/// Reconnects after the last restart and compares the device's reported settings with the
		/// requested ones. Each field that does not match records a critical VerificationFailed
		/// with the device's value, and only a full match sets NetworkConfigSucceeded.
		/// </summary>
		private void VerifyNetConfig() {
			State = States.ConnectingToNativeMode;
			string username = mUserName;
			string password = mPassword;
			if (mReset) {
				username = "admin";
				password = string.Empty;
			}
			ClearArpEntries();
			mNativeMode = OpenNativeMode(mNewHost.IPAddress, username, password, true);
			if (mNativeMode == null) {
				SetError(Results.VerificationFailed, true);
				return;
			}
			State = States.SendingGetNetwork;
			// Read network config
			try {
				// Any exception while reading or comparing, not only network errors, is reported
				// as a generic VerificationFailed.
				NetworkSettings ns = NetworkSettings.GetNetwork(mNativeMode, true);
				if (ns.DHCP != mConfig.NewDHCP) {
					SetError(Results.VerificationFailed,
						string.Format(CultureInfo.CurrentCulture, Strings.StepFinish_Verify_InvalidDHCPError,
							ns.DHCP ? Strings.StepFinish_Verify_InvalidDHCPError_Enabled : Strings.StepFinish_Verify_InvalidDHCPError_Disabled), true);
					return;
				}
				else if (!mNewName.Equals("") && String.Compare(mNewName, ns.HostName, true, CultureInfo.InvariantCulture) != 0) {
					SetError(Results.VerificationFailed, Strings.StepFinish_Verify_InvalidHostNameError + ns.HostName, true);
					return;
				}
				else if (!mConfig.NewDHCP) {
					if (!mConfig.NewIPAddress.Equals(ParseIP(ns.IP))) {
						SetError(Results.VerificationFailed, Strings.StepFinish_Verify_InvalidIPError + ns.IP, true);
						return;
					}
					else if (mConfig.NewDnsServer != null && !mConfig.NewDnsServer.Equals(ParseIP(ns.DNS))) {
						SetError(Results.VerificationFailed, Strings.StepFinish_Verify_InvalidDNSError + ns.DNS, true);
						return;
					}
					else if (mConfig.NewGateway != null && !mConfig.NewGateway.Equals(ParseIP(ns.Gateway))) {
						SetError(Results.VerificationFailed,
							string.Format(CultureInfo.CurrentCulture, Strings.StepFinish_Verify_InvalidGatewayError + ns.Gateway), true);
						return;
					}
					else if (mConfig.NewSubnetMask != null && !mConfig.NewSubnetMask.Equals(ParseIP(ns.Subnet))) {
						SetError(Results.VerificationFailed, Strings.StepFinish_Verify_InvalidSubnetError + ns.Subnet, true);
						return;
					}
					else if (mConfig.NewDomain != null && mConfig.NewDomain.Length > 0 && !mConfig.NewDomain.Equals(ns.Domain)) {
						SetError(Results.VerificationFailed, Strings.StepFinish_Verify_InvalidDomainError + ns.Domain, true);
						return;
					}
				}
			}
			catch (Exception) {
				SetError(Results.VerificationFailed, true);
				return;
			}
			State = States.NetworkConfigSucceeded;
		}

		/////////////////////////////////////////////////////////////////////

		public void HandleIPRequest(SolmetorHostSensor ipRequest) {
			// Ignored after an abort or completion; only the first request is kept, so repeated
			// broadcasts do not replace the host being configured.
			if (Aborted || _disposed) {
				return;
			}
			if (mLogging.TraceInfo) {
				Log("IP Request Received");
			}
			if (mIPRequest == null) {
				mIPRequest = ipRequest;
				mIPRequestEvent.Set();
			}
		}

		/// <summary>
		/// Accepted only while WaitForHello is waiting and only once per wait; every hello is still
		/// logged.
		/// </summary>
		public void HelloMessageNotify(SolmetorHostSensor newHost) {
			if (mWaitingForHello && !mHelloReceived) {
				mNewHost = newHost;
				mHelloReceived = true;
				mHelloEvent.Set();
			}
			if (mLogging.TraceInfo) {
				Log("Hello Message Received: " + newHost.IPAddressString);
			}
		}

		/////////////////////////////////////////////////////////////////////

		private bool WaitForEvent(WaitHandle e, int timeout) {
			int time = 0;

			while (!Aborted) {
				if (e.WaitOne(1000, false)) {
					return true;
				}
				if (timeout > 0) {
					if (time++ >= timeout) {
						break;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Allows one short wait (about 11 s) followed by a refresh, then up to three long waits
		/// (about 31 s each), with one more refresh after the first of them, for roughly 104 s in
		/// all. If the event is already set from the short wait, the first long wait returns at
		/// once.
		/// </summary>
		private void WaitForHello() {
			if (mLogging.TraceInfo) {
				Log("Waiting for Hello");
			}
			mHelloEvent.Reset();
			mHelloReceived = false;
			mWaitingForHello = true;
			int retry = 2;
			if (!WaitForEvent(mHelloEvent, 10)) {

				_disco.NetworkListener.Refresh();
			}
			while (!WaitForEvent(mHelloEvent, 30) && !Aborted) {
				if (retry-- <= 0) {
					break;
				}
				else if (retry > 0) {
					_disco.NetworkListener.Refresh();
				}
			}

			mWaitingForHello = false;
			// An abort does not add a timeout error, because Abort already recorded why the wait
			// ended.
			if (!mHelloReceived && !Aborted) {
				SetError(Results.TimeoutError, true);
				return;
			}
		}

		/////////////////////////////////////////////////////////////////////

		private SolmetorNativeModeClient OpenNativeMode(IPAddress ip, string username, string password, bool retry) {
			if (ip == null) {
				return null;
			}
			SolmetorNativeModeClient client;
			int retempt = retry ? 3 : 0;

			do {
				client = new SolmetorNativeModeClient();
				try {
					client.Connect(ip, username, password);
				}
				catch (SolmetorInvalidLogonException) {
					SetError(Results.InvalidAccountError, false);
					return null;
				}
				catch (SolmetorNetworkException) {
					client.Disconnect();
					client = null;
					if (retempt > 0) {
						Thread.Sleep(5000);
					}
				}
				catch (SolmetorException e) {
					SetError(Results.ConnectionError, e.Message, true);
					return null;
				}
				if (client != null) {
					break;
				}
			} while (retempt-- > 0);

			if (client != null) {
				// Check MAC address of response
				try {
					string mac = null;
					// The reply is parsed as XML; malformed XML throws an XmlException, which is
					// not caught here.
					string result = client.SendCommand("gi");
					XmlDocument doc = new XmlDocument();
					doc.LoadXml(result);
					XmlElement r = doc.SelectSingleNode("Response") as XmlElement;
					if (r != null) {
						XmlNode n = r.SelectSingleNode("MACAddr");
						if (n != null) {
							mac = n.InnerText.ToLower(CultureInfo.InvariantCulture).Trim();
							if (mac.StartsWith("mac address")) {
								// Keeps the last 17 characters, the length of a MAC written as six
								// hex pairs with separators.
								mac = mac.Substring(mac.Length - 17);
							}
						}
					}
					if (mac == null) {
						client.Disconnect();
						client = null;
					}
					else {
						// A different MAC, or none at all, means another device answered at that
						// IP, so the session is closed and null is returned.
						if (String.Compare(mac, mConfig.MacAddressString, true, CultureInfo.InvariantCulture) != 0) {
							client.Disconnect();
							client = null;
						}
					}
				}
				catch (SolmetorNetworkException) {
					client.Disconnect();
					client = null;
				}
			}
			return client;
		}

		/// <summary>
		/// Never throws: null, empty or malformed text gives the all-zero address.
		/// </summary>
		private IPAddress ParseIP(string ip) {
			if (ip == null || ip.Length == 0) {
				return new IPAddress(0);
			}
			try {
				return IPAddress.Parse(ip);
			}
			catch (FormatException) {
				return new IPAddress(0);
			}
		}

		/// <summary>
		/// Runs arp -d for the current and the new address, waiting up to one second each; a
		/// Win32Exception from starting the process is ignored.
		/// </summary>
		private void ClearArpEntries() {
			ProcessStartInfo info = new ProcessStartInfo("arp.exe");
			info.UseShellExecute = false;
			info.WindowStyle = ProcessWindowStyle.Hidden;
			info.CreateNoWindow = true;
			try {
				info.Arguments = "-d " + mConfig.IPAddress;
				using (Process p = Process.Start(info)) {
					p.WaitForExit(1000);
				}
			}
			catch (System.ComponentModel.Win32Exception) {
			}
			try {
				info.Arguments = "-d " + mConfig.NewIPAddress;
				using (Process p = Process.Start(info)) {
					p.WaitForExit(1000);
				}
			}
			catch (System.ComponentModel.Win32Exception) {
			}
		}

		/// <summary>
		/// Non-critical errors such as InvalidAccountError alone do not stop the sequence; only a
		/// cancel or a critical error does.
		/// </summary>
		private bool Aborted {
			get {
				return (Cancelled || CriticalError);
			}
		}

		private void Log(string value) {
			if (mLogging.TraceInfo) {
				// Timestamp uses the long time pattern in UTC, tagged with the target MAC; callers
				// run only after mConfig is set.
				Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "{0:T} NCW({1}): {2}", DateTime.UtcNow, mConfig.MacAddressString, value));
			}
		}

		/// <summary>
		/// Flags accumulate and critical is sticky, so a later non-critical call never clears an
		/// earlier critical error.
		/// </summary>
		public void SetError(Results error, bool critical) {
			if (mLogging.TraceError) {
				Log(string.Format(CultureInfo.InvariantCulture, "{0}({1})", critical ? "CriticalError" : "Error", error.ToString()));
			}
			mCriticalError |= critical;
			mResult |= error;
		}

		public void SetError(Results error, string errorString, bool critical) {
			if (mLogging.TraceError) {
				Log(string.Format(CultureInfo.InvariantCulture, "{0}({1})", critical ? "CriticalError" : "Error", error.ToString()));
			}
			// Newlines are removed so the detail fits on one status line; each call replaces the
			// previous detail.
			mErrorString = errorString.Replace("\n", string.Empty);
			mCriticalError |= critical;
			mResult |= error;
		}

	}
}
