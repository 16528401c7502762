/*
 * Builds and runs the borderless Windows Forms main window that hosts a given screen container,
 * and turns its key presses into diagnostic actions. The constructor runs first: it sets the
 * platform name, subscribes a one-shot handler for unlogged errors, and writes a startup banner,
 * the command line and a memory summary to the trace. CreateUI then builds the form, hooks its
 * KeyDown event and starts the interface monitor, and RunUI enters the message loop on that form.
 * Subclasses supply the caption and may override the display flags, the setup-mode test and key
 * handling.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Platform;

namespace Cognex.VisionView.Platform
{
    /// <summary>
    /// Presents the main application.
    /// </summary>
    public abstract class TelvarenApplicationPresenter
    {
        protected abstract string MainFormCaption { get; }

        /// <summary>
        /// Becomes true only for the key press that follows Ctrl+Shift+F3, because KeyDown
        /// recomputes it after every key. While true, that next key selects a trace level or a
        /// logging action.
        /// </summary>
        private bool _selectTraceLevel = false;
        private readonly IEnvironmentService _environmentService;

        public bool NoSaveOnClose { get; set; }

        public Form MainForm { get; private set; }
        public TelvarenScreenContainer MainScreen { get; private set; }

        /// <summary>
        /// Not cached: every read calls IsStartInSetupMode, which reads the command line again.
        /// </summary>
        public bool StartInSetupMode
        {
            get { return IsStartInSetupMode(); }
        }

        public virtual bool DisplayExit
        {
            get { return false; }
        }

        public virtual bool DisplayClose
        {
            get { return false; }
        }

        public virtual bool DisplayMinimize
        {
            get { return false; }
        }

        public virtual bool StartHidden
        {
            get { return false; }
        }

        public bool Closing { get; set; }

        /// <summary>
        /// Creates the main form around the given screen.
        /// </summary>
        public virtual void CreateUI(TelvarenScreenContainer mainScreen)
        {
            // Must come first, because CreateMainForm assigns MainForm and the lines below
            // dereference it.
            CreateMainForm(mainScreen);
            MainForm.KeyDown += OnKeyDown;

            // Replaces the "VisionView" default text that CreateMainForm sets.
            MainForm.Text = MainFormCaption;
            MainForm.KeyPreview = true;

            // Treat any backgrounded UI element with interaction as a modal dialog.
            TelvarenUserInterfaceMonitor.Listen(MainForm);
        }


        /// <summary>
        /// Blocks until the main form closes. CreateUI must have run first so that MainForm is set.
        /// </summary>
        public virtual void RunUI()
        {
            Application.Run(MainForm);
        }

        protected TelvarenApplicationPresenter(IEnvironmentService environmentService)
        {
            _environmentService = environmentService;
            TelvarenPlatformServices.PlatformName = "VisionView";
            // The handler removes itself on its first call, so it reacts to at most one unlogged
            // error.
            TelvarenTrace.UnloggedErrorHandler += TelvarenTrace_UnloggedErrorHandler;

            // Log the beginning of execution of this application.
            string commandLine = _environmentService.GetCommandLine();

            TelvarenTrace.TraceInformation("\n\r ===== Starting the VisionView Application =====");

            if (!string.IsNullOrEmpty(commandLine))
            {
                TelvarenTrace.TraceInformation("Command Line: \"" + commandLine + "\"");
            }

            TelvarenTrace.TraceInformation(@" ===============================================" + "\n\r");

            // The time is taken from UtcNow, so the logged timestamp is in UTC but carries no zone
            // marker.
            TelvarenTrace.Write("\r\n\r\nMemory usage\r\nTime: " + DateTime.UtcNow.ToString("G") + "\r\n" + TelvarenPerformanceCounters.GetUsageSummary());
        }

        /// <summary>
        /// Returns true if the command line contains any one of four switches. The search is an
        /// ordinal, case-sensitive substring match, so "app.exe /locked" gives true, "/LOCKED"
        /// gives false, and a null or empty command line gives false. The display-resolution switch
        /// only matches when it is followed by "=".
        /// </summary>
        protected virtual bool IsStartInSetupMode()
        {
            string commandLine = _environmentService.GetCommandLine();
            if (!string.IsNullOrEmpty(commandLine))
            {
                if (commandLine.IndexOf("/exit", StringComparison.Ordinal) >= 0)
                {
                    return true;
                }

                if (commandLine.IndexOf("/locked", StringComparison.Ordinal) >= 0)
                {
                    return true;
                }

                if (commandLine.IndexOf("/new-display-res=", StringComparison.Ordinal) >= 0)
                {
                    return true;
                }

                if (commandLine.IndexOf("/fallback-res", StringComparison.Ordinal) >= 0)
                {
                    return true;
                }
            }

            return false;
        }

        protected virtual void KeyDown(KeyEventArgs e)
        {
            try
            {
                // KeyData holds the key together with its modifiers, so each case fires only for
                // that exact combination. For example, Ctrl+Shift+F2 does not match the
                // Ctrl+Shift+Alt+F2 case.
                switch (e.KeyData)
                {
                    case Keys.F1 | Keys.Shift | Keys.Control | Keys.Alt:
                        TelvarenTrace.WriteLine("Starting garbage collection ...");
                        // Waiting for pending finalizers makes the completion message follow the
                        // finalizer run as well as the collection.
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                        TelvarenTrace.WriteLine("... garbage collection complete!");
                        break;

                    case Keys.F2 | Keys.Shift | Keys.Control | Keys.Alt:
                        TelvarenTrace.WriteLine("\r\n" + TelvarenPerformanceCounters.GetUsageSummary());
                        break;

                    case Keys.F2 | Keys.Shift | Keys.Control:
                        // Traces the object graph rooted at this presenter, passing the
                        // application and the UI monitor types along with it.
                        TelvarenObjectGraph.TraceObjectGraph(this, typeof(TelvarenApplication), typeof(TelvarenUserInterfaceMonitor));
                        break;

                    default:
                        // Runs only on the press right after Ctrl+Shift+F3, when the outer cases
                        // did not match.
                        if (_selectTraceLevel)
                        {
                            switch (e.KeyData)
                            {
                                case Keys.D0:
                                case Keys.D1:
                                case Keys.D2:
                                case Keys.D3:
                                case Keys.D4:
                                    // D0 to D4 are consecutive key codes, so the subtraction gives
                                    // 0 to 4, which maps to Off, Error, Warning, Info and Verbose.
                                    // For example, D3 gives 3, which is Info.
                                    TelvarenTrace.Switch.Level = (TraceLevel)(e.KeyData - Keys.D0);
                                    TelvarenTrace.WriteLine("TraceLevel = " + TelvarenTrace.Switch.Level);
                                    break;

                                case Keys.F:
                                    TelvarenTrace.WriteTimestamps();
                                    break;

                                case Keys.C:
                                    // Resets the indent and deletes the current log file. Any
                                    // deletion failure is ignored, so the key never raises an
                                    // error.
                                    TelvarenTrace.IndentLevel = 0;
                                    try
                                    {
                                        if (!string.IsNullOrEmpty(TelvarenTrace.LogFilePath))
                                        {
                                            File.Delete(TelvarenTrace.LogFilePath);
                                        }
                                    }
                                    catch
                                    {
                                    }
                                    break;

                                case Keys.Y:
                                    // The indent is reset only when no log file is active yet, so
                                    // a running log keeps its nesting.
                                    if (string.IsNullOrEmpty(TelvarenTrace.LogFilePath))
                                    {
                                        TelvarenTrace.IndentLevel = 0;
                                    }

                                    try
                                    {
                                        // Starts logging to VisionView.log in the USB root.
                                        // Failures, such as a missing USB path, are ignored.
                                        TelvarenTrace.LogToFile(Path.Combine(_environmentService.GetUSBRootPath(), "VisionView.log"));
                                    }
                                    catch
                                    {
                                    }
                                    break;

                                case Keys.N:
                                    TelvarenTrace.LogToFile(null);
                                    break;

                                case Keys.P:
                                    TelvarenSystemDiagnostics.PrintProcessInfo();
                                    break;

                                case Keys.I:
                                    TelvarenImage.SaveImageCacheToUSB();
                                    break;

                                case Keys.M:
                                    TelvarenTrace.Write("\r\n\r\nMemory usage\r\nTime: " + DateTime.UtcNow.ToString("G") + "\r\n" + TelvarenPerformanceCounters.GetUsageSummary());
                                    break;
                            }

                            // Marks every key handled while armed, unlisted keys included, so the
                            // key that follows Ctrl+Shift+F3 never reaches other controls.
                            e.Handled = true;
                        }
                        break;
                }
                // Runs after every handled key, so the armed state lasts exactly one press.
                // Pressing Ctrl+Shift+F3 again while armed re-arms it.
                _selectTraceLevel = e.KeyData == (Keys.F3 | Keys.Shift | Keys.Control);
            }
            catch (Exception ex)
            {
                // Exceptions are logged here instead of escaping the form's key event handler.
                TelvarenApplication.LogCriticalException("SystemPresenter.OnKeyDown", ex);
            }
        }

        private void CreateMainForm(TelvarenScreenContainer mainScreen)
        {
            MainScreen = mainScreen;

            MainForm = new Form();
            MainForm.FormBorderStyle = FormBorderStyle.None;
            // Layout is suspended while the form is configured and resumed at the end, so the
            // docked screen is laid out once.
            MainForm.SuspendLayout();
            MainForm.AutoScaleMode = AutoScaleMode.None;
            MainForm.AutoScroll = true;
            MainForm.BackColor = System.Drawing.Color.Gray;
            MainForm.Controls.Add(MainScreen);
            MainScreen.BackColor = System.Drawing.Color.Transparent;
            MainScreen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.846155F, System.Drawing.FontStyle.Regular);
            MainScreen.ImageAlign = (Cognex.Telvaren.Drawing.TelvarenAlignment)258;
            MainScreen.Location = new System.Drawing.Point(0, 0);
            MainScreen.Name = "telvarenVisionView1";
            MainScreen.TabIndex = 0;
            MainScreen.Tag = true;
            MainScreen.TextAlign = (Cognex.Telvaren.Drawing.TelvarenAlignment)256;
            MainScreen.Dock = DockStyle.Fill;
            // With key preview on, the form sees keys before the docked screen does. The
            // diagnostic shortcuts need this to work while a child control has focus.
            MainForm.KeyPreview = true;
            MainForm.Name = "MainForm";
            MainForm.Text = @"VisionView";
            MainForm.ResumeLayout();
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            KeyDown(e);
        }

        private void TelvarenTrace_UnloggedErrorHandler(object sender, EventArgs e)
        {
            try
            {
                // Automatic error logging only starts when VisionView.log already exists in the
                // USB root and tracing is off. Otherwise this handler changes nothing.
                string logFile = Path.Combine(_environmentService.GetUSBRootPath(), "VisionView.log");

                if (File.Exists(logFile) && TelvarenTrace.Switch.Level == TraceLevel.Off)
                {
                    TelvarenTrace.LogToFile(logFile);
                    TelvarenTrace.Switch.Level = TraceLevel.Error;
                    TelvarenTrace.WriteLine("===============================================\n\r");
                    TelvarenTrace.WriteLine("Activating automatic startup error logging.");
                    TelvarenTrace.WriteLine("TraceLevel = " + TelvarenTrace.Switch.Level);
                }
            }
            catch
            {
            }

            // Placed after the try block so the handler unsubscribes even when the path lookup or
            // logging fails.
            TelvarenTrace.UnloggedErrorHandler -= TelvarenTrace_UnloggedErrorHandler;
        }
    }
}
