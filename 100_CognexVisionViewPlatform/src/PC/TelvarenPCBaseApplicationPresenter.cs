/*
 * Hosts the PC desktop main window for a Telvaren application presenter. After the base class
 * builds the main screen, CreateUI sizes and places the form from saved settings, can mirror its
 * painting to a VNC server, and applies one of three screen layout modes. The Fixed, Full and
 * Standard modes are stored in the platform settings service and applied by ConfigureWindow, which
 * is reached from startup, the Shift+F8 shortcut and the apply command, and SaveScreenLocation
 * persists the result each time. _oldFormBounds holds the bordered bounds that Standard mode
 * restores, and _minSize holds a client-area minimum chosen from Emulation. Closing asks the user
 * to confirm unless _thisClose is set, and the licensing members forward to a licensed application
 * service looked up at construction.
 */
using Cognex.Telvaren;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Remoting.Implementation;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Diagnostics;
using Cognex.VisionView.Platform.Services;
using Cognex.VisionView.Platform.Properties;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;



namespace Cognex.VisionView.Platform.PC
{
    // Imported here so that Strings names this class, not the global namespace's Strings of part 120.
    using Cognex.VisionView.Platform.Properties;
    using Cognex.Telvaren.Platform;

    public abstract class TelvarenPCBaseApplicationPresenter : TelvarenApplicationPresenter, ITelvarenApplicationPresenter, ITelvarenScreenModePresenter, ILicensedApplicationService, INotifyPropertyChanged
    {
        #region Class Variables

        /// <summary>
        /// Bordered window bounds that Standard mode restores; it is refreshed whenever the form is
        /// still sizable and is about to switch into another mode.
        /// </summary>
        Rectangle _oldFormBounds;

        private ScreenModeCommand _screenModeCommand;
        private ApplyScreenModeCommand _applyScreenSettingsCommand;
        private CancelScreenModeCommand _cancelScreenSettingsCommand;

        /// <summary>
        /// When true, OnClosing lets the close through without a prompt and OnClosed runs Cleanup.
        /// </summary>
        private bool _thisClose;

        private readonly bool _enableVNCserver;
        /// <summary>
        /// This field initializer runs at construction, before the base constructor, so the service
        /// must already be registered by then; otherwise the field is null and the licensing
        /// members below either trace an error or dereference it.
        /// </summary>
        private readonly ILicensedApplicationService _licensedAppSvc = TelvarenPlatformServices.GetService<ILicensedApplicationService>();
        private readonly IPlatformSettingsService _platformSettingsService;
        private readonly IDisplayResolutionService _displayResolutionService;

        // Size of main form when in 'Fixed' mode
        Size _minSize = new Size(640, 480);

        #endregion Class Variables

        #region Constructors and Destructors

        /// <summary>
        /// Chains to the main constructor with the VNC server turned off.
        /// </summary>
        protected TelvarenPCBaseApplicationPresenter(Cognex.Telvaren.Platform.IEnvironmentService environmentService, 
            IPlatformSettingsService platformSettings, IDisplayResolutionService displayResolutionService)
            :
            this(false, environmentService, platformSettings, displayResolutionService) // by default, disable PC VNC Server
        {
        }

        protected TelvarenPCBaseApplicationPresenter(bool enableVNCserver, Cognex.Telvaren.Platform.IEnvironmentService environmentService, 
            IPlatformSettingsService platformSettings, IDisplayResolutionService displayResolutionService)
            : base(environmentService)
        {
            _enableVNCserver = enableVNCserver;        // when true, start a PC VNC Server for remote UI
            _platformSettingsService = platformSettings;
            _displayResolutionService = displayResolutionService;

            // "NONE" keeps the 640x480 default minimum, shows Exit and hides Close and Minimize; a
            // caller must set Emulation before CreateUI, because SetMinimumScreenSize reads it
            // there.
            this.Emulation = "NONE";
        }

        public string Emulation { get; set; }

        /// <summary>
        /// These hooks return false unless overridden; their results control the exit prompt,
        /// whether screen-mode commands can run, and the licensing answers below.
        /// </summary>
        protected virtual bool GetIsDemoApp()
        {
            return false;
        }

        protected virtual bool GetIsDemoActive()
        {
            return false;
        }

        protected virtual bool GetIsLicensed()
        {
            return false;
        }

        #endregion Constructors and Destructors

        #region Methods

