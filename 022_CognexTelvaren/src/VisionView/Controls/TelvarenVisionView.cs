/*
 * Switches the display between a first-run language screen, a setup screen and a multi-system
 * run-mode screen, and acts as the edit service and operator logon service for the screens it
 * hosts. Start-up waits for the first paint. StartUp then registers plug-ins, picks the first
 * screen from TelvarenVisionViewSettings.CurrentSettings and reports features that failed to load.
 * InSetupMode and InRunMode are read straight from _setupView and _runtimeScreen, and each Show
 * method closes the other view before it opens its own. In run mode a connection manager is
 * created and a timer starts connecting. Idle timers log the operator off, or send an idle setup
 * screen back to run mode, after the configured IdleTimeout in minutes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.PlugIn;
using Cognex.Telvaren.PlugIn.Embedded.Focus;
using Cognex.Telvaren.PlugIn.Embedded.RemoteSubnet;
using Cognex.Telvaren.PlugIn.Embedded.ExternalImages;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.VisionView.Controls.Properties;
using Cognex.VisionView.Common;
using Cognex.VisionView.Platform.Services;
using Cognex.VisionView.Platform;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Implementation;
using Cognex.Telvaren.Properties;

namespace Cognex.Telvaren.VisionView.Controls
{
    /// <summary>
    /// Implements the edit and logon interfaces itself. InternalGetService answers requests for
    /// both of those service types through TelvarenComponentBase.GetDefaultService with this
    /// container.
    /// </summary>
    internal class TelvarenVisionView : TelvarenScreenContainer, ITelvarenEditServiceWithUpdatableButtons, ITelvarenLogonService
    {

        /// <summary>
        /// When true, StartUp opens setup even if the configuration is valid and the application is
        /// licensed. The constructor copies it once from the application presenter.
        /// </summary>
        bool _startInSetupMode = false;

        /// <summary>
        /// Non-null only while the run-mode screen is open. InRunMode is derived from this field,
        /// so CloseRuntimeView must null it for the mode to change.
        /// </summary>
        private ITelvarenScreen _runtimeScreen;
        /// <summary>
        /// Non-null only while the setup screen is open. InSetupMode is derived from this field.
        /// </summary>
        private TelvarenVisionViewSetupScreen _setupView;
        private TelvarenVisionViewSystemSelectionScreen _sysSelectionView;
        /// <summary>
        /// Created by ShowRuntimeView and replaced by ResetRuntimeView. It is disposed and nulled
        /// by CloseRuntimeView, DisposeConnections and Dispose, and other components reach it
        /// through InternalGetService.
        /// </summary>
        private TelvarenSystemConnectionManager _connectionManager;
        /// <summary>
        /// The one connect timer. It is created in the constructor, its Tick is hooked once in
        /// StartUp, and only ShowRuntimeView enables it.
        /// </summary>
        private Timer _beginConnectTimer = null;
        /// <summary>
        /// Re-entrancy guard for BeginConnectTimer_Tick. A tick that arrives while BeginConnect is
        /// still running returns without doing anything.
        /// </summary>
        private bool _inBeginConnectTick;
        /// <summary>
        /// Makes OnPaint run StartUp only once, on the first paint.
        /// </summary>
        private bool _painted = false;
        /// <summary>
        /// Set when the settings report the out-of-box state. ShowSetupView clears it after
        /// starting auto-detection, and the culture-change handler reads it to choose the status
        /// level style.
        /// </summary>
        private bool _IsOOB = false;
        private bool _bReturnToRunModeInProgress = false;
        /// <summary>
        /// Backing value for OperatorIsLoggedOn. Successful logons set it, and LogOffOperator
        /// clears it. ShowRuntimeView also clears it when no operator credentials are stored.
        /// </summary>
        private bool _bOperatorLoggedOn = false;
        /// <summary>
        /// Rebuilt on every successful logon by ResetLogoutTimer. When it expires, the operator is
        /// logged off.
        /// </summary>
        private TelvarenIdleTimer _logoutTimer;
        /// <summary>
        /// Exists only while setup is showing, and only after run mode has been shown at least
        /// once. When it expires, the display is sent back to run mode.
        /// </summary>
        private TelvarenIdleTimer _returnToRunModeTimer;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Cached once for the whole process and shared by every instance. It is built on first
        /// access by ScreenBackgroundImage.
        /// </summary>
        private static ITelvarenImage __backgroundImage = null;
        private static ITelvarenImage ScreenBackgroundImage
        {
            get
            {
                if (__backgroundImage is null)
                {
                    ITelvarenImage pattern = new TelvarenImage(Properties.Resources.DiamondPlate);
                    // The Rectangle only supplies a 128 by 128 size. The cached image uses the
                    // 16-bit 565 pixel format.
                    __backgroundImage = new TelvarenImage((TelvarenVector2)new Rectangle(0, 0, 128, 128).Size, TelvarenPixelFormat.Format565);
                    // Fill the background with the diamond plate pattern...
                    using (ITelvarenSurface surface = TelvarenDrawing.CreateSurface(__backgroundImage))
                    {
                        // Repeats the pattern over the full 128 by 128 bounds, starting at offset
                        // zero. For example, a 32 by 32 pattern would be drawn 4 times across and
                        // 4 times down.
                        TelvarenDrawing.TileImage(surface, pattern, __backgroundImage.Bounds, pattern.Bounds, TelvarenVector2F.Empty);
                    }
                }
                return __backgroundImage;
            }
        }
        public TelvarenVisionView()
        {
            // Resources are preloaded first. UnloadUnusedBitmaps then nulls the ones this view
            // never uses, so those end up released instead of cached.
            Properties.Resources.PreloadCachedResources();
            Cognex.Telvaren.Properties.Resources.PreloadCachedResources();
            Cognex.Telvaren.Controls.Properties.Resources.PreloadCachedResources();

            // There's no point in using unnecessary memory...
            UnloadUnusedBitmaps();

            // We keep a copy of the System Manager so we don't spawn another thread when the app is exiting
            _sysManager = this.SysManager;
            // The system manager was fetched through SysManager just before this line and is held
            // in _sysManager. ShutDownSystemManager can then dispose that same instance during
            // Dispose instead of fetching a new one.
            InitializeComponent();
            // Read once at construction. Later changes on the presenter are not seen unless the
            // StartInSetupMode property is set again before the first paint.
            this.StartInSetupMode = TelvarenPlatformServices.GetService<ITelvarenApplicationPresenter>().StartInSetupMode;
            // Created here but left disabled. StartUp sets its interval and handler, and
            // ShowRuntimeView enables it.
            _beginConnectTimer = new Timer();
            this.TelvarenBackgroundImage = ScreenBackgroundImage;
        }

        /// <summary>
        /// Set after the first successful ShowRuntimeView. Until then ShowSetupView creates no
        /// return-to-run timer, so a system that has never run stays in setup when idle.
        /// </summary>
        private bool _bHaveRunBefore;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool StartInSetupMode
        {
            get
            {
                return _startInSetupMode;
            }

            set
            {
                _startInSetupMode = value;
            }
        }

        /// <summary>
        /// Reopens the mode that was active, after first closing its view. Run mode is reopened
        /// only if the configuration is still valid; otherwise setup is shown. The out-of-box state
        /// overrides both and shows the language screen.
        /// </summary>
        public void Restore()
        {
            // Remember if we were showing the Runtime View...
            bool bWasInRunMode = this.InRunMode;

            // Close any current view...
            if (bWasInRunMode)
            {
                this.CloseRuntimeView();
            }
            else
            {
                this.CloseSetupView();
            }

            // Same out-of-box check as StartUp. The language screen replaces whatever mode was
            // active before.
            if (TelvarenVisionViewSettings.CurrentSettings.IsOOB)
            {
                _IsOOB = true;
                this.ShowLanguageScreen(true);
            }
            else
            {
                TelvarenApplication.Culture = new System.Globalization.CultureInfo(TelvarenVisionViewSettings.CurrentSettings.CultureName);
                if (bWasInRunMode && (TelvarenVisionViewSettings.CurrentSettings.IsConfigurationValid == true))
                {
                    this.ShowRuntimeView();
                }
                else
                {
                    this.ShowSetupView();
                }
            }
            // Update forces a pending repaint before the message box is placed on CurrentScreen,
            // which is the screen opened just above.
            this.Update();
            Cognex.Telvaren.Controls.TelvarenMessageBox.Show((Control)this.CurrentScreen, Strings.SystemHasBeenRestored, string.Empty, MessageBoxButtons.OK, 15, null);
        }
        private void StartUp()
        {
            // StartUp runs only once, from the first paint, so the Tick handler is attached
            // exactly once. ShowRuntimeView later resets the interval to 100 ms each time it
            // enables the timer.
            _beginConnectTimer.Interval = 100;
            _beginConnectTimer.Tick += new EventHandler(BeginConnectTimer_Tick);

            try
            {
                // The plug-in manager may be null. Every use of it below is guarded, including the
                // load-failure report.
                ITelvarenPlugInManager plugInManager = TelvarenApplication.GetPlugInManager();

                if (plugInManager is not null)
                {
                    plugInManager.AddPlugIn(new FocusPlugIn());
                    plugInManager.AddPlugIn(new RemoteSubnetPlugIn());

                    ICogNamerDeviceService cogNameSvc = TelvarenPlatformServices.GetService<ICogNamerDeviceService>();
                    // The image viewer plug-in is added when the hardware check returns false, or
                    // when the naming service exists and reports the model string compared here.
                    // If the naming service is missing, only the hardware check can add it.
                    if ((TelvarenPlatformServices.GetService<IHardwareService>().IsCognexHardware() == false) || ((cogNameSvc is not null) && string.Equals(cogNameSvc.CogNamerInfo.Model, "VV900")))
                    {
                        // Only load the ImageViewer on VV900's
                        plugInManager.AddPlugIn(new TelvarenImageViewerPlugIn());
                    }
                }

                // Global key hook for F5, which toggles between setup and run. Dispose removes it.
                TelvarenUserInterfaceMonitor.KeyDown += new KeyEventHandler(TelvarenUserInterfaceMonitor_KeyDown);

                // First, check to see if we *should* be in the OOB screens.
                if (TelvarenVisionViewSettings.CurrentSettings.IsOOB)
                {
                    _IsOOB = true;
                    this.ShowLanguageScreen(true);
                }
                else
                {
                    // Set the language based on settings.
                    try { TelvarenApplication.Culture = new System.Globalization.CultureInfo(TelvarenVisionViewSettings.CurrentSettings.CultureName); }
                    catch
                    {
                        // CultureInfo throws for an unknown culture name. The setting is
                        // overwritten with en-US and applied, but it is not saved in this method.
                        TelvarenVisionViewSettings.CurrentSettings.CultureName = "en-US";
                        TelvarenApplication.Culture = new System.Globalization.CultureInfo(TelvarenVisionViewSettings.CurrentSettings.CultureName);
                    }

                    // Run mode is opened directly only if all three hold: start-in-setup is off,
                    // the configuration is valid, and the licensing service reports licensed. Any
                    // other case opens setup.
                    if (!_startInSetupMode && TelvarenVisionViewSettings.CurrentSettings.IsConfigurationValid == true && TelvarenPlatformServices.GetService<ILicensedApplicationService>().IsLicensed == true)
                    {
                        this.ShowRuntimeView();
                    }
                    else
                    {
                        this.ShowSetupView();
                    }
                }
                // The first screen is painted before the resolution confirmation and the touch
                // calibration check run on the next line.
                this.Update();

                // Let the user know some plugins were missing or version-mismatched (incompatible)
                ConfirmResolutionChange();

                // Collects the names of adapters and plug-ins that failed to load into one
                // message. For example, adapters {A, B} and plug-ins {C} give the prefix followed
                // by "A, B, C". With no failures the string stays null and no message is shown.
                string plugInIssues = null;
                ITelvarenSystemManagerWithLoadFailureDetection sysMgrEx = this.SysManager as ITelvarenSystemManagerWithLoadFailureDetection;
                if ((sysMgrEx is not null) && (sysMgrEx.UnloadableAdapters.Length > 0))
                {
                    string[] unloadableAdapters = sysMgrEx.UnloadableAdapters;
                    plugInIssues = Strings.TheFollowingFeaturesFailedToLoad + unloadableAdapters[0];
                    for (int i = 1; i < unloadableAdapters.Length; i++)
                    {
                        plugInIssues += ", " + unloadableAdapters[i];
                    }
                }
                if ((plugInManager is not null) && (plugInManager.UnloadablePlugIns.Length > 0))
                {
                    string[] unloadablePlugIns = plugInManager.UnloadablePlugIns;
                    // If adapter names are already present, the plug-in names continue the same
                    // list after a comma. Otherwise the list starts with the prefix text.
                    plugInIssues = (plugInIssues == null ? Strings.TheFollowingFeaturesFailedToLoad : plugInIssues + ", ") + unloadablePlugIns[0];
                    for (int i = 1; i < unloadablePlugIns.Length; i++)
                    {
                        plugInIssues += ", " + unloadablePlugIns[i];
                    }
                }
                plugInManager = null;

                if (!string.IsNullOrEmpty(plugInIssues))
                {
                    Cognex.Telvaren.Controls.TelvarenMessageBox.Show(this, plugInIssues, Strings.PleaseUninstallOrUpdateTheIncompatibleFeatures);
                }
            }
            catch (Exception ex)
            {
                // Any failure while starting up is traced, shown with its full exception text, and
                // followed by a request to exit the application.
                TelvarenTrace.TraceError("TelvarenVisionView(): " + ex.ToString());
                TelvarenMessageBox.Show(this, string.Format(Strings.ThereHasBeenASeriousFailureAtStartup, ex.ToString()), Strings.PleaseRestartApplication);
                Application.Exit();
            }
            // The culture handler is attached after the try block. It is attached even on the
            // failure path, once Application.Exit has been requested.
            TelvarenApplication.CultureChanged += new EventHandler(TelvarenApplication_CultureChanged);
        }
        protected override void OnPaint(ITelvarenSurface surface)
        {
            base.OnPaint(surface);
            // The flag is set before StartUp runs. StartUp calls Update, which can paint again,
            // and this keeps that second paint from starting up twice.
            if (!_painted)
            {
                _painted = true;

                ITelvarenApplicationPresenter presenter = TelvarenPlatformServices.GetService<ITelvarenApplicationPresenter>();
                if ((presenter is not null) && presenter.StartHidden)
                {
                    // Hides the main window at start when the presenter asks for it. Start-up
                    // still continues below.
                    TelvarenNativeMethods.ShowWindow(presenter.MainForm.Handle, TelvarenNativeMethods.SW.SW_HIDE);
                }

                try
                {
                    this.StartUp();
                }
                catch (Exception ex)
                {
                    // StartUp catches its own body, so this catch sees only exceptions from
                    // outside that body, such as the timer setup or the culture hook. The
                    // exception text is drawn directly onto the control.
                    surface.DrawString(ex.ToString(), TelvarenFonts.MonospaceName2, TelvarenBrushes.Amber, surface.ClipBounds, TelvarenStringFormat.Default);
                }
            }
        }

        #region Images
        /// <summary>
        /// Sets the cached resource properties to null so their bitmaps are no longer held by the
        /// resource classes. This covers the status icons in four sizes and the per-language
        /// images.
        /// </summary>
        private static void UnloadUnusedBitmaps()
        {
            // The Status images were loaded into VisionView's resource because they are only supposed to 
            //   be used for legacy native protocol stuff, but somehow they got into telvaren.controls.dll and
            //   we need to unload them (since VisionView won't ever use 'em).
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

            // The per-culture images in this assembly's resources are dropped in the same way as
            // the status icons above.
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
        #endregion
        /// <summary>
        /// Closes both views so neither InRunMode nor InSetupMode stays true while the language
        /// screen is the main screen. forceLanguageReset is passed on to the new screen unchanged.
        /// </summary>
        private void ShowLanguageScreen(bool forceLanguageReset)
        {
            this.StatusMessage = string.Empty;
            /* If we're in run mode, close the runtime view and go to the setup view, letting the setup
             * view perform "leave run mode" activities such as shutting off lasers or the light ring.
             * We don't need to do that to close the setup view...it's just a form with menus and stuff. */
            this.CloseRuntimeView();
            this.CloseSetupView();
            this.ShowMainScreen(new TelvarenVisionViewLanguageScreen(forceLanguageReset));
        }

        private void TelvarenApplication_CultureChanged(object sender, EventArgs e)
        {
            try
            {
                // While in the out-of-box state, a culture change also picks the status style:
                // ja-JP gets WithRedWord and every other culture gets WithRedBrand. The style is
                // saved before the screens are rebuilt.
                if (_IsOOB)
                {
                    switch (TelvarenVisionViewSettings.CurrentSettings.CultureName)
                    {
                        case "ja-JP":
                            TelvarenVisionViewSettings.CurrentSettings.StatusLevelStyle = TelvarenStatusLevelStyle.WithRedWord;
                            break;

                        default:
                            TelvarenVisionViewSettings.CurrentSettings.StatusLevelStyle = TelvarenStatusLevelStyle.WithRedBrand;
                            break;
                    }
                    this.SafeSaveCurrentSettings();
                }
                // Rebuilds the current mode so its text uses the new culture. While the language
                // screen is showing, InRunMode is false, so the result is ShowSetupView. If _IsOOB
                // is still set, that call clears it and starts auto-detection.
                Reset();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("TelvarenApplication_CultureChanged", ex);
            }
        }

        /// <summary>
        /// Used to call CloseConnection and recreate the 
        /// TelvarenSystemConnection using current settings.
        /// 
        /// Should be called every at time because RunView makes
        /// an internal copy of the object that needs updating
        /// and there's no clever way to do it.
        /// </summary>
        private void ResetRuntimeView()
        {
            // The old manager is disposed before the new one is built from the current settings.
            // The new one then picks up operator credentials that were just stored.
            if (_connectionManager is not null)
            {
                _connectionManager.Dispose();
                _connectionManager = null;
            }
            _connectionManager = new TelvarenSystemConnectionManager();
            _connectionManager.Settings = TelvarenVisionViewSettings.CurrentSettings;

            // Clearing the container and setting it again puts the existing runtime screen back
            // through its attach to this container after the new manager exists. This line
            // dereferences _runtimeScreen, and its only caller checks InRunMode first.
            this._runtimeScreen.ScreenContainer = null;
            this._runtimeScreen.ScreenContainer = this;
        }

        /// <summary>
        /// Closes and reopens the active mode. When neither mode is active, as on the language
        /// screen, it opens setup.
        /// </summary>
        public void Reset()
        {
            if (this.InRunMode)
            {
                this.CloseRuntimeView();
                this.ShowRuntimeView();
            }
            else
            {
                this.CloseSetupView();
                this.ShowSetupView();
            }
        }
        protected override object InternalGetService(Type serviceType)
        {
            // Handed out by exact type, so requesters get the live manager. The result is null
            // whenever run mode is not active.
            if (serviceType == typeof(TelvarenSystemConnectionManager))
            {
                return _connectionManager;
            }
            else if ((serviceType == typeof(ITelvarenEditService)) || (serviceType == typeof(ITelvarenLogonService)))
            {
                return TelvarenComponentBase.GetDefaultService(this, serviceType);
            }
            else
            {
                return base.InternalGetService(serviceType);
            }
        }

        private void TelvarenUserInterfaceMonitor_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Keys k = e.KeyData;
                // Only F5 is handled. Every other key passes through untouched, with Handled left
                // as it was.
                if (k == Keys.F5)
                {
                    e.Handled = true;
                    // The trace tag names the target mode. For example, pressing F5 in setup
                    // traces "TelvarenVisionView.F5-Run", and the finally block closes the tag and
                    // restores the indent even if the switch throws.
                    string methodID = "TelvarenVisionView.F5-" + (InSetupMode ? "Run" : "Setup");
                    TelvarenTrace.TraceInformation("<" + methodID + ">");
                    TelvarenTrace.IndentLevel++;
                    try
                    {
                        if (InSetupMode)
                        {
                            // In setup, F5 starts run mode only when the setup screen currently
                            // allows Run. It then goes through the same path as the Run button,
                            // including saving settings.
                            if (_setupView is not null && _setupView.RunEnabled)
                                SetupView_RunRequest(null, null);
                        }
                        else if (this.CurrentScreen == _runtimeScreen)
                            CloseRequest(sender, e);
                    }
                    finally
                    {
                        TelvarenTrace.IndentLevel--;
                        TelvarenTrace.TraceInformation("</" + methodID + ">");
                    }
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("TelvarenUserInterfaceMonitor_KeyDown", ex);
            }
        }
        /// <summary>
        /// True whenever a setup screen object exists, whether or not another screen is shown above
        /// it.
        /// </summary>
        public bool InSetupMode
        {
            get { return _setupView is not null; }
        }

        public bool InRunMode
        {
            get { return _runtimeScreen is not null; }
        }
        /// <summary>
        /// Order matters here. The status is shown first, both views are closed, and the new setup
        /// screen is wired up before it is shown. Only then do auto-detection and the idle timer
        /// start.
        /// </summary>
        private void ShowSetupView()
        {
            this.StatusMessage = Strings.EnteringSetupMode ;

            this.CloseRuntimeView();
            this.CloseSetupView();

            _setupView = new TelvarenVisionViewSetupScreen();
            _setupView.Settings = TelvarenVisionViewSettings.CurrentSettings;
            _setupView.ConfigurationRequest += new EventHandler(SetupView_ConfigurationRequest);
            _setupView.RunRequest += new EventHandler(SetupView_RunRequest);
            _setupView.SettingsModified += new EventHandler(SetupView_SettingsModified);

            this.ShowMainScreen(_setupView);

            // Auto-detection runs once, for the first setup screen after the out-of-box state. The
            // flag is cleared first so a later Reset will not run it again.
            if (_IsOOB)
            {
                _IsOOB = false;
                _setupView.AutoDetect(this);
            }

            this.StatusMessage = null;
            this.Focus();

            if (_bHaveRunBefore)
            {
                // A fresh timer is made each time setup opens. The previous one was disposed by
                // the CloseSetupView call above.
                _returnToRunModeTimer = new TelvarenIdleTimer();
                _returnToRunModeTimer.TimeoutExpired += _returnToRunModeTimer_TimeoutExpired;
                this.ReloadIdleTimers();
            }
        }

        private void SetupView_ConfigurationRequest(object sender, EventArgs e)
        {
            try
            {
                ITelvarenPlugInManager plugInMgr = TelvarenApplication.GetPlugInManager();
                if (plugInMgr is not null)
                {
                    // Saves a backup of plug-in settings before the configuration screen can
                    // change them. The finally block below always pops it when the screen closes.
                    plugInMgr.PushPlugInBackupSettings();
                }

                TelvarenVisionViewSettingsScreen configurationView = new TelvarenVisionViewSettingsScreen();
                configurationView.Settings = TelvarenVisionViewSettings.CurrentSettings;
                this.ShowScreen(
                    configurationView,
                    ((result) =>
                              {
                                  try
                                  {
                                      // Settings are saved when the screen returns OK or when the
                                      // settings' Commit flag was raised. Otherwise the copy the
                                      // screen kept at open is restored into CurrentSettings.
                                      if (result == TelvarenDialogResult.OK || TelvarenVisionViewSettings.CurrentSettings.Commit)
                                      {
                                          this.SafeSaveCurrentSettings();
                                          TelvarenVisionViewSettings.CurrentSettings.Commit = false;
                                      }
                                      else
                                      {
                                          TelvarenVisionViewSettings.RestoreCurrentSettingsFrom(configurationView.OriginalSettings);
                                      }

                                      // The setup view may have been closed while the
                                      // configuration screen was open, for example by an idle
                                      // return to run mode.
                                      if (_setupView is not null)
                                          _setupView.Settings = TelvarenVisionViewSettings.CurrentSettings;
                                  }
                                  finally
                                  {
                                      if (plugInMgr is not null)
                                      {
                                          // Passes true whenever the result is not OK. This
                                          // includes the case where settings were saved because
                                          // Commit was set.
                                          plugInMgr.PopPlugInBackupSettings(result != TelvarenDialogResult.OK);
                                      }
                                  }
                              }));
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("SetupView_ConfigurationRequest", ex);
            }
        }

        private void SetupView_SettingsModified(object sender, EventArgs e)
        {
            try
            {
                // Every modification reported by the setup screen is saved immediately. Because
                // SafeSaveCurrentSettings also reloads the idle timers, a new IdleTimeout takes
                // effect at once.
                this.SafeSaveCurrentSettings();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("SetupView_SettingsModified", ex);
            }
        }

        private void SetupView_RunRequest(object sender, EventArgs e)
        {
            try
            {
                // Settings are saved before the switch, so the connection manager built in
                // ShowRuntimeView reads the saved values. The status text is cleared however the
                // switch ends.
                this.SafeSaveCurrentSettings();
                try
                {
                    this.ShowRuntimeView();
                }
                catch (Exception ex)
                {
                    Cognex.Telvaren.Controls.TelvarenMessageBox.Show(this, Strings.UnableToStartTheRuntimeView, ex.Message, MessageBoxButtons.OK, null);
                }
                finally
                {
                    this.StatusMessage = null;
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("SetupView_RunRequest", ex);
            }
        }

        /// <summary>
        /// Save failures are only traced and never reach callers. When the save throws,
        /// ReloadIdleTimers is skipped, so the timers keep their old durations.
        /// </summary>
        private void SafeSaveCurrentSettings()
        {
            try
            {
                TelvarenVisionViewSettings.SaveCurrentSettings();
                ReloadIdleTimers();
            }
            catch (Exception e)
            {
                TelvarenTrace.TraceError("SafeSaveCurrentSettings: " + e.Message);
            }
        }
        /// <summary>
        /// Copies the given settings into CurrentSettings. It then asks the screen mode presenter
        /// to cancel and re-apply screen settings, ignoring any failure there. A null argument does
        /// nothing.
        /// </summary>
        private void SafeRestoreSavedSettings(TelvarenVisionViewSettings savedSettings)
        {
            try
            {
                if (savedSettings is not null)
                {
                    TelvarenVisionViewSettings.RestoreCurrentSettingsFrom(savedSettings);
                    try
                    {
                        ITelvarenScreenModePresenter modePresenter = TelvarenPlatformServices.GetService<ITelvarenScreenModePresenter>();
                        modePresenter.CancelScreenSettingsCommand.Execute(null);
                        modePresenter.ApplyScreenSettingsCommand.Execute(null);
                    }
                    catch { }
                }
            }
            catch (Exception e)
            {
                TelvarenTrace.TraceError("SafeRestoreSavedSettings: " + e.Message);
            }
        }
        private void CloseSetupView()
        {
            if (_returnToRunModeTimer is not null)
            {
                // Zeroing the duration and unhooking the handler before disposing keeps a pending
                // expiry from calling _returnToRunModeTimer_TimeoutExpired after setup is gone.
                _returnToRunModeTimer.Duration = new TimeSpan(0);
                _returnToRunModeTimer.TimeoutExpired -= _returnToRunModeTimer_TimeoutExpired;
                _returnToRunModeTimer.Dispose();
                _returnToRunModeTimer = null;
            }

            if (_setupView is not null)
            {
                // The field is nulled after dispose, so InSetupMode turns false. The Update call
                // repaints the area the setup view left.
                _setupView.Dispose();
                _setupView = null;
                this.Update();
            }
        }

        private void CloseSysSelectionView()
        {
            if (_sysSelectionView is not null)
            {
                // The screen is hidden before disposal, and the control is updated afterwards so
                // the area is repainted.
                _sysSelectionView.Visible = false;
                _sysSelectionView.Dispose();
                _sysSelectionView = null;
                this.Update();
            }
        }
        private void ShowRuntimeView()
        {
            // With no systems configured there is nothing to connect to, so setup opens instead of
            // run mode.
            if (!RunModePossible)
            {
                this.ShowSetupView();
                return;
            }
            this.StatusMessage = Strings.EnteringRunMode ;

            try
            {
                this.CloseSetupView();
                this.Update();

                INetworkService network = TelvarenPlatformServices.GetService<INetworkService>();
                // Waits for a valid IP address before building connections. The wait is skipped
                // when no network service is registered.
                if (network is not null)
                    network.WaitForValidIPAddress(120, null);

                TelvarenVisionViewSettings currentSettings = TelvarenVisionViewSettings.CurrentSettings;

                // If no password was configured for the sensor, 
                // then the system never got into the "OperatorNeedsToLogOn" state
                // anyway, so we cannot manipulate the OperatorLoggedOn field because
                // that will make us end up in the weird OperatorNeedsToLogOn state.
                if (string.IsNullOrEmpty(currentSettings.OperatorProvidedSensorPassword) && string.IsNullOrEmpty(currentSettings.OperatorProvidedSensorUserName))
                    _bOperatorLoggedOn = false;

                // Copies the setting into a static on the connection view class, so every
                // connection view created after this point uses the same value.
                TelvarenSystemConnectionView.ResetResetPowerStateOnNewImage = currentSettings.ResetPowerStateOnNewImage;
                _connectionManager = new TelvarenSystemConnectionManager();
                _connectionManager.Settings = currentSettings;

                _runtimeScreen = new TelvarenMultiSystemRunModeScreen();
                _runtimeScreen.CloseRequest += new EventHandler(CloseRequest);
                (this._runtimeScreen as TelvarenMultiSystemRunModeScreen).Dock = DockStyle.Fill;

                this.StatusMessage = null;
                this.ShowMainScreen(_runtimeScreen);

                // The manager may create fewer connections than the systems selected. For example,
                // 4 selected systems and 2 connections produce a warning that only 2 of 4 can be
                // shown.
                if (_connectionManager.Connections.Length < currentSettings.ConnectedSystemsInfo.Length)
                {
                    string warningMessage =
                        string.Format(
                            Strings.WarningOnly0Of1SelectedSystemsCanBeShownAtThisScreenSize,
                            _connectionManager.Connections.Length,
                            currentSettings.ConnectedSystemsInfo.Length);

                    TelvarenMessageBox.Show(
                        _runtimeScreen as TelvarenMultiSystemRunModeScreen,
                        warningMessage,
                        Strings.PleaseRemoveSensorsOrIncreaseDisplaySize);
                }
                _bHaveRunBefore = true;

                // The first connect attempt comes 100 ms after the screen is shown. The tick
                // handler then stretches the interval to 2 s.
                _beginConnectTimer.Interval = 100;
                _beginConnectTimer.Enabled = true;
            }
            catch (Exception ex)
            {
                // Any failure while entering run mode shows its message. Setup opens when the
                // message box closes.
                TelvarenMessageBox.Show(this,
                                   Strings.UnableToStartTheRuntimeView,
                                   ex.Message,
                                   MessageBoxButtons.OK,
                                   (result) => ShowSetupView());
            }
        }

        private void BeginConnectTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (!_inBeginConnectTick)
                {
                    _inBeginConnectTick = true;
                    // Every tick after the first is 2000 ms apart. BeginConnect is called only
                    // while run mode is active and a manager exists.
                    _beginConnectTimer.Interval = 2000;
                    try
                    {
                        if (this.InRunMode && (_connectionManager is not null))
                        {
                            _connectionManager.BeginConnect();
                        }
                    }
                    finally
                    {
                        // The guard is cleared in finally, so a throwing BeginConnect does not
                        // block every later tick.
                        _inBeginConnectTick = false;
                    }
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("BeginConnectTimer_Tick", ex);
            }
        }
        private void CloseRequest(object sender, EventArgs e)
        {
            try
            {
                // Only a close raised by the run-mode screen itself can force setup, and only for
                // a license failure. F5 passes the key monitor as sender, so that path always goes
                // through the password check.
                TelvarenMultiSystemRunModeScreen runMode = sender as TelvarenMultiSystemRunModeScreen;
                bool bForceSetup = false;
                if (runMode is not null)
                {
                    if (InRunMode)
                    {
                        if (runMode.LicenseFailure is true)
                        {
                            bForceSetup = true;
                        }
                    }
                }
                IPermissionsService psrv = (IPermissionsService)TelvarenPlatformServices.GetPlatform().GetService(typeof(IPermissionsService));

                // Setup opens without a prompt in four cases: setup is already active, a license
                // failure forced it, there is no permissions service, or the service accepts an
                // empty password.
                if (this.InSetupMode
                    || bForceSetup
                    || psrv is null || psrv.VerifyPassword(string.Empty) == true)
                {
                    ShowSetupView();
                }
                else
                {

                    TelvarenTextEntryScreen.Show(
                        this,
                        Cognex.Telvaren.VisionView.Controls.Strings.EnterAdministratorPassword,
                        string.Empty,
                        true,
                        62,
                        null,
                        (result, password) =>
                                                            {
                                                                if (result == TelvarenDialogResult.OK)
                                                                {
                                                                    // A correct administrator password opens setup.
                                                                    // Cancelling the prompt leaves the current screen as
                                                                    // it is.
                                                                    if (psrv.VerifyPassword(password))
                                                                    {
                                                                        ShowSetupView();
                                                                    }
                                                                    else
                                                                    {

                                                                        // The denial is shown over the screen that asked to
                                                                        // close. If that screen is unknown it goes over the
                                                                        // runtime screen, and failing both it uses a plain
                                                                        // WinForms MessageBox.
                                                                        ITelvarenScreen visibleOnScreen = sender as ITelvarenScreen;
                                                                        if (visibleOnScreen is null)
                                                                            visibleOnScreen = _runtimeScreen;
                                                                        if (visibleOnScreen is not null)
                                                                            TelvarenMessageBox.Show((Control)visibleOnScreen, Cognex.Telvaren.VisionView.Controls.Strings.AccessDenied, Cognex.Telvaren.VisionView.Controls.Strings.InvalidPassword);
                                                                        else
                                                                            MessageBox.Show(Cognex.Telvaren.VisionView.Controls.Strings.InvalidPassword);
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
        private void CloseRuntimeView()
        {
            // The timer is stopped first so no tick calls BeginConnect during teardown. The
            // manager is disposed before the screen that shows its connections.
            _beginConnectTimer.Enabled = false;

            if (_connectionManager is not null)
            {
                _connectionManager.Dispose();
                _connectionManager = null;
            }

            if (_runtimeScreen is not null)
            {
                try
                {
                    // Errors while closing or disposing the screen are traced and ignored. The
                    // field is still nulled afterwards, so InRunMode turns false.
                    _runtimeScreen.Close(TelvarenDialogResult.OK);
                    _runtimeScreen.Dispose();
                }
                catch (Exception dumpAndIgnore)
                {
                    TelvarenTrace.TraceError(dumpAndIgnore.ToString());
                }
                _runtimeScreen = null;
                this.Update();
            }
        }

        #region Dispose Handling
        /// <summary>
        /// Holds the system manager fetched at construction, so shutdown disposes that instance
        /// without calling GetSystemManager again.
        /// </summary>
        private ITelvarenSystemManager _sysManager = null;

        /// <summary>
        /// Cleans up any resources being used, including Connections
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing a newly built delegate works because delegate equality compares target
                // and method. Events go first, then connections, plug-ins and finally the system
                // manager.
                TelvarenApplication.CultureChanged -= new EventHandler(TelvarenApplication_CultureChanged);

                _beginConnectTimer.Enabled = false;
                _beginConnectTimer.Dispose();

                if (_connectionManager is not null)
                {
                    _connectionManager.Dispose();
                    _connectionManager = null;
                }

                TelvarenUserInterfaceMonitor.KeyDown -= new KeyEventHandler(TelvarenUserInterfaceMonitor_KeyDown);

                ShutDownPlugIns();
                ShutDownSystemManager();
            }

            if (disposing && (components is not null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Closes/Disposes all resources used to create the connections
        /// </summary>
        public void DisposeConnections()
        {
            // Stops connecting and drops the manager but leaves the runtime screen open. InRunMode
            // stays true while InternalGetService returns null for the manager.
            _beginConnectTimer.Enabled = false;
            if (_connectionManager is not null)
            {
                _connectionManager.Dispose();
                _connectionManager = null;
            }
        }
        #endregion

        void _returnToRunModeTimer_TimeoutExpired(object sender, EventArgs e)
        {
            try
            {
                // Do the run mode screens disallow run view?
                if (!this.RunModePossible)
                {
                    ReloadIdleTimers();
                }
                else
                {

                    // Ask our top-level screens to close...
                    _bReturnToRunModeInProgress = CloseAllScreens(TelvarenDialogResult.Cancel);

                    // If they just did, leave the timer going (the event that made them go away should clean up the timer)
                    if (_bReturnToRunModeInProgress)
                        return;

                    // Don't leave the return-to-run timer going...
                    _bReturnToRunModeInProgress = false;
                    // The duration is set to zero, the timer unhooked and disposed, and the field
                    // nulled before ShowRuntimeView.
                    _returnToRunModeTimer.Duration = new TimeSpan(0);
                    _returnToRunModeTimer.TimeoutExpired -= _returnToRunModeTimer_TimeoutExpired;
                    _returnToRunModeTimer.Dispose();
                    _returnToRunModeTimer = null;
                    this.ShowRuntimeView();
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("_goToRunModeTimer_Tick", ex);
            }
        }

        /// <summary>
        /// Applies the configured IdleTimeout, in minutes, to both timers that currently exist. For
        /// example, a value of 10 gives 10-minute durations. A null timer is skipped.
        /// </summary>
        void ReloadIdleTimers()
        {
            TimeSpan idleTime = TimeSpan.FromMinutes(TelvarenVisionViewSettings.CurrentSettings.IdleTimeout);

            if (_logoutTimer is not null)
                _logoutTimer.Duration = idleTime;
            if (_returnToRunModeTimer is not null)
                _returnToRunModeTimer.Duration = idleTime;
        }

        private void ConfirmResolutionChange()
        {
            string commandLine = TelvarenPlatformServices.GetService<IEnvironmentService>().GetCommandLine();
            // A "/new-display-res=" switch anywhere on the command line starts the resolution
            // confirmation prompt. Without it, touch calibration is checked directly with
            // resolutionChanged false.
            if (string.IsNullOrEmpty(commandLine) == false && commandLine.IndexOf("/new-display-res=") >= 0)
            {
                TelvarenTrace.TraceError("\n\rVisionView: Confirming Resolution Change...");
                TelvarenMessageBox.Show(
                    this,
                    Strings.DisplaySettingsHaveBeenChangedDoYouWishToKeepTheNewDisplaySettings,
                    Strings.RevertingToOldSettingsInNSeconds,
                    MessageBoxButtons.YesNo,
                    60,
                    (result) =>
                    {
                        // The display resolution service is looked up when the answer arrives, not
                        // before the prompt is shown.
                        IDisplayResolutionService drsrv = TelvarenPlatformServices.GetPlatform().GetService(typeof(IDisplayResolutionService)) as IDisplayResolutionService;
                        switch (result)
                        {
                            // Only an accepted change goes on to the calibration check with
                            // resolutionChanged true. A rejected or timed-out change skips the
                            // check.
                            case TelvarenDialogResult.OK:
                            case TelvarenDialogResult.Yes:
                                TelvarenTrace.TraceError("\n\rVisionView: ... Resolution Change Accepted.");
                                drsrv.UserAckDisplayResChange(DISPLAY_RESOLUTION_CONFIRMATION.DRC_USER_ACCEPT);
                                TelvarenTrace.TraceError("\n\rVisionView: (return from drsrv.UserAckDisplayResChange().");
                                this.CheckForCalibration(true);
                                break;
                            case TelvarenDialogResult.No:
                                TelvarenTrace.TraceError("\n\rVisionView: ... Resolution Change Rejected.");
                                drsrv.UserAckDisplayResChange(DISPLAY_RESOLUTION_CONFIRMATION.DRC_USER_REJECT);
                                TelvarenTrace.TraceError("\n\rVisionView: (return from drsrv.UserAckDisplayResChange().");
                                break;
                            case TelvarenDialogResult.Timeout:
                                TelvarenTrace.TraceError("\n\rVisionView: ... Resolution Change Timed Out.");
                                drsrv.UserAckDisplayResChange(DISPLAY_RESOLUTION_CONFIRMATION.DRC_USER_TIMEOUT);
                                TelvarenTrace.TraceError("\n\rVisionView: (return from drsrv.UserAckDisplayResChange().");
                                break;
                        }
                    });
            }
            else
            {
                this.CheckForCalibration(false);
            }
        }

        private void CheckForCalibration(bool resolutionChanged)
        {
            // Calibration is skipped if any of these hold: there is no touch service, no protocol,
            // calibration is not required, or automatic calibration is off.
            ITouchScreenService tssrv = TelvarenPlatformServices.GetPlatform().GetService(typeof(ITouchScreenService)) as ITouchScreenService;
            if (tssrv is not null)
            {
                TelvarenTrace.TraceError("\n\rVisionView: Checking to see if touch screen needs calibration.");
                string protocol = tssrv.GetCurrentTouchScreenProtocol();
                if (string.IsNullOrEmpty(protocol))
                {
                    TelvarenTrace.TraceError("\n\rVisionView: No touch protocol found.");
                    return;
                }

                TOUCH_CALIBRATION_FLAGS calFlags = tssrv.GetTouchScreenCalFlags(protocol);
                if ((calFlags & TOUCH_CALIBRATION_FLAGS.TCF_TOUCH_REQUIRED) == 0)
                {
                    TelvarenTrace.TraceError("\n\rVisionView: " + protocol + " does not require calibration.");
                    return;
                }

                if ((calFlags & TOUCH_CALIBRATION_FLAGS.TCF_AUTO_CALIBRATE) == 0)
                {
                    TelvarenTrace.TraceError("\n\rVisionView: " + protocol + " automatic calibration disabled.");
                    return;
                }

                // The platform asks for calibration by reporting a false calibration status.
                bool mustCalibrate = !tssrv.GetTouchCalStatus();
                if (mustCalibrate)
                {
                    TelvarenTrace.TraceError("\n\rVisionView: Platform made explicit request to calibrate touch screen.");
                }

                // A resolution change adds a calibration need only if the protocol's flags include
                // calibrate-on-resolution-change. For example, with required, auto and on-change
                // set, a good status and resolutionChanged true, calibration still runs.
                if ((calFlags & TOUCH_CALIBRATION_FLAGS.TCF_CALIBRATE_ON_RESOLUTION_CHANGE) != 0)
                {
                    mustCalibrate |= resolutionChanged;
                    if (resolutionChanged)
                    {
                        TelvarenTrace.TraceError("\n\rVisionView: Resolution change caused touch screen calibration.");
                    }
                }

                if (mustCalibrate)
                {
                    // Calibration runs on a BackgroundWorker so the UI thread is not blocked while
                    // TouchCalibrate runs. Any exception inside the worker is swallowed.
                    BackgroundWorker bw = new BackgroundWorker();
                    bw.DoWork += new DoWorkEventHandler(delegate(object isender, DoWorkEventArgs ie)
                    {
                        try
                        {
                            TelvarenTrace.TraceError("\n\rVisionView: Worker thread starting calibration...");
                            if (TelvarenNativeMethods.TouchCalibrate())
                            {
                                TelvarenTrace.TraceError("\n\rVisionView: TouchCalibrate() signaled a new calibration is available, and...");
                                // RegFlushKey writes pending HKEY_LOCAL_MACHINE changes to
                                // storage, so a new calibration survives a power loss.
                                TelvarenNativeMethods.RegFlushKey(TelvarenNativeMethods.HKEY_LOCAL_MACHINE);
                            }
                            TelvarenTrace.TraceError("\n\rVisionView: TouchCalibrate() is done.");
                        }
                        catch { }
                    }
                    );

                    TelvarenTrace.TraceError("\n\rVisionView: Initiating touch calibration on a worker thread.");
                    bw.RunWorkerAsync();
                }
            }
        }

        #region ITelvarenEditService
        public bool CanEdit(object item)
        {
            // Views can always be edited. Dynamic values can be edited only when they report
            // IsWritable.
            return (item is ITelvarenView) || ((item is ITelvarenDynamicValue) && ((ITelvarenDynamicValue)item).IsWritable);
        }
        /// <summary>
        /// Picks an editor by the item's type. The checks run in order, so an item that implements
        /// more than one edit interface uses the first match. Items that get no editor still
        /// receive onClosed with None.
        /// </summary>
        public void BeginEdit(object item, TelvarenDialogResult buttons, string title, TelvarenScreenClosedHandler onClosed)
        {
            if (item is ITelvarenView)
            {
                TelvarenViewEditScreen.Show(this, (ITelvarenView)item, title, buttons, onClosed);
                return;
            }
            else if (item is ITelvarenDynamicValue)
            {
                ITelvarenDynamicValue val = (ITelvarenDynamicValue)item;

                if (val.IsWritable)
                {

                    if (item is ITelvarenEditableString)
                    {
                        EditString((ITelvarenEditableString)item, onClosed);
                        return;
                    }
                    else if (item is ITelvarenEditableNumber)
                    {
                        EditNumber((ITelvarenEditableNumber)item, onClosed);
                        return;
                    }
                    else if (item is ITelvarenEditableOptionList)
                    {
                        EditOptionsList((ITelvarenEditableOptionList)item, onClosed);
                        return;
                    }
                    else if (item is ITelvarenEditableImage)
                    {
                        EditImage((ITelvarenEditableImage)item, onClosed);
                        return;
                    }
                    else if (item is ITelvarenEditableValue<TelvarenFileLocationScreenConfig>)
                    {
                        EditFileLocation(item as ITelvarenEditableValue<TelvarenFileLocationScreenConfig>, title, onClosed);
                        return;
                    }
                    else if (item is ITelvarenEditableValue<Cognex.Telvaren.ComponentModel.Implementation.TelvarenFolderEntryWithLocation>)
                    {
                        EditFolderEntry(item as ITelvarenEditableValue<Cognex.Telvaren.ComponentModel.Implementation.TelvarenFolderEntryWithLocation>, title, onClosed);
                        return;
                    }
                    else
                    {
                        // Edit it via a text screen...
                        ITelvarenEditableValue editable = val as ITelvarenEditableValue;
                        // The text comes from GetEditableString when the value is an
                        // ITelvarenEditableValue, and from ToString otherwise. A null result opens
                        // no screen and falls through to onClosed with None.
                        string currentText = (editable is null ? val.ToString() : editable.GetEditableString());

                        if (currentText is not null)
                        {
                            TelvarenTextEntryScreen.Show(
                                this,
                                (editable is null ? "" : editable.Prompt),
                                currentText,
                                false,
                                0,
                                null,
                                (rslt, newText) =>
                                                         {
                                                             if (rslt == TelvarenDialogResult.OK)
                                                             {
                                                                 // The typed text is handed to SetValue unchanged.
                                                                 // Any conversion or rejection is left to the value
                                                                 // itself.
                                                                 val.SetValue(newText);
                                                             }
                                                             if (onClosed is not null)
                                                             {
                                                                 onClosed(rslt);
                                                             }
                                                         });

                            return;
                        }
                    }
                }
            }

            if (onClosed is not null)
            {
                onClosed(TelvarenDialogResult.None);
            }
        }
        /// <summary>
        /// Passes the buttons straight to the view edit screen, whatever the item's type.
        /// </summary>
        public void SetEditorButtons(object item, TelvarenDialogResult buttons)
        {
            TelvarenViewEditScreen.SetButtons(item, buttons);
        }
        /// <summary>
        /// Mirrors the screen choice made by BeginEdit. Strings, images and other dynamic values
        /// all cancel through the text entry screen.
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

        private void EditString(ITelvarenEditableString str, TelvarenScreenClosedHandler onClosed)
        {
            // A masked string starts with an empty field, so the current value is never shown.
            bool maskMe = (str is ITelvarenMaskableString) && ((str as ITelvarenMaskableString).Masked == true);
#pragma warning disable 612
            EditableStringValidator validationFunction = (str is ITelvarenEditableStringWithValidator) ? (str as ITelvarenEditableStringWithValidator).StringValidator : null;
#pragma warning restore 612
            string strCurrentText = maskMe ? string.Empty : ((ITelvarenEditableValue)str).GetEditableString();
            TelvarenTextEntryScreen.Show(
                this,
                ((ITelvarenEditableValue)str).Prompt,
                strCurrentText,
                maskMe,
                str.MaxLength,
                validationFunction,
                (result, newText) =>
                                         {
                                             // IncompleteAllOk is accepted like OK. When MaxLength
                                             // is positive, longer text is cut. For example,
                                             // MaxLength 8 turns "ABCDEFGHIJ" into "ABCDEFGH",
                                             // while MaxLength 0 keeps any length.
                                             if (result == TelvarenDialogResult.OK || result == TelvarenDialogResult.IncompleteAllOk)
                                             {
                                                 if (str.MaxLength > 0)
                                                 {
                                                     if (newText.Length > str.MaxLength)
                                                     {
                                                         newText = newText.Substring(0, str.MaxLength);
                                                     }
                                                 }
                                                 ((ITelvarenDynamicValue)str).SetValue(newText);
                                             }
                                             if (onClosed is not null)
                                             {
                                                 onClosed(result);
                                             }
                                         },
                (str is Cognex.Telvaren.Data.Implementation.TelvarenEditableStringWithImage) ? (str as Cognex.Telvaren.Data.Implementation.TelvarenEditableStringWithImage).Image : null);
        }

        private void EditImage(ITelvarenEditableImage img, TelvarenScreenClosedHandler onClosed)
        {
            // Exceptions from showing the screen are swallowed, and onClosed is then not called
            // from this method.
            try
            {
                TelvarenZoomPanScreen.Show(this, img, onClosed);
            }
            catch { }
        }

        private void EditFileLocation(ITelvarenEditableValue<TelvarenFileLocationScreenConfig> config, string title, TelvarenScreenClosedHandler onClosed)
        {
            try
            {
                // The file location and the apply-to-all callback both come from the editable
                // value's current Value.
                TelvarenFileLocationConfigurationScreen.Show(this, config.Value.FileLocation, onClosed, title, config.Value.ApplyToAllCallBack);
            }
            catch { }
        }

        private void EditFolderEntry(ITelvarenEditableValue<TelvarenFolderEntryWithLocation> entry, string title, TelvarenScreenClosedHandler onClosed)
        {
            try
            {
                TelvarenFolderBrowserScreen screen = new TelvarenFolderBrowserScreen(entry.Value);

                this.ShowScreen(screen, ((result) =>
                                             {
                                                 // The folder entry and locations are written back
                                                 // only on OK. Any other result leaves entry.Value
                                                 // unchanged.
                                                 if (result == TelvarenDialogResult.OK)
                                                 {
                                                     entry.Value.FolderEntry = screen.SelectedEntry;
                                                     entry.Value.Locations = screen.Locations;
                                                 }

                                                 if (onClosed is not null)
                                                 {
                                                     onClosed(result);
                                                 }
                                             })
                                 );
            }
            catch { }
        }

        private void EditNumber(ITelvarenEditableNumber number, TelvarenScreenClosedHandler onClosed)
        {
            // Limits, step and decimal places come from the number itself. OK or IncompleteAllOk
            // stores the new value.
            TelvarenNumericEntryScreen.Show(
                this,
                number.Value,
                number.Minimum,
                number.Maximum,
                number.StepSize,
                number.DecimalPlaces,
                null,
                (result, newValue) =>
                                          {
                                              if (result == TelvarenDialogResult.OK || result == TelvarenDialogResult.IncompleteAllOk)
                                              {
                                                  number.Value = newValue;
                                              }
                                              if (onClosed is not null)
                                              {
                                                  onClosed(result);
                                              }
                                          });
        }

        private void EditOptionsList(ITelvarenEditableOptionList choices, TelvarenScreenClosedHandler onClosed)
        {
            TelvarenSelectOptionsScreen.Show(
                this,
                choices.Value,
                choices.Options,
                (result, newValue, text) =>
                                                     {
                                                         // OK or IncompleteAllOk stores the selected value.
                                                         // The text argument of the callback is not used.
                                                         if (result == TelvarenDialogResult.OK || result == TelvarenDialogResult.IncompleteAllOk)
                                                         {
                                                             choices.Value = newValue;
                                                         }
                                                         if (onClosed is not null)
                                                         {
                                                             onClosed(result);
                                                         }
                                                     });
        }
        #endregion

        #region ITelvarenLogonService
        public event EventHandler OperatorLogonChanged;

        /// <summary>
        /// If no logon is needed, authorization is granted immediately. Otherwise the prompt asks
        /// for a name and password or for a password only, depending on RequestOperatorName.
        /// </summary>
        public void RequestAuthorization(TelvarenAuthorizationDeterminedHandler onAuthorizationDetermined)
        {
            if (!OperatorNeedsToLogOn)
            {
                onAuthorizationDetermined?.Invoke(true);
            }
            else if (TelvarenVisionViewSettings.CurrentSettings.RequestOperatorName == true)
            {
                AuthenticateWithNameAndPassword(onAuthorizationDetermined);
            }
            else
            {
                AuthenticateWithPasswordOnly(onAuthorizationDetermined);
            }
        }

        private void AuthenticateWithPasswordOnly(TelvarenAuthorizationDeterminedHandler onAuthorizationDetermined)
        {
            TelvarenTextEntryScreen.Show(this, Strings.EnterUserPassword, string.Empty, true, 62, null,
                (rslt, pwd) =>
                                     {
                                         if (rslt == TelvarenDialogResult.OK)
                                         {
                                             // The typed password is compared directly with
                                             // SensorUserPassword from the settings. A match
                                             // raises OperatorLogonChanged and starts a new logout
                                             // countdown.
                                             if (pwd == TelvarenVisionViewSettings.CurrentSettings.SensorUserPassword)
                                             {
                                                 _bOperatorLoggedOn = true;
                                                 if (OperatorLogonChanged is not null)
                                                 {
                                                     OperatorLogonChanged(this, EventArgs.Empty);
                                                 }
                                                 ResetLogoutTimer();
                                             }
                                             else
                                             {
                                                 TelvarenMessageBox.Show(this, Strings.OperatorAccessDenied, Strings.InvalidPassword);
                                             }
                                         }
                                         // The callback always receives the current logon state.
                                         // Cancelling the prompt or typing a wrong password leaves
                                         // it false, unless the operator was already logged on.
                                         if (onAuthorizationDetermined is not null)
                                             onAuthorizationDetermined(this.OperatorIsLoggedOn);
                                     });
        }

        private void AuthenticateWithNameAndPassword(TelvarenAuthorizationDeterminedHandler onAuthorizationDetermined)
        {
            TelvarenTextEntryScreen.Show(
                this,
                Strings.EnterUserName,
                string.Empty,
                false,
                62,
                null,
                (rslt, name) =>
            {
                // An empty name or a cancelled prompt ends the logon without asking for a
                // password.
                if (rslt == TelvarenDialogResult.OK && string.IsNullOrEmpty(name) == false)
                {
                    TelvarenTextEntryScreen.Show(this, Strings.EnterUserPassword, string.Empty, true, 62, null,
                        (rslt2, pwd) =>
                                         {
                                             if (rslt2 == TelvarenDialogResult.OK)
                                             {
                                                 bool bLoginSuccessful = false;

                                                 ITelvarenPlugInManager plugInMgr = TelvarenApplication.GetPlugInManager();
                                                 ITelvarenExternalLogonService ext = plugInMgr.GetService(typeof(ITelvarenExternalLogonService)) as ITelvarenExternalLogonService;
                                                 // When an enabled external logon service exists, the
                                                 // credentials it generates are stored even if the
                                                 // logon fails. Its token text is shown as the
                                                 // failure message.
                                                 if ((ext is not null) && ext.GetIsEnabled() == true)
                                                 {
                                                     string generatedUsername = string.Empty;
                                                     string generatedPassword = string.Empty;
                                                     string generatedToken = string.Empty;
                                                     string hostname = string.Empty;
                                                     INetworkService ns = TelvarenPlatformServices.GetService<INetworkService>();
                                                     if (ns is not null)
                                                         hostname = ns.GetHostName();
                                                     bLoginSuccessful = ext.LogIn(name, pwd, hostname, out generatedUsername, out generatedPassword, out generatedToken);

                                                     TelvarenVisionViewSettings.CurrentSettings.OperatorProvidedSensorUserName = generatedUsername;
                                                     TelvarenVisionViewSettings.CurrentSettings.OperatorProvidedSensorPassword = generatedPassword;
                                                     if (!bLoginSuccessful)
                                                         TelvarenMessageBox.Show(this, generatedToken);
                                                 }
                                                 else
                                                 {
                                                     // Without an external service, the typed name and
                                                     // password are stored as the operator credentials
                                                     // and the logon counts as successful.
                                                     TelvarenVisionViewSettings.CurrentSettings.OperatorProvidedSensorUserName = name;
                                                     TelvarenVisionViewSettings.CurrentSettings.OperatorProvidedSensorPassword = pwd;
                                                     bLoginSuccessful = true;
                                                 }
                                                 if (bLoginSuccessful)
                                                 {
                                                     _bOperatorLoggedOn = true;
                                                     if (OperatorLogonChanged is not null)
                                                     {
                                                         OperatorLogonChanged(this, EventArgs.Empty);
                                                     }
                                                     ResetLogoutTimer();
                                                     // In run mode, the connection manager is rebuilt so
                                                     // connections use the newly stored credentials.
                                                     if (InRunMode)
                                                         ResetRuntimeView();
                                                 }
                                             }
                                             if (onAuthorizationDetermined is not null)
                                                 onAuthorizationDetermined(this.OperatorIsLoggedOn);
                                         });
                }
                else
                {
                    if (onAuthorizationDetermined is not null)
                        onAuthorizationDetermined(this.OperatorIsLoggedOn);
                }
            });
        }

        void ResetLogoutTimer()
        {
            // The old timer is unhooked and disposed before a new one is made, so only one logout
            // countdown is ever pending.
            if (_logoutTimer is not null)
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

        public bool OperatorNeedsToLogOn
        {
            get
            {
                // No logon is needed when authentication is not requested. It is also not needed
                // when no user password is set and no name is requested. Otherwise it is needed
                // until the operator is logged on.
                if (TelvarenVisionViewSettings.CurrentSettings.RequestOperatorAuthentication == false)
                {
                    return false;
                }

                if (string.IsNullOrEmpty(TelvarenVisionViewSettings.CurrentSettings.SensorUserPassword) &&
                    (TelvarenVisionViewSettings.CurrentSettings.RequestOperatorName == false))
                {
                    return false;
                }

                return !this.OperatorIsLoggedOn;
            }
        }

        public void LogOffOperator()
        {
            bool bLogoutSuccessful;
            // Does nothing when no operator is logged on, including the external logout and the
            // change event.
            if (_bOperatorLoggedOn)
            {
                bLogoutSuccessful = false;

                ITelvarenPlugInManager plugInMgr = TelvarenApplication.GetPlugInManager();
                ITelvarenExternalLogonService ext = plugInMgr.GetService(typeof(ITelvarenExternalLogonService)) as ITelvarenExternalLogonService;
                if ((ext is not null) && ext.GetIsEnabled() == true)
                {
                    string tokenReason = string.Empty;
                    bLogoutSuccessful = ext.Logout(out tokenReason);
                    if (!bLogoutSuccessful)
                    {
                        TelvarenMessageBox.Show(this, tokenReason);
                    }
                }

                // The flag is cleared even if the external logout failed.
                _bOperatorLoggedOn = false;
                // Computed before the credentials are cleared below, because it depends on a
                // stored operator name still being present.
                bool bRefreshRuntime = TelvarenVisionViewSettings.CurrentSettings.RequestOperatorName &&
                                        !string.IsNullOrEmpty(TelvarenVisionViewSettings.CurrentSettings.OperatorProvidedSensorUserName) &&
                                        this.InRunMode;

                TelvarenVisionViewSettings.CurrentSettings.OperatorProvidedSensorPassword = null;
                TelvarenVisionViewSettings.CurrentSettings.OperatorProvidedSensorUserName = null;

                // Run mode is reopened so its connections are rebuilt without the cleared
                // credentials.
                if (bRefreshRuntime && this.InRunMode)
                {
                    this.CloseRuntimeView();
                    this.ShowRuntimeView();
                }

                if (OperatorLogonChanged is not null)
                {
                    OperatorLogonChanged(this, EventArgs.Empty);
                }
            }
        }

        void _logoutTimer_TimeoutExpired(object sender, EventArgs e)
        {
            try
            {
                if (_logoutTimer is not null)
                {
                    // The duration is zeroed before logging off. The timer is then unhooked and
                    // disposed, and the field is nulled, so it cannot fire again.
                    _logoutTimer.Duration = new TimeSpan(0);
                }
                LogOffOperator();

                if (_logoutTimer is not null)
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
        #endregion

        /// <summary>
        /// Run mode needs at least one configured system. ShowRuntimeView and the return-to-run
        /// handler both check this.
        /// </summary>
        private bool RunModePossible
        {
            get { return TelvarenVisionViewSettings.CurrentSettings.ConnectedSystemsInfo.Length > 0; }
        }

        private void ShutDownPlugIns()
        {
            // The plug-in manager is disposed only if it implements IDisposable.
            IDisposable plugInMgr = TelvarenApplication.GetPlugInManager() as IDisposable;

            if (plugInMgr is not null)
            {
                plugInMgr.Dispose();
            }
        }
        private void ShutDownSystemManager()
        {
            // Disposes the manager cached at construction, unless it is missing or already
            // disposed.
            if (_sysManager is not null && !_sysManager.IsDisposed)
            {
                _sysManager.Dispose();
                _sysManager = null;
            }
        }

        private ITelvarenSystemManager SysManager
        {
            get
            {
                // Fetched lazily and cached. The constructor reads it once, so later reads return
                // the same instance until shutdown nulls it.
                if (_sysManager is null)
                {
                    _sysManager = TelvarenApplication.GetSystemManager();
                }
                return _sysManager;
            }
        }

        /// <summary>
        /// Sets the transparent background, the control name and the 800 by 480 default size inside
        /// a suspended layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "TelvarenVisionView";
            this.Size = new System.Drawing.Size(800, 480);
            this.ResumeLayout(false);
        }
    }
}
