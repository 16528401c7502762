/*
 * Wraps one connected vision sensor client as a platform vision system and exposes it through many
 * service interfaces: online/offline, live acquisition, triggering, job changes, file and image
 * transfer, views, symbolic tags and focus control. Sensor events (state, live, load, save, ISP
 * messages and update notifications) and results-queue events are routed into this object, which
 * raises its own events and marks an update as pending. InternalAcceptUpdate, called by clients or
 * by a WinForms timer, then pulls the chosen result set into the shared spreadsheet and refreshes
 * the views. Dialog, wizard, message box and authorization requests from the sensor arrive as ISP
 * messages, are parsed here, are shown through the first system view, and the user's answers are
 * sent back over the ISP client. Per-system settings live in one static all-systems settings
 * object that is loaded lazily from the settings storage service, and a NotConnected state change
 * disposes the system.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Threading;
using System.Reflection;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.InSight;
using Cognex.Telvaren.InSight.CellContent;
using Cognex.Telvaren.InSight.Controls;
using Cognex.Telvaren.InSight.Controls.OCRMax.AutoTune;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Services;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using TelvarenDrawing = Cognex.Telvaren.Drawing;

namespace Cognex.Telvaren.InSight
{
    /// <summary>
    /// Encapsulates an In-Sight sensor.
    /// </summary>
    internal partial class TelvarenInSightSystem : TelvarenVisionSystemBase, ITelvarenChangeJobServiceWithLocationIcons, ITelvarenChangeJobServiceWithLocation, ITelvarenChangeJobService,
                             ITelvarenComponentConfigurationWithNotifyService, ITelvarenComponentConfigurationService, ITelvarenFileSystemService, ITelvarenImageTransferService, ITelvarenLiveAcquisitionService,
                             ITelvarenOnlineOfflineService, ITelvarenScreenContainerProvider, ITelvarenSoftwareTriggerService, ITelvarenSystemSettingsService, ITelvarenTaggedResultsService, ITelvarenToolResultService,
                             ITelvarenUpdateControl, ITelvarenViewService, ITelvarenAccessDowngradable
    {
        /// <summary>
        /// Path prefixes recognized by GetDynamicValue: a path of the form "Cell[xyz]" resolves one
        /// spreadsheet cell, "CellRange[xyz]" builds a cell table over a range, and
        /// "Resources/Images/name" loads an image stored in the job tag under the key "IMG:name".
        /// </summary>
        public const string CellPathPrefix = "Cell[";
        public const string CellRangePathPrefix = "CellRange[";
        public const string ResourcesImagesPathPrefix = "Resources/Images/";

        /// <summary>
        /// Builds the job provider on first access from the current load location configuration.
        /// The constructor reads ActiveJobName through this getter, so system settings, which set
        /// JobLoadLocationConfiguration, must be loaded before that read.
        /// </summary>
        private TelvarenInsightJobProviderBase JobProvider
        {
            get
            {
                if (_jobProvider == null)
                    CreateJobProvider(JobLoadLocationConfiguration);
                return _jobProvider;
            }
        }

        #region member variables
        /// <summary>
        /// Cached list of visible view documents. It is set to null whenever the view definitions
        /// or the custom view availability change, so that AvailableViews rebuilds it.
        /// </summary>
        private ITelvarenNamedItem[] _availableViews = null;
        private SolmetorInSight _inSight = null;
        /// <summary>
        /// Set once in the constructor from the logged-in user's entry in the sensor's network
        /// settings. Together with Protected access, it decides whether GetService offers the
        /// online/offline service.
        /// </summary>
        private readonly bool _userOnlineOfflineEnabled = false; // no access to online/offline
        private ITelvarenUIDocument[] _viewDefinitions = new ITelvarenUIDocument[] {};
        /// <summary>
        /// Receives ISP messages from IspClient_IspMessage and raises Notify, which
        /// IspEventNotifier_Notify dispatches by message type to the dialog, wizard and
        /// authorization handlers.
        /// </summary>
        private readonly TelvarenEventNotifier _ispEventNotifier = null;
        private ITelvarenResultsQueueService _resultsQueue;
        /// <summary>
        /// Result set last loaded into the spreadsheet. InternalAcceptUpdate compares it by
        /// reference to skip repeated updates, and compares its job info to decide whether the
        /// views need a full re-initialization.
        /// </summary>
        private SolmetorResultSet _resultSet = null;
        /// <summary>
        /// Primary spreadsheet that holds the cell results. It is added to Components, and
        /// Components_Removing refuses its removal unless the system is disposing.
        /// </summary>
        private readonly TelvarenInSightSpreadsheet _spreadsheet = null;
        /// <summary>
        /// Created on the first request for "LastRejectedImageWithGraphics". After that, each
        /// error-level result, except older frozen-queue slots, is copied into it under lock(this).
        /// </summary>
        private TelvarenInSightSpreadsheet _lastRejectSpreadsheet;
        private TelvarenSystemEventNotificationService _alertEvents = null;
        private TelvarenMessageBox _messageBox = null;
        /// <summary>
        /// Flags of the dialog currently shown, read from a DialogData message. The Scripted bit
        /// decides whether the dialog is part of a wizard sequence.
        /// </summary>
        private IspFlag _dialogFlags = 0;
        /// <summary>
        /// Cell snapshot received in a DialogBackupData message. It is sent back with
        /// SendRestoreDlgCells when the dialog is cancelled, and cleared after Ok, Finish or
        /// Cancel.
        /// </summary>
        private byte[] _dialogBackupData = null;
        /// <summary>
        /// Cell location set by a DialogDataEx message. The following DialogData message uses it,
        /// and every dialog event sent back to the sensor targets it.
        /// </summary>
        private SolmetorCellLocation _dialogCellLocation;
        /// <summary>
        /// Wizard entries from the last WizardCellData message. Scripted dialogs find their
        /// position in this array by cell location, and LaunchNextDialog walks it.
        /// </summary>
        private SolmetorWizardData[] _wizardData;
        private string _wizardTitle = null;
        /// <summary>
        /// Index in _wizardData of the scripted dialog now shown. LaunchNextDialog moves forward or
        /// backward from it.
        /// </summary>
        private int _actionIndex;
        /// <summary>
        /// Environment.TickCount value of the last dialog request. OKtoRequestDialogChange rejects
        /// a new request that comes within 300 ms of it.
        /// </summary>
        private int _lastDialogRequestTickCount = 0;
        private ITelvarenScreenContainer _sc;
        /// <summary>
        /// Milliseconds between timer-driven updates. A positive value runs _updateTimer; zero or a
        /// negative value leaves updates to callers of AcceptUpdate.
        /// </summary>
        private int _updateInterval;
        /// <summary>
        /// Set when the sensor or the results queue reports new data, and cleared by
        /// InternalAcceptUpdate. The constructor sets it to true, so the first accept loads the
        /// current results.
        /// </summary>
        private bool _updatePending = false;
        private System.Windows.Forms.Timer _updateTimer;
        /// <summary>
        /// Set once from the sensor's "autofocus" system configuration. It gates every software
        /// focus feature, including the focus position queries.
        /// </summary>
        private readonly bool _softwareFocusSupported;
        private bool _canSaveJobsWhileOnline = false;
        private bool _customViewAvailable = false;
        private TelvarenFileLocation _jobFileLocation = null;
        /// <summary>
        /// Latest positive focus metric seen during live acquisition, together with the scale
        /// maximum derived from it. Both are NaN when acquisition is not live or the metric could
        /// not be read.
        /// </summary>
        private float _focusMetric = float.NaN;
        private float _focusMetricMax = float.NaN;
        private TelvarenTableConfiguration _customViewTableConfiguration = new TelvarenTableConfiguration();
        /// <summary>
        /// Last reported active job name. HandleActiveJobNameChange raises ActiveJobNameChanged
        /// only when the provider's current name differs from it.
        /// </summary>
        private string _activeJobName = string.Empty;
        /// <summary>
        /// Views created by CreateView. Each one removes itself through View_Disposed, and the
        /// first system view in the list receives the ISP dialogs.
        /// </summary>
        private readonly List<ITelvarenView> _views = new List<ITelvarenView>();
        private ITelvarenImageQualifyService _qualifyService;
        /// <summary>
        /// True while an image that passed the qualify service is being kept on screen. It is reset
        /// on job load, save or change and when the qualified image types change.
        /// </summary>
        private bool _preserveQualifiedImage;
        /// <summary>
        /// Focus position for DoSetFocus to send; -1 means that no set is pending.
        /// </summary>
        private int _setFocusTargetPosition = -1;
        private readonly TelvarenInSightEditCustomViewProvider _customViewProvider;
        private readonly TelvarenInSightTrainFontProvider _trainFontProvider;
        private readonly TelvarenInSightTracknTraceProvider _tntProvider;
        private TelvarenOcrAutoTuneScreen _autoTuneScreen;
        #endregion private member variables


        #region constructors
        /// <summary>
        /// Hooks into the sensor and results-queue events, loads the stored settings, reads user
        /// permissions, symbolic tags and focus support, and rebuilds the system information so it
        /// includes the MAC address. _inSight must be assigned before UpdateInterval is set,
        /// because the setter reads _inSight.State.
        /// </summary>
        internal TelvarenInSightSystem(SolmetorInSight inSight, ITelvarenSystemInformation info)
            : base(inSight.Sensor.HostName, inSight.Sensor.HostName, "In-Sight " + inSight.Sensor.ModelNumber + ", MAC:" + inSight.Sensor.MacAddress, info)
        {
            _customViewProvider = new TelvarenInSightEditCustomViewProvider(this);
            _trainFontProvider = new TelvarenInSightTrainFontProvider(this);
            _tntProvider = new TelvarenInSightTracknTraceProvider(inSight);

            // _inSight is still null here, so GetService skips the ISP client's service lookup and
            // answers this request from the base class.
            _qualifyService = (ITelvarenImageQualifyService)this.GetService(typeof(ITelvarenImageQualifyService));
            if (_qualifyService != null)
                _qualifyService.QualifiedImageTypesChanged += qualifyService_QualifiedImageTypesChanged;
            _ispEventNotifier = new TelvarenEventNotifier();
            _ispEventNotifier.Notify += IspEventNotifier_Notify;

            _inSight = inSight;

            #region register event handlers
            // The field starts at 0, so setting -1 runs the setter. No timer is created, and
            // ForceThrottling is switched on because the interval is negative.
            UpdateInterval = -1;
            _resultsQueue = (ITelvarenResultsQueueService)_inSight.GetInternalIsp().GetService(typeof(ITelvarenResultsQueueService));
            if (_resultsQueue != null)
            {
                _resultsQueue.FrozenChanged += resultsQueue_FrozenChanged;
                _resultsQueue.PausedChanged += resultsQueue_PausedChanged;
                _resultsQueue.ResultsIndexChanged += resultsQueue_ResultsIndexChanged;
            }
            InternalLoadSystemSettings();// seed _customViewTable with settings from the system
            _activeJobName = ActiveJobName;  // seed the field to not cause an event
            _inSight.LiveAcquisitionChanged += inSight_LiveAcquisitionChanged;
            _inSight.LoadCompleted += inSight_LoadCompleted;
            _inSight.SaveCompleted += inSight_SaveCompleted;
            _inSight.StateChanged += inSight_StateChanged;
            _inSight.GetInternalIsp().IspMessage += IspClient_IspMessage;
            #endregion register event handlers

            _spreadsheet = new TelvarenInSightSpreadsheet(this);
            this.Components.Add(_spreadsheet);
            _inSight.GetInternalIsp().UpdateReceived += InSight_UpdateReceived;

            #region get access permissions
            try
            {
                SolmetorSettings sensorSettings = _inSight.Sensor.GetSettings();
                // Looks up the current user by name. Any failure, such as a missing user entry, is
                // traced and leaves online/offline control disabled.
                _userOnlineOfflineEnabled = sensorSettings.NetworkSettings.UserList[_inSight.Username].OnlineOfflineEnabled;
            }
            catch (Exception e)
            {
                TelvarenTrace.TraceError("Error accessing user info: " + e.Message);
            }
            #endregion get access permissions


            // Loads the symbolic tag map now, so the tag services work before the first job load
            // event arrives.
            HandleSymbolicTags();

            // Marks an update as pending, so the first AcceptUpdate pulls the sensor's current
            // results even though no update notification has arrived yet.
            _updatePending = true;


			
            #region update system info
			
			// Copies every field of the existing system information and adds the sensor's MAC
			// address.
			TelvarenSystemInformation systemInfo = new TelvarenSystemInformation(this.SystemInformation.Address,
                                                                       this.SystemInformation.ConnectionSettings,
                                                                       this.SystemInformation.Model,
                                                                       this.SystemInformation.SerialNumber,
                                                                       this.SystemInformation.SoftwareVersion,
                                                                       this.SystemInformation.BrowseName,
                                                                       this.SystemInformation.DisplayName,
                                                                       this.SystemInformation.Description,
                                                                       this.SystemInformation.Comments,
                                                                       inSight.Sensor.MacAddress,
                                                                       this.SystemInformation.TypeInformation);
            this.SystemInformation = systemInfo;
            #endregion update system info

			
            #region set up software-only focus capability
            try
            {
                // Only the exact reply "1" enables software focus. Any other reply, or an
                // exception, leaves it false.
                _softwareFocusSupported = (_inSight.Sensor.GetSystemConfig("autofocus") == "1");
            }
            catch(Exception ex)
            {
                TelvarenTrace.TraceError("GetSystemConfig(autofocus): "+ex.Message);
            }
            #endregion set up software-only focus capability

            #region save jobs while online
            _canSaveJobsWhileOnline = _inSight.GetInternalIsp().CanSaveJobsWhileOnline;
            #endregion save jobs while online
        }
        #endregion constructors



        #region Dispose pattern
        /// <summary>
        /// Sets IsDisposing first, so Components_Removing no longer rejects removal of the
        /// spreadsheet. The sensor client is moved to a local variable and _inSight is cleared
        /// before unsubscribing, so properties and handlers that check _inSight see null from then
        /// on.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.IsDisposing = true;
            if (disposing)
            {
                if (_updateTimer != null)
                {
                    _updateTimer.Dispose();
                    _updateTimer = null;
                }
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
                    SolmetorInSight insight = _inSight;
                    _inSight = null;

                    insight.GetInternalIsp().IspMessage -= IspClient_IspMessage;
                    insight.GetInternalIsp().UpdateReceived -= InSight_UpdateReceived;

                    insight.LiveAcquisitionChanged -= inSight_LiveAcquisitionChanged;
                    insight.StateChanged -= inSight_StateChanged;
                    
                    insight.Dispose();
                }

                if (_qualifyService != null)
                {
                    _qualifyService.QualifiedImageTypesChanged -= qualifyService_QualifiedImageTypesChanged;
                    _qualifyService = null;
                }

                if (_jobProvider != null)
                {
                    _jobProvider.Dispose();
                    _jobProvider = null;
                }

            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Copies and clears the list before disposing the views, because each view's Disposed
        /// handler would otherwise remove it from _views while the loop runs. The handler is also
        /// detached before each Dispose call.
        /// </summary>
        private void DisposeViews()
        {
            ITelvarenView[] views = _views.ToArray();
            _views.Clear();
            foreach (ITelvarenView view in views)
            {
                view.Disposed -= View_Disposed;
                view.Dispose();
            }
        }
        #endregion Dispose pattern 


        #region component management
        /// <summary>
        /// Answers service requests in a fixed order. The special-cased types return this object, a
        /// helper object or null, depending on access level, connection and emulator status. Any
        /// other type is asked of the sensor's ISP client first and then of the base class.
        /// </summary>
        public override object GetService(Type serviceType)
        {
            ThrowIfDisposed();
            if (serviceType == typeof(ITelvarenResultsQueueService))
            {
                // If we have a results queue, make sure that sensor-side results queue service is available;
                // otherwise return null.
                if (_resultsQueue != null)
                {
                    // Queries the sensor on every call, so switching the queue mode to Off on the
                    // sensor hides the service without re-creating it.
                    SolmetorResultsQueueMode queueMode =
                            _inSight.GetInternalIsp().ResultsQueue.GetStatus().Settings.Mode;
                    if (queueMode == SolmetorResultsQueueMode.Off)
                    {
                        return null;
                    }
                    else
                    {
                        return _resultsQueue;
                    }
                }
                else
                {
                    return null;
                }
            }
            if (serviceType == typeof(SolmetorInSight))
            {
                return _inSight;
            }
            if (serviceType == typeof(ITelvarenOnlineOfflineService))
            {
                // Offline control is allowed with Full access, or with Protected access when the
                // user's OnlineOfflineEnabled setting is on. Any other access level returns null.
                bool offlineAllowed = (_inSight.Access == SolmetorInSightSecurityAccess.Full ||
                                        (_inSight.Access == SolmetorInSightSecurityAccess.Protected && _userOnlineOfflineEnabled));

                if (offlineAllowed)
                    return this;
                else
                    return null;
            }
            else if (serviceType == typeof(ITelvarenLiveAcquisitionService) ||
                     serviceType == typeof(ITelvarenSoftwareTriggerService))
            {
                // Requires Full or Protected access and a real sensor. Emulators get neither the
                // live acquisition service nor the trigger service.
                if (!FullOrProtectedAccess)
                    return null;
                else if (this.SystemInformation.TypeInformation.IsEmulator)
                    return null;
                else
                    return this;
            }
            else if (serviceType == typeof(ITelvarenComponentConfigurationService))
            {
                return CreateConfigurationService();
            }
            else if (serviceType == typeof(ITelvarenSystemEventNotificationService))
            {
                // The alert notifier is offered only when autosave has result types set. Otherwise
                // this branch does not return, and the request falls through to base.GetService.
                ITelvarenResultsQueueAutoSaveService autoSaveService = GetService(typeof(ITelvarenResultsQueueAutoSaveService)) as ITelvarenResultsQueueAutoSaveService;
                if (autoSaveService != null && autoSaveService.ResultTypesToAutoSave != 0)
                {
                    if (_alertEvents == null)
                    {
                        _alertEvents = new TelvarenSystemEventNotificationService(MySynchronizationContext.Current);
                    }
                    return _alertEvents;
                }
            }
            else if (serviceType == typeof(ITelvarenScreenContainerProvider))
            {
                return this;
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
                // All four job-related services are answered by the current job provider, which is
                // created on demand.
                return JobProvider;
            }
            else if (serviceType == typeof(ITelvarenFocusService))
            {
                if (!FullOrProtectedAccess)
                    return null;
                else
                    return this;
            }
            else
            {
                if (_inSight != null)
                {
                    object obj = _inSight.GetInternalIsp().GetService(serviceType);
                    if (obj != null)
                        return obj;
                }
            }

            return base.GetService(serviceType);
        }

        /// <summary>
        /// For WaferId sensors, loads the editor type by reflection and constructs it with this
        /// system. Other sensors use the base service while connected and get null when not
        /// connected.
        /// </summary>
        private ITelvarenComponentConfigurationService CreateConfigurationService()
        {
            if (_inSight == null)
                return null;

            string assemblyToLoad = null, typeNameToCreate = null;
            if (_inSight.Sensor.SystemSubtype == SystemSubtypes.WaferId)
            {
                assemblyToLoad = "Cognex.Telvaren.WaferID";
                typeNameToCreate = "Cognex.Telvaren.WaferID.TelvarenWaferIDEditor";
            }
            else
            {
                if (_inSight.State != SolmetorInSightState.NotConnected)
                {
                    return (ITelvarenComponentConfigurationService)base.GetService(typeof(ITelvarenComponentConfigurationService));
                }
                else
                {
                    return null;
                }
            }

            try
            {
                Assembly assembly = Assembly.Load(assemblyToLoad);
                Type type = assembly.GetType(typeNameToCreate);
                // The editor type must have a constructor taking a single ITelvarenSystem; any load
                // or lookup failure is traced and yields null.
                ConstructorInfo constr = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance,
                                                             null,
                                                             new Type[] { typeof(ITelvarenSystem) },
                                                             null);
                return (ITelvarenComponentConfigurationService)constr.Invoke(new object[] { this });
            }
            catch (Exception e)
            {
                TelvarenTrace.TraceError("Unable to create " + typeNameToCreate + " from assembly " + assemblyToLoad + "\r\n" + e.Message);
            }

            return null;
        }

        /// <summary>
        /// True only while the sensor client exists and its access is Full or Protected. Live
        /// acquisition, trigger and focus services depend on it.
        /// </summary>
        private bool FullOrProtectedAccess
        {
            get
            {
                return (_inSight != null && (_inSight.Access == SolmetorInSightSecurityAccess.Full || _inSight.Access == SolmetorInSightSecurityAccess.Protected));
            }
        }

        /// <summary>
        /// Any state change can change online, live, trigger and job-change availability, so all of
        /// those events are raised. A NotConnected state then disposes this system, after the
        /// listeners have been told.
        /// </summary>
        private void inSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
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

            if (e.State == SolmetorInSightState.NotConnected)
            {
                Dispose();
            }
        }

        internal TelvarenInSightSpreadsheet Spreadsheet { get { return _spreadsheet; } }
        internal SolmetorInSight SolmetorInSight { get { return _inSight; } }

        /// <summary>
        /// Blocks removal of the primary spreadsheet from Components except during disposal. Other
        /// components go through the base handling.
        /// </summary>
        protected override void Components_Removing(object sender, TelvarenComponentListEventArgs e)
        {
            if (!IsDisposing && e.Item == _spreadsheet)
                throw new InvalidOperationException("This component cannot be removed.");
            base.Components_Removing(sender, e);
        }
        #endregion component management


        #region internal methods and members
        internal string WizardTitle { get { return _wizardTitle; } set { _wizardTitle = value; } }
        internal SolmetorCellLocation WizardLocation { get; set; }

        /// <summary>
        /// The setter compares references, so assigning a different object raises
        /// AvailableViewsChanged even when its contents match.
        /// </summary>
        public TelvarenTableConfiguration CustomViewTableConfiguration
        {
            get
            {
                return _customViewTableConfiguration;
            }
            set
            {
                if (_customViewTableConfiguration != value)
                {
                    _customViewTableConfiguration = value;
                    OnAvailableViewsChanged();
                }
            }
        }


        /// <summary>
        /// Setting this does not rebuild the job provider. CurrentJobStorageLocation and
        /// InternalEditConfiguration call CreateJobProvider afterwards.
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
        #endregion internal methods and members


        /// <summary>
        /// Exposes the static settings shared by all instances, so assigning it affects every
        /// system in the process.
        /// </summary>
        public TelvarenInSightAllSystemsSettings AllSystemsSettings { get { return __inSightAllSystemsSettings; } set { __inSightAllSystemsSettings = value; } }

        #region ITelvarenSystem system properties
        /// <summary>
        /// Live acquisition overrides all other states. Otherwise the state is Online when the
        /// sensor is online; when offline it is HardOffline if SoftOnline is still true and
        /// SoftOffline if not. A frozen results queue adds Paused or Running, plus Saving while
        /// saving. Example: offline, SoftOnline false, queue frozen and paused gives SoftOffline |
        /// Paused.
        /// </summary>
        public override TelvarenSystemState SystemState
        {
            get
            {
                if (IsDisposed) return TelvarenSystemState.Unknown;
                
                if (LiveAcquisition == TelvarenCondition.True) return TelvarenSystemState.LiveAcquisitionMask; 

                TelvarenSystemState state = TelvarenSystemState.Unknown;
                switch (IsOnline)
                {
                    case TelvarenCondition.True: state = TelvarenSystemState.Online; break;
                    case TelvarenCondition.False: state = SoftOnline == TelvarenCondition.True ? TelvarenSystemState.HardOffline : TelvarenSystemState.SoftOffline; break;
                }
                if (_resultsQueue != null && _resultsQueue.IsFrozen)
                {
                    state |= (_resultsQueue.IsPaused ? TelvarenSystemState.Paused : TelvarenSystemState.Running);
                    if (_resultsQueue.IsSaving)
                    {
                        state |= TelvarenSystemState.Saving;
                    }
                }
                return state;
            }
        }

        /// <summary>
        /// Has no event field of its own: each handler is forwarded to the online, live,
        /// available-view and results-queue events. The queue events are joined only if the queue
        /// exists when the handler is added.
        /// </summary>
        public override event EventHandler SystemStateChanged 
        {
            add
            {
                this.IsOnlineChanged += value;
                this.LiveAcquisitionChanged += value;
                this.AvailableViewsChanged += value;
                if (_resultsQueue != null)
                {
                    _resultsQueue.FrozenChanged += value;
                    _resultsQueue.PausedChanged += value;
                    _resultsQueue.SavingChanged += value;
                }
            }
            remove
            {
                this.IsOnlineChanged -= value;
                this.LiveAcquisitionChanged -= value;
                this.AvailableViewsChanged -= value;
                if (_resultsQueue != null)
                {
                    _resultsQueue.FrozenChanged -= value;
                    _resultsQueue.PausedChanged -= value;
                    _resultsQueue.SavingChanged -= value;
                }
            }
        }
        #endregion ITelvarenSystem system properties

        #region ITelvarenResult Region

        #region ITelvarenResult Properties
        /// <summary>
        /// The spreadsheet itself serves as the tool result.
        /// </summary>
        public ITelvarenToolResult Result { get { ThrowIfDisposed(); return _spreadsheet; } }
        #endregion ITelvarenResult Properties
        #region ITelvarenResult Events
        public event EventHandler ResultChanged;
        #endregion ITelvarenResult Events
        #endregion ITelvarenResult Region

        #region ITelvarenUpdateControl Region
        #region ITelvarenUpdateControl Interface Properties
        /// <summary>
        /// Positive values below 50 are raised to 50 ms; for example, 20 becomes 50. A positive
        /// value starts or retunes the timer, and zero or a negative value stops it.
        /// ForceThrottling is on only for negative values, so 0 means manual updates without
        /// throttling. Errors while setting throttling are ignored.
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
                            _updateTimer = new System.Windows.Forms.Timer();
                            _updateTimer.Tick += new System.EventHandler(this.UpdateTimer_Tick);
                        }
                        _updateTimer.Interval = _updateInterval;
                        _updateTimer.Enabled = true;
                    }
                    else if (_updateTimer != null)
                    {
                        _updateTimer.Enabled = false;
                    }
                    if (_inSight.State != SolmetorInSightState.NotConnected)
                    {
                        try
                        {
                            _inSight.GetInternalIsp().ForceThrottling = _updateInterval < 0;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Accepts updates only while connected. Exceptions are logged as critical and not
        /// rethrown, so the timer keeps running.
        /// </summary>
        private void UpdateTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (this.Connected)
                    InternalAcceptUpdate();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("UpdateTimer_Tick", ex);
            }
        }

        #endregion ITelvarenUpdateControl Interface Properties

        #region ITelvarenUpdateControl Events
        public event EventHandler UpdateReceived;

        /// <summary>
        /// Times itself with a performance counter, marks an update as pending and notifies
        /// listeners. The data itself is fetched later by InternalAcceptUpdate.
        /// </summary>
        private void OnUpdateReceived()
        {
            using ((IDisposable)TelvarenInSightPerformanceCounters.ResultsChanged.Timing())
            {
                _updatePending = true;
                if (UpdateReceived != null)
                    UpdateReceived(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Re-raises UpdateReceived when nothing is pending but results already exist. Listeners
        /// such as a newly created view are then prompted to refresh even though no new data has
        /// arrived.
        /// </summary>
        private void ForceUpdateReceived()
        {
            if (!_updatePending && _resultSet != null && UpdateReceived != null)
                UpdateReceived(this, EventArgs.Empty);
        }

        private void InSight_UpdateReceived(object sender, System.EventArgs e)
        {
            bool trace = TelvarenTrace.Switch.TraceVerbose;
            if (trace)
                TelvarenTrace.TraceWithTimestamp(">TelvarenInSightSystem.UpdateReceived {0}", DisplayName);
            OnUpdateReceived();
            if (trace)
                TelvarenTrace.TraceWithTimestamp("<TelvarenInSightSystem.UpdateReceived {0}", DisplayName);
        }

        /// <summary>
        /// Moving to another queue slot changes the result to show, so it is treated like new data.
        /// </summary>
        private void resultsQueue_ResultsIndexChanged(Object sender, EventArgs e)
        {
            OnUpdateReceived();
        }

        /// <summary>
        /// Freezing or unfreezing the queue while the sensor is offline can change whether font
        /// training is available, so that provider is notified before the update is flagged.
        /// </summary>
        private void resultsQueue_FrozenChanged(object sender, EventArgs e)
        {
            if (_inSight.State == SolmetorInSightState.Offline)
                _trainFontProvider.FireShowScreenEnabledChanged();

            OnUpdateReceived();
        }

        private void resultsQueue_PausedChanged(object sender, EventArgs e)
        {
            OnUpdateReceived();
        }
        #endregion ITelvarenUpdateControl Events

        #region ITelvarenUpdateControl Methods
        public event EventHandler Updating;
        public event EventHandler Updated;

        public bool UpdatePending
        {
            get
            {
                return _updatePending;
            }
        }

        /// <summary>
        /// In timer mode the timer does the work, and this call only reports whether an update is
        /// pending. Otherwise the update is accepted right away.
        /// </summary>
        public bool AcceptUpdate()
        {
            ThrowIfDisposed();
            if (_updateInterval > 0)
                return _updatePending;
            else
                return InternalAcceptUpdate();
        }

        /// <summary>
        /// Acknowledges the sensor's update. Then, if an update was pending, it picks a result set,
        /// updates the focus metrics, the last-reject copy and image qualification, loads the
        /// spreadsheet and refreshes the views. It returns false when nothing was pending, when the
        /// chosen set is the one already shown, or when a qualified image is being preserved;
        /// otherwise it returns true.
        /// </summary>
        private bool InternalAcceptUpdate()
        {
            bool trace = TelvarenTrace.Switch.TraceVerbose;
			try
			{
                if (trace)
                    TelvarenTrace.TraceWithTimestamp(">TelvarenInSightSystem.AcceptUpdate {0}", DisplayName);

                try
                {
                    if (trace) TelvarenTrace.TraceWithTimestamp("SolmetorIspClient.AcceptUpdate()");
                    // The acknowledgement is sent whether or not an update is pending. Errors are
                    // only traced, and processing continues.
                    SolmetorInSightResultsQueue internalResultsQueue = _resultsQueue as SolmetorInSightResultsQueue;
                    if (internalResultsQueue != null)
                        internalResultsQueue.AcceptUpdateIssued();
                    _inSight.GetInternalIsp().AcceptUpdate();
                }
                catch (Exception ex)
                {
                    TelvarenTrace.TraceError("AcceptUpdate: " + ex.Message);
                }

                // _updatePending is cleared before any of the early returns below, so a skipped
                // update is not retried until the next notification.
                if (!_updatePending)
                    return false;
                _updatePending = false;

                bool specifiedSlotResult = false;
                bool specifiedLast = false;
                SolmetorResultSet results;

                // With a frozen queue and no live acquisition, the result of the selected queue
                // slot is shown; in every other case, the sensor's current results are shown.
                if (_resultsQueue != null
                    && _resultsQueue.IsFrozen
                    && !_inSight.LiveAcquisition)
                {
                    results = _inSight.GetInternalIsp().ResultsQueue.SlotResult;
                    if (results == null)
                    {
                        // Use the current live results so the graphic cells will be editable.
                        results = _inSight.Results;
                    }
                    else
                    {
                        specifiedSlotResult = true;

                        try
                        {
                            SolmetorResultsQueueShortStatus shortStatus =
                                    _inSight.GetInternalIsp().ResultsQueue.GetShortStatus();
                            // Marks the slot as the newest one: with 5 used slots, index 4 is the
                            // last. If reading the status fails, the slot is treated as not the
                            // last.
                            if (_resultsQueue.ResultsIndex == shortStatus.NumUsedSlots - 1)
                            {
                                specifiedLast = true;
                            }
                        }
                        catch
                        {
                            specifiedLast = false;
                        }
                    }
                }
                else
                {
                    results = _inSight.Results;
                }
                    
                // Same result object as last time, so there is nothing new to show.
                if ((results == _resultSet))
                    return false;

                // qualify images
                try
                {
                    if (_inSight.LiveAcquisition)
                    {
                        float focusMetric = _inSight.GetInternalIsp().FocusMetric;
                        // Only positive, changed metrics update the scale. A first value of 10
                        // sets the max to 20. If the max is 100 and the metric drops to 10, then
                        // 100 > 50, so the max resets to 50. With a max of 20, a metric of 12
                        // gives min(60, max(20, 15)) = 20, and a metric of 30 gives min(150,
                        // max(20, 37.5)) = 37.5.
                        if (focusMetric > 0 && _focusMetric != focusMetric)
                        {
                            _focusMetric = focusMetric;
                            if (float.IsNaN(_focusMetricMax))
                            {
                                _focusMetricMax = 2.0F * focusMetric;
                            }
                            else if (_focusMetricMax > (5.0F * focusMetric))
                            {
                                // Reset the maximum to a lower value that can be adjusted (in case
                                // there is one or more spurious/one-time high values).
                                _focusMetricMax = 5.0F * focusMetric;
                            }
                            else
                            {
                                // Raise the maximum value in case spikes are massively above lingering focus metrics.
                                // Lower the maximum to be closer to the metric if that is also higher than expected.
                                _focusMetricMax = Math.Min(5.0F * focusMetric, Math.Max(_focusMetricMax, 5.0F * focusMetric / 4.0F));
                            }
                            OnFocusMetricChanged();
                        }
                    }
                }
                catch
                {
                    // Any error while reading the metric clears both values and tells listeners,
                    // so no stale focus reading is shown.
                    _focusMetric = float.NaN;
                    _focusMetricMax = float.NaN;
                    OnFocusMetricChanged();
                }

                // Store off the last reject image be it live or snapshot.
                try
                {
                    // Keeps only error-level results. From a frozen queue, only the newest slot is
                    // kept, so browsing older slots does not overwrite the last reject.
                    if (_lastRejectSpreadsheet != null && results.StatusLevel == SolmetorStatusLevel.Error)
                    {
                        if (!specifiedSlotResult || specifiedLast)
                        {
                            lock (this)
                                _lastRejectSpreadsheet.Update(this, results);
                        }
                    }
                }
                catch
                {
                }

                // qualify jobs
                if (NeedToQualify)
                {
                    // When qualification applies, a qualifying result starts preserving. A result
                    // that does not qualify is dropped (return false) while the result already
                    // shown still qualifies, so the qualified image stays on screen. Without
                    // qualification, preservation is switched off.
                    if (_qualifyService.QualifyImage(results.StatusLevel))
                    {
                        _preserveQualifiedImage = true;
                    }
                    else if (_preserveQualifiedImage && _resultSet != null && _qualifyService.QualifyImage(_resultSet.StatusLevel))
                    {
                        return false;
                    }
                }
                else
                {
                    _preserveQualifiedImage = false;
                }

                if (Updating != null)
                    Updating(this, EventArgs.Empty);

                try
                {
                    // A full update, which re-initializes every view, happens for the first
                    // result, a null result, or job info that differs from the previous set's job
                    // info.
                    bool fulllUpdate = (results == null) ||
                                       (_resultSet == null) ||
                                       (results.JobInfo != null && results.JobInfo.IsChangedFrom(_resultSet.JobInfo));
                    _resultSet = results;


                    if (specifiedSlotResult)
                        _spreadsheet.Update(null, results);
                    else
                        _spreadsheet.Update(this, results);

                    // Custom view availability follows whether the spreadsheet's custom view range
                    // is non-empty. A change drops the view cache and raises
                    // AvailableViewsChanged.
                    TelvarenTableRange range = _spreadsheet.GetCustomViewRange();
                    bool isAvail = !range.IsEmpty;
                    if (isAvail != _customViewAvailable)
                    {
                        _customViewAvailable = isAvail;
                        _availableViews = null;
                        OnAvailableViewsChanged();
                    }

                    if (fulllUpdate)
                    {
                        // The foreach cast holds because CreateView is the only method that adds
                        // to _views, and it adds only TelvarenInSightSystemView objects.
                        foreach (TelvarenInSightSystemView view in _views)
                        {
                            view.InitializeViews();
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

        /// <summary>
        /// Only in timer mode does this pull data immediately; in manual mode, callers use
        /// AcceptUpdate instead.
        /// </summary>
        public void RequestUpdate()
        {
            ThrowIfDisposed();
            if (_updateInterval > 0)
                InternalAcceptUpdate();
        }
        #endregion ITelvarenUpdateControl Methods
        #endregion ITelvarenUpdateControl Region

        #region ITelvarenSoftwareTriggerService Region
        #region ITelvarenSoftwareTriggerService Interface Methods
        /// <summary>
        /// Requests one manual acquisition through the ISP client. TriggerEnabled reports this as
        /// usable only while live acquisition is off.
        /// </summary>
        public void Trigger()
        {
            ThrowIfDisposed();
            _inSight.GetInternalIsp().ManualAcquire(false);
        }
        #endregion ITelvarenSoftwareTriggerService Interface Methods

        #region ITelvarenSoftwareTriggerService Events and Interface Properties
        public bool TriggerEnabled
        {
            get
            {
                return LiveAcquisition == TelvarenCondition.False;
            }
        }

        public event EventHandler TriggerEnabledChanged;
        #endregion ITelvarenSoftwareTriggerService Events and Interface Properties
        #endregion ITelvarenSoftwareTriggerService Region

        #region ITelvarenOnlineOfflineService Region
        #region ITelvarenOnlineOfflineService Interface Properties
        /// <summary>
        /// Only the Online state counts as online. Offline, NotConnected or a released client all
        /// report False.
        /// </summary>
        public TelvarenCondition IsOnline
        {
            get
            {
                return (_inSight == null || _inSight.State != SolmetorInSightState.Online) ? TelvarenCondition.False : TelvarenCondition.True;
            }
        }

        public event EventHandler IsOnlineChanged;

        /// <summary>
        /// The getter reports False once the client has been released. The setter accepts only True
        /// or False, and any other condition value throws ArgumentException.
        /// </summary>
        public TelvarenCondition SoftOnline
        {
            get
            {
                return TelvarenConvert.ToTelvarenCondition(_inSight != null && _inSight.SoftOnline);
            }
            set
            {
                ThrowIfDisposed();
                if (value != TelvarenCondition.True && value != TelvarenCondition.False)
                    throw new ArgumentException();

                _inSight.SoftOnline = TelvarenConvert.ToBoolean(value);
            }
        }

        /// <summary>
        /// True when either the discrete or the native online input holds the sensor offline,
        /// regardless of the soft online setting.
        /// </summary>
        public TelvarenCondition ForcedOffline
        {
            get
            {
                return TelvarenConvert.ToTelvarenCondition(_inSight != null && (!_inSight.DiscreteOnline || !_inSight.NativeOnline));
            }
        }

        public event EventHandler SoftOnlineChanged;

        /// <summary>
        /// Soft online can be toggled only while live acquisition is off;
        /// inSight_LiveAcquisitionChanged raises the matching change event.
        /// </summary>
        public bool SoftOnlineEnabled
        {
            get
            {
                return LiveAcquisition == TelvarenCondition.False;
            }
        }

        public event EventHandler SoftOnlineEnabledChanged;

        /// <summary>
        /// Qualification applies only to triggered, non-live results that do not come from a frozen
        /// results queue, and only when a qualify service exists.
        /// </summary>
        private bool NeedToQualify { get { return _inSight != null && !_inSight.LiveAcquisition && (_resultsQueue == null || !_resultsQueue.IsFrozen) && _qualifyService != null; } }
        #endregion ITelvarenOnlineOfflineService Interface Properties
        #endregion ITelvarenOnlineOfflineService Region

        #region ITelvarenLiveAcquisitionService Region
        #region ITelvarenLiveAcquisitionService Interface Properties
        /// <summary>
        /// Live acquisition can be switched only when LiveAcquisitionEnabled is true, which means
        /// the sensor is in the Offline state; otherwise the setter throws
        /// InvalidOperationException. Values other than True or False throw ArgumentException.
        /// </summary>
        public TelvarenCondition LiveAcquisition
        {
            get
            {
                return TelvarenConvert.ToTelvarenCondition(_inSight != null && _inSight.LiveAcquisition);
            }
            set
            {
                ThrowIfDisposed();
                if (value != TelvarenCondition.True && value != TelvarenCondition.False)
                    throw new ArgumentException();
                else if (!LiveAcquisitionEnabled)
                    throw new InvalidOperationException();
                else
                    _inSight.LiveAcquisition = TelvarenConvert.ToBoolean(value);
            }
        }

        public event EventHandler LiveAcquisitionChanged;

        /// <summary>
        /// Sensors at or above the version built here get an explicit SendLive call that matches
        /// the new live state. Leaving live acquisition also clears the focus metrics. Errors are
        /// logged, and the availability events are raised in every case.
        /// </summary>
        private void inSight_LiveAcquisitionChanged(object sender, EventArgs e)
        {
            try
            {
                bool isSensorJasperOrNewer = (_inSight != null && (_inSight.Sensor.Version.CompareTo(new SolmetorHostVersion(4, 3, 0, 1, 0)) >= 0));
                if (_inSight.LiveAcquisition)
                {
                    if (isSensorJasperOrNewer)
                    {
                        _inSight.GetInternalIsp().SendLive(true, true);
                    }
                }
                else
                {
                    if (isSensorJasperOrNewer)
                    {
                        _inSight.GetInternalIsp().SendLive(false, false);
                    }
                    _focusMetric = float.NaN;
                    _focusMetricMax = float.NaN;
                    OnFocusMetricChanged();
                }
                OnFocusEnabledChanged();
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

        /// <summary>
        /// True only in the Offline state, which is the same condition the LiveAcquisition setter
        /// checks.
        /// </summary>
        public bool LiveAcquisitionEnabled
        {
            get
            {
                return (_inSight != null && _inSight.State == SolmetorInSightState.Offline);
            }
        }

        public event EventHandler LiveAcquisitionEnabledChanged;

        /// <summary>
        /// True as long as Dispose has not released the sensor client.
        /// </summary>
        public bool LiveAcquisitionPossible
        {
            get
            {
                return (_inSight != null);
            }
        }

        public event EventHandler LiveAcquisitionPossibleChanged;
        #endregion ITelvarenLiveAcquisitionService Interface Properties
        #endregion ITelvarenLiveAcquisitionService Region

        #region ITelvarenChangeJobService Region
        private TelvarenInsightJobProviderBase _jobProvider;

        /// <summary>
        /// Disposes any previous provider, then picks one from location.Location: USB drive and
        /// storage location use the external provider, while sensor memory and any other value use
        /// the sensor provider. If construction throws, the exception is swallowed and _jobProvider
        /// stays null.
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
                    case TelvarenFileLocation.LocationType.UsbDrive:
                    case TelvarenFileLocation.LocationType.StorageLocation:
                        _jobProvider = new TelvarenInsightExternalJobProvider(JobLoadLocationConfiguration, this);
                        break;

                    default:
                    case TelvarenFileLocation.LocationType.InSightMemory:
                        _jobProvider = new TelvarenInsightSensorJobProvider(JobLoadLocationConfiguration, this);
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        #region ITelvarenChangeJobService Interface Methods
        public string[] GetJobNames()
        {
            ThrowIfDisposed();
            return JobProvider.GetJobNames();
        }

        /// <summary>
        /// Clears image preservation, so the first result of the new job is shown even if it does
        /// not qualify.
        /// </summary>
        public void ChangeJob(string jobName, bool startupJob)
        {
            ThrowIfDisposed();
            JobProvider.ChangeJob(jobName, startupJob);
            _preserveQualifiedImage = false;
        }

        /// <summary>
        /// When a job is created or loaded, views built for the old job are disposed, the active
        /// job name and symbolic tag map are refreshed, and qualified-image preservation ends.
        /// Other completions only trace.
        /// </summary>
        private void inSight_LoadCompleted(object sender, SolmetorLoadCompletedEventArgs e)
        {
            TelvarenTrace.TraceWithTimestamp(">TelvarenInSightSystem.inSight_LoadCompleted");
            if (e.JobCreated || e.JobLoaded)
            {
                DisposeViews();
                HandleActiveJobNameChange();
                HandleSymbolicTags();
                _preserveQualifiedImage = false;
            }
            else
            {
                TelvarenTrace.TraceWithTimestamp("<TelvarenInSightSystem.inSight_LoadCompleted");
            }
        }

        /// <summary>
        /// A save can rename the job, so ActiveJobNameChanged is raised without comparing names,
        /// and image preservation is reset.
        /// </summary>
        private void inSight_SaveCompleted(object sender, SolmetorSaveCompletedEventArgs e)
        {
            OnActiveJobNameChanged();
            _preserveQualifiedImage = false;
        }

        /// <summary>
        /// Checks the job name before the base handling runs, so the name event fires before the
        /// base reacts to the document change.
        /// </summary>
        protected override void InternalUIDocumentsChanged()
        {
            HandleActiveJobNameChange();
            base.InternalUIDocumentsChanged();
        }
        /// <summary>
        /// Raises ActiveJobNameChanged only when the provider's name differs from the last reported
        /// one, and records the new name first.
        /// </summary>
        private void HandleActiveJobNameChange()
        {
            string jobName = ActiveJobName;
            if (jobName != _activeJobName)
            {
                _activeJobName = jobName;
                OnActiveJobNameChanged();
            }
        }
        private void OnActiveJobNameChanged()
        {
            if (ActiveJobNameChanged != null)
                ActiveJobNameChanged(this, EventArgs.Empty);
        }
        #endregion ITelvarenChangeJobService Interface Methods

        #region ITelvarenChangeJobService Interface Properties
        /// <summary>
        /// Delegated to the job provider, which is created on first use.
        /// </summary>
        public bool ChangeJobEnabled
        {
            get { return JobProvider.ChangeJobEnabled; }
        }
        
        /// <summary>
        /// Raised when the ability to switch jobs is enabled or disabled.
        /// </summary>
        public event EventHandler ChangeJobEnabledChanged;

        public string ActiveJobName
        {
            get { return JobProvider.ActiveJobName; }
        }

        /// <summary>
        /// Raised when the active job name changes.
        /// </summary>
        /// <seealso cref="TelvarenVisionSystemBase.ActiveJobName">ActiveJobName property</seealso>
        public event EventHandler ActiveJobNameChanged;


        /// <summary>
        /// Gets/sets the current storage location for the specified job.
        /// </summary>
        public string CurrentJobStorageLocation
        {
            // Maps the location type to its localized name. Unknown types read as the sensor name.
            get
            {
                switch (this.JobLoadLocationConfiguration.Location)
                {
                    case TelvarenFileLocation.LocationType.InSightMemory: return Strings.Sensor;
                    case TelvarenFileLocation.LocationType.UsbDrive: return Strings.USB;
                    case TelvarenFileLocation.LocationType.StorageLocation: return Strings.StorageLocation;
                    default: return Strings.Sensor;
                }
            }
            // Strings that are not recognized leave the location unchanged, but the job provider
            // is rebuilt in every case.
            set
            {
                if (value == Strings.USB)
                    this.JobLoadLocationConfiguration.Location = TelvarenFileLocation.LocationType.UsbDrive;
                else if (value == Strings.Sensor)
                    this.JobLoadLocationConfiguration.Location = TelvarenFileLocation.LocationType.InSightMemory;
                else if (value == Strings.StorageLocation)
                    this.JobLoadLocationConfiguration.Location = TelvarenFileLocation.LocationType.StorageLocation;

                CreateJobProvider(JobLoadLocationConfiguration);
            }
        }

        /// <summary>
        /// Gets the list of available storage locations
        /// </summary>
        public string[] CurrentJobStorageLocations
        {
            get
            {
                return new string[] { Strings.Sensor, Strings.USB, Strings.StorageLocation };
            }
        }

        /// <summary>
        /// Gets the list of available storage location images
        /// </summary>
        public System.Drawing.Image[] CurrentJobStorageLocationIcons
        {
            // The icon order matches CurrentJobStorageLocations: sensor, USB, then storage
            // location.
            get
            {
                return new System.Drawing.Image[] { Resources.Sensors, Resources.RemovableMedia, Resources.NetworkStorage };
            }
        }

        #endregion ITelvarenChangeJobService Interface Properties
        #endregion ITelvarenChangeJobService Region

        #region ITelvarenViewService Region
        #region ITelvarenViewService Interface Properties
        /// <summary>
        /// Rebuilds the cache when the definition service returns a different array object or the
        /// cache has been cleared. Only non-null, visible documents are listed, and each is named
        /// by its document name.
        /// </summary>
        public override ITelvarenNamedItem[] AvailableViews
        {
            get
            {
                ThrowIfDisposed();
                ITelvarenUIDocumentService defService = ViewDefService;
                if (defService != null)
                {
                    ITelvarenUIDocument[] docsDef = defService.UIDocuments;
                    if (_viewDefinitions != docsDef)
                    {
                        _viewDefinitions = docsDef;
                        _availableViews = null;
                    }
                }

                if (_availableViews == null)
                {
                    List<ITelvarenNamedItem> availableViewsList = new List<ITelvarenNamedItem>();
                    foreach (ITelvarenUIDocument uiDoc in _viewDefinitions)
                    {
                        if (uiDoc != null && uiDoc.Visible)
                            availableViewsList.Add(new TelvarenNamedItem(uiDoc.Name, uiDoc.Name, null));
                    }
                    _availableViews = availableViewsList.ToArray();
                }

                return _availableViews;
            }
        }
        #endregion ITelvarenViewService Interface Properties

        #region ITelvarenViewService Interface Methods
        /// <summary>
        /// Returns null when the sensor is disconnected. The requested document is looked up by
        /// name. When it is absent, DefaultMultiSystem falls back to ImageWithGraphics,
        /// DefaultSingleSystem tries a preference list and then the first document, and ImageOnly
        /// builds a plain image view; any other unknown name gives null. A null name means
        /// DefaultSingleSystem.
        /// </summary>
        public override ITelvarenView CreateView(string browseName)
        {
            TelvarenTrace.TraceWithTimestamp(">TelvarenInSightSystem.CreateView({0})", browseName);
            if (_inSight == null || _inSight.State == SolmetorInSightState.NotConnected)
            {
                return null;
            }

            TelvarenTrace.TraceInformation("TelvarenInSightSystem.CreateView: " + browseName);
            if (browseName == null)
            {
                browseName = "DefaultSingleSystem";
            }

            this.ThrowIfDisposed();

            ITelvarenUIDocument[] uiDocs;
            SolmetorViewDefinitionProvider editViewDefService = ViewDefService as SolmetorViewDefinitionProvider;
            if (editViewDefService != null)
            {
                // Pass the TableConfiguration
                editViewDefService.CustomViewConfig = this._customViewTableConfiguration;
            }
            if (ViewDefService != null)
                uiDocs = ViewDefService.UIDocuments;
            else
                uiDocs = new ITelvarenUIDocument[] { };

            ITelvarenUIDocument uiDoc = TelvarenUIDocument.FindDocument(uiDocs, browseName);

            if (uiDoc == null)
            {
                switch (browseName)
                {
                case "DefaultMultiSystem":
                    uiDoc = TelvarenUIDocument.FindDocument(uiDocs, "ImageWithGraphics") ?? SolmetorViewDefinitionProvider.CreateImageView(true);
                    break;
                case "DefaultSingleSystem":
                    // Example: if only CustomView and ImageOnly exist, CustomView is chosen
                    // because it comes earlier in the preference list. With no documents at all, a
                    // new image view with graphics is built.
                    uiDoc = TelvarenUIDocument.FindDocument(uiDocs, "EasyViewWithImage", "CustomView", "ImageWithGraphics", "EasyViewWithoutImage", "ImageOnly") ??
                            (uiDocs.Length > 0 ? uiDocs[0] : SolmetorViewDefinitionProvider.CreateImageView(true));
                    break;
                case "ImageOnly":
                    uiDoc = SolmetorViewDefinitionProvider.CreateImageView(false);
                    break;
                }
            }

            if (uiDoc == null)
            {
                return null;
            }

            TelvarenInSightSystemView systemView = new TelvarenInSightSystemView(this, uiDoc);
            systemView.Disposed += View_Disposed;
            _views.Add(systemView);

            // Prompts listeners to refresh, so the new view is filled from the results already
            // loaded.
            ForceUpdateReceived();

            TelvarenTrace.TraceWithTimestamp("<TelvarenInSightSystem.CreateView");
            return systemView;
        }

        private void View_Disposed(object sender, EventArgs e)
        {
            _views.Remove((ITelvarenView)sender);
        }

        #endregion ITelvarenViewService Interface Methods
        #endregion ITelvarenViewService Region

        #region XML region
        public string JobText { get { return null; } }
        public string JobFileExtension { get { return ".job"; } }
        #endregion XML region

        #region IspMessage Dispatcher
        /// <summary>
        /// Claims each unhandled ISP message. Disconnect messages, messages after disposal and
        /// messages without a payload are consumed without any action. Authorize messages are
        /// handed back (Handled false) when no screen container has been set, so another subscriber
        /// can take them. All other messages go to the event notifier.
        /// </summary>
        void IspClient_IspMessage(object sender, IspMessageEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }
            e.Handled = true;

            if (e.Type == IspMsgType.Disconnect || _inSight == null || e.MessageBytes == null)
            {
                return;
            }

            if (e.Type == IspMsgType.Authorize && _sc == null)
            {
                e.Handled = false;
                return;
            }

            _ispEventNotifier.OnNotify(e, false);
        }

        void IspEventNotifier_Notify(object sender, EventArgs ea)
        {
            // We only are concerned with ISP messages that are handled by the first TelvarenInSightSysemView because
            // keeping the messages away from subsequent views causes problems when clients expect to control display
            // of ShowMessageBox(), wizards, edit dialogs, etc. on their own.

            TelvarenInSightSystemView primaryTelvarenInSightSystemView = null;

            // Picks the first entry in _views that is a system view. With no such view, the
            // message is dropped.
            foreach (ITelvarenView view in _views)
            {
                primaryTelvarenInSightSystemView = view as TelvarenInSightSystemView;
                if (primaryTelvarenInSightSystemView != null) break;
            }

            if (primaryTelvarenInSightSystemView == null) return;

            IspMessageEventArgs e = (IspMessageEventArgs)ea;

            // Setup stream to read ISP message
            MemoryStream stream = null;
            IspReader br = null;

            try
            {
                // Wraps the raw payload read-only for the reader, which decodes strings using the
                // sensor's language.
                stream = new MemoryStream(e.MessageBytes, 0, e.MessageBytes.Length, false, true);
                br = new IspReader(stream, _inSight.Language);

                // Dispatch received ISP message
                switch (e.Type)
                {
                    case IspMsgType.Authorize: HandleMessageBox(br, primaryTelvarenInSightSystemView); break;
                    case IspMsgType.DialogBackupData: HandleDialogBackupData(br); break;
                    case IspMsgType.DialogDataEx: HandleDialogDataEx(br); break;
                    case IspMsgType.DialogData: HandleDialogData(br, primaryTelvarenInSightSystemView); break;
                    case IspMsgType.WizardCellData: HandleWizardData(br, primaryTelvarenInSightSystemView); break;
                    case IspMsgType.LogonEx: HandleAuthorizeData(br, primaryTelvarenInSightSystemView); break;
                    case IspMsgType.OcrMaxAutoTuneResponse: HandleOcrMaxAutoTuneResponse(br, primaryTelvarenInSightSystemView); break;
                }
            }
            catch (Exception ex)
            {
                // Parse errors end up here and are only traced. This includes the invalid-dialog
                // exception thrown by HandleDialogData.
                TelvarenTrace.TraceError("Exception handling ISP message " + e.Type.ToString() + "\r\n" + ex.ToString());
            }
            // Suppress message regardless of exceptions
        }

        /// <summary>
        /// A decoded message box replaces the current one and is shown. A null decode while a box
        /// is showing closes it with SingleDisplayProgress, which the OpenMessageBox callback
        /// ignores, so no reply is sent to the sensor.
        /// </summary>
        private void HandleMessageBox(IspReader br, TelvarenInSightSystemView view)
        {
            TelvarenInSightMessageBox mbox = TelvarenInSightMessageBox.ReadBinary(_inSight, br);

            if (mbox != null)
            {
                mInSightMessageBox = mbox;
                OpenMessageBox(mbox, view);
            }
            else if (mInSightMessageBox != null)
            {
                if (_messageBox != null && !_messageBox.IsDisposed)
                {
                    _messageBox.Close(TelvarenDialogResult.SingleDisplayProgress);
                }

                mInSightMessageBox = null;
            }
        }

        /// <summary>
        /// Message box request currently shown; OpenMessageBox reads its buttons, title and text.
        /// </summary>
        TelvarenInSightMessageBox mInSightMessageBox;

        /// <summary>
        /// Maps the user's answer to a message box flag: Cancel, Yes and No map to their own flags,
        /// and any other result maps to Ok. The flag is then sent to the sensor, and send failures
        /// are logged.
        /// </summary>
        private void OpenMessageBox(TelvarenInSightMessageBox mbox, TelvarenInSightSystemView view)
        {
            _messageBox = view.ShowMessageBox(_sc, mInSightMessageBox.Buttons, mInSightMessageBox.Title, mInSightMessageBox.Message, true,  delegate(TelvarenDialogResult result)
            {
                if (result == TelvarenDialogResult.SingleDisplayProgress)
                {
                    return;
                }

                MessageBoxFlags flag = MessageBoxFlags.Ok;
                if (result == TelvarenDialogResult.Cancel)
                {
                    flag = MessageBoxFlags.Cancel;
                }
                else if (result == TelvarenDialogResult.Yes)
                {
                    flag = MessageBoxFlags.Yes;
                }
                else if (result == TelvarenDialogResult.No)
                {
                    flag = MessageBoxFlags.No;
                }

                try
                {
                    _inSight.GetInternalIsp().SendMessageBoxSelect(flag);
                }
                catch (Exception ex)
                {
                    TelvarenTrace.LogCriticalException("SendMessageBoxSelect", ex);
                }
            });
        }

        /// <summary>
        /// Keeps everything after the 2-byte length field: the stream length minus the 2 bytes just
        /// read. For example, a 50-byte payload yields a 48-byte backup.
        /// </summary>
        private void HandleDialogBackupData(IspReader br)
        {
            TelvarenTrace.TraceInformation("TelvarenInSightSystem.HandleDialogBackupData");
            // Ignore length.
            br.ReadUInt16();

            int dataLength = (int)br.BaseStream.Length - 2;

            _dialogBackupData = new byte[dataLength];

            br.Read(_dialogBackupData, 0, dataLength);
        }

        /// <summary>
        /// This message must arrive before DialogData, because HandleDialogData and every later
        /// dialog event use the location stored here.
        /// </summary>
        private void HandleDialogDataEx(IspReader br)
        {
            TelvarenTrace.TraceInformation("TelvarenInSightSystem.HandleDialogDataEx");
            br.ReadUInt16();    // ignore packet length

            _dialogCellLocation = new SolmetorCellLocation(br);
        }

        /// <summary>
        /// Reads the flags, size, language index and label. A negative index marks a hardware
        /// dialog, so processing stops after the read. A scripted dialog must match an entry in
        /// _wizardData by cell location, or a communication exception is thrown. An Activate event
        /// with value 1 is sent, and DialogClosed later sends value 0.
        /// </summary>
        private void HandleDialogData(IspReader br, TelvarenInSightSystemView view)
        {
            TelvarenTrace.TraceInformation("TelvarenInSightSystem.HandleDialogData");

            _dialogFlags = (IspFlag)br.ReadUInt16();

            SolmetorCellRange range = new SolmetorCellRange();
            range.Rows = (int)br.ReadInt16();
            range.Columns = (int)br.ReadInt16();

            int languageIndex = br.ReadInt32();
            range.Location = _inSight.Sensor.ProcessorConstants.DialogLocationFromIndex(languageIndex);

            string labelText = br.ReadLabel();

            if (languageIndex < 0)
            {
                // Don't process hardware dialogs
                return;
            }

            TelvarenInSightSystemView.ViewSeqWizardData wizData = null;
            if ((_dialogFlags & IspFlag.Scripted) != 0)
            {
                _actionIndex = -1;
                for (int j = 0; j < _wizardData.Length; j++)
                {
                    if (_wizardData[j].Location == _dialogCellLocation)
                    {
                        _actionIndex = j;
                        break;
                    }
                }
                if (_actionIndex == -1)
                {
                    throw new TelvarenCommunicationException("Invalid In-Sight dialog data received");
                }
                wizData = new TelvarenInSightSystemView.ViewSeqWizardData() { DialogData = _wizardData, CurrentDialogIndex = _actionIndex };
            }

            // Check to see if the user has already responded to the dialog from another UI . . .
            _inSight.GetInternalIsp().SendDialogEvent(_dialogCellLocation, (int)IspFlag.Activate, "", 1, false);
            _lastDialogRequestTickCount = Environment.TickCount;

            view.ShowUserDialog(_dialogCellLocation,
								TelvarenInSightConvert.ToTelvarenTableRange(range),
                                 _dialogFlags,
								 labelText,
                                _wizardTitle,
                                 wizData,
                                 delegate(TelvarenDialogResult result)
                                 {
                                     DialogClosed(result, view);
                                 }
            );
        }

        /// <summary>
        /// First tells the sensor the dialog is no longer active, if it is still connected. Then it
        /// acts on the result: Ok and Finish close the wizard as Ok; Cancel restores the backed-up
        /// cells and aborts; SelectQuestion and SelectBack move through the wizard unless
        /// rate-limited; WizardCellSelect sends a wizard event for WizardLocation.
        /// </summary>
        private void DialogClosed(TelvarenDialogResult result, TelvarenInSightSystemView view)
        {
            try
            { 
                if (_inSight.State != SolmetorInSightState.NotConnected)
                {
                    _inSight.GetInternalIsp().SendDialogEvent(_dialogCellLocation, (int)IspFlag.Activate, "", 0, false);
                }
            }
            catch (Exception ex)
            {
                TelvarenTrace.LogCriticalException("DialogClosed", ex);
            }

            switch (result)
            {
                case TelvarenDialogResult.Ok:
                case TelvarenDialogResult.Finish:
                    _wizardTitle = null;
                    view.CloseWizard(TelvarenDialogResult.Ok);
                    _dialogBackupData = null;
                    break;
                case TelvarenDialogResult.Cancel:
                    _wizardTitle = null;
                    // The restore is skipped after disposal or when no backup message was
                    // received.
                    if (_dialogBackupData != null && !this.IsDisposed)
                    {
                        try
                        {
                            _inSight.GetInternalIsp().SendRestoreDlgCells(_dialogBackupData);
                        }
                        catch (Exception er)
                        {
                            TelvarenTrace.TraceError("Exception while restoring dialog backup data\n" + er.ToString());
                        }
                    }
                    view.CloseWizard(TelvarenDialogResult.Abort);
                    _dialogBackupData = null;
                    break;
                case TelvarenDialogResult.SelectQuestion:
                    if (OKtoRequestDialogChange())
                    {
                        LaunchNextDialog(false);
                        _lastDialogRequestTickCount = Environment.TickCount;
                    }
                    break;
                case TelvarenDialogResult.SelectBack:
                    if (OKtoRequestDialogChange())
                    {
                        LaunchNextDialog(true);
                        _lastDialogRequestTickCount = Environment.TickCount;
                    }
                    break;
                case TelvarenDialogResult.WizardCellSelect:
                    _inSight.GetInternalIsp().SendWizardEvent(WizardLocation);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Computes the next wizard dialog from the current index and the sensor's live cells.
        /// Finish is enabled on the last dialog and Previous on the first. A next index outside
        /// _wizardData, such as -1, resends the current dialog location instead. Send errors are
        /// ignored, and the request time is always stamped.
        /// </summary>
        private void LaunchNextDialog(bool backwards)
        {
            int nextIspDialog = SolmetorWizardData.GetNextDialog(_wizardData, _actionIndex, backwards, _inSight.Results.Cells);
            IspFlag flag = IspFlag.Scripted | IspFlag.NextEnabled;

            if (SolmetorWizardData.IsLastDialog(_wizardData, nextIspDialog, _inSight.Results.Cells))
                flag |= IspFlag.FinishEnabled;

            if (SolmetorWizardData.IsFirstDialog(_wizardData, nextIspDialog, _inSight.Results.Cells))
                flag |= IspFlag.PreviousEnabled;

            SolmetorIspClient isp = _inSight.GetInternalIsp();
            try
            {
                if (nextIspDialog >= 0 && nextIspDialog < _wizardData.Length)
                    isp.SendDialogEvent(_wizardData[nextIspDialog].Location, (int)flag, "", 0, true);
                else
                    isp.SendDialogEvent(_dialogCellLocation, (int)flag, "", 0, true);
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
        /// Opens a menu wizard entry by index with BaseScripted flags, subject to the same 300 ms
        /// rate limit as the other dialog requests.
        /// </summary>
        internal void ShowMenuWizardDialog(int index)
        {
            if (OKtoRequestDialogChange())
            {
                IspFlag flag = IspFlag.BaseScripted;

                try
                {
                    _inSight.GetInternalIsp().SendDialogEvent(_wizardData[index].Location, (int)flag, "", 0, true);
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
        /// Message layout: length (ignored), count, flags, then count labels, then count pairs of
        /// cell location and 32-bit index. With BaseScripted set, the wizard is shown as a menu;
        /// otherwise it is shown as a sequence and the request time is stamped.
        /// </summary>
        private void HandleWizardData(IspReader br, TelvarenInSightSystemView view)
        {
            TelvarenTrace.TraceInformation("TelvarenInSightSystem.HandleWizardData");

            // Ignore length.
            br.ReadUInt16();

            int count = br.ReadInt16();
            IspFlag flag = (IspFlag)br.ReadInt16();

            string[] labels = new string[count];
            for (int i = 0; i < count; i++)
            {
                labels[i] = br.ReadLabel();
            }

            _wizardData = new SolmetorWizardData[count];
            for (int i = 0; i < count; i++)
            {
                SolmetorCellLocation cell = new SolmetorCellLocation(br);
                int index = br.ReadInt32();
                _wizardData[i] = new SolmetorWizardData(labels[i], cell, index);
            }

            if ((flag & IspFlag.BaseScripted) != 0)
            {
                view.ShowMenuWizard(_wizardData, _wizardTitle);
            }
            else
            {
                view.ShowSequenceWizard(_wizardData, flag);
                _lastDialogRequestTickCount = Environment.TickCount;
            }
        }

        /// <summary>
        /// Compares TickCount milliseconds. A request 120 ms after the last one gives diff 120, so
        /// it is ignored and the thread sleeps for 100 ms. A negative diff, as happens after
        /// TickCount wraps around, is allowed.
        /// </summary>
        private bool OKtoRequestDialogChange()
        {
            int diff = Environment.TickCount - _lastDialogRequestTickCount;
            if (diff >= 0 && diff <= 300)
            {
                TelvarenTrace.TraceWarning("Two dialog requests received too closely together - second request ignored.");
                Thread.Sleep(100);
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Authorization request decoded from a LogonEx message. It is a struct passed by value, so
        /// changes made in DoAuthorizationView do not reach the caller's copy.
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
        /// Reads the type, the level, a range flag (1 means specified), begin and end coordinates
        /// and the authorization cell. The range is built only when the flag is 1, passing each y
        /// coordinate before its x coordinate. Any read error is logged and no dialog is shown.
        /// </summary>
        private void HandleAuthorizeData(IspReader br, TelvarenInSightSystemView view)
        {
            try
            {
                TelvarenTrace.TraceInformation("TelvarenInSightSystem.HandleAuthorizeData");

                AuthInfo authInfo = new AuthInfo();
                authInfo.Username = _inSight.Username;

                // Ignore length.
                br.ReadUInt16();

                authInfo.AuthType = (AuthorizationType)br.ReadInt32();
                authInfo.UserLevel = (AuthorizationLevel)br.ReadInt32();
                int rangeSpecified = br.ReadInt32();
                int xBegin = (int)br.ReadInt16();
                int yBegin = (int)br.ReadInt16();
                int xEnd = (int)br.ReadInt16();
                int yEnd = (int)br.ReadInt16();
                authInfo.AuthCellLocation = br.ReadLocation();

                authInfo.RangeSpecified = (rangeSpecified == 1);
                if (authInfo.RangeSpecified)
                    authInfo.CellRange = new TelvarenTableRange(new TelvarenTableLocation(yBegin, xBegin), new TelvarenTableLocation(yEnd, xEnd));

                DoAuthorization(view, authInfo);
            }
            catch (Exception ex)
            {
                TelvarenTrace.LogCriticalException("HandleAuthorizeData", ex);
            }
        }

        /// <summary>
        /// Closes an open auto-tune screen with Abort once the sensor is no longer connected.
        /// </summary>
        private void TelvarenInSightSystemSystemStateChanged(object sender, EventArgs e)
        {
            if (!this.Connected && _autoTuneScreen != null)
            {
                _autoTuneScreen.Close(TelvarenDialogResult.Abort);
            }
        }

        /// <summary>
        /// Local authorization goes straight to the view. Otherwise the user enters a name and then
        /// a masked password, each up to 62 characters, and the pair is checked against the
        /// sensor's user list. The password levels require a user other than the logged-in one:
        /// AdvancedPassword needs Full access and SimplePassword needs Full or Protected, while
        /// Logged accepts any valid user. A failure shows an error box and stops.
        /// </summary>
        private void DoAuthorization(TelvarenInSightSystemView view, AuthInfo authInfo)
        {
            if (authInfo.AuthType == AuthorizationType.Local)
            {
                // For AuthorizationType.Local, no UID (as entered in Sensor > Settings > Network Settings) is provided.
                DoAuthorizationView(view, authInfo);
                return;
            }

            string username = "";
            string password = "";

            ITelvarenEditService editService = (ITelvarenEditService)view.GetService(typeof(ITelvarenEditService));
            TelvarenEditableString editUsername = new TelvarenEditableString(new TelvarenNamedItem("EditUsername", "EditUsername", ""),  username, username, Strings.EnterUserName, 62);

            editService.BeginEdit(editUsername,
                                  TelvarenDialogResult.Ok,
                                  Strings.EnterUserName,
                                  delegate(TelvarenDialogResult rslt)
                                  {
                                      try
                                      {
                                          if (rslt == TelvarenDialogResult.Ok)
                                          {
                                              // Fetches the edit service again for the second
                                              // prompt, after the first edit has closed.
                                              editService = (ITelvarenEditService)view.GetService(typeof(ITelvarenEditService));
                                              TelvarenEditableString editPassword = new TelvarenEditableString(new TelvarenNamedItem("EditPassword", "EditPassword", ""),
                                                                                                     password,
                                                                                                     password,
                                                                                                     Strings.EnterPassword,
                                                                                                     62);
                                              editPassword.MaskCharacter = '*';
                                              editService.BeginEdit(editPassword,
                                                                    TelvarenDialogResult.Ok,
                                                                    Strings.EnterPassword,
                                                                    delegate(TelvarenDialogResult rslt2)
                                                                    {
                                                                        try
                                                                        {
                                                                            if (rslt2 == TelvarenDialogResult.Ok)
                                                                            {
                                                                                SolmetorNetworkSettings networkSettings = _inSight.Sensor.GetSettings().NetworkSettings;
                                                                                SolmetorUser user = networkSettings.UserList[editUsername.Value];

                                                                                if (user == null)
                                                                                {
                                                                                    ShowAuthError(Strings.AuthorizationUserPasswordInvalid);
                                                                                    return;
                                                                                }

                                                                                // A user with no stored password matches only an
                                                                                // empty entry.
                                                                                password = user.Password ?? String.Empty;
                                                                                if (!password.Equals(editPassword.Value))
                                                                                {
                                                                                    ShowAuthError(Strings.AuthorizationUserPasswordInvalid);
                                                                                    return;
                                                                                }

                                                                                switch (authInfo.UserLevel)
                                                                                {
                                                                                    // AdvancedPassword shares the SimplePassword block;
                                                                                    // the level is checked again inside the block to
                                                                                    // pick the required access.
                                                                                    case AuthorizationLevel.AdvancedPassword:

                                                                                    case AuthorizationLevel.SimplePassword:
                                                                                        if (string.Equals(user.Name, _inSight.Username))
                                                                                        {
                                                                                            ShowAuthError(Strings.AuthorizationDiffUserError);
                                                                                            return;
                                                                                        }
                                                                                        else if (authInfo.UserLevel == AuthorizationLevel.AdvancedPassword)
                                                                                        {
                                                                                            if (user.Access != SolmetorInSightSecurityAccess.Full)
                                                                                            {
                                                                                                ShowAuthError(Strings.AuthorizationUserPrivError);
                                                                                                return;
                                                                                            }
                                                                                        }
                                                                                        else if (authInfo.UserLevel == AuthorizationLevel.SimplePassword)
                                                                                        {
                                                                                            if (user.Access != SolmetorInSightSecurityAccess.Full &&
                                                                                                user.Access != SolmetorInSightSecurityAccess.Protected)
                                                                                            {
                                                                                                ShowAuthError(Strings.AuthorizationUserPrivError);
                                                                                                return;
                                                                                            }
                                                                                        }
                                                                                        break;
                                                                                    case AuthorizationLevel.Logged:
                                                                                        break;
                                                                                }

                                                                                // The verified user's name replaces the logged-in
                                                                                // name before the view is asked to show the
                                                                                // authorization dialog.
                                                                                authInfo.Username = editUsername.Value;
                                                                                DoAuthorizationView(view, authInfo);
                                                                            }
                                                                        }
                                                                        catch (Exception ex)
                                                                        {
                                                                            TelvarenApplication.LogCriticalException("DoAuthorization", ex);
                                                                        }
                                                                    });

                                          }
                                      }
                                      catch (Exception ex)
                                      {
                                          TelvarenApplication.LogCriticalException("DoAuthorization", ex);
                                      }
                                  });
        }

        /// <summary>
        /// EasyView editors without a system edit view show the easy-view form. Otherwise, when a
        /// system edit view has a cell table, the range is widened to that table if it is missing
        /// or not contained in it. Without a system edit view, the custom view range is used unless
        /// the requested range lies inside it, or lies outside it starting at row 400 or later.
        /// </summary>
        private void DoAuthorizationView(TelvarenInSightSystemView view, AuthInfo authInfo)
        {
            if (view.EditorName.StartsWith("EasyView"))
            {
                if (view.EditView == null || !(view.EditView is TelvarenInSightSystemView))
                {
                    view.ShowAuthorizationEasyView(authInfo,
                                                   TelvarenDialogResult.Cancel | TelvarenDialogResult.Reset,
                                                   _sc,
                                                   null,
                                                   delegate(TelvarenDialogResult result)
                                                   {
                                                   });
                    return;
                }
            }

                string lastTitle = "";

                if (view.EditView != null && view.EditView is TelvarenInSightSystemView)
                {
                    TelvarenInSightSystemView editView = (TelvarenInSightSystemView)view.EditView;
                    // If the edit view has no cell table, the method returns without showing a
                    // dialog.
                    if (editView.CellTable != null)
                    {
                        if (!authInfo.RangeSpecified || !editView.CellTable.TableRange.Contains(authInfo.CellRange))
                        {
                            authInfo.RangeSpecified = true;
                            authInfo.CellRange = editView.CellTable.TableRange;
                        }
                        lastTitle = ((TelvarenInSightSystemView)(view.EditView)).LastDialogTitle;
                        editView.ShowAuthorizationDialog(authInfo,
                                                         TelvarenDialogResult.Cancel | TelvarenDialogResult.Reset,
                                                         lastTitle,
                                                         _sc,
                                                         null,
                                                         delegate(TelvarenDialogResult result)
                                                         {
                                                         });
                        return;
                    }
                }
                else
                {
                    TelvarenTableRange specValidRange = _spreadsheet.GetCustomViewRange();

                    // Example: a requested range at row 410 that lies outside the custom view
                    // keeps its own range, while the same range at row 10 is replaced by the
                    // custom view range.
                    if (!authInfo.RangeSpecified || 
                        (!specValidRange.Contains(authInfo.CellRange) && authInfo.CellRange.Location.Row < 400)
                        )
                    {
                        authInfo.RangeSpecified = true;
                        authInfo.CellRange = specValidRange;
                    }

                    view.ShowAuthorizationDialog(authInfo,
                                                 TelvarenDialogResult.Cancel | TelvarenDialogResult.Reset,
                                                 lastTitle,
                                                 _sc,
                                                 null,
                                                 delegate(TelvarenDialogResult result)
                                                 {
                                                 });
                }
        }

        /// <summary>
        /// Casts the screen container to a WinForms Control, which owns the error box.
        /// </summary>
        private void ShowAuthError(string message)
        {
            TelvarenMessageBox.Show((Control)_sc, Strings.AuthorizationLogonFailed, message, MessageBoxButtons.OK, null);
        }
        #endregion XML region

        #region ITelvarenFileSystemService Region
        #region ITelvarenFileSystemService Interface Methods
        /// <summary>
        /// Returns a single empty name regardless of path; GetFiles likewise ignores its path and
        /// lists the sensor's whole file list.
        /// </summary>
        public string[] GetDirectories(string path)
        {
            ThrowIfDisposed();
            return new string[] { "" };
        }

        /// <summary>
        /// Failures are logged and, like a null list, produce an empty array.
        /// </summary>
        public string[] GetFiles(string path)
        {
            ThrowIfDisposed();
            string[] fileList = null;
            try
            {
                fileList = _inSight.File.GetFileList();
            }
            catch (Exception er)
            {
                TelvarenApplication.LogCriticalException("GetFiles", er);
            }
            if (fileList == null)
                return new string[0];
            else
                return fileList;
        }
        /// <summary>
        /// Wrappers over the sensor's file API. Unlike GetFiles, these methods let exceptions
        /// propagate to the caller.
        /// </summary>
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
        #endregion ITelvarenFileSystemService Interface Methods
        #endregion ITelvarenFileSystemService Region

        #region ITelvarenImageTransferService Region
        #region ITelvarenImageTransferService Interface Methods
        /// <summary>
        /// Sends a local image file to the sensor; exceptions propagate.
        /// </summary>
        public void SendImageToSystem(string localFilename)
        {
            ThrowIfDisposed();
            _inSight.File.SendImageToInSight(localFilename);
        }
        #endregion ITelvarenImageTransferService Interface Methods
        #endregion ITelvarenImageTransferService Region

        #region ITelvarenTaggedResultsService Region
        #region ITelvarenTaggedResultsService System Methods
        /// <summary>
        /// Resolves a path to a live value. It checks base-class values first, then Cell[...] and
        /// CellRange[...] paths, the three image properties of cell (0,0), the last rejected image,
        /// stored job image resources, and finally names resolved by
        /// SolmetorEzToolManager.ResolveEzSignalName. Paths that do not match or are invalid return
        /// null.
        /// </summary>
        public override ITelvarenDynamicValue GetDynamicValue(string path)
        {
            ITelvarenDynamicValue baseValue = base.GetDynamicValue(path);
            if (baseValue != null)
                return baseValue;

            if (path.StartsWith(CellPathPrefix) && path.EndsWith("]"))
            {
                // For "Cell[xyz]", the 5-character prefix and the trailing bracket are cut off,
                // leaving "xyz" to parse.
                string locationText = path.Substring(CellPathPrefix.Length, path.Length - CellPathPrefix.Length - 1);
                SolmetorCellLocation solmetorLocation = SolmetorCellLocation.TryParse(locationText);
                if (!solmetorLocation.IsValid)
                    return null;
                TelvarenInSightCell cell = Spreadsheet.Cells.GetItem(TelvarenInSightConvert.ToTelvarenTableLocation(solmetorLocation)) as TelvarenInSightCell;
                if (cell != null)
                    return cell.Content;
                else
                    return null;
            }
            else if (path.StartsWith(CellRangePathPrefix) && path.EndsWith("]"))
            {
                // The cell table is disposed when the returned value is disposed.
                string rangeText = path.Substring(CellRangePathPrefix.Length, path.Length - CellRangePathPrefix.Length - 1);
                SolmetorCellRange solmetorRange = SolmetorCellRange.TryParse(rangeText);
                if (solmetorRange.IsEmpty)
                    return null;
                ITelvarenTable table = Spreadsheet.CreateCellTable(TelvarenInSightConvert.ToTelvarenTableRange(solmetorRange), CustomViewTableConfiguration);
                return new TelvarenDynamicValueDisposable<ITelvarenTable>(path, table, delegate() { table.Dispose(); });
            }
            else if (path == "Image")
            {
                // Image paths read the image content held in cell (0,0); the casts throw if that
                // cell holds other content.
                return ((TelvarenInSightImageContent)((TelvarenInSightCell)Spreadsheet.Cells.GetItem(new TelvarenTableLocation(0, 0))).Content).ImageProperty;
            }
            else if (path == "ImageWithGraphics")
            {
                return ((TelvarenInSightImageContent)((TelvarenInSightCell)Spreadsheet.Cells.GetItem(new TelvarenTableLocation(0, 0))).Content).ImageWithGraphicsProperty;
            }
            else if (path == "ImageWithProcessedImage")
            {
                return ((TelvarenInSightImageContent)((TelvarenInSightCell)Spreadsheet.Cells.GetItem(new TelvarenTableLocation(0, 0))).Content).ImageWithProcessedImageProperty;
            }
            else if (path == "LastRejectedImageWithGraphics")
            {
                // Creates the last-reject spreadsheet on first request. If it does not start at
                // error level, its image is cleared by briefly unlocking the read-only property,
                // so that no non-reject image appears.
                if (_lastRejectSpreadsheet == null)
                {
                    lock (this)
                    {
                        _lastRejectSpreadsheet = new TelvarenInSightSpreadsheet(this);
                        if (_lastRejectSpreadsheet.StatusLevel != TelvarenStatusLevel.Error)
                        {
                            var content = ((TelvarenInSightImageContent)((TelvarenInSightCell)_lastRejectSpreadsheet.Cells.GetItem(new TelvarenTableLocation(0, 0))).Content);
                            content.ImageWithGraphicsProperty.ChangeReadOnly(false);
                            content.ImageWithGraphicsProperty.Value = null;
                            content.ImageWithGraphicsProperty.ChangeReadOnly(true);
                        }
                        // Registered as a component of this system. From now on,
                        // InternalAcceptUpdate refreshes it on error results.
                        this.Components.Add(_lastRejectSpreadsheet);
                    }
                }
                return ((TelvarenInSightImageContent)((TelvarenInSightCell)_lastRejectSpreadsheet.Cells.GetItem(new TelvarenTableLocation(0, 0))).Content).ImageWithGraphicsProperty;
            }
            else if (path.StartsWith(ResourcesImagesPathPrefix))
            {
                string imageName = path.Substring(ResourcesImagesPathPrefix.Length);
                ITelvarenImage image = GetImageResource(imageName);
                if (image != null)
                {
                    return new TelvarenDynamicValue<ITelvarenImage>(imageName, image);
                }
                return null;
            }
            else
            {
                SolmetorCellLocation telvarenLocation = SolmetorEzToolManager.ResolveEzSignalName(_inSight, path);
                if (telvarenLocation.IsValid)
                {
                    TelvarenInSightCell cell = Spreadsheet.Cells.GetItem(TelvarenInSightConvert.ToTelvarenTableLocation(telvarenLocation)) as TelvarenInSightCell;
                    if (cell != null)
                    {
                        bool isToolStatus = false;
                        if (cell.CellTag != null)
                        {
                            // Cells tagged "Tool Status" or "Status" are wrapped, so their value
                            // reads as a status level instead of raw content.
                            SolmetorEasyTag easyTag = SolmetorEasyTag.FromTag(cell.CellTag);
                            if (easyTag != null)
                            {
                                if (easyTag.Text == "Tool Status" || easyTag.Text == "Status")
                                    isToolStatus = true;
                            }
                        }
                        if (isToolStatus)
                            return new ToolStatusDynamicValue(cell.Content);
                        return cell.Content;
                    }
                }
            }
            return null;
        }
        
        /// <summary>
        /// Read-only adapter that presents a cell's content as a TelvarenStatusLevel and forwards
        /// change subscriptions to the cell content.
        /// </summary>
        private class ToolStatusDynamicValue : ITelvarenDynamicValue<TelvarenStatusLevel>, ITelvarenDynamicValue, ITelvarenNamedItem
        {
            private readonly ITelvarenDynamicValue _cellContent;
            public ToolStatusDynamicValue(ITelvarenDynamicValue cellContent)
            {
                _cellContent = cellContent;
            }

            public override string ToString()
            {
                return TelvarenConvert.ToString(this.Value);
            }

            public TelvarenStatusLevel Value
            {
                get
                {
                    try
                    {
                        // Float content is cast to a level as an integer. Status content maps its
                        // first color: red to Error, green to Pass, yellow to Warning, and
                        // anything else to Undefined. Other content types and errors give
                        // Undefined.
                        if (_cellContent is TelvarenInSightFloatContent)
                        {
                            return (TelvarenStatusLevel)Convert.ToInt32(_cellContent.GetValue());
                        }
                        else if (_cellContent is TelvarenInSightStatusContent)
                        {
                            TelvarenDrawing.TelvarenColor[] colors = (TelvarenDrawing.TelvarenColor[])_cellContent.GetValue();
                            TelvarenDrawing.TelvarenColor color = colors[0];
                            if (color == TelvarenDrawing.TelvarenColors.Red)
                                return TelvarenStatusLevel.Error;
                            if (color == TelvarenDrawing.TelvarenColors.Green)
                                return TelvarenStatusLevel.Pass;
                            if (color == TelvarenDrawing.TelvarenColors.Yellow)
                                return TelvarenStatusLevel.Warning;
                            return TelvarenStatusLevel.Undefined;
                        }
                    }
                    catch (Exception ex)
                    {
                        TelvarenApplication.LogCriticalException("ToolStatusDynamicValue", ex);
                    }
                    return TelvarenStatusLevel.Undefined;
                }
                set
                {
                    throw new System.Exception("The method or operation is not implemented.");
                }
            }

            public Type PropertyType { get { return typeof(TelvarenStatusLevel); } }
            public bool IsReadOnly { get { return true; } }
            public bool IsWritable { get { return false; } }
            public object GetValue() { return this.Value; }
            public void SetValue(object value) { }
            public event EventHandler ValueChanged { add { _cellContent.ValueChanged += value; } remove { _cellContent.ValueChanged -= value; } }
            public string DisplayName { get { return "Status"; } }
            public string BrowseName { get { return "Status"; } }
            public string Description { get { return null; } }
        }

        /// <summary>
        /// Reads the whole file, or stores null when the path is null, under "IMG:" plus the name
        /// in the job tag. It then sends the tag to the sensor, which requests new results. It
        /// throws when the job has no tag support.
        /// </summary>
        public byte[] StoreImageResource(string filePath, string resourceName)
        {
            SolmetorJobTag jobTag = _inSight.GetInternalIsp().TagHandler.JobTag;
            if (jobTag == null)
                throw new InvalidOperationException("Unable to store an image resource because job tags are not supported.");

            byte[] bytes = null;
            if (filePath != null)
            {
                using (FileStream stream = File.OpenRead(filePath))
                {
                    int count = (int)stream.Length;
                    int start = 0;
                    bytes = new byte[count];
                    // Loops because FileStream.Read may return fewer bytes than requested. A read
                    // of 0 before the expected length raises EndOfStreamException.
                    while (count > 0)
                    {
                        int n = stream.Read(bytes, start, count);
                        if (n < 1)
                            throw new EndOfStreamException();
                        start += n;
                        count -= n;
                    }
                }
            }

            string resourceKey = "IMG:" + resourceName;
            jobTag[resourceKey] = bytes;
            _inSight.GetInternalIsp().TagHandler.SendTagAndGetNewResults(jobTag);

            return bytes;
        }

        /// <summary>
        /// Returns null when tags are not supported or the key does not hold a byte array;
        /// otherwise it decodes the bytes with System.Drawing.
        /// </summary>
        public ITelvarenImage GetImageResource(string resourceName)
        {
            SolmetorJobTag jobTag = _inSight.GetInternalIsp().TagHandler.JobTag;
            if (jobTag == null)
            {
                return null; // no image support
            }

            string resourceKey = "IMG:" + resourceName;
            byte[] bytes = jobTag[resourceKey] as byte[];
            if (bytes == null)
                return null; // can't resolve reference

            // The bitmap is disposed after TelvarenImage is built from it.
            using (var bitmap = new Bitmap(new MemoryStream(bytes, 0, bytes.Length, false, true)))
            {
                return new TelvarenImage(bitmap);
            }
        }

        /// <summary>
        /// For example, the key "IMG:Logo" yields "Logo"; tag keys without that prefix are skipped.
        /// </summary>
        public string[] GetImageResourceNames()
        {
            List<string> names = new List<string>();

            SolmetorJobTag jobTag = _inSight.GetInternalIsp().TagHandler.JobTag;
            if (jobTag != null)
            {
                foreach(System.Collections.DictionaryEntry entry in jobTag)
                {
                    string key = entry.Key.ToString();
                    if (key.StartsWith("IMG:"))
                    {
                        names.Add(key.Substring(4));
                    }
                }
            }

            return names.ToArray();
        }
        #endregion

        #region ITelvarenTaggedResultsService Interface Methods

        /// <summary>
        /// Same lookup as the two-argument overload, with the error flag discarded.
        /// </summary>
        object ITelvarenTaggedResultsService.GetValue(string symbolicTag)
        {
            bool error;
            return ((ITelvarenTaggedResultsService)this).GetValue(symbolicTag, out error);
        }

        /// <summary>
        /// Reads the tagged cell from the spreadsheet. Edit-graphic cells yield a new graphic
        /// object, and string control cells yield their text minus the first character; error
        /// reports the sensor cell's error flag. Unknown tags throw ArgumentException, while read
        /// failures are logged and return null with error false.
        /// </summary>
        object ITelvarenTaggedResultsService.GetValue(string symbolicTag, out bool error)
        {
            error = false;
            if (_symbolicTagCollection != null && _symbolicTagCollection[symbolicTag] != null)
            {
                try
                {
                    ITelvarenTable table = _spreadsheet.Cells;
                    SolmetorCellLocation solmetorLocation = _symbolicTagCollection[symbolicTag].Location;
                    // Table locations take column first here, the reverse of SolmetorCellLocation.
                    TelvarenTableLocation location = new TelvarenTableLocation(solmetorLocation.Column, solmetorLocation.Row);

                    TelvarenInSightCell cell = (TelvarenInSightCell)table.GetItem(location);
                    object value = cell.Content.GetValue();
                    if (cell.Content is TelvarenInSightEditGraphicContent)
                    {
                        TelvarenInSightEditGraphicContent editGraphicContent = (TelvarenInSightEditGraphicContent)cell.Content;
                        TelvarenDrawing.ITelvarenGraphic telvarenGraphic = editGraphicContent.CreateTelvarenGraphic();
                        value = telvarenGraphic;
                    }

                    // check if this is the magic "control" cell
                    object possibleControl = this.GetValueForControlCell(symbolicTag);
                    if (possibleControl != null)
                    {
                        // it was special
                        value = possibleControl;
                    }

                    error = cell.SolmetorCell.Error;
                    return value;
                }
                catch (Exception ex)
                {
                    TelvarenApplication.LogCriticalException("ITelvarenTaggedResultsService.GetValue", ex);
                }
            }
            else
            {
                throw new ArgumentException(Strings.TagNotFound);
            }
            return null;
        }

        private object GetValueForControlCell(string symbolicTag)
        {
            // A string control cell without error returns its text without the leading control character.
            SolmetorCell cell = _inSight.Results.Cells[_symbolicTagCollection[symbolicTag].Location];

            if (cell != null && cell is SolmetorCellString && cell.Control && !cell.Error)
            {
                return cell.Text.Substring(1);
            }

            return null;
        }

        /// <summary>
        /// Read-only tags throw. Edit-graphic cells accept only ITelvarenGraphic values, which are
        /// sent to the sensor, and other value types are ignored. Other writable content takes the
        /// value directly, and content that is not writable throws. Write failures are logged and
        /// not rethrown.
        /// </summary>
        void ITelvarenTaggedResultsService.SetValue(string symbolicTag, object value)
        {
            if (_symbolicTagCollection != null && _symbolicTagCollection[symbolicTag] != null)
            {
                var symbolicTagInfo = CreateMetadata(_symbolicTagCollection[symbolicTag]);
                if (symbolicTagInfo.IsReadOnly)
                {
                    throw new InvalidOperationException(Strings.TagIsReadOnly);
                }

                ITelvarenTable table = _spreadsheet.Cells;
                SolmetorCellLocation solmetorLocation = _symbolicTagCollection[symbolicTag].Location;
                TelvarenTableLocation location = new TelvarenTableLocation(solmetorLocation.Column, solmetorLocation.Row);
            
                TelvarenInSightCell cell = (TelvarenInSightCell)table.GetItem(location);
                if (cell != null)
                {
                    if (cell.Content is TelvarenInSightEditGraphicContent)
                    {
                        if (value is TelvarenDrawing.ITelvarenGraphic)
                        {
                            try
                            {
                                TelvarenInSightEditGraphicContent editGraphicContent = (TelvarenInSightEditGraphicContent)cell.Content;
                                editGraphicContent.SendGraphicToInSight((TelvarenDrawing.ITelvarenGraphic)value,
                                                                        new SolmetorCellLocation(cell.Location.Row, cell.Location.Column));
                            }
                            catch (Exception ex)
                            {
                                TelvarenApplication.LogCriticalException("PerformAction", ex);
                            }
                        }
                    }
                    else if (cell.Content.IsWritable)
                    {
                        try
                        {
                            cell.Content.SetValue(value);
                        }
                        catch (Exception ex)
                        {
                            TelvarenApplication.LogCriticalException("PerformAction", ex);
                        }
                    }
                    else
                    {
                        throw new InvalidOperationException(Strings.ItemIsNotWritable);
                    }
                }
                else
                {
                    throw new ArgumentException(Strings.TagNotFound);
                }
            }
            else
            {
                throw new ArgumentException(Strings.TagNotFound);
            }
        }

        /// <summary>
        /// Builds an editor from the sensor cell type. Float cells (3 decimals) and int cells (0
        /// decimals) use their own min and max, strings use their max length, list boxes use 0 to
        /// count-1 (4 choices give 0..3), and check boxes use 0..1 from the checked state. Other
        /// cell types return null.
        /// </summary>
        [Obsolete("Use GetEditableBounds")]
        ITelvarenEditableValue ITelvarenTaggedResultsService.GetEditableValue(string symbolicTag)
        {
            if (_symbolicTagCollection != null && _symbolicTagCollection[symbolicTag] != null)
            {
                var symbolicTagInfo = CreateMetadata(_symbolicTagCollection[symbolicTag]);
                if (symbolicTagInfo.IsReadOnly)
                {
                    throw new InvalidOperationException(Strings.TagIsReadOnly);
                }
                else
                {
                    SolmetorCell cell = _inSight.Results.Cells[_symbolicTagCollection[symbolicTag].Location];

                    if (cell != null)
                    {
                        if (cell is SolmetorCellEditFloat)
                        {
                            SolmetorCellEditFloat floatCell = (SolmetorCellEditFloat)cell;
                            return new TelvarenEditableNumber(new TelvarenDynamicValue<double>("EditNumberValue"), floatCell.Value, floatCell.Value, "", floatCell.MinValue, floatCell.MaxValue, 1.0, 3);
                        }
                        else if (cell is SolmetorCellEditInt)
                        {
                            SolmetorCellEditInt intCell = (SolmetorCellEditInt)cell;
                            return new TelvarenEditableNumber(new TelvarenDynamicValue<double>("EditNumberValue"), intCell.Value, intCell.Value, "", intCell.MinValue, intCell.MaxValue, 1.0, 0);
                        }
                        else if (cell is SolmetorCellEditString)
                        {
                            return new TelvarenEditableString(new TelvarenNamedItem("EditText", "EditText", ""), cell.Text, cell.Text, symbolicTag, (cell as SolmetorCellEditString).MaxChars);
                        }
                        else if (cell is SolmetorCellListBox)
                        {
                            SolmetorCellListBox listBoxCell = (SolmetorCellListBox)cell;
                            return new TelvarenEditableNumber(new TelvarenDynamicValue<double>("EditNumberValue"), listBoxCell.Value, listBoxCell.Value, "", 0, (listBoxCell.NumSelections - 1), 1.0, 0);
                        }
                        else if (cell is SolmetorCellCheckBox)
                        {
                            SolmetorCellCheckBox checkBoxCell = (SolmetorCellCheckBox)cell;
                            return new TelvarenEditableNumber(new TelvarenDynamicValue<double>("EditNumberValue"), (checkBoxCell.Checked ? 1 : 0), (checkBoxCell.Checked ? 1 : 0), "", 0, 1, 1.0, 0);
                        }
                    }
                    else
                    {
                        throw new ArgumentException(Strings.TagNotFound);
                    }
                }
            }
            else
            {
                throw new ArgumentException(Strings.TagNotFound);
            }
            return null;
        }

        /// <summary>
        /// Bounds come from the spreadsheet content: numbers use their min and max, strings use 0
        /// to max length, and option lists use 0 to count-1. Other content returns null.
        /// </summary>
        ITelvarenEditableBounds ITelvarenTaggedResultsService.GetEditableBounds(string symbolicTag)
        {
            if (_symbolicTagCollection != null && _symbolicTagCollection[symbolicTag] != null)
            {
                var symbolicTagInfo = CreateMetadata(_symbolicTagCollection[symbolicTag]);
                if (symbolicTagInfo.IsReadOnly)
                {
                    throw new InvalidOperationException(Strings.TagIsReadOnly);
                }

                ITelvarenTable table = _spreadsheet.Cells;
                SolmetorCellLocation solmetorLocation = _symbolicTagCollection[symbolicTag].Location;
                TelvarenTableLocation location = new TelvarenTableLocation(solmetorLocation.Column, solmetorLocation.Row);
            
                TelvarenInSightCell cell = (TelvarenInSightCell)table.GetItem(location);
                if (cell != null && cell.Content != null)
                {
                    if (cell.Content is ITelvarenEditableNumber)
                    {
                        var editableNumber = (ITelvarenEditableNumber)cell.Content;
                        return new TelvarenEditableBounds(editableNumber.Minimum, editableNumber.Maximum);
                    }
                    else if (cell.Content is ITelvarenEditableString)
                    {
                        var editableString = (ITelvarenEditableString)cell.Content;
                        return new TelvarenEditableBounds(0, editableString.MaxLength);
                    }
                    else if (cell.Content is ITelvarenEditableOptionList)
                    {
                        var editableList = (ITelvarenEditableOptionList)cell.Content;
                        return new TelvarenEditableBounds(0, editableList.Options.Length - 1);
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    throw new ArgumentException(Strings.TagNotFound);
                }
            }
            else
            {
                throw new ArgumentException(Strings.TagNotFound);
            }
        }

        /// <summary>
        /// Fires the action by writing a TelvarenEvent to writable content. Content that is not
        /// writable is skipped without an error, and write errors are logged.
        /// </summary>
        void ITelvarenTaggedResultsService.PerformAction(string symbolicTag)
        {
            if (_symbolicTagCollection != null && _symbolicTagCollection[symbolicTag] != null)
            {
                var symbolicTagInfo = CreateMetadata(_symbolicTagCollection[symbolicTag]);
                if (!symbolicTagInfo.HasAction)
                {
                    throw new InvalidOperationException(Strings.TagDoesNotHaveAnAction);
                }

                ITelvarenTable table = _spreadsheet.Cells;
                SolmetorCellLocation solmetorLocation = _symbolicTagCollection[symbolicTag].Location;
                TelvarenTableLocation location = new TelvarenTableLocation(solmetorLocation.Column, solmetorLocation.Row);

                TelvarenInSightCell cell = (TelvarenInSightCell)table.GetItem(location);
                if (cell != null)
                {
                    try
                    {
                        if (cell.Content.IsWritable)
                            cell.Content.SetValue(new TelvarenEvent(this, EventArgs.Empty));
                    }
                    catch (Exception ex)
                    {
                        TelvarenApplication.LogCriticalException("PerformAction", ex);
                    }
                }
                else
                {
                    throw new ArgumentException(Strings.TagNotFound);
                }
            }
            else
            {
                throw new ArgumentException(Strings.TagNotFound);
            }
        }


        /// <summary>
        /// Starts as read-only, with no action and type void. Edit-graphic content then becomes a
        /// writable ITelvarenGraphic, TelvarenEvent or void content becomes an action, and any
        /// other content takes its type and read-only flag from the content. Lookup errors are
        /// logged, and the values set so far are returned.
        /// </summary>
        private TelvarenTaggedResultMetadata CreateMetadata(SolmetorSymbolicTag symbolicTag)
        {
            TelvarenTaggedResultMetadata symbolicTagInfo = new TelvarenTaggedResultMetadata();
            symbolicTagInfo.BrowseName = symbolicTag.Name;
            symbolicTagInfo.IsReadOnly = true;
            symbolicTagInfo.HasAction = false;
            symbolicTagInfo.Type = typeof(void);
            try
            {
                ITelvarenTable table = _spreadsheet.Cells;
                SolmetorCellLocation solmetorLocation = symbolicTag.Location;
                TelvarenTableLocation location = new TelvarenTableLocation(solmetorLocation.Column, solmetorLocation.Row);
                TelvarenInSightCell cell = (TelvarenInSightCell)table.GetItem(location);
                if ((cell != null) && (cell.Content != null))
                {
                    symbolicTagInfo.Type = cell.Content.PropertyType;
                    if (cell.Content is TelvarenInSightEditGraphicContent)
                    {
                        symbolicTagInfo.Type = typeof(TelvarenDrawing.ITelvarenGraphic);
                        symbolicTagInfo.IsReadOnly = false;
                        symbolicTagInfo.HasAction = false;
                    }
                    else if (symbolicTagInfo.Type == typeof(TelvarenEvent) ||
                        symbolicTagInfo.Type == typeof(void))
                    {
                        symbolicTagInfo.HasAction = true;
                        symbolicTagInfo.Type = typeof(void);
                        symbolicTagInfo.IsReadOnly = true;
                    }
                    else
                    {
                        symbolicTagInfo.IsReadOnly = cell.Content.IsReadOnly;
                    }
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("CreateMetadata", ex);
            }
            return symbolicTagInfo;
        }
        #endregion ITelvarenTaggedResultsService Interface Methods

        #region ITelvarenTaggedResultsService Interfal Methods
        /// <summary>
        /// Reads from the sensor's current results, not from the spreadsheet. Unknown tags and
        /// lookup errors give null.
        /// </summary>
        internal SolmetorCell InternalGetCell(string symbolicTag)
        {
            if (_symbolicTagCollection != null && _symbolicTagCollection[symbolicTag] != null)
            {
                try
                {
                    return _inSight.Results.Cells[_symbolicTagCollection[symbolicTag].Location];
                }
                catch (Exception)
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Same lookup by direct cell location; any exception gives null.
        /// </summary>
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
        #endregion ITelvarenTaggedResultsService Interfal Methods
        #endregion ITelvarenTaggedResultsService Region


        #region ITelvarenTaggedResultsService Region
        #region ITelvarenTaggedResultsService Interface Properties
        /// <summary>
        /// Any failure, including an unknown tag or no loaded tag map, returns null.
        /// </summary>
        ITelvarenTaggedResultMetadata ITelvarenTaggedResultsService.GetSymbolicTagInfo(string symbolicTag)
        {
            try
            {
                return CreateMetadata(_symbolicTagCollection[symbolicTag]);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// One metadata entry per tag, in collection order; null when no tag map has been loaded.
        /// </summary>
        ITelvarenTaggedResultMetadata[] ITelvarenTaggedResultsService.SymbolicTags
        {
            get
            {
                if (_symbolicTagCollection != null)
                {
                    TelvarenTaggedResultMetadata[] tags = new TelvarenTaggedResultMetadata[_symbolicTagCollection.Count];
                    int i = 0;

                    foreach (SolmetorSymbolicTag symbolicTag in _symbolicTagCollection)
                    {
                        tags[i++] = CreateMetadata(symbolicTag);
                    }
                    return tags;
                }
                return null;
            }
        }

        public event EventHandler SymbolicTagsChanged;
        #endregion ITelvarenTaggedResultsService Interface Properties

        #region ITelvarenTaggedResultsService System Methods
        private SolmetorSymbolicTagCollection _symbolicTagCollection;

        /// <summary>
        /// Replaces the tag map with the ISP client's current collection and raises
        /// SymbolicTagsChanged. If reading the collection throws, the error is logged and the
        /// previous map stays.
        /// </summary>
        private void HandleSymbolicTags()
        {
            TelvarenTrace.TraceWithTimestamp(">TelvarenInSightSystem.HandleSymbolicTags");
            try
            {
                _symbolicTagCollection = _inSight.GetInternalIsp().EvMessageHandler.TagMapCollection;
                if (SymbolicTagsChanged != null)
                {
                    SymbolicTagsChanged(this, EventArgs.Empty);
                }
            }
            catch (Exception e)
            {
                TelvarenApplication.LogCriticalException("HandleSymbolicTags", e);
            }
            TelvarenTrace.TraceWithTimestamp("<TelvarenInSightSystem.HandleSymbolicTags");
        }
        #endregion ITelvarenTaggedResultsService System Methods
        #endregion ITelvarenTaggedResultsService Region

        #region ITelvarenScreenContainerProvider Impl
        ITelvarenScreenContainer ITelvarenScreenContainerProvider.ScreenContainer
        {
            get
            {
                return _sc;
            }
            set
            {
                _sc = value;
            }
        }
        #endregion
    
        #region private methods
        #region System Time
        /// <summary>
        /// Copies the sensor's SNTP time into the PC clock; the sensor month is zero-based here,
        /// hence the +1. The clock is set only when the sensor time is later than one minute before
        /// local now: a sensor 30 seconds behind still wins, but one 2 minutes behind does not. Any
        /// error returns false.
        /// </summary>
        internal bool SetLocalClockFromCamera()
        {
            try
            {
                if (_inSight.Sensor.SntpSupported)
                {
                    DateTime myTime = DateTime.UtcNow.ToLocalTime();
                    SolmetorSntpCurrentData sntp = _inSight.Sensor.GetSntpCurrentData();
                    DateTime cameraTime = new DateTime(sntp.TimeDateData.Year, 
                                                          sntp.TimeDateData.Month + 1, 
                                                          sntp.TimeDateData.Day, 
                                                          sntp.TimeDateData.Hours,
                                                          sntp.TimeDateData.Minutes,
                                                          sntp.TimeDateData.Seconds);
                    if (cameraTime > (myTime - TimeSpan.FromMinutes(1.0)))
                    {
                        // Only set the local time if it was within a minute earlier than our clock or it is after our clock. 
                        NativeMethods.SystemTime.SetSystemTime(cameraTime);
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

        /// <summary>
        /// True when the client reports a downgrade or when the access level is Permanent.
        /// </summary>
        public bool AccessDowngraded
        {
            get
            {
                return (_inSight != null && (_inSight.AccessDowngraded || _inSight.Access == SolmetorInSightSecurityAccess.Permanent));
            }
        }
        #endregion private methods

#region Software only focus capability
        /// <summary>
        /// Manual and auto focus support both follow the autofocus configuration read in the
        /// constructor.
        /// </summary>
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
        /// Also returns false if the settings version cannot be read, so a failing query hides save
        /// focus.
        /// </summary>
        protected override bool SaveFocusSupported
        {
            get
            {
                try
                {
                    // Save Focus must not be present if the 4.7.0 gold or rc versions are installed.
                    return _softwareFocusSupported && !(_inSight.GetInternalIsp().Settings.Version.CompareTo(4, 7, 1, 0, 0) < 0);
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Focus can be changed only while the sensor is not fully online: the soft, native or
        /// discrete online flag being false is enough.
        /// </summary>
        protected override bool ManualFocusEnabled
        {
            get
            {
                return !_inSight.SoftOnline || !_inSight.NativeOnline || !_inSight.DiscreteOnline;
            }
        }

        /// <summary>
        /// Disabled while the sensor is fully online, and disabled during live acquisition when the
        /// ISP settings version is below 4.7.1.
        /// </summary>
        protected override bool AutoFocusEnabled
        {
            get
            {
                if (_inSight.SoftOnline && _inSight.NativeOnline && _inSight.DiscreteOnline)
                    return false;

                if (_inSight.LiveAcquisition && _inSight.GetInternalIsp().Settings.Version.CompareTo(4, 7, 1, 0, 0) < 0)
                {
                    // No autofocus when live from Sensor unless it is at least 4.7.1.
                    return false;
                }
                return true;
            }
        }

        protected override bool SaveFocusEnabled
        {
            get
            {
                return !_inSight.SoftOnline || !_inSight.NativeOnline || !_inSight.DiscreteOnline;
            }
        }

        /// <summary>
        /// Sends an EV command and parses the reply as an invariant-culture float rounded to an
        /// int: "512.6" gives 513. -1 means not supported or failed, and callers treat -1 as an
        /// unknown limit.
        /// </summary>
        private int SendAndParseGetFocusPositionCommand(string command)
        {
            try
            {
                if (!_softwareFocusSupported)
                    return -1;

                string response = _inSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetResponse(command);
                return Convert.ToInt32((XmlConvert.ToSingle(response)));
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
        /// Does nothing while the ISP client is busy or another focus operation is running. Clamps
        /// the request to the known limits: with min 0 and max 1000, a request of 1200 sends 1000;
        /// a limit of -1 is not applied. The command runs on a new thread, and
        /// FocusOperationInProgress stays set until that thread finishes.
        /// </summary>
        protected override void SetFocusPosition(int position)
        {
            if (_inSight.GetInternalIsp().Busy
                || FocusOperationInProgress)
            {
                // don't do anything if busy
                return;
            }

            int min = this.MinimumFocusPosition;
            int max = this.MaximumFocusPosition;
            int p;
            if (min != -1 && position < min)
            {
                p = min;
            }
            else if (max != -1 && position > max)
            {
                p = max;
            }
            else
            {
                p = position;
            }

            FocusOperationInProgress = true;
            _setFocusTargetPosition = p;

            // Create a thread to send the command and wait for the response since the software only
            // command will block for up to its default timeout.
            new Thread(DoSetFocus).Start();
        }

        /// <summary>
        /// Runs on a worker thread. It reads the target stored by SetFocusPosition, stores the
        /// position the sensor reports back, and always clears the target and the in-progress flag,
        /// even after errors.
        /// </summary>
        private void DoSetFocus()
        {
            try
            {
                if (_setFocusTargetPosition >= 0)
                {
                    _inSight.GetInternalIsp().CheckConnected();
                    string commmand = string.Format("SetFocusPosition({0})", _setFocusTargetPosition);
                    string response = _inSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetResponse(commmand);
                    this.CurrentFocusPosition = Convert.ToInt32((XmlConvert.ToSingle(response)));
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

        /// <summary>
        /// Returns at once while the ISP client is busy. Otherwise it marks a focus operation as
        /// running and starts DoAutoFocus on a new thread.
        /// </summary>
        protected override void InitiateAutoFocus(int maxTime)
        {
            if (_inSight.GetInternalIsp().Busy)
            {
                // don't do anything if busy
                return;
            }

            FocusOperationInProgress = true;

            // Create a thread to send the command and wait for the response since the software only
            // command will block for up to its default timeout.
            new Thread(DoAutoFocus).Start();
        }

        /// <summary>
        /// Runs on a worker thread. It stores the position the sensor settles on, and always clears
        /// the in-progress flag, even after errors.
        /// </summary>
        private void DoAutoFocus()
        {
            try
            {
                _inSight.GetInternalIsp().CheckConnected();
                string response = _inSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetResponse("AutoFocusNoTrigger");
                this.CurrentFocusPosition = Convert.ToInt32((XmlConvert.ToSingle(response)));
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
        /// Reads the current position from the sensor and stores it as the default: a position of
        /// 250 sends "250,1". Any reply other than "1" is traced as a failure. Errors from
        /// CheckConnected and SetSystemConfig propagate to the caller.
        /// </summary>
        protected override void SaveFocus()
        {
            _inSight.GetInternalIsp().CheckConnected();
            int position = CurrentFocusPosition;
            if (position < 0)
            {
                TelvarenTrace.TraceWarning("TelvarenInSightSystem.SaveFocus warning - no valid position found");
                return;
            }

            FocusOperationInProgress = true;
            try
            {
                string commmand = string.Format("{0},1", position);
                string result = _inSight.Sensor.SetSystemConfig("DefaultFocusPosition", commmand);
                if (result != "1")
                {
                    TelvarenTrace.TraceWarning("TelvarenInSightSystem.SaveFocus warning - unable to save focus position: " + result);
                }
            }
            finally
            {
                FocusOperationInProgress = false;
            }
        }
#endregion
        /// <summary>
        /// Passes through to the ISP client's result item selection. Read failures return None, and
        /// write failures are only traced.
        /// </summary>
        internal TelvarenIspResultItem ResultItems
        {
            get
            {
                try
                {
                    return SolmetorInSight.GetInternalIsp().IspResultItems;
                }
                catch (Exception er)
                {
                    TelvarenTrace.TraceError("@Get of property ResultItems failed: " + er.Message);
                    return TelvarenIspResultItem.None;
                }
            }
            set
            {
                try
                {
                    SolmetorInSight.GetInternalIsp().IspResultItems = value;
                }
                catch (Exception er)
                {
                    TelvarenTrace.TraceError("@Set of property ResultItems failed: " + er.Message);
                }
            }
        }

        /// <summary>
        /// A change in the qualified image types ends preservation, so the next result is judged
        /// against the new types.
        /// </summary>
        private void qualifyService_QualifiedImageTypesChanged(object sender, EventArgs e)
        {
            _preserveQualifiedImage = false;
        }


        #region ITelvarenComponentConfigurationService implementation
        public event EventHandler EditConfigurationComplete;
        void ITelvarenComponentConfigurationService.EditConfiguration(object container)
        {
            InternalEditConfiguration(container, null);
        }

        /// <summary>
        /// Only TelvarenScreenContainer containers are handled; any other container does nothing
        /// and runs no callback. After the configuration screen closes, the caller's callback runs,
        /// the job provider is rebuilt because the load location may have changed, and
        /// EditConfigurationComplete is raised.
        /// </summary>
        internal void InternalEditConfiguration(object container, TelvarenScreenClosedHandler onClosed)
        {
            TelvarenScreenContainer platformContainer = container as TelvarenScreenContainer;
            if (platformContainer != null)
            {
                TelvarenInSightConfigScreen configScreen = new TelvarenInSightConfigScreen(this);
                platformContainer.ShowScreen(configScreen,
                                             delegate(TelvarenDialogResult result)
                                             {
                                                 if (onClosed != null)
                                                 {
                                                     onClosed(result);
                                                 }
                                                 CreateJobProvider(this.JobLoadLocationConfiguration);
                                                 if (this.EditConfigurationComplete != null)
                                                 {
                                                     this.EditConfigurationComplete(this, EventArgs.Empty);
                                                 }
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
        #endregion ITelvarenComponentConfigurationService implementation

        /// <summary>
        /// Stays true in every state except NotConnected, and becomes false once Dispose has
        /// released the client.
        /// </summary>
        public override bool Connected { get { return (_inSight != null && _inSight.State != SolmetorInSightState.NotConnected); } }

        #region Apply/Collect system settings

        /// <summary>
        /// Loads this system's entry from the shared settings and applies it. The job location type
        /// is kept from the current configuration, which is sensor memory on the first call when
        /// none exists yet. The rest comes from the saved per-system entry or from a clone of the
        /// global default. Example: a saved USB location while the current one is sensor memory
        /// stays sensor memory.
        /// </summary>
        protected override void InternalLoadSystemSettings()
        {
            InitializeInSightSystemsSettings(); // make sure it's initialized first
            TelvarenInSightSystemSettings settings = __inSightAllSystemsSettings.GetSettings(this.SaveKey);

            this.ApplyCommonSettings(settings);

            this.CustomViewTableConfiguration = settings.CustomViewTableConfiguration;

            TelvarenFileLocation.LocationType otherLocation = this.JobLoadLocationConfiguration == null ? TelvarenFileLocation.LocationType.InSightMemory : this.JobLoadLocationConfiguration.Location;
            if (settings.JobLoadLocationConfiguration != null)
            {
                this.JobLoadLocationConfiguration = settings.JobLoadLocationConfiguration;
            }
            else
            {
                // use global settings
                this.JobLoadLocationConfiguration = (TelvarenFileLocation)__inSightAllSystemsSettings.JobLoadLocationConfiguration.Clone();
            }
            this.JobLoadLocationConfiguration.Location = otherLocation;
        }

        /// <summary>
        /// Stores this system's settings in the shared object, then writes the whole shared object
        /// through the storage service if one exists.
        /// </summary>
        protected override void InternalSaveSystemSettings()
        {
            InitializeInSightSystemsSettings(); // make sure it's initialized first
            TelvarenInSightSystemSettings settings = new TelvarenInSightSystemSettings();

            this.CollectCommonSettings(settings);
            
            settings.CustomViewTableConfiguration = _customViewTableConfiguration;
            settings.JobLoadLocationConfiguration = _jobFileLocation;
            __inSightAllSystemsSettings.SetSettings(settings);
            ITelvarenSettingsStorageService storageService = TelvarenPlatformServices.GetService<ITelvarenSettingsStorageService>();
            if (storageService != null)
            {
                storageService.SaveSettings(__inSightAllSystemsSettings);
            }
        }
        /// <summary>
        /// Shared by every instance in the process and loaded only once by
        /// InitializeInSightSystemsSettings.
        /// </summary>
        private static TelvarenInSightAllSystemsSettings __inSightAllSystemsSettings = null;

        /// <summary>
        /// Loads the shared settings on first use. A missing storage service, a load error or a
        /// null result falls back to new default settings.
        /// </summary>
        private void InitializeInSightSystemsSettings()
        {
            if (__inSightAllSystemsSettings != null) return;
            ITelvarenSettingsStorageService storeServ = TelvarenPlatformServices.GetService<ITelvarenSettingsStorageService>();
            if (storeServ != null)
            {
                try
                {
                    __inSightAllSystemsSettings = (TelvarenInSightAllSystemsSettings) storeServ.GetSettings(typeof(TelvarenInSightAllSystemsSettings));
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
        #endregion

        #region ITelvarenEditCustomViewService
        static readonly ITelvarenNamedItem __imageAndGraphicsName = new TelvarenNamedItem("ImageWithGraphics", "Image with Graphics", "Image with graphics");
        static readonly ITelvarenNamedItem __customViewName = new TelvarenNamedItem("CustomView", "Custom View", "Custom View");
        static readonly ITelvarenNamedItem __imageOnlyName = new TelvarenNamedItem(new TelvarenNamedItem("ImageOnly", "Image", "Image only"));
        static readonly ITelvarenNamedItem __editConfigurationName = new TelvarenNamedItem(new TelvarenNamedItem("EditConfiguration", Strings.ConfigureCustomView, "Edits the custom view configuration"));
        static readonly ITelvarenNamedItem __trainFontName = new TelvarenNamedItem(new TelvarenNamedItem("TrainFont", Strings.TrainFont, "Allows fonts to be trained"));
        #endregion

        #region OCRAutoTune
        /// <summary>
        /// Clears the reference when the auto-tune screen is disposed, so the state handler does
        /// not try to close a screen that no longer exists.
        /// </summary>
        private void AutoTuneScreen_Disposed(Object sender, EventArgs args)
        {
            _autoTuneScreen = null;
        }
        #endregion
    }
}