        /// <summary>
        /// Must run once before any window, command or close member is used, since the screen-mode
        /// commands are created here and the interface getters return null until then.
        /// </summary>
        public override void CreateUI(TelvarenScreenContainer mainScreen)
        {
            // Create the MainScreen and the Main form
            base.CreateUI(mainScreen);

            // for close behavior
            MainForm.FormClosing += OnClosing;
            // Subscribed after OnClosing, so on each FormClosing it runs second, and it also runs
            // when OnClosing has cancelled that pass.
            MainForm.FormClosing += OnClosed;

            // always start with manual positioning; handle startup as another mode
            MainForm.StartPosition = FormStartPosition.Manual;

            // Resolution and Aspect Ratio commands
            _screenModeCommand = new ScreenModeCommand(this);
            // The apply and cancel commands read and write the pending Mode held by
            // _screenModeCommand, so it has to be created first.
            _applyScreenSettingsCommand = new ApplyScreenModeCommand(this, _platformSettingsService);
            _cancelScreenSettingsCommand = new CancelScreenModeCommand(this, _platformSettingsService);

            // set the minimum size of the MainForm
            SetMinimumScreenSize();

            // if we have a saved resolution, then take it
            _oldFormBounds = _platformSettingsService.SavedBounds;

            // A saved rectangle with zero width or height counts as no saved setting, and the
            // default size is used instead.
            if (_oldFormBounds.Width != 0 && _oldFormBounds.Height != 0)
            {
                MainForm.Bounds = _oldFormBounds;
            }
            else
            {
                SetDefaultScreenSize();
            }

            // ConfigureWindow removes and re-adds this handler, so the form ends up with a single
            // subscription.
            MainForm.ResizeBegin += MainForm_ResizeBegin;

            // Applies the stored layout mode to the bounds set above and saves the result.
            ConfigureWindow();

            ////
            //// configure a VNC server off of the main form
            ////
            // must be last - after initializations have occured
            if (_enableVNCserver)
            {
                // TelvarenVncTransport takes MainForm.Handle, so this runs after the form and its
                // layout are fully set up.
                StartVncServer(MainForm);
            }
        }

        // PC VNC Server
        private static void StartVncServer(Control ctrl)
        {
            // Reading Handle creates the window handle if it does not exist yet.
            var vncServer = new TelvarenVncTransport(ctrl.Handle);

            // when main window is disposed, shut down the VNC server
            ctrl.Disposed += (param0, param1) => vncServer.Dispose();

            // connect the TELVAREN UI Monitor regions-of-invalidation to the VNC server's regions-of-invalidation
            TelvarenUserInterfaceMonitor.Paint +=
                (sender, e) =>
                {
                    // The painted control's clip rectangle is in its own client coordinates; it
                    // goes through screen coordinates to become a rectangle relative to the main
                    // form's client area, which the VNC server invalidates.
                    Rectangle convertedRect = ctrl.RectangleToClient(((Control)sender).RectangleToScreen(e.ClipRectangle));
                    vncServer.Invalidate((TelvarenRectangleF)convertedRect);
                };

            // Listening starts only after the Disposed and Paint hooks are wired.
            vncServer.Listen();
        }

        /// <summary>
        /// Default window: sizable, an 800x480 client area, placed at the primary screen's
        /// working-area corner; the resulting bordered bounds become the Standard-mode restore
        /// rectangle.
        /// </summary>
        private void SetDefaultScreenSize()
        {
            MainForm.FormBorderStyle = FormBorderStyle.Sizable;
            MainForm.ClientSize = new Size(800, 480);
            MainForm.Location = Screen.PrimaryScreen.WorkingArea.Location;      // upper left corner

            _oldFormBounds = MainForm.Bounds;
        }

        /// <summary>
        /// Sets the client-area minimum from Emulation; any value not matched below keeps the
        /// current _minSize, which starts at 640x480.
        /// </summary>
        private void SetMinimumScreenSize()
        {
            // check for vv700 / vv900 / ce-sl or Desktop resolutions
            if (Emulation == "VV700")
            {
                _minSize = new Size(800, 480);
            }
            else if (Emulation == "VVCE-SL")
            {
                _minSize = new Size(640, 430);
            }
            else if (Emulation == "VV900")
            {
                _minSize = new Size(1024, 600);
            }
            else if (Emulation == "VVVGA")
            {
                try
                {
                    // handle setting the minimum form resolution dynamically
                    string stdResStr = _displayResolutionService.GetCurrentDisplayResolution();
                    // The resolution string is split on " x " and " @"; for example "1024 x 768 @
                    // 60Hz" gives "1024", "768" and " 60Hz", and the first two parts become the
                    // width and height.
                    string[] resArray = stdResStr.Split(new string[] { " x ", " @" }, StringSplitOptions.None);

                    _minSize = new Size(int.Parse(resArray[0]), int.Parse(resArray[1]));
                }
                catch
                {
                    // A null or malformed string, or one with too few parts, throws inside the try
                    // and falls back to 640x480.
                    _minSize = new Size(640, 480);
                }
            }
        }

