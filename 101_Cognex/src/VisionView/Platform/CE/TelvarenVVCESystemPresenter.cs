/*
 * Configures the application's main window on Windows CE from its command line and handles exit,
 * minimize and screen flashing. CreateUI lets the base class build the UI, then splits the command
 * line on spaces and passes the tokens to ParseCommandLineArguments. The parser fills three local
 * layout flags and the _displayClose, _displayMinimize and _startHidden fields, which the Display*
 * and StartHidden properties later report. With no arguments the window is full screen, borderless
 * and kept topmost. License changes from the license service are forwarded as an IsLicensed
 * property change.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;

using Cognex.Telvaren.Controls;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.Diagnostics;
using Cognex.Platform;

using Cognex.VisionView.Platform.Services;

namespace Cognex.VisionView.Platform.CE
{
    // Imported here so that Strings names this class, not the global namespace's Strings of part 120.
    using Cognex.Platform;
    internal sealed class TelvarenVVCESystemPresenter : TelvarenVVSystemPresenter
	{
        #region ShowWindow P/Invokes
        /// <summary>
        /// ShowWindow is imported from the CE system library and is used only for minimizing.
        /// </summary>
        [DllImport("coredll.dll")]
        static extern int ShowWindow(IntPtr hWnd, int nCmdShow);
        #endregion

        private bool _startHidden;

        /// <summary>
        /// Starts true and is cleared by -noclose or -windowed; DisplayClose and DisplayExit both
        /// report it.
        /// </summary>
        private bool _displayClose = true;
        private bool _displayMinimize = true;

        private readonly IMainUIThread _mainUIThread;
        private readonly FlashScreen _flashScreen;
        private readonly IEnvironmentService _environmentService;
        private readonly ILicensedApplicationService _licensedApplicationService;

        internal TelvarenVVCESystemPresenter(IEnvironmentService environmentService, IHardwareService hardwareService, ILicenseService licenseService, ILicensedApplicationService licensedApplicationService, IMainUIThread mainUIThread)
            : base(environmentService, hardwareService)
        {
            _mainUIThread = mainUIThread;
            _environmentService = environmentService;
            _licensedApplicationService = licensedApplicationService;

            // License state changes are relayed to property listeners through OnLicenseChanged.
            licenseService.LicenseStateChanged += OnLicenseChanged;
            _flashScreen = new FlashScreen(_mainUIThread, this);
        }
        #region ITelvarenApplicationPresenter Members

        public override void CreateUI(TelvarenScreenContainer mainScreen)
        {
            base.CreateUI(mainScreen);

            // These defaults stay in effect when the command line is empty; otherwise the parser
            // overwrites all three.
            bool useFullScreen = true;
            bool forceTopMost = true;
            bool notWindowed = true;

            // Load the command line
            string cmdLine = _environmentService.GetCommandLine();

            // Split the command line on the spaces.
            string[] commandLineArgs = null;
            if (!String.IsNullOrEmpty(cmdLine))
            {
                commandLineArgs = cmdLine.Split(' ');
            }

            // Do this before we parse the arguments since this needs done first.
            MainForm.WindowState = FormWindowState.Normal;

            // If we were passed arguments process them now.
            if (commandLineArgs != null)
            {
                ParseCommandLineArguments(commandLineArgs, out useFullScreen, out notWindowed, out forceTopMost);
            }

            // The window is borderless unless -windowed was given; windowed mode shows a fixed
            // border with the standard boxes.
            if (notWindowed)
            {
                MainForm.FormBorderStyle = FormBorderStyle.None;
            }
            else
            {
                MainForm.ControlBox = true;
                MainForm.MinimizeBox = true;
                MainForm.MaximizeBox = true;
                MainForm.FormBorderStyle = FormBorderStyle.FixedSingle;
            }

            // _startHidden is known only after parsing, so this check must follow it.
            if (!_startHidden)
            {
                MainForm.BringToFront();
            }

            if (forceTopMost)
            {
                MainForm.TopMost = true;
                // While the window is topmost, losing focus raises it again through
                // MainFormLostFocus.
                MainForm.LostFocus += MainFormLostFocus;
            }
            else
            {
                MainForm.TopMost = false;
            }
            // Full screen uses the primary screen's working area. A -bounds argument with four
            // numbers turns it off and keeps its own rectangle.
            if (useFullScreen)
            {
                MainForm.Width = Screen.PrimaryScreen.WorkingArea.Width;
                MainForm.Height = Screen.PrimaryScreen.WorkingArea.Height;
            }
        }

        /// <summary>
        /// Reports the same flag as DisplayClose.
        /// </summary>
        public override bool DisplayExit
        {
            get
            {
                return _displayClose;
            }
        }

        public override bool DisplayClose
        {
            get
            {
                return _displayClose;
            }
        }

        public override bool DisplayMinimize
        {
            get
            {
                return _displayMinimize;
            }
        }

        public override bool StartHidden
        {
            get { return _startHidden; }
        }

        /// <summary>
        /// Does nothing while BicsRunning is true. Without forceClose the user must confirm first,
        /// and only OK sets Closing and closes the form.
        /// </summary>
        public override void CloseApplication(bool forceClose)
        {
            if(BicsRunning)
                return;

            if (forceClose == false)
            {
                string confirmationMessage = Strings.VVPCConfirmExit;
                // The demo wording is used only when the application is unlicensed and demo time
                // remains; 0 seconds left keeps the normal message.
                if (IsLicensed == false)
                {
                    if (_licensedApplicationService.DemoSessionTimeLeft.TotalSeconds > 0)
                    {
                        confirmationMessage = Strings.VVCEDemoConfirmExit;
                    }
                }

                TelvarenMessageBox.Show(MainScreen, Strings.VVPCApplicationIsExiting, confirmationMessage, MessageBoxButtons.OKCancel, result =>
                {
                    if (result == TelvarenDialogResult.OK)
                    {
                        Closing = true;
                        MainForm.Close();
                    }
                });
            }
            else
            {
                Closing = true;
                MainForm.Close();
            }
        }

        public override void MinimizeApplication()
        {
            // Ignored while BicsRunning is true; errors from the native call are logged instead of
            // thrown.
            if(BicsRunning)
                return;

            // Minimize the form
            try
            {
                ShowWindow(MainForm.Handle, 6); //6 = SW_MINIMIZE
            }
            catch (Exception ex)
            {
                TelvarenTrace.LogCriticalException("MinimizeApplication", ex);
            }
        }

        /// <summary>
        /// Runs synchronously on the UI thread through Send. It is skipped when there is no sync
        /// context or when the form is hidden.
        /// </summary>
        public override void FlashDevice(int cycles, int cycleTime)
        {
            if (_mainUIThread.SyncContext == null)
            {
                return;
            }

            SendOrPostCallback flasher = delegate
                {
                    if (MainForm.Visible == false)
                    {
                        return;
                    }

                    _flashScreen.FlashDevice(cycles, cycleTime);
                };

            _mainUIThread.SyncContext.Send(flasher, null);
        }
        #endregion

        /// <summary>
        /// The main form caption.
        /// </summary>
        protected override string MainFormCaption
        {
            get
            {
                return "VisionView";
            }
        }

        protected override bool GetIsLicensed()
        {
            return _licensedApplicationService.IsLicensed;
        }

        /// <summary>
        /// Overridden to do nothing, so the base behaviour runs only when the -bics option calls
        /// base.CreateBull explicitly.
        /// </summary>
        protected override void CreateBull()
        {
            // Do nothing!
        }

        /// <summary>
        /// Parses the command line.
        /// </summary>
        /// <param name="args">The args.</param>
        /// <param name="fullScreen">if set to <c>true</c> [use full screen].</param>
        /// <param name="notWindowed">if set to <c>true</c> [not windowed].</param>
        /// <param name="forceTopMost">if set to <c>true</c> [force top most].</param>
        private void ParseCommandLineArguments(IEnumerable<string> args, out bool fullScreen, out bool notWindowed, out bool forceTopMost)
        {
            // All three outputs start true and options only clear them. Options are matched
            // case-insensitively, and a later option overrides an earlier one for the same
            // setting.
            fullScreen = true;
            forceTopMost = true;
            notWindowed = true;

            foreach (string arg in args)
            {
                string argLower = arg.ToLower();

                if (argLower.StartsWith("-bounds:") ||
                    argLower.StartsWith("bounds:"))
                {
                    bool isError = false;
                    try
                    {
                        // Both the -bounds: and bounds: prefixes are accepted; the text after the
                        // first colon must be X,Y,Width,Height.
                        argLower = argLower.Substring(argLower.IndexOf(':') + 1);
                        string[] args1 = argLower.Split(',');

                        if (args1.Length == 4)
                        {
                            Rectangle rc = new Rectangle();
                            rc.X = Convert.ToInt32(args1[0]);
                            rc.Y = Convert.ToInt32(args1[1]);

                            rc.Width = Convert.ToInt32(args1[2]);
                            // An undersized value is raised to the minimum, the bounds are still
                            // applied, and an error box is shown. For example, -bounds:0,0,600,400
                            // gives a 640 by 430 window plus the message.
                            if (rc.Width < 640)
                            {
                                rc.Width = 640;
                                isError = true;
                            }

                            rc.Height = Convert.ToInt32(args1[3]);
                            if (rc.Height < 430)
                            {
                                rc.Height = 430;
                                isError = true;
                            }

                            MainForm.Bounds = rc;
                            fullScreen = false;
                        }
                        else
                        {
                            // A part count other than four leaves both the bounds and the
                            // full-screen setting unchanged.
                            isError = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A non-numeric part makes Convert.ToInt32 throw. The error is traced and
                        // the box shown, and full screen stays on because the bounds were never
                        // assigned.
                        isError = true;
                        TelvarenTrace.TraceError("TelvarenVVSystemPresenter -bounds ex:" + ex);
                    }

                    if (isError)
                    {
                        TelvarenMessageBox.Show(MainScreen,
                                           Strings.VVCommandLineError,
                                           Strings.VVBoundsDescription,
                                           MessageBoxButtons.OK, null);
                    }
                }
                else if ("-noclose".Equals(argLower))
                {
                    _displayClose = false;
                }
                else if ("-nominimize".Equals(argLower))
                {
                    _displayMinimize = false;
                }
                else if ("-nottopmost".Equals(argLower))
                {
                    forceTopMost = false;
                }
                else if ("-standalone".Equals(argLower))
                {
                    // -standalone removes the topmost behaviour and the minimize box but keeps the
                    // borderless window.
                    forceTopMost = false;
                    _displayMinimize = false;
                }
                else if ("-windowed".Equals(argLower))
                {
                    // -windowed combines -nottopmost, -nominimize and -noclose, and also gives the
                    // window a border.
                    forceTopMost = false;
                    _displayMinimize = false;
                    notWindowed = false;
                    _displayClose = false;
                }
                else if ("-starthidden".Equals(argLower))
                {
                    _startHidden = true;
                }
                else if ("-nosplash".Equals(argLower) ||
                         "-waitfordebug".Equals(argLower))
                {
                    // Do nothing
                }
                else if ("-bics".Equals(argLower))
                {
                    // Only this option triggers the base CreateBull, because this class's override
                    // is empty.
                    base.CreateBull();
                }
                else
                {
                    // Any other token, including an empty one produced by repeated spaces, shows
                    // an error box and is otherwise ignored; parsing continues with the next
                    // token.
                    TelvarenMessageBox.Show(MainScreen, Strings.VVCommandLineError,
                                                   String.Format(Strings.VVUnrecognizedOption, argLower),
                                                   MessageBoxButtons.OK,
                                                   null);
                }
            }
        }

        private void MainFormLostFocus(object sender, EventArgs e)
        {
            // Reasserting TopMost and calling BringToFront each time focus leaves keeps the window
            // above the others.
            MainForm.TopMost = true;
            MainForm.BringToFront();
        }

        //
        // Notify any listeners of a change in the license state
        //
        private void OnLicenseChanged(object sender, EventArgs e)
        {
            // Raises the change for IsLicensed so that listeners query the value again through
            // GetIsLicensed.
            OnPropertyChanged("IsLicensed");
        }
	}
}
