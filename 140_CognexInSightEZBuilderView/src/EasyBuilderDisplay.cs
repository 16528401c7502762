/*
 * Hosts a sensor image display inside a split view with a filmstrip, a focus metric control, tool
 * directions and a status bar, and serves as the IJobView that a JobViewController writes status
 * text, colours and job usage into. TrySetDevice picks the device, resolves network devices, loads
 * its per-sensor options from the shared JobViewOptions.Options list and hands the device to the
 * EasyBuilderSystem. InternalBeginConnect starts a display connection, and
 * mDisplay_ConnectCompleted checks the result, disconnects unsupported sensors and raises
 * ConnectCompleted. Whenever the display's InSight changes, it is pushed into the controller, the
 * EasyBuilderSystem and the focus metric control. Grid opacity, filmstrip visibility and filmstrip
 * mode are written back to the per-sensor options as they change. Disposal unhooks every handler
 * held on the display, the option singletons and the system.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Sensor;

using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Theme;
using Cognex.Common;
using Cognex.InSight.Controls.Filmstrip;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.Explorer;
using Cognex.InSight.Explorer.Resources;
using Cognex.InSight.EZBuilderView.ContextPane;
using Cognex.Explorer.InSight;
using Cognex.InSight.Net;
using Cognex.InSight.Controls.Display.Internal;
using System.Drawing;
using System.Globalization;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.Properties;
using Cognex.Explorer.InSight.JobView.Internal;
using Cognex.Explorer.InSight.JobView;
using Cognex.InSight.Validation;
using Cognex.InSight.Internal;
using System.Resources;
using Telerik.WinControls.UI;
using Telerik.WinControls;

using StatusMode = Cognex.Explorer.InSight.JobView.Internal.StatusMode;
using FocusMetricControl = Cognex.Explorer.InSight.JobView.FocusMetricControl;
using SolmetorFilmstripMode = Cognex.InSight.Controls.Display.Internal.SolmetorFilmstripMode;


namespace Cognex.InSight.EZBuilderView
{
    public partial class EasyBuilderDisplay : UserControl, IJobView, ISolmetorEasyBuilderConnectionModeProvider
    {
        /// <summary>
        /// Set once in the public constructor and used to refresh the network tree, change the
        /// active classic user and update sensor icons; none of these calls check it for null.
        /// </summary>
        private readonly ISolmetorExplorer mExplorer;

        /// <summary>
        /// Host string passed to the display by the last InternalBeginConnect. TrySetDevice
        /// compares it with the new device's host string to decide whether to raise Connect, and
        /// resets it to empty when no device is set.
        /// </summary>
        private string mConnectedHost = null;
        #region Common ImageList interface

        /// <summary>
        /// Gates the Trace.WriteLineIf calls in DoDispose by trace level.
        /// </summary>
        private static readonly TraceSwitch mSwitch = new TraceSwitch(
            "EasyBuilderDisplay", "Trace Level");

        private static ResourceManager sResources = new ResourceManager(
                    "Cognex.Explorer.InSight.EZBuilderView.Resources.EasyBuilderView",
                    typeof(EasyBuilderDisplay).Assembly);


        #region import to support WndProc
        /// <summary>
        /// Standard Win32 edit-control messages. Of these, only WM_CLEAR is sent, through
        /// SendMessage, to the window that has keyboard focus.
        /// </summary>
        private const int WM_CUT = 0x300;
        private const int WM_COPY = 0x301;
        private const int WM_PASTE = 0x302;
        private const int WM_CLEAR = 0x303;
        /// <summary>
        /// Sends a message synchronously to a native window handle, here the handle returned by
        /// GetFocus.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(HandleRef hwnd, int wMsg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Returns the handle of the window on this thread that has keyboard focus.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr GetFocus();
        #endregion
        #endregion

        /// <summary>
        /// Panel1 holds the image display and Panel2 the filmstrip. Collapsing Panel2 is how the
        /// filmstrip is hidden.
        /// </summary>
        private SplitContainer mSplitContainer;
        /// <summary>
        /// Created in the constructor before TrySetDevice and ToolDirectionsControl are used,
        /// because both read it. DoDispose disposes it and sets it to null.
        /// </summary>
        private EasyBuilderSystem mEasyBuilderSystem;
        private JobViewController mController;

        /// <summary>
        /// Value copied from JobViewOptions.LockedConnections and applied as the InSight's
        /// ExclusiveConnection whenever the display connects or the option changes.
        /// </summary>
        private bool mLockConnection = false;
        /// <summary>
        /// Set only by InternalBeginConnect, so mDisplay_ConnectCompleted handles only connections
        /// started through this control. The handler clears it again.
        /// </summary>
        private bool mDisplayIsConnecting = false;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Shortcut-key table returned by SolmetorAction.InitializeActionFields for this control.
        /// </summary>
        private Hashtable mShortcutKeys = null;

        /// <summary>
        /// Current device, which may differ from the object passed to TrySetDevice, because network
        /// devices are replaced by their resolved sensor. It is null after a failed resolve or any
        /// exception.
        /// </summary>
        private ISolmetorDevice mDevice;

        /// <summary>
        /// Runs every 500 ms while the I/O status is Online and alternates the I/O label's
        /// background colour. Its Tag field holds the flash phase.
        /// </summary>
        private System.Windows.Forms.Timer mStatusFlashTimer;

        private RadPanel mPnlFilmstrip;
        private Cognex.InSight.Controls.UI.StatusBar staStatusBar;
        private RadLabelElement staStatusInformation;
        private RadLabelElement staIPSec;
        private RadLabelElement staIoStatus;
        private RadLabelElement staJobAvailability;
        private RadLabelElement staState;
        private TableLayoutPanel layout;
        private RadLabelElement staVersionMismatch;
        private RadLabelElement radLabelElement1;
        private RadLabelElement radLabelElement2;
        private System.Windows.Forms.ToolTip mToolTip;
        private SolmetorInSightDisplay mDisplay;
        private ExplorerImageList mImageSource;
        private FilmstripControl mFilmstrip;
        private System.Windows.Forms.Label lblShowingQueuedResults;
        private FocusMetricControl mFocusMetricControl;

        private IToolDirectionsControl mToolDirectionsControl;
        /// <summary>
        /// Default tool directions control, assigned to ToolDirectionsControl in the constructor.
        /// </summary>
        private AddToolControl mDefaultToolDirectionsControl;

        private readonly SolmetorActionToggle _ViewFilmstrip;
        private readonly SolmetorActionToggle _ViewFocusMetric;
        private readonly SolmetorAction _ResultsQueueSettings;

        /// <summary>
        /// Mode chosen by UpdateEasyBuilderModeTag, which also copies it into the display. It is
        /// exposed through ISolmetorEasyBuilderConnectionModeProvider.
        /// </summary>
        private SolmetorEasyBuilderConnectionMode mEasyBuilderMode;

        internal readonly DisplayOpenJobViewDialogs mOpenDialogs;

        private RadWaitingBarElement mWaitingProgressBar;
        private RadLabelElement mWaitingProgressLabel;

        /// <summary>
        /// Guards DoDispose so that repeated disposal does nothing. It stays false if
        /// DisconnectEvents throws.
        /// </summary>
        private bool disposed = false;

        private PointF mImageOffset = PointF.Empty;
        private readonly System.Threading.SynchronizationContext m_SynchronizationContext = System.Threading.SynchronizationContext.Current;

        #region Constructors

        /// <summary>
        /// Chains with every argument null: no container, no device, no explorer and no saved
        /// settings. TrySetDevice(null) then returns immediately, and InitializeFileDialog skips
        /// both branches.
        /// </summary>
        private EasyBuilderDisplay()
            : this(null, null, null, null)
        {
        }

        /// <summary>
        /// The order of steps matters. The EasyBuilderSystem exists before ToolDirectionsControl
        /// and TrySetDevice read it. The filmstrip is bound before InitializeJobViewOptions loads
        /// sensor options into it. LoadSettings runs last, so saved view settings override what
        /// option loading chose.
        /// </summary>
        public EasyBuilderDisplay(IContainer components, ISolmetorDevice device, ISolmetorExplorer explorer, Hashtable options)
        {
            //
            // Required for Windows Form Designer support
            //
            if (components != null) components.Add(this);

            InitializeComponent();

            #region Init Waiting Panel

            // Adds the waiting indicator to the status bar before any WaitingForResponse call
            // toggles it.
            this.InitializeWaitingArea();
            #endregion


            // The version mismatch label starts visible. SetVersionMismatch only changes its
            // tooltip and image.
            this.IsMismatchWarningVisible = true;
            // Created disabled. SetIOInformation enables it only for StatusMode.Online.
            mStatusFlashTimer = new System.Windows.Forms.Timer { Enabled = false, Interval = 500 };
            mStatusFlashTimer.Tick += new EventHandler(ToggleIOStatusColor);
            InitializeColorScheme();
            // Assigns a static default, so each construction resets the snippet string resources
            // for every user of SolmetorSnippetLocalization.
            SolmetorSnippetLocalization.DefaultResourceManager = new ResourceManager(
                "Cognex.InSight.EZBuilderView.Resources.SnippetStrings.EZBToolStrings",
                typeof(EasyBuilderDisplay).Assembly);
            mEasyBuilderSystem = new EasyBuilderSystem();
            // The system shares this control's display, so its Display.Edit is the same object the
            // constructor configures below, and TrySetDevice sets FileDialogCurrentDevice on it.
            mEasyBuilderSystem.Display = mDisplay;
            mEasyBuilderSystem.Device = device;
            // Used-row updates recompute the free job percentage on the status bar through
            // UpdateJobAvailability.
            mEasyBuilderSystem.OnUsedRowsUpdated += new EventHandler(mEasyBuilderSystem_OnUsedRowsUpdated);
            mEasyBuilderSystem.InSightChanged += new EventHandler(this.mEasyBuilderSystem_InSightChanged);
            mEasyBuilderSystem.EasyBuilderJobChanged += new EventHandler(this.mEasyBuilderSystem_EasyBuilderJobChanged);

            // The setter hands the current EZSystem to the control, so this must follow creation
            // of mEasyBuilderSystem.
            ToolDirectionsControl = mDefaultToolDirectionsControl;
            // With a non-null device, this resolves the device if needed, loads its sensor options
            // and sets the system's device. Nothing subscribes to Connect or SensorChanged yet, so
            // those events reach no one here.
            TrySetDevice(device);
            mExplorer = explorer;

            // Connect up the ShortcutKeys for this control.
            mShortcutKeys = SolmetorAction.InitializeActionFields(this);

            // Filmstrip and focus metric toggles start enabled, and the results queue settings
            // action starts disabled.
            SolmetorAction.SetEnabled(ViewFilmstrip, true);
            SolmetorAction.SetEnabled(ViewFocusMetric, true);
            SolmetorAction.SetEnabled(ResultsQueueSettings, false);


            // Gives the filmstrip panel exactly the filmstrip's height. For example, a
            // 600-pixel-high container and a 120-pixel filmstrip give a splitter distance of 480,
            // so the image panel gets 480 pixels.
            mSplitContainer.SplitterDistance = mSplitContainer.Size.Height - mFilmstrip.Height;


            mDisplay.RecordPlaybackSelectFormatBufferViewType = typeof(SelectFormatBufferDialog);
            // Network tree and classic user refresh requests from the display's editor go to the
            // explorer, and DisconnectEvents removes both handlers.
            mDisplay.Edit.NetworkTreeRefreshNeeded += new EventHandler(Edit_NetworkTreeRefreshNeeded);
            mDisplay.Edit.ClassicUserRefreshNeeded += new EventHandler(Edit_ClassicUserRefreshNeeded);

            // Initialize the SolmetorFile dialog's action with this device and common explorer plugin
            InitializeFileDialog(device, explorer);

            // initialize job view controller
            mController = new JobViewController(this);
            // The controller drives the IJobView members of this control. It needs the display
            // before InSight changes are forwarded to it.
            mController.Display = mDisplay;
            mOpenDialogs = new DisplayOpenJobViewDialogs();

            // The explorer argument is not read. Only the global English-tag option is copied and
            // tracked.
            InitializeExplorerOptions(explorer);

            mFilmstrip.Display = mDisplay;
            // Results queue is the default mode. It is set before ModeChanged is subscribed, so
            // this default is not written back to sensor options, while later mode changes are.
            mFilmstrip.Mode = SolmetorFilmstripMode.ResultsQueue;
            mFilmstrip.ModeChanged += mFilmstrip_ModeChanged;

            // Reads the global job view options and subscribes to their changes, then loads the
            // current device's sensor options with a new recorder.
            InitializeJobViewOptions();

            // A null table leaves the display's current zoom, offset and visibility untouched.
            LoadSettings(options);
        }
        #endregion

        /// <summary>
        /// Initializes the EZB waiting area
        /// </summary>
        private void InitializeWaitingArea()
        {
            // The label and the bar are both inserted at index 0, so the bar ends up leftmost with
            // the label to its right, ahead of the status items the status bar already has.
            this.mWaitingProgressLabel = new RadLabelElement()
            {
                Text = Cognex.InSight.Controls.Display.Resources.InSightDisplay.WaitingForResponse,
            };
            this.staStatusBar.Items.Insert(0, this.mWaitingProgressLabel);
            // Fixed at 80 pixels wide and at most 12 high, with a 3-pixel top margin. It is shown
            // and animated only through IJobView.WaitingForResponse.
            this.mWaitingProgressBar = new RadWaitingBarElement
            {
                Text = string.Empty,
                MinSize = new Size(80, 0),
                MaxSize = new Size(80, 12),
                Margin = new Padding(0, 3, 0, 0)
            };
            this.staStatusBar.Items.Insert(0, this.mWaitingProgressBar);
        }

        /// <summary>
        /// Re-raised from the EasyBuilderSystem with the original sender, so handlers see the
        /// system, not this control, as sender.
        /// </summary>
        public event System.EventHandler EasyBuilderJobChanged;
        void mEasyBuilderSystem_EasyBuilderJobChanged(object sender, EventArgs e)
        {
            if (EasyBuilderJobChanged != null)
            {
                this.EasyBuilderJobChanged(sender, e);
            }
        }

        /// <summary>
        /// Re-raised from the EasyBuilderSystem with the original sender unchanged.
        /// </summary>
        public event System.EventHandler InSightChanged;
        void mEasyBuilderSystem_InSightChanged(object sender, EventArgs e)
        {
            if (InSightChanged != null)
            {
                this.InSightChanged(sender, e);
            }
        }

        private void Edit_NetworkTreeRefreshNeeded(object sender, EventArgs e)
        {
            this.mExplorer.RefreshTree();
        }

        /// <summary>
        /// Reads the connected user from the display's current InSight, so it relies on the display
        /// holding an InSight when the editor asks.
        /// </summary>
        void Edit_ClassicUserRefreshNeeded(object sender, EventArgs e)
        {
            this.mExplorer.ChangeActiveClassicUser(this.InSight.ConnectedUser);
        }

        public Cognex.InSight.Controls.Display.SolmetorInSightDisplay Display
        {
            get { return mDisplay; }
        }

        public EasyBuilderSystem EZSystem
        {
            get { return mEasyBuilderSystem; }
        }

        /// <summary>
        /// A null sensor leaves the editor's current file dialog device unchanged. With several
        /// enumerators, only the first SolmetorInSightEnumerator is used.
        /// </summary>
        private void InitializeFileDialog(ISolmetorDevice sensor, ISolmetorExplorer explorer)
        {
            if (sensor != null)
                mDisplay.Edit.FileDialogCurrentDevice = sensor;
            if (explorer != null)
            {
                foreach (ISolmetorDeviceEnumerator deviceEnumerator in explorer.DeviceEnumerators)
                {
                    if (deviceEnumerator is SolmetorInSightEnumerator)
                    {
                        mDisplay.Edit.FileDialogDeviceEnumerator = deviceEnumerator;
                        break;
                    }
                }
            }
        }

        private void InitializeExplorerOptions(ISolmetorExplorer explorer)
        {
            // Copies the current value once, then follows later changes through the handler.
            // DisconnectEvents removes the subscription from the global options object.
            mEasyBuilderSystem.EnglishOnlyTags = ExplorerOptions.Options.UseEnglishSymbolicTagsForEasyBuilder;
            ExplorerOptions.Options.UseEnglishSymbolicTagsForEasyBuilderChanged += Options_UseEnglishSymbolicTagsForEasyBuilderChanged;
        }

        private void Options_UseEnglishSymbolicTagsForEasyBuilderChanged(object sender, EventArgs e)
        {
            mEasyBuilderSystem.EnglishOnlyTags = ExplorerOptions.Options.UseEnglishSymbolicTagsForEasyBuilder;
        }
        /// <summary>
        /// Global options are copied into the display and recorder defaults. The two change
        /// subscriptions on the shared options object are removed in DisconnectEvents.
        /// </summary>
        private void InitializeJobViewOptions()
        {
            // get options 
            JobViewOptions options = JobViewOptions.Options;

            // Only stored here. It takes effect on the InSight when UpdateLockedConnection runs
            // after a connect or an option change.
            mLockConnection = options.LockedConnections;
            mDisplay.ConfirmOnlineTransitions = options.ConfirmOnlineTransitions;
            mDisplay.SnippetPath = options.GetSnippetPath();

            // listen for option changes
            options.LockedConnectionsChanged += Options_LockedConnectionsChanged;
            options.ConfirmOnlineTransitionsChanged += Options_ConfirmOnlineTransitionsChanged;

            // update our focusMetric object
            mFocusMetricControl.AutoShowOnLiveMode = options.FocusMetricVisible;

            // apply recorder options in case the recorder gets changed
            DisplayRecorderSystemDefaults.RecordFolder = options.RecordFolder;
            // These are static recorder defaults, so they affect every recorder created
            // afterwards, not just this display's.
            DisplayRecorderSystemDefaults.RecordMaxLimit = options.RecordMaxLimit;
            DisplayRecorderSystemDefaults.RecordMax = options.RecordMax;
            DisplayRecorderSystemDefaults.RecordResolution = options.RecordResolution;
            DisplayRecorderSystemDefaults.RecordFilenameFormat = options.RecordFileFormat;
            DisplayRecorderSystemDefaults.RecordBitDepth = options.RecordBitDepth;

            // load sensor options if we have a sensor
            LoadSensorOptions(true);
        }

        #region unused but keep it. Hooks in future
        private void InitializeColorScheme()
        {
        }
        #endregion

        public FilmstripControl FilmstripControl
        {
            get { return mFilmstrip; }
        }

        /// <summary>
        /// Applies the saved options for the current device's SensorID, or creates and registers an
        /// entry built from the display's current state. newRecorder decides whether a fresh
        /// recorder is created when no stored recorder options exist. With no device, nothing
        /// happens.
        /// </summary>
        private void LoadSensorOptions(bool newRecorder)
        {
            JobViewOptions options = JobViewOptions.Options;
            if (this.Device != null)
            {
                JobViewSensorOptions sensorOptions = options.FindSensorOptions(this.Device.SensorID);
                var sensor = this.Device as SolmetorInSightSensor;
                // Sensors that support the lite UI get the filmstrip hidden whenever a new
                // filmstrip options object is created for them.
                var supportsLiteUI = sensor != null && sensor.SupportsLiteUI;

                if (sensorOptions != null)
                {
                    mDisplay.GridOpacity = sensorOptions.GridOpacity;
                    // The stored ShowPlaybackQueue flag selects Playback mode, otherwise
                    // ResultsQueue.
                    mFilmstrip.Mode = (sensorOptions.ShowPlaybackQueue) ? SolmetorFilmstripMode.Playback : SolmetorFilmstripMode.ResultsQueue;
                    // Stored recorder options go onto the existing recorder. Only when none are
                    // stored and newRecorder is true is a new recorder created, named after the
                    // device.
                    if (sensorOptions.Recorder != null)
                    {
                        mDisplay.Recorder.Options = sensorOptions.Recorder;
                    }
                    else if (newRecorder)
                    {
                        mDisplay.Recorder = new SolmetorInSightDisplayRecorder(mDisplay, this.Device.Name);
                    }

                    // Older entries may lack filmstrip options. A default object is created and
                    // saved in the entry so later visibility writes have a target.
                    if (sensorOptions.Filmstrip == null)
                    {
                        sensorOptions.Filmstrip = new SolmetorFilmstripResultsQueueOptions();
                        if (supportsLiteUI)
                        {
                            sensorOptions.Filmstrip.ShowFilmstrip = false;
                        }
                    }

                    mFilmstrip.Options = sensorOptions.Filmstrip;
                    // Showing or hiding also writes the visibility back through
                    // UpdateFilmstripVisibleOption, which finds this same entry.
                    ChangeFilmstripVisibility(sensorOptions.Filmstrip);
                }
                else
                {
                    // No entry exists for this sensor, so the global default grid opacity applies
                    // and a new entry is built from the resulting state.
                    mDisplay.GridOpacity = (double)options.DefaultGridOpacity;
                    if (newRecorder) mDisplay.Recorder = new SolmetorInSightDisplayRecorder(mDisplay, this.Device.Name);
                    JobViewSensorOptions jobFilmSensorOptions;
                    // Uses the filmstrip's current options when it has some, otherwise passes null
                    // filmstrip options. The playback flag always starts false.
                    if (mFilmstrip.Options != null)
                    {
                        jobFilmSensorOptions = new JobViewSensorOptions(this.Device.SensorID, mDisplay.GridOpacity,
                            mDisplay.Recorder.Options, mFilmstrip.Options, false);
                    }
                    else
                    {
                        jobFilmSensorOptions = new JobViewSensorOptions(this.Device.SensorID, mDisplay.GridOpacity,
                            mDisplay.Recorder.Options, null, false);
                    }
                    if (supportsLiteUI)
                    {
                        jobFilmSensorOptions.Filmstrip.ShowFilmstrip = false;
                    }
                    // Registering the entry means later changes to grid opacity, filmstrip
                    // visibility and mode update it in place instead of creating another.
                    options.SensorOptions.Add(jobFilmSensorOptions);

                    ChangeFilmstripVisibility(jobFilmSensorOptions.Filmstrip);
                }
            }
        }

        /// <summary>
        /// A null options object leaves the filmstrip as it is.
        /// </summary>
        private void ChangeFilmstripVisibility(SolmetorFilmstripResultsQueueOptions options)
        {
            if (options == null)
                return;

            if (options.ShowFilmstrip)
            {
                this.DoViewFilmstrip();
            }
            else
            {
                this.DontViewFilmstrip();
            }
        }

        /// <summary>
        /// Removes every handler this control holds on the display, filmstrip, focus metric
        /// control, the global option singletons and the EasyBuilderSystem. The singletons outlive
        /// this control, so these must be removed before disposal.
        /// </summary>
        private void DisconnectEvents()
        {
            mDisplay.ConnectedChanged -= mDisplay_ConnectedChanged;
            mDisplay.GridOpacityChanged -= mDisplay_GridOpacityChanged;
            mDisplay.InSightChanged -= this.mDisplay_InSightChanged;
            mDisplay.ConnectCompleted -= this.mDisplay_ConnectCompleted;

            if (mFilmstrip != null)
            {
                mFilmstrip.VisibleChanged -= this.mFilmstrip_VisibleChanged;
                mFilmstrip.ModeChanged -= this.mFilmstrip_ModeChanged;
            }
            mFocusMetricControl.VisibleChanged -= this.mFocusMetricControl_VisibleChanged;
            this.Load -= this.Form1_Load;
            JobViewOptions.Options.LockedConnectionsChanged -= this.Options_LockedConnectionsChanged;
            JobViewOptions.Options.ConfirmOnlineTransitionsChanged -= this.Options_ConfirmOnlineTransitionsChanged;
            ExplorerOptions.Options.UseEnglishSymbolicTagsForEasyBuilderChanged -= this.Options_UseEnglishSymbolicTagsForEasyBuilderChanged;
            mEasyBuilderSystem.OnUsedRowsUpdated -= this.mEasyBuilderSystem_OnUsedRowsUpdated;
            mEasyBuilderSystem.InSightChanged -= this.mEasyBuilderSystem_InSightChanged;
            mEasyBuilderSystem.EasyBuilderJobChanged -= this.mEasyBuilderSystem_EasyBuilderJobChanged;
            mDisplay.Edit.NetworkTreeRefreshNeeded -= this.Edit_NetworkTreeRefreshNeeded;
            mDisplay.Edit.ClassicUserRefreshNeeded -= this.Edit_ClassicUserRefreshNeeded;
        }


        /// <summary>
        /// Runs once, guarded by disposed. Event handlers are removed first; a failure there is
        /// traced and rethrown, leaving the rest undone and disposed still false.
        /// </summary>
        private void DoDispose()
        {
            if (!disposed)
            {
                Trace.WriteLineIf(mSwitch.TraceInfo, "Disposing EasyBuilderViewForm");
                try
                {
                    DisconnectEvents();
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(mSwitch.TraceError, "DisposeInSightAndClient: " + ex.Message);
                    throw;
                }


                // Clearing the property detaches the EZSystem from the current tool directions
                // control.
                ToolDirectionsControl = null;
                // Setting InSight to null clears it in the controller, the system and the focus
                // metric control. It runs while those objects still exist.
                this.InSight = null;


                mFilmstrip.UnbindButtonActions();

                // Dissociate the controller from the display before disposing it, so that the job recorders
                // no longer hold on to the SolmetorInSightDisplay's events.
                if (mController != null)
                {
                    mController.Display = null;
                    mController.Dispose();
                    mController = null;
                }
                if (mEasyBuilderSystem != null)
                {
                    mEasyBuilderSystem.Dispose();
                    mEasyBuilderSystem = null;
                }

                if (this.mDisplay != null)
                {
                    // Only the reference is dropped here. The display itself is not disposed in
                    // this method.
                    this.mDisplay = null;
                }

                // The Tick handler is removed before the timer is disposed.
                if (mStatusFlashTimer != null)
                {
                    mStatusFlashTimer.Tick -= ToggleIOStatusColor;
                    mStatusFlashTimer.Dispose();
                    mStatusFlashTimer = null;
                }

                disposed = true;
                // Disposal has already run, so the finalizer is no longer needed.
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Calls Dispose(false), which skips DoDispose and the component container and only runs
        /// the base disposal.
        /// </summary>
        ~EasyBuilderDisplay()
        {
            Dispose(false);
        }

        public IToolDirectionsControl ToolDirectionsControl
        {
            get { return mToolDirectionsControl; }
            // Clearing EZSystem on the old control first keeps two controls from holding the
            // system at once. A null value leaves no control attached.
            set
            {
                // when not null: the provided IToolDirectionsControl must derive from the UserControl
                //                base class. 
                // when null: Sets the tool directions control to the applications default tool
                //            directions control.
                if (mToolDirectionsControl != null)
                    mToolDirectionsControl.EZSystem = null;

                mToolDirectionsControl = value;

                if (mToolDirectionsControl != null)
                    mToolDirectionsControl.EZSystem = EZSystem;
            }
        }


        /// <summary>
        /// Built from Host, which is null unless the device is a SolmetorInSightSensor.
        /// </summary>
        private string HostConnectString
        {
            get
            {
                return GetHostConnectString(Host);
            }
        }

        /// <summary>
        /// An address of A and a name of N give "A~N". A missing or invalid address gives the name
        /// alone.
        /// </summary>
        private string GetHostConnectString(SolmetorHost host)
        {
            string hostString;

            if (host.IPAddress == null ||
                SolmetorHost.IsValidHostIPAddress(host.IPAddressString) == false)
            {
                hostString = host.Name;
            }
            else
            {
                // add character to use unique IP instead of Name when creating SolmetorInSight object
                hostString = host.IPAddressString + "~" + host.Name;
            }

            return hostString;
        }

        #region IPaletteListener support

        /// <summary>
        /// This view never enables palette insert, tools or graphics: each getter returns false and
        /// each setter ignores its value.
        /// </summary>
        public bool PaletteInsertEnabled
        {
            get { return false; }
            set { }
        }

        public bool PaletteToolsEnabled
        {
            get { return false; }
            set { }
        }

        public bool PaletteGraphicsEnabled
        {
            get { return false; }
            set { }
        }
        public bool PaletteForDialog
        {
            set
            {
            }
        }
        #endregion

        private void mStatusBar_DrawItem(
          object sender, StatusBarDrawItemEventArgs sbdevent)
        {
        }

        /// <summary>
        /// For an emulator host, only an informational restart message is shown and no reset is
        /// attempted. For other hosts, a Yes answer resets the system, and any failure is reported
        /// in a warning box instead of being thrown.
        /// </summary>
        private void PromptForInSightRestart(string hostName,
          SolmetorHostType systemType)
        {
            if (systemType == SolmetorHostType.Emulator)
            {
                SolmetorMessageBox.Show(
                  String.Format(CultureInfo.CurrentCulture,
                  Resource.PromptRestartPCInSightMessage, hostName),
                  Resource.PromptRestartInSightCaption,
                  SolmetorMessageBoxButtons.OK,
                  SolmetorMessageBoxIcons.Information);
                return;
            }

            SolmetorDialogResult result;
            result = SolmetorMessageBox.Show(
              String.Format(CultureInfo.CurrentCulture,
              Resource.PromptRestartInSightMessage, hostName),
              Resource.PromptRestartInSightCaption,
              SolmetorMessageBoxButtons.YesNo,
              SolmetorMessageBoxIcons.Question);

            if (result == SolmetorDialogResult.Yes)
            {
                try
                {
                    InSight.ResetSystem(false);
                }
                catch (SolmetorNetworkException ex)
                {
                    // Network failures use the err_5302 message, and all other failures use
                    // err_5301. Each is formatted with the host name and the exception message.
                    SolmetorMessageBox.Show(
                      String.Format(CultureInfo.CurrentCulture,
                      Resource.err_5302, hostName, ex.Message),
                      Resource.GeneralStringError,
                      SolmetorMessageBoxButtons.OK,
                      SolmetorMessageBoxIcons.Warning);
                }
                catch (SolmetorException ex)
                {
                    SolmetorMessageBox.Show(
                      String.Format(CultureInfo.CurrentCulture,
                      Resource.err_5301, hostName, ex.Message),
                      Resource.GeneralStringError,
                      SolmetorMessageBoxButtons.OK,
                      SolmetorMessageBoxIcons.Warning);
                }
                catch (Exception ex)
                {
                    SolmetorMessageBox.Show(
                      String.Format(CultureInfo.CurrentCulture,
                      Resource.err_5301, hostName, ex.Message),
                      Resource.GeneralStringError,
                      SolmetorMessageBoxButtons.OK,
                      SolmetorMessageBoxIcons.Warning);
                }
            }
        }
        #region IJobView Implementation

        String IJobView.FormName
        {
            get { return Resources.EZBuilderView.EasyBuilderView; }
        }

        bool IJobView.DisplayEnabled
        {
            set { mDisplay.Enabled = value; }
        }

        /// <summary>
        /// Each status setter colours its label from the mode's associated colour through
        /// UpdatePanelColor before setting the text.
        /// </summary>
        void IJobView.SetStatusInformation(String value, StatusMode mode)
        {
            this.UpdatePanelColor(this.staStatusInformation, mode.GetAssociatedColor());
            this.staStatusInformation.Text = value;
        }

        void IJobView.SetStateInformation(String text, StatusMode mode)
        {
            this.UpdatePanelColor(this.staState, mode.GetAssociatedColor());
            this.staState.Text = text;
        }

        void IJobView.SetIPSecInformation(string text, StatusMode mode)
        {
            this.UpdatePanelColor(this.staIPSec, mode.GetAssociatedColor());
            this.staIPSec.Text = text;
        }

        /// <summary>
        /// Sets only the tooltip and image. The label's visibility is controlled by
        /// IsMismatchWarningVisible.
        /// </summary>
        void IJobView.SetVersionMismatch(string mismatchText, Bitmap bmp)
        {
            this.staVersionMismatch.ToolTipText = mismatchText;
            this.staVersionMismatch.Image = bmp;
        }

        /// <summary>
        /// Non-online modes stop flashing and show the mode's colour. Online starts the 500 ms
        /// flash timer with Tag true, so the first tick turns the label transparent.
        /// </summary>
        void IJobView.SetIOInformation(String text, StatusMode mode)
        {
            this.staIoStatus.Text = text;
            if (mode != StatusMode.Online)
            {
                mStatusFlashTimer.Enabled = false;
                this.staIoStatus.Tag = false;
                this.UpdatePanelColor(this.staIoStatus, mode.GetAssociatedColor());
            }
            else
            {
                mStatusFlashTimer.Enabled = true;
                this.staIoStatus.Tag = true; // Flashing toggles this flag
                this.UpdatePanelColor(this.staIoStatus, StatusMode.Online.GetAssociatedColor());
            }
        }

        /// <summary>
        /// The text colour is derived from the background by ColorUtils so the text stays readable
        /// on it.
        /// </summary>
        private void UpdatePanelColor(RadLabelElement label, Color backColor)
        {
            label.SetBackgroundColor(backColor);
            label.SetForegroundColor(ColorUtils.GetReadableForecolor(backColor, true));
        }

        /// <summary>
        /// Alternates the I/O label's background. With Tag true it goes transparent and Tag becomes
        /// false, and on the next tick it goes light gray and Tag becomes true. The early return
        /// ignores a tick that arrives after the timer was disabled.
        /// </summary>
        private void ToggleIOStatusColor(object sender, EventArgs e)
        {
            if (!mStatusFlashTimer.Enabled)
            {
                return;
            }

            Color lightGray = Color.LightGray;
            Color transparent = Color.Transparent;
            // Comparing with true.Equals treats any Tag that is not the boxed value true,
            // including null, as false.
            bool flag = true.Equals(this.staIoStatus.Tag);
            Color flashColor = ((flag == true) ? transparent : lightGray);
            this.UpdatePanelColor(this.staIoStatus, flashColor);
            this.staIoStatus.Tag = !flag;
        }

        string IJobView.Time
        {
            set { }
        }

        string IJobView.TotalJobTime
        {
            set { }
        }

        /// <summary>
        /// Equal values are ignored, so the status text is recomputed only when the count changes.
        /// </summary>
        int IJobView.AvailableCells
        {
            set
            {
                if (mAvailableCells != value)
                {
                    mAvailableCells = value;
                    UpdateJobAvailability();
                }
            }
        }

        int IJobView.MaxAllocatedCells
        {
            set
            {
                if (mMaxAllocatedCells != value)
                {
                    mMaxAllocatedCells = value;
                    UpdateJobAvailability();
                }
            }
        }

        /// <summary>
        /// Shows or hides the bar and its label together and starts or stops the bar's animation to
        /// match.
        /// </summary>
        bool IJobView.WaitingForResponse
        {
            set
            {
                this.mWaitingProgressBar.SetVisible(value);
                this.mWaitingProgressLabel.SetVisible(value);
                if (value)
                {
                    this.mWaitingProgressBar.StartWaiting();
                }
                else
                {
                    this.mWaitingProgressBar.StopWaiting();
                }
            }
        }

        void IJobView.ChangeToolPalette(bool reset)
        {
        }

        // The view has no tool tree of its own; the size the explorer asks for is kept for it.
        private bool mLargeTreeIcons;

        bool IJobView.LargeTreeIcons
        {
            get { return mLargeTreeIcons; }
            set { mLargeTreeIcons = value; }
        }

        /// <summary>
        /// Asks the explorer to update the network tree icon for the given sensor. Nothing happens
        /// when no device is set.
        /// </summary>
        void IJobView.ChangeSensorIcon(string sensorID, bool connected)
        {
            if (this.Device != null)
            {
                mExplorer.UpdateNetworkTree(
                  this.Device.SensorID,
                  sensorID,
                  connected);
            }
        }

        /// <summary>
        /// Raises FileListChanged on this control. SettingsChanged instead asks the sensor itself
        /// to raise its file list event.
        /// </summary>
        void IJobView.UpdateFileList()
        {
            if (this.FileListChanged != null)
                this.FileListChanged(this, EventArgs.Empty);
        }

        public event EventHandler FileListChanged;

        void IJobView.SettingsChanged()
        {
            var sensor = this.Device as SolmetorInSightSensor;
            if (sensor != null)
                sensor.FireFileListChanged();
        }

        #endregion

        #region Job usage handling

        private int mAvailableCells;
        private int mMaxAllocatedCells;

        /// <summary>
        /// Shows the free share of the job: used percent from the system for mMaxAllocatedCells,
        /// subtracted from 100, floored at 0, divided by 100 and formatted as a percent. For
        /// example, 40 used gives 0.6, shown as "60%", and 120 used gives 0, shown as "0%".
        /// </summary>
        private void UpdateJobAvailability()
        {
            // While available cells are negative or the maximum is zero or less, the label keeps
            // whatever text it had.
            if (mAvailableCells >= 0 && mMaxAllocatedCells > 0)
            {
                if (mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null)
                {
                    float prcUsed = mEasyBuilderSystem.CalculatePercentageOfJobInUse(this.mMaxAllocatedCells);
                    float prcFree = 100.0f - prcUsed;
                    prcFree = Math.Max(0, prcFree);
                    prcFree /= 100.0f;
                    this.staJobAvailability.Text = String.Format("{0:0%} {1}",
                      prcFree, Resources.EZBuilderView.JobSizeAvailable);
                    this.staJobAvailability.ToolTipText = Resources.EZBuilderView.AvailableDescription;
                }
                else
                {
                    // Without a system or a connected InSight, the text and tooltip are cleared
                    // instead.
                    this.staJobAvailability.Text = String.Empty;
                    this.staJobAvailability.ToolTipText = String.Empty;
                }
            }
        }

        private void mEasyBuilderSystem_OnUsedRowsUpdated(object sender, EventArgs e)
        {
            UpdateJobAvailability();
        }

        #endregion

        bool IJobView.ShowingQueuedResults
        {
            set
            {
                lblShowingQueuedResults.Visible = value;
            }
        }

        #region ViewFilmstrip Action

        public SolmetorActionToggle ViewFilmstrip
        {
            get { return _ViewFilmstrip; }
        }

        /// <summary>
        /// Showing the filmstrip also expands its split panel. The new visibility is saved to the
        /// current sensor's options.
        /// </summary>
        private void DoViewFilmstrip()
        {
            mFilmstrip.Visible = true;
            mSplitContainer.Panel2Collapsed = false;
            UpdateFilmstripVisibleOption();
        }

        private void DontViewFilmstrip()
        {
            mFilmstrip.Visible = false;
            mSplitContainer.Panel2Collapsed = true;
            UpdateFilmstripVisibleOption();
        }

        /// <summary>
        /// Writes the filmstrip's visibility into the current sensor's options entry, or creates
        /// and registers an entry when none exists. With no device, nothing is saved.
        /// </summary>
        private void UpdateFilmstripVisibleOption()
        {
            if (this.Device == null)
                return;

            JobViewSensorOptions sensorOptions = JobViewOptions.Options.FindSensorOptions(this.Device.SensorID);
            if (sensorOptions != null)
            {
                // Assumes the found entry has filmstrip options, which LoadSensorOptions adds when
                // they are missing.
                sensorOptions.Filmstrip.ShowFilmstrip = mFilmstrip.Visible;
            }
            else
            {
                if (mFilmstrip.Options != null)
                {
                    sensorOptions = new JobViewSensorOptions(this.Device.SensorID, mDisplay.GridOpacity,
                        mDisplay.Recorder.Options, mFilmstrip.Options, false);
                }
                else
                {
                    sensorOptions = new JobViewSensorOptions(this.Device.SensorID, mDisplay.GridOpacity,
                        mDisplay.Recorder.Options, null, false);
                }
                JobViewOptions.Options.SensorOptions.Add(sensorOptions);
            }
        }

        /// <summary>
        /// Saves whether the filmstrip is in Playback mode as the sensor entry's ShowPlaybackQueue,
        /// so LoadSensorOptions restores the same mode for that sensor.
        /// </summary>
        private void UpdateFilmstripModeOption()
        {
            if (this.Device == null)
                return;

            JobViewSensorOptions sensorOptions = JobViewOptions.Options.FindSensorOptions(this.Device.SensorID);
            if (sensorOptions != null)
            {
                sensorOptions.ShowPlaybackQueue = (mFilmstrip.Mode == SolmetorFilmstripMode.Playback);
            }
            else
            {
                // A new entry records the current grid opacity, recorder options, filmstrip
                // options and Playback flag together.
                sensorOptions = new JobViewSensorOptions(this.Device.SensorID, mDisplay.GridOpacity,
                    mDisplay.Recorder.Options, mFilmstrip.Options, mFilmstrip.Mode == SolmetorFilmstripMode.Playback);
                JobViewOptions.Options.SensorOptions.Add(sensorOptions);
            }
        }

        #endregion // ViewFilmstrip Action

        #region ViewFocusMetric Action

        public SolmetorActionToggle ViewFocusMetric
        {
            get { return _ViewFocusMetric; }
        }

        /// <summary>
        /// The focus metric is switched through AutoShowOnLiveMode rather than Visible. The choice
        /// is saved in the global FocusMetricVisible option, not per sensor.
        /// </summary>
        private void DoViewFocusMetric()
        {
            if (mFocusMetricControl != null && mFocusMetricControl.IsDisposed == false)
            {
                mFocusMetricControl.AutoShowOnLiveMode = true;
                UpdateFocusMetricVisibleOption();
            }
        }

        private void DontViewFocusMetric()
        {
            if (mFocusMetricControl != null && mFocusMetricControl.IsDisposed == false)
            {
                mFocusMetricControl.AutoShowOnLiveMode = false;
                // Turning it off also hides the control immediately instead of waiting for live
                // mode to change.
                mFocusMetricControl.Visible = false;
                UpdateFocusMetricVisibleOption();
            }
        }

        private void UpdateFocusMetricVisibleOption()
        {
            JobViewOptions.Options.FocusMetricVisible = mFocusMetricControl.AutoShowOnLiveMode;
        }

        #endregion

        #region ResultsQueueSettings Action

        public SolmetorAction ResultsQueueSettings
        {
            get
            {
                return _ResultsQueueSettings;
            }
        }

        private void DoResultsQueueSettings()
        {
        }

        #endregion

        #region EnableActions

        /// <summary>
        /// Whatever value is passed, this setter disables the action.
        /// </summary>
        bool IJobView.ResultsQueueSettingsEnabled
        {
            set
            {
                if (ResultsQueueSettings != null)
                    SolmetorAction.SetEnabled(ResultsQueueSettings, false);
            }
        }

        bool IJobView.ViewFilmstripEnabled
        {
            set
            {
                if (ViewFilmstrip != null)
                    SolmetorAction.SetEnabled(ViewFilmstrip, value);
            }
        }

        /// <summary>
        /// When disabled, the toggle is deactivated first, so a disabled action never shows as
        /// active.
        /// </summary>
        bool IJobView.ViewFocusMetricEnabled
        {
            set
            {
                if (ViewFocusMetric != null)
                {
                    if (value == false)
                    {
                        SolmetorActionToggle.SetActivated(ViewFocusMetric, false);
                    }

                    SolmetorAction.SetEnabled(ViewFocusMetric, value);
                }
            }
        }

        #endregion

        /// <summary>
        /// The getter reads the display's InSight. The setter does not change the display; it only
        /// copies the value into the controller, the system and the focus metric control, each when
        /// present.
        /// </summary>
        private SolmetorInSight InSight
        {
            get { return mDisplay.InSight; }
            set
            {
                if (mController != null)
                    mController.InSight = value;
                if (mEasyBuilderSystem != null)
                    mEasyBuilderSystem.InSight = value;

                if ((mFocusMetricControl != null))
                {
                    mFocusMetricControl.InSight = value;
                    // The focus metric control is also re-bound to the display each time, as it
                    // needs both.
                    mFocusMetricControl.Display = mDisplay;
                }
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Turn the focus to the display
            mDisplay.Focus();
        }

        #region CommonDeviceDisplay-like interface

        /// <summary>
        /// Only SolmetorInSightSensor devices have a host, so any other device, or none, gives
        /// null.
        /// </summary>
        private SolmetorHost Host
        {
            get
            {
                SolmetorHost host = null;
                var inSightSensor = this.Device as SolmetorInSightSensor;
                if (inSightSensor != null)
                    host = inSightSensor.Host;

                return host;
            }
        }



        #endregion

        /// <summary>
        /// Keeps the controller, system and focus metric in step with whatever InSight the display
        /// now holds.
        /// </summary>
        private void mDisplay_InSightChanged(object sender, EventArgs e)
        {
            this.InSight = mDisplay.InSight;
        }

        /// <summary>
        /// Turns a finished connect into a single result. Any exception leads to a disconnect and
        /// is exposed through ConnectException when ConnectCompleted is raised.
        /// </summary>
        private void mDisplay_ConnectCompleted(object sender, SolmetorConnectCompletedEventArgs e)
        {
            if (mDisplayIsConnecting)
            {
                // Selects cell A0 on every completed connect this control started, whether it
                // succeeded or not.
                mDisplay.SelectedRange = new SolmetorCellRange("A0");
                mDisplayIsConnecting = false;
                var exception = e.Exception;
                // No exception yet no InSight: a missing license is reported as
                // SolmetorNotLicensedException, otherwise a NullReferenceException naming InSight
                // is used.
                if (exception == null && this.InSight == null)
                {
                    try
                    {
                        // checking for csv license will throw an exception if not licensed
                        SolmetorLicense.CheckLicense();

                        exception = new NullReferenceException("InSight");
                    }
                    catch (SolmetorNotLicensedException ex)
                    {
                        exception = ex; // not licensed
                    }
                }

                // A sensor that supports EasyBuilder must also expose a Calibrate function, or its
                // firmware is rejected. A sensor without that support must at least support the
                // lite mode.
                if (exception == null)
                {
                    // Before checking anything else make sure the target is a vision sensor.
                    if (this.InSight.Sensor.EZBuilderSupported)
                    {
                        // These check do not throw database access errors
                        SolmetorFunction calFunc = this.InSight.GetInternalIsp().FunctionTable.FindFunction("Calibrate");

                        if (calFunc == null)
                            exception = new SolmetorNetworkException(Resources.EZBuilderView.TheSensorsFirmwareVersionIsNotSupportedByEasybuilder);
                    }
                    else if (!this.InSight.Sensor.EZBuilderLiteSupported)
                    {
                        // A sensor supporting neither mode is rejected with the unsupported sensor
                        // type message.
                        exception = new SolmetorNetworkException(Resources.EZBuilderView.TheSensorTypeIsNotSupportedByEasyBuilder);
                    }
                }

                // A rejected or failed connection is not left open.
                if (exception != null)
                {
                    mDisplay.Disconnect();
                }

                if (ConnectCompleted != null)
                {
                    // The exception is stored only when ConnectCompleted has subscribers, just
                    // before they are called. Handlers read it from ConnectException, where null
                    // means success.
                    mConnectException = exception;
                    ConnectCompleted(this, EventArgs.Empty);
                }
            }
        }

        private System.Exception mConnectException;

        public System.Exception ConnectException
        {
            get { return mConnectException; }
        }

        public event System.EventHandler ConnectCompleted;
        
        #region Save/Load Settings
        /// <summary>
        /// Each value starts from the display's current setting, so a missing key keeps it. A value
        /// that fails to parse is logged and also keeps the current setting. Numbers use the
        /// invariant culture, and the zoom mode name is matched ignoring case.
        /// </summary>
        private void LoadSettings(Hashtable settings)
        {
            // Get the previous display settings
            if (settings != null)
            {
                SolmetorDisplayZoom mode = mDisplay.ImageZoomMode;
                double zoom = mDisplay.ImageScale;
                float offsetX = mDisplay.ImageOffset.X;
                float offsetY = mDisplay.ImageOffset.Y;

                if (settings.ContainsKey("ImageZoomMode"))
                {
                    try
                    {
                        mode = (SolmetorDisplayZoom)Enum.Parse(typeof(SolmetorDisplayZoom), settings["ImageZoomMode"] as string, true);
                    }
                    catch (Exception exception)
                    {
                        ExceptionHelper.Log(exception);
                    }
                }

                if (settings.ContainsKey("ImageScale"))
                {
                    try
                    {
                        zoom = Double.Parse(settings["ImageScale"] as String, CultureInfo.InvariantCulture);
                    }
                    catch (Exception exception)
                    {
                        ExceptionHelper.Log(exception);
                    }
                }

                if (settings.ContainsKey("ImageOffsetX"))
                {
                    try
                    {
                        offsetX = Single.Parse(settings["ImageOffsetX"] as String, CultureInfo.InvariantCulture);
                    }
                    catch (Exception exception)
                    {
                        ExceptionHelper.Log(exception);
                    }
                }

                if (settings.ContainsKey("ImageOffsetY"))
                {
                    try
                    {
                        offsetY = Single.Parse(settings["ImageOffsetY"] as String, CultureInfo.InvariantCulture);
                    }
                    catch (Exception exception)
                    {
                        ExceptionHelper.Log(exception);
                    }
                }

                // Scale and offset only matter in Custom zoom mode, so in every other mode the
                // stored values are ignored.
                mDisplay.ImageZoomMode = mode;
                if (mode == SolmetorDisplayZoom.Custom)
                {
                    mDisplay.ImageScale = zoom;
                    mDisplay.ImageOffset = new System.Drawing.PointF(offsetX, offsetY);
                }

                if (settings.ContainsKey("FilmstripVisible"))
                {
                    try
                    {
                        bool isFilmstripVisible = Boolean.Parse(settings["FilmstripVisible"] as String);
                        // Sets visibility directly instead of through DoViewFilmstrip, so it does
                        // not write into the per-sensor options.
                        mFilmstrip.Visible = isFilmstripVisible;
                        mSplitContainer.Panel2Collapsed = !isFilmstripVisible;
                    }
                    catch (Exception exception)
                    {
                        ExceptionHelper.Log(exception);
                    }
                }


                if (settings.ContainsKey("FocusMetricVisible"))
                {
                    try
                    {
                        bool isFocusMetricVisible = Boolean.Parse(settings["FocusMetricVisible"] as String);
                        // Sets only the control, not the global FocusMetricVisible option.
                        mFocusMetricControl.AutoShowOnLiveMode = isFocusMetricVisible;
                    }
                    catch (Exception exception)
                    {
                        ExceptionHelper.Log(exception);
                    }
                }
            }

        }

        #endregion

        #region Filmstrip actions visible change handler
        /// <summary>
        /// Keeps the filmstrip toggle's activated state in step with the filmstrip's real
        /// visibility, however that visibility changed.
        /// </summary>
        private void mFilmstrip_VisibleChanged(object sender, EventArgs e)
        {
            if (ViewFilmstrip != null && mFilmstrip != null && mFilmstrip.IsDisposed == false)
            {
                SolmetorActionToggle.SetActivated(ViewFilmstrip, mFilmstrip.Visible);
            }
        }

        private void mFilmstrip_ModeChanged(object sender, EventArgs e)
        {
            UpdateFilmstripModeOption();
        }

        /// <summary>
        /// Mirrors the focus metric control's visibility onto its toggle action.
        /// </summary>
        private void mFocusMetricControl_VisibleChanged(object sender, EventArgs e)
        {
            if (ViewFocusMetric != null && mFocusMetricControl != null && mFocusMetricControl.IsDisposed == false)
            {
                SolmetorActionToggle.SetActivated(ViewFocusMetric, mFocusMetricControl.Visible);
            }
        }
        #endregion

        #region Options handlers

        void Options_ConfirmOnlineTransitionsChanged(object sender, EventArgs e)
        {
            mDisplay.ConfirmOnlineTransitions = JobViewOptions.Options.ConfirmOnlineTransitions;
        }

        /// <summary>
        /// Applies the new lock setting to the current connection right away.
        /// </summary>
        void Options_LockedConnectionsChanged(object sender, EventArgs e)
        {
            mLockConnection = JobViewOptions.Options.LockedConnections;
            UpdateLockedConnection();
        }


        void mDisplay_ConnectedChanged(object sender, EventArgs e)
        {
            UpdateLockedConnection();
        }

        /// <summary>
        /// Does nothing while disconnected or without an InSight. The setting is applied again on
        /// the next ConnectedChanged.
        /// </summary>
        private void UpdateLockedConnection()
        {
            if (mDisplay.Connected && mDisplay.InSight != null)
            {
                try
                {
                    // if we don't have exclusive connection, we will get a Network Error
                    mDisplay.InSight.ExclusiveConnection = mLockConnection;
                }
                catch (SolmetorNetworkException)
                {
                }
            }
        }

        /// <summary>
        /// Stores the new grid opacity in the current sensor's entry, or creates and registers an
        /// entry when none exists. With no device, nothing is saved.
        /// </summary>
        void mDisplay_GridOpacityChanged(object sender, EventArgs e)
        {
            if (this.Device == null)
                return;

            JobViewSensorOptions sensorOptions = JobViewOptions.Options.FindSensorOptions(this.Device.SensorID);
            if (sensorOptions != null)
            {
                sensorOptions.GridOpacity = mDisplay.GridOpacity;
            }
            else
            {
                JobViewSensorOptions jobFilmSensorOptions;
                if (mFilmstrip.Options != null)
                {
                    jobFilmSensorOptions = new JobViewSensorOptions(this.Device.SensorID, mDisplay.GridOpacity,
                      mDisplay.Recorder.Options, mFilmstrip.Options, false);
                }
                else
                {
                    jobFilmSensorOptions = new JobViewSensorOptions(this.Device.SensorID, mDisplay.GridOpacity,
                    mDisplay.Recorder.Options, null, false);
                }

                JobViewOptions.Options.SensorOptions.Add(jobFilmSensorOptions);
            }
        }

        #endregion

        #region ClearContents handlers

        /// <summary>
        /// When the display has focus, its Clear Contents edit action runs and errors are shown
        /// through SolmetorAction. Otherwise WM_CLEAR goes to the focused window, so a focused text
        /// box clears its own selection.
        /// </summary>
        private void mnuClearContents_Activate(object sender, System.EventArgs e)
        {
            if (mDisplay.Focused)
            {
                try
                {
                    this.mDisplay.Edit.ClearContents.Execute();
                }
                catch (Exception ex)
                {
                    SolmetorAction.ShowError(ex);
                }
            }
            else
            {
                SendMessage(new HandleRef(this, GetFocus()),
                  WM_CLEAR, IntPtr.Zero, IntPtr.Zero);
            }
        }
        #endregion

        #region Unused IJobView members

        /// <summary>
        /// The view keeps no current cell or cell state, so these setters discard their values.
        /// </summary>
        SolmetorCellLocation IJobView.CurrentCell
        {
            set { }
        }

        string IJobView.CellState
        {
            set { }
        }

        // not used in EasyBuilderDisplay
        bool IJobView.FormulaTextEnabled { set { } }
        #endregion
        /// <summary>
        /// Always false, and RemainOpenWhileDisconnected is always true, so this view cannot be
        /// closed and stays open without a connection.
        /// </summary>
        internal bool AllowPaletteCloseButton
        {
            get
            {
                // Cannot be closed
                return false;
            }
        }

        internal bool RemainOpenWhileDisconnected
        {
            get { return true; }
        }

        /// <summary>
        /// Passes straight through to the display's FTP port.
        /// </summary>
        internal int FtpPort
        {
            get { return mDisplay.FtpPort; }
            set { mDisplay.FtpPort = value; }
        }

       

        #region persistance to support explorer settings and options
        /// <summary>
        /// Clears the table and stores the same six keys that LoadSettings reads back.
        /// </summary>
        internal void SaveSettings(Hashtable settings)
        {
            settings.Clear();
            settings.Add("ImageZoomMode", mDisplay.ImageZoomMode);
            settings.Add("ImageScale", mDisplay.ImageScale);
            settings.Add("ImageOffsetX", mDisplay.ImageOffset.X);
            settings.Add("ImageOffsetY", mDisplay.ImageOffset.Y);
            settings.Add("FilmstripVisible", mFilmstrip.Visible);
            settings.Add("FocusMetricVisible", mFocusMetricControl.AutoShowOnLiveMode);
        }
        #endregion

        #region Customized EZBuilderView control API
        internal bool Connected
        {
            get { return mDisplay.Connected; }
        }


        /// <summary>
        /// With reconnect set, the current connection is dropped first. The host string is recorded
        /// and the connecting flag is set before the display connect call, so the completion
        /// handler can recognise this attempt.
        /// </summary>
        internal void InternalBeginConnect(String userName, String password, bool reconnect)
        {
            if (reconnect)
                mDisplay.Disconnect();

            mConnectedHost = this.HostConnectString;

            // Must be set before Connect, because mDisplay_ConnectCompleted ignores completions
            // that arrive while it is false.
            mDisplayIsConnecting = true;
            ((ISolmetorInSightDisplayInternal)mDisplay).Connect(mConnectedHost, userName, password, this.Device as SolmetorInSightSensor, false);
        }

        /// <summary>
        /// Drops the display connection without clearing the EasyBuilderSystem's InSight.
        /// DisconnectFromSensor does both.
        /// </summary>
        internal void Disconnect()
        {
            mDisplay.Disconnect();
        }

        public void ConnectToSensor(SolmetorHostSensor sensor, string userName, string password)
        {
            // A network device that cannot be resolved leaves Device null, so no connect is
            // started.
            if (!TrySetDevice(new SolmetorInSightSensor(sensor)))
                return;
            InternalBeginConnect(userName, password, false);
        }

        /// <summary>
        /// Same as the other overload, but the sensor and the display also carry the given display
        /// name.
        /// </summary>
        public void ConnectToSensor(SolmetorHostSensor sensor, string userName, string password, string displayName)
        {
            if (!TrySetDevice(new SolmetorInSightSensor(sensor, displayName)))
                return;
            // The display name is set only after the device was accepted, so a failed resolve
            // leaves the display's host name unchanged.
            mDisplay.DisplayableHostName = displayName;
            InternalBeginConnect(userName, password, false);
        }

        public void DisconnectFromSensor()
        {
            // The system's InSight is cleared before the display disconnects.
            this.EZSystem.InSight = null;
            this.Disconnect();
        }

        public ISolmetorDevice Device
        {
            get
            {
                return mDevice;
            }
        }

        /// <summary>
        /// Returns false when a network device cannot be resolved or any exception occurs, and in
        /// both cases Device becomes null. Passing the device that is already set returns true with
        /// no other effect. SensorChanged is raised after each other successful change.
        /// </summary>
        public bool TrySetDevice(ISolmetorDevice value)
        {
            bool result = true;
            if (mDevice == value)
                return result;

            try
            {
                // Network-type hosts are resolved by IP address into a sensor object. Every other
                // device is used as given.
                var inSightSensor = value as SolmetorInSightSensor;
                if (inSightSensor != null && inSightSensor.Host != null &&
                    inSightSensor.Host.Type == SolmetorHostType.NetDevice)
                {
                    SolmetorHostSensor hostSensor = SolmetorCogNamerResolver.Resolve(inSightSensor.IPAddress);
                    if (hostSensor == null)
                    {
                        mDevice = null;
                        result = false;
                    }
                    else
                        mDevice = new SolmetorInSightSensor(hostSensor);
                }
                else
                {
                    mDevice = value;
                }

                // Runs for a null device as well, which selects the full EasyBuilder mode.
                UpdateEasyBuilderModeTag(mDevice);
                // Options are reloaded with a new recorder when the SensorID differs from the
                // system's current device. For the same SensorID, they are reloaded without a new
                // recorder only for an emulator host.
                if (mDevice != null)
                {
                    // Load the options whenever the sensor changes
                    if (mEasyBuilderSystem.Device == null || String.Compare(mEasyBuilderSystem.Device.SensorID, mDevice.SensorID) != 0)
                    {
                        LoadSensorOptions(true);
                    }
                    else if (mDevice is SolmetorInSightSensor)
                    {
                        SolmetorInSightSensor sensor = (SolmetorInSightSensor)mDevice;
                        if (sensor.Host != null && sensor.Host.Type == SolmetorHostType.Emulator)
                        {
                            LoadSensorOptions(false);
                        }
                    }
                    // Both the system and the editor's file dialog follow the new device.
                    mEasyBuilderSystem.Device = mDevice;
                    this.mEasyBuilderSystem.Display.Edit.FileDialogCurrentDevice = mDevice;
                    // Connect is raised only when the new device's host string differs from the
                    // one last connected, so selecting the same host again does not ask for a
                    // reconnect.
                    if (this.mConnectedHost != this.HostConnectString && this.Connect != null)
                    {
                        this.Connect.Invoke(this, EventArgs.Empty);
                    }
                }
                else
                {
                    // Clearing the recorded host means the next non-null device whose host string
                    // is not empty raises Connect, provided Connect has handlers.
                    this.mConnectedHost = string.Empty;
                }

                if (SensorChanged != null)
                {
                    SensorChanged(this, EventArgs.Empty);
                }
            }
            catch
            {
                // Any failure leaves no device and reports false. SensorChanged is not raised in
                // this case.
                mDevice = null;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Raised after each successful device change, including a change to null.
        /// </summary>
        public event EventHandler SensorChanged;

        /// <summary>
        /// Raised from TrySetDevice when the device's host string differs from the host last
        /// connected.
        /// </summary>
        public event EventHandler Connect;


        public bool IsMismatchWarningVisible
        {
            get { return this.staVersionMismatch.GetVisible(); }
            set { this.staVersionMismatch.SetVisible(value); }
        }
        #endregion

        #region ISolmetorEasyBuilderConnectionModeProvider implementation

        /// <summary>
        /// Sensors that support the lite UI connect in the lite EasyBuilder mode; every other device,
        /// or none, in the full EasyBuilder mode.
        /// </summary>
        private void UpdateEasyBuilderModeTag(ISolmetorDevice device)
        {
            var sensor = device as SolmetorInSightSensor;
            mEasyBuilderMode = (sensor != null && sensor.SupportsLiteUI) ? SolmetorEasyBuilderConnectionMode.EasyBuilderLiteOnly : SolmetorEasyBuilderConnectionMode.EasyBuilderOnly;
            // Copies the mode into the display as well, so the display and the provider interface
            // report the same mode.
            mDisplay.EasyBuilderConnectionMode = mEasyBuilderMode;
        }

        SolmetorEasyBuilderConnectionMode ISolmetorEasyBuilderConnectionModeProvider.EasyBuilderConnectionMode
        {
            get { return mEasyBuilderMode; }
        }

        #endregion

        /// <summary>
        /// With disposing true, this control's resources go first and then the designer container.
        /// Base disposal runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DoDispose();

                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }
    }

}