        /// <summary>
        /// True for a null or empty Emulation, for "NONE" and for "VVCE-SL".
        /// </summary>
        public override bool DisplayExit
        {
            get { return string.IsNullOrEmpty(this.Emulation) || this.Emulation == "NONE" || this.Emulation == "VVCE-SL"; }
        }

        public override bool DisplayClose
        {
            // True only when Emulation is "VVCE-SL", so that emulation shows Exit as well as
            // Close.
            get { return !string.IsNullOrEmpty(this.Emulation) && this.Emulation != "NONE" && this.Emulation == "VVCE-SL"; }
        }

        public override bool DisplayMinimize
        {
            // Same test as DisplayClose: true only for "VVCE-SL".
            get { return !string.IsNullOrEmpty(this.Emulation) && this.Emulation != "NONE" && this.Emulation == "VVCE-SL"; }
        }

        /// <summary>
        /// With forceClose false the user is still prompted; Closing is set first, and OnClosing
        /// sets it back to false if the close ends up cancelled.
        /// </summary>
        public virtual void CloseApplication(bool forceClose)
        {
            _thisClose = forceClose;
            this.Closing = true;  //To stop the Activate and other events occuring after closing events.
            MainForm.Close();
        }

        public virtual void MinimizeApplication()
        {
            MainForm.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Prompts for confirmation unless the close was forced, the demo period has expired, or
        /// Windows, Task Manager or an Application.Exit call started the close.
        /// </summary>
        private void OnClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                var eClose = e;

                if (!_thisClose)                        // an application-initiated close skips right through this
                {
                    // For a demo app the prompt appears only while the demo is active; an expired
                    // demo closes silently.
                    if (!GetIsDemoApp() || (GetIsDemoApp() && GetIsDemoActive()))   // if demo time has expired just let it close w/o user prompt
                    {
                        if (eClose == null || (eClose.CloseReason != CloseReason.ApplicationExitCall && eClose.CloseReason != CloseReason.WindowsShutDown && eClose.CloseReason != CloseReason.TaskManagerClosing))
                        {
                            // The callback's OK branch sets _thisClose and calls MainForm.Close
                            // again, so that second FormClosing passes straight through this block
                            // after all screens are closed with Cancel.
                            TelvarenMessageBox.Show(this.MainScreen, Strings.VVPCApplicationIsExiting, Strings.VVPCConfirmExit, MessageBoxButtons.OKCancel, (result) =>
                            {
                                if (result == TelvarenDialogResult.OK)
                                {
                                    _thisClose = true;

                                    this.Closing = true;
                                    this.MainScreen.CloseAllScreens(TelvarenDialogResult.Cancel);

                                    MainForm.Close();
                                }
                                else  // Cancel close
                                {
                                    e.Cancel = true;
                                }
                            });
                            // This pass is cancelled whatever the answer; a confirmed exit happens
                            // through the Close call in the callback.
                            e.Cancel = true;
                        }
                    }
                }

                // Closing reports whether this pass goes ahead, so after a cancelled close it is
                // false again.
                this.Closing = !e.Cancel;
            }
            catch (Exception exception)
            {
                // Exceptions are logged rather than rethrown, so a failure here does not stop the
                // form's close processing.
                TelvarenApplication.LogCriticalException("OnClosing", exception);
            }
        }

        // cleanup the STA, MainView and MainPresenter stuff (things associated
        // with MainForm)
        // Used by PC kit only.
        protected virtual void Cleanup()
        {
        }

        private void OnClosed(object sender, FormClosingEventArgs e)
        {
            OnClosed();
        }

