/*
 * Hosts the top-level screen and switches it between a language screen, a setup screen and a
 * multi-system run-mode screen. It also answers edit and operator-logon requests for the screens
 * beneath it. Startup waits for the first paint, which registers plug-ins, picks the first screen
 * from the saved settings and reports features that failed to load. The fields `_setupView` and
 * `_runtimeScreen` double as the mode flags, so each Show method closes the other screen before
 * building its own. A polling timer drives connection attempts in run mode. Two idle timers log
 * the operator off and return from setup to run mode after the configured number of minutes.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Cognex.Telvaren.View;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Implementation;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.PlugIn;
using Cognex.Telvaren.PlugIn.Embedded.Focus;
using Cognex.Telvaren.PlugIn.Embedded.RemoteSubnet;
using Cognex.Telvaren.PlugIn.Embedded.ExternalImages;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.VisionView.Common;
using Cognex.VisionView.Platform;
using Cognex.VisionView.Platform.Services;
using Cognex.Telvaren.Services;
using System.ComponentModel;
using Cognex.Telvaren.Platform;
using DISPLAY_RESOLUTION_CONFIRMATION = Cognex.VisionView.Platform.Services.DISPLAY_RESOLUTION_CONFIRMATION;
using TOUCH_CALIBRATION_FLAGS = Cognex.VisionView.Platform.Services.TOUCH_CALIBRATION_FLAGS;


namespace Cognex.Telvaren.VisionView.Controls
{
    /// <summary>
    /// Top-level VisionView screen container.
    /// </summary>
    internal class TelvarenVisionView : TelvarenScreenContainer,
                                   ITelvarenEditServiceWithUpdatableButtons,
                                   ITelvarenLogonService
    {
        #region Member variables

        /// <summary>
        /// Copied from the application presenter in the constructor and read by StartUp. When true,
        /// StartUp opens the setup screen even if run mode would otherwise be allowed.
        /// </summary>
        private bool _startInSetupMode;
        /// <summary>
        /// Non-null exactly while the run-mode screen is open, which is what InRunMode tests. It is
        /// set by ShowRuntimeView and cleared by CloseRuntimeView.
        /// </summary>
        private ITelvarenScreen         _runtimeScreen;
        /// <summary>
        /// Non-null exactly while the setup screen is open, which is what InSetupMode tests. Both
        /// this and `_runtimeScreen` are null while the language screen is shown.
        /// </summary>
        private TelvarenVisionViewSetupScreen _setupView;
        /// <summary>
        /// Hidden, disposed and cleared by CloseSysSelectionView.
        /// </summary>
        private TelvarenVisionViewSystemSelectionScreen _sysSelectionView;

        /// <summary>
        /// A fresh instance is created each time run mode is entered, and again when
        /// ResetRuntimeView handles an operator logon. It is disposed by CloseRuntimeView,
        /// DisposeConnections and Dispose. InternalGetService hands it to any child that asks for
        /// this type.
        /// </summary>
        private TelvarenSystemConnectionManager _connectionManager;
        /// <summary>
        /// Windows Forms timer, so its Tick runs on the UI thread. The interval and handler are set
        /// up in StartUp, ShowRuntimeView enables it, and every path that tears down connections
        /// disables it.
        /// </summary>
        private Timer _beginConnectTimer;
        /// <summary>
        /// Re-entrancy guard for BeginConnectTimer_Tick, set for the duration of one BeginConnect
        /// call.
        /// </summary>
        private bool _inBeginConnectTick;

        /// <summary>
        /// Set on the first OnPaint so that StartUp runs only once per instance.
        /// </summary>
        private bool _painted;
        /// <summary>
        /// Set when the settings report the out-of-box state. While set, a culture change also
        /// picks and saves a status style. ShowSetupView clears it and starts auto-detection.
        /// </summary>
        private bool _IsOOB;

        // Idle timers
        private bool _bReturnToRunModeInProgress;
        /// <summary>
        /// True after a successful operator logon. It is cleared by LogOffOperator, and by
        /// ShowRuntimeView when no operator-provided credentials remain.
        /// </summary>
        private bool _bOperatorLoggedOn;
        /// <summary>
        /// Created by ResetLogoutTimer after each successful logon. On expiry it logs the operator
        /// off and is then disposed.
        /// </summary>
        private TelvarenIdleTimer _logoutTimer;
        /// <summary>
        /// Exists only while the setup screen is open and run mode has been shown at least once. On
        /// expiry it tries to go back to run mode.
        /// </summary>
        private TelvarenIdleTimer _returnToRunModeTimer;
        /// <summary>
        /// Set the first time the run view is shown and never cleared. It gates creation of the
        /// return-to-run-mode timer.
        /// </summary>
        private bool _bHaveRunBefore;

        /// <summary>
        /// Backing delegate for OperatorLogonChanged. It is raised on every logon and logoff that
        /// changes `_bOperatorLoggedOn`.
        /// </summary>
        private EventHandler _operatorLogonChanged;

        /// <summary>
        /// Cached system manager, filled lazily through SysManager and disposed by
        /// ShutDownSystemManager.
        /// </summary>
        private ITelvarenSystemManager _sysManager;

        #endregion Member variables

        /// <summary>
        /// Static cache shared by all instances. ScreenBackgroundImage builds it on first use and
        /// keeps it for the life of the process.
        /// </summary>
        private static ITelvarenImage __backgroundImage;
 
        /// <summary>
        /// Preloads the resource caches, releases the bitmaps listed in UnloadUnusedBitmaps and
        /// caches the system manager. It then reads the start-in-setup flag from the presenter. The
        /// connect timer is created here without an interval or handler, so it does nothing until
        /// StartUp wires it and ShowRuntimeView enables it.
        /// </summary>
        public TelvarenVisionView()
        {
            Properties.Resources.PreloadCachedResources();
            Cognex.Telvaren.Properties.Resources.PreloadCachedResources();
            Cognex.Telvaren.Controls.Properties.Resources.PreloadCachedResources();
            // Runs after the three preloads, so the entries it nulls stay null rather than being
            // filled again by the preload.
            UnloadUnusedBitmaps();
            _sysManager = SysManager;

            InitializeComponent();

            // The presenter service is dereferenced directly, so it must be registered before this
            // control is constructed.
            StartInSetupMode = TelvarenPlatformServices.GetService<ITelvarenApplicationPresenter>().StartInSetupMode;

            _beginConnectTimer = new Timer();

            // Every instance gets the same shared tiled image from the static cache.
            TelvarenBackgroundImage = ScreenBackgroundImage;
        }

        /// <summary>
        /// Builds the background once: the DiamondPlate resource is tiled across a new 128 by 128
        /// image through a drawing surface, and the result is stored in the static field. Later
        /// calls return the cached image without drawing again.
        /// </summary>
        private static ITelvarenImage ScreenBackgroundImage
        {
            get
            {
                if (__backgroundImage == null)
                {
                    ITelvarenImage tile = new TelvarenImage(Cognex.Telvaren.VisionView.Controls.Properties.Resources.DiamondPlate);
                    Rectangle tileBounds = new Rectangle(0, 0, 128, 128);

                    __backgroundImage = new TelvarenImage(tileBounds.Size);
                    // The surface is disposed when the using block ends, which is after tiling and
                    // before the image is returned.
                    using (ITelvarenSurface surface = TelvarenDrawing.CreateSurface(__backgroundImage))
                    {
                        TelvarenDrawing.TileImage(surface,
                                               tile,
                                               __backgroundImage.Bounds,
                                               tile.Bounds,
                                               TelvarenVector2F.Empty);
                    }
                }
                return __backgroundImage;
            }
        }

        // Hide the StartInSetupMode property from the visual designer and the resource genetation.
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool StartInSetupMode
        {
            get { return _startInSetupMode; }
            set { _startInSetupMode = value; }
        }

        /// <summary>
        /// Closes whichever screen is open, then rebuilds from the current settings. The out-of-box
        /// state goes to the language screen. Otherwise the culture is reapplied, and the run view
        /// comes back only if it was open before and the configuration is valid; every other case
        /// lands in setup. It always ends by showing the restored message over the new screen.
        /// </summary>
        public void Restore()
        {
            // Captured before closing, because CloseRuntimeView clears `_runtimeScreen` and
            // InRunMode would read false afterwards.
            bool wasInRunMode = InRunMode;

            if (wasInRunMode)
            {
                CloseRuntimeView();
            }
            else
            {
                CloseSetupView();
            }


            if (TelvarenVisionViewSettings.CurrentSettings.IsOOB)
            {
                _IsOOB = true;
                ShowLanguageScreen(true);
            }
            else
            {
                TelvarenApplication.Culture = new CultureInfo(TelvarenVisionViewSettings.CurrentSettings.CultureName);
                if (wasInRunMode && TelvarenVisionViewSettings.CurrentSettings.IsConfigurationValid)
                {
                    ShowRuntimeView();
                }
                else
                {
                    ShowSetupView();
                }
            }
            Update();
            // CurrentScreen is cast to Control here, so the screen just shown must be a Control.
            TelvarenMessageBox.Show((Control)CurrentScreen, Strings.SystemHasBeenRestored, string.Empty, MessageBoxButtons.OK, 15, null);
        }

        /// <summary>
        /// Runs once, from the first OnPaint. In order, it configures the connect timer, registers
        /// plug-ins, hooks the global key monitor and picks the first screen. It then confirms any
        /// display resolution change and reports adapters and plug-ins that failed to load. Any
        /// exception inside the try is traced, shown and followed by Application.Exit.
        /// </summary>
        private void StartUp()
        {
            _beginConnectTimer.Interval = 100; // Fast at first
            // Only StartUp attaches this handler, and Dispose removes it, so it is attached once
            // because StartUp runs once.
            _beginConnectTimer.Tick += new EventHandler(BeginConnectTimer_Tick);

            try
            {
                ITelvarenPlugInManager plugInMgr = TelvarenApplication.GetPlugInManager();
                if (plugInMgr != null)
                {
                    // These two plug-ins are added regardless of hardware; the image viewer
                    // plug-in below depends on a check.
                    plugInMgr.AddPlugIn(new FocusPlugIn());
                    plugInMgr.AddPlugIn(new RemoteSubnetPlugIn());
                    var cognamerservice = TelvarenPlatformServices.GetService<ICogNamerDeviceService>();

                    // The image viewer plug-in is added when the hardware service's check returns
                    // false. It is also added when the namer service exists and its model is
                    // exactly "VV900", an ordinal, case-sensitive comparison. The namer service
                    // result is null-checked, but the hardware service is dereferenced directly.
                    if (!TelvarenPlatformServices.GetService<IHardwareService>().IsCognexHardware()
                        || (cognamerservice != null && string.Equals(cognamerservice.CogNamerInfo.Model, "VV900")))
                    {                        
                        plugInMgr.AddPlugIn(new TelvarenImageViewerPlugIn()); // Not supported on processors capable of hosting cameras
                    }
                }

                // The global key monitor sees keys on any screen. Only F5 is acted on, by
                // TelvarenUserInterfaceMonitor_KeyDown.
                TelvarenUserInterfaceMonitor.KeyDown += new KeyEventHandler(TelvarenUserInterfaceMonitor_KeyDown);

                // Out-of-box start skips culture setup and mode selection entirely; the language
                // screen leads to setup through the culture-change handler.
                if (TelvarenVisionViewSettings.CurrentSettings.IsOOB)
                {
                    _IsOOB = true;
                    ShowLanguageScreen(true);
                }
                else
                {
                    // An unknown culture name makes the CultureInfo constructor throw. The name is
                    // then replaced with en-US in the current settings, which are not saved here,
                    // and applied instead.
                    try
                    {
                        TelvarenApplication.Culture = new CultureInfo(TelvarenVisionViewSettings.CurrentSettings.CultureName);
                    }
                    catch
                    {
                        TelvarenVisionViewSettings.CurrentSettings.CultureName = "en-US";
                        TelvarenApplication.Culture = new CultureInfo(TelvarenVisionViewSettings.CurrentSettings.CultureName);
                    }

                    // Run mode needs all three conditions: no forced setup, a valid configuration
                    // and a licensed application. ShowRuntimeView can still fall back to setup if
                    // no systems are configured.
                    if (!_startInSetupMode &&
                        TelvarenVisionViewSettings.CurrentSettings.IsConfigurationValid &&
                        TelvarenPlatformServices.GetService<ILicensedApplicationService>().IsLicensed)
                    {
                        ShowRuntimeView();
                    }
                    else
                    {
                        ShowSetupView();
                    }
                }
                // Repaints the chosen screen before the resolution prompt and error boxes appear
                // on top of it.
                Update();
                ConfirmResolutionChange();

                // Display system/plugin loading errors as reported from the SystemManager and PluginManager
                string strError = null;
                // Failure detection is optional: if the system manager does not implement this
                // interface, adapter failures are not reported.
                ITelvarenSystemManagerWithLoadFailureDetection sysWithLoadFailures = SysManager as ITelvarenSystemManagerWithLoadFailureDetection;
                if (sysWithLoadFailures != null)
                {
                    // The names are joined with ", " after the localized prefix. For example,
                    // adapters A and B plus plug-in C give the prefix followed by "A, B, C".
                    if (sysWithLoadFailures.UnloadableAdapters.Length > 0)
                    {
                        string[] unloadableAdapters = sysWithLoadFailures.UnloadableAdapters;

                        /* leading space included for proper padding*/
                        strError = Strings.TheFollowingFeaturesFailedToLoad + unloadableAdapters[0];
                        for (int index = 1; index < unloadableAdapters.Length; ++index)
                        {
                            strError = strError + ", " + unloadableAdapters[index];
                        }
                    }
                }
                // Also, generate information messages for DLL plugins that can't be created
                if (plugInMgr != null)
                {
                    if (plugInMgr.UnloadablePlugIns.Length > 0)
                    {
                        string[] unloadablePlugins = plugInMgr.UnloadablePlugIns;

                        /* leading space included for proper padding*/
                        strError = (strError == null ? Strings.TheFollowingFeaturesFailedToLoad : strError + ", ") + unloadablePlugins[0];
                        for (int index = 1; index < unloadablePlugins.Length; ++index)
                        {
                            strError = strError + ", " + unloadablePlugins[index];
                        }
                    }
                }
                plugInMgr = null; // Avoid occasional dispose of plugInMgr as it is needed during snsor deallocation

                // A single message box lists every failure; nothing is shown when both lists are
                // empty.
                if (!String.IsNullOrEmpty(strError))
                {
                    TelvarenMessageBox.Show(this, strError, Strings.PleaseUninstallOrUpdateTheIncompatibleFeatures, MessageBoxButtons.OK, null);
                }
            }
            catch (Exception exception)
            {
                TelvarenTrace.TraceError("TelvarenVisionView(): " + exception.ToString());
                TelvarenMessageBox.Show(this,
                                      string.Format(Strings.ThereHasBeenASeriousFailureAtStartup,
                                                       exception.ToString()),
                                      Strings.PleaseRestartApplication,
                                      MessageBoxButtons.OK, null);
                // Startup failure is treated as fatal: after the message box the application is
                // told to exit.
                System.Windows.Forms.Application.Exit();
            }
            // Subscribed after the try block, so it is registered whether or not startup
            // succeeded; Dispose removes it.
            TelvarenApplication.CultureChanged += new EventHandler(TelvarenApplication_CultureChanged);
        }

        /// <summary>
        /// Startup is deferred to the first paint so the window exists before message boxes are
        /// shown or the main form is hidden. `_painted` is set before StartUp runs, so a repaint
        /// triggered by StartUp's own dialogs does not start it a second time.
        /// </summary>
        protected override void OnPaint(ITelvarenSurface surface)
        {
            base.OnPaint(surface);
            if (!_painted)
            {
                _painted = true;
                var platform = TelvarenPlatformServices.GetService<ITelvarenApplicationPresenter>();
                // When the presenter asks to start hidden, the main form is hidden through a
                // native call before any screen is built.
                if (platform != null && platform.StartHidden)
                {
                    TelvarenNativeMethods.ShowWindow(platform.MainForm.Handle,
                        TelvarenNativeMethods.SW.SW_HIDE);
                }

                try
                {
                    StartUp();
                }
                catch (Exception e)
                {
                    // An exception escaping StartUp is drawn as monospace amber text over the clip
                    // area instead of leaving the paint handler.
                    surface.DrawString(e.ToString(),
                                         TelvarenFonts.MonospaceName2,
                                         TelvarenBrushes.Amber,
                                         surface.ClipBounds,
                                         TelvarenStringFormat.Default);
                }
            }
        }
        /// <summary>
        /// Clears the status text and closes both mode screens, so InRunMode and InSetupMode are
        /// both false while the language screen is shown.
        /// </summary>
        private void ShowLanguageScreen(bool forceLanguageReset)
        {
            StatusMessage = string.Empty;
            CloseRuntimeView();
            CloseSetupView();

            ShowMainScreen(new TelvarenVisionViewLanguageScreen(forceLanguageReset));
        }

        /// <summary>
        /// In the out-of-box state, ja-JP selects symbol status levels and any other culture
        /// selects text, and the choice is saved. Reset then rebuilds the current mode. From the
        /// language screen neither mode is active, so Reset opens setup, and ShowSetupView sees
        /// `_IsOOB` and starts auto-detection.
        /// </summary>
        void TelvarenApplication_CultureChanged(object sender, EventArgs e)
        {
            try
            {
                if (_IsOOB)
                {
                    switch (TelvarenVisionViewSettings.CurrentSettings.CultureName)
                    {
                        case "ja-JP":
                            TelvarenVisionViewSettings.CurrentSettings.StatusLevelStyle = TelvarenStatusLevelStyle.Symbol;
                            break;
                        default:
                            TelvarenVisionViewSettings.CurrentSettings.StatusLevelStyle = TelvarenStatusLevelStyle.Text;
                            break;
                    }
                    this.SafeSaveCurrentSettings();
                }
                this.Reset(); // Close the setup view (or runtime view) and restart it to cause all descriptions to be recreated with the new culture.
            }
            catch(Exception ex)
            {
                TelvarenApplication.LogCriticalException("TelvarenApplication_CultureChanged", ex);
            }
        }

        /// <summary>
        /// Swaps in a new connection manager built from the current settings, disposing the old one
        /// first. The runtime screen's container is set to null and back to this, cycling its
        /// attachment after the manager it can get through InternalGetService has changed.
        /// `_runtimeScreen` must be non-null; the only caller checks InRunMode first.
        /// </summary>
        private void ResetRuntimeView()
        {
            if (_connectionManager != null)
            {
                _connectionManager.Dispose();
                _connectionManager = null;

            }
            _connectionManager = new TelvarenSystemConnectionManager();
            _connectionManager.Settings = TelvarenVisionViewSettings.CurrentSettings;

            _runtimeScreen.ScreenContainer = null;
            _runtimeScreen.ScreenContainer = this;

        }

        /// <summary>
        /// Closes and reopens the current mode screen so it is rebuilt. When neither mode is
        /// active, as on the language screen, the else branch opens setup.
        /// </summary>
        public void Reset()
        {
            if (InRunMode)
            {
                CloseRuntimeView();
                ShowRuntimeView();
            }
            else
            {
                CloseSetupView();
                ShowSetupView();
            }
        }

        /// <summary>
        /// The connection manager is served straight from the field and can be null outside run
        /// mode. Edit and logon requests resolve to this control's own implementations through the
        /// default-service helper, and anything else is passed to the base container.
        /// </summary>
        protected override object InternalGetService(Type serviceType)
        {
            if (serviceType == typeof(TelvarenSystemConnectionManager))
            {
                return _connectionManager;
            }
            else if (serviceType == typeof(ITelvarenEditService)
                     || serviceType == typeof(ITelvarenLogonService))
            {
                return TelvarenComponentBase.GetDefaultService(this, serviceType);
            }
            return base.InternalGetService(serviceType);
        }

        /// <summary>
        /// F5 toggles modes. In setup it behaves like the Run button, but only when the setup
        /// screen allows running. In run mode it acts only when the runtime screen is the current
        /// screen, so not while a dialog is on top, and it goes through the same password check as
        /// the screen's close request. Other keys are left unhandled.
        /// </summary>
        private void TelvarenUserInterfaceMonitor_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyData)
                {
                    case Keys.F5:
                        e.Handled = true;
                        // The tag is built before the switch happens, so the closing trace tag
                        // matches the opening one even though the mode changes inside.
                        string mode = "TelvarenVisionView.F5-" + (InSetupMode ? "Run" : "Setup");
                        TelvarenTrace.TraceInformation("<" + mode + ">");
                        ++TelvarenTrace.IndentLevel;
                        try
                        {
                            if (InSetupMode)
                            {
                                if ((_setupView != null) &&
                                       _setupView.RunEnabled)
                                {
                                    // The null arguments are harmless because SetupView_RunRequest
                                    // does not read its sender or event arguments.
                                    SetupView_RunRequest(null ,null);
                                }
                            }
                            else
                            {
                                if (CurrentScreen == _runtimeScreen)
                                {
                                    CloseRequest(sender, e);
                                }
                            }
                        }
                        finally
                        {
                            --TelvarenTrace.IndentLevel;
                            TelvarenTrace.TraceInformation("</" + mode + ">");
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("TelvarenUserInterfaceMonitor_KeyDown", ex);
            }
        }

        public bool InSetupMode
        {
            get { return _setupView != null; }
        }

        public bool InRunMode
        {
            get { return _runtimeScreen != null; }
        }

        /// <summary>
        /// Sets the listed status icons, in every size, and the per-language resources to null. It
        /// is called from the constructor just after the resource preload.
        /// </summary>
        private static void UnloadUnusedBitmaps()
        {
            Cognex.Telvaren.Properties.Resources.StatusChk40 = null;
            Cognex.Telvaren.Properties.Resources.StatusOk40 = null;
            Cognex.Telvaren.Properties.Resources.StatusGeo40 = null;
            Cognex.Telvaren.Properties.Resources.StatusChk32 = null;
            Cognex.Telvaren.Properties.Resources.StatusOk32 = null;
            Cognex.Telvaren.Properties.Resources.StatusGeo32 = null;
            Cognex.Telvaren.Properties.Resources.StatusChk24 = null;
            Cognex.Telvaren.Properties.Resources.StatusOk24 = null;
            Cognex.Telvaren.Properties.Resources.StatusGeo24 = null;
            Cognex.Telvaren.Properties.Resources.StatusChk20 = null;
            Cognex.Telvaren.Properties.Resources.StatusOk20 = null;
            Cognex.Telvaren.Properties.Resources.StatusGeo20 = null;

            Cognex.Telvaren.VisionView.Controls.Properties.Resources.de_DE = null;
            Cognex.Telvaren.VisionView.Controls.Properties.Resources.en_US = null;
            Cognex.Telvaren.VisionView.Controls.Properties.Resources.es_ES = null;
            Cognex.Telvaren.VisionView.Controls.Properties.Resources.it_IT = null;
            Cognex.Telvaren.VisionView.Controls.Properties.Resources.ja_JP = null;
            Cognex.Telvaren.VisionView.Controls.Properties.Resources.ko_KR = null;
            Cognex.Telvaren.VisionView.Controls.Properties.Resources.nl_NL = null;
            Cognex.Telvaren.VisionView.Controls.Properties.Resources.pt_PT = null;
            Cognex.Telvaren.VisionView.Controls.Properties.Resources.zh_CN = null;
        }

        /// <summary>
        /// Closes the runtime view and builds a new setup screen bound to the current settings,
        /// with its configuration, run and settings-modified events wired here. On the first setup
        /// after out-of-box start it launches camera auto-detection. Once run mode has been shown,
        /// it also starts an idle timer that tries to return to run mode.
        /// </summary>
        private void ShowSetupView()
        {
            StatusMessage = Strings.EnteringSetupMode;
            CloseRuntimeView();
            _setupView = new TelvarenVisionViewSetupScreen();
            _setupView.Settings = TelvarenVisionViewSettings.CurrentSettings;
            _setupView.ConfigurationRequest += new EventHandler(SetupView_ConfigurationRequest);
            _setupView.RunRequest += new EventHandler(SetupView_RunRequest);
            _setupView.SettingsModified += new EventHandler(SetupView_SettingsModified);

            ShowMainScreen(_setupView);
            if (_IsOOB)
            {
                // Cleared before AutoDetect so auto-detection is triggered only once, even if the
                // setup screen is rebuilt during detection.
                _IsOOB = false;
                _setupView.AutoDetect(this);            // Is Out Of Box, let's go find a camera
            }

            StatusMessage = null;
            Focus();                // Gets keyboard focus

            // Set up setup view timeout
            if (_bHaveRunBefore)
            {
                _returnToRunModeTimer = new TelvarenIdleTimer();
                _returnToRunModeTimer.TimeoutExpired += _returnToRunModeTimer_TimeoutExpired;
                ReloadIdleTimers();
            }

        }

        /// <summary>
        /// Saves the plug-in settings with a push, then shows the settings screen over setup. On
        /// close, OK or a pending Commit flag saves the settings, and anything else restores the
        /// screen's original copy. The matching pop runs in finally, whatever the result, and
        /// passes true when the result was not OK. For example, Cancel with Commit set still saves
        /// but pops with true.
        /// </summary>
        private void SetupView_ConfigurationRequest(object sender, EventArgs e)
        {
            try
            {
                ITelvarenPlugInManager plugInMgr = TelvarenApplication.GetPlugInManager();
                if (plugInMgr != null)
                {
                    plugInMgr.PushPlugInBackupSettings();
                }

                TelvarenVisionViewSettingsScreen configurationView = new TelvarenVisionViewSettingsScreen();
                configurationView.Settings = TelvarenVisionViewSettings.CurrentSettings;
                ShowScreen(configurationView, (result) =>
                {
                    try
                    {
                        if (result == TelvarenDialogResult.OK || TelvarenVisionViewSettings.CurrentSettings.Commit)
                        {
                            SafeSaveCurrentSettings();
                            // Clearing Commit stops the next close of the setup screen from saving
                            // or resetting a second time.
                            TelvarenVisionViewSettings.CurrentSettings.Commit = false;// Avoid second time reset when setupview screen is closed (CloseRequest)
                        }
                        else
                        {
                            TelvarenVisionViewSettings.RestoreCurrentSettingsFrom(configurationView.OriginalSettings);
                        }
                        // The settings are handed back only if the setup screen still exists.
                        if (_setupView != null)    // It might be gone if a new sensor was autodetected
                        {
                            _setupView.Settings = TelvarenVisionViewSettings.CurrentSettings;
                        }
                    }
                    finally // Reset PlugIn set prior to opening the configuration screen, regardless of whether Apply or Cancel originated the event.
                    {
                        // Note on ref counting:
                        // Applying or Canceling a configuration modification cause the settings to Cancel and revalidate. Since all configuration
                        // screens cancel upon application to restore/prepare for revalidation, it is necesary to keep proper count of the push/pop calls
                        // to prevent a premature release of the "original settings" reserve list. This is accomplished by introducing a method that 
                        // increments and decrements a hold-count between calls to Reset and Apply.
                        if (plugInMgr != null)
                        {
                            plugInMgr.PopPlugInBackupSettings(result != TelvarenDialogResult.OK);
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("SetupView_ConfigurationRequest", ex);
            }
        }

        /// <summary>
        /// Saving also reloads the idle timers, so a changed idle timeout takes effect immediately.
        /// </summary>
        private void SetupView_SettingsModified(object sender, EventArgs e)
        {
            try
            {
                SafeSaveCurrentSettings();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("SetupView_SettingsModified", ex);
            }
        }

        /// <summary>
        /// Saves the settings before leaving setup, so the run view starts from persisted values.
        /// Also called from the F5 handler with null arguments.
        /// </summary>
        private void SetupView_RunRequest(object sender, EventArgs e)
        {
            try
            {
                SafeSaveCurrentSettings();
                try
                {
                    //
                    // Do NOT cancel edits in progress on the SETUP screen, since it's not certain
                    // that we'll be successful going into runmode. Hold changes in abeyance until
                    // the run state is confirmed. The TelvarenScreenContainer class handle this automatically
                    // since another page will push a new active page.
                    //
                    ShowRuntimeView(); // Show runtime view. If problem, show setup view
                }
                catch (Exception ex)
                {
                    TelvarenMessageBox.Show(this,
                                          Strings.UnableToStartTheRuntimeView,
                                          ex.Message,
                                          MessageBoxButtons.OK, null);
                }
                finally
                {
                    // The status text is cleared whether or not the run view started.
                    StatusMessage = null;
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("SetupView_RunRequest", ex);
            }
        }

        /// <summary>
        /// Saves the current settings, then reapplies the idle timeout to both timers. If saving
        /// throws, the error is only traced and the timers are not reloaded.
        /// </summary>
        private void SafeSaveCurrentSettings()
        {
            try
            {
                TelvarenVisionViewSettings.SaveCurrentSettings();
                ReloadIdleTimers();
            }
            catch (Exception ex)
            {
                TelvarenTrace.TraceError("SafeSaveCurrentSettings: " + ex.Message);
            }

        }

        private void SafeRestoreSavedSettings(TelvarenVisionViewSettings savedSettings)
        {
            try
            {
                if (savedSettings != null)
                {
                    TelvarenVisionViewSettings.RestoreCurrentSettingsFrom(savedSettings);
                    try
                    {
                        var platform = TelvarenPlatformServices.GetService<ITelvarenScreenModePresenter>();
                        platform.CancelScreenSettingsCommand.Execute(null);
                        platform.ApplyScreenSettingsCommand.Execute(null);
                    }
                    catch { }  // No platform legacy support
                }
            }
            catch (Exception ex)
            {
                TelvarenTrace.TraceError("SafeRestoreSavedSettings: " + ex.Message);
            }

        }

        /// <summary>
        /// Tears down the return-to-run-mode timer before the setup screen, so it cannot fire into
        /// a closed setup. Safe to call when setup is not open; each part checks for null.
        /// </summary>
        private void CloseSetupView()
        {
            if (_returnToRunModeTimer != null)
            {
                // A zero duration puts the timer to sleep, as in the logout handler, before the
                // handler is removed and the timer disposed.
                _returnToRunModeTimer.Duration = TimeSpan.Zero;
                _returnToRunModeTimer.TimeoutExpired -= _returnToRunModeTimer_TimeoutExpired;
                _returnToRunModeTimer.Dispose();
                _returnToRunModeTimer = null;
            }

            if (_setupView != null)
            {
                _setupView.Dispose();
                _setupView = null;
                // Repaints after removing the screen so its area is not left showing stale
                // content.
                Update();
            }
        }

        private void CloseSysSelectionView()
        {
            if (_sysSelectionView != null)
            {
                _sysSelectionView.Visible = false;
                _sysSelectionView.Dispose();
                _sysSelectionView = null;
                Update();
            }
        }

        /// <summary>
        /// Falls back to setup when no systems are configured. Otherwise it closes setup and waits
        /// for a valid IP address through the network service when one exists. It then builds the
        /// connection manager and the multi-system runtime screen and starts the connect timer. Any
        /// exception shows a message, and setup is reopened once the user dismisses it.
        /// </summary>
        private void ShowRuntimeView()
        {
            if (!RunModePossible)
            {
                ShowSetupView();
                return;
            }

            StatusMessage = Strings.EnteringRunMode;
            try
            {
                // Setup must be closed first; it is what disposes the return-to-run-mode timer.
                CloseSetupView();
                Update();
                INetworkService netsrv = TelvarenPlatformServices.GetService<INetworkService>();
                if (netsrv != null)
                {
                    netsrv.WaitForValidIPAddress(120, null);
                }

                TelvarenVisionViewSettings settings = TelvarenVisionViewSettings.CurrentSettings;
                if (string.IsNullOrEmpty(settings.OperatorProvidedSensorPassword)
                 && string.IsNullOrEmpty(settings.OperatorProvidedSensorUserName))
                {
                    // The logon flag is only cleared here, never set. It drops when both
                    // operator-provided credentials are empty, for example after LogOffOperator
                    // has nulled them.
                    _bOperatorLoggedOn = false;
                }

                // Static setting copied from the current settings each time run mode starts.
                TelvarenSystemConnectionView.ResetResetPowerStateOnNewImage = settings.ResetPowerStateOnNewImage;
                _connectionManager = new TelvarenSystemConnectionManager();
                _connectionManager.Settings = settings;

                _runtimeScreen = new TelvarenMultiSystemRunModeScreen();
                _runtimeScreen.CloseRequest += new EventHandler(CloseRequest);
                ((Control)_runtimeScreen).Dock = DockStyle.Fill;

                StatusMessage = null;
                ShowMainScreen(_runtimeScreen);
                // If fewer connections fit than are configured, for example 2 of 4, the warning
                // reports both counts and asks for fewer sensors or a larger display.
                if (_connectionManager.Connections.Length < settings.ConnectedSystemsInfo.Length)
                {
                    string connectionWarning = string.Format(
                        Strings.WarningOnly0Of1SelectedSystemsCanBeShownAtThisScreenSize,
                        _connectionManager.Connections.Length,
                        settings.ConnectedSystemsInfo.Length);
                    TelvarenMessageBox.Show((_runtimeScreen as TelvarenMultiSystemRunModeScreen), connectionWarning,
                                        Strings.PleaseRemoveSensorsOrIncreaseDisplaySize,
                                        MessageBoxButtons.OK, null);
                }
                // From now on, entering setup also starts the return-to-run-mode timer.
                _bHaveRunBefore = true;
                _beginConnectTimer.Interval = 100; // Fast at first
                // The first tick comes after 100 ms; the tick handler then slows later ticks to
                // 2000 ms.
                _beginConnectTimer.Enabled = true;
            }
            catch (Exception e)
            {
                TelvarenMessageBox.Show(this, Strings.UnableToStartTheRuntimeView, e.Message,
                                      MessageBoxButtons.OK,
                                      (result) =>
                                      {
                                          ShowSetupView();
                                      });  // Display error and then return to setup view
            }
        }

        /// <summary>
        /// Each tick asks the connection manager to begin connecting, but only in run mode with a
        /// manager present. DisposeConnections can leave run mode active with no manager. The
        /// interval is raised to 2000 ms on the first handled tick and stays there until
        /// ShowRuntimeView resets it.
        /// </summary>
        private void BeginConnectTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Ticks arrive through the UI message loop, so a second tick can only run inside
                // the first if BeginConnect pumps messages. The flag turns such a nested tick into
                // a no-op.
                if (!_inBeginConnectTick) // Don't connect again if tick still running from last time
                {
                    _inBeginConnectTick = true;

                    _beginConnectTimer.Interval = 2000;
                    //  Start connection tick 2 seconds if no sensors available to accelerate connection during OOB 2D setup
                    //   Note that existing sensors on the line are reconnected as fast as 0.1 seconds.
                    try
                    {
                        if (InRunMode && _connectionManager != null)    // Race condition at exit where timer has gone off?
                        {
                            _connectionManager.BeginConnect();
                        }
                    }
                    finally
                    {
                        // Reset in finally so an exception from BeginConnect does not block every
                        // later tick.
                        _inBeginConnectTick = false;
                    }
                }

            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("BeginConnectTimer_Tick", ex);
            }
        }

        /// <summary>
        /// Handles the close request from the runtime screen and F5 in run mode. Setup opens at
        /// once if setup is already active, the runtime screen reports a license failure, no
        /// permissions service exists, or an empty password verifies. Otherwise a masked password
        /// prompt appears: a valid password opens setup, a wrong one shows access denied, and
        /// cancelling leaves run mode as it is.
        /// </summary>
        private void CloseRequest(object sender, EventArgs e)
        {
            try
            {
                TelvarenMultiSystemRunModeScreen sender2 = sender as TelvarenMultiSystemRunModeScreen;

                bool licenseFail = false;
                if (sender2 != null && InRunMode)
                {
                    if (sender2.LicenseFailure)
                    {
                        licenseFail = true;
                    }
                }

                IPermissionsService psrv = (IPermissionsService)TelvarenPlatformServices.GetPlatform().GetService(typeof(IPermissionsService));
                // An empty password verifying is treated as no administrator password being set,
                // so no prompt is shown.
                if (InSetupMode || licenseFail || psrv == null || psrv.VerifyPassword(string.Empty))
                {
                    ShowSetupView();
                }
                else
                {
                    TelvarenTextEntryScreen.Show(this,
                                              Strings.EnterAdministratorPassword,
                                              string.Empty, /* Text to edit */
                                              true,
                                              62,
                                              null,
                                              (result, pwd) =>
                                              {
                                                  if (result == TelvarenDialogResult.OK)
                                                  {
                                                      bool pwValid = psrv.VerifyPassword(pwd);

                                                      if (pwValid)
                                                      {
                                                          ShowSetupView();
                                                      }
                                                      else
                                                      {
                                                          // The error is shown over the sender screen when it
                                                          // is one. When F5 passed the key monitor as sender,
                                                          // the runtime screen is used instead, and a plain
                                                          // message box is the last resort.
                                                          ITelvarenScreen screen = sender as ITelvarenScreen;
                                                          if (screen == null)
                                                          {
                                                              screen = _runtimeScreen;
                                                          }
                                                          if (screen != null)
                                                          {
                                                              TelvarenMessageBox.Show((Control)screen, Strings.AccessDenied,
                                                                                    Strings.InvalidPassword,
                                                                                    MessageBoxButtons.OK, null);
                                                          }
                                                          else
                                                          {
                                                              MessageBox.Show(Strings.InvalidPassword);
                                                          }
                                                      }
                                                  }
                                              });
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("CloseRequest", ex);
            }

        }

        /// <summary>
        /// Stops the connect timer first so no tick can reach the manager being disposed. Then it
        /// disposes the manager and closes and disposes the runtime screen. An exception from
        /// closing the screen is traced, and the field is still cleared so InRunMode becomes false.
        /// </summary>
        private void CloseRuntimeView()
        {
            _beginConnectTimer.Enabled = false;
            if (_connectionManager != null)
            {
                _connectionManager.Dispose();
                _connectionManager = null;
            }
            if (_runtimeScreen != null)
            {
                try
                {
                    _runtimeScreen.Close(TelvarenDialogResult.OK);
                    _runtimeScreen.Dispose();
                }
                catch (Exception ex)
                {
                    TelvarenTrace.TraceError(ex.ToString());
                }
                _runtimeScreen = null;
                Update();
            }
        }

        /// <summary>
        /// Public teardown of connections only: the timer stops and the manager is released, but
        /// the runtime screen stays, so InRunMode remains true with no manager.
        /// </summary>
        public void DisposeConnections()
        {
            _beginConnectTimer.Enabled = false;
            if (_connectionManager != null)
            {
                _connectionManager.Dispose();
                _connectionManager = null;
            }
        }

        /// <summary>
        /// When no systems are configured, the timer is reloaded to wait another full period.
        /// Otherwise all screens are closed with Cancel. A false result disposes the timer and
        /// opens the run view. A true result leaves the timer and setup in place without reloading
        /// it.
        /// </summary>
        private void _returnToRunModeTimer_TimeoutExpired(object sender, EventArgs e)
        {
            try
            {
                if (!RunModePossible)
                {
                    ReloadIdleTimers();
                }
                else
                {
                    _bReturnToRunModeInProgress = CloseAllScreens(TelvarenDialogResult.Cancel);
                    if (!_bReturnToRunModeInProgress)
                    {
                        _bReturnToRunModeInProgress = false;
                        _returnToRunModeTimer.Duration = TimeSpan.Zero;
                        _returnToRunModeTimer.TimeoutExpired -= _returnToRunModeTimer_TimeoutExpired;
                        _returnToRunModeTimer.Dispose();
                        _returnToRunModeTimer = null;
                        ShowRuntimeView();
                    }
                }

            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("_goToRunModeTimer_Tick", ex);
            }

        }

        /// <summary>
        /// Both idle timers use the same IdleTimeout setting in minutes; for example, 5 gives a
        /// five-minute duration. Only timers that currently exist are updated.
        /// </summary>
        private void ReloadIdleTimers()
        {
            TimeSpan idleTimeout = TimeSpan.FromMinutes((double)TelvarenVisionViewSettings.CurrentSettings.IdleTimeout);
            if (_logoutTimer != null)
                _logoutTimer.Duration = idleTimeout;
            if (_returnToRunModeTimer != null)
                _returnToRunModeTimer.Duration = idleTimeout;
        }

        /// <summary>
        /// Looks for "/new-display-res=" anywhere in the command line. When it is present, a Yes/No
        /// box with a timeout asks whether to keep the new resolution. OK or Yes confirms and
        /// checks touch calibration, marked as a resolution change. No rejects, a timeout reports
        /// the timeout, and other results send nothing. Without the switch, calibration is checked
        /// with no resolution change.
        /// </summary>
        private void ConfirmResolutionChange()
        {
            string cmdline = TelvarenPlatformServices.GetService<IEnvironmentService>().GetCommandLine();
            if (!string.IsNullOrEmpty(cmdline) && cmdline.IndexOf("/new-display-res=") >= 0)
            {
                TelvarenTrace.TraceError("\n\rVisionView: Confirming Resolution Change...");
                TelvarenMessageBox.Show(this,
                    Strings.DisplaySettingsHaveBeenChangedDoYouWishToKeepTheNewDisplaySettings,
                    Strings.RevertingToOldSettingsInNSeconds,
                    MessageBoxButtons.YesNo, 60,
                (result) =>
                {
                    // The resolution service is fetched inside the callback and used without a
                    // null check in the three handled cases.
                    IDisplayResolutionService drsrv =
                        (IDisplayResolutionService)TelvarenPlatformServices.GetPlatform().GetService(
                            typeof(IDisplayResolutionService));
                    switch (result)
                    {
                        case TelvarenDialogResult.OK:
                        case TelvarenDialogResult.Yes:
                            TelvarenTrace.TraceError("\n\rVisionView: ... Resolution Change Accepted.");
                            drsrv.UserAckDisplayResChange(
                                DISPLAY_RESOLUTION_CONFIRMATION.CONFIRM);
                            TelvarenTrace.TraceError("\n\rVisionView: (return from drsrv.UserAckDisplayResChange().");
                            CheckForCalibration(true);
                            break;
                        case TelvarenDialogResult.No:
                            TelvarenTrace.TraceError("\n\rVisionView: ... Resolution Change Rejected.");
                            drsrv.UserAckDisplayResChange(
                                DISPLAY_RESOLUTION_CONFIRMATION.REJECT);
                            TelvarenTrace.TraceError("\n\rVisionView: (return from drsrv.UserAckDisplayResChange().");
                            break;
                        case TelvarenDialogResult.Timeout:
                            TelvarenTrace.TraceError("\n\rVisionView: ... Resolution Change Timed Out.");
                            drsrv.UserAckDisplayResChange(
                                DISPLAY_RESOLUTION_CONFIRMATION.TIMEOUT);
                            TelvarenTrace.TraceError("\n\rVisionView: (return from drsrv.UserAckDisplayResChange().");
                            break;
                        default:
                            break;
                    }

                });
            }
            else
            {
                CheckForCalibration(false); // Maybe user turned off calibration support
            }
        }

        /// <summary>
        /// Returns early, with a trace, when there is no touch service, no protocol name, or flags
        /// lacking calibration support or automatic application calibration. It then sets calneeded
        /// from the platform's calibration status. It adds the resolution change only when the
        /// driver flags say a resolution change requires recalibration. For example, a changed
        /// resolution without that flag and a good status leaves calneeded false.
        /// </summary>
        private void CheckForCalibration(bool resolutionChanged)
        {
            ITouchScreenService touchsrv =
                (ITouchScreenService)TelvarenPlatformServices.GetPlatform().GetService(
                    typeof(ITouchScreenService));
            if (touchsrv != null)
            {
                TelvarenTrace.TraceError("\n\rVisionView: Checking to see if touch screen needs calibration.");
                
                string touchDriver = touchsrv.GetCurrentTouchScreenProtocol();
                if (string.IsNullOrEmpty(touchDriver))
                {
                    TelvarenTrace.TraceError("\n\rVisionView: No touch protocol found.");
                    return;
                }
                TOUCH_CALIBRATION_FLAGS calflags = touchsrv.GetTouchScreenCalFlags(touchDriver);
                if ((calflags & TOUCH_CALIBRATION_FLAGS.CALIBRATION_SUPPORTED) == 0)
                {
                    TelvarenTrace.TraceError("\n\rVisionView: "+
                        touchDriver + " does not require calibration.");
                    return;
                }
                if ((calflags & TOUCH_CALIBRATION_FLAGS.AUTOMATIC_APPLICATION_CALIBRATION) == 0)
                {
                    TelvarenTrace.TraceError("\n\rVisionView: " +
                        touchDriver + " automatic calibration disabled.");
                    return;
                }
                bool calneeded = !touchsrv.GetTouchCalStatus();
                if (calneeded)
                {
                    TelvarenTrace.TraceError("\n\rVisionView: Platform made explicit request to calibrate touch screen.");
                }
                if ((calflags & TOUCH_CALIBRATION_FLAGS.RESOLUTION_CHANGE_REQUIRES_RECALIBRATION) != 0)
                {
                    calneeded |= resolutionChanged;
                    if (resolutionChanged)
                    {
                        TelvarenTrace.TraceError("\n\rVisionView: Resolution change caused touch screen calibration.");
                    }
                
                }

            }

        }

        /// <summary>
        /// Views are always editable and dynamic values only when writable; anything else returns
        /// false. BeginEdit can still report None for a writable value whose editable string is
        /// null.
        /// </summary>
        public bool CanEdit(object item)
        {
            return item is ITelvarenView || ((item is ITelvarenDynamicValue) && ((ITelvarenDynamicValue)item).IsWritable);
        }

        /// <summary>
        /// Views open the view editor. Writable dynamic values are dispatched by interface in the
        /// order tested, so an item implementing several editable interfaces gets the first
        /// matching editor. Values that are not writable, unknown item types, and values with no
        /// editable string all call onClosed with None straight away.
        /// </summary>
        public void BeginEdit(object item, TelvarenDialogResult buttons, string title, TelvarenScreenClosedHandler onClosed)
        {
            if (item is ITelvarenView)
            {
                TelvarenViewEditScreen.Show(this, (ITelvarenView)item, title, buttons, onClosed);
            }
            else
            {
                if (item is ITelvarenDynamicValue)
                {
                    ITelvarenDynamicValue val = (ITelvarenDynamicValue)item;
                    if (val.IsWritable)
                    {
                        if (item is ITelvarenEditableString)
                        {
                            EditString((ITelvarenEditableString)item, onClosed);
                        }
                        else if (item is ITelvarenEditableNumber)
                        {
                            EditNumber((ITelvarenEditableNumber)item, onClosed);
                        }
                        else if (item is ITelvarenEditableOptionList)
                        {
                            EditOptionsList((ITelvarenEditableOptionList)item, onClosed);
                        }
                        else if (item is ITelvarenEditableImage)
                        {
                            EditImage((ITelvarenEditableImage)item, onClosed);
                        }
                        else if (item is ITelvarenEditableValue<TelvarenFileLocationScreenConfig>)
                        {
                            EditFileLocation(item as ITelvarenEditableValue<TelvarenFileLocationScreenConfig>, title, onClosed);
                        }
                        else if (item is ITelvarenEditableValue<TelvarenFolderEntryWithLocation>)
                        {
                            EditFolderEntry(item as ITelvarenEditableValue<TelvarenFolderEntryWithLocation>, title, onClosed);
                        }
                        else
                        {
                            // Fallback for other writable values. It edits GetEditableString when
                            // the value is editable, or ToString otherwise, with an empty prompt
                            // in the second case. OK sets the value from the new text.
                            ITelvarenEditableValue editable = val as ITelvarenEditableValue;
                            string current = editable == null ? val.ToString() : editable.GetEditableString();

                            if (current != null)
                            {
                                TelvarenTextEntryScreen.Show(this,
                                                          editable == null ? "" : editable.Prompt,
                                                          current,
                                                          false, 0, null,
                                                          (result, newText) =>
                                                          {
                                                              if (result == TelvarenDialogResult.OK)
                                                              {
                                                                  val.SetValue(newText);
                                                              }
                                                              if (onClosed != null)
                                                              {
                                                                  onClosed(result);
                                                              }
                                                          });
                            }
                            else
                            {
                                if (onClosed != null)
                                {
                                    onClosed(TelvarenDialogResult.None);  // Can't edit value
                                }
                            }
                        }
                    }
                    else
                    {
                        if (onClosed != null)
                        {
                            onClosed(TelvarenDialogResult.None); // Not writable
                        }
                    }
                }
                else
                {
                    if (onClosed != null)
                    {
                        onClosed(TelvarenDialogResult.None); // Not sure how to edit this item
                    }
                }
            }
        }

        /// <summary>
        /// Forwards to the view edit screen, which owns the buttons for an edit in progress.
        /// </summary>
        public void SetEditorButtons(object item, TelvarenDialogResult buttons)
        {
            TelvarenViewEditScreen.SetButtons(item, buttons);
        }

        /// <summary>
        /// Cancels an open editor through the static Cancel of its screen type. Numbers and option
        /// lists have their own screens. Every other dynamic value, including strings, images, file
        /// locations and folders, goes to the text entry screen. Items that are neither views nor
        /// dynamic values are ignored.
        /// </summary>
        public void CancelEdit(object item, TelvarenDialogResult result)
        {
            if (item is ITelvarenView)
            {
                TelvarenViewEditScreen.Cancel(result);
            }
            else if (item is ITelvarenDynamicValue)
            {
                if (item is ITelvarenEditableNumber)
                {
                    TelvarenNumericEntryScreen.Cancel(result);
                }
                else if (item is ITelvarenEditableOptionList)
                {
                    TelvarenSelectOptionsScreen.Cancel(result);
                }
                else
                {
                    TelvarenTextEntryScreen.Cancel(result);
                }
            }
        }

        /// <summary>
        /// Masked strings start from an empty field so the existing value is never shown. An
        /// optional validator and image come from the more specific interfaces. On OK or Continue
        /// the text is cut to MaxLength when that is positive before being set; for example,
        /// MaxLength 8 and input "abcdefghij" store "abcdefgh".
        /// </summary>
        private void EditString(ITelvarenEditableString str, TelvarenScreenClosedHandler onClosed)
        {
            bool masked = (str is ITelvarenMaskableString && ((ITelvarenMaskableString)str).Masked);
            EditableStringValidator validator = str is ITelvarenEditableStringWithValidator ? 
                ((ITelvarenEditableStringWithValidator)str).StringValidator : null;
            string currentValue =
                masked ? string.Empty : ((ITelvarenEditableValue)str).GetEditableString();
            TelvarenTextEntryScreen.Show(this,
                                      ((ITelvarenEditableValue)str).Prompt,
                                      currentValue,
                                      masked, str.MaxLength, validator,
                                      (result, newText) =>
                                      {
                                          if (result == TelvarenDialogResult.OK || result == TelvarenDialogResult.Continue)
                                          {
                                              if (str.MaxLength > 0 && newText.Length > str.MaxLength)
                                              {
                                                  newText = newText.Substring(0, str.MaxLength);
                                              }
                                              ((ITelvarenDynamicValue)str).SetValue(newText);
                                          }
                                          if (onClosed != null)
                                          {
                                              onClosed(result);
                                          }
                                      },
                                      str is TelvarenEditableStringWithImage ? ((TelvarenEditableStringWithImage)str).Image : null);
        }

        /// <summary>
        /// Exceptions from opening the zoom and pan screen are discarded, and in that case onClosed
        /// is not called here.
        /// </summary>
        private void EditImage(ITelvarenEditableImage img, TelvarenScreenClosedHandler onClosed)
        {
            try
            {
                TelvarenZoomPanScreen.Show(this, img, onClosed);
            }
            catch
            {

            }
        }

        /// <summary>
        /// The file location screen receives the current location, the apply-to-all callback and
        /// onClosed, and reports its own result. Exceptions while opening it are discarded.
        /// </summary>
        private void EditFileLocation(ITelvarenEditableValue<TelvarenFileLocationScreenConfig> config, string title, TelvarenScreenClosedHandler onClosed)
        {
            try
            {
                //Pass a file location to the configuration screen and use a lambda function to transfer the edited value and configuration back.
                TelvarenFileLocationConfigurationScreen.Show(this, config.Value.FileLocation, onClosed, title, config.Value.ApplyToAllCallBack);
            }
            catch
            {

            }
        }

        /// <summary>
        /// On OK, the selected entry and the locations are copied into the existing value object
        /// rather than set through SetValue. onClosed gets the result either way.
        /// </summary>
        private void EditFolderEntry(ITelvarenEditableValue<TelvarenFolderEntryWithLocation> entry, string title, TelvarenScreenClosedHandler onClosed)
        {
            try
            {
                TelvarenFolderBrowserScreen screen = new TelvarenFolderBrowserScreen(entry.Value);

                ShowScreen(screen,
                    result =>
                    {
                        if (result == TelvarenDialogResult.OK)
                        {
                            entry.Value.FolderEntry = screen.SelectedEntry;
                            entry.Value.Locations = screen.Locations;
                        }
                        if (onClosed != null)
                        {
                            onClosed(result);
                        }

                    });
            }
            catch
            {

            }
        }

        /// <summary>
        /// The numeric screen is bounded by the value's minimum, maximum, step and decimal places.
        /// OK and Continue both store the result as a double.
        /// </summary>
        private void EditNumber(ITelvarenEditableNumber number, TelvarenScreenClosedHandler onClosed)
        {
            TelvarenNumericEntryScreen.Show(this,
                                         number.Value,
                                         number.Minimum, number.Maximum,
                                         number.StepSize, number.DecimalPlaces,
                                         null,
                                         (result, newValue) =>
                                         {
                                             if (result == TelvarenDialogResult.OK || result == TelvarenDialogResult.Continue)
                                             {
                                                 number.Value = (double)newValue;
                                             }
                                             if (onClosed != null)
                                             {
                                                 onClosed(result);
                                             }
                                         });
        }

        /// <summary>
        /// OK and Continue both store the chosen option; the third callback argument is not used.
        /// </summary>
        private void EditOptionsList(ITelvarenEditableOptionList choices, TelvarenScreenClosedHandler onClosed)
        {
            TelvarenSelectOptionsScreen.Show(this,
                                          choices.Value,
                                          choices.Options,
                                          (result, newValue, str) =>
                                          {
                                              if (result == TelvarenDialogResult.OK || result == TelvarenDialogResult.Continue)
                                              {
                                                  choices.Value = newValue;
                                              }
                                              if (onClosed != null)
                                              {
                                                  onClosed(result);
                                              }
                                          });
        }

        /// <summary>
        /// When a logon is needed, it prompts for name and password or for password only, depending
        /// on RequestOperatorName. Otherwise the callback gets true at once. The callback may be
        /// null.
        /// </summary>
        public void RequestAuthorization(TelvarenAuthorizationDeterminedHandler onAuthorizationDetermined)
        {
            if (OperatorNeedsToLogOn)
            {
                if (TelvarenVisionViewSettings.CurrentSettings.RequestOperatorName)
                {
                    AuthenticateWithNameAndPassword(onAuthorizationDetermined);
                }
                else
                {
                    AuthenticateWithPasswordOnly(onAuthorizationDetermined);
                }
            }
            else
            {
                if (onAuthorizationDetermined != null)
                {
                    onAuthorizationDetermined(true);
                }
            }
        }

        /// <summary>
        /// The entered password is compared with SensorUserPassword using ordinal string equality.
        /// On a match it sets the logon flag, raises the change event and starts a new logout
        /// timer. The callback always gets the resulting logon state, so a cancel or wrong password
        /// reports false.
        /// </summary>
        private void AuthenticateWithPasswordOnly(TelvarenAuthorizationDeterminedHandler onAuthorizationDetermined)
        {
            TelvarenTextEntryScreen.Show(this,
                                      Strings.EnterUserPassword,
                                      string.Empty, /* Text to edit */
                                      true, 62, null,

                                      (result, pwd) =>
                                      {
                                          if (result == TelvarenDialogResult.OK)
                                          {
                                              if (pwd == TelvarenVisionViewSettings.CurrentSettings.SensorUserPassword)
                                              {
                                                  _bOperatorLoggedOn = true;
                                                  if (_operatorLogonChanged != null)
                                                  {
                                                      _operatorLogonChanged(this, EventArgs.Empty);
                                                  }
                                                  ResetLogoutTimer();
                                              }
                                              else
                                              {
                                                  TelvarenMessageBox.Show(this, Strings.OperatorAccessDenied,
                                                                        Strings.InvalidPassword,
                                                                        MessageBoxButtons.OK, null);
                                              }
                                          }
                                          if (onAuthorizationDetermined != null)
                                          {
                                              onAuthorizationDetermined(OperatorIsLoggedOn);
                                          }
                                      });
        }

        /// <summary>
        /// Asks for a name, then a password; an empty name or a cancel reports the current state
        /// without asking for the password. On success it sets the flag, raises the event, starts
        /// the logout timer and, in run mode, rebuilds the connections with the new credentials.
        /// </summary>
        private void AuthenticateWithNameAndPassword(TelvarenAuthorizationDeterminedHandler onAuthorizationDetermined)
        {
            TelvarenTextEntryScreen.Show(this,
                                      Strings.EnterUserName,
                                      string.Empty, /* Text to edit */
                                      false, 62, null,
                                      (result2, name) =>
                                      {
                                          if (result2 == TelvarenDialogResult.OK && !string.IsNullOrEmpty(name))
                                          {
                                              TelvarenTextEntryScreen.Show(this,
                                                                        Strings.EnterUserPassword,
                                                                        string.Empty, /* Text to edit */
                                                                        true, 62, null,
                                                                        (result, pwd) =>
                                                                        {
                                                                            if (result == TelvarenDialogResult.OK)
                                                                            {
                                                                                bool bValidLogIn = false;
                                                                                
                                                                                ITelvarenPlugInManager pims = TelvarenApplication.GetPlugInManager();
                                                                                // The plug-in manager is used without a null check;
                                                                                // the service it returns may be null, which selects
                                                                                // the direct-credential branch.
                                                                                ITelvarenExternalLogonService plugInEls = (ITelvarenExternalLogonService)pims.GetService(typeof(ITelvarenExternalLogonService));
                                                                                if (plugInEls != null && plugInEls.GetIsEnabled())
                                                                                {
                                                                                    //  Validate login at host and get master VV credentials
                                                                                    string sensorUserName = string.Empty;
                                                                                    string sensorUserPwd = string.Empty;
                                                                                    string logError = string.Empty;
                                                                                    string sensorHost = string.Empty;
                                                                                    INetworkService netsrv = TelvarenPlatformServices.GetService<INetworkService>();
                                                                                    if (netsrv != null)
                                                                                    {
                                                                                        sensorHost = netsrv.GetHostName();
                                                                                    }
                                                                                    bValidLogIn = plugInEls.LogIn(name, pwd, sensorHost, out sensorUserName, out sensorUserPwd, out logError);
                                                                                    // The sensor credentials returned by the external
                                                                                    // service are stored even when its logon fails.
                                                                                    TelvarenVisionViewSettings.CurrentSettings.OperatorProvidedSensorUserName = sensorUserName;
                                                                                    TelvarenVisionViewSettings.CurrentSettings.OperatorProvidedSensorPassword = sensorUserPwd;
                                                                                    if (!bValidLogIn)
                                                                                        TelvarenMessageBox.Show(this, logError, null,
                                                                                                                MessageBoxButtons.OK, null);
                                                                                }
                                                                                else
                                                                                {
                                                                                    TelvarenVisionViewSettings.CurrentSettings.OperatorProvidedSensorUserName = name;
                                                                                    TelvarenVisionViewSettings.CurrentSettings.OperatorProvidedSensorPassword = pwd;
                                                                                    bValidLogIn = true;	// Host validates
                                                                                }
                                                                                if (bValidLogIn)
                                                                                {
                                                                                    _bOperatorLoggedOn = true;
                                                                                    if (_operatorLogonChanged != null)
                                                                                    {
                                                                                        _operatorLogonChanged(this, EventArgs.Empty);
                                                                                    }
                                                                                    ResetLogoutTimer();

                                                                                    if (InRunMode) // Connect to sensor with new password and user
                                                                                    {
                                                                                        ResetRuntimeView();
                                                                                    }
                                                                                }
                                                                            }
                                                                            if (onAuthorizationDetermined != null)
                                                                            {
                                                                                onAuthorizationDetermined(OperatorIsLoggedOn);
                                                                            }
                                                                        });
                                          }
                                          else
                                          {
                                              if (onAuthorizationDetermined != null)
                                              {
                                                  onAuthorizationDetermined(OperatorIsLoggedOn);
                                              }
                                          }
                                      });
        }

        /// <summary>
        /// Replaces any existing logout timer with a new one, removing the old handler first so the
        /// old timer cannot fire. ReloadIdleTimers then gives it the idle timeout.
        /// </summary>
        private void ResetLogoutTimer()
        {
            if (_logoutTimer != null)
            {
                _logoutTimer.TimeoutExpired -= _logoutTimer_TimeoutExpired;
                _logoutTimer.Dispose();
            }
            _logoutTimer = new TelvarenIdleTimer();
            _logoutTimer.TimeoutExpired += _logoutTimer_TimeoutExpired;
            ReloadIdleTimers();
        }

        public bool OperatorIsLoggedOn
        {
            get { return _bOperatorLoggedOn; }
        }

        /// <summary>
        /// No logon is needed when authentication is off, or when there is no user password and no
        /// operator name is requested. For example, with authentication on, an empty password and
        /// names requested, it returns true until the operator logs on.
        /// </summary>
        public bool OperatorNeedsToLogOn
        {
            get
            {
                if (!TelvarenVisionViewSettings.CurrentSettings.RequestOperatorAuthentication)
                {
                    return false;
                }
                if (string.IsNullOrEmpty(TelvarenVisionViewSettings.CurrentSettings.SensorUserPassword)
                    && !TelvarenVisionViewSettings.CurrentSettings.RequestOperatorName)
                {
                    return false;
                }
                return !OperatorIsLoggedOn;
            }
        }

        /// <summary>
        /// Does nothing unless an operator is logged on. An enabled external logon service is asked
        /// to log out, and a failure is shown but does not stop the logoff. The operator
        /// credentials are then cleared. In run mode with a requested name, the run view is rebuilt
        /// so the connections use the default credentials. The change event is raised last.
        /// </summary>
        public void LogOffOperator()
        {
            if (_bOperatorLoggedOn)
            {
                bool bValidLogout = false;
                ITelvarenPlugInManager pims = TelvarenApplication.GetPlugInManager();
                ITelvarenExternalLogonService plugInEls = (ITelvarenExternalLogonService)pims.GetService(typeof(ITelvarenExternalLogonService));
                if (plugInEls != null && plugInEls.GetIsEnabled())
                {
                    string logError = string.Empty;
                    bValidLogout = plugInEls.Logout(out logError);
                    if (!bValidLogout)
                        TelvarenMessageBox.Show(this, logError, null,
                                                MessageBoxButtons.OK, null);
                }

                _bOperatorLoggedOn = false;
                // Computed before the credentials are cleared, because it tests the
                // operator-provided user name.
                bool bForceSensorLogout = TelvarenVisionViewSettings.CurrentSettings.RequestOperatorName && !String.IsNullOrEmpty(TelvarenVisionViewSettings.CurrentSettings.OperatorProvidedSensorUserName) && InRunMode;
                TelvarenVisionViewSettings.CurrentSettings.OperatorProvidedSensorPassword = null;    // Restore default password
                TelvarenVisionViewSettings.CurrentSettings.OperatorProvidedSensorUserName = null;    // Restore default User Name        
                if (bForceSensorLogout && InRunMode) // Force all connections to close and open again with default user credentials
                {
                    CloseRuntimeView();
                    ShowRuntimeView();
                }
                if (_operatorLogonChanged != null)
                {
                    _operatorLogonChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Subscribers are notified after logon, logoff and external logon changes.
        /// </summary>
        public event EventHandler OperatorLogonChanged
        {
            add { _operatorLogonChanged += value; }
            remove { _operatorLogonChanged -= value; }
        }

        /// <summary>
        /// Puts the timer to sleep before logging off, then disposes it. A new logout timer is
        /// created only on the next successful logon. Errors are traced rather than logged as
        /// critical.
        /// </summary>
        void _logoutTimer_TimeoutExpired(object sender, EventArgs e)
        {
            try
            {
                if (_logoutTimer != null)
                {
                    _logoutTimer.Duration = TimeSpan.Zero; // Put inactivity timers to sleep
                }
                LogOffOperator();
                if (_logoutTimer != null)
                {
                    _logoutTimer.TimeoutExpired -= _logoutTimer_TimeoutExpired;
                    _logoutTimer.Dispose();
                    _logoutTimer = null;
                }
            }
            catch (Exception ex)
            {
                TelvarenTrace.TraceError("_logoutTimer_TimeoutExpired: " + ex.ToString());
            }

        }

        /// <summary>
        /// Run mode needs at least one configured connected system; an empty list keeps the view in
        /// setup.
        /// </summary>
        private bool RunModePossible
        {
            get { return TelvarenVisionViewSettings.CurrentSettings.ConnectedSystemsInfo.Length > 0; }
        }

        /// <summary>
        /// The plug-in manager is disposed only if it implements IDisposable.
        /// </summary>
        private void ShutDownPlugIns()
        {
            IDisposable disposable = TelvarenApplication.GetPlugInManager() as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }

        /// <summary>
        /// Disposes the cached manager unless it is already disposed. The null reset lets
        /// SysManager fetch a manager again if it is asked afterwards.
        /// </summary>
        private void ShutDownSystemManager()
        {
            if (_sysManager != null && !_sysManager.IsDisposed)
            {
                _sysManager.Dispose();
                _sysManager = null;
            }
        }

        /// <summary>
        /// Lazily fetches the system manager from the application on first use and caches it.
        /// </summary>
        private ITelvarenSystemManager SysManager
        {
            get
            {
                if (_sysManager == null)
                {
                    _sysManager = TelvarenApplication.GetSystemManager();
                }
                return _sysManager;
            }
        }

        /// <summary>
        /// Answers UI Automation requests with this control's Provider through the automation
        /// interop helper when a provider exists; every other message goes to the base handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x3d && Provider != null) // WM_GETOBJECT
            {
                m.Result = System.Windows.Automation.
                    Provider.AutomationInteropProvider.ReturnRawElementProvider(
                    m.HWnd, m.WParam, m.LParam, Provider);
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// On disposing, it unhooks the culture and key events, stops and disposes the connect
        /// timer, and disposes the connection manager. It then shuts down the plug-ins and finally
        /// the system manager.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing a newly created delegate works because C# delegate equality compares
                // the target and method, not the instance.
                TelvarenApplication.CultureChanged -= new EventHandler(TelvarenApplication_CultureChanged);
                _beginConnectTimer.Enabled = false;
                // The timer is disabled before its handler is removed, so no tick runs during
                // teardown.
                _beginConnectTimer.Tick -= new EventHandler(BeginConnectTimer_Tick);
                _beginConnectTimer.Dispose();
                if (_connectionManager != null)
                {
                    _connectionManager.Dispose();
                    _connectionManager = null;
                }
                TelvarenUserInterfaceMonitor.KeyDown -= new KeyEventHandler(TelvarenUserInterfaceMonitor_KeyDown);
                ShutDownPlugIns();
                ShutDownSystemManager();
            }
            // Dispose Managed Resources
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: a transparent 800 by 480 control.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TelvarenVisionView
            // 
            this.BackColor = Color.Transparent;
            this.Name = "TelvarenVisionView";
            this.Size = new System.Drawing.Size(800, 480);
            this.ResumeLayout(false);

        }

        private IContainer components;   // Variable required by the Windows Forms Designer
    }
}
