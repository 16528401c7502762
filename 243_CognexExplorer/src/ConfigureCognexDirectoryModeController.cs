/*
 * Drives a three-tab dialog that moves In-Sight devices and the local emulator between FENVAVEL
 * directory mode and classic mode, and removes devices from a directory server. UI actions on the
 * view call public methods. Slow work runs on BackgroundWorkers, and their completion handlers
 * write results back into three BindingLists that the view displays. Three one-shot timers
 * debounce server checks, device-list refreshes and clean-up reads, and post the chosen action
 * back to the captured UI SynchronizationContext. A busy worker is never started twice: each
 * request made while one is busy sets a pending flag, and the completion handler runs the work
 * again. Per-device switch commands run on the thread pool and signal ManualResetEvents that the
 * worker polls every 200 ms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using Cognex.Common;
using Cognex.Controls.ViewModel;
using Cognex.Explorer.Resources;
using Cognex.Explorer.ServiceModel;
using Cognex.Extensions;
using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UserAccess;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.Explorer
{
	/// <summary>
	/// Owns the workers, timers and device lists, and the last verified server connection, which it
	/// disposes on Dispose or when a new verification replaces it.
	/// </summary>
	internal class ConfigureCognexDirectoryModeController : IDisposable
	{
		/// <summary>
		/// Argument passed to the verify-server worker: the server text and the credentials as they
		/// were when the check started.
		/// </summary>
		private class ServerVerify
		{
			public string Name
			{
				get;
				set;
			}

			public NetworkCredential UserCredentials
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Argument for the clean-up read worker. InSightsOnNetwork is a list copied on the UI
		/// thread, so the worker never enumerates the live device collection.
		/// </summary>
		private class ReadServerInSight
		{
			public string Name
			{
				get;
				set;
			}

			public List<IInSightModel> InSightsOnNetwork
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Result of a server check. When authentication succeeded with full control, it holds the
		/// open controller in Connection and owns it, so Dispose must run before the object is
		/// dropped or replaced.
		/// </summary>
		private class ServerVerification : IDisposable
		{
			public ISolmetorUserAccessController Connection
			{
				get;
				set;
			}

			public NetworkServerInformation ServerInfo
			{
				get;
				set;
			}

			public SolmetorAuthenticationResult AuthResult
			{
				get;
				set;
			}

			public bool Error
			{
				get;
				set;
			}

			public bool ServerNotConfigured
			{
				get;
				set;
			}

			public string ErrorMsg
			{
				get;
				set;
			}

			public bool Warning
			{
				get;
				set;
			}

			public string WarningMsg
			{
				get;
				set;
			}

			public bool EnableApply
			{
				get;
				set;
			}

			/// <summary>
			/// The finalizer passes false, so only an explicit Dispose call releases Connection.
			/// </summary>
			~ServerVerification()
			{
				Disposing(false);
			}

			public void Dispose()
			{
				Disposing(true);
			}

			private void Disposing(bool dispose)
			{
				if (dispose && Connection != null)
				{
					Connection.Dispose();
					Connection = null;
				}
			}
		}

		/// <summary>
		/// Per-device payload for a thread-pool work item. The item writes its outcome into Results
		/// and then sets CompleteEvent, which the waiting worker thread polls.
		/// </summary>
		private class NetworkCommandData
		{
			public SwitchAction Action
			{
				get;
				set;
			}

			public Action<DeviceDisplayItem> Progress
			{
				get;
				set;
			}

			public ManualResetEvent CompleteEvent
			{
				get;
				set;
			}

			public IInSightModel Device
			{
				get;
				set;
			}

			public DeviceDisplayItem Results
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Result of reading a server for clean-up. NotRunning set means ServerInfo was missing or
		/// a required service was down, and Devices stays empty.
		/// </summary>
		private class CleanUpServerStatus
		{
			public NetworkServerInformation ServerInfo
			{
				get;
				set;
			}

			public bool NotLicensed
			{
				get;
				set;
			}

			public bool NotRunning
			{
				get;
				set;
			}

			public List<DeviceFenvavelServerDisplayItem> Devices
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Result of a device status scan. It carries paired FENVAVEL and classic display items
		/// plus what was learned about the local emulator.
		/// </summary>
		private class StatusUpdateResults
		{
			public List<DeviceDisplayItem> Devices
			{
				get;
				set;
			}

			public bool EmulatorInServer
			{
				get;
				set;
			}

			public string EmulatorServer
			{
				get;
				set;
			}

			public Cognex.Explorer.ConfigureCognexDirectoryModeController.Mode EmulatorMode
			{
				get;
				set;
			}

			public IInSightModel Emulator
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Everything a mode-switch or admin-reset run needs, captured on the UI thread before the
		/// worker starts. ToSwitch may contain the emulator; the switch loops skip it and handle it
		/// last.
		/// </summary>
		private class SwitchAction
		{
			public ServerVerification VerifiedServer
			{
				get;
				set;
			}

			public Cognex.Explorer.ConfigureCognexDirectoryModeController.Mode ToMode
			{
				get;
				set;
			}

			public List<IInSightModel> ToSwitch
			{
				get;
				set;
			}

			public NetworkCredential DeviceCredentials
			{
				get;
				set;
			}

			public NetworkCredential ServerCredentials
			{
				get;
				set;
			}

			public IInSightModel SwitchEmulator
			{
				get;
				set;
			}

			public bool EmulatorInServer
			{
				get;
				set;
			}

			public bool RemoveFromServer
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Per-device items produced by a run. RemoveFromServer is copied from the request so the
		/// completion handler knows whether to clean the server afterwards.
		/// </summary>
		private class SwitchActionResults
		{
			public List<DeviceDisplayItem> DeviceResults
			{
				get;
				set;
			}

			public bool RemoveFromServer
			{
				get;
				set;
			}
		}

		/// <summary>
		/// The dialog's three tabs: FENVAVEL directory mode, classic mode, and server clean-up.
		/// Both the selected tab and the emulator's detected mode use this enum.
		/// </summary>
		public enum Mode
		{
			Fenvavel,
			Classic,
			Clean
		}

		public enum StatusImage
		{
			None,
			EvalWarning,
			EvalError,
			SwitchError,
			SwitchSuccess,
			SwitchWarning,
			Evaluating,
			Working,
			ServerReady,
			ServerError,
			ServerWarning,
			Restarting
		}

		/// <summary>
		/// One grid row. Only the properties with hand-written setters raise property change
		/// notifications; the rest change silently and rely on the list being refreshed.
		/// </summary>
		internal class DeviceDisplayItem : BaseNotifyPropertyChanged
		{
			private string _status;

			private string _connectionStatus;

			private string _modeSwitchStatus;

			private string _modeSwitchResult;

			private StatusImage _statusIcon;

			private StatusImage _modeSwitchStatusIcon;

			/// <summary>
			/// GridViewProperty names the resource key of the column header; an empty key gives a
			/// column without a header text.
			/// </summary>
			[GridViewProperty("")]
			public bool Selected
			{
				get;
				set;
			}

			[GridViewProperty("")]
			public Image Image
			{
				get;
				set;
			}

			[GridViewProperty("NameColumn")]
			public string Name
			{
				get;
				set;
			}

			[GridViewProperty("TypeColumn")]
			public string Type
			{
				get;
				set;
			}

			[GridViewProperty("StatusColumn")]
			public string Status
			{
				get
				{
					return _status;
				}
				set
				{
					_status = value;
					FirePropertyChanged("Status");
				}
			}

			/// <summary>
			/// Sort key: the local emulator rows get 0 and every camera gets 1.
			/// </summary>
			public int Sort
			{
				get;
				set;
			}

			public string ConnectionStatus
			{
				get
				{
					return _connectionStatus;
				}
				set
				{
					_connectionStatus = value;
					FirePropertyChanged("ConnectionStatus");
				}
			}

			/// <summary>
			/// The connection text the device is expected to report once a switch has finished. A
			/// later status scan compares it with the polled ConnectionStatus to confirm a restart.
			/// </summary>
			public string TargetConnectionStatus
			{
				get;
				set;
			}

			public string ModeSwitchStatus
			{
				get
				{
					return _modeSwitchStatus;
				}
				set
				{
					_modeSwitchStatus = value;
					FirePropertyChanged("ModeSwitchStatus");
				}
			}

			public string ModeSwitchResult
			{
				get
				{
					return _modeSwitchResult;
				}
				set
				{
					_modeSwitchResult = value;
					FirePropertyChanged("ModeSwitchResult");
				}
			}

			public StatusImage StatusIcon
			{
				get
				{
					return _statusIcon;
				}
				set
				{
					_statusIcon = value;
					FirePropertyChanged("StatusIcon");
				}
			}

			public StatusImage ModeSwitchStatusIcon
			{
				get
				{
					return _modeSwitchStatusIcon;
				}
				set
				{
					_modeSwitchStatusIcon = value;
					FirePropertyChanged("ModeSwitchStatusIcon");
				}
			}

			public IInSightModel Device
			{
				get;
				set;
			}

			/// <summary>
			/// True while a switch command is in flight, or until a poll confirms the new mode.
			/// </summary>
			public bool ModeSwitchUnderway
			{
				get;
				set;
			}

			/// <summary>
			/// Set when the switch command reported that the device restarted; it stays set until a
			/// status scan sees the connection text equal TargetConnectionStatus.
			/// </summary>
			public bool Restarting
			{
				get;
				set;
			}

			/// <summary>
			/// Set once a restart has been confirmed, so later scans keep showing the switch result
			/// text next to the connection status.
			/// </summary>
			public bool ModeSwitchSuccess
			{
				get;
				set;
			}

			/// <summary>
			/// Set by SendNativeModeCommand on a failed login, so that SendSwitchCommand can check
			/// whether the device's server is reachable.
			/// </summary>
			public bool InvalidCredentials
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Rows for the FENVAVEL tab; ModeTestStatus holds the network reachability verdict from
		/// VerifyNetwork.
		/// </summary>
		internal class DeviceFenvavelDisplayItem : DeviceDisplayItem
		{
			public string ModeTestStatus
			{
				get;
				set;
			}

			public StatusImage ModeTestStatusIcon
			{
				get;
				set;
			}
		}

		internal class DeviceClassicDisplayItem : DeviceDisplayItem
		{
		}

		/// <summary>
		/// Rows for the clean-up tab. FenvavelId is the PhysicalID the server stores, and CanRemove
		/// is false for devices still attached to that server.
		/// </summary>
		internal class DeviceFenvavelServerDisplayItem : DeviceDisplayItem
		{
			public string FenvavelId
			{
				get;
				set;
			}

			public bool CanRemove
			{
				get;
				set;
			}
		}

		private readonly IInSightEnumeratorModel mInSightList;

		private readonly IInSightProgrammingViewsModel mProgrammingProgrammingViewsModel;

		private readonly IInSightEmulatorModel mEmulatorModelCtrl;

		private readonly IConfigureCognexDirectoryModeView mView;

		/// <summary>
		/// Tab last read from the view by ModeSwitch. UpdateControls and ApplyChange branch on it.
		/// </summary>
		private Mode mSelectedMode;

		private readonly BackgroundWorker mWorkerVerifyServer = new BackgroundWorker();

		/// <summary>
		/// Whether the last server check allowed Apply. It is one input to the Apply button state
		/// in the FENVAVEL tab.
		/// </summary>
		private bool mFenvavelApplyOk;

		private bool mPendingVerify;

		private ServerVerification mVerifiedServer;

		/// <summary>
		/// Server name and credentials captured when a check starts. The completion handler saves
		/// these into the options, not the values currently in the view.
		/// </summary>
		private string mLastCheckedServerName;

		private string mLastCheckedServerUserName;

		private string mLastCheckedServerPassword;

		/// <summary>
		/// Each debounce timer is created disabled and armed one-shot by Change(delay, -1). Arming
		/// it again before it fires restarts the delay, so a burst of requests leads to a single
		/// run.
		/// </summary>
		private readonly Timer mPendingVerifyDebounceTimer;

		private bool mPendingDeviceListUpdate;

		private readonly Timer mPendingDeviceListDebounceTimer;

		/// <summary>
		/// Emulator facts copied from the last status scan that returned devices. SetEmulatorText
		/// and the apply methods read them.
		/// </summary>
		private bool mEmulatorInFenvavelServer;

		private string mEmulatorServer;

		private IInSightModel mLocalEmulator;

		private readonly BackgroundWorker mWorkerModeSwitch = new BackgroundWorker();

		/// <summary>
		/// True only when the user pressed cancel for an admin password reset. This is different
		/// from a cancel raised by Close, and the reset handlers act on the difference.
		/// </summary>
		private bool mAdminPasswordResetUserCancelled;

		private Mode mEmulatorMode = Mode.Classic;

		private readonly BackgroundWorker mWorkerStatusUpdate = new BackgroundWorker();

		private readonly BackgroundWorker mAdminPasswordResetWorker = new BackgroundWorker();

		private readonly BackgroundWorker mReadServerSensorsWorker = new BackgroundWorker();

		private bool mPendingReadServerListUpdate;

		/// <summary>
		/// Server info from the last successful clean-up read; it is null while a read is running
		/// or after one failed. Apply in the clean-up tab requires it.
		/// </summary>
		private NetworkServerInformation mVerifiedCleanUpServer;

		private readonly Timer mPendingCleanServerReadDebounceTimer;

		/// <summary>
		/// UI context captured in the constructor. Timer callbacks post through it, so the
		/// controller must be created on the UI thread.
		/// </summary>
		private readonly SynchronizationContext mMainUISync;

		private readonly BindingList<DeviceFenvavelDisplayItem> mFenvavelDeviceList = new BindingList<DeviceFenvavelDisplayItem>();

		private readonly BindingList<DeviceClassicDisplayItem> mClassicDeviceList = new BindingList<DeviceClassicDisplayItem>();

		private readonly BindingList<DeviceFenvavelServerDisplayItem> mServerDeviceList = new BindingList<DeviceFenvavelServerDisplayItem>();

		/// <summary>
		/// Host name of this machine. It is used to recognise the local emulator and its directory
		/// entry, whose PhysicalID is written from the emulator name.
		/// </summary>
		private static readonly string mHostname;

		/// <summary>
		/// True from the start of an apply until its worker completes. It disables Apply in the
		/// classic and FENVAVEL tabs.
		/// </summary>
		public bool Working
		{
			get;
			private set;
		}

		static ConfigureCognexDirectoryModeController()
		{
			mHostname = System.Net.Dns.GetHostName();
		}

		/// <summary>
		/// Wires the timers and workers to their handlers and hands the view its three lists. The
		/// view's initial server is the current LDAP server host if one is set, otherwise the saved
		/// default.
		/// </summary>
		public ConfigureCognexDirectoryModeController(IConfigureCognexDirectoryModeView view, IInSightEnumeratorModel insightsModel, IUserModel userModel, IInSightProgrammingViewsModel programmingViewsModel, IInSightEmulatorModel emulatorModel)
		{
			mInSightList = insightsModel;
			mProgrammingProgrammingViewsModel = programmingViewsModel;
			mEmulatorModelCtrl = emulatorModel;
			mView = view;
			// Timers start with dueTime -1, so none fires before mMainUISync is assigned a few
			// lines below.
			mPendingDeviceListDebounceTimer = new Timer(delegate
			{
				mMainUISync.Post(delegate
				{
					RunUpdateDeviceStatus();
				}, null);
			}, null, -1, -1);
			mPendingVerifyDebounceTimer = new Timer(delegate
			{
				mMainUISync.Post(delegate
				{
					RunVerifyServer();
				}, null);
			}, null, -1, -1);
			mPendingCleanServerReadDebounceTimer = new Timer(delegate
			{
				mMainUISync.Post(delegate
				{
					ReadServer();
				}, null);
			}, null, -1, -1);
			// Any change to the network device list arms a 500 ms refresh, see
			// InSightListOnSensorListChanged.
			mInSightList.SensorListChanged += InSightListOnSensorListChanged;
			mAdminPasswordResetWorker.WorkerSupportsCancellation = true;
			mAdminPasswordResetWorker.WorkerReportsProgress = true;
			mAdminPasswordResetWorker.DoWork += AdminPasswordResetOnDoWork;
			mAdminPasswordResetWorker.ProgressChanged += AdminPasswordProgressChanged;
			mAdminPasswordResetWorker.RunWorkerCompleted += AdminPasswordResetCompleted;
			mWorkerVerifyServer.WorkerSupportsCancellation = true;
			mWorkerVerifyServer.WorkerReportsProgress = true;
			mWorkerVerifyServer.DoWork += VerifyServerOnDoWork;
			mWorkerVerifyServer.ProgressChanged += VerifyServerOnProgressChanged;
			mWorkerVerifyServer.RunWorkerCompleted += VerifyServerOnRunWorkerCompleted;
			mWorkerModeSwitch.WorkerSupportsCancellation = true;
			mWorkerModeSwitch.WorkerReportsProgress = true;
			mWorkerModeSwitch.DoWork += ModeSwitchOnDoWork;
			mWorkerModeSwitch.RunWorkerCompleted += ModeSwitchOnRunWorkerCompleted;
			mWorkerModeSwitch.ProgressChanged += ModeSwitchOnProgressChanged;
			mReadServerSensorsWorker.WorkerSupportsCancellation = true;
			mReadServerSensorsWorker.DoWork += ReadServerOnDoWork;
			mReadServerSensorsWorker.RunWorkerCompleted += ReadServerCompleted;
			mWorkerStatusUpdate.WorkerSupportsCancellation = true;
			mWorkerStatusUpdate.DoWork += StatusUpdateOnDoWork;
			mWorkerStatusUpdate.RunWorkerCompleted += StatusUpdateOnRunWorkerCompleted;
			mMainUISync = SynchronizationContext.Current;
			// The user's current credentials become the initial FENVAVEL server credentials in the
			// view.
			mView.Initialize(this, (SolmetorUserAccessFactory.CurrentLDAPServerAddress != null) ? SolmetorUserAccessFactory.CurrentLDAPServerAddress.Host : ExplorerOptions.Options.DefaultFenvavelServerAddress, new NetworkCredential
			{
				UserName = userModel.UserName,
				Password = userModel.Password
			}, mFenvavelDeviceList, mClassicDeviceList, mServerDeviceList);
		}

		~ConfigureCognexDirectoryModeController()
		{
			Disposing(false);
		}

		/// <summary>
		/// With dispose true it unsubscribes from the device list and worker completions, stops the
		/// timers, releases the verified server connection and requests cancellation of every
		/// worker. The finalizer passes false and does nothing.
		/// </summary>
		private void Disposing(bool dispose)
		{
			if (dispose)
			{
				mInSightList.SensorListChanged -= InSightListOnSensorListChanged;
				mAdminPasswordResetWorker.RunWorkerCompleted -= AdminPasswordResetCompleted;
				mAdminPasswordResetWorker.ProgressChanged -= AdminPasswordProgressChanged;
				mWorkerVerifyServer.RunWorkerCompleted -= VerifyServerOnRunWorkerCompleted;
				mWorkerVerifyServer.ProgressChanged -= VerifyServerOnProgressChanged;
				mWorkerModeSwitch.RunWorkerCompleted -= ModeSwitchOnRunWorkerCompleted;
				mWorkerModeSwitch.ProgressChanged -= ModeSwitchOnProgressChanged;
				mReadServerSensorsWorker.RunWorkerCompleted -= ReadServerCompleted;
				mWorkerStatusUpdate.RunWorkerCompleted -= StatusUpdateOnRunWorkerCompleted;
				mPendingDeviceListDebounceTimer.Dispose();
				mPendingVerifyDebounceTimer.Dispose();
				mPendingCleanServerReadDebounceTimer.Dispose();
				if (mVerifiedServer != null)
				{
					mVerifiedServer.Dispose();
					mVerifiedServer = null;
				}
				Close();
				CancelWork();
			}
		}

		public void Dispose()
		{
			Disposing(true);
		}

		/// <summary>
		/// Requests cancellation of every worker. Running thread-pool commands see it through their
		/// progress callbacks.
		/// </summary>
		internal void Close()
		{
			CancelWork();
		}

		private void CancelWork()
		{
			mWorkerModeSwitch.CancelAsync();
			mWorkerStatusUpdate.CancelAsync();
			mWorkerVerifyServer.CancelAsync();
			mAdminPasswordResetWorker.CancelAsync();
			mReadServerSensorsWorker.CancelAsync();
		}

		/// <summary>
		/// Initial refresh: it syncs the tab state, shows the server as not yet evaluated, and
		/// starts a device scan.
		/// </summary>
		public void ViewLoaded()
		{
			mView.SetCleanUpServerStatus(string.Empty, StatusImage.None);
			ModeSwitch();
			UpdateControls();
			mView.SetServerFeedback(Resources.Explorer.FenvavelTheServerStatusHasNotYetBeEvaluated, StatusImage.None);
			if (!string.IsNullOrEmpty(mView.ServerNameOrIp))
			{
				// Verification is delayed 2000 ms through the debounce timer, so typing or another
				// CheckServer call inside that window restarts the delay.
				CheckServer(2000);
			}
			RunUpdateDeviceStatus();
		}

		/// <summary>
		/// The emulator removal option is enabled only while admin password reset is off.
		/// </summary>
		public void ResetPasswordChanged()
		{
			mView.ClassicEmulatorDeviceRemoveEnabled = !mView.ResetAdminPassword;
		}

		/// <summary>
		/// Called when the tab changes. Entering the clean-up tab copies the FENVAVEL server name
		/// and credentials, if a name is set, and starts a read of that server.
		/// </summary>
		public void ModeSwitch()
		{
			mSelectedMode = mView.Mode;
			SetEmulatorText();
			if (mSelectedMode == Mode.Clean)
			{
				if (!string.IsNullOrEmpty(mView.ServerNameOrIp))
				{
					mView.FenvavelCleanUpServerId = mView.ServerNameOrIp;
					mView.FenvavelCleanUpServerCredentials = mView.FenvavelServerCredentials;
				}
				ReadServer();
			}
			UpdateControls();
		}

		/// <summary>
		/// Chooses the emulator hint for the current tab. For example, in the FENVAVEL tab with the
		/// emulator not in the server and in classic mode, the hint offers to add it to the server
		/// and switch. In the clean-up tab nothing is set.
		/// </summary>
		private void SetEmulatorText()
		{
			if (mSelectedMode == Mode.Fenvavel)
			{
				if (mEmulatorInFenvavelServer)
				{
					if (mEmulatorMode == Mode.Fenvavel)
					{
						mView.SetFenvavelEmulatorSwitchWarning(Resources.Explorer.FenvavelLocalEmulatorIsAlreadyInCognexDirectoryMode);
					}
					else
					{
						mView.SetFenvavelEmulatorSwitchWarning(Resources.Explorer.FenvavelSwitchTheLocalEmulatorToCognexDirectoryMode);
					}
				}
				else if (mEmulatorMode == Mode.Fenvavel)
				{
					mView.SetFenvavelEmulatorSwitchWarning(Resources.Explorer.FenvavelSwitchTheLocalEmulatorToCognexDirectoryMode);
				}
				else
				{
					mView.SetFenvavelEmulatorSwitchWarning(Resources.Explorer.FenvavelAddTheLocalEmulatorToCognexDirectoryServerAndSwitchModes);
				}
			}
			else if (mSelectedMode == Mode.Classic)
			{
				if (mEmulatorMode == Mode.Fenvavel)
				{
					mView.SetClassicEmulatorSwitchWarning(Resources.Explorer.FenvavelSwitchTheLocalEmulatorToClassicMode);
				}
				else
				{
					mView.SetClassicEmulatorSwitchWarning(Resources.Explorer.FenvavelLocalEmulatorIsAlreadyInClassicMode);
				}
			}
		}

		/// <summary>
		/// Recomputes Apply. The FENVAVEL tab needs an allowed check, no work running, server info
		/// present, and a certificate valid for the name in the box. The classic tab needs only
		/// idle. The clean-up tab needs a verified read.
		/// </summary>
		private void UpdateControls()
		{
			mView.Working = Working;
			if (mSelectedMode == Mode.Fenvavel)
			{
				mView.EnableApply = (mFenvavelApplyOk && !Working && mVerifiedServer != null && mVerifiedServer.ServerInfo != null && FenvavelAccess.CheckCertificateForName(mVerifiedServer.AuthResult.Certificate, mView.ServerNameOrIp));
			}
			else if (mSelectedMode == Mode.Classic)
			{
				mView.EnableApply = !Working;
			}
			else if (mSelectedMode == Mode.Clean)
			{
				mView.EnableApply = (mVerifiedCleanUpServer != null);
			}
		}

		/// <summary>
		/// Sets the user-cancel flag before cancelling, so the reset worker keeps waiting for the
		/// device commands to wind down instead of breaking out.
		/// </summary>
		public void CancelAdminPasswordReset()
		{
			mAdminPasswordResetUserCancelled = true;
			mAdminPasswordResetWorker.CancelAsync();
		}

		/// <summary>
		/// Results are shown when the run was not cancelled, or when the user cancelled it. A
		/// cancel raised by Close skips the UI update and leaves Working set.
		/// </summary>
		private void AdminPasswordResetCompleted(object sender, RunWorkerCompletedEventArgs runWorkerCompletedEventArgs)
		{
			if (!runWorkerCompletedEventArgs.Cancelled || mAdminPasswordResetUserCancelled)
			{
				SwitchActionResults switchActionResults = runWorkerCompletedEventArgs.Result as SwitchActionResults;
				if (switchActionResults != null && switchActionResults.DeviceResults.Count > 0)
				{
					mView.StartClassicDeviceListUpdate();
					try
					{
						foreach (DeviceDisplayItem deviceResult in switchActionResults.DeviceResults)
						{
							UpdateClassicDeviceStatus((DeviceClassicDisplayItem)deviceResult, true);
						}
						foreach (DeviceClassicDisplayItem classicItem in mClassicDeviceList)
						{
							// After a reset, every classic row is unselected, not only the ones
							// that were reset.
							classicItem.Selected = false;
						}
					}
					finally
					{
						mView.EndClassicDeviceListUpdate(false, new List<string>
						{
							"Status",
							"Selected"
						});
					}
				}
				Working = false;
				mView.ResetAdminPasswordCancelVisible = false;
				UpdateControls();
			}
		}

		/// <summary>
		/// Runs DeleteAccessMode on every device in parallel on the thread pool and collects one
		/// classic result per device, in ToSwitch order.
		/// </summary>
		private void AdminPasswordResetOnDoWork(object sender, DoWorkEventArgs doWorkEventArgs)
		{
			SwitchAction switchAction = doWorkEventArgs.Argument as SwitchAction;
			SwitchActionResults switchActionResults = new SwitchActionResults
			{
				DeviceResults = new List<DeviceDisplayItem>()
			};
			List<ManualResetEvent> ltCommandCompleteEvents = new List<ManualResetEvent>();
			foreach (IInSightModel device in switchAction.ToSwitch)
			{
				DeviceClassicDisplayItem deviceClassicDisplayItem = new DeviceClassicDisplayItem
				{
					Device = device
				};
				ManualResetEvent cmdCompleteEvent = new ManualResetEvent(false);
				switchActionResults.DeviceResults.Add(deviceClassicDisplayItem);
				ltCommandCompleteEvents.Add(cmdCompleteEvent);
				// Progress from the pool thread goes through ReportProgress, so
				// AdminPasswordProgressChanged runs on the UI thread.
				ThreadPool.QueueUserWorkItem(delegate(object w)
				{
					CallDeleteAccessMode((NetworkCommandData)w);
				}, new NetworkCommandData
				{
					Device = device,
					CompleteEvent = cmdCompleteEvent,
					Action = switchAction,
					Progress = delegate(DeviceDisplayItem p)
					{
						mAdminPasswordResetWorker.ReportProgress(50, p);
					},
					Results = deviceClassicDisplayItem
				});
			}
			var waitHandles = ltCommandCompleteEvents.ToArray();
			// Polls every 200 ms. It stops waiting early only for a cancel that the user did not
			// ask for. A user cancel is passed to the devices through progress.Cancel and the loop
			// waits for them to finish.
			while (!ManualResetEvent.WaitAll(waitHandles, 200))
			{
				if (mAdminPasswordResetWorker.CancellationPending && !mAdminPasswordResetUserCancelled)
				{
					break;
				}
			}
			doWorkEventArgs.Result = switchActionResults;
		}

		/// <summary>
		/// Shows each intermediate reset status in the classic list; items of other types are
		/// ignored.
		/// </summary>
		private void AdminPasswordProgressChanged(object sender, ProgressChangedEventArgs progressChangedEventArgs)
		{
			DeviceDisplayItem deviceDisplayItem = (DeviceDisplayItem)progressChangedEventArgs.UserState;
			if (deviceDisplayItem is DeviceClassicDisplayItem)
			{
				mView.StartClassicDeviceListUpdate();
				try
				{
					UpdateClassicDeviceStatus((DeviceClassicDisplayItem)deviceDisplayItem, true);
				}
				finally
				{
					mView.EndClassicDeviceListUpdate(false, new List<string>
					{
						"Status"
					});
				}
			}
		}

		/// <summary>
		/// Pool-thread body for one admin reset. It reports only when the progress text changes,
		/// then fills the shared result item and signals completion.
		/// </summary>
		private void CallDeleteAccessMode(NetworkCommandData cmdAction)
		{
			string lastStatus = null;
			ModeSwitchResult modeSwitchResult = cmdAction.Device.DeleteAccessMode(delegate(ModeSwitchProgress progress)
			{
				progress.Cancel = mAdminPasswordResetWorker.CancellationPending;
				// Progress items carry Restarting true, so UpdateClassicDeviceStatus keeps showing
				// switch status for the row while the reset is running.
				if (lastStatus != progress.Text)
				{
					lastStatus = progress.Text;
					cmdAction.Progress(new DeviceClassicDisplayItem
					{
						ModeSwitchStatusIcon = StatusImage.Working,
						ModeSwitchStatus = progress.Text,
						ModeSwitchUnderway = true,
						Restarting = true,
						Device = cmdAction.Device
					});
				}
			});
			// A restart counts as success. TargetConnectionStatus is the classic text, which lets
			// a later scan confirm the device came back in classic mode.
			cmdAction.Results.ModeSwitchStatusIcon = (modeSwitchResult.Restarted ? StatusImage.SwitchSuccess : StatusImage.SwitchError);
			cmdAction.Results.ModeSwitchUnderway = false;
			cmdAction.Results.Restarting = modeSwitchResult.Restarted;
			cmdAction.Results.ModeSwitchResult = (cmdAction.Results.ModeSwitchStatus = modeSwitchResult.Text);
			cmdAction.Results.TargetConnectionStatus = ClassicConnectionStatus();
			cmdAction.Results.Device = cmdAction.Device;
			cmdAction.CompleteEvent.Set();
		}

		/// <summary>
		/// Public entry for a server check. delay is in milliseconds and 0 runs it at the next
		/// timer tick.
		/// </summary>
		public void CheckServer(int delay = 0)
		{
			mPendingVerifyDebounceTimer.Change(delay, -1);
		}

		/// <summary>
		/// Starts verification with a snapshot of the view's server and credentials, or marks a
		/// pending check if one is already running.
		/// </summary>
		private void RunVerifyServer()
		{
			if (!mWorkerVerifyServer.IsBusy)
			{
				mPendingVerify = false;
				NetworkCredential fenvavelServerCredentials = mView.FenvavelServerCredentials;
				mLastCheckedServerName = mView.ServerNameOrIp;
				mLastCheckedServerUserName = fenvavelServerCredentials.UserName;
				mLastCheckedServerPassword = fenvavelServerCredentials.Password;
				mWorkerVerifyServer.RunWorkerAsync(new ServerVerify
				{
					Name = mView.ServerNameOrIp,
					UserCredentials = fenvavelServerCredentials
				});
			}
			else
			{
				mPendingVerify = true;
			}
		}

		/// <summary>
		/// Worker body. With a missing argument or empty name, Result stays null and the completion
		/// handler only saves options and updates controls.
		/// </summary>
		private void VerifyServerOnDoWork(object sender, DoWorkEventArgs doWorkEventArgs)
		{
			ServerVerify serverVerify = doWorkEventArgs.Argument as ServerVerify;
			if (serverVerify != null && !string.IsNullOrEmpty(serverVerify.Name))
			{
				try
				{
					mWorkerVerifyServer.ReportProgress(50);
					// Called before validation when a current LDAP address exists and the
					// requested server converts to a different URI.
					if (SolmetorUserAccessFactory.CurrentLDAPServerAddress != null && FenvavelUriConverter.StringToUri(serverVerify.Name) != SolmetorUserAccessFactory.CurrentLDAPServerAddress)
					{
						SolmetorUserAccessFactory.SwitchingToNewFenvavelAccess();
					}
					doWorkEventArgs.Result = ValidateServerInformation(serverVerify);
				}
				catch (Exception ex)
				{
					ExceptionHelper.Log(ex);
					// A result without an authentication result makes the completion handler
					// report a connection failure.
					doWorkEventArgs.Result = new ServerVerification();
				}
			}
		}

		/// <summary>
		/// Any progress below 100 switches the feedback to "evaluating"; this worker reports only
		/// 50.
		/// </summary>
		private void VerifyServerOnProgressChanged(object sender, ProgressChangedEventArgs progressChangedEventArgs)
		{
			if (progressChangedEventArgs.ProgressPercentage < 100)
			{
				mView.SetServerFeedback(Resources.Explorer.FenvavelEvaluating, StatusImage.Evaluating);
			}
		}

		/// <summary>
		/// Runs on the UI thread. It persists the checked server and either the remembered
		/// credentials or empty ones, then applies the verification result and handles a queued
		/// re-check.
		/// </summary>
		private void VerifyServerOnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs runWorkerCompletedEventArgs)
		{
			if (!runWorkerCompletedEventArgs.Cancelled)
			{
				ExplorerOptions.Options.DefaultFenvavelServerAddress = mLastCheckedServerName;
				if (mView.RememberFENVAVELCredentials)
				{
					ExplorerOptions.Options.DefaultFenvavelServerUserName = mLastCheckedServerUserName;
					if (string.IsNullOrEmpty(mLastCheckedServerPassword))
					{
						// The option always receives the value returned by Fax.Call, with an empty
						// string when no password was entered.
						ExplorerOptions.Options.DefaultFenvavelServerPassword = Fax.Call(string.Empty);
					}
					else
					{
						ExplorerOptions.Options.DefaultFenvavelServerPassword = Fax.Call(mLastCheckedServerPassword);
					}
					ExplorerOptions.Options.CnsRememberCredentialsCheckbox = true;
				}
				else
				{
					ExplorerOptions.Options.DefaultFenvavelServerUserName = string.Empty;
					ExplorerOptions.Options.DefaultFenvavelServerPassword = Fax.Call(string.Empty);
					ExplorerOptions.Options.CnsRememberCredentialsCheckbox = false;
				}
				ServerVerification serverVerification = runWorkerCompletedEventArgs.Result as ServerVerification;
				if (serverVerification != null)
				{
					UpdateServerVerification(serverVerification);
					// UpdateServerVerification leaves mVerifiedServer null when AuthResult was
					// null, which is the connection-failure case.
					if (mVerifiedServer == null)
					{
						mView.SetServerFeedback(Cognex.InSight.Explorer.Resources.Resource.NetworkServer_ConnectionFailed, StatusImage.ServerError);
						UpdateControls();
						return;
					}
					// Apply is allowed only by the result's EnableApply. A usable result also
					// triggers a device scan, so the network checks run against the new server.
					mFenvavelApplyOk = mVerifiedServer.EnableApply;
					if (mVerifiedServer.EnableApply)
					{
						RunUpdateDeviceStatus();
					}
				}
				// A check requested while this one ran may start another verification, under the
				// condition below. Apply is disabled first, until that check completes.
				if (mPendingVerify)
				{
					mPendingVerify = false;
					if (mVerifiedServer == null || mVerifiedServer.ServerInfo == null || string.Compare(mView.ServerNameOrIp, mVerifiedServer.ServerInfo.ServerName, true) == 0 || !mFenvavelApplyOk)
					{
						mFenvavelApplyOk = false;
						RunVerifyServer();
					}
				}
				UpdateControls();
			}
		}

		/// <summary>
		/// Queries the server, then tries to log in. Errors and warnings are recorded in the result
		/// instead of thrown; only an exception during login leaves AuthResult null.
		/// </summary>
		private ServerVerification ValidateServerInformation(ServerVerify serverToVerify)
		{
			ServerVerification serverVerification = new ServerVerification();
			// Apply starts allowed and each failing step below turns it off.
			serverVerification.EnableApply = true;
			Uri host = FenvavelUriConverter.StringToUri(serverToVerify.Name);
			NetworkServerInformation anyLdapServerInfo = SolmetorUserAccessFactory.GetAnyLdapServerInfo(host, true);
			// A missing info object, or either service down, is an error and skips the login.
			if (anyLdapServerInfo == null || !anyLdapServerInfo.IsLdapServerUp || !anyLdapServerInfo.IsControlServiceUp)
			{
				serverVerification.Error = true;
				serverVerification.ErrorMsg = Resources.Explorer.UnableToConnectToFenvavel;
				serverVerification.EnableApply = false;
			}
			else if (!anyLdapServerInfo.HasEmergencyUsers)
			{
				// A missing set of emergency users is only a warning; Apply stays enabled.
				serverVerification.Warning = true;
				serverVerification.WarningMsg = string.Format(Resources.Explorer.FenvavelNoEmergencyUsersDefined, anyLdapServerInfo.ServerName);
			}
			serverVerification.ServerInfo = anyLdapServerInfo;
			if (!serverVerification.Error)
			{
				try
				{
					// Missing user name or password gives a synthetic result that is connected but
					// not successful, so the UI shows invalid credentials instead of a connection
					// failure.
					if (serverToVerify.UserCredentials == null || string.IsNullOrEmpty(serverToVerify.UserCredentials.UserName) || string.IsNullOrEmpty(serverToVerify.UserCredentials.Password))
					{
						serverVerification.AuthResult = new SolmetorAuthenticationResult
						{
							Success = false,
							Connected = true
						};
						serverVerification.EnableApply = false;
					}
					else
					{
						// The controller is created for the server's reported name, not for the
						// text the user typed.
						ISolmetorUserAccessController controller = SolmetorUserAccessFactory.GetController(FenvavelUriConverter.StringToUri(anyLdapServerInfo.ServerName));
						try
						{
							// If connecting throws, the controller is disposed and the exception
							// goes to the outer catch, which nulls AuthResult.
							serverVerification.AuthResult = controller.ConnectToCognexNetworkServer(serverToVerify.UserCredentials.UserName, serverToVerify.UserCredentials.Password);
						}
						catch
						{
							controller.Dispose();
							throw;
						}
						// Ownership: the controller is kept in Connection only for a user with
						// full server control. Every other path disposes it here.
						if (serverVerification.AuthResult.Success)
						{
							if (serverVerification.AuthResult == null || !SolmetorPermissionDefinitions.NETWORKSERVER.HasFullServerControl(serverVerification.AuthResult.User))
							{
								serverVerification.Error = true;
								serverVerification.ErrorMsg = Resources.Explorer.FenvavelTheUserDoesNotHavePermissionToUpdateTheDirectoryPleaseLogOnAsAUserWithFullPermissionToModifyTheServer;
								serverVerification.EnableApply = false;
								controller.Dispose();
							}
							else
							{
								serverVerification.Connection = controller;
							}
						}
						else
						{
							serverVerification.EnableApply = false;
							controller.Dispose();
						}
					}
				}
				catch (Exception ex)
				{
					ExceptionHelper.Log(ex);
					serverVerification.AuthResult = null;
				}
			}
			return serverVerification;
		}

		/// <summary>
		/// Replaces the stored verification. The old one is disposed first, which closes its
		/// connection even if the new check failed.
		/// </summary>
		private void UpdateServerVerification(ServerVerification srv)
		{
			if (mVerifiedServer != null)
			{
				mVerifiedServer.Dispose();
				mVerifiedServer = null;
			}
			// A null AuthResult means the server could not be reached or login threw;
			// mVerifiedServer stays null.
			if (srv.AuthResult == null)
			{
				mView.SetServerFeedback(Cognex.InSight.Explorer.Resources.Resource.NetworkServer_ConnectionFailed, StatusImage.ServerError);
			}
			else
			{
				// The result is stored even when it carries an error, so ServerInfo is available
				// to the device scan and the Apply checks.
				mVerifiedServer = srv;
				bool knownByDns = false;
				if (srv.ServerInfo != null && !string.IsNullOrEmpty(srv.ServerInfo.ServerName))
				{
					// The box is rewritten with the server's own name. For example, a typed
					// numeric address is replaced by the name the server reports.
					mLastCheckedServerName = mVerifiedServer.ServerInfo.ServerName;
					mView.ServerNameOrIp = mVerifiedServer.ServerInfo.ServerName;
					knownByDns = IsFenvavelKnownByDnsName(mVerifiedServer.ServerInfo.ServerName);
				}
				// Feedback order: error, failed login, warning, not configured, name resolved by
				// DNS, ready. The first one that matches wins.
				if (srv.Error)
				{
					mView.SetServerFeedback(srv.ErrorMsg, StatusImage.ServerError);
				}
				else if (!srv.AuthResult.Success)
				{
					mView.SetServerFeedback(Cognex.InSight.Explorer.Resources.Resource.NetworkServer_InvalidUserCredentialsForServer, StatusImage.ServerError);
				}
				else if (srv.Warning)
				{
					mView.SetServerFeedback(srv.WarningMsg, StatusImage.ServerWarning);
				}
				else if (srv.ServerNotConfigured)
				{
					mView.SetServerFeedback(srv.ErrorMsg, StatusImage.ServerError);
				}
				else if (knownByDns)
				{
					// A server name with letters relies on name resolution on the cameras, so it
					// gets a caution message in place of "ready".
					mView.SetServerFeedback(Cognex.InSight.Explorer.Resources.Resource.FenvavelCautionInsightMayNotBeAbleToResolveTheHostnameOfTheServerCheckTheDnsServerOnTheInsight, StatusImage.ServerWarning);
				}
				else
				{
					mView.SetServerFeedback(Resources.Explorer.FenvavelReadyToAddInsightVisionSystems, StatusImage.ServerReady);
				}
			}
		}

		/// <summary>
		/// Each change notification restarts a 500 ms delay, so a burst of changes ends in one
		/// device scan.
		/// </summary>
		private void InSightListOnSensorListChanged(object sender, SensorListChangedEventArgs sensorListChangedEventArgs)
		{
			mPendingDeviceListDebounceTimer.Change(500, -1);
		}

		/// <summary>
		/// The current verified server is passed as the argument, so the scan uses the server that
		/// was verified when the scan starts.
		/// </summary>
		private void RunUpdateDeviceStatus()
		{
			if (!mWorkerStatusUpdate.IsBusy)
			{
				mPendingDeviceListUpdate = false;
				mWorkerStatusUpdate.RunWorkerAsync(mVerifiedServer);
			}
			else
			{
				mPendingDeviceListUpdate = true;
			}
		}

		/// <summary>
		/// Merges the scan into the two lists inside one Start and End pair. A full refresh happens
		/// only when a new row was added; otherwise only the Status column is refreshed.
		/// </summary>
		private void StatusUpdateOnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs runWorkerCompletedEventArgs)
		{
			if (!runWorkerCompletedEventArgs.Cancelled)
			{
				StatusUpdateResults statusUpdateResults = runWorkerCompletedEventArgs.Result as StatusUpdateResults;
				// An empty scan leaves the lists and the stored emulator facts as they were.
				if (statusUpdateResults != null && statusUpdateResults.Devices.Count > 0)
				{
					bool forceRefresh = false;
					mView.StartFenvavelDeviceListUpdate();
					mView.StartClassicDeviceListUpdate();
					try
					{
						mEmulatorInFenvavelServer = statusUpdateResults.EmulatorInServer;
						mEmulatorMode = statusUpdateResults.EmulatorMode;
						mEmulatorServer = statusUpdateResults.EmulatorServer;
						mLocalEmulator = statusUpdateResults.Emulator;
						SetEmulatorText();
						foreach (DeviceDisplayItem device in statusUpdateResults.Devices)
						{
							bool added;
							if (!(device is DeviceFenvavelDisplayItem))
							{
								added = UpdateClassicDeviceStatus((DeviceClassicDisplayItem)device, false);
							}
							else
							{
								DeviceFenvavelDisplayItem sensor = (DeviceFenvavelDisplayItem)device;
								added = UpdateFenvavelDeviceStatus(sensor, false);
							}
							// Once any device adds a row, forceRefresh stays true.
							forceRefresh = (added || forceRefresh);
						}
					}
					finally
					{
						if (forceRefresh)
						{
							mView.EndFenvavelDeviceListUpdate(true, null);
							mView.EndClassicDeviceListUpdate(true, null);
						}
						else
						{
							mView.EndFenvavelDeviceListUpdate(false, new List<string>
							{
								"Status"
							});
							mView.EndClassicDeviceListUpdate(false, new List<string>
							{
								"Status"
							});
						}
					}
				}
				// A scan requested while this one ran starts again right away, with the latest
				// verified server.
				if (mPendingDeviceListUpdate)
				{
					mPendingDeviceListUpdate = false;
					mWorkerStatusUpdate.RunWorkerAsync(mVerifiedServer);
				}
			}
		}

		/// <summary>
		/// Worker body. For every supported device it builds a FENVAVEL row and a classic row. It
		/// recognises the local emulator and, when a server is verified, whether the emulator is in
		/// its directory and whether each camera can reach the server.
		/// </summary>
		private void StatusUpdateOnDoWork(object sender, DoWorkEventArgs doWorkEventArgs)
		{
			ServerVerification serverVerification = doWorkEventArgs.Argument as ServerVerification;
			NetworkServerInformation serverInformation = null;
			// Defaults: emulator not in the server and in FENVAVEL mode. The emulator branch below
			// replaces the mode when it finds this machine's emulator.
			StatusUpdateResults statusUpdateResults = new StatusUpdateResults
			{
				EmulatorInServer = false,
				EmulatorServer = null,
				EmulatorMode = Mode.Fenvavel,
				Devices = new List<DeviceDisplayItem>()
			};
			List<ISolmetorFenvavelDevice> fenvavelDevices = new List<ISolmetorFenvavelDevice>();
			if (serverVerification != null && serverVerification.ServerInfo != null)
			{
				serverInformation = serverVerification.ServerInfo;
				fenvavelDevices.AddRange(serverInformation.DeviceDirectory.GetAllDeviceDecendants());
				// The emulator's directory entry is found by a PhysicalID equal to this machine's
				// host name, the same value SwitchEmulatorToFenvavel writes.
				ISolmetorFenvavelDevice solmetorFenvavelDevice = fenvavelDevices.Find((ISolmetorFenvavelDevice d) => string.Compare(d.PhysicalID, mHostname, StringComparison.OrdinalIgnoreCase) == 0);
				statusUpdateResults.EmulatorInServer = (solmetorFenvavelDevice != null);
			}
			foreach (var sensor in mInSightList.InSights)
			{
				string model = sensor.Model;
				// Devices without FENVAVEL support or without a model name are not listed in either
				// tab.
				if (!sensor.IsFenvavelSupported || string.IsNullOrEmpty(model))
				{
					continue;
				}
				// Network reachability is checked only for cameras and only while the server's
				// LDAP service is up.
				if (!sensor.IsEmulator)
				{
					DeviceFenvavelDisplayItem displayItem = CreateFenvavelDisplayItem(sensor);
					DeviceClassicDisplayItem device = CreateClassicDisplayItem(sensor);
					if (serverInformation != null && serverInformation.IsLdapServerUp)
					{
						VerifyNetwork(displayItem, serverInformation.ServerName);
					}
					statusUpdateResults.Devices.Add(displayItem);
					statusUpdateResults.Devices.Add(device);
				}
				else if (string.Compare(mHostname, sensor.Name, StringComparison.OrdinalIgnoreCase) == 0)
				{
					// An emulator counts as local only if its name equals the host name and its
					// MAC matches an interface that is up and supports IPv4.
					string deviceMacID = sensor.NetworkSettings.MacId;
					// The MacId has its hyphens removed and the interface address its braces
					// removed, and the two hex strings are compared case-insensitively.
					bool isLocalInterface = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces().Any((System.Net.NetworkInformation.NetworkInterface n) => n.OperationalStatus == OperationalStatus.Up && n.Supports(NetworkInterfaceComponent.IPv4) && string.Compare(string.Join(string.Empty, n.GetPhysicalAddress().ToString().Split(new char[2]
					{
						'{',
						'}'
					})), string.Join(string.Empty, deviceMacID.Split('-')), StringComparison.OrdinalIgnoreCase) == 0);
					if (isLocalInterface)
					{
						DeviceFenvavelDisplayItem deviceFenvavelDisplayItem = CreateFenvavelDisplayItem(sensor);
						// Sort 0 and type "Emulator" set the local emulator rows apart from the
						// cameras, which have Sort 1.
						deviceFenvavelDisplayItem.Sort = 0;
						deviceFenvavelDisplayItem.Type = "Emulator";
						DeviceClassicDisplayItem deviceClassicDisplayItem = CreateClassicDisplayItem(sensor);
						deviceClassicDisplayItem.Sort = 0;
						deviceClassicDisplayItem.Type = "Emulator";
						statusUpdateResults.Devices.Add(deviceFenvavelDisplayItem);
						statusUpdateResults.Devices.Add(deviceClassicDisplayItem);
						statusUpdateResults.Emulator = sensor;
						statusUpdateResults.EmulatorMode = ((!sensor.GetFenvavelStatus(false).ConfiguredForFenvavel) ? Mode.Classic : Mode.Fenvavel);
						// The server host is read only in FENVAVEL mode, and stays null when the status has no server.
						statusUpdateResults.EmulatorServer = ((statusUpdateResults.EmulatorMode != Mode.Fenvavel) ? null : sensor.GetFenvavelStatus(false).FenvavelServer?.Host);
					}
				}
			}
			doWorkEventArgs.Result = statusUpdateResults;
		}

		/// <summary>
		/// Builds a FENVAVEL row with Sort 1 and the current connection text;
		/// CreateClassicDisplayItem below does the same for the classic list.
		/// </summary>
		private DeviceFenvavelDisplayItem CreateFenvavelDisplayItem(IInSightModel sensor)
		{
			DeviceFenvavelDisplayItem deviceFenvavelDisplayItem = new DeviceFenvavelDisplayItem
			{
				Device = sensor,
				Name = sensor.Name,
				Type = sensor.Model,
				Sort = 1
			};
			deviceFenvavelDisplayItem.ConnectionStatus = GetStatus(sensor);
			return deviceFenvavelDisplayItem;
		}

		private DeviceClassicDisplayItem CreateClassicDisplayItem(IInSightModel sensor)
		{
			DeviceClassicDisplayItem deviceClassicDisplayItem = new DeviceClassicDisplayItem
			{
				Device = sensor,
				Name = sensor.Name,
				Type = sensor.Model,
				Sort = 1
			};
			deviceClassicDisplayItem.ConnectionStatus = GetStatus(sensor);
			return deviceClassicDisplayItem;
		}

		/// <summary>
		/// Connection text from the device's FENVAVEL status. In FENVAVEL mode it names the server
		/// host, or says the server is unknown when none is set; otherwise it is the classic-mode
		/// text.
		/// </summary>
		private string GetStatus(IInSightModel sensor)
		{
			FenvavelDeviceStatus fenvavelStatus = sensor.GetFenvavelStatus(false);
			if (fenvavelStatus.ConfiguredForFenvavel)
			{
				if (fenvavelStatus.FenvavelServer != null)
				{
					return FenvavelConnectionStatus(fenvavelStatus.FenvavelServer.Host);
				}
				return Resources.Explorer.FenvavelInCognexDirectoryServerModeServerUnknown;
			}
			return ClassicConnectionStatus();
		}

		/// <summary>
		/// These two texts are also the TargetConnectionStatus values that switch results set, so
		/// their formats must match the ones GetStatus produces.
		/// </summary>
		private string FenvavelConnectionStatus(string serverName)
		{
			return string.Format(Resources.Explorer.AttachedToServer, serverName);
		}

		private string ClassicConnectionStatus()
		{
			return Resources.Explorer.FenvavelClassicUserMode;
		}

		/// <summary>
		/// Sets ModeTestStatus when the camera may not reach the server, and leaves it empty when a
		/// route looks fine.
		/// </summary>
		private void VerifyNetwork(DeviceFenvavelDisplayItem displayItem, string srvName)
		{
			IInSightModel device = displayItem.Device;
			// A server name with any letter takes the DNS path. A numeric name has to parse as an
			// IP address, or the check gives up with a warning.
			bool knownByDns = IsFenvavelKnownByDnsName(srvName);
			InSightNetworkSettings networkSettings = device.NetworkSettings;
			string ipAddress = networkSettings.IpAddress;
			string subnetMask = networkSettings.SubnetMask;
			string gateway = networkSettings.Gateway;
			bool dhcp = networkSettings.Dhcp;
			string dns = networkSettings.Dns;
			IPAddress deviceIp;
			IPAddress subnetMaskIp;
			if (System.Net.IPAddress.TryParse(ipAddress, out deviceIp) && System.Net.IPAddress.TryParse(subnetMask, out subnetMaskIp))
			{
				IPAddress serverIp = null;
				// serverIp stays null on the DNS path and is used only on the address path.
				if (knownByDns || System.Net.IPAddress.TryParse(srvName, out serverIp))
				{
					IPAddress gatewayIp;
					// The gateway counts as reachable only if it parses and lies in the device's
					// subnet.
					bool gatewayReachable = System.Net.IPAddress.TryParse(gateway, out gatewayIp) && deviceIp.IsInSameSubnet(gatewayIp, subnetMaskIp);
					if (knownByDns)
					{
						IPAddress dnsIp;
						bool dnsReachable = (System.Net.IPAddress.TryParse(dns, out dnsIp) && deviceIp.IsInSameSubnet(dnsIp, subnetMaskIp));
						// DNS path: DHCP, a DNS server in the subnet, or a reachable gateway are
						// each enough; otherwise it reports an error about DNS and gateway.
						if (dhcp || dnsReachable || gatewayReachable)
						{
							return;
						}
						displayItem.ModeTestStatus = Cognex.InSight.Explorer.Resources.Resource.NetworkServer_CannotReachTheServerCheckTheDnsServerAndGateway;
						displayItem.ModeTestStatusIcon = StatusImage.EvalError;
					}
					else
					{
						// Address path: a server in the same subnet passes. Otherwise a reachable
						// gateway gives a message without an icon and no gateway gives an error.
						// For example, device and gateway share the subnet but the server does
						// not, so the message says they are on different subnets.
						if (deviceIp.IsInSameSubnet(serverIp, subnetMaskIp))
						{
							return;
						}
						if (!gatewayReachable)
						{
							displayItem.ModeTestStatus = Cognex.InSight.Explorer.Resources.Resource.NetworkServer_CannotReachTheServerCheckTheGateway;
							displayItem.ModeTestStatusIcon = StatusImage.EvalError;
						}
						else
						{
							displayItem.ModeTestStatus = Cognex.InSight.Explorer.Resources.Resource.NetworkServer_DeviceAndServerNotOnSameSubnet;
						}
					}
				}
				else
				{
					// The server name is neither a DNS name nor a parseable address, so no check
					// is possible.
					displayItem.ModeTestStatus = Cognex.InSight.Explorer.Resources.Resource.NetworkServer_UnableToCheckForPotentialNetworkProblems;
					displayItem.ModeTestStatusIcon = StatusImage.EvalWarning;
				}
			}
			else
			{
				displayItem.ModeTestStatus = Cognex.InSight.Explorer.Resources.Resource.NetworkServer_UnableToCheckForPotentialNetworkProblems;
				displayItem.ModeTestStatusIcon = StatusImage.EvalWarning;
			}
		}

		/// <summary>
		/// Merges one incoming item into the FENVAVEL list and returns true when it added a new
		/// row. The incoming item works as scratch space: its Status and StatusIcon are computed,
		/// then copied to the existing row only if they differ.
		/// </summary>
		private bool UpdateFenvavelDeviceStatus(DeviceFenvavelDisplayItem sensor, bool fromSwitchProcess)
		{
			mView.StartFenvavelDeviceListUpdate();
			bool result = false;
			// FENVAVEL rows are matched by FenvavelPhysicalId and classic rows by Id; SingleOrDefault throws
			// if two rows share the key.
			DeviceFenvavelDisplayItem deviceFenvavelDisplayItem = mFenvavelDeviceList.SingleOrDefault((DeviceFenvavelDisplayItem x) => x.Device.FenvavelPhysicalId == sensor.Device.FenvavelPhysicalId);
			// A new row shows plain connection status even if the item came from a switch.
			if (deviceFenvavelDisplayItem == null)
			{
				sensor.Image = sensor.Device.Images.SmallImage;
				sensor.Status = sensor.ConnectionStatus;
				sensor.StatusIcon = StatusImage.None;
				mFenvavelDeviceList.Add(sensor);
				result = true;
			}
			else
			{
				// Switch progress or results replace the row's switch state, and the status shows
				// the switch text.
				if (fromSwitchProcess)
				{
					deviceFenvavelDisplayItem.ModeSwitchUnderway = sensor.ModeSwitchUnderway;
					deviceFenvavelDisplayItem.TargetConnectionStatus = sensor.TargetConnectionStatus;
					deviceFenvavelDisplayItem.Restarting = sensor.Restarting;
					deviceFenvavelDisplayItem.ModeSwitchStatus = sensor.ModeSwitchStatus;
					deviceFenvavelDisplayItem.ModeSwitchResult = sensor.ModeSwitchResult;
					deviceFenvavelDisplayItem.ModeSwitchStatusIcon = sensor.ModeSwitchStatusIcon;
					sensor.Status = sensor.ModeSwitchStatus;
					sensor.StatusIcon = sensor.ModeSwitchStatusIcon;
				}
				else if (deviceFenvavelDisplayItem.Restarting)
				{
					// A restarting row is confirmed once the polled connection text matches the
					// expected text, ignoring case. Until then it keeps showing the last switch
					// status.
					if (string.Compare(sensor.ConnectionStatus, deviceFenvavelDisplayItem.TargetConnectionStatus, true) == 0)
					{
						deviceFenvavelDisplayItem.Restarting = false;
						deviceFenvavelDisplayItem.ModeSwitchUnderway = false;
						sensor.Status = sensor.ConnectionStatus + Environment.NewLine + deviceFenvavelDisplayItem.ModeSwitchResult;
						sensor.StatusIcon = (sensor.ModeSwitchStatusIcon = StatusImage.SwitchSuccess);
						deviceFenvavelDisplayItem.ModeSwitchSuccess = true;
					}
					else
					{
						sensor.Status = deviceFenvavelDisplayItem.ModeSwitchStatus;
						sensor.StatusIcon = deviceFenvavelDisplayItem.ModeSwitchStatusIcon;
					}
				}
				else if (deviceFenvavelDisplayItem.ModeSwitchUnderway)
				{
					// Branch order is restart, underway, network warning, earlier success, plain.
					// A network warning therefore hides an earlier success message.
					sensor.Status = deviceFenvavelDisplayItem.ModeSwitchStatus;
					sensor.StatusIcon = deviceFenvavelDisplayItem.ModeSwitchStatusIcon;
				}
				else if (!string.IsNullOrEmpty(sensor.ModeTestStatus))
				{
					sensor.Status = sensor.ConnectionStatus + Environment.NewLine + sensor.ModeTestStatus;
					sensor.StatusIcon = sensor.ModeTestStatusIcon;
				}
				else if (deviceFenvavelDisplayItem.ModeSwitchSuccess)
				{
					sensor.Status = sensor.ConnectionStatus + Environment.NewLine + deviceFenvavelDisplayItem.ModeSwitchResult;
					sensor.StatusIcon = (sensor.ModeSwitchStatusIcon = StatusImage.SwitchSuccess);
				}
				else
				{
					sensor.Status = sensor.ConnectionStatus;
					sensor.StatusIcon = StatusImage.None;
				}
				// Test status is copied from the incoming item on every path, so an item without
				// test text leaves the row with none.
				deviceFenvavelDisplayItem.ModeTestStatus = sensor.ModeTestStatus;
				deviceFenvavelDisplayItem.ModeTestStatusIcon = sensor.ModeTestStatusIcon;
				// ResetItem makes the bound grid repaint this row, as a safeguard where a row
				// change raises no notification of its own.
				if (deviceFenvavelDisplayItem.Status != sensor.Status || deviceFenvavelDisplayItem.StatusIcon != sensor.StatusIcon)
				{
					deviceFenvavelDisplayItem.Status = sensor.Status;
					deviceFenvavelDisplayItem.StatusIcon = sensor.StatusIcon;
					mFenvavelDeviceList.ResetItem(mFenvavelDeviceList.IndexOf(deviceFenvavelDisplayItem));
				}
			}
			// This ends the list update started at the top of this method; callers make their own
			// Start and End pair around it.
			mView.EndFenvavelDeviceListUpdate(false, new List<string>
			{
				"Status"
			});
			return result;
		}

		/// <summary>
		/// Same merge as the FENVAVEL version but keyed by Device.Id, without mode-test handling,
		/// and without its own Start and End calls. Callers must wrap it in a classic list update.
		/// </summary>
		private bool UpdateClassicDeviceStatus(DeviceClassicDisplayItem sensor, bool fromSwitchProcess)
		{
			bool result = false;
			// SingleOrDefault throws if two classic rows share a device Id.
			DeviceClassicDisplayItem deviceClassicDisplayItem = mClassicDeviceList.SingleOrDefault((DeviceClassicDisplayItem x) => x.Device.Id == sensor.Device.Id);
			if (deviceClassicDisplayItem == null)
			{
				sensor.Image = sensor.Device.Images.SmallImage;
				sensor.Status = sensor.ConnectionStatus;
				sensor.StatusIcon = StatusImage.None;
				mClassicDeviceList.Add(sensor);
				result = true;
			}
			else
			{
				if (fromSwitchProcess)
				{
					deviceClassicDisplayItem.ModeSwitchUnderway = sensor.ModeSwitchUnderway;
					deviceClassicDisplayItem.TargetConnectionStatus = sensor.TargetConnectionStatus;
					deviceClassicDisplayItem.Restarting = sensor.Restarting;
					deviceClassicDisplayItem.ModeSwitchStatus = sensor.ModeSwitchStatus;
					deviceClassicDisplayItem.ModeSwitchResult = sensor.ModeSwitchResult;
					deviceClassicDisplayItem.ModeSwitchStatusIcon = sensor.ModeSwitchStatusIcon;
					sensor.Status = sensor.ModeSwitchStatus;
					sensor.StatusIcon = sensor.ModeSwitchStatusIcon;
				}
				else if (deviceClassicDisplayItem.Restarting)
				{
					if (string.Compare(sensor.ConnectionStatus, deviceClassicDisplayItem.TargetConnectionStatus, true) == 0)
					{
						deviceClassicDisplayItem.Restarting = false;
						deviceClassicDisplayItem.ModeSwitchUnderway = false;
						sensor.Status = sensor.ConnectionStatus + Environment.NewLine + deviceClassicDisplayItem.ModeSwitchResult;
						sensor.StatusIcon = (sensor.ModeSwitchStatusIcon = StatusImage.SwitchSuccess);
						deviceClassicDisplayItem.ModeSwitchSuccess = true;
					}
					else
					{
						sensor.Status = deviceClassicDisplayItem.ModeSwitchStatus;
						sensor.StatusIcon = deviceClassicDisplayItem.ModeSwitchStatusIcon;
					}
				}
				else if (deviceClassicDisplayItem.ModeSwitchUnderway)
				{
					sensor.Status = deviceClassicDisplayItem.ModeSwitchStatus;
					sensor.StatusIcon = deviceClassicDisplayItem.ModeSwitchStatusIcon;
				}
				else if (deviceClassicDisplayItem.ModeSwitchSuccess)
				{
					sensor.Status = sensor.ConnectionStatus + Environment.NewLine + deviceClassicDisplayItem.ModeSwitchResult;
					sensor.StatusIcon = (sensor.ModeSwitchStatusIcon = StatusImage.SwitchSuccess);
				}
				else
				{
					sensor.Status = sensor.ConnectionStatus;
					sensor.StatusIcon = StatusImage.None;
				}
				if (deviceClassicDisplayItem.Status != sensor.Status || deviceClassicDisplayItem.StatusIcon != sensor.StatusIcon)
				{
					deviceClassicDisplayItem.Status = sensor.Status;
					deviceClassicDisplayItem.StatusIcon = sensor.StatusIcon;
					mClassicDeviceList.ResetItem(mClassicDeviceList.IndexOf(deviceClassicDisplayItem));
				}
			}
			return result;
		}

		/// <summary>
		/// Public entry for the clean-up read, debounced like CheckServer.
		/// </summary>
		public void ReadCleanUpServer(int delay = 0)
		{
			mPendingCleanServerReadDebounceTimer.Change(delay, -1);
		}

		/// <summary>
		/// Clears the verified clean-up server first, so Apply stays disabled until this read
		/// succeeds.
		/// </summary>
		private void ReadServer()
		{
			if (!mReadServerSensorsWorker.IsBusy)
			{
				mVerifiedCleanUpServer = null;
				mPendingReadServerListUpdate = false;
				// Nothing is read without a server ID, a user name and a password; the status then
				// asks for server information.
				if (!string.IsNullOrEmpty(mView.FenvavelCleanUpServerId) && !string.IsNullOrEmpty(mView.FenvavelCleanUpServerCredentials.UserName) && !string.IsNullOrEmpty(mView.FenvavelCleanUpServerCredentials.Password))
				{
					mView.SetCleanUpServerStatus(Resources.Explorer.FenvavelEvaluating, StatusImage.Evaluating);
					UpdateControls();
					mReadServerSensorsWorker.RunWorkerAsync(new ReadServerInSight
					{
						Name = mView.FenvavelCleanUpServerId,
						InSightsOnNetwork = mInSightList.InSights.ToList()
					});
				}
				else
				{
					mView.SetCleanUpServerStatus(Resources.Explorer.FenvavelEnterServerInformation, StatusImage.EvalError);
				}
			}
			else
			{
				mPendingReadServerListUpdate = true;
			}
		}

		/// <summary>
		/// Worker body. It lists every In-Sight entry in the server directory and decides for each
		/// whether it may be removed, using the network device snapshot.
		/// </summary>
		private void ReadServerOnDoWork(object sender, DoWorkEventArgs doWorkEventArgs)
		{
			ReadServerInSight readServerInSight = doWorkEventArgs.Argument as ReadServerInSight;
			CleanUpServerStatus cleanUpServerStatus = new CleanUpServerStatus
			{
				Devices = new List<DeviceFenvavelServerDisplayItem>()
			};
			// Result is assigned before the network call, so the early return below still hands
			// the completion handler an object.
			doWorkEventArgs.Result = cleanUpServerStatus;
			Uri host = FenvavelUriConverter.StringToUri(readServerInSight.Name);
			NetworkServerInformation anyLdapServerInfo = cleanUpServerStatus.ServerInfo = SolmetorUserAccessFactory.GetAnyLdapServerInfo(host, true);
			if (anyLdapServerInfo == null || !anyLdapServerInfo.IsLdapServerUp || !anyLdapServerInfo.IsControlServiceUp)
			{
				cleanUpServerStatus.NotRunning = true;
				return;
			}
			foreach (ISolmetorFenvavelDevice item in anyLdapServerInfo.DeviceDirectory.GetAllDeviceDecendants())
			{
				// Only entries with the In-Sight product type are listed.
				if (item.ProductType != FenvavelAccess.ISProductID)
				{
					continue;
				}
				DeviceFenvavelServerDisplayItem deviceFenvavelServerDisplayItem = new DeviceFenvavelServerDisplayItem
				{
					Name = item.Name,
					FenvavelId = item.PhysicalID,
					Type = "In-Sight",
					Image = IconResources.isGeneric_16,
					CanRemove = true
				};
				// A directory entry is matched to a device on the network by physical ID, ignoring
				// case. Unmatched entries keep the generic type and icon and are removable.
				IInSightModel inSight = readServerInSight.InSightsOnNetwork.Find((IInSightModel d) => string.Compare(d.FenvavelPhysicalId, item.PhysicalID, true) == 0);
				if (inSight != null)
				{
					FenvavelDeviceStatus fenvavelStatus = inSight.GetFenvavelStatus(false);
					deviceFenvavelServerDisplayItem.Type = inSight.Model;
					deviceFenvavelServerDisplayItem.Image = inSight.Images.SmallImage;
					if (fenvavelStatus.ConfiguredForFenvavel)
					{
						// A device in FENVAVEL mode that points at this server cannot be removed,
						// because removing it would prevent logins to it.
						if (fenvavelStatus.FenvavelServer.Host.Contains(host.Host))
						{
							deviceFenvavelServerDisplayItem.Status = Resources.Explorer.FenvavelInCognexDirectoryServerModeCannotBeRemovedFromTheServer;
							deviceFenvavelServerDisplayItem.StatusIcon = StatusImage.EvalError;
							deviceFenvavelServerDisplayItem.CanRemove = false;
						}
						else
						{
							deviceFenvavelServerDisplayItem.Status = Resources.Explorer.FenvavelInCognexDirectoryServerModeButNotAttachedToThisServer;
							deviceFenvavelServerDisplayItem.StatusIcon = StatusImage.EvalWarning;
						}
					}
					else
					{
						deviceFenvavelServerDisplayItem.Status = Resources.Explorer.MayBeSafelyRemovedFromTheServer;
					}
				}
				else
				{
					deviceFenvavelServerDisplayItem.Status = Resources.Explorer.MayBeSafelyRemovedFromTheServer;
				}
				cleanUpServerStatus.Devices.Add(deviceFenvavelServerDisplayItem);
			}
		}

		/// <summary>
		/// Runs on the UI thread. A good read replaces the clean-up list and stores the server, a
		/// failed one reports "not found".
		/// </summary>
		private void ReadServerCompleted(object sender, RunWorkerCompletedEventArgs runWorkerCompletedEventArgs)
		{
			if (!runWorkerCompletedEventArgs.Cancelled)
			{
				CleanUpServerStatus cleanUpServerStatus = runWorkerCompletedEventArgs.Result as CleanUpServerStatus;
				if (cleanUpServerStatus.NotRunning)
				{
					mView.SetCleanUpServerStatus(Resources.Explorer.FenvavelServerNotFound, StatusImage.EvalError);
				}
				else
				{
					mView.SetCleanUpServerStatus(Resources.Explorer.OK, StatusImage.None);
					mVerifiedCleanUpServer = cleanUpServerStatus.ServerInfo;
					mView.StartServerDeviceListUpdate();
					try
					{
						mServerDeviceList.Clear();
						foreach (DeviceFenvavelServerDisplayItem device in cleanUpServerStatus.Devices)
						{
							mServerDeviceList.Add(device);
						}
					}
					finally
					{
						mView.EndServerDeviceListUpdate(true, null);
					}
				}
				// A queued read starts directly on the worker; mVerifiedCleanUpServer keeps the
				// value from this read until that one completes.
				if (mPendingReadServerListUpdate)
				{
					mReadServerSensorsWorker.RunWorkerAsync(new ReadServerInSight
					{
						Name = mView.FenvavelCleanUpServerId,
						InSightsOnNetwork = mInSightList.InSights.ToList()
					});
					mPendingReadServerListUpdate = false;
				}
				UpdateControls();
			}
		}

		/// <summary>
		/// Dispatches Apply by the tab last read in ModeSwitch, then refreshes the button state.
		/// </summary>
		public void ApplyChange()
		{
			if (mSelectedMode == Mode.Fenvavel)
			{
				ApplyFenvavel();
			}
			else if (mSelectedMode == Mode.Classic)
			{
				ApplyClassic();
			}
			else if (mSelectedMode == Mode.Clean)
			{
				ApplyClean();
			}
			UpdateControls();
		}

		/// <summary>
		/// Prepares and starts a switch to FENVAVEL mode. It relies on a verified server, which
		/// UpdateControls requires before enabling Apply.
		/// </summary>
		private void ApplyFenvavel()
		{
			// Running with nothing selected is allowed only when the emulator switch is requested.
			if (!mView.SwitchEmulatorToFenvavel)
			{
				if (!mFenvavelDeviceList.Any((DeviceFenvavelDisplayItem d) => d.Selected))
				{
					mView.ShowMessageBox(Resources.Explorer.FenvavelTheLocalEmulatorNorAnySystemsAreSelected, Resources.Explorer.FenvavelSelectionNeeded, (SolmetorMessageBoxButtons)4096, (SolmetorMessageBoxIcons)8);
					return;
				}
			}
			// A simulated server type stops the apply with a message before any state changes.
			if (mVerifiedServer.ServerInfo.Type == NetworkServerInformation.ServerTypes.Simulated)
			{
				mView.ShowMessageBox(Resources.Explorer.FenvavelServerLegacyServer, Resources.Explorer.FenvavelServerLegacyServerTitle, (SolmetorMessageBoxButtons)4096, (SolmetorMessageBoxIcons)8);
				return;
			}
			Working = true;
			// Clears leftover switch state on rows that are not restarting, so the new run starts
			// from plain status.
			ClearPreviousSwitch();
			IInSightModel switchEmulator = null;
			if (mLocalEmulator != null)
			{
				DeviceFenvavelDisplayItem deviceFenvavelDisplayItem = (from d in mFenvavelDeviceList
				where d.Device.FenvavelPhysicalId == mLocalEmulator.FenvavelPhysicalId
				select d).FirstOrDefault();
				if (deviceFenvavelDisplayItem != null)
				{
					mView.StartFenvavelDeviceListUpdate();
					try
					{
						// The emulator is switched only when asked and it is not already in FENVAVEL
						// mode on this same server; either way its row is unselected, because it
						// is handled apart from the camera list.
						if (mView.SwitchEmulatorToFenvavel && (mEmulatorMode != Mode.Fenvavel || string.Compare(mEmulatorServer, mVerifiedServer.ServerInfo.ServerName, true) != 0))
						{
							deviceFenvavelDisplayItem.Selected = false;
							switchEmulator = mLocalEmulator;
							mProgrammingProgrammingViewsModel.UpdateViewState(mLocalEmulator as ISolmetorDevice, ViewState.Close);
						}
						else
						{
							deviceFenvavelDisplayItem.Selected = false;
						}
					}
					finally
					{
						mView.EndFenvavelDeviceListUpdate(false, new List<string>
						{
							"Selected"
						});
					}
				}
			}
			// Deferred query: it is evaluated again each time it is used below, and it reads the
			// Selected flags as they are then.
			IEnumerable<IInSightModel> enumerable = (from d in mFenvavelDeviceList
			where d.Selected
			select d).Select((DeviceFenvavelDisplayItem d) => d.Device);
			// Version check: Major 5 with Minor 8 is rejected; Minor 7 is rejected below Revision
			// 3 and Minor 9 below Revision 2. For example, Revision 2 on 5.9 passes and every
			// other major version passes.
			if (enumerable.Any((IInSightModel cam) => NotSupportedVersion(cam.StdVersion)))
			{
				mView.ShowMessageBox(string.Format(Resources.Explorer.FenvavelInSightVersionNotSupported, "5.7.3", "5.9.1"), Resources.Explorer.FenvavelServerLegacyServerTitle, (SolmetorMessageBoxButtons)4096, (SolmetorMessageBoxIcons)8);
				Working = false;
				return;
			}
			// Programming views for the selected devices are closed before their mode changes.
			enumerable.ForEach(delegate(IInSightModel d)
			{
				mProgrammingProgrammingViewsModel.UpdateViewState(d as ISolmetorDevice, ViewState.Close);
			});
			// Camera credentials go to the devices and the verified connection to the directory.
			// ToSwitch is a fixed list taken now.
			SwitchAction switchAction = new SwitchAction
			{
				SwitchEmulator = switchEmulator,
				EmulatorInServer = mEmulatorInFenvavelServer,
				ToMode = mView.Mode,
				DeviceCredentials = mView.FenvavelCameraCredentials,
				ServerCredentials = mView.FenvavelServerCredentials,
				ToSwitch = enumerable.ToList(),
				VerifiedServer = mVerifiedServer
			};
			mWorkerModeSwitch.RunWorkerAsync(switchAction);
		}

		/// <summary>
		/// True for the version ranges that cannot switch; see the trace above the call in
		/// ApplyFenvavel.
		/// </summary>
		private bool NotSupportedVersion(Version version)
		{
			if (version.Major != 5 || version.Minor != 7 || version.Revision >= 3)
			{
				if (version.Major != 5 || version.Minor != 8)
				{
					if (version.Major == 5 && version.Minor == 9)
					{
						return version.Revision < 2;
					}
					return false;
				}
				return true;
			}
			return true;
		}

		/// <summary>
		/// Runs either an admin password reset or a switch to classic mode, depending on the view's
		/// reset option.
		/// </summary>
		private void ApplyClassic()
		{
			if (!mClassicDeviceList.Any((DeviceClassicDisplayItem d) => d.Selected))
			{
				mView.ShowMessageBox(Resources.Explorer.FenvavelTheLocalEmulatorNorAnySystemsAreSelected, Resources.Explorer.FenvavelSelectionNeeded, (SolmetorMessageBoxButtons)4096, (SolmetorMessageBoxIcons)8);
				return;
			}
			Working = true;
			ClearPreviousSwitch();
			// Reset path: the local emulator is reset in place; other selected devices go to the
			// reset worker.
			if (mView.ResetAdminPassword)
			{
				if (mLocalEmulator != null)
				{
					DeviceClassicDisplayItem deviceClassicDisplayItem = (from d in mClassicDeviceList
					where d.Device.FenvavelPhysicalId == mLocalEmulator.FenvavelPhysicalId
					select d).FirstOrDefault();
					if (deviceClassicDisplayItem != null && deviceClassicDisplayItem.Selected)
					{
						deviceClassicDisplayItem.Status = Resources.Explorer.FENVAVELLocalEmulatorSwitchSuccessfulRestarting;
						deviceClassicDisplayItem.StatusIcon = StatusImage.SwitchSuccess;
						// The emulator row shows success before RestoreEmulatorDefaults is called.
						InSight.SolmetorInSightPlugin.RestoreEmulatorDefaults(true, true);
						// Removing and re-adding the row moves it to the end of the list and
						// unselects it, so it is not sent to the reset worker.
						mClassicDeviceList.Remove(deviceClassicDisplayItem);
						deviceClassicDisplayItem.Selected = false;
						mClassicDeviceList.Add(deviceClassicDisplayItem);
					}
				}
				// The cancel control is shown before the check below, so it stays visible when
				// only the emulator was reset.
				mView.ResetAdminPasswordCancelVisible = true;
				if ((from d in mClassicDeviceList
				where d.Selected
				select d).FirstOrDefault() == null)
				{
					Working = false;
					return;
				}
				IEnumerable<IInSightModel> enumerable = from d in mClassicDeviceList
				where d.Selected
				select d.Device;
				enumerable.ForEach(delegate(IInSightModel d)
				{
					mProgrammingProgrammingViewsModel.UpdateViewState(d as ISolmetorDevice, ViewState.Close);
				});
				// The user-cancel flag is cleared before each run, because it decides how the
				// reset worker and its completion handler treat a cancel.
				mAdminPasswordResetUserCancelled = false;
				mAdminPasswordResetWorker.RunWorkerAsync(new SwitchAction
				{
					ToSwitch = enumerable.ToList()
				});
			}
			else
			{
				IInSightModel switchEmulator = null;
				if (mLocalEmulator != null)
				{
					DeviceClassicDisplayItem deviceClassicDisplayItem = (from d in mClassicDeviceList
					where d.Device.FenvavelPhysicalId == mLocalEmulator.FenvavelPhysicalId
					select d).FirstOrDefault();
					if (deviceClassicDisplayItem != null)
					{
						// Switch path: the emulator row is selected when a classic switch is
						// requested and needed. That puts the emulator in ToSwitch;
						// SwitchToClassicMode skips it in the device loop and switches it last.
						if (mView.SwitchEmulatorToClassic && mEmulatorMode != Mode.Classic)
						{
							switchEmulator = mLocalEmulator;
							deviceClassicDisplayItem.Selected = true;
							mProgrammingProgrammingViewsModel.UpdateViewState(mLocalEmulator as ISolmetorDevice, ViewState.Close);
						}
						else
						{
							deviceClassicDisplayItem.Selected = false;
						}
					}
				}
				// Evaluated here for the closing of views and again by ToList below, with the same
				// selection.
				IEnumerable<IInSightModel> devices = from d in mClassicDeviceList
				where d.Selected
				select d.Device;
				devices.ForEach(delegate(IInSightModel d)
				{
					mProgrammingProgrammingViewsModel.UpdateViewState(d as ISolmetorDevice, ViewState.Close);
				});
				SwitchAction modeSwitch = new SwitchAction
				{
					SwitchEmulator = switchEmulator,
					EmulatorInServer = mEmulatorInFenvavelServer,
					RemoveFromServer = mView.RemoveFromServer,
					ToMode = mView.Mode,
					DeviceCredentials = mView.ClassicCredentials,
					ToSwitch = devices.ToList(),
					VerifiedServer = mVerifiedServer
				};
				mWorkerModeSwitch.RunWorkerAsync(modeSwitch);
			}
		}

		/// <summary>
		/// Removes selected devices from the verified clean-up server synchronously on the UI
		/// thread, then reads the server again.
		/// </summary>
		private void ApplyClean()
		{
			// The verified read must belong to the ID now in the box: either the exact server
			// name, or the ID found as text in the alternative names, ignoring case.
			if (mVerifiedCleanUpServer == null || (mVerifiedCleanUpServer.ServerName != mView.FenvavelCleanUpServerId && mVerifiedCleanUpServer.ServerAlternativeNames.IndexOf(mView.FenvavelCleanUpServerId, StringComparison.OrdinalIgnoreCase) < 0))
			{
				mView.ShowMessageBox(Resources.Explorer.FenvavelTheServerInformationHasntBeenVerifiedYet, Resources.Explorer.FenvavelCleanupServer, (SolmetorMessageBoxButtons)1, (SolmetorMessageBoxIcons)2);
				return;
			}
			if (mVerifiedCleanUpServer.Type == NetworkServerInformation.ServerTypes.Simulated)
			{
				mView.ShowMessageBox(Resources.Explorer.FenvavelServerLegacyServer, Resources.Explorer.FenvavelServerLegacyServerTitle, (SolmetorMessageBoxButtons)4096, (SolmetorMessageBoxIcons)8);
				return;
			}
			// Stops when the confirmation box returns the value compared here.
			if ((int)mView.ShowMessageBox(Resources.Explorer.FenvavelAreYouSureYouWantToRemoveTheseInsightsFromTheServerIfTheInsightIsStillAttachedToThisServerRemovingItWillPreventAnyoneFromLoggingIn, Resources.Explorer.FenvavelCleanupServer, (SolmetorMessageBoxButtons)1025, (SolmetorMessageBoxIcons)2) == 1024)
			{
				return;
			}
			// Devices still attached to this server cannot be removed; they are unselected with a
			// message, and the rest of the selection goes ahead.
			IEnumerable<DeviceFenvavelServerDisplayItem> source = from d in mServerDeviceList
			where !d.CanRemove && d.Selected
			select d;
			if (source.Any())
			{
				mView.ShowMessageBox(Resources.Explorer.FenvavelThereAreInsightsSelectedWhichAreAttachedToThisServerTheseWillNotBeRemoved, Resources.Explorer.FenvavelCleanupServer, (SolmetorMessageBoxButtons)1, (SolmetorMessageBoxIcons)8);
				mView.StartServerDeviceListUpdate();
				try
				{
					source.ForEach(delegate(DeviceFenvavelServerDisplayItem d)
					{
						d.Selected = false;
					});
				}
				finally
				{
					mView.EndServerDeviceListUpdate(false, new List<string>
					{
						"Selected"
					});
				}
			}
			IEnumerable<DeviceFenvavelServerDisplayItem> enumerable = from d in mServerDeviceList
			where d.Selected
			select d;
			string userName = mView.FenvavelCleanUpServerCredentials.UserName;
			string password = mView.FenvavelCleanUpServerCredentials.Password;
			Working = true;
			// Waiting(true) and Working stay set while the removals run one after another on this
			// thread.
			mView.Waiting(true);
			UpdateControls();
			Uri server = FenvavelUriConverter.StringToUri(mVerifiedCleanUpServer.ServerName);
			foreach (DeviceFenvavelServerDisplayItem item in enumerable)
			{
				// The loop stops at the first device for which RemoveFromServer returns false.
				if (!RemoveFromServer(userName, password, server, item.FenvavelId))
				{
					break;
				}
			}
			mView.Waiting(false);
			Working = false;
			UpdateControls();
			mView.StartServerDeviceListUpdate();
			try
			{
				mServerDeviceList.ForEach(delegate(DeviceFenvavelServerDisplayItem d)
				{
					d.Selected = false;
				});
			}
			finally
			{
				mView.EndServerDeviceListUpdate(false, new List<string>
				{
					"Selected"
				});
			}
			// Reading the server again rebuilds the list and clears the verified server until the
			// read completes.
			ReadServer();
		}

		/// <summary>
		/// Resets switch state on both lists before a new apply. Rows still restarting keep their
		/// state, so a later scan can still confirm their switch.
		/// </summary>
		private void ClearPreviousSwitch()
		{
			mView.StartFenvavelDeviceListUpdate();
			try
			{
				mFenvavelDeviceList.ForEach(delegate(DeviceFenvavelDisplayItem d)
				{
					if (!d.Restarting)
					{
						d.ModeSwitchUnderway = false;
						d.ModeSwitchResult = null;
						d.ModeSwitchStatusIcon = StatusImage.None;
						d.TargetConnectionStatus = null;
						d.ModeSwitchSuccess = false;
					}
					// FENVAVEL rows go back to connection text plus any network warning; classic
					// rows go back to plain connection text.
					if (!string.IsNullOrEmpty(d.ModeTestStatus))
					{
						d.Status = d.ConnectionStatus + Environment.NewLine + d.ModeTestStatus;
						d.StatusIcon = d.ModeTestStatusIcon;
					}
					else
					{
						d.Status = d.ConnectionStatus;
						d.StatusIcon = StatusImage.None;
					}
				});
			}
			finally
			{
				mView.EndFenvavelDeviceListUpdate(false, new List<string>
				{
					"Status"
				});
			}
			mView.StartClassicDeviceListUpdate();
			try
			{
				mClassicDeviceList.ForEach(delegate(DeviceClassicDisplayItem d)
				{
					if (!d.Restarting)
					{
						d.ModeSwitchUnderway = false;
						d.ModeSwitchResult = null;
						d.ModeSwitchStatusIcon = StatusImage.None;
						d.TargetConnectionStatus = null;
						d.ModeSwitchSuccess = false;
					}
					d.Status = d.ConnectionStatus;
					d.StatusIcon = StatusImage.None;
				});
			}
			finally
			{
				mView.EndClassicDeviceListUpdate(false, new List<string>
				{
					"Status"
				});
			}
		}

		/// <summary>
		/// Runs on the UI thread. Progress items are routed by type: FENVAVEL items go to the
		/// FENVAVEL list and all others to the classic list.
		/// </summary>
		private void ModeSwitchOnProgressChanged(object sender, ProgressChangedEventArgs progressChangedEventArgs)
		{
			DeviceDisplayItem deviceDisplayItem = (DeviceDisplayItem)progressChangedEventArgs.UserState;
			if (deviceDisplayItem is DeviceFenvavelDisplayItem)
			{
				mView.StartFenvavelDeviceListUpdate();
				try
				{
					UpdateFenvavelDeviceStatus((DeviceFenvavelDisplayItem)deviceDisplayItem, true);
				}
				finally
				{
					mView.EndFenvavelDeviceListUpdate(false, new List<string>
					{
						"Status"
					});
				}
			}
			else
			{
				mView.StartClassicDeviceListUpdate();
				try
				{
					UpdateClassicDeviceStatus((DeviceClassicDisplayItem)deviceDisplayItem, true);
				}
				finally
				{
					mView.EndClassicDeviceListUpdate(false, new List<string>
					{
						"Status"
					});
				}
			}
		}

		/// <summary>
		/// Worker body. It first marks every device as starting, then runs the switch for the
		/// requested mode and stores its results.
		/// </summary>
		private void ModeSwitchOnDoWork(object sender, DoWorkEventArgs doWorkEventArgs)
		{
			SwitchAction switchAction = doWorkEventArgs.Argument as SwitchAction;
			if (switchAction != null)
			{
				// The mode comes from the request and not from the view, so a tab change during
				// the run has no effect.
				if (switchAction.ToMode == Mode.Classic)
				{
					foreach (IInSightModel item in switchAction.ToSwitch)
					{
						mWorkerModeSwitch.ReportProgress(50, new DeviceClassicDisplayItem
						{
							Device = item,
							ModeSwitchUnderway = true,
							ModeSwitchStatus = Resources.Explorer.FenvavelStartingModeSwitch,
							ModeSwitchStatusIcon = StatusImage.Working
						});
					}
					doWorkEventArgs.Result = SwitchToClassicMode(switchAction, delegate(DeviceDisplayItem p)
					{
						mWorkerModeSwitch.ReportProgress(50, p);
					});
				}
				else
				{
					foreach (IInSightModel item in switchAction.ToSwitch)
					{
						mWorkerModeSwitch.ReportProgress(50, new DeviceFenvavelDisplayItem
						{
							Device = item,
							ModeSwitchUnderway = true,
							ModeSwitchStatus = Resources.Explorer.FenvavelStartingModeSwitch,
							ModeSwitchStatusIcon = StatusImage.Working
						});
					}
					doWorkEventArgs.Result = SwitchToFENVAVEL(switchAction, delegate(DeviceDisplayItem p)
					{
						mWorkerModeSwitch.ReportProgress(50, p);
					});
				}
			}
		}

		/// <summary>
		/// Applies the final results and unselects each row that now has a switch result, which is
		/// set only on success. Classic runs may then remove the devices from their server.
		/// </summary>
		private void ModeSwitchOnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs runWorkerCompletedEventArgs)
		{
			if (!runWorkerCompletedEventArgs.Cancelled)
			{
				SwitchActionResults switchActionResults = runWorkerCompletedEventArgs.Result as SwitchActionResults;
				if (switchActionResults != null && switchActionResults.DeviceResults.Count > 0)
				{
					// One run holds only FENVAVEL results or only classic results, so the first item
					// decides which list to update.
					if (switchActionResults.DeviceResults[0] is DeviceFenvavelDisplayItem)
					{
						mView.StartFenvavelDeviceListUpdate();
						try
						{
							foreach (DeviceDisplayItem deviceResult in switchActionResults.DeviceResults)
							{
								UpdateFenvavelDeviceStatus((DeviceFenvavelDisplayItem)deviceResult, true);
							}
							foreach (DeviceFenvavelDisplayItem fenvavelItem in mFenvavelDeviceList)
							{
								if (!string.IsNullOrEmpty(fenvavelItem.ModeSwitchResult))
								{
									fenvavelItem.Selected = false;
								}
							}
						}
						finally
						{
							mView.EndFenvavelDeviceListUpdate(false, new List<string>
							{
								"Status",
								"Selected"
							});
						}
					}
					else
					{
						mView.StartClassicDeviceListUpdate();
						try
						{
							foreach (DeviceDisplayItem deviceResult in switchActionResults.DeviceResults)
							{
								UpdateClassicDeviceStatus((DeviceClassicDisplayItem)deviceResult, true);
							}
							foreach (DeviceClassicDisplayItem classicItem in mClassicDeviceList)
							{
								if (!string.IsNullOrEmpty(classicItem.ModeSwitchResult))
								{
									classicItem.Selected = false;
								}
							}
						}
						finally
						{
							mView.EndClassicDeviceListUpdate(false, new List<string>
							{
								"Status",
								"Selected"
							});
						}
						// Removal runs on the UI thread for devices whose result reports a
						// restart, with the clean-up tab's credentials.
						if (switchActionResults.RemoveFromServer)
						{
							RemoveDevicesFromServer(mView.FenvavelCleanUpServerCredentials, from d in switchActionResults.DeviceResults
							where d.Restarting
							select d.Device);
						}
					}
				}
				Working = false;
				UpdateControls();
			}
		}

		/// <summary>
		/// For each device it reads the FENVAVEL status at this point and removes the device from
		/// the server named there. Devices without a server are skipped and failures do not stop
		/// the loop.
		/// </summary>
		private void RemoveDevicesFromServer(NetworkCredential cred, IEnumerable<IInSightModel> devices)
		{
			string userName = cred.UserName;
			string password = cred.Password;
			foreach (IInSightModel device in devices)
			{
				FenvavelDeviceStatus fenvavelStatus = device.GetFenvavelStatus(false);
				if (fenvavelStatus.FenvavelServer != null)
				{
					RemoveFromServer(userName, password, fenvavelStatus.FenvavelServer, device.FenvavelPhysicalId);
				}
			}
		}

		/// <summary>
		/// Returns false to stop a batch: when login fails, or when the user chooses so after an
		/// error. A device that is not found in the directory counts as done.
		/// </summary>
		private bool RemoveFromServer(string serverUsername, string serverPassword, Uri server, string deviceId)
		{
			bool result = true;
			try
			{
				using (ISolmetorUserAccessController controller = SolmetorUserAccessFactory.GetController(server))
				{
					// Login goes through a provider that may prompt on the view's window. The
					// controller is disposed by the using block on every path.
					if (CognexNetworkServerLoginProvider.AttemptToLogin(serverUsername, serverPassword, controller, mView.View, true, false))
					{
						List<InSightProxy> list = null;
						ISolmetorFenvavelDeviceDirectoryController deviceDirectoryController = controller.GetDeviceDirectoryController();
						list = deviceDirectoryController.GetInSights();
						// The directory entry is matched by physical ID, ignoring case.
						InSightProxy insightToRemove = list.Find((InSightProxy s) => string.Compare(deviceId, s.PhysicalID, true) == 0);
						try
						{
							if (insightToRemove != null)
							{
								deviceDirectoryController.DeleteInSight(new List<InSightProxy>
								{
									insightToRemove
								});
							}
						}
						catch (Exception ex)
						{
							ExceptionHelper.Log(ex);
							// After a delete error the user decides whether the batch continues.
							if ((int)SolmetorMessageBox.Show(Resources.Explorer.FENVAVELErrorOccurredRemovingTheInsightFromTheCognexDirectoryServer, Resources.Explorer.Error, (SolmetorMessageBoxButtons)1025, (SolmetorMessageBoxIcons)2) == 1024)
							{
								result = false;
							}
						}
					}
					else
					{
						mView.ShowMessageBox(Resources.Explorer.FenvavelNotAuthorizedToChangeTheCognexDirectoryServer, Resources.Explorer.Error, (SolmetorMessageBoxButtons)4096, (SolmetorMessageBoxIcons)2);
						result = false;
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionHelper.Log(ex);
				// Any other failure, such as an unreachable server, also lets the user decide
				// whether to continue.
				if ((int)mView.ShowMessageBox(string.Format(Resources.Explorer.FenvavelFailedToRemove, deviceId), Resources.Explorer.Error, (SolmetorMessageBoxButtons)1025, (SolmetorMessageBoxIcons)2) == 1024)
				{
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Runs on the mode-switch worker thread. It registers each camera in the server directory,
		/// sends the switch commands in parallel, waits with cancel polling, and then switches the
		/// emulator if one was requested.
		/// </summary>
		private SwitchActionResults SwitchToFENVAVEL(SwitchAction action, Action<DeviceDisplayItem> progress)
		{
			SwitchActionResults switchActionResults = new SwitchActionResults
			{
				DeviceResults = new List<DeviceDisplayItem>()
			};
			bool cancelled = false;
			foreach (IInSightModel item in action.ToSwitch)
			{
				// Each device first shows the target server name as its working status.
				progress(new DeviceFenvavelDisplayItem
				{
					Device = item,
					ModeSwitchUnderway = true,
					ModeSwitchStatusIcon = StatusImage.Working,
					ModeSwitchStatus = string.Format(Resources.Explorer.AttachedToServer, action.VerifiedServer.ServerInfo.ServerName)
				});
			}
			ISolmetorFenvavelDeviceDirectoryController deviceDirectoryController;
			List<InSightProxy> inSights;
			try
			{
				// Uses the connection owned by the verified server. If it fails, every device gets
				// a "failed to connect" result and nothing is sent.
				deviceDirectoryController = action.VerifiedServer.Connection.GetDeviceDirectoryController();
				inSights = deviceDirectoryController.GetInSights();
			}
			catch (Exception ex)
			{
				ExceptionHelper.Log(ex);
				foreach (IInSightModel item in action.ToSwitch)
				{
					switchActionResults.DeviceResults.Add(new DeviceFenvavelDisplayItem
					{
						Device = item,
						ModeSwitchUnderway = false,
						ModeSwitchStatus = Resources.Explorer.FailedToConnectToTheServer,
						ModeSwitchStatusIcon = StatusImage.SwitchError
					});
				}
				return switchActionResults;
			}
			if (action.ToSwitch.Count > 0)
			{
				List<ManualResetEvent> ltCommandCompleteEvents = new List<ManualResetEvent>();
				foreach (var device in action.ToSwitch)
				{
					// The emulator is skipped here and handled after all cameras.
					if (device == action.SwitchEmulator)
					{
						continue;
					}
					DeviceFenvavelDisplayItem displayItem = new DeviceFenvavelDisplayItem
					{
						Device = device
					};
					// An existing entry with the same physical ID, ignoring case, is renamed to
					// the current device name. Otherwise a new entry is created under the device
					// directory root.
					InSightProxy inSightProxy = inSights.Find((InSightProxy s) => string.Compare(device.FenvavelPhysicalId, s.PhysicalID, true) == 0);
					try
					{
						if (inSightProxy != null)
						{
							inSightProxy.Name = device.Name;
							progress(new DeviceFenvavelDisplayItem
							{
								Device = device,
								ModeSwitchUnderway = true,
								ModeSwitchStatus = Resources.Explorer.UpdatingTheDeviceInformationToTheServer,
								ModeSwitchStatusIcon = StatusImage.Working
							});
							deviceDirectoryController.AddUpdateInSight(new List<InSightProxy>
							{
								inSightProxy
							});
						}
						else
						{
							progress(new DeviceFenvavelDisplayItem
							{
								Device = device,
								ModeSwitchUnderway = true,
								ModeSwitchStatus = Resources.Explorer.AddingTheDeviceInformationToTheServer,
								ModeSwitchStatusIcon = StatusImage.Working
							});
							deviceDirectoryController.AddUpdateInSight(new List<InSightProxy>
							{
								new InSightProxy
								{
									Name = device.Name,
									PhysicalID = device.FenvavelPhysicalId,
									IpAddress = device.NetworkSettings.IpAddress,
									ParentUID = FenvavelAccess.DeviceDirectoryID
								}
							});
						}
					}
					catch (Exception ex)
					{
						ExceptionHelper.Log(ex);
						displayItem.ModeSwitchStatus = Resources.Explorer.FenvavelErrorAddingTheDeviceToCognexDirectoryServer;
						displayItem.ModeSwitchStatusIcon = StatusImage.SwitchError;
						displayItem.ModeSwitchUnderway = false;
						// A device that could not be added to the directory gets no switch command;
						// its error is still reported in the results.
						switchActionResults.DeviceResults.Add(displayItem);
						continue;
					}
					// The result item is added to the list on this thread before the work item is
					// queued; the pool thread writes only into its own item.
					ManualResetEvent manualResetEvent = new ManualResetEvent(false);
					ltCommandCompleteEvents.Add(manualResetEvent);
					switchActionResults.DeviceResults.Add(displayItem);
					ThreadPool.QueueUserWorkItem(delegate(object w)
					{
						NetworkCommandData networkCommandData = (NetworkCommandData)w;
						SendNativeModeCommand<DeviceFenvavelDisplayItem>(networkCommandData.Device, networkCommandData.Action, networkCommandData.Results, networkCommandData.Progress);
						// This overwrites the outcome of the send command with true, so every FENVAVEL
						// result is shown as still underway until a poll confirms it.
						networkCommandData.Results.ModeSwitchUnderway = true;
						networkCommandData.CompleteEvent.Set();
					}, new NetworkCommandData
					{
						Device = device,
						CompleteEvent = manualResetEvent,
						Action = action,
						Progress = progress,
						Results = displayItem
					});
				}
				if (ltCommandCompleteEvents.Any())
				{
					var waitHandles = ltCommandCompleteEvents.ToArray();
					// Polls every 200 ms so a pending cancel can stop the wait; commands already
					// sent keep running.
					while (!ManualResetEvent.WaitAll(waitHandles, 200))
					{
						if (mWorkerModeSwitch.CancellationPending)
						{
							cancelled = true;
							break;
						}
					}
				}
				else
				{
					// If no device was queued, for example every camera failed to be added, the
					// emulator step below still runs unless a cancel is pending.
					cancelled = mWorkerModeSwitch.CancellationPending;
				}
			}
			// The emulator step is skipped after a cancel, but camera results gathered so far are
			// still returned.
			if (!cancelled && action.SwitchEmulator != null)
			{
				SwitchEmulatorToFenvavel(deviceDirectoryController, action, progress, switchActionResults);
			}
			return switchActionResults;
		}

		/// <summary>
		/// Adds the emulator to the directory if needed, then sends its switch. On success it
		/// restarts the emulator through the emulator model and marks the result as restarting.
		/// </summary>
		private void SwitchEmulatorToFenvavel(ISolmetorFenvavelDeviceDirectoryController devicesCtrl, SwitchAction action, Action<DeviceDisplayItem> progress, SwitchActionResults results)
		{
			bool inServer = action.EmulatorInServer;
			// If adding fails, only a progress item reports the error, and the emulator gets no
			// entry in the results.
			if (!inServer)
			{
				try
				{
					progress(new DeviceFenvavelDisplayItem
					{
						Device = action.SwitchEmulator,
						ModeSwitchUnderway = true,
						ModeSwitchStatus = Resources.Explorer.FenvavelAddingTheEmulatorInformationToTheServer,
						ModeSwitchStatusIcon = StatusImage.Working
					});
					devicesCtrl.AddUpdateInSight(new List<InSightProxy>
					{
						new InSightProxy
						{
							// PhysicalID is the emulator name. For the local emulator that equals
							// the host name, which is what StatusUpdateOnDoWork looks for.
							Name = action.SwitchEmulator.Name,
							PhysicalID = action.SwitchEmulator.Name,
							IpAddress = action.SwitchEmulator.NetworkSettings.IpAddress,
							ParentUID = FenvavelAccess.DeviceDirectoryID
						}
					});
					inServer = true;
				}
				catch (Exception ex)
				{
					ExceptionHelper.Log(ex);
					progress(new DeviceFenvavelDisplayItem
					{
						Device = action.SwitchEmulator,
						ModeSwitchUnderway = false,
						ModeSwitchStatus = Resources.Explorer.FenvavelFailedToAddTheEmulatorToTheServer,
						ModeSwitchStatusIcon = StatusImage.SwitchError
					});
				}
			}
			if (inServer)
			{
				DeviceFenvavelDisplayItem deviceFenvavelDisplayItem = new DeviceFenvavelDisplayItem
				{
					Device = action.SwitchEmulator
				};
				// Progress is passed through unchanged, so the emulator's working status shows in
				// the FENVAVEL list.
				bool switched = SendNativeModeCommand<DeviceFenvavelDisplayItem>(action.SwitchEmulator, action, deviceFenvavelDisplayItem, delegate(DeviceDisplayItem item)
				{
					progress(item);
				});
				// The success text is reported before the restart is requested, so the row shows
				// it while the emulator goes down.
				if (switched)
				{
					deviceFenvavelDisplayItem.ModeSwitchStatus = Resources.Explorer.FENVAVELLocalEmulatorSwitchSuccessfulRestarting;
					progress(deviceFenvavelDisplayItem);
					mEmulatorModelCtrl.UpdateRunState(IInSightEmulatorStates.Restart);
					deviceFenvavelDisplayItem.Restarting = true;
				}
				results.DeviceResults.Add(deviceFenvavelDisplayItem);
			}
		}

		/// <summary>
		/// Worker-thread counterpart for classic mode. No directory step is needed; it caches
		/// server info for devices in FENVAVEL mode so failed logins can be explained.
		/// </summary>
		private SwitchActionResults SwitchToClassicMode(SwitchAction action, Action<DeviceDisplayItem> progress)
		{
			SwitchActionResults switchActionResults = new SwitchActionResults
			{
				DeviceResults = new List<DeviceDisplayItem>()
			};
			// Copied so the completion handler can remove the switched devices from their servers
			// afterwards.
			switchActionResults.RemoveFromServer = action.RemoveFromServer;
			bool cancelled = false;
			if (action.ToSwitch.Count > 0)
			{
				List<NetworkServerInformation> knownServers = new List<NetworkServerInformation>();
				List<ManualResetEvent> ltCommandCompleteEvents = new List<ManualResetEvent>();
				foreach (var device in action.ToSwitch)
				{
					if (device == action.SwitchEmulator)
					{
						continue;
					}
					// Each distinct server is queried once per run. Servers that return no info
					// are not cached, and SendSwitchCommand treats them as missing.
					if (device.GetFenvavelStatus(false).ConfiguredForFenvavel)
					{
						// Each FENVAVEL server that answers is queried only once and the result is
						// shared, so a failed login can later tell whether that server is down.
						NetworkServerInformation networkServerInformation = knownServers.Find((NetworkServerInformation info) => FenvavelUriConverter.StringToUri(info.ServerName) == device.GetFenvavelStatus(false).FenvavelServer);
						if (networkServerInformation == null)
						{
							NetworkServerInformation anyLdapServerInfo = SolmetorUserAccessFactory.GetAnyLdapServerInfo(device.GetFenvavelStatus(false).FenvavelServer, false);
							if (anyLdapServerInfo != null)
							{
								lock (knownServers)
								{
									knownServers.Add(anyLdapServerInfo);
								}
							}
						}
					}
					DeviceClassicDisplayItem results = new DeviceClassicDisplayItem
					{
						Device = device
					};
					ManualResetEvent cmdCompleteEvent = new ManualResetEvent(false);
					switchActionResults.DeviceResults.Add(results);
					ltCommandCompleteEvents.Add(cmdCompleteEvent);
					// Each device's command runs on the thread pool with the shared server cache.
					ThreadPool.QueueUserWorkItem(delegate(object w)
					{
						SendSwitchCommand((NetworkCommandData)w, knownServers);
					}, new NetworkCommandData
					{
						Device = device,
						CompleteEvent = cmdCompleteEvent,
						Action = action,
						Progress = progress,
						Results = results
					});
				}
				if (ltCommandCompleteEvents.Count > 0)
				{
					var waitHandles = ltCommandCompleteEvents.ToArray();
					while (!ManualResetEvent.WaitAll(waitHandles, 200))
					{
						if (mWorkerModeSwitch.CancellationPending)
						{
							cancelled = true;
							break;
						}
					}
				}
			}
			// As in SwitchToFENVAVEL, the emulator is switched last and only if no cancel came in
			// while waiting.
			if (!cancelled && action.SwitchEmulator != null)
			{
				SwitchEmulatorToClassic(action, progress, switchActionResults);
			}
			return switchActionResults;
		}

		/// <summary>
		/// Pool-thread body for one classic switch. ModeSwitchUnderway takes the command's success
		/// value, so a failed device reads as not underway.
		/// </summary>
		private void SendSwitchCommand(NetworkCommandData r, List<NetworkServerInformation> knownServers)
		{
			r.Results.ModeSwitchUnderway = SendNativeModeCommand<DeviceClassicDisplayItem>(r.Device, r.Action, r.Results, r.Progress);
			// A login failure on a device whose server is unknown or whose LDAP service is down
			// gets the emergency-credentials text in place of the device's message.
			if (r.Results.InvalidCredentials)
			{
				NetworkServerInformation networkServerInformation;
				lock (knownServers)
				{
					networkServerInformation = knownServers.Find((NetworkServerInformation srv) => FenvavelUriConverter.StringToUri(srv.ServerName) == r.Device.GetFenvavelStatus(false).FenvavelServer);
				}
				if (networkServerInformation == null || !networkServerInformation.IsLdapServerUp)
				{
					r.Results.ModeSwitchStatus = Resources.Explorer.FenvavelServerMissingUseEmergencyCredentials;
				}
			}
			r.CompleteEvent.Set();
		}

		/// <summary>
		/// Sends the emulator's classic switch and, on success, restarts the emulator and marks the
		/// result restarting. The result is added either way.
		/// </summary>
		private void SwitchEmulatorToClassic(SwitchAction action, Action<DeviceDisplayItem> progress, SwitchActionResults results)
		{
			DeviceClassicDisplayItem deviceClassicDisplayItem = new DeviceClassicDisplayItem
			{
				Device = action.SwitchEmulator
			};
			bool switched = SendNativeModeCommand<DeviceClassicDisplayItem>(action.SwitchEmulator, action, deviceClassicDisplayItem, delegate(DeviceDisplayItem item)
			{
				progress(item);
			});
			if (switched)
			{
				deviceClassicDisplayItem.ModeSwitchStatus = Resources.Explorer.FENVAVELLocalEmulatorSwitchSuccessfulRestarting;
				progress(deviceClassicDisplayItem);
				mEmulatorModelCtrl.UpdateRunState(IInSightEmulatorStates.Restart);
				deviceClassicDisplayItem.Restarting = true;
			}
			results.DeviceResults.Add(deviceClassicDisplayItem);
		}

		/// <summary>
		/// Sends one access-mode change and records the outcome in results. T is the type of the
		/// progress items, so ModeSwitchOnProgressChanged routes them to the list of the requested
		/// mode.
		/// </summary>
		private bool SendNativeModeCommand<T>(IInSightModel device, SwitchAction action, DeviceDisplayItem results, Action<DeviceDisplayItem> progress) where T : DeviceDisplayItem, new()
		{
			// The server name is passed only for FENVAVEL mode; the progress callback passes the
			// worker's cancel request on to the device.
			ModeSwitchResult modeSwitchResult = device.UpdateAccessMode((action.ToMode == Mode.Classic) ? AccessModes.Classic : AccessModes.Fenvavel, (action.ToMode == Mode.Classic) ? null : action.VerifiedServer.ServerInfo.ServerName, action.DeviceCredentials, delegate(ModeSwitchProgress cmdProgress)
			{
				cmdProgress.Cancel = mWorkerModeSwitch.CancellationPending;
				progress(new T
				{
					Device = device,
					ModeSwitchUnderway = true,
					ModeSwitchStatus = cmdProgress.Text,
					ModeSwitchStatusIcon = StatusImage.Working
				});
			}, false, true);
			// Text and restart flag are recorded for every outcome; the icon and return value
			// depend on the status below.
			results.ModeSwitchStatus = modeSwitchResult.Text;
			results.Restarting = modeSwitchResult.Restarted;
			bool result = false;
			switch (modeSwitchResult.Status)
			{
			case ModeSwitchResultStatus.Success:
				// Success shows a restarting icon when the device restarts and a success icon
				// otherwise.
				results.ModeSwitchStatusIcon = ((!modeSwitchResult.Restarted) ? StatusImage.SwitchSuccess : StatusImage.Restarting);
				result = true;
				break;
			case ModeSwitchResultStatus.SuccessWithWarning:
				results.ModeSwitchStatusIcon = StatusImage.SwitchWarning;
				result = true;
				break;
			// A failed login is flagged so SendSwitchCommand can check the device's server.
			case ModeSwitchResultStatus.FailInvalidLogin:
				results.ModeSwitchStatusIcon = StatusImage.SwitchError;
				results.InvalidCredentials = true;
				break;
			default:
				results.ModeSwitchStatusIcon = StatusImage.SwitchError;
				break;
			}
			// Only successful switches get a timestamped result text and an expected connection
			// text, so failed rows are never confirmed by a scan.
			if (result)
			{
				results.ModeSwitchResult = ((action.ToMode == Mode.Classic) ? string.Format(Resources.Explorer.FenvavelSuccessfullySwitchedToClassicModeAt, DateTime.Now.ToShortTimeString()) : string.Format(Resources.Explorer.FenvavelSuccessfullySwitchedToCognexDirectoryServerModeAt, DateTime.Now.ToShortTimeString()));
				results.TargetConnectionStatus = ((action.ToMode == Mode.Classic) ? ClassicConnectionStatus() : FenvavelConnectionStatus(action.VerifiedServer.ServerInfo.ServerName));
			}
			return result;
		}

		/// <summary>
		/// Treats a server name as a DNS name when it contains any letter. For example, a dotted
		/// numeric address returns false and a host name with letters returns true.
		/// </summary>
		private bool IsFenvavelKnownByDnsName(string serverName)
		{
			return serverName.Any(char.IsLetter);
		}

		/// <summary>
		/// Opens the directory management tool for the verified server. Nothing happens until a
		/// server has been verified.
		/// </summary>
		public void OnOpenDirectoryManagement()
		{
			if (mVerifiedServer != null)
			{
				// For server type 1 it opens a web page on the server name in the default browser,
				// or shows an error when the name box is empty.
				if (mVerifiedServer.ServerInfo.Type == (NetworkServerInformation.ServerTypes)1)
				{
					if (!string.IsNullOrEmpty(mView.ServerNameOrIp))
					{
						string text = $"https://{mView.ServerNameOrIp}:52447";
						Process.Start(new ProcessStartInfo(text));
					}
					else
					{
						SolmetorMessageBox.Show(Resources.Explorer.UnableToConnectToFenvavel, Resources.Explorer.Error, (SolmetorMessageBoxButtons)1, (SolmetorMessageBoxIcons)2);
					}
					return;
				}
				// Other server types choose the address by tab: the FENVAVEL server box, then the
				// clean-up ID, then the current LDAP server address.
				Uri uri = null;
				if (mView.Mode == Mode.Fenvavel && !string.IsNullOrEmpty(mView.ServerNameOrIp))
				{
					uri = FenvavelUriConverter.StringToUri(mView.ServerNameOrIp);
				}
				if (mView.Mode == Mode.Clean && !string.IsNullOrEmpty(mView.FenvavelCleanUpServerId))
				{
					uri = FenvavelUriConverter.StringToUri(mView.FenvavelCleanUpServerId);
				}
				if (uri == null && SolmetorUserAccessFactory.CurrentLDAPServerAddress != null)
				{
					uri = SolmetorUserAccessFactory.CurrentLDAPServerAddress;
				}
				CnsHelpers.TryOpenCnsManager(uri);
			}
		}
	}
}