        /// <summary>
        /// Cleanup runs only for a confirmed or forced close, but the screen location is saved on
        /// every FormClosing unless NoSaveOnClose is set.
        /// </summary>
        protected virtual void OnClosed()
        {
            try
            {
                if (_thisClose)
                {
                    Cleanup();
                }

                if(!this.NoSaveOnClose)
                    SaveScreenLocation();
            }
            catch (Exception exception)
            {
                TelvarenApplication.LogCriticalException("OnClosed", exception);
            }
        }

        #endregion Methods

        #region Screen Mode Related

        /// <summary>
        /// These explicit interface members give the UI the three commands and the layout mode
        /// currently stored in settings.
        /// </summary>
        ITelvarenCommand ITelvarenScreenModePresenter.ChangeScreenModeCommand { get { return _screenModeCommand; } }
        ITelvarenCommand ITelvarenScreenModePresenter.ApplyScreenSettingsCommand { get { return _applyScreenSettingsCommand; } }
        ITelvarenCommand ITelvarenScreenModePresenter.CancelScreenSettingsCommand { get { return _cancelScreenSettingsCommand; } }
        ScreenMode ITelvarenScreenModePresenter.ScreenMode { get { return _platformSettingsService.ScreenLayoutMode; } }

        // this method is invoked by the ExitScreenPresenter prior to TelvarenApplication.Exit()
        // This code is only for PC Platform; it gets overridden by the OnCE theming code
        void ITelvarenScreenModePresenter.SaveAllScreenSettings()
        {
            // Stores the window state and bounds and persists all platform settings.
            SaveScreenLocation();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Holds the layout mode picked in the UI until ApplyScreenModeCommand stores it; Execute
        /// only records the choice.
        /// </summary>
        private sealed class ScreenModeCommand : ITelvarenCommand
        {
            #region Constructors

            public ScreenModeCommand(TelvarenPCBaseApplicationPresenter parent)
            {
                _parent = parent;
                if (CanExecuteChanged != null)
                {
                    // this needs to be fired in the future so the UI can setup the event listener
                    CanExecuteChanged(_parent, EventArgs.Empty);
                }
            }

            #endregion

            #region Properties/Fields

            public ScreenMode Mode { get; set; }
            private readonly TelvarenPCBaseApplicationPresenter _parent;

            #endregion

            #region ITelvarenCommand

            public event EventHandler CanExecuteChanged;

            public bool CanExecute(object parameter)
            {
                // Unavailable in a demo app.
                return !_parent.GetIsDemoApp();
            }

            public void Execute(object parameter)
            {
                // The parameter is cast to ScreenMode, so an argument of another type throws.
                Mode = (ScreenMode)parameter;
            }

            #endregion
        }

        /// <summary>
        /// Commits the pending mode: stores it and the current bounds in settings, raises
        /// PropertyChanged for "ScreenMode", then re-lays out the window.
        /// </summary>
        private sealed class ApplyScreenModeCommand : ITelvarenCommand
        {
            #region Constructors

            public ApplyScreenModeCommand(TelvarenPCBaseApplicationPresenter parent, IPlatformSettingsService platformSettings)
            {
                _parent = parent;
                _platformSettingsService = platformSettings;
                if (CanExecuteChanged != null)
                {
                    // this needs to be fired in the future so the UI can setup the event listener
                    CanExecuteChanged(_parent, EventArgs.Empty);
                }
            }

            #endregion

            #region Properties/Fields

            private readonly TelvarenPCBaseApplicationPresenter _parent;
            private readonly IPlatformSettingsService _platformSettingsService;

            #endregion
            #region ITelvarenCommand

            public event EventHandler CanExecuteChanged;

            public bool CanExecute(object parameter)
            {
                return !_parent.GetIsDemoApp();
            }

            public void Execute(object parameter)
            {
                _platformSettingsService.ScreenLayoutMode = _parent._screenModeCommand.Mode;
                // The bounds are stored before ConfigureWindow changes the form, so they reflect
                // the window as it was in the old mode.
                _platformSettingsService.SavedBounds = _parent.MainForm.Bounds;
                _parent.OnPropertyChanged("ScreenMode");
                _parent.ConfigureWindow();
            }

            #endregion
        }

        /// <summary>
        /// Discards the pending choice by copying the stored layout mode back into
        /// ScreenModeCommand.Mode; unlike the other commands it can always run.
        /// </summary>
        private sealed class CancelScreenModeCommand : ITelvarenCommand
        {
            #region Constructors

            public CancelScreenModeCommand(TelvarenPCBaseApplicationPresenter parent, IPlatformSettingsService platformSettingsService)
            {
                _parent = parent;
                _platformSettingsService = platformSettingsService;
                if (CanExecuteChanged != null)
                {
                    // this needs to be fired in the future so the UI can setup the event listener
                    CanExecuteChanged(_parent, EventArgs.Empty);
                }
            }

            #endregion

            #region Properties/Fields

            private readonly TelvarenPCBaseApplicationPresenter _parent;
            private readonly IPlatformSettingsService _platformSettingsService;

            #endregion
            #region ITelvarenCommand

            public event EventHandler CanExecuteChanged;

            public bool CanExecute(object parameter)
            {
                return true;
            }

            public void Execute(object parameter)
            {
                _parent._screenModeCommand.Mode = _platformSettingsService.ScreenLayoutMode;
            }

            #endregion
        }
        #endregion Screen Mode Related

        #region Window Management Related

        /// <summary>
        /// Shift+F8 toggles between Fixed and Standard mode; the key event is passed on to the base
        /// class in every case, even after an exception.
        /// </summary>
        protected override void KeyDown(KeyEventArgs e)
        {
            try
            {
                var key = e.KeyData;

                if (key == (Keys.F8 | Keys.Shift)) // shortcut for switching between modes
                {
                    Screen oScreen = Screen.PrimaryScreen;

                    // Goes to Fixed when not already in Fixed, including from Full, or when a
                    // Fixed window has been moved off the working-area corner; only a Fixed window
                    // sitting at the corner goes back to Standard.
                    if (_minSize != Size.Empty &&       // primarily to fix crash on large remote display sizes
                        (_platformSettingsService.ScreenLayoutMode != ScreenMode.Fixed ||
                        MainForm.Location != oScreen.WorkingArea.Location))          // not in fixed mode or not at upper left corner
                    {
                        MainForm.WindowState = FormWindowState.Normal;
                        MainForm.FormBorderStyle = FormBorderStyle.Sizable;

                        // this approach to the Fixed mode will leave us with a window with the
                        // erstwhile borders turned off but just the main window part of the window visible
                        MainForm.ClientSize = _minSize;
                        // Taken while the form is still sizable and sized to the fixed client
                        // area, so these bordered bounds become what Standard mode later restores.
                        _oldFormBounds = MainForm.Bounds;

                        MainForm.FormBorderStyle = FormBorderStyle.None;     // no decorations - don't want
                        MainForm.ControlBox = false;                         // no close button
                        
                        // lock the size of this window to the design size
                        // the logic in MainForm_ResizeBegin ensures that the window cannot be re-sized
                        MainForm.MinimumSize = _minSize;
                        // The client size is set again after the border is removed, because
                        // removing the border changes the client area for the same outer size.
                        MainForm.ClientSize = _minSize;

                        _platformSettingsService.ScreenLayoutMode = ScreenMode.Fixed;

                        // Move the window to the top left corner of the screen
                        MainForm.Location = oScreen.WorkingArea.Location;
                    }
                    else
                    {
                        _platformSettingsService.ScreenLayoutMode = ScreenMode.Standard;
                    }

                    // Applies the mode just stored and saves the resulting location.
                    ConfigureWindow();
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("PCBaseSystemPresenter.OnKeyDown", ex);
            }

            base.KeyDown(e);
        }


        /// <summary>
        /// Applies the stored layout mode to MainForm, resets MinimumSize, rehooks the resize guard
        /// and saves the result; layout resumes in the finally block even when a step throws, and
        /// the exception still propagates.
        /// </summary>
        protected void ConfigureWindow()
        {
            try
            {
                // Keep the form from re-drawing a bunch of times throughout this method;
                MainForm.SuspendLayout();

                Rectangle displayWindow;

                if (_platformSettingsService.ScreenLayoutMode == ScreenMode.Fixed)
                {
                    // Fixed mode keeps the current outer bounds unless a maximized sizable form is
                    // being converted, in which case it takes the working area of its screen.
                    displayWindow = MainForm.Bounds;

                    if (MainForm.FormBorderStyle == FormBorderStyle.Sizable)
                    {
                        if (MainForm.WindowState != FormWindowState.Maximized)
                        {
                            // DesktopBounds of a normal sizable form is remembered so Standard
                            // mode can bring it back.
                            _oldFormBounds = MainForm.DesktopBounds;
                        }
                        else
                        {
                            _platformSettingsService.Maximized = true;

                            // Get current screen
                            Rectangle bounds = MainForm.Bounds;
                            // The screen that contains the form's center is used; if none contains
                            // it, displayWindow keeps the form's own bounds.
                            var screenMid = new Point(bounds.X + MainForm.Bounds.Width / 2, MainForm.Bounds.Y + MainForm.Bounds.Height / 2);
                            foreach (Screen cScreen in Screen.AllScreens)
                            {
                                if (cScreen.Bounds.Contains(screenMid))
                                {
                                    displayWindow = cScreen.WorkingArea;
                                    break;
                                }
                            }
                        }
                    }

                    // insure that the main form is in its normalized state
                    MainForm.WindowState = FormWindowState.Normal;
                    MainForm.TopMost = false;
                    MainForm.FormBorderStyle = FormBorderStyle.None;
                    MainForm.ControlBox = false;

                    // Set after the border is removed, so the borderless form keeps the outer
                    // rectangle chosen above.
                    MainForm.Bounds = displayWindow;
                }
                else if (_platformSettingsService.ScreenLayoutMode == ScreenMode.Full)
                {
                    if (MainForm.FormBorderStyle == FormBorderStyle.Sizable)
                    {
                        if (MainForm.WindowState != FormWindowState.Maximized)
                        {
                            _oldFormBounds = MainForm.DesktopBounds;
                        }
                        else
                        {
                            _platformSettingsService.Maximized = true;
                        }
                    }

                    // Get current screen
                    Rectangle bounds = MainForm.Bounds;
                    // The form's center picks its monitor, and the primary screen is the fallback
                    // when no screen contains that point.
                    var screenMid = new Point(bounds.X + MainForm.Bounds.Width / 2, MainForm.Bounds.Y + MainForm.Bounds.Height / 2);

                    Screen currentScreen = Screen.PrimaryScreen;
                    foreach (Screen cScreen in Screen.AllScreens)
                    {
                        if (cScreen.Bounds.Contains(screenMid))
                        {
                            currentScreen = cScreen;
                            break;
                        }
                    }

                    // PC Full Screen Mode treats just the current Display as the area of visibility
                    // insure that the main form is in its normalized state
                    MainForm.WindowState = FormWindowState.Normal;
                    MainForm.FormBorderStyle = FormBorderStyle.None;
                    MainForm.ControlBox = false;

                    MainForm.TopMost = true;
                    // Full mode covers the entire screen bounds rather than the working area, and
                    // TopMost keeps it above other windows.
                    MainForm.Bounds = currentScreen.Bounds;
                    MainForm.Location = currentScreen.Bounds.Location;
                }
                else  // StandardMode
                {
                    // if we were previously in standard mode, remember its bounds
                    if (MainForm.FormBorderStyle == FormBorderStyle.Sizable)
                    {
                        // Only a sizable form holds user-chosen bounds; a borderless Fixed or Full
                        // form keeps the previously remembered ones.
                        _oldFormBounds = MainForm.Bounds;
                    }

                    // restore the main form to the user's size
                    MainForm.TopMost = false;
                    MainForm.FormBorderStyle = FormBorderStyle.Sizable;
                    MainForm.ControlBox = true;
                    // The form is normalized before the bounds are set so they apply to the
                    // restored window, and it is maximized afterwards when settings say so.
                    MainForm.WindowState = FormWindowState.Normal;

                    MainForm.Bounds = _oldFormBounds;

                    if (_platformSettingsService.Maximized)
                    {
                        MainForm.WindowState = FormWindowState.Maximized;
                    }
                }

                // _minSize is a client-area size, so the border thickness is added; for example a
                // 816x519 form with a 800x480 client area has 16x39 of border, so a 640x480
                // minimum becomes 656x519.
                MainForm.MinimumSize = new Size(_minSize.Width + (MainForm.Width - MainForm.ClientSize.Width),
                                                _minSize.Height + (MainForm.Height - MainForm.ClientSize.Height));
                
                // Removing before adding keeps one subscription however many times this method
                // runs.
                MainForm.ResizeBegin -= MainForm_ResizeBegin;
                MainForm.ResizeBegin += MainForm_ResizeBegin;
                
                SaveScreenLocation();
            }
            finally
            {
                MainForm.ResumeLayout();
            }
        }

        /// <summary>
        /// Bounds are stored only in the Normal state, so maximized or minimized geometry never
        /// replaces the restore rectangle, while the Maximized flag always tracks the current
        /// state.
        /// </summary>
        protected void SaveScreenLocation()
        {
            _platformSettingsService.Maximized = (MainForm.WindowState == FormWindowState.Maximized);

            if (MainForm.WindowState == FormWindowState.Normal)
            {
                _platformSettingsService.SavedBounds = MainForm.Bounds;
            }

            _platformSettingsService.SaveCurrentSettings();
        }

        /// <summary>
        /// Recomputes MinimumSize at the start of each user resize, because the border thickness
        /// can differ after a mode change.
        /// </summary>
        protected void MainForm_ResizeBegin(object sender, EventArgs e)
        {
            try
            {
                // prevent the window from getting any smaller - we don't prevent it from getting bigger, but
                // we reactively set its size back in some other functions (not CESL)
                MainForm.MinimumSize = new Size(_minSize.Width + (MainForm.Width - MainForm.ClientSize.Width),
                                                _minSize.Height + (MainForm.Height - MainForm.ClientSize.Height));
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("MainForm_ResizeBegin", ex);
            }
        }

        /// <summary>
        /// Does nothing while the form is hidden; otherwise Invoke runs on the UI thread and waits
        /// while an overlay owned by MainForm is created and shown with the given cycle count and
        /// cycle time.
        /// </summary>
        public void FlashDevice(int cycles, int cycleTime)
        {
            System.Windows.Forms.MethodInvoker invokeMethod = null;
            
            if (MainForm.Visible)
                MainForm.Invoke(invokeMethod = delegate
                {
                    var overlay = new OverlayWindow(this.MainForm, cycles, cycleTime);
                    overlay.Show(this.MainForm);
                });
        }

        #endregion Window Management Related

        #region Obsolescence Related

        public bool IsDemo
        {
            get 
            {
                return GetIsDemoApp();
            }
        }

        /// <summary>
        /// A demo app always reports itself licensed; otherwise the service's answer is used, and a
        /// missing service traces an error and reports unlicensed.
        /// </summary>
        public bool IsLicensed
        {
            get
            {
                if (GetIsDemoApp())
                    return true;

                if (_licensedAppSvc != null)
                {
                    return _licensedAppSvc.IsLicensed;
                }
                TelvarenTrace.TraceError("Failure in TelvarenPCBaseApplicationPresenter, LicensedAppService is not running.");
                return false;
            }
        }

        /// <summary>
        /// A demo app reports zero sessions left; otherwise the value comes from the service.
        /// </summary>
        public int DemoSessionsLeft
        {
            get 
            {
                if(GetIsDemoApp())
                    return 0;
           
                return _licensedAppSvc.DemoSessionsLeft;
            }
        }

        /// <summary>
        /// With no service an error is traced and zero time is returned.
        /// </summary>
        public TimeSpan DemoSessionTimeLeft
        {
            get 
            {
                if (_licensedAppSvc != null)
                {
                    return _licensedAppSvc.DemoSessionTimeLeft;
                }
                TelvarenTrace.TraceError("Failure in TelvarenPCBaseApplicationPresenter, LicensedAppService is not running.");
                return TimeSpan.FromSeconds(0);         // Attempt to return a 'safe' value
            }
        }

        /// <summary>
        /// This method and the three below forward directly to the licensed application service.
        /// </summary>
        public bool IsDemoActivationSupported()
        {
            return _licensedAppSvc.IsDemoActivationSupported();
        }

        public void ActivateDemoSession()
        {
            _licensedAppSvc.ActivateDemoSession();
        }

        public void DeactivateDemoSession()
        {
            _licensedAppSvc.DeactivateDemoSession();
        }

        public string Activate(string key)
        {
            return _licensedAppSvc.Activate(key);
        }

        /// <summary>
        /// Subscriptions are stored on the service, so handlers receive the service's own
        /// notifications.
        /// </summary>
        public event DemoSessionTimeChanged OnDemoSessionTimeChanged
        {
            add { _licensedAppSvc.OnDemoSessionTimeChanged += value; }
            remove { _licensedAppSvc.OnDemoSessionTimeChanged -= value; }
        }

        public event LicenseStateChanged OnLicenseStateChanged
        {
            add { _licensedAppSvc.OnLicenseStateChanged += value; }
            remove { _licensedAppSvc.OnLicenseStateChanged -= value; }
        }

        #endregion
    }
}
