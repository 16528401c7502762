/*
 * Adapts an open SolmetorInSight connection to the Telvaren vision-system model and answers the
 * many service interfaces it implements, mostly through GetService. Result updates from the sensor
 * or its results queue only set _updatePending. InternalAcceptUpdate later pulls the pending
 * result into the main spreadsheet, either when AcceptUpdate is called or on a Windows Forms timer
 * tick when UpdateInterval is positive. Dialog, message-box, wizard, authorization and OCRMax auto
 * tune messages from the sensor are routed through an event notifier and shown on the first system
 * view handed out by CreateView. Jobs go through a lazily built job provider chosen by the
 * configured load location, and focus commands run on worker threads guarded by
 * FocusOperationInProgress. The constructor attaches the sensor and queue handlers, and Dispose
 * detaches the queue and sensor handlers before disposing the connection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.InSight;
using Cognex.Telvaren.InSight.CellContent;
using Cognex.Telvaren.InSight.Controls;
using Cognex.Telvaren.InSight.Controls.OCRMax.AutoTune;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

using CellColor = Cognex.Telvaren.Drawing.TelvarenColor;

namespace Cognex.Telvaren.InSight
{
  /// <summary>
  /// Represents a connected In-Sight vision system.
  /// </summary>
  internal partial class TelvarenInSightSystem : TelvarenVisionSystemBase, ITelvarenChangeJobServiceWithLocationIcons, ITelvarenChangeJobServiceWithLocation,
    ITelvarenChangeJobService, ITelvarenComponentConfigurationWithNotifyService, ITelvarenComponentConfigurationService, ITelvarenFileSystemService,
    ITelvarenImageTransferService, ITelvarenMultiImageTransferService, ITelvarenLiveAcquisitionService, ITelvarenOnlineOfflineService,
    ITelvarenScreenContainerProvider, ITelvarenSoftwareTriggerService, ITelvarenSystemSettingsService, ITelvarenTaggedResultsService,
    ITelvarenToolResultService, ITelvarenUpdateControl, ITelvarenViewService, ITelvarenAccessDowngradable, ITelvarenMultiCameraSensorService
  {
    #region Constructor
    /// <summary>
    /// The base class receives the sensor host name as both of its names, plus a description made
    /// from the model number and MAC address. The order of the steps below matters because several
    /// of them call properties that read the fields set just before.
    /// </summary>
    internal TelvarenInSightSystem(SolmetorInSight inSight, ITelvarenSystemInformation info)
      : base(inSight.Sensor.HostName, inSight.Sensor.HostName, "In-Sight " + inSight.Sensor.ModelNumber + ", MAC:" + inSight.Sensor.MacAddress, info)
    {
      // These providers are only handed out later, through GetService. The track-and-trace
      // provider is given the raw connection instead of this object.
      _customViewProvider = new TelvarenInSightEditCustomViewProvider(this);
      _trainFontProvider = new TelvarenInSightTrainFontProvider(this);
      _tntProvider = new TelvarenInSightTracknTraceProvider(inSight);

      // At this point _inSight is still null, so GetService skips the sensor lookup and the
      // request falls through to base.GetService.
      _qualifyService = (ITelvarenImageQualifyService)GetService(typeof(ITelvarenImageQualifyService));
      if (_qualifyService != null)
      {
        // A change in qualified image types clears _preserveQualifiedImage, so the next result is
        // shown even if it does not qualify.
        _qualifyService.QualifiedImageTypesChanged += qualifyService_QualifiedImageTypesChanged;
      }

      // ISP messages are not handled inside IspClient_IspMessage. They are passed to this
      // notifier, and IspEventNotifier_Notify does the actual work.
      _ispEventNotifier = new TelvarenEventNotifier();
      _ispEventNotifier.Notify += IspEventNotifier_Notify;

      _inSight = inSight;

      // The field starts at 0, so -1 counts as a change. Because -1 is not positive, no timer is
      // created, and AcceptUpdate processes results directly instead of waiting for a tick.
      UpdateInterval = -1;

      // The queue comes from the internal client and can be null. Every later use checks
      // _resultsQueue for null, and the queue handlers are attached only when it exists.
      _resultsQueue = (ITelvarenResultsQueueService)_inSight.GetInternalIsp().GetService(typeof(ITelvarenResultsQueueService));
      if (_resultsQueue != null)
      { // remote InSight
        _resultsQueue.FrozenChanged += resultsQueue_FrozenChanged;
        _resultsQueue.PausedChanged += resultsQueue_PausedChanged;
        _resultsQueue.ResultsIndexChanged += resultsQueue_ResultsIndexChanged;
      }

      // Settings must load first. ActiveJobName reads JobProvider, and JobProvider is built from
      // the JobLoadLocationConfiguration that this call sets.
      InternalLoadSystemSettings();
      // The cached name lets HandleActiveJobNameChange raise ActiveJobNameChanged only when the
      // name really differs.
      _activeJobName = ActiveJobName; // before we register for LoadCompleted

      _inSight.LiveAcquisitionChanged += inSight_LiveAcquisitionChanged;
      _inSight.LoadCompleted += inSight_LoadCompleted;
      _inSight.SaveCompleted += inSight_SaveCompleted;
      _inSight.StateChanged += inSight_StateChanged;
      _inSight.GetInternalIsp().IspMessage += IspClient_IspMessage;

      // The main spreadsheet is added as a component. Components_Removing then refuses to remove
      // it at any time except during disposal.
      _spreadsheet = new TelvarenInSightSpreadsheet(this);
      Components.Add(_spreadsheet);

      // Each update from the client only marks an update as pending, through OnUpdateReceived. No
      // results are read here.
      _inSight.GetInternalIsp().UpdateReceived += InSight_UpdateReceived;

      // Starting as pending makes the first AcceptUpdate pull the sensor's current results even if
      // no update event has arrived yet.
      _updatePending = true;

      try
      {
        // If the logged-on user cannot be read, the error is traced and _userOnlineOfflineEnabled
        // stays false. GetService then withholds offline control from Protected users.
        SolmetorUser user = _inSight.Sensor.GetSettings().NetworkSettings.UserList[_inSight.Username];

        _userOnlineOfflineEnabled = user.OnlineOfflineEnabled;
      }
      catch (Exception e)
      {
        TelvarenTrace.TraceError("Error accessing user info: " + e.Message);
      }

      // This reads the symbolic tag map for the job that is already loaded. inSight_LoadCompleted
      // refreshes it after later job loads.
      HandleSymbolicTags();

      // add the MAC address to the system information
      var multiInfo = SystemInformation as ITelvarenMultiSystemInformation;
      // SystemInformation is rebuilt from its own values with the MAC address added. Sub-systems
      // are carried over only when the original object is an ITelvarenMultiSystemInformation.
      SystemInformation = new TelvarenSystemInformation(SystemInformation.Address,
                                                   SystemInformation.ConnectionSettings,
                                                   SystemInformation.Model,
                                                   SystemInformation.SerialNumber,
                                                   SystemInformation.SoftwareVersion,
                                                   SystemInformation.BrowseName,
                                                   SystemInformation.DisplayName,
                                                   SystemInformation.Description,
                                                   SystemInformation.Comments,
                                                   inSight.Sensor.MacAddress,
                                                   SystemInformation.TypeInformation,
                                                   multiInfo == null ? null : multiInfo.SubSystems);

      try
      {
        // Software focus counts as supported only when the "autofocus" system config value is
        // exactly "1". If the query fails, the field stays false, and manual, auto and save focus
        // all report unsupported.
        _softwareFocusSupported = _inSight.Sensor.GetSystemConfig("autofocus") == "1";
      }
      catch (Exception fe)
      {
        TelvarenTrace.TraceError("GetSystemConfig(autofocus): " + fe.Message);
      }

      // The client's flag is read once here and not refreshed afterwards.
      _canSaveJobsWhileOnline = _inSight.GetInternalIsp().CanSaveJobsWhileOnline;
    }
    #endregion

    /// <summary>
    /// IsDisposing is set before anything else so that Components_Removing lets base.Dispose remove
    /// the main spreadsheet. The timer is stopped first so a tick cannot run InternalAcceptUpdate
    /// while the rest is torn down.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      IsDisposing = true;
      if (disposing)
      {
        if (_updateTimer != null)
        {
          _updateTimer.Dispose();
          _updateTimer = null;
        }

        // Views are disposed before the connection, while the handlers they rely on are still
        // attached.
        DisposeViews();

        if (_resultsQueue != null)
        {
          _resultsQueue.FrozenChanged -= resultsQueue_FrozenChanged;
          _resultsQueue.PausedChanged -= resultsQueue_PausedChanged;
          _resultsQueue.ResultsIndexChanged -= resultsQueue_ResultsIndexChanged;
          if (_resultsQueue is IDisposable)
            ((IDisposable)_resultsQueue).Dispose();
          _resultsQueue = null;
        }

        if (_inSight != null)
        {
          // The field is cleared before any handler is detached or the connection is disposed. Any
          // code reached during teardown then sees null, and IsOnline, LiveAcquisition and
          // FullOrProtectedAccess treat null as disconnected.
          SolmetorInSight inSight = _inSight;
          _inSight = null;
          inSight.GetInternalIsp().IspMessage -= IspClient_IspMessage;
          inSight.GetInternalIsp().UpdateReceived -= InSight_UpdateReceived;
          inSight.LiveAcquisitionChanged -= inSight_LiveAcquisitionChanged;
          inSight.StateChanged -= inSight_StateChanged;
          inSight.Dispose();
        }

        if (_qualifyService != null)
        {
          _qualifyService.QualifiedImageTypesChanged -= qualifyService_QualifiedImageTypesChanged;
          _qualifyService = null;
        }

        // The job provider is disposed last because it was built around this system and its
        // location configuration.
        if (_jobProvider != null)
        {
          _jobProvider.Dispose();
          _jobProvider = null;
        }
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// The list is copied and cleared before disposal, and View_Disposed is detached from each view
    /// first. Disposing a view therefore cannot remove items from _views while the loop runs.
    /// </summary>
    private void DisposeViews()
    {
      // dispose of all of the views we created
      ITelvarenView[] views = _views.ToArray();
      _views.Clear();
      foreach (ITelvarenView view in views)
      {
        view.Disposed -= View_Disposed;
        view.Dispose();
      }
    }

    #region Service Overrides

    /// <summary>
    /// ThrowIfDisposed runs first, so no service can be obtained once the system is disposed. Known
    /// service types are answered in this method. Any other type is asked of the sensor's internal
    /// client and then of the base class, which also covers the case where the notification service
    /// is declined.
    /// </summary>
    public override object GetService(Type serviceType)
    {
      ThrowIfDisposed();
      if (serviceType == typeof(ITelvarenResultsQueueService))
      {
        // The local queue is offered only while the sensor's results queue is not Off.
        if (_resultsQueue != null &&
            _inSight.GetInternalIsp().ResultsQueue.GetStatus().Settings.Mode != SolmetorResultsQueueMode.Off)
          return _resultsQueue;
        // Each request reads the queue status from the sensor, so whether the queue is offered can
        // change from one call to the next.
        return null;
      }
      if (serviceType == typeof(SolmetorInSight))
      {
        return _inSight;
      }
      if (serviceType == typeof(ITelvarenOnlineOfflineService))
      {
        // Offline control requires Full access, or Protected access when the logged-on
        // user has online/offline rights.
        bool offlineAllowed = (_inSight.Access == SolmetorInSightSecurityAccess.Full ||
                                (_inSight.Access == SolmetorInSightSecurityAccess.Protected && _userOnlineOfflineEnabled));
        return offlineAllowed ? this : null;
      }
      else if (serviceType == typeof(ITelvarenLiveAcquisitionService) ||
               serviceType == typeof(ITelvarenSoftwareTriggerService))
      {
        // Live acquisition and software trigger are never offered on an emulator or to
        // users below Protected access.
        if (!FullOrProtectedAccess || SystemInformation.TypeInformation.IsEmulator)
          return null;
        return this;
      }
      else if (serviceType == typeof(ITelvarenComponentConfigurationService))
      {
        // A new configuration service is built on every request, and the result can be null.
        return CreateConfigurationService();
      }
      else if (serviceType == typeof(ITelvarenSystemEventNotificationService))
      {
        // The alert service is only exposed while auto-save is configured for at least one
        // result type; otherwise this falls through to the base lookup.
        var autoSaveService = GetService(typeof(ITelvarenResultsQueueAutoSaveService)) as ITelvarenResultsQueueAutoSaveService;
        if (autoSaveService != null && autoSaveService.ResultTypesToAutoSave != 0)
        {
          if (_alertEvents == null)
          {
            // The alert service is created once, on the first qualifying request, and bound to the
            // synchronization context current at that moment. Later requests reuse the same
            // instance.
            _alertEvents = new TelvarenSystemEventNotificationService(MySynchronizationContext.Current);
          }
          return _alertEvents;
        }
      }
      else if (serviceType == typeof(ITelvarenEditCustomViewScreenService))
      {
        return _customViewProvider;
      }
      else if (serviceType == typeof(ITelvarenTrainFontScreenService))
      {
        return _trainFontProvider;
      }
      else if (serviceType == typeof(ITelvarenLanguageSelectionService))
      {
        return _tntProvider;
      }
      else if (serviceType == typeof(ITelvarenSaveJobService) ||
               serviceType == typeof(ITelvarenDeleteJobService) ||
               serviceType == typeof(ITelvarenStartupJobService) ||
               serviceType == typeof(ITelvarenFolderEntryListService))
      {
        // All four job services share the lazily created JobProvider. That object is replaced
        // whenever the job storage location is rebuilt.
        return JobProvider;
      }
      else if (serviceType == typeof(ITelvarenFocusService))
      {
        // The system itself implements the focus service, but it is offered only to Full or
        // Protected users.
        return FullOrProtectedAccess ? this : null;
      }
      else if (_inSight != null)
      {
        // Unknown services are first asked of the sensor connection, then of the base class.
        object obj = _inSight.GetInternalIsp().GetService(serviceType);
        if (obj != null)
          return obj;
      }

      return base.GetService(serviceType);
    }

    /// <summary>
    /// Wafer reader subtypes get an editor loaded by assembly and class name through reflection.
    /// The constructor it looks for takes one ITelvarenSystem argument and may be public or
    /// non-public. Every other subtype falls back to the base configuration service, but only when
    /// the sensor supports spreadsheets and its State is not zero. Otherwise null is returned.
    /// </summary>
    private ITelvarenComponentConfigurationService CreateConfigurationService()
    {
      if (_inSight == null)
      {
        return null;
      }

      string assemblyName, className;

      switch (_inSight.Sensor.SystemSubtype)
      {
        case SolmetorHostSubtype.InSight1700SeriesWaferReader:
          assemblyName = "Cognex.Telvaren.WaferID";
          className = "Cognex.Telvaren.WaferID.TelvarenWaferIDEditor";
          break;

        default:
          return _inSight.Sensor.SpreadsheetSupported && _inSight.State != 0
                   ? (ITelvarenComponentConfigurationService)base.GetService(typeof(ITelvarenComponentConfigurationService))
                   : null;
      }

      // Any failure is traced and ends in the final null. This includes a missing assembly, a type
      // that cannot be found and leads to a null dereference, a missing constructor, or an
      // exception from the constructor.
      try
      {
        Assembly wizardAssembly = Assembly.Load(assemblyName);
        Type wizardType = wizardAssembly.GetType(className);

        return (ITelvarenComponentConfigurationService)
                wizardType.GetConstructor(
                  BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                  null,
                  new[] { typeof(ITelvarenSystem) },
                  null).Invoke(new object[] { this });
      }
      catch (Exception e)
      {
        TelvarenTrace.TraceError("Unable to create " + className + " from assembly " + assemblyName + "\r\n" + e.Message);
      }

      return null;
    }

    /// <summary>
    /// This is false after disposal because _inSight is then null, so the services guarded by it
    /// disappear.
    /// </summary>
    private bool FullOrProtectedAccess
    {
      get
      {
        return _inSight != null &&
               (_inSight.Access == SolmetorInSightSecurityAccess.Full || _inSight.Access == SolmetorInSightSecurityAccess.Protected);
      }
    }

    /// <summary>
    /// The train-font screen state and every enabled/possible event depend on the sensor state, so
    /// all of them are re-raised on any state change. A Disconnected state disposes this whole
    /// system, after which _inSight is null and GetService throws.
    /// </summary>
    void inSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
    {
      _trainFontProvider.FireShowScreenEnabledChanged();

      if (IsOnlineChanged != null)
        IsOnlineChanged(this, EventArgs.Empty);

      if (SoftOnlineChanged != null)
        SoftOnlineChanged(this, EventArgs.Empty);

      if (LiveAcquisitionEnabledChanged != null)
        LiveAcquisitionEnabledChanged(this, EventArgs.Empty);

      if (LiveAcquisitionPossibleChanged != null)
        LiveAcquisitionPossibleChanged(this, EventArgs.Empty);

      if (TriggerEnabledChanged != null)
        TriggerEnabledChanged(this, EventArgs.Empty);

      if (ChangeJobEnabledChanged != null)
        ChangeJobEnabledChanged(this, EventArgs.Empty);

      if (e.State == SolmetorInSightState.Disconnected)
        Dispose();
    }

    #endregion

    internal TelvarenInSightSpreadsheet Spreadsheet
    {
      get { return _spreadsheet; }
    }

    /// <summary>
    /// This returns null once the system has been disposed.
    /// </summary>
    internal SolmetorInSight SolmetorInSight
    {
      get { return _inSight; }
    }

    /// <summary>
    /// Only the main spreadsheet is protected from removal. Other components, including the
    /// last-reject spreadsheet, are passed to the base handler.
    /// </summary>
    protected override void Components_Removing(object sender, TelvarenComponentListEventArgs e)
    {
      if (!IsDisposing && ReferenceEquals(e.Item, _spreadsheet))
        throw new InvalidOperationException("This component cannot be removed.");

      base.Components_Removing(sender, e);
    }

    /// <summary>
    /// The title is shown with user dialogs and wizard menus. DialogClosed clears it when a dialog
    /// ends with OK, close or cancel.
    /// </summary>
    internal string WizardTitle
    {
      get { return _wizardTitle; }
      set { _wizardTitle = value; }
    }

    /// <summary>
    /// The location is sent back to the sensor as a wizard event when a dialog closes with Help.
    /// </summary>
    internal SolmetorCellLocation WizardLocation { get; set; }

    /// <summary>
    /// AvailableViewsChanged is raised only when a different object is assigned. Changing the
    /// existing instance in place raises nothing. CreateView passes the configuration to the view
    /// definition provider.
    /// </summary>
    public TelvarenTableConfiguration CustomViewTableConfiguration
    {
      get { return _customViewTableConfiguration; }
      set
      {
        if (!ReferenceEquals(_customViewTableConfiguration, value))
        {
          _customViewTableConfiguration = value;
          OnAvailableViewsChanged();
        }
      }
    }

    /// <summary>
    /// Setting this neither rebuilds the job provider nor raises an event. CreateJobProvider must
    /// be called afterwards, as the CurrentJobStorageLocation setter and the configuration screen
    /// do.
    /// </summary>
    public TelvarenFileLocation JobLoadLocationConfiguration
    {
      get
      {
        return _jobFileLocation;
      }
      set
      {
        _jobFileLocation = value;
      }
    }

    /// <summary>
    /// This reads and writes a static field, so every system instance in the process shares the
    /// same object.
    /// </summary>
    public TelvarenInSightAllSystemsSettings AllSystemsSettings
    {
      get
      {
        return __inSightAllSystemsSettings;
      }
      set
      {
        __inSightAllSystemsSettings = value;
      }
    }

    #region ITelvarenVisionSystem Members

    #region ITelvarenVisionSystem.SystemState

    /// <summary>
    /// The state is resolved in priority order. A disposed system reports Disconnected, and live
    /// acquisition hides every other state. Otherwise the state is Online, or SoftOffline when only
    /// soft online is set, or Offline. Queue flags are then OR'd in. For example, an offline sensor
    /// with soft online set and a frozen, paused, saving queue reports SoftOffline | Paused |
    /// Saving.
    /// </summary>
    public override TelvarenSystemState SystemState
    {
      get
      {
        if (IsDisposed)
          return TelvarenSystemState.Disconnected;

        if (LiveAcquisition == TelvarenCondition.True)
          return TelvarenSystemState.LiveAcquisition;

        TelvarenSystemState state = TelvarenSystemState.Disconnected;
        switch (IsOnline)
        {
          case TelvarenCondition.True:
            state = TelvarenSystemState.Online;
            break;
          case TelvarenCondition.False:
            state = SoftOnline == TelvarenCondition.True ? TelvarenSystemState.SoftOffline : TelvarenSystemState.Offline;
            break;
        }

        if (_resultsQueue != null && _resultsQueue.IsFrozen)
        {
          state |= _resultsQueue.IsPaused ? TelvarenSystemState.Paused : TelvarenSystemState.Frozen;

          if (_resultsQueue.IsSaving)
          {
            state |= TelvarenSystemState.Saving;
          }
        }

        return state;
      }
    }

    /// <summary>
    /// Subscribers are added to several underlying events, so one handler can fire for each of
    /// those causes. Queue events are attached only if the queue exists when the subscription is
    /// made, and removal must mirror the add exactly.
    /// </summary>
    public override event EventHandler SystemStateChanged
    {
      add
      {
        IsOnlineChanged += value;
        LiveAcquisitionChanged += value;
        AvailableViewsChanged += value;

        if (_resultsQueue != null)
        {
          _resultsQueue.FrozenChanged += value;
          _resultsQueue.PausedChanged += value;
          _resultsQueue.SavingChanged += value;
        }
      }
      remove
      {
        IsOnlineChanged -= value;
        LiveAcquisitionChanged -= value;
        AvailableViewsChanged -= value;

        if (_resultsQueue != null)
        {
          _resultsQueue.FrozenChanged -= value;
          _resultsQueue.PausedChanged -= value;
          _resultsQueue.SavingChanged -= value;
        }
      }
    }

    #endregion

    #region ITelvarenVisionSystem.Result

    /// <summary>
    /// The result is the main spreadsheet itself, refreshed in place by InternalAcceptUpdate.
    /// </summary>
    public ITelvarenToolResult Result
    {
      get
      {
        ThrowIfDisposed();
        return _spreadsheet;
      }
    }

    public event EventHandler ResultChanged;

    #endregion

    #region ITelvarenVisionSystem.UpdateInterval

    /// <summary>
    /// Positive values below 50 are raised to 50 ms, and zero or negative values stop the timer.
    /// The check compares against the stored value, so setting 20 stores 50, and setting 20 again
    /// counts as a change and reapplies 50.
    /// </summary>
    public int UpdateInterval
    {
      get
      {
        return _updateInterval;
      }
      set
      {
        ThrowIfDisposed();

        if (_updateInterval != value)
        {
          _updateInterval = value;
          if (_updateInterval > 0 && _updateInterval < 50)
            _updateInterval = 50;

          if (_updateInterval > 0)
          {
            if (_updateTimer == null)
            {
              // A Windows Forms timer raises Tick on the thread that runs the message loop.
              // Timer-driven updates and their events therefore arrive on that UI thread.
              _updateTimer = new System.Windows.Forms.Timer();
              _updateTimer.Tick += UpdateTimer_Tick;
            }

            _updateTimer.Interval = _updateInterval;
            _updateTimer.Enabled = true;
          }
          else
          {
            if (_updateTimer != null)
              _updateTimer.Enabled = false;
          }
        }
      }
    }

    /// <summary>
    /// Exceptions are logged here rather than allowed to escape into the message loop, and
    /// disconnected systems skip the update entirely.
    /// </summary>
    private void UpdateTimer_Tick(object sender, EventArgs e)
    {
      try
      {
        if (Connected)
        {
          InternalAcceptUpdate();  // this will only execute if UpdatePending is true
        }
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("UpdateTimer_Tick", ex);
      }
    }

    #endregion

    #region ITelvarenVisionSystem.UpdateReceived

    public event EventHandler UpdateReceived;

    /// <summary>
    /// The flag is set before listeners are notified, so a listener that calls AcceptUpdate from
    /// this event finds the update waiting.
    /// </summary>
    private void OnUpdateReceived()
    {
      _updatePending = true;

      if (UpdateReceived != null)
        UpdateReceived(this, EventArgs.Empty);
    }

    /// <summary>
    /// This re-raises UpdateReceived without marking an update pending. It does so only when
    /// nothing is pending and a result has already been accepted. CreateView uses it so listeners
    /// know a new view exists that can show the current result.
    /// </summary>
    private void ForceUpdateReceived()
    {
      if (!_updatePending && _resultSet != null)
      {
        if (UpdateReceived != null)
          UpdateReceived(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Timestamps are traced only when the trace switch is at verbose level. The flag is read once
    /// so the two trace lines stay matched.
    /// </summary>
    private void InSight_UpdateReceived(object sender, EventArgs e)
    {
      bool trace = TelvarenTrace.Switch.TraceVerbose;
      if (trace) TelvarenTrace.TraceWithTimestamp(">TelvarenInSightSystem.UpdateReceived {0}", DisplayName);
      OnUpdateReceived();
      if (trace) TelvarenTrace.TraceWithTimestamp("<TelvarenInSightSystem.UpdateReceived {0}", DisplayName);
    }

    private void resultsQueue_ResultsIndexChanged(object sender, EventArgs e)
    {
      OnUpdateReceived();
    }

    /// <summary>
    /// The train-font screen's enabled state is re-evaluated only when the sensor is in
    /// SolmetorInSightStateFile. Every freeze change also marks an update pending.
    /// </summary>
    private void resultsQueue_FrozenChanged(object sender, EventArgs e)
    {
      if (_inSight.State == SolmetorInSightState.SolmetorInSightStateFile)
        _trainFontProvider.FireShowScreenEnabledChanged();
      OnUpdateReceived();
    }

    private void resultsQueue_PausedChanged(object sender, EventArgs e)
    {
      OnUpdateReceived();
    }

    #endregion

    #region ITelvarenVisionSystem.Updating

    public event EventHandler Updating;

    #endregion

    #region ITelvarenVisionSystem.Updated

    public event EventHandler Updated;

    #endregion

    #region ITelvarenVisionSystem.UpdatePending

    public bool UpdatePending
    {
      get
      {
        return _updatePending;
      }
    }

    /// <summary>
    /// Accept the last update that was received.
    /// </summary>
    public bool AcceptUpdate()
    {
      ThrowIfDisposed();

      // In timer mode this only reports whether an update is waiting and does not consume it. The
      // timer tick does the actual work.
      if (_updateInterval > 0)
      {
        return _updatePending;
      }
      else
      {
        return InternalAcceptUpdate();
      }
    }

    /// <summary>
    /// This the core internal implementation of AcceptUpdate(). It uses timer based updating and non-timer based updating.
    /// </summary>
    /// <returns>True if a new update was accepted, false if the update was skipped</returns>
    private bool InternalAcceptUpdate()
    {
      // This is shared by AcceptUpdate, the timer tick and RequestUpdate. It returns false when
      // nothing is pending, when the chosen result set is the same object as the last one, or when
      // qualification keeps the previous image.
      bool trace = TelvarenTrace.Switch.TraceVerbose;
      if (trace) TelvarenTrace.TraceWithTimestamp(">TelvarenInSightSystem.AcceptUpdate {0}", DisplayName);

      try
      {
        // The queue and client are acknowledged before the pending check, even when nothing is
        // pending. Failures here are only traced and do not stop processing.
        try
        {
          if (trace) TelvarenTrace.TraceWithTimestamp("SolmetorIspClient.AcceptUpdate()");
          var qi = _resultsQueue as SolmetorInSightResultsQueue;
          if (qi != null)
            qi.AcceptUpdateIssued();
          _inSight.GetInternalIsp().AcceptUpdate();
        }
        catch (Exception ex)
        {
          TelvarenTrace.TraceError("AcceptUpdate: " + ex.Message);
        }

        if (!_updatePending)
          return false;

        // The flag is cleared before results are read. An update arriving during this method
        // therefore sets it again and is not lost.
        _updatePending = false;

        SolmetorResultSet resultSet;
        bool isQueue = false;
        bool isLatest = false;
        // With a frozen queue and no live acquisition, the queue's slot result is shown, falling
        // back to live results when the slot is empty. A slot counts as latest when its index
        // equals the used-slot count minus one. For example, 5 used slots and index 4 is latest. A
        // failed status read counts as not latest.
        if ((_resultsQueue != null) && _resultsQueue.IsFrozen && !_inSight.LiveAcquisition)
        {
          resultSet = _inSight.GetInternalIsp().ResultsQueue.SlotResult;
          if (resultSet == null)
          {
            resultSet = _inSight.Results;
          }
          else
          {
            isQueue = true;
            try
            {
              SolmetorResultsQueueShortStatus shortStatus = _inSight.GetInternalIsp().ResultsQueue.GetShortStatus();
              if (_resultsQueue.ResultsIndex == (shortStatus.NumUsedSlots - 1))
                isLatest = true;
            }
            catch
            {
              isLatest = false;
            }
          }
        }
        else
        {
          resultSet = _inSight.Results;
        }

        // The comparison is by reference. The same object is treated as nothing new and raises no
        // events, even though the pending flag has already been cleared.
        if (resultSet == _resultSet)
          return false;

        try
        {
          // When the metric changes, the first reading sets the maximum to twice its value. After
          // that the maximum is kept between 1.25 and 5 times the current value. For example, fm
          // 100 gives 200. Then fm 30 cuts it to 150, fm 40 keeps 150, and fm 200 raises it to
          // 250.
          if (_inSight.LiveAcquisition)
          {
            float fm = _inSight.GetInternalIsp().FocusMetric;
            if (fm > 0)
            {
              if (_focusMetric != fm)
              {
                _focusMetric = fm;
                if (float.IsNaN(_focusMetricMax))
                  _focusMetricMax = 2 * fm;
                else
                {
                  if (_focusMetricMax > 5 * fm)
                    _focusMetricMax = 5 * fm;
                  else
                    _focusMetricMax = Math.Min(5 * fm, Math.Max(_focusMetricMax, 5f * fm / 4f));
                }
                OnFocusMetricChanged();
              }
            }
          }
        }
        catch
        {
          // Any failure while reading the metric resets both values to NaN, which also restarts
          // the maximum at twice the next reading.
          _focusMetric = float.NaN;
          _focusMetricMax = float.NaN;
          OnFocusMetricChanged();
        }

        try
        {
          // The last-reject spreadsheet is updated only for Fail results, and for queue results
          // only when the slot is the latest. The lock matches the one GetDynamicValue holds while
          // it creates that spreadsheet.
          if (_lastRejectSpreadsheet != null && resultSet.StatusLevel == SolmetorStatusLevel.Fail && (!isQueue || isLatest))
          {
            lock (this)
              _lastRejectSpreadsheet.Update(this, resultSet);
          }
        }
        catch
        {
          // ignore - can't use last reject because of internal error
        }

        // When a result qualifies, it is kept. A later non-qualifying result is skipped while the
        // previous result still qualifies and the preserve flag is set, so the qualified image
        // stays on screen. A skipped update returns before Updating and is not retried, because
        // its pending flag is already cleared.
        if (NeedToQualify)
        {
          if (_qualifyService.QualifyImage((TelvarenStatusLevel)resultSet.StatusLevel))
          {
            _preserveQualifiedImage = true;
          }
          else if (_preserveQualifiedImage && _resultSet != null && _qualifyService.QualifyImage((TelvarenStatusLevel)_resultSet.StatusLevel))
          {
            return false;
          }
        }
        else
        {
          _preserveQualifiedImage = false;
        }

        // Updating is raised before any state changes, and the finally block always pairs it with
        // Updated, even if the spreadsheet update throws.
        if (Updating != null)
          Updating(this, EventArgs.Empty);

        try
        {
          // The job counts as changed when either result set is null or the job info reports a
          // difference. In that case every handed-out view is re-initialized below.
          bool jobChg = resultSet == null || _resultSet == null || (resultSet.JobInfo != null && resultSet.JobInfo.IsChangedFrom(_resultSet.JobInfo));

          _resultSet = resultSet;

          if (isQueue)
          {
            // to make Pause work well, we don't want to send change notifications unless we're sending
            // an actual result
            _spreadsheet.Update(null, resultSet);
          }
          else
          {
            // Live results are applied with this object as the source, unlike queue results, which
            // pass null.
            _spreadsheet.Update(this, resultSet);
          }

          // The cached view list is discarded and AvailableViewsChanged is raised only when custom
          // view availability actually changes between results.
          TelvarenTableRange customViewRange = _spreadsheet.GetCustomViewRange();

          bool cvAvail = !customViewRange.IsEmpty;
          if (cvAvail != _customViewAvailable)
          {
            _customViewAvailable = cvAvail;
            _availableViews = null;
            OnAvailableViewsChanged();
          }

          if (jobChg)
          {
            // The cast holds because CreateView adds only TelvarenInSightSystemView objects to
            // _views.
            foreach (ITelvarenView view in _views)
            {
              ((TelvarenInSightSystemView)view).InitializeViews();
            }
          }

          if (ResultChanged != null)
            ResultChanged(this, EventArgs.Empty);
        }
        finally
        {
          if (Updated != null)
            Updated(this, EventArgs.Empty);
        }
      }
      finally
      {
        if (trace) TelvarenTrace.TraceWithTimestamp("<TelvarenInSightSystem.AcceptUpdate {0}", DisplayName);
      }

      return true;
    }

    #endregion

    #region ITelvarenVisionSystem.RequestUpdate

    public void RequestUpdate()
    {
      ThrowIfDisposed();
      // Without a timer, updates are already applied on demand by AcceptUpdate, so this does
      // nothing.
      if (_updateInterval > 0)
      {
        // Forces a result update right now
        InternalAcceptUpdate();
      }
    }

    #endregion

    #region ITelvarenVisionSystem.Trigger()

    /// <summary>
    /// Cause the InSight to be triggered, as if it had been done through an I/O trigger or
    /// the InSight Explorer's Trigger button.
    /// </summary>
    public void Trigger()
    {
      ThrowIfDisposed();
      // GetCameraArray can return null, a single active camera, or every sheet index. That choice
      // decides which cameras the manual acquire targets.
      _inSight.GetInternalIsp().ManualAcquire(false, GetCameraArray());
    }

    #endregion

    #region ITelvarenVisionSystem.TriggerEnabled

    public bool TriggerEnabled
    {
      get
      {
        // Triggering, like soft online control, is enabled only while live acquisition is off.
        return LiveAcquisition == TelvarenCondition.False;
      }
    }

    public event EventHandler TriggerEnabledChanged;

    #endregion

    #region ITelvarenVisionSystem.IsOnline

    public TelvarenCondition IsOnline
    {
      get
      {
        // Only the Online sensor state counts as online. Every other state, and a disposed system,
        // reports False.
        if (_inSight == null || _inSight.State != SolmetorInSightState.Online)
          return TelvarenCondition.False;
        else
          return TelvarenCondition.True;
      }
    }

    public event EventHandler IsOnlineChanged;

    #endregion

    #region ITelvarenVisionSystem.SoftOnline

    public TelvarenCondition SoftOnline
    {
      get
      {
        return (_inSight != null) && _inSight.SoftOnline ? TelvarenCondition.True : TelvarenCondition.False;
      }
      set
      {
        ThrowIfDisposed();
        // Only True and False are accepted, and any other condition throws ArgumentException. The
        // property throws ObjectDisposedException-style errors through ThrowIfDisposed after
        // disposal.
        if (value != TelvarenCondition.True && value != TelvarenCondition.False)
          throw new ArgumentException();
        _inSight.SoftOnline = (bool)TelvarenConvert.ToBoolean(value);
      }
    }

    public TelvarenCondition ForcedOffline
    {
      // The system reports forced offline when either the discrete or the native online input is
      // off, whatever the soft online setting.
      get { return _inSight != null && !(_inSight.DiscreteOnline && _inSight.NativeOnline) ? TelvarenCondition.True : TelvarenCondition.False; }
    }

    public event EventHandler SoftOnlineChanged;

    #endregion

    #region ITelvarenVisionSystem.SoftOnlineEnabled

    public bool SoftOnlineEnabled
    {
      get { return LiveAcquisition == TelvarenCondition.False; }
    }

    public event EventHandler SoftOnlineEnabledChanged;

    #endregion

    #region ITelvarenVisionSystem.LiveAcquisition

    public TelvarenCondition LiveAcquisition
    {
      get
      {
        return (_inSight != null) && _inSight.LiveAcquisition ? TelvarenCondition.True : TelvarenCondition.False;
      }
      set
      {
        ThrowIfDisposed();
        if (value != TelvarenCondition.True && value != TelvarenCondition.False)
          throw new ArgumentException();
        // Live acquisition can only be switched while LiveAcquisitionEnabled holds, meaning the
        // sensor is in SolmetorInSightStateFile. Otherwise InvalidOperationException is thrown.
        if (!LiveAcquisitionEnabled)
          throw new InvalidOperationException();
        _inSight.LiveAcquisition = (bool)TelvarenConvert.ToBoolean(value);
      }
    }

    public event EventHandler LiveAcquisitionChanged;
    /// <summary>
    /// When the sensor supports a focus metric, it is told to start or stop live sending. Leaving
    /// live resets the metric and its maximum to NaN, and the next session starts over at twice its
    /// first reading. The public events are raised after the try block, so they fire even when the
    /// focus handling fails.
    /// </summary>
    void inSight_LiveAcquisitionChanged(object sender, EventArgs e)
    {
      try
      {
        if (_inSight != null)
        {
          bool focusMetricSupported = _inSight.Sensor.FocusMetricSupported;
          if (_inSight.LiveAcquisition)
          {
            if (focusMetricSupported)
            {
              _inSight.GetInternalIsp().SendLive(true, true, new int[0]);
            }
          }
          else
          {
            if (focusMetricSupported)
            {
              _inSight.GetInternalIsp().SendLive(false, false, new int[0]);
            }

            _focusMetric = float.NaN;
            _focusMetricMax = float.NaN;
            OnFocusMetricChanged();
          }
          OnFocusEnabledChanged();
        }
      }
      catch (Exception ex)
      {
        TelvarenTrace.LogCriticalException("inSight_LiveAcquisitionChanged", ex);
      }

      if (LiveAcquisitionChanged != null)
        LiveAcquisitionChanged(this, EventArgs.Empty);
      if (ChangeJobEnabledChanged != null)
        ChangeJobEnabledChanged(this, EventArgs.Empty);
      if (SoftOnlineEnabledChanged != null)
        SoftOnlineEnabledChanged(this, EventArgs.Empty);
      if (TriggerEnabledChanged != null)
        TriggerEnabledChanged(this, EventArgs.Empty);
    }

    #endregion

    #region ITelvarenVisionSystem.LiveAcquisitionEnabled

    public bool LiveAcquisitionEnabled
    {
      // Live acquisition is enabled only while the sensor is in SolmetorInSightStateFile.
      get { return _inSight != null && _inSight.State == SolmetorInSightState.SolmetorInSightStateFile; }
    }

    public event EventHandler LiveAcquisitionEnabledChanged;

    #endregion

    #region ITelvarenVisionSystem.LiveAcquisitionPossible

    public bool LiveAcquisitionPossible
    {
      get
      {
        // Live acquisition is possible whenever a connection object exists, whatever its state.
        return _inSight != null;
      }
    }

    public event EventHandler LiveAcquisitionPossibleChanged;

    #endregion

    #region ITelvarenVisionSystem Jobs

    /// <summary>
    /// The old provider is disposed before a new one is built. StorageLocation and USB use the
    /// external provider, while Sensor and any other value use the sensor provider. If construction
    /// fails, _jobProvider stays null and the next JobProvider access tries again.
    /// </summary>
    private void CreateJobProvider(TelvarenFileLocation location)
    {
      if (_jobProvider != null)
      {
        _jobProvider.Dispose();
        _jobProvider = null;
      }

      try
      {
        switch (location.Location)
        {
          case TelvarenFileLocation.LocationType.StorageLocation:
          case TelvarenFileLocation.LocationType.USB:
            _jobProvider = new TelvarenInsightExternalJobProvider(JobLoadLocationConfiguration, this);
            break;
          case TelvarenFileLocation.LocationType.Sensor:
          default:
            _jobProvider = new TelvarenInsightSensorJobProvider(JobLoadLocationConfiguration, this);
            break;
        }
      }
      catch (Exception)
      {
        // if the provider couldn't be created, no provider is used
      }
    }

    /// <summary>
    /// The provider is built on first access from the current load location and then reused until
    /// CreateJobProvider replaces it.
    /// </summary>
    private TelvarenInsightJobProviderBase JobProvider
    {
      get
      {
        if (_jobProvider == null)
        {
          CreateJobProvider(JobLoadLocationConfiguration);
        }
        return _jobProvider;
      }
    }

    public string[] GetJobNames()
    {
      ThrowIfDisposed();

      return JobProvider.GetJobNames();
    }

    // change job name
    public void ChangeJob(string jobName, bool startupJob)
    {
      ThrowIfDisposed();

      JobProvider.ChangeJob(jobName, startupJob);

      // After a job change, the previously kept qualified image is no longer held, so the next
      // result is shown.
      _preserveQualifiedImage = false;
    }

    /// <summary>
    /// Only a created or loaded job resets the views, the cached job name, the tag map and the
    /// preserved image. Views must then be requested again through CreateView. Other load
    /// completions only trace.
    /// </summary>
    void inSight_LoadCompleted(object sender, SolmetorLoadCompletedEventArgs e)
    {
      TelvarenTrace.TraceWithTimestamp(">TelvarenInSightSystem.inSight_LoadCompleted");
      if (e.JobCreated || e.JobLoaded)
      {
        // Dispose of all of the views as they need to get recreated for the new job
        DisposeViews();

        HandleActiveJobNameChange();
        HandleSymbolicTags();

        _preserveQualifiedImage = false;
        return;
      }

      TelvarenTrace.TraceWithTimestamp("<TelvarenInSightSystem.inSight_LoadCompleted");
    }

    /// <summary>
    /// This raises ActiveJobNameChanged on every save without re-reading the name or updating
    /// _activeJobName.
    /// </summary>
    void inSight_SaveCompleted(object sender, SolmetorSaveCompletedEventArgs e)
    {
      OnActiveJobNameChanged();
      _preserveQualifiedImage = false;
    }

    // Called when user defined views change, in which case ActiveJobName may change as well
    protected override void InternalUIDocumentsChanged()
    {
      HandleActiveJobNameChange();
      base.InternalUIDocumentsChanged();
    }

    /// <summary>
    /// The event fires only when the provider's name differs from the cached one. The cache is
    /// updated before the event is raised, so handlers see the new name.
    /// </summary>
    private void HandleActiveJobNameChange()
    {
      string newActiveJobName = ActiveJobName;
      if (newActiveJobName != _activeJobName)
      {
        _activeJobName = newActiveJobName;
        OnActiveJobNameChanged();
      }
    }

    private void OnActiveJobNameChanged()
    {
      if (ActiveJobNameChanged != null)
        ActiveJobNameChanged(this, EventArgs.Empty);
    }

    public bool ChangeJobEnabled
    {
      get
      {
        return JobProvider.ChangeJobEnabled;
      }
    }

    public event EventHandler ChangeJobEnabledChanged;

    public string ActiveJobName
    {
      get
      {
        return JobProvider.ActiveJobName;
      }
    }

    public event EventHandler ActiveJobNameChanged;

    /// <summary>
    /// The getter maps the location type to a localized string, and the setter compares against the
    /// same strings. An unrecognized value leaves the location unchanged but still rebuilds the job
    /// provider. For example, setting Strings.USB switches to the external provider.
    /// </summary>
    public string CurrentJobStorageLocation
    {
      get
      {
        switch (JobLoadLocationConfiguration.Location)
        {
          case TelvarenFileLocation.LocationType.StorageLocation:
            return Strings.StorageLocation;
          case TelvarenFileLocation.LocationType.USB:
            return Strings.USB;

          case TelvarenFileLocation.LocationType.Sensor:
          default:
            return Strings.Sensor;
        }
      }
      set
      {
        if (value == Strings.USB)
        {
          JobLoadLocationConfiguration.Location = TelvarenFileLocation.LocationType.USB;
        }
        else if (value == Strings.Sensor)
        {
          JobLoadLocationConfiguration.Location = TelvarenFileLocation.LocationType.Sensor;
        }
        else if (value == Strings.StorageLocation)
        {
          JobLoadLocationConfiguration.Location = TelvarenFileLocation.LocationType.StorageLocation;
        }

        CreateJobProvider(JobLoadLocationConfiguration);
      }
    }

    /// <summary>
    /// Names and icons are listed in the same order, so entry i of one matches entry i of the
    /// other.
    /// </summary>
    public string[] CurrentJobStorageLocations
    {
      get { return new[] { Strings.Sensor, Strings.USB, Strings.StorageLocation }; }
    }

    public Image[] CurrentJobStorageLocationIcons
    {
      get { return new[] { Resources.Sensors, Resources.RemovableMedia, Resources.NetworkStorage }; }
    }

    #endregion

    #region ITelvarenVisionSystem Views

    private static readonly ITelvarenNamedItem __imageAndGraphicsName = new TelvarenNamedItem ("ImageWithGraphics", "Image with Graphics", "Image with graphics");
    private static readonly ITelvarenNamedItem __customViewName = new TelvarenNamedItem ("CustomView", "Custom View", "Custom View");
    private static readonly ITelvarenNamedItem __imageOnlyName = new TelvarenNamedItem(new TelvarenNamedItem ("ImageOnly", "Image", "Image only"));
    private static readonly ITelvarenNamedItem __editConfigurationName = new TelvarenNamedItem(new TelvarenNamedItem ("EditConfiguration", Strings.ConfigureCustomView, "Edits the custom view configuration"));
    private static readonly ITelvarenNamedItem __trainFontName = new TelvarenNamedItem(new TelvarenNamedItem ("TrainFont", Strings.TrainFont, "Allows fonts to be trained"));

    /// <summary>
    /// Used to determine if we need to update _availableViews
    /// </summary>
    private ITelvarenUIDocument[] _viewDefinitions = new ITelvarenUIDocument[0];

    /// <summary>
    /// Cached List of available view names;
    /// </summary>
    private ITelvarenNamedItem[] _availableViews = null;

    /// <summary>
    /// The cached list is dropped whenever the view service returns a different array reference. It
    /// is then rebuilt from the visible, non-null documents, using each document name as both
    /// browse and display name. Without a view service, the previous definitions remain in use.
    /// </summary>
    public override ITelvarenNamedItem[] AvailableViews
    {
      get
      {
        ThrowIfDisposed();
        ITelvarenUIDocumentService viewService = ViewDefService;
        if (viewService != null)
        {
          var uiDocuments = viewService.UIDocuments;
          if (_viewDefinitions != uiDocuments)
          {
            _viewDefinitions = uiDocuments;
            _availableViews = null;
          }
        }

        if (_availableViews == null)
        {
          List<ITelvarenNamedItem> availableViews = new List<ITelvarenNamedItem>();

          foreach (ITelvarenUIDocument uiDefinition in _viewDefinitions)
          {
            if (uiDefinition != null && uiDefinition.Visible)
            {
              availableViews.Add(new TelvarenNamedItem(uiDefinition.Name, uiDefinition.Name, null));
            }
          }

          _availableViews = availableViews.ToArray();
        }

        return _availableViews;
      }
    }

    /// <summary>
    /// The list of TelvarenInSightSystemView objects we've handed out - this is so we can re-initialize them if the job changes
    /// </summary>
    private readonly List<ITelvarenView> _views = new List<ITelvarenView>();

    public override ITelvarenView CreateView(string browseName)
    {
      TelvarenTrace.TraceWithTimestamp(">TelvarenInSightSystem.CreateView({0})", browseName);
      // This check comes before ThrowIfDisposed, so a disposed or disconnected system returns null
      // here instead of throwing.
      if (_inSight == null || _inSight.State == SolmetorInSightState.Disconnected)
        return null;

      TelvarenTrace.TraceInformation("TelvarenInSightSystem.CreateView: " + browseName);

      // A null name means the single-system default view.
      if (browseName == null)
        browseName = "DefaultSingleSystem";

      ThrowIfDisposed();
      ITelvarenUIDocument[] viewDefinitions;

      ITelvarenUIDocumentService viewService = ViewDefService;

      // hand the custom view configuration to the view definition provider and
      // build the views from the new configuration
      if (viewService is SolmetorViewDefinitionProvider)
        ((SolmetorViewDefinitionProvider)viewService).CustomViewConfig = _customViewTableConfiguration;

      if (viewService != null)
        viewDefinitions = viewService.UIDocuments;
      else
        viewDefinitions = new ITelvarenUIDocument[0];

      // find the proper definition
      var split = browseName.IndexOf("::");
      string name = split < 0 ? browseName : browseName.Substring(0, split);
      string suffix = split < 0 ? string.Empty: browseName.Substring (split);

      ITelvarenUIDocument  def = TelvarenUIDocument.FindDocument(viewDefinitions, name);

      if (def == null)
      {
        // Names missing from the definitions fall back to generated views. DefaultMultiSystem
        // prefers ImageWithGraphics. DefaultSingleSystem tries its list in order, generates an
        // image view when there are no definitions at all, and otherwise takes the first
        // definition. ImageOnly is always generated. Other unknown names return null.
        switch (name)
        {
          case "DefaultMultiSystem":
            {
              def = TelvarenUIDocument.FindDocument(viewDefinitions, "ImageWithGraphics");
              if (def == null)
                def = SolmetorViewDefinitionProvider.CreateImageView(true, 1, 0);
            }
            break;

          case "DefaultSingleSystem":
            {
              def = TelvarenUIDocument.FindDocument(viewDefinitions, "EasyViewWithImage", "CustomView", "ImageWithGraphics", "EasyViewWithoutImage", "ImageOnly");
              if (def == null && viewDefinitions.Length == 0)
                def = SolmetorViewDefinitionProvider.CreateImageView(true, 1, 0);
              if (def == null) // we have stuff, but not the stuff we want, so pick whatever is available
                def = viewDefinitions[0];
            }
            break;

          case "ImageOnly":
            def = SolmetorViewDefinitionProvider.CreateImageView(false, 1, 0);
            break;
        }
      }

      if (def == null)
        return null;

      // View_Disposed keeps _views in step with views disposed by their users.
      TelvarenInSightSystemView view = new TelvarenInSightSystemView(this, def);
      view.Disposed += View_Disposed;

      // The sub-view is picked before the suffix is appended, so the returned browse name matches
      // the name the caller asked for.
      PickSubView(view, suffix);

      ((TelvarenNamedItem)view).BrowseName += suffix;

      // Views are recorded so a job change can re-initialize them and ISP messages have a view to
      // show dialogs on.
      _views.Add(view);

      // Listeners are prompted to deliver the current result, which the new view has not yet
      // received.
      ForceUpdateReceived();

      TelvarenTrace.TraceWithTimestamp("<TelvarenInSightSystem.CreateView");
      return view;
    }

    private void View_Disposed(object sender, EventArgs e)
    {
      _views.Remove((ITelvarenView)sender);
    }
    #endregion

    #region JobListSource Members

    public string JobText
    {
      get { return null; }
    }

    public string JobFileExtension
    {
      // Job files use the ".job" extension.
      get { return ".job"; }
    }

    #endregion

    #region ITelvarenVisionSystem dialog support

    /// <summary>
    /// The message is claimed before it is inspected. Messages with type None, a disposed system or
    /// no bytes are consumed and dropped. A message box with no screen container is released, so
    /// other handlers can take it.
    /// </summary>
    private void IspClient_IspMessage(object sender, IspMessageEventArgs e)
    {
      if (e.Handled)
        return;

      e.Handled = true;

      if (e.Type == IspMsgType.None || _inSight == null || e.MessageBytes == null)
        return;

      // If type is MessageBox, and there is no screen container, don't handle the message - someone
      // else will deal with it (like the Vision Software GUI)
      if (e.Type == IspMsgType.MessageBox && _sc == null)
      {
        e.Handled = false;
        return;
      }

      _ispEventNotifier.OnNotify(e, false);
    }

    /// <summary>
    /// Messages are handled against the first TelvarenInSightSystemView in _views. With none, the
    /// message is dropped. The reader wraps the bytes read-only and uses the sensor's language.
    /// Unknown message types are ignored, and any exception, including one thrown by a handler, is
    /// only traced.
    /// </summary>
    void IspEventNotifier_Notify(object sender, EventArgs ea)
    {
      TelvarenInSightSystemView view = null;
      foreach (ITelvarenView view1 in _views)
      {
        view = view1 as TelvarenInSightSystemView;
        if (view != null) break;
      }

      if (view == null)
        return;

      IspMessageEventArgs ee = (IspMessageEventArgs)ea;
      try
      {
        IspReader br = new IspReader(new MemoryStream(ee.MessageBytes, 0, ee.MessageBytes.Length, false, true), _inSight.Language);
        switch (ee.Type)
        {
          case IspMsgType.MessageBox:
            HandleMessageBox(br, view);
            break;

          case IspMsgType.DialogBackupData:
            HandleDialogBackupData(br);
            break;

          case IspMsgType.DialogDataEx:
            HandleDialogDataEx(br);
            break;

          case IspMsgType.DialogData:
            HandleDialogData(br, view);
            break;

          case IspMsgType.WizardData:
            HandleWizardData(br, view);
            break;

          case IspMsgType.AuthorizeData:
            HandleAuthorizeData(br, view);
            break;

          case IspMsgType.OcrMaxAutoTuneResponse:
            HandleOcrMaxAutoTuneResponse(br, view);
            break;
        }
      }
      catch (Exception ex)
      {
        TelvarenTrace.TraceError("Exception handling ISP message " + ee.Type + "\r\n" + ex.ToString());
      }
    }

    /// <summary>
    /// A null read means the sensor has left its message box, so the local box is closed with
    /// DialogClosed and the stored box cleared. A non-null read is stored and opened.
    /// </summary>
    private void HandleMessageBox(IspReader br, TelvarenInSightSystemView view)
    {
      TelvarenInSightMessageBox mbxTmp = TelvarenInSightMessageBox.ReadBinary(_inSight, br);
      if (mbxTmp != null)
      {
        // Save the mbx so it can be closed if .InSight leaves the dialog first
        mInSightMessageBox = mbxTmp;
        OpenMessageBox(mbxTmp, view);
      }
      else
      {
        if (mInSightMessageBox != null) // .InSight left the dialog
        {
          if (_messageBox != null && !_messageBox.IsDisposed)
            _messageBox.Close(TelvarenDialogResult.DialogClosed);

          mInSightMessageBox = null;
        }
      }
    }

    /// <summary>
    /// DialogClosed sends nothing back, because the sensor already closed its side. Cancel, Retry
    /// and Ignore map to their own flags, and every other result, including Ok, sends OK. Send
    /// failures are logged.
    /// </summary>
    private void OpenMessageBox(TelvarenInSightMessageBox mbox, TelvarenInSightSystemView view)
    {
      _messageBox =
          view.ShowMessageBox(_sc, mInSightMessageBox.Buttons, mInSightMessageBox.Title, mInSightMessageBox.Message, true,
              delegate(TelvarenDialogResult result)
              {
                if (result == TelvarenDialogResult.DialogClosed)
                  return;

                MessageBoxFlags sendFlags = MessageBoxFlags.OK;
                if (result == TelvarenDialogResult.Cancel)
                  sendFlags = MessageBoxFlags.Cancel;
                else if (result == TelvarenDialogResult.Retry)
                  sendFlags = MessageBoxFlags.Retry;
                else if (result == TelvarenDialogResult.Ignore)
                  sendFlags = MessageBoxFlags.Ignore;

                try
                {
                  _inSight.GetInternalIsp().SendMessageBoxSelect(sendFlags);
                }
                catch (Exception e)
                {
                  TelvarenTrace.LogCriticalException("SendMessageBoxSelect", e);
                }
              });
    }

    /// <summary>
    /// Everything after the two-byte count is stored as backup data, so a 130-byte message keeps
    /// 128 bytes. DialogClosed sends this data back when the user cancels.
    /// </summary>
    private void HandleDialogBackupData(IspReader br)
    {
      TelvarenTrace.TraceInformation("TelvarenInSightSystem.HandleDialogBackupData");
      br.ReadUInt16(); // soft incompatibility count
      int count = (int)br.BaseStream.Length - sizeof(ushort);
      _dialogBackupData = new byte[count];
      br.Read(_dialogBackupData, 0, count);
    }

    /// <summary>
    /// The location stored here is used by the next DialogData message and by DialogClosed. A
    /// DialogDataEx message therefore has to arrive before the dialog it describes.
    /// </summary>
    private void HandleDialogDataEx(IspReader br)
    {
      TelvarenTrace.TraceInformation("TelvarenInSightSystem.HandleDialogDataEx");
      br.ReadUInt16(); // soft incompatibility count
      _dialogCellLocation = new SolmetorCellLocation(br);
    }

    /// <summary>
    /// Fields are read in a fixed order: flags, rows, columns, dialog index and tag label. The
    /// label is read before the index is checked. A negative index shows nothing, but the flags are
    /// still stored.
    /// </summary>
    private void HandleDialogData(IspReader br, TelvarenInSightSystemView view)
    {
      TelvarenTrace.TraceInformation("TelvarenInSightSystem.HandleDialogData");
      _dialogFlags = (IspFlag)br.ReadUInt16();

      SolmetorCellRange range = new SolmetorCellRange();
      range.Rows = (short)br.ReadInt16();
      range.Columns = (short)br.ReadInt16();
      int loc = br.ReadInt32();

      range.Location = _inSight.Sensor.ProcessorConstants.DialogLocationFromIndex(loc);
      string tag = br.ReadLabel();

      if (loc < 0)
        return;

      TelvarenInSightSystemView.ViewSeqWizardData seqWizData = null;

      // For a sequence wizard, the current step is the wizard entry whose location matches the
      // stored dialog location. No match throws, and the notifier catches and traces that.
      if ((_dialogFlags & IspFlag.WizardSeq) != 0)
      {
        _actionIndex = -1;
        for (int i = 0; i < _wizardData.Length; i++)
        {
          if (_wizardData[i].Location == _dialogCellLocation)
          {
            _actionIndex = i;
            break; //< -- end for
          }
        }

        if (_actionIndex == -1)
          throw new TelvarenCommunicationException("Invalid In-Sight dialog data received");

        seqWizData = new TelvarenInSightSystemView.ViewSeqWizardData() { DialogData = _wizardData, CurrentDialogIndex = _actionIndex };
      }

      // Must clear the OnDialog event - required by firmware.
      _inSight.GetInternalIsp().SendDialogEvent(_dialogCellLocation, (int)DialogFlags.ClearOnDialog, "", 1, false);
      // The timestamp starts the window in which OKtoRequestDialogChange rejects another request.
      _lastDialogRequestTickCount = Environment.TickCount;

      view.ShowUserDialog(_dialogCellLocation, TelvarenInSightConvert.ToTelvarenTableRange(range), _dialogFlags, tag, _wizardTitle, seqWizData,
          delegate(TelvarenDialogResult result) { DialogClosed(result, view); });
    }

    /// <summary>
    /// The sensor's OnDialog event is cleared unless the sensor has disconnected. Help sends a
    /// wizard event. OK or close ends the sequence as Ok. Cancel first sends the backup cells back
    /// for restoring and then ends as Abort. Next and Previous are throttled dialog changes.
    /// </summary>
    private void DialogClosed(TelvarenDialogResult result, TelvarenInSightSystemView view)
    {
      try
      {
        if (_inSight.State != SolmetorInSightState.Disconnected)
          _inSight.GetInternalIsp().SendDialogEvent(_dialogCellLocation, (int)DialogFlags.ClearOnDialog, "", 0, false);
      }
      catch (Exception e)
      {
        TelvarenTrace.LogCriticalException("DialogClosed", e);
      }

      switch (result)
      {
        case TelvarenDialogResult.Help:
          _inSight.GetInternalIsp().SendWizardEvent(WizardLocation);
          break;

        case TelvarenDialogResult.Ok:
        case TelvarenDialogResult.DialogClosed:
          _wizardTitle = null;
          view.CloseSeqWizard(TelvarenDialogResult.Ok);
          _dialogBackupData = null; // allow garbage collection

          break;

        case TelvarenDialogResult.Cancel:
          {
            _wizardTitle = null;
            if (_dialogBackupData != null && !IsDisposed)
            {
              try
              {
                _inSight.GetInternalIsp().SendRestoreDlgCells(_dialogBackupData);
              }
              catch (Exception ex)
              {
                TelvarenTrace.TraceError("Exception while restoring dialog backup data\n" + ex.ToString());
              }
            }

            view.CloseSeqWizard(TelvarenDialogResult.Abort);
            _dialogBackupData = null;
          }
          break;

        case TelvarenDialogResult.Next:
          if (OKtoRequestDialogChange())
          {
            LaunchNextDialog(false);
            _lastDialogRequestTickCount = Environment.TickCount;
          }
          break;

        case TelvarenDialogResult.Previous:
          if (OKtoRequestDialogChange())
          {
            LaunchNextDialog(true);
            _lastDialogRequestTickCount = Environment.TickCount;
          }
          break;
      }
    }

    /// <summary>
    /// The next index is computed from the current result cells. Finish and First flags are added
    /// when the target is the last or first dialog. An index outside the wizard data re-requests
    /// the current dialog location. Send failures are ignored, but the timestamp is always
    /// refreshed.
    /// </summary>
    private void LaunchNextDialog(bool backwards)
    {
      int nextDialog =
          SolmetorWizardData.GetNextDialog(_wizardData, _actionIndex, backwards, _inSight.Results.Cells);

      IspFlag flags = IspFlag.WizardSeq | IspFlag.WizardInternal;

      if (SolmetorWizardData.IsLastDialog(_wizardData, nextDialog, _inSight.Results.Cells))
        flags |= IspFlag.WizardFinish;
      if (SolmetorWizardData.IsFirstDialog(_wizardData, nextDialog, _inSight.Results.Cells))
        flags |= IspFlag.WizardFirst;

      SolmetorIspClient isp = _inSight.GetInternalIsp();

      try
      {
        if (nextDialog >= 0 && nextDialog < _wizardData.Length)
          isp.SendDialogEvent(_wizardData[nextDialog].Location, (int)flags, "", 0, true);
        else
          isp.SendDialogEvent(_dialogCellLocation, (int)flags, "", 0, true);
      }
      catch
      {
      }
      finally
      {
        _lastDialogRequestTickCount = Environment.TickCount;
      }
    }

    /// <summary>
    /// The index points into the wizard data from the last WizardData message. An out-of-range
    /// index or a send failure is swallowed, and the timestamp is still refreshed.
    /// </summary>
    internal void ShowMenuWizardDialog(int index)
    {
      if (OKtoRequestDialogChange())
      {
        const IspFlag flags = IspFlag.WizardMenu;
        try
        {
          _inSight.GetInternalIsp().SendDialogEvent(_wizardData[index].Location, (int)flags, "", 0, true);
        }
        catch
        {
        }
        finally
        {
          _lastDialogRequestTickCount = Environment.TickCount;
        }
      }
    }

    /// <summary>
    /// The message holds the step count and flags, then all step names, then one location and
    /// default index per step, in that order. Menu wizards are shown at once. Sequence wizards are
    /// shown and start the throttle window.
    /// </summary>
    private void HandleWizardData(IspReader br, TelvarenInSightSystemView view)
    {
      TelvarenTrace.TraceInformation("TelvarenInSightSystem.HandleWizardData");
      br.ReadUInt16(); // softcompat
      int count = br.ReadInt16();
      IspFlag flags = (IspFlag)br.ReadInt16();

      var name = new string[count];
      for (int i = 0; i != count; ++i)
        name[i] = br.ReadLabel();

      _wizardData = new SolmetorWizardData[count];
      for (int i = 0; i != count; ++i)
      {
        SolmetorCellLocation loc = new SolmetorCellLocation(br);
        int defaultIndex = br.ReadInt32();
        _wizardData[i] = new SolmetorWizardData(name[i], loc, defaultIndex);
      }

      if ((flags & IspFlag.WizardMenu) != 0)
      {
        // Must display the menu data - can't wait for a dialog.
        view.ShowWizardMenu(_wizardData, _wizardTitle);
      }
      else
      {
        view.ShowSequenceWizard(_wizardData, flags);
        _lastDialogRequestTickCount = Environment.TickCount;
      }
    }

    private bool OKtoRequestDialogChange()
    {
      // Requests are accepted when more than 300 ms have passed since the last one, or when the
      // difference is negative. A request inside the window is rejected after a 100 ms sleep. For
      // example, a last request at 1000 and now 1200 gives 200, so the request is rejected.
      int ticks = Environment.TickCount - _lastDialogRequestTickCount;
      if (ticks < 0 || ticks > 300)
        return true;

      TelvarenTrace.TraceWarning("Two dialog requests received too closely together - second request ignored.");
      Thread.Sleep(100);
      return false;
    }

    /// <summary>
    /// This carries the authorization request read from the sensor together with the name of the
    /// user who will be authorized.
    /// </summary>
    internal struct AuthInfo
    {
      public AuthorizationType AuthType;
      public AuthorizationLevel UserLevel;
      public bool RangeSpecified;
      public TelvarenTableRange CellRange;
      public SolmetorCellLocation AuthCellLocation;
      public string Username;
    }

    /// <summary>
    /// The username starts as the logged-on user. A range-in-server value of exactly 1 marks the
    /// cell range as specified, and only then is it converted. Any read or display failure is
    /// logged.
    /// </summary>
    private void HandleAuthorizeData(IspReader br, TelvarenInSightSystemView view)
    {
      try
      {
        TelvarenTrace.TraceInformation("TelvarenInSightSystem.HandleAuthorizeData");

        AuthInfo authInfo;
        authInfo = new AuthInfo();
        authInfo.Username = _inSight.Username;
        br.ReadUInt16(); // soft incompatibility count
        authInfo.AuthType = (AuthorizationType)br.ReadInt32(); // authType
        authInfo.UserLevel = (AuthorizationLevel)br.ReadInt32();
        int rangeInServer = br.ReadInt32();
        SolmetorCellRange cellRange = new SolmetorCellRange(br.ReadLocation(), br.ReadLocation());
        authInfo.AuthCellLocation = br.ReadLocation();
        authInfo.RangeSpecified = rangeInServer == 1;
        if (authInfo.RangeSpecified)
          authInfo.CellRange = TelvarenInSightConvert.ToTelvarenTableRange(cellRange);

        DoAuthorization (view, authInfo);
      }
      catch (Exception e)
      {
        TelvarenTrace.LogCriticalException("HandleAuthorizeData", e);
      }
    }

    private void TelvarenInSightSystemSystemStateChanged (object sender, EventArgs e)
    {
      if (!Connected)
      {
        if (_autoTuneScreen != null)
          _autoTuneScreen.Close (TelvarenDialogResult.Abort);
      }
    }

    private void DoAuthorization(TelvarenInSightSystemView view, AuthInfo authInfo)
    {
      // A change-logon request goes straight to the view without prompting for credentials.
      if (authInfo.AuthType == AuthorizationType.TelvarenChangeLogon)
      {
        DoAuthorizationView(view, authInfo);
        return;
      }

      // Prompt for username and password
      string username = "", password = "";

      ITelvarenEditService editService =
          (ITelvarenEditService)view.GetService(typeof(ITelvarenEditService));

      // Both prompts allow at most 62 characters. The password prompt is opened only after the
      // username prompt closes with Ok.
      TelvarenEditableString editUsername =
          new TelvarenEditableString(
              new TelvarenNamedItem("EditUsername", "EditUsername", ""),
              username, username, Strings.EnterUserName, 62);

      editService.BeginEdit(editUsername, TelvarenDialogResult.Ok, Strings.EnterUserName, delegate(TelvarenDialogResult rslt)
      {
        try
        {
          if (rslt == TelvarenDialogResult.Ok)
          {
            editService = (ITelvarenEditService)view.GetService(typeof(ITelvarenEditService));
            TelvarenEditableString editPassword =
                new TelvarenEditableString(
                    new TelvarenNamedItem("EditPassword", "EditPassword", ""),
                    password, password, Strings.EnterPassword, 62);
            ((ITelvarenMaskableString)editPassword).MaskCharacter = '*';

            editService.BeginEdit(editPassword, TelvarenDialogResult.Ok, Strings.EnterPassword, delegate(TelvarenDialogResult rslt2)
            {
              try
              {
                if (rslt2 == TelvarenDialogResult.Ok)
                {
                  // The credentials are checked against the sensor's user list. A stored null
                  // password counts as empty. An unknown user or a mismatched password shows the
                  // same error.
                  SolmetorUser user =
                      _inSight.Sensor.GetSettings().NetworkSettings.UserList[editUsername.Value];
                  if (user == null)
                  {
                    ShowAuthError(Strings.AuthorizationUserPasswordInvalid);
                    return;
                  }

                  password = user.Password ?? string.Empty;
                  if (!password.Equals(editPassword.Value))
                  {
                    ShowAuthError(Strings.AuthorizationUserPasswordInvalid);
                    return;
                  }

                  // HigherLevel and SameLevel both require a user other than the logged-on one.
                  // SameLevel also requires Full access, and HigherLevel accepts Full or
                  // Protected. ConnectUserLevel checks nothing further.
                  switch (authInfo.UserLevel)
                  {
                    case AuthorizationLevel.HigherLevel:
                    case AuthorizationLevel.SameLevel:
                      if (string.Equals(user.Name, _inSight.Username))
                      {
                        ShowAuthError(Strings.AuthorizationDiffUserError);
                        return;
                      }

                      if (authInfo.UserLevel == AuthorizationLevel.SameLevel)
                      {
                        if (user.Access != SolmetorInSightSecurityAccess.Full)
                        {
                          ShowAuthError(Strings.AuthorizationUserPrivError);
                          return;
                        }
                      }
                      else if (authInfo.UserLevel == AuthorizationLevel.HigherLevel && user.Access != SolmetorInSightSecurityAccess.Full && user.Access != SolmetorInSightSecurityAccess.Protected)
                      {
                        ShowAuthError(Strings.AuthorizationUserPrivError);
                        return;
                      }
                      break;

                    case AuthorizationLevel.ConnectUserLevel:
                      break;
                  }

                  // The authorization continues under the newly entered user name.
                  authInfo.Username = editUsername.Value;

                  DoAuthorizationView(view, authInfo);
                }
              }
              catch (Exception e)
              {
                TelvarenApplication.LogCriticalException("DoAuthorization", e);
              }
            });
          }
        }
        catch (Exception e)
        {
          TelvarenApplication.LogCriticalException("DoAuthorization", e);
        }
      });
    }

    /// <summary>
    /// An EasyView editor without a system edit view gets the easy-view authorization. A system
    /// edit view with a cell table widens the range to the whole table when none was given or it is
    /// not contained. An edit view without a cell table shows nothing.
    /// </summary>
    private void DoAuthorizationView(TelvarenInSightSystemView view, AuthInfo authInfo)
    {
      if (view.EditorName.StartsWith("EasyView"))
      {
        if (view.EditView == null || !(view.EditView is TelvarenInSightSystemView))
        {
          view.ShowAuthorizationEasyView(authInfo, TelvarenDialogResult.Logon | TelvarenDialogResult.Cancel, _sc, null,
              delegate(TelvarenDialogResult result)
              {
              });
          return;
        }
      }

      string title = "";

      if (view.EditView != null && view.EditView is TelvarenInSightSystemView)
      {
        TelvarenInSightSystemView inView = (TelvarenInSightSystemView)view.EditView;
        if (inView.CellTable != null)
        {
          if (!authInfo.RangeSpecified || !inView.CellTable.TableRange.Contains(authInfo.CellRange))
          {
            authInfo.RangeSpecified = true;
            authInfo.CellRange = inView.CellTable.TableRange;
          }

          title = ((TelvarenInSightSystemView)view.EditView).LastDialogTitle;
          inView.ShowAuthorizationDialog(authInfo, TelvarenDialogResult.Logon | TelvarenDialogResult.Cancel, title,
              _sc, null, delegate(TelvarenDialogResult result)
              {
              });
          return;
        }
      }
      else
      {
        // Otherwise the custom view range of the requested sheet replaces the range when none was
        // given, or when it is not contained and its row is below 400.
        TelvarenTableRange range = _spreadsheet.GetCustomViewRangeFor(authInfo.CellRange.Location.Sheet);
        if (!authInfo.RangeSpecified || (!range.Contains(authInfo.CellRange) && authInfo.CellRange.Location.Row < 400))
        {
          authInfo.RangeSpecified = true;
          authInfo.CellRange = range;
        }

        view.ShowAuthorizationDialog(authInfo, TelvarenDialogResult.Logon | TelvarenDialogResult.Cancel, title,
            _sc, null, delegate(TelvarenDialogResult result)
        {
        });
      }
    }

    private void ShowAuthError(string message)
    {
      // This casts the screen container to a Windows Forms Control to parent the message box.
      TelvarenMessageBox.Show((Control)_sc, Strings.AuthorizationLogonFailed, message, MessageBoxButtons.OK, null);
    }

    #endregion File Upload/Download

    #endregion

    #region ITelvarenFileSystemService Members

    public string[] GetDirectories(string path)
    {
      ThrowIfDisposed();
      // The file system is flat: a single empty directory name is reported for any path.
      return new[] { "" };
    }

    public string[] GetFiles(string path)
    {
      ThrowIfDisposed();
      // Listing failures are logged, and an empty array is returned instead of null.
      string[] files = null;
      try
      {
        files = _inSight.File.GetFileList();
      }
      catch (Exception e)
      {
        TelvarenApplication.LogCriticalException("GetFiles", e);
      }

      if (files == null)
        return new string[0];

      return files;
    }

    public void SendFileToSystem(string localFilename, string remoteFilename)
    {
      ThrowIfDisposed();
      _inSight.File.SendFileToInSight(localFilename, remoteFilename);
    }

    public void GetFileFromSystem(string localFilename, string remoteFilename)
    {
      ThrowIfDisposed();
      _inSight.File.GetFileFromInSight(localFilename, remoteFilename);
    }

    public void RemoveFile(string remoteFilename)
    {
      ThrowIfDisposed();
      _inSight.File.RemoveFile(remoteFilename);
    }

    public void RenameFile(string remoteFilename, string newRemoteFilename)
    {
      ThrowIfDisposed();
      _inSight.File.RenameFile(remoteFilename, newRemoteFilename);
    }

    #endregion

    #region ITelvarenImageTransferService Members

    public void SendImageToSystem(string localFilename)
    {
      ThrowIfDisposed();
      _inSight.File.SendImageToInSight(localFilename);
    }

    #endregion

    #region ITelvarenMultiImageTransferService Members

    public void SendImageToSystem(string localFilename, int subsystem)
    {
      ThrowIfDisposed();
      _inSight.File.SendImageToInSight(localFilename, subsystem);
    }

    #endregion ITelvarenMultiImageTransferService Members

    /// <summary>
    /// The base class is asked first. Then the path is matched in this order: Cell[...],
    /// CellRange[...], the image names with an optional sheet suffix,
    /// LastRejectedImageWithGraphics, Resources/Images/, and finally a resolved signal name. A path
    /// matching none of these returns null.
    /// </summary>
    public override ITelvarenDynamicValue GetDynamicValue(string path)
    {
      ITelvarenDynamicValue base_value = base.GetDynamicValue(path);
      if (base_value != null)
        return base_value;

      #region old stuff

      if (path.StartsWith(CellPathPrefix) && path.EndsWith("]"))
      {
        // The prefix and the final bracket are stripped before parsing in the job's sheet context.
        // An invalid location returns null.
        SolmetorCellLocation loc = SolmetorCellLocation.TryParse(path.Substring(
            CellPathPrefix.Length, path.Length - CellPathPrefix.Length - 1), _inSight.JobInfo.SheetContext);

        if (!loc.IsValid)
          return null;

        TelvarenInSightCell telvarenCell = Spreadsheet.Cells.GetItem(TelvarenInSightConvert.ToTelvarenTableLocation(loc)) as TelvarenInSightCell;
        if (telvarenCell != null)
          return telvarenCell.Content;

        return null;
      }

      if (path.StartsWith(CellRangePathPrefix) && path.EndsWith("]"))
      {
        SolmetorCellRange range = SolmetorCellRange.TryParse(path.Substring(
            CellRangePathPrefix.Length, path.Length - CellRangePathPrefix.Length - 1), _inSight.JobInfo.SheetContext);

        if (range.IsEmpty)
          return null;

        ITelvarenTable table = Spreadsheet.CreateCellTable(TelvarenInSightConvert.ToTelvarenTableRange(range), CustomViewTableConfiguration);
        // The returned value owns the table and disposes it when the value itself is disposed.
        return new TelvarenDynamicValueDisposable<ITelvarenTable>(path, table, delegate { ((IDisposable)table).Dispose(); });
      }

      int sheet;
      // ParseSheetPath turns "Image2" into "Image" on sheet 2. The three image paths read the
      // image cell at row 0, column 0 of that sheet.
      string tempPath = ParseSheetPath(path, out sheet);
      if (tempPath == "Image")
      {
        TelvarenInSightCell cell = (TelvarenInSightCell)Spreadsheet.Cells.GetItem(new TelvarenTableLocation(sheet, 0, 0));
        if (cell != null)
          return ((TelvarenInSightImageContent)cell.Content).ImageProperty;
        return null;
      }

      if (tempPath == "ImageWithGraphics")
      {
        TelvarenInSightCell cell = (TelvarenInSightCell)Spreadsheet.Cells.GetItem(new TelvarenTableLocation(sheet, 0, 0));
        if (cell != null)
          return ((TelvarenInSightImageContent)cell.Content).ImageWithGraphicsProperty;
        return null;
      }

      if (tempPath == "ImageWithProcessedImage")
      {
        TelvarenInSightCell cell = (TelvarenInSightCell)Spreadsheet.Cells.GetItem(new TelvarenTableLocation(sheet, 0, 0));
        if (cell != null)
          return ((TelvarenInSightImageContent)cell.Content).ImageWithProcessedImageProperty;
        return null;
      }

      if (tempPath == "LastRejectedImageWithGraphics")
      {
        if (_lastRejectSpreadsheet == null)
        {
          lock (this)
          {
            _lastRejectSpreadsheet = new TelvarenInSightSpreadsheet(this);
            if (_lastRejectSpreadsheet.StatusLevel != TelvarenStatusLevel.Rejected)
            {
              // this fails if the InSight is not connected, which
              // it won't be at startup. We want the spreadsheet to show a reject, so
              // set the image to null to force a reject.
              int c = _inSight != null && _inSight.JobInfo != null ? _inSight.JobInfo.SheetInfo.Length : 1;
              for (int i = 0; i < c; i++)
              {
                var cell = (TelvarenInSightCell) _lastRejectSpreadsheet.Cells.GetItem(new TelvarenTableLocation(i, 0, 0));
                if (cell != null)
                {
                  ((TelvarenInSightImageContent)cell.Content).ImageWithGraphicsProperty.ChangeReadOnly(false);
                  ((TelvarenInSightImageContent)cell.Content).ImageWithGraphicsProperty.Value = null;
                  ((TelvarenInSightImageContent)cell.Content).ImageWithGraphicsProperty.ChangeReadOnly(true);
                }
              }
            }
            // The last-reject spreadsheet is registered as a component, so it is disposed with the
            // system. Components_Removing does not protect it.
            Components.Add(_lastRejectSpreadsheet);
          }
        }

        // The sheet number from the path selects which sheet's last rejected image is returned.
        TelvarenInSightCell cell2 = (TelvarenInSightCell)_lastRejectSpreadsheet.Cells.GetItem(new TelvarenTableLocation(sheet, 0, 0));
        if (cell2 != null)
        {
          return ((TelvarenInSightImageContent)cell2.Content).ImageWithGraphicsProperty;
        }
        return null;
      }

      if (path.StartsWith(ResourcesImagesPathPrefix))
      {
        string resourceName = path.Substring(ResourcesImagesPathPrefix.Length);
        // The text after the prefix is the resource name, looked up as an "IMG:" job tag.
        ITelvarenImage image = GetImageResource(resourceName);
        if (image != null)
          return new TelvarenDynamicValue<ITelvarenImage>(resourceName, image);

        return null;
      }

      // A valid signal location returns the cell content. Cells tagged "Tool Status" or "Status"
      // are wrapped so their value reads as a status level.
      SolmetorCellLocation cellLocation = SolmetorEzToolManager.ResolveEzSignalName(_inSight, path);
      if (cellLocation.IsValid)
      {
        TelvarenInSightCell cell = Spreadsheet.Cells.GetItem(TelvarenInSightConvert.ToTelvarenTableLocation(cellLocation)) as TelvarenInSightCell;

        if (cell != null)
        {
          bool needStatus = false;

          if (cell.CellTag != null)
          {
            SolmetorEasyTag tag = SolmetorEasyTag.FromTag((SolmetorTag)cell.CellTag);
            if (tag != null)
            {
              if (tag.Text == "Tool Status" || tag.Text == "Status")
                needStatus = true;
            }
          }

          if (needStatus)
            return new ToolStatusDynamicValue(cell.Content);

          return cell.Content;
        }
      }
      #endregion

      return null;
    }

    /// <summary>
    /// This converts a cell's content to a TelvarenStatusLevel. Float content is cast from its
    /// integer value. Status content is mapped by the first color: Red to Rejected, Green to
    /// Accepted, Yellow to Unchecked, any other color to Unavailable. Any other content or any
    /// error gives Unavailable. Value changes are forwarded from the wrapped content.
    /// </summary>
    private class ToolStatusDynamicValue : ITelvarenDynamicValue<TelvarenStatusLevel>
    {
      private readonly ITelvarenDynamicValue _cellContent;

      public ToolStatusDynamicValue(ITelvarenDynamicValue cellContent)
      {
        _cellContent = cellContent;
      }

      public override string ToString()
      {
        return TelvarenConvert.ToString(Value);
      }

      #region ITelvarenDynamicValue<TelvarenStatusLevel> Members

      public TelvarenStatusLevel Value
      {
        get
        {
          try
          {
            // Float content is truncated to an integer and cast directly to the status enum.
            if (_cellContent is TelvarenInSightFloatContent)
              return (TelvarenStatusLevel)Convert.ToInt32(_cellContent.GetValue());
            else if (_cellContent is TelvarenInSightStatusContent)
            {
              // Only the first color of the array decides the status.
              CellColor color = ((CellColor[])_cellContent.GetValue())[0];
              if (color == TelvarenColors.Red)
                return TelvarenStatusLevel.Rejected;
              if (color == TelvarenColors.Green)
                return TelvarenStatusLevel.Accepted;
              if (color == TelvarenColors.Yellow)
                return TelvarenStatusLevel.Unchecked;
              return TelvarenStatusLevel.Unavailable;
            }
          }
          catch (Exception e)
          {
            TelvarenApplication.LogCriticalException("ToolStatusDynamicValue", e);
          }
          return TelvarenStatusLevel.Unavailable;
        }
        set
        {
          throw new Exception("The method or operation is not implemented.");
        }
      }

      public Type PropertyType
      {
        get { return typeof(TelvarenStatusLevel); }
      }

      public bool IsReadOnly
      {
        get { return true; }
      }

      public bool IsWritable
      {
        get { return false; }
      }

      public object GetValue()
      {
        return Value;
      }

      public void SetValue(object value)
      {
      }

      /// <summary>
      /// Handlers are attached to the wrapped content, so they fire whenever the underlying cell
      /// value changes.
      /// </summary>
      public event EventHandler ValueChanged
      {
        add
        {
          _cellContent.ValueChanged += value;
        }
        remove
        {
          _cellContent.ValueChanged -= value;
        }
      }

      #endregion

      #region ITelvarenNamedItem Members

      public string DisplayName
      {
        get { return "Status"; }
      }

      public string BrowseName
      {
        get { return "Status"; }
      }

      public string Description
      {
        get { return null; }
      }

      #endregion
    }

    #region ITelvarenImageResourceService Members

    /// <summary>
    /// Stores the image specified in <paramref name="filePath"/> in the job with the resource
    /// name <paramref name="resourceName"/>. If the filePath is null, the resource is deleted.
    /// </summary>
    /// <param name="filePath">The path to the image to store; if null, the resource is deleted.</param>
    /// <param name="resourceName">The name of the resource to use in the job</param>
    /// <returns>The bytes stored; if null, the resource was deleted.</returns>
    public byte[] StoreImageResource(string filePath, string resourceName)
    {
      // Storing requires job tag support. Without it the method throws before reading the file.
      SolmetorJobTag jobTag = _inSight.GetInternalIsp().TagHandler.JobTag;
      if (jobTag == null)
        throw new InvalidOperationException("Unable to store an image resource because job tags are not supported.");

      byte[] resourceData = null;
      // A null path leaves the data null, and null is what gets stored under the tag name.
      if (filePath != null)
      {
        using (var inputStream = File.OpenRead(filePath))
        {
          int workingCount = (int)inputStream.Length;
          int startIndex = 0;

          resourceData = new byte[workingCount];
          // The loop reads until the whole file length is filled. For example, a 10 KB file read
          // in 4 KB chunks takes three passes. A read returning 0 before that point throws
          // EndOfStreamException.
          while (workingCount > 0)
          {
            int readCount = inputStream.Read(resourceData, startIndex, workingCount);
            if (readCount < 1) // if the count returned is zero, the file is either being externally modified or locked by another process 
              throw new EndOfStreamException();

            startIndex += readCount;
            workingCount -= readCount;
          }
        }
      }

      var tagName = "IMG:" + resourceName;
      // The whole job tag, now holding the new entry, is sent, and new results are requested.
      jobTag[tagName] = resourceData;

      _inSight.GetInternalIsp().TagHandler.SendTagAndGetNewResults(jobTag);

      return resourceData;
    }

    public ITelvarenImage GetImageResource(string resourceName)
    {
      var jobTag = _inSight.GetInternalIsp().TagHandler.JobTag;

      if (jobTag == null)
        return null;

      var tagName = "IMG:" + resourceName;
      // A missing entry, or an entry that is not a byte array, returns null.
      var resourceBytes = jobTag[tagName] as byte[];

      if (resourceBytes == null)
        return null;

      // need to clone the image so it won't be backed by the memory stream we create,
      // which we don't keep around very long and have to dispose
      using (var imageStream = new MemoryStream(resourceBytes, 0, resourceBytes.Length, false, true))
      using (var sharedBitmap = new Bitmap(imageStream))
      {
        return new TelvarenImage(sharedBitmap);
      }
    }

    public string[] GetImageResourceNames()
    {
      var names = new List<string>();
      var jobTag = _inSight.GetInternalIsp().TagHandler.JobTag;

      if (jobTag != null)
      {
        foreach (DictionaryEntry entry in jobTag)
        {
          var tagName = entry.Key.ToString();
          if (tagName.StartsWith("IMG:"))
          {
            // Only "IMG:" entries are listed, with the four-character prefix removed. For example,
            // "IMG:Logo" becomes "Logo".
            names.Add(tagName.Substring(4));
          }
        }
      }

      return names.ToArray();
    }

    #endregion

    #region ITelvarenComponentConfigurationService Members

    public event EventHandler EditConfigurationComplete;

    void ITelvarenComponentConfigurationService.EditConfiguration(object container)
    {
      // The interface path opens the same screen as the internal one, but with no close callback.
      InternalEditConfiguration(container, null);
    }

    /// <summary>
    /// Nothing happens unless the container is a TelvarenScreenContainer. When the screen closes,
    /// the caller's callback runs first. The job provider is then rebuilt, because the load
    /// location may have changed, and EditConfigurationComplete is raised.
    /// </summary>
    internal void InternalEditConfiguration(object container, TelvarenScreenClosedHandler onClosed)
    {
      TelvarenScreenContainer screenContainer = container as TelvarenScreenContainer;

      if (screenContainer != null)
      {
        TelvarenInSightConfigScreen screen = new TelvarenInSightConfigScreen(this);
        screenContainer.ShowScreen(screen, delegate(TelvarenDialogResult result)
        {
          if (onClosed != null)
          {
            onClosed(result);
          }

          CreateJobProvider(JobLoadLocationConfiguration);

          if (EditConfigurationComplete != null)
            EditConfigurationComplete(this, EventArgs.Empty);
        });
      }
    }

    string ITelvarenComponentConfigurationService.EditConfigurationCaption
    {
      get
      {
        return Strings.ConfigureSensor;
      }
    }

    #endregion

    /// <summary>
    /// Is the TelvarenInSightSystem connected?
    /// </summary>
    public override bool Connected
    {
      // The system counts as connected while the connection object exists and its state is
      // anything other than Disconnected.
      get { return _inSight != null && _inSight.State != SolmetorInSightState.Disconnected; }
    }

    /// <summary>
    /// The settings container is shared by every system in the process and is loaded once by
    /// InitializeInSightSystemsSettings.
    /// </summary>
    private static TelvarenInSightAllSystemsSettings __inSightAllSystemsSettings = null;

    /// <summary>
    /// Per-system settings are looked up by SaveKey. The job location comes from them, or from a
    /// clone of the shared default. The location type is then forced back to its previous value.
    /// During construction _jobFileLocation is still null, so a stored USB location becomes Sensor.
    /// </summary>
    protected override void InternalLoadSystemSettings()
    {
      InitializeInSightSystemsSettings();
      TelvarenInSightSystemSettings s = __inSightAllSystemsSettings.GetSettings(SaveKey);
      ApplyCommonSettings(s);

      CustomViewTableConfiguration = s.CustomViewTableConfiguration;
      TelvarenFileLocation.LocationType previouslySetValue =
    _jobFileLocation != null ? _jobFileLocation.Location : TelvarenFileLocation.LocationType.Sensor;

      if (s.JobLoadLocationConfiguration != null)
      {
        JobLoadLocationConfiguration = s.JobLoadLocationConfiguration;
      }
      else
      {
        JobLoadLocationConfiguration = (TelvarenFileLocation)__inSightAllSystemsSettings.JobLoadLocationConfiguration.Clone();
      }

      JobLoadLocationConfiguration.Location = previouslySetValue;
    }

    /// <summary>
    /// The common settings, custom view configuration and job location object are stored in the
    /// shared container. The whole container is written only when a settings storage service
    /// exists.
    /// </summary>
    protected override void InternalSaveSystemSettings()
    {
      InitializeInSightSystemsSettings();
      TelvarenInSightSystemSettings s = new TelvarenInSightSystemSettings();
      CollectCommonSettings(s);

      s.CustomViewTableConfiguration = _customViewTableConfiguration;
      s.JobLoadLocationConfiguration = _jobFileLocation;

      __inSightAllSystemsSettings.SetSettings(s);

      var storage = TelvarenPlatformServices.GetService<ITelvarenSettingsStorageService>();
      if (storage != null)
      {
        storage.SaveSettings(__inSightAllSystemsSettings);
      }
    }

    /// <summary>
    /// The container is loaded only once. A missing storage service, a load failure or a null
    /// result all leave a new default container.
    /// </summary>
    private void InitializeInSightSystemsSettings()
    {
      if (__inSightAllSystemsSettings != null)
        return;

      var storage = TelvarenPlatformServices.GetService<ITelvarenSettingsStorageService>();

      if (storage != null)
      {
        try
        {
          __inSightAllSystemsSettings = (TelvarenInSightAllSystemsSettings)storage.GetSettings(typeof(TelvarenInSightAllSystemsSettings));
        }
        catch
        {
          __inSightAllSystemsSettings = null;
        }
      }

      if (__inSightAllSystemsSettings == null)
      {
        __inSightAllSystemsSettings = new TelvarenInSightAllSystemsSettings();
      }
    }

    protected override bool ManualFocusSupported
    {
      get
      {
        return _softwareFocusSupported;
      }
    }

    protected override bool AutoFocusSupported
    {
      get
      {
        return _softwareFocusSupported;
      }
    }

    /// <summary>
    /// Saving focus also needs the sensor version to compare at or above 4, 7, 1, 0, 0. Any failure
    /// reading the version reports the feature as unsupported.
    /// </summary>
    protected override bool SaveFocusSupported
    {
      get
      {
        try
        {
          return (_softwareFocusSupported &&
            _inSight.GetInternalIsp().Settings.Version.CompareTo(4, 7, 1, 0, 0) >= 0);
        }
        catch
        {
          return false;
        }
      }
    }

    protected override bool ManualFocusEnabled
    {
      get
      {
        // Manual focus is enabled unless the soft, native and discrete online signals are all on.
        return !_inSight.SoftOnline || !_inSight.NativeOnline || !_inSight.DiscreteOnline;
      }
    }

    protected override bool AutoFocusEnabled
    {
      get
      {
        if (_inSight.SoftOnline && _inSight.NativeOnline && _inSight.DiscreteOnline)
        {
          return false;
        }
        // Auto focus is also held back during live acquisition when the sensor version compares
        // below 4, 7, 1, 0, 0.
        if (_inSight.LiveAcquisition && _inSight.GetInternalIsp().Settings.Version.CompareTo(4, 7, 1, 0, 0) < 0)
        {
          return false; // wait until done with live acquisition
        }
        else
        {
          return true;
        }
      }
    }

    protected override bool SaveFocusEnabled
    {
      get
      {
        // Saving focus follows the same online rule as manual focus.
        return !_inSight.SoftOnline || !_inSight.NativeOnline || !_inSight.DiscreteOnline;
      }
    }

    /// <summary>
    /// -1 means the position is unknown. It is returned when focus is unsupported, when the
    /// response cannot be parsed to an integer, or when the command fails. SetFocusPosition checks
    /// for it before clamping.
    /// </summary>
    private int SendAndParseGetFocusPositionCommand(string command)
    {
      try
      {
        if (!_softwareFocusSupported)
        {
          return -1;
        }

        int retVal;
        if (!EvResponseParser.TryParseConvertToInt32(_inSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetXmlResponse(command), out retVal))
          return -1;

        return retVal;
      }
      catch
      {
        return -1;
      }
    }

    protected override int MinimumFocusPosition
    {
      get
      {
        return SendAndParseGetFocusPositionCommand("GetFocusPositionMin");
      }
    }

    protected override int MaximumFocusPosition
    {
      get
      {
        return SendAndParseGetFocusPositionCommand("GetFocusPositionMax");
      }
    }

    protected override int CurrentFocusPosition
    {
      get
      {
        return SendAndParseGetFocusPositionCommand("GetCurrentFocusPosition(0)");
      }
    }

    protected override float FocusMetric
    {
      get
      {
        return _focusMetric;
      }
    }

    protected override float FocusMetricMax
    {
      get
      {
        return _focusMetricMax;
      }
    }

    /// <summary>
    /// The target position passed to the worker thread. -1 means no focus move is pending.
    /// </summary>
    private int _setFocusTargetPosition = -1;

    /// <summary>
    /// Requests are ignored while the client is busy or another focus operation is running. Targets
    /// are clamped to each known limit. For example, with limits 10 and 500, a request of 5 becomes
    /// 10 and 800 becomes 500. With the maximum unknown (-1), 800 is kept as is.
    /// </summary>
    protected override void SetFocusPosition(int position)
    {
      if (_inSight.GetInternalIsp().Busy || FocusOperationInProgress)
      {
        return;
      }

      int minFocusPosition = MinimumFocusPosition;
      int maxFocusPosition = MaximumFocusPosition;

      int newFocusPosition;
      if (minFocusPosition != -1 && position < minFocusPosition)
        newFocusPosition = minFocusPosition;
      else if (maxFocusPosition != -1 && position > maxFocusPosition)
        newFocusPosition = maxFocusPosition;
      else
        newFocusPosition = position;

      // The flag is set before the thread starts, so a second request cannot start another thread.
      // The worker clears the flag when it finishes.
      FocusOperationInProgress = true;
      _setFocusTargetPosition = newFocusPosition;
      new Thread(DoSetFocus).Start();
    }

    /// <summary>
    /// This runs on a worker thread. When the response parses to an integer, that value becomes the
    /// current position. Failures are ignored, and the target and flag are always reset.
    /// </summary>
    private void DoSetFocus()
    {
      try
      {
        if (_setFocusTargetPosition >= 0)
        {
          _inSight.GetInternalIsp().CheckConnected();
          string command = string.Format("SetFocusPosition({0})", _setFocusTargetPosition);
          int newFocusPosition;
          if (EvResponseParser.TryParseConvertToInt32(_inSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetXmlResponse(command), out newFocusPosition))
            CurrentFocusPosition = newFocusPosition;
        }
      }
      catch
      {
      }
      finally
      {
        _setFocusTargetPosition = -1;
        FocusOperationInProgress = false;
      }
    }

    protected override void InitiateAutoFocus(int maxTime)
    {
      if (_inSight.GetInternalIsp().Busy)
      {
        return;
      }

      // The flag blocks other focus requests until DoAutoFocus finishes on its own thread.
      FocusOperationInProgress = true;
      new Thread(DoAutoFocus).Start();
    }

    /// <summary>
    /// The sensor runs auto focus without a trigger, and the position it reports becomes current.
    /// Failures are ignored, and the flag is always cleared.
    /// </summary>
    private void DoAutoFocus()
    {
      try
      {
        SolmetorIspClient isp = _inSight.GetInternalIsp();

        isp.CheckConnected();
        int newFocusPosition;
        if (EvResponseParser.TryParseConvertToInt32(isp.EvMessageHandler.SendEvCommandAndGetXmlResponse("AutoFocusNoTrigger"), out newFocusPosition))
          CurrentFocusPosition = newFocusPosition;
      }
      catch
      {
      }
      finally
      {
        FocusOperationInProgress = false;
      }
    }

    /// <summary>
    /// The current position is read from the sensor, and a negative value means none was found, so
    /// nothing is saved. The position is sent as "position,1" to DefaultFocusPosition. Any reply
    /// other than "1" is only traced. A CheckConnected failure is thrown to the caller.
    /// </summary>
    protected override void SaveFocus()
    {
      _inSight.GetInternalIsp().CheckConnected();
      int focusPosition = CurrentFocusPosition;
      if (focusPosition < 0)
      {
        TelvarenTrace.TraceWarning("TelvarenInSightSystem.SaveFocus warning - no valid position found");
        return;
      }

      FocusOperationInProgress = true;

      try
      {
        string command = string.Format("{0},1", focusPosition);
        string responseStr = _inSight.Sensor.SetSystemConfig("DefaultFocusPosition", command);
        if (responseStr != "1")
        {
          TelvarenTrace.TraceWarning("TelvarenInSightSystem.SaveFocus warning - unable to save focus position: " + responseStr);
        }
      }
      finally
      {
        FocusOperationInProgress = false;
      }
    }

    /// <summary>
    /// This casts between the client's result-item flags and the Telvaren ones. Failures are
    /// traced, and a failed read returns None.
    /// </summary>
    internal TelvarenIspResultItem ResultItems
    {
      get
      {
        try
        {
          return (TelvarenIspResultItem)SolmetorInSight.GetInternalIsp().IspResultItems;
        }
        catch (Exception e)
        {
          TelvarenTrace.TraceError("@Get of property ResultItems failed: " + e.Message);
          return TelvarenIspResultItem.None;
        }
      }
      set
      {
        try
        {
          SolmetorInSight.GetInternalIsp().IspResultItems = (IspResultItem)value;
        }
        catch (Exception e)
        {
          TelvarenTrace.TraceError("@Set of property ResultItems failed: " + e.Message);
        }
      }
    }

    void qualifyService_QualifiedImageTypesChanged(object sender, EventArgs e)
    {
      // After a change in qualification types, the kept image is released so the next result can
      // replace it.
      _preserveQualifiedImage = false;
    }

    /// <summary>
    /// Qualification applies only to normal results. It is skipped when the system is disconnected,
    /// during live acquisition, or while the queue is frozen, and it needs a qualify service.
    /// </summary>
    private bool NeedToQualify
    {
      get
      {
        if (_inSight == null || _inSight.LiveAcquisition)
          return false;

        if (_resultsQueue != null && _resultsQueue.IsFrozen)
          return false;

        return _qualifyService != null;
      }
    }

    /// <summary>
    /// A "::" suffix selects the sheet, using the last occurrence. For example,
    /// "ImageWithGraphics::1" gives sheet 1, and non-numeric text after "::" throws
    /// FormatException. Otherwise trailing digits select it: "Image12" gives "Image" and sheet 12.
    /// Without either, the sheet is 0.
    /// </summary>
    private string ParseSheetPath(string pathWithSheet, out int sheetIndex)
    {
      sheetIndex = 0;
      if (string.IsNullOrEmpty(pathWithSheet))
        return pathWithSheet;

      if (pathWithSheet.Contains("::"))
      {
        int separator = pathWithSheet.LastIndexOf("::", StringComparison.Ordinal);
        sheetIndex = int.Parse(pathWithSheet.Substring(separator + 2));
        return pathWithSheet.Substring(0, separator);
      }

      // a trailing number selects the sheet
      int digitsStart = pathWithSheet.Length;
      while (digitsStart > 0 && char.IsDigit(pathWithSheet[digitsStart - 1]))
        digitsStart--;

      if (digitsStart == pathWithSheet.Length)
        return pathWithSheet;

      sheetIndex = int.Parse(pathWithSheet.Substring(digitsStart));
      return pathWithSheet.Substring(0, digitsStart);
    }

    /// <summary>
    /// The suffix includes its "::", so "::3" picks 3. Suffixes of two characters or fewer do
    /// nothing. An unparsable number is traced and ignored. Every pick view found receives the same
    /// index.
    /// </summary>
    private void PickSubView(ITelvarenView view, string suffix)
    {
      if (suffix == null || suffix.Length <= 2)
        return;

      int pick;
      try
      {
        pick = int.Parse(suffix.Substring(2));
      }
      catch (Exception)
      {
        TelvarenTrace.TraceWarning("View had an unparsable suffix: \"" + suffix + "\"");
        return;
      }

      List<TelvarenGridPickView> pickViews = new List<TelvarenGridPickView>();
      FindPickViews(view, pickViews);
      foreach (TelvarenGridPickView pickView in pickViews)
      {
        pickView.AllowPick = true;
        pickView.Pick(pick);
      }
    }

    /// <summary>
    /// The search goes depth-first through aggregate views and does not look inside a pick view
    /// once one is found.
    /// </summary>
    private void FindPickViews(ITelvarenView view, List<TelvarenGridPickView> list)
    {
      if (view is TelvarenGridPickView)
      {
        list.Add((TelvarenGridPickView)view);
        return;
      }

      TelvarenAggregateView aggregateView = view as TelvarenAggregateView;
      if (aggregateView != null)
      {
        foreach (ITelvarenView childView in aggregateView.GetViews())
          FindPickViews(childView, list);
      }
    }

    #region Private Properties and Fields

    /// <summary>
    /// Whether or not we're live, frozen or paused
    /// </summary>
    private ITelvarenResultsQueueService _resultsQueue;

    /// <summary>
    /// The SolmetorInSight object through which all communication to the device occurs
    /// </summary>
    private SolmetorInSight _inSight;

    /// <summary>
    /// If fully supported
    /// </summary>
    private readonly bool _userOnlineOfflineEnabled;

    /// <summary>
    /// Stores the last ResultSet received
    /// </summary>
    private SolmetorResultSet _resultSet;

    /// <summary>
    /// Handles spreadsheet update and cell-related notifications.
    /// </summary>
    private readonly TelvarenInSightSpreadsheet _spreadsheet;

    /// <summary>
    /// Stores the spreadsheet corresponding to the last reject that occured (if any)
    /// </summary>
    private TelvarenInSightSpreadsheet _lastRejectSpreadsheet;

    /// <summary>
    /// Stores the group of system events created by this InSight
    /// </summary>
    private TelvarenSystemEventNotificationService _alertEvents;

    /// <summary>
    /// Stores the currently open "message box" (if any)
    /// </summary>
    private TelvarenMessageBox _messageBox;

    #endregion Private Properties and Fields

    #region Dialog Support Fields

    /// <summary>
    /// Stores the active TelvarenMessageBox from the connected .InSight
    /// </summary>
    private TelvarenInSightMessageBox mInSightMessageBox;

    /// <summary>
    /// This is the notifier that IspClient_IspMessage hands messages to. Its Notify event runs
    /// IspEventNotifier_Notify.
    /// </summary>
    private TelvarenEventNotifier _ispEventNotifier;
    private IspFlag _dialogFlags;
    /// <summary>
    /// This holds the bytes sent back to restore dialog cells on Cancel. It is cleared when a
    /// dialog ends with OK, close or cancel.
    /// </summary>
    private byte[] _dialogBackupData;
    private SolmetorCellLocation _dialogCellLocation;

    /// <summary>
    /// Set by HandleWizardData. _actionIndex is the entry matching the current dialog, or -1 when
    /// none matched.
    /// </summary>
    private SolmetorWizardData[] _wizardData;
    private string _wizardTitle;
    private int _actionIndex;
    /// <summary>
    /// The Environment.TickCount value at the last dialog request, read by OKtoRequestDialogChange.
    /// </summary>
    private int _lastDialogRequestTickCount;

    // The screen container in which to open dialogs
    private ITelvarenScreenContainer _sc;

    #endregion Dialog Support Fields

    /// <summary>
    /// Zero or negative means manual updating. A positive value is the timer period in
    /// milliseconds, never below 50.
    /// </summary>
    private int _updateInterval;
    private bool _updatePending;
    private System.Windows.Forms.Timer _updateTimer;
    private readonly bool _softwareFocusSupported;
    private bool _canSaveJobsWhileOnline;
    private bool _customViewAvailable;
    private TelvarenFileLocation _jobFileLocation;
    private TelvarenInsightJobProviderBase _jobProvider;
    private string _activeJobName = string.Empty;
    /// <summary>
    /// NaN means no focus metric is known. It is reset when live acquisition stops or reading the
    /// metric fails.
    /// </summary>
    private float _focusMetric = float.NaN;
    private float _focusMetricMax = float.NaN;
    private TelvarenTableConfiguration _customViewTableConfiguration = new TelvarenTableConfiguration();

    private ITelvarenImageQualifyService _qualifyService;
    /// <summary>
    /// True while a qualified image is being kept on screen in place of newer results that do not
    /// qualify.
    /// </summary>
    private bool _preserveQualifiedImage;

    private readonly TelvarenInSightEditCustomViewProvider _customViewProvider;
    private readonly TelvarenInSightTrainFontProvider _trainFontProvider;
    private readonly TelvarenInSightTracknTraceProvider _tntProvider;
    private Cognex.Telvaren.InSight.Controls.OCRMax.AutoTune.TelvarenOcrAutoTuneScreen _autoTuneScreen;

    /// <summary>
    /// These path prefixes are matched by GetDynamicValue. The two cell forms also expect a closing
    /// bracket.
    /// </summary>
    public const string CellPathPrefix = "Cell[";
    public const string CellRangePathPrefix = "CellRange[";
    public const string ResourcesImagesPathPrefix = "Resources/Images/";

    // Handling symbolic tags
    #region Symbolic tags

    private SolmetorSymbolicTagCollection _symbolicTagCollection;

    /// <summary>
    /// The tag map is replaced from the EV message handler, and SymbolicTagsChanged is raised. A
    /// failure is logged and keeps the previous map.
    /// </summary>
    private void HandleSymbolicTags()
    {
      TelvarenTrace.TraceWithTimestamp(">TelvarenInSightSystem.HandleSymbolicTags");

      try
      {
        _symbolicTagCollection = _inSight.GetInternalIsp().EvMessageHandler.TagMapCollection;
        if (SymbolicTagsChanged != null)
          SymbolicTagsChanged(this, EventArgs.Empty);
      }
      catch (Exception e)
      {
        TelvarenApplication.LogCriticalException("HandleSymbolicTags", e);
      }

      TelvarenTrace.TraceWithTimestamp("<TelvarenInSightSystem.HandleSymbolicTags");
    }

    /// <summary>
    /// Metadata defaults to read-only, no action, type void. Graphic edit content becomes a
    /// writable ITelvarenGraphic. Event or void content becomes an action. Any other content takes
    /// its read-only flag from the content. A failure is logged, and the defaults are kept.
    /// </summary>
    private TelvarenTaggedResultMetadata CreateMetadata(SolmetorSymbolicTag symbolicTag)
    {
      TelvarenTaggedResultMetadata metadata = new TelvarenTaggedResultMetadata();
      metadata.BrowseName = symbolicTag.Name;
      metadata.IsReadOnly = true;
      metadata.HasAction = false;
      metadata.Type = typeof(void);

      try
      {
        var cells = _spreadsheet.Cells;
        var location = symbolicTag.Location;
        var telvarenTableLocation = new TelvarenTableLocation(location.Column, location.Row);
        var cell = (TelvarenInSightCell)(cells.GetItem(telvarenTableLocation));

        if (cell != null && cell.Content != null)
        {
          metadata.Type = ((TelvarenDynamicValue)cell.Content).PropertyType;

          if (cell.Content is TelvarenInSightEditGraphicContent)
          {
            metadata.Type = typeof(ITelvarenGraphic);
            metadata.IsReadOnly = false;
            metadata.HasAction = false;
          }
          else if (metadata.Type == typeof(TelvarenEvent) || metadata.Type == typeof(void))
          {
            metadata.HasAction = true;
            metadata.Type = typeof(void);
            metadata.IsReadOnly = true;
          }
          else
            metadata.IsReadOnly = ((TelvarenDynamicValue)cell.Content).IsReadOnly;
        }
      }
      catch (Exception e)
      {
        TelvarenApplication.LogCriticalException("CreateMetadata", e);
      }

      return metadata;
    }

    /// <summary>
    /// Null is returned when there is no tag map, the tag is unknown, or the cell lookup throws.
    /// </summary>
    internal SolmetorCell InternalGetCell(string symbolicTag)
    {
      SolmetorCell cell;

      if (_symbolicTagCollection != null && _symbolicTagCollection[symbolicTag] != null)
      {
        try
        {
          cell = _inSight.Results.Cells[_symbolicTagCollection[symbolicTag].Location];
        }
        catch (Exception)
        {
          cell = null;
        }
      }
      else
        return null;
      return cell;
    }

    internal SolmetorCell InternalGetCell(SolmetorCellLocation location)
    {
      try
      {
        return _inSight.Results.Cells[location];
      }
      catch (Exception)
      {
        return null;
      }
    }

    object ITelvarenTaggedResultsService.GetValue(string symbolicTag)
    {
      bool dummy;

      // This overload calls the two-argument GetValue and discards its error flag.
      return ((ITelvarenTaggedResultsService)this).GetValue(symbolicTag, out dummy);
    }

    /// <summary>
    /// An unknown tag throws ArgumentException. Graphic content returns a new graphic object, and
    /// string control cells return their text. The error flag is copied from the sensor cell. Any
    /// other failure is logged and returns null.
    /// </summary>
    object ITelvarenTaggedResultsService.GetValue(string symbolicTag, out bool error)
    {
      error = false;

      if (_symbolicTagCollection != null && _symbolicTagCollection[symbolicTag] != null)
      {
        try
        {
          var cells = _spreadsheet.Cells;
          var location = _symbolicTagCollection[symbolicTag].Location;
          var telvarenTableLocation = new TelvarenTableLocation(location.Column, location.Row);
          var cell = (TelvarenInSightCell)(cells.GetItem(telvarenTableLocation));

          var value = cell.Content.GetValue() as object;
          if (cell.Content is TelvarenInSightEditGraphicContent)
            value = ((TelvarenInSightEditGraphicContent)cell.Content).CreateTelvarenGraphic();

          // Control edits can't be told apart from normal string edits here, so the cell's
          // string data is checked for the control prefix; if present, that text is returned instead.
          var cellValue = GetValueForControlCell(symbolicTag);

          if (cellValue != null)
            value = cellValue;

          error = cell.SolmetorCell.Error;

          return value;
        }
        catch (Exception e)
        {
          TelvarenApplication.LogCriticalException("ITelvarenTaggedResultsService.GetValue", e);
          return null;
        }
      }
      else
        throw new ArgumentException(Strings.TagNotFound);
    }

    /// <summary>
    /// Gets the value if the tag refers to a control tag of type string.
    /// </summary>
    /// <remarks>
    /// Note that this is a kluge because you can't tell the difference between a control edit
    /// and a normal edit via the ispclient directly since it doesn't know which results are "control" results.
    /// </remarks>
    /// <param name="symbolicTag">The symbolic tag.</param>
    /// <returns>The value of the cell if it is a control tag cell; otherwise, null</returns>
    private object GetValueForControlCell(string symbolicTag)
    {
      SolmetorCell tagCell = _inSight.Results.Cells[_symbolicTagCollection[symbolicTag].Location];

      // If it's a string content without the indicator of a control edit, you can't tell it via
      // the ispclient API (it thinks control edits are just string edits). So, hack just see if the
      // tag has the control prefix and return just the content otherwise.
      if (tagCell != null &&
          tagCell is SolmetorCellString &&
          tagCell.Control &&
          !tagCell.Error)
      {
        string text = ((SolmetorCellString)tagCell).Text;

        // The first character of the control cell's text is dropped, so a text of n characters
        // returns n-1.
        return text.Substring(1);
      }

      return null;
    }

    /// <summary>
    /// Tags that the metadata marks read-only are refused. Graphic content accepts only
    /// ITelvarenGraphic values and ignores anything else. Other content must be writable or
    /// InvalidOperationException is thrown. Failures while sending the value are logged, not
    /// thrown.
    /// </summary>
    void ITelvarenTaggedResultsService.SetValue(string symbolicTag, object value)
    {
      if (_symbolicTagCollection != null && _symbolicTagCollection[symbolicTag] != null)
      {
        if (CreateMetadata(_symbolicTagCollection[symbolicTag]).IsReadOnly)
          throw new InvalidOperationException(Strings.TagIsReadOnly);

        var cells = _spreadsheet.Cells;
        var location = _symbolicTagCollection[symbolicTag].Location;
        var telvarenTableLocation = new TelvarenTableLocation(location.Column, location.Row);
        var cell = (TelvarenInSightCell)(cells.GetItem(telvarenTableLocation));

        if (cell != null)
        {
          if (cell.Content is TelvarenInSightEditGraphicContent)
          {
            if (value is ITelvarenGraphic)
            {
              try
              {
                ((TelvarenInSightEditGraphicContent)cell.Content).SendGraphicToInSight((ITelvarenGraphic)value, new SolmetorCellLocation(cell.Location.Row, cell.Location.Column));
              }
              catch (Exception e)
              {
                TelvarenApplication.LogCriticalException("PerformAction", e);
              }
            }
          }
          else if (((TelvarenDynamicValue)cell.Content).IsWritable)
          {
            try
            {
              ((TelvarenDynamicValue)cell.Content).SetValue(value);
            }
            catch (Exception e)
            {
              TelvarenApplication.LogCriticalException("PerformAction", e);
            }
          }
          else
            throw new InvalidOperationException(Strings.ItemIsNotWritable);
        }
        else
          throw new ArgumentException(Strings.TagNotFound);
      }
      else
        throw new ArgumentException(Strings.TagNotFound);
    }

    /// <summary>
    /// GetEditableValue is deprecated, use GetEditableBounds instead.
    /// Does not implement Min and Max based on frames.
    /// </summary>
    /// <param name="symbolicTag"></param>
    /// <returns></returns>
    [Obsolete("Use GetEditableBounds")]
    ITelvarenEditableValue ITelvarenTaggedResultsService.GetEditableValue(string symbolicTag)
    {
      if (_symbolicTagCollection != null && _symbolicTagCollection[symbolicTag] != null)
      {
        if (CreateMetadata(_symbolicTagCollection[symbolicTag]).IsReadOnly)
          throw new InvalidOperationException(Strings.TagIsReadOnly);

        var cell = _inSight.Results.Cells[_symbolicTagCollection[symbolicTag].Location];
        if (cell != null)
        {
          if (cell is SolmetorCellEditFloat)
          {
            var edit = (SolmetorCellEditFloat)cell;

            return new TelvarenEditableNumber(new TelvarenDynamicValue<double>("EditNumberValue"),
                                              edit.Value, edit.Value, string.Empty,
                                              edit.MinValue, edit.MaxValue, 1.0, 3);
          }

          if (cell is SolmetorCellEditInt)
          {
            var edit = (SolmetorCellEditInt)cell;

            return new TelvarenEditableNumber(new TelvarenDynamicValue<double>("EditNumberValue"),
                                              edit.Value, edit.Value, string.Empty,
                                              edit.MinValue, edit.MaxValue, 1.0, 0);
          }

          if (cell is SolmetorCellEditString)
          {
            return new TelvarenEditableString(new TelvarenNamedItem("EditText", "EditText", ""),
                                              cell.Text, cell.Text, symbolicTag,
                                              ((SolmetorCellEditString)cell).MaxChars);
          }

          if (cell is SolmetorCellListBox)
          {
            SolmetorCellListBox listBox = (SolmetorCellListBox)cell;
            return new TelvarenEditableNumber(new TelvarenDynamicValue<double>("EditNumberValue"),
                                              listBox.Value, listBox.Value, string.Empty,
                                              0, listBox.NumSelections - 1, 1.0, 0);
          }

          if (cell is SolmetorCellCheckBox)
          {
            SolmetorCellCheckBox checkBox = (SolmetorCellCheckBox)cell;
            return new TelvarenEditableNumber(new TelvarenDynamicValue<double>("EditNumberValue"),
                                              checkBox.Checked ? 1 : 0, checkBox.Checked ? 1 : 0, string.Empty,
                                              0, 1, 1.0, 0);
          }
        }
        else
          throw new ArgumentException(Strings.TagNotFound);
      }
      else
        throw new ArgumentException(Strings.TagNotFound);

      return null;
    }

    /// <summary>
    /// Bounds come from the spreadsheet content. A number gives its own minimum and maximum. A
    /// string gives 0 to its maximum length. An option list gives 0 to its option count minus one.
    /// Any other content returns null.
    /// </summary>
    ITelvarenEditableBounds ITelvarenTaggedResultsService.GetEditableBounds(string symbolicTag)
    {
      if (_symbolicTagCollection != null && _symbolicTagCollection[symbolicTag] != null)
      {
        if (CreateMetadata(_symbolicTagCollection[symbolicTag]).IsReadOnly)
          throw new InvalidOperationException(Strings.TagIsReadOnly);


        var cells = _spreadsheet.Cells;
        var location = _symbolicTagCollection[symbolicTag].Location;
        var telvarenTableLocation = new TelvarenTableLocation(location.Column, location.Row);
        var cell = (TelvarenInSightCell)(cells.GetItem(telvarenTableLocation));

        if (cell != null && cell.Content != null)
        {
          if (cell.Content is ITelvarenEditableNumber)
          {
            var i = (ITelvarenEditableNumber)cell.Content;
            return new TelvarenEditableBounds(i.Minimum, i.Maximum);
          }
          if (cell.Content is ITelvarenEditableString)
          {
            var i = (ITelvarenEditableString)cell.Content;
            return new TelvarenEditableBounds(0, i.MaxLength);
          }
          if (cell.Content is ITelvarenEditableOptionList)
          {
            var i = (ITelvarenEditableOptionList)cell.Content;
            return new TelvarenEditableBounds(0, i.Options.Length - 1);
          }
          return null;
        }
        else
          throw new ArgumentException(Strings.TagNotFound);
      }
      else
        throw new ArgumentException(Strings.TagNotFound);
    }

    /// <summary>
    /// Only tags whose metadata has an action are accepted. Writable content receives a
    /// TelvarenEvent. Non-writable content is left unchanged, and failures are logged.
    /// </summary>
    void ITelvarenTaggedResultsService.PerformAction(string symbolicTag)
    {
      if (_symbolicTagCollection != null && _symbolicTagCollection[symbolicTag] != null)
      {
        if (!CreateMetadata(_symbolicTagCollection[symbolicTag]).HasAction)
          throw new InvalidOperationException(Strings.TagDoesNotHaveAnAction);

        var cells = _spreadsheet.Cells;
        var location = _symbolicTagCollection[symbolicTag].Location;
        var telvarenTableLocation = new TelvarenTableLocation(location.Column, location.Row);
        var cell = (TelvarenInSightCell)(cells.GetItem(telvarenTableLocation));

        if (cell != null)
        {
          try
          {
            if (((TelvarenDynamicValue)cell.Content).IsWritable)
              ((TelvarenDynamicValue)cell.Content).SetValue(new TelvarenEvent(this, EventArgs.Empty));
          }
          catch (Exception e)
          {
            TelvarenApplication.LogCriticalException("PerformAction", e);
          }
        }
        else
          throw new ArgumentException(Strings.TagNotFound);
      }
      else
        throw new ArgumentException(Strings.TagNotFound);
    }

    ITelvarenTaggedResultMetadata ITelvarenTaggedResultsService.GetSymbolicTagInfo(string symbolicTag)
    {
      // Any failure, including an unknown tag or a missing tag map, returns null.
      try
      {
        return CreateMetadata(_symbolicTagCollection[symbolicTag]);
      }
      catch
      {
        return null;
      }
    }

    ITelvarenTaggedResultMetadata[] ITelvarenTaggedResultsService.SymbolicTags
    {
      get
      {
        // One metadata entry is built per tag, in the collection's enumeration order. With no tag
        // map, null is returned.
        if (_symbolicTagCollection != null)
        {
          TelvarenTaggedResultMetadata[] list = new TelvarenTaggedResultMetadata[_symbolicTagCollection.Count];

          int index = 0;
          foreach (SolmetorSymbolicTag symbolicTag in _symbolicTagCollection)
            list[index++] = CreateMetadata(symbolicTag);

          return list;
        }
        return null;
      }
    }

    public event EventHandler SymbolicTagsChanged;

    #endregion

    #region ITelvarenScreenContainerProvider Members

    /// <summary>
    /// The container is supplied from outside. While it is null, message boxes are released to
    /// other handlers, the auto tune screen is not opened, and authorization dialogs receive null.
    /// </summary>
    ITelvarenScreenContainer ITelvarenScreenContainerProvider.ScreenContainer
    {
      get { return _sc; }
      set { _sc = value; }
    }

    #endregion ITelvarenScreenContainerProvider Members

    #region ITelvarenMultiCameraSensorService Members

    /// <summary>
    /// -1 means all cameras. The value is not range-checked, and ActiveCameraChanged fires only
    /// when the value actually changes.
    /// </summary>
    int ITelvarenMultiCameraSensorService.ActiveCamera
    {
      get
      {
        return _activeCamera;
      }
      set
      {
        if (_activeCamera != value)
        {
          _activeCamera = value;

          if (ActiveCameraChanged != null)
            ActiveCameraChanged(this, EventArgs.Empty);
        }
      }
    }

    int ITelvarenMultiCameraSensorService.AvailableCameras
    {
      get
      {
        try
        {
          // The camera count is the number of sheets in the job. Any failure reports 0.
          return _inSight.GetInternalIsp().JobInfo.SheetInfo.Length;
        }
        catch (Exception)
        {
          return 0;
        }
      }
    }

    string ITelvarenMultiCameraSensorService.ActiveCameraName
    {
      get
      {
        // With all cameras selected (-1) there is no single name. An index beyond the sheet names
        // also returns null, through the catch block.
        if (_activeCamera < 0)
          return null;

        try
        {
          SolmetorSheetContext context = _inSight.GetInternalIsp().JobInfo.SheetContext;

          return context.SheetNames[_activeCamera];
        }
        catch
        {
          return null;
        }
      }
    }

    string[] ITelvarenMultiCameraSensorService.AvailableCameraNames
    {
      get
      {
        try
        {
          SolmetorSheetContext context = _inSight.GetInternalIsp().JobInfo.SheetContext;

          return context.SheetNames;
        }
        catch
        {
          return new string[0];
        }
      }
    }

    public event EventHandler ActiveCameraChanged;

    private int _activeCamera = -1;

    /// <summary>
    /// The service is looked up through GetService, so the implementation GetService returns is the
    /// one that decides. For example, with 3 cameras and ActiveCamera -1 the array is {0, 1, 2},
    /// and with ActiveCamera 1 it is {1}. With no cameras it is null.
    /// </summary>
    private int[] GetCameraArray()
    {
      var mcs = GetService(typeof(ITelvarenMultiCameraSensorService)) as ITelvarenMultiCameraSensorService;
      if (mcs == null || mcs.AvailableCameras <= 0)
        return null;

      if (mcs.ActiveCamera >= 0)
        return new[] { mcs.ActiveCamera };

      int[] camArray = new int[mcs.AvailableCameras];
      for (int i = 0; i < camArray.Length; ++i)
        camArray[i] = i;
      return camArray;
    }

    #endregion ITelvarenMultiCameraSensorService Members

    #region Cam Time Sync

    /// <summary>
    /// This runs only when the sensor supports SNTP. The month field is incremented by one before
    /// building the DateTime. The local clock is set only when the camera time is later than one
    /// minute before the local time. Any failure returns false.
    /// </summary>
    internal bool SetLocalClockFromCamera()
    {
      try
      {
        if (_inSight.Sensor.SntpSupported)
        {
          DateTime now = DateTime.UtcNow.ToLocalTime();
          SolmetorSntpCurrentData tm = _inSight.Sensor.GetSntpCurrentData();
          DateTime camTime = new DateTime(tm.TimeDateData.Year, tm.TimeDateData.Month + 1, tm.TimeDateData.Day,
                                          tm.TimeDateData.Hours, tm.TimeDateData.Minutes, tm.TimeDateData.Seconds);
          if (camTime > now - TimeSpan.FromMinutes(1))
          {
            Cognex.Telvaren.NativeMethods.SystemTime.SetSystemTime(camTime);
            return true;
          }
        }
      }
      catch (Exception)
      {
      }

      return false;
    }

    #endregion

    #region ITelvarenAccessDowngradable Members

    public bool AccessDowngraded
    {
      get
      {
        // Access counts as downgraded when the connection reports a downgrade, or whenever access
        // is Protected.
        return _inSight != null && (_inSight.AccessDowngraded || _inSight.Access == SolmetorInSightSecurityAccess.Protected);
      }
    }

    #endregion

    /// <summary>
    /// Opens the OCRMax auto tune screen when the sensor asks to open the auto tune property
    /// sheet of an OCRMax cell; other auto tune responses, and requests while the screen is
    /// open, are left to the code that sent the command.
    /// </summary>
    private void HandleOcrMaxAutoTuneResponse(IspReader br, TelvarenInSightSystemView view)
    {
      // Only one auto tune screen can be open at a time, and it needs a screen container. Any
      // other response leaves the reader unread here.
      if (_autoTuneScreen != null || _sc == null || !OcrMaxAutoTuneResponse.IsResponseTo(OcrMaxAutoTuneSubCommands.OpenPropertySheet, br))
        return;

      OcrMaxAutoTuneResponse response = new OcrMaxAutoTuneResponse(br);
      // An error reported by the response is thrown to IspEventNotifier_Notify, which traces it.
      response.ThrowError();
      SolmetorCell cell = _inSight.Results.Cells[response.OcrMaxLocation];
      if (cell == null)
        return;

      _autoTuneScreen = new TelvarenOcrAutoTuneScreen(this, cell);
      // Clearing the field when the screen is disposed allows the next open request to create a
      // new screen.
      _autoTuneScreen.Disposed += AutoTuneScreen_Disposed;
      _sc.ShowScreen(_autoTuneScreen, null);
    }

    private void AutoTuneScreen_Disposed(object sender, System.EventArgs args)
    {
      _autoTuneScreen = null;
    }
  }
}
