/*
 * Manages the camera connection of a device. InternalConnect calls InitializeConnection, which
 * stops if a connect is already pending, if two attempts are recorded, or if the remote connection
 * is down. Otherwise it sets the pending flag and hands ConnectCamera to the stored
 * synchronization context. InternalDisconnect sends DisconnectCamera2 on that same context, and
 * DisconnectCamera2 also detaches the mode-change handler that InternalConnect attached. Removed
 * drops subscriptions, stops the run-mode timer and releases the camera object, while the rest
 * serves custom properties from a hashtable, builds the model-mismatch description and wraps
 * library calls behind static helpers that take untyped arguments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using Cognex.Telvaren.Diagnostics;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Remote;
using Cognex.InSight;
using Cognex.InSight.Remoting.Serialization;

namespace Cognex.Designer.InSight.Multicam.Device
{
	public partial class InSightDevice : ScriptableDevice, IEventSource, IDynamicPropertyProvider, IDeviceDescription, INotifyProjectComponent, IProjectComponent, ISpreadsheetExecutionDevice, IDevice, IApplicationComponent, INotifyPropertyChanged, IAcquisitionDevice
	{
		protected void InitializeConnection()
		{
			// ConnectCamera clears hasPendingConnect only when the connect call throws, so this
			// guard also refuses repeat requests after a connect has started.
			if (this.hasPendingConnect || this.reconnectAttempts >= 2)
			{
				return;
			}
			if (!IsRemoteConnected(this.remoteConnection))
			{
				InSightLogger.LogError(string.Format(GetResourceString(5948), this.CameraPath));
				return;
			}
			// The flag is set before handing off, so InternalCheck reports true while the connect
			// is in flight and a second call returns early.
			this.hasPendingConnect = true;
			using (BeginCameraTraceScope(GetResourceString(6076)))
			{
				SendOnContext(this.synchronizationContext, new SendOrPostCallback(this.ConnectCamera), null);
			}
		}

		protected override bool InternalCheck()
		{
			// A connect still in progress counts as healthy, so a check made between
			// InitializeConnection and completion does not report a failure.
			return IsDeviceConnected(this) || this.hasPendingConnect;
		}

		protected override void InternalConnect()
		{
			this.InitializeConnection();
			// Removing before adding keeps repeated InternalConnect calls from stacking duplicate
			// handlers.
			this.devEnvModeProvider.ModeChanged -= this.HandleDevEnvModeChanged;
			this.devEnvModeProvider.ModeChanged += this.HandleDevEnvModeChanged;
		}

		protected override void InternalDisconnect()
		{
			using (BeginTraceScope(GetResourceString(6396)))
			{
				// SynchronizationContext.Send blocks until DisconnectCamera2 has run on the
				// context's thread, so the disconnect attempt has finished when this returns.
				this.synchronizationContext.Send(new SendOrPostCallback(this.DisconnectCamera2), null);
			}
		}

		protected override bool InternalIsConnected()
		{
			// Any state other than NotAttempted counts here, not only Connected.
			return this.solmetorInSight != null && this.solmetorInSight.State != SolmetorInSightState.NotAttempted;
		}

		protected override bool InternalIsCorrectModel()
		{
			// A null project model accepts any camera; otherwise the project model must match the
			// model the camera reports.
			return this.ProjectCameraModel == null || AreStringsEqual(this.ProjectCameraModel, this.ActualCameraModel);
		}

		bool IDynamicPropertyProvider.ContainsProperty(string propertyName)
		{
			return this.customPropertiesTable.Contains(propertyName);
		}

		ICustomProperty[] IDynamicPropertyProvider.GetProperties()
		{
			return this.CustomProperties;
		}

		public event EventHandler<EventArgs> PropertyListChanged
		{
			add
			{
				// This is a lock-free add: the handler is combined onto a snapshot and published
				// with CompareExchange. If another thread replaced the field in the meantime, the
				// returned value differs from the snapshot and the loop retries with it. Handlers
				// are stored on SettingsChanged, so PropertyListChanged subscribers run whenever
				// that delegate is invoked.
				EventHandler<EventArgs> current = this.SettingsChanged;
				EventHandler<EventArgs> previous;
				do
				{
					previous = current;
					EventHandler<EventArgs> combined = (EventHandler<EventArgs>)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref this.SettingsChanged, combined, previous);
				}
				while (current != previous);
			}
			remove
			{
				// Removal uses the same compare-and-retry loop, so a concurrent add or remove is
				// never lost.
				EventHandler<EventArgs> current = this.SettingsChanged;
				EventHandler<EventArgs> previous;
				do
				{
					previous = current;
					EventHandler<EventArgs> reduced = (EventHandler<EventArgs>)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref this.SettingsChanged, reduced, previous);
				}
				while (current != previous);
			}
		}

		ICustomProperty IDynamicPropertyProvider.GetProperty(string propertyName)
		{
			// An unknown name gives null, because the Hashtable indexer returns null for missing
			// keys and the as cast gives null for values of other types.
			return this.customPropertiesTable[propertyName] as ICustomProperty;
		}

		private static string FormatResourceText(string text)
		{
			return (string)ConcatStrings(GetResourceString(6464), text);
		}

		private void ApplyFocusRegion(ToolboxAdjustableRegion region)
		{
			((SolmetorCogSocketAcq)GetAcquisitionObject(GetCogSocket2(this.InSight))).PutFocusRegionSetting((SolmetorCogRegion)ToCogRegion(region));
		}

		public void UpdateFocusRegionBounds()
		{
			// Without a camera, or before any connect attempt, there is nothing to query.
			if (this.InSight == null || this.InSight.State == SolmetorInSightState.NotAttempted)
			{
				return;
			}
			SolmetorCogAcqSettings settings = this.acquisitionSettings;
			// Each link may be null, and a missing settings object, focus settings or region
			// bounds ends the method without contacting the camera.
			object focusSettings = settings != null ? GetFocusSettings(settings) : null;
			SolmetorCogRegion regionBounds = focusSettings != null ? ((SolmetorCogFocusSettings)focusSettings).RegionBounds : null;
			if (regionBounds == null)
			{
				return;
			}
			// Result blocks the calling thread until the camera returns its focus-region bounds,
			// which are then written into the focus settings read from acquisitionSettings.
			SetFocusRegionBounds(ReadFocusSettings(this.acquisitionSettings), ((SolmetorCogSocketAcq)GetAcquisitionObject(GetCogSocket2(this.InSight))).GetFocusRegionBounds().Result);
		}

		private static string FormatLocalizedText(string text)
		{
			return (string)ConcatStrings(GetResourceString(6480), text);
		}

		string IDeviceDescription.Description
		{
			get
			{
				// Text is produced only for a connected camera whose model differs from the
				// project; otherwise null means there is nothing to show.
				if (!IsCorrectDeviceModel(this) && IsDeviceConnected(this))
				{
					return this.BuildDescription(false);
				}
				return null;
			}
		}

		/// <summary>
		/// With useFixedCulture set, both the message and the placeholder are read from resource
		/// managers for a culture named by a resource id; otherwise default helpers supply them. A
		/// null model is replaced by the placeholder, so a null project model and an actual model
		/// "A" format as (placeholder, "A").
		/// </summary>
		private string BuildDescription(bool useFixedCulture = false)
		{
			string text;
			string unknown;
			if (useFixedCulture)
			{
				CultureInfo cultureInfo = (CultureInfo)GetCulture(GetResourceString(6510));
				text = ((ResourceManager)GetResourceManager()).GetString(GetResourceString(6518), cultureInfo);
				unknown = (string)GetLocalizedString(Cognex.Designer.InSight.Properties.Resources.ResourceManager, GetResourceString(6604), cultureInfo);
			}
			else
			{
				text = (string)GetCameraModelMismatchMessage();
				unknown = (string)GetUnknownText();
			}
			return string.Format(text, this.ProjectCameraModel ?? unknown, this.ActualCameraModel ?? unknown);
		}

		public void SwitchCameraModel()
		{
			// Adopting the connected camera's model makes InternalIsCorrectModel compare the model
			// with itself, so the mismatch description goes away.
			this.ProjectCameraModel = this.ActualCameraModel;
			this.OnPropertyChanged(GetResourceString(6622));
			base.OnPropertyChanged(GetResourceString(6648));
		}

		public void Adding()
		{
		}

		public void Added()
		{
		}

		public void Removing()
		{
		}

		public void Removed()
		{
			// Handlers registered on the component register and remote connection are detached
			// first, so no callback reaches the device after the camera reference is cleared.
			using (BeginTraceScope(GetResourceString(6680)))
			{
				this.SetPrecisionIOProvider(null);
				this.componentRegister.ComponentAdded -= this.OnDeviceComponentChanged;
				this.componentRegister.ComponentRemoved -= this.OnDeviceComponentRemoved;
				UnsubscribeRemoteStateChanged(this.remoteConnection, new RemoteConnectionStateChangeEventHandler(this.HandleRemoteConnectionChanged));
				this.remoteConnection.RemoveListener(GetResourceString(2106), new RemoteConnectionEventHandler(this.HandleCameraReady));
				StopTimer(this.runModeTimer);
				if (this.solmetorInSight == null)
				{
					return;
				}
				// Only a Connected camera is disconnected; in any other state the reference is
				// simply dropped.
				if (this.solmetorInSight.State == SolmetorInSightState.Connected)
				{
					DisconnectCamera(this.solmetorInSight);
				}
				this.solmetorInSight = null;
			}
		}

		internal void RaisePropertyChanged(string propertyName = null)
		{
			base.OnPropertyChanged(propertyName);
		}

		private void ConnectCamera(object state)
		{
			try
			{
				// Both URLs are read from the service on each attempt, and a null or malformed
				// value makes the Uri constructor throw into the catch below.
				ConnectCameraAsync(this.solmetorInSight, new Uri(this.remoteConnectionService.RootSocketUrl), new Uri(this.remoteConnectionService.HttpRootUrl), this.CameraPath, null);
			}
			catch (Exception ex)
			{
				InSightLogger.LogDebugException(GetResourceString(6726), ex);
				// Clearing the flag lets a later InitializeConnection try again.
				this.hasPendingConnect = false;
			}
		}

		private void DisconnectCamera2(object state)
		{
			try
			{
				DisconnectCamera(this.solmetorInSight);
				// The handler is removed only if DisconnectCamera returns normally; an exception
				// skips the removal and is only logged.
				this.devEnvModeProvider.ModeChanged -= this.HandleDevEnvModeChanged;
			}
			catch (Exception ex)
			{
				InSightLogger.LogDebugException(GetResourceString(6804), ex);
			}
		}

		/// <summary>
		/// Each helper from here on casts its object arguments to the concrete type it needs, so an
		/// argument of another type throws InvalidCastException.
		/// </summary>
		internal static bool IsTraceEnabled(object channel)
		{
			return ((TelvarenTraceChannel)channel).Enabled;
		}

		internal static object CallTraceFunction(object channel, object name)
		{
			return ((TelvarenTraceChannel)channel).TraceFunction((string)name);
		}

		internal static string GetResourceString(int id)
		{
			// The numeric ids passed here throughout the file select message formats, trace names
			// and property names.
			return SecureResourceLoader.DecryptString(id);
		}

		internal static object FormatString(object format, object arg0, object arg1)
		{
			return string.Format((string)format, arg0, arg1);
		}

		internal static object TraceBlockScope(object channel, object name)
		{
			return ((TelvarenTraceChannel)channel).TraceBlock((string)name);
		}

		internal static void SetDisplayResultsTimeout(int timeout)
		{
			// This is a static property, so the timeout applies to every spreadsheet in the
			// process, not just this device's.
			Spreadsheet.DisplayResultsTimeout = timeout;
		}

		internal static object GetCurrentSyncContext()
		{
			return SynchronizationContext.Current;
		}

		internal static void SetTimerInterval(object timer, TimeSpan interval)
		{
			((DispatcherTimer)timer).Interval = interval;
		}

		internal static void StartTimer(object timer)
		{
			((DispatcherTimer)timer).Start();
		}

		internal static void AddConnectCompletedHandler(object inSight, object handler)
		{
			((SolmetorInSight)inSight).ConnectCompleted += (SolmetorConnectCompletedEventHandler)handler;
		}

		internal static void AddStateChangedHandler(object inSight, object handler)
		{
			((SolmetorInSight)inSight).StateChanged += (SolmetorStateChangedEventHandler)handler;
		}

		internal static object GetDefaultRemoteConnection(object service)
		{
			return ((IRemoteConnectionService)service).GetDefaultConnection();
		}

		internal static void DisposeObject(object disposable)
		{
			((IDisposable)disposable).Dispose();
		}

		internal static object GetCogSocket(object inSight)
		{
			return ((SolmetorInSight)inSight).CogSocket;
		}

		internal static object ToTaskArray(object tasks)
		{
			return ((List<Task>)tasks).ToArray();
		}

		internal static void WaitForTasks(object tasks)
		{
			// Task.WaitAll blocks until every task ends and throws an AggregateException if any of
			// them faulted or was cancelled.
			Task.WaitAll((Task[])tasks);
		}

		internal static void LogErrorMessage(object message)
		{
			InSightLogger.LogError((string)message);
		}

		internal static bool HasDynamicProperty(object table, object key)
		{
			return ((Hashtable)table).Contains(key);
		}

		internal static object GetDynamicProperty(object table, object key)
		{
			// The Hashtable indexer returns null for a missing key instead of throwing.
			return ((Hashtable)table)[key];
		}

		internal static SolmetorInSightState GetCameraState(object inSight)
		{
			return ((SolmetorInSight)inSight).State;
		}

		internal static object FormatMessage(object format, object arg0)
		{
			return string.Format((string)format, arg0);
		}

		internal static void InvokeNameChanged(object component, object sender, object args)
		{
			((InSightDevice)component).OnNameChanged(sender, (NameChangedEventArgs)args);
		}

		internal static void InvokePropertyChanged(object source, object propertyName)
		{
			((InSightDevice)source).OnPropertyChanged((string)propertyName);
		}

		internal static object GetExceptionMessage(object exception)
		{
			return ((Exception)exception).Message;
		}

		internal static void LogDebugWithException(object message, object exception)
		{
			InSightLogger.LogDebugException((string)message, (Exception)exception);
		}

		internal static void LogInfoMessage(object message)
		{
			InSightLogger.LogInfo((string)message);
		}

		internal static void NotifyDeviceDisconnected(object device)
		{
			((InSightDevice)device).NotifyDisconnected();
		}

		internal static Cognex.Designer.Editor.Modes.DevEnvMode GetLastMode(object args)
		{
			// LastMode is the mode being left, and GetNewMode returns the mode being entered.
			return ((DevEnvModeChangedEventArgs)args).LastMode;
		}

		internal static Cognex.Designer.Editor.Modes.DevEnvMode GetNewMode(object args)
		{
			return ((DevEnvModeChangedEventArgs)args).Mode;
		}

		internal static void TraceInfoMessage(object message)
		{
			InSightLogger.TraceInfo((string)message);
		}

		internal static bool IsWhiteBalanceSupported(object whiteBalance)
		{
			return ((InSightDeviceWhiteBalance)whiteBalance).IsSupported;
		}

		internal static void ReloadWhiteBalanceFromCamera(object whiteBalance)
		{
			((InSightDeviceWhiteBalance)whiteBalance).ReloadRgbValuesFromCamera();
		}
	}
}
