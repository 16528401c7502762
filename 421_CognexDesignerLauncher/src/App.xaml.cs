namespace Cognex.Designer.Launcher
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Markup;
    using Cognex.Designer.Launcher.Controls;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.Utils;
    using Cognex.Designer.Utils.IO;
    using NLog;

    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public partial class App : Application
    {
        /// <summary>
        /// For logging
        /// </summary>
        private Logger log = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public App()
        {
            log = LogManager.GetCurrentClassLogger();
            this.InitializeComponent();
            AppDomain.CurrentDomain.UnhandledException += this.OnUnhandledException;
            LogUtil.InitialiseLogging();

            // We will sleep here only if a delay is passed in else skip the sleep code
            var delaySeconds = CommandLineArgs.StartupDelay;
            // The name is inverted: the flag is true when no delay was given, so the sleep runs
            // only when a value is present.
            bool validStartDelay = !delaySeconds.HasValue;

            if (!validStartDelay)
            {
                this.log.Debug("Mounting startup delay for " + delaySeconds.Value);
                Thread.Sleep(delaySeconds.Value);
            }

            // Without explicit shutdown, closing the first window would end the application before
            // the launcher is shown.
            this.ShutdownMode = ShutdownMode.OnExplicitShutdown;
            Utilities.StartedUsingLauncher = true;
            Utilities.CdpToLoad = CommandLineArgs.CdpPath;

            Utilities.ProjectPath = CommandLineArgs.ProjectPath;

            Utilities.EditPluginConfig = CommandLineArgs.EditPluginConfig;
            Utilities.Profile = CommandLineArgs.Profile;

            try
            {
                // Polls every 100 ms for up to 5000 ms until no other process named CognexDesigner
                // is running; the current process is excluded so it never waits on itself.
                Wait.Until(
                    () =>
                    {
                        return Process.GetProcesses().FirstOrDefault(
                          p => p.ProcessName.Equals("CognexDesigner") &&
                            (p.Id != Process.GetCurrentProcess().Id)) == null;
                    },
                    5000,
                    100);
            }
            catch (TimeoutException)
            {
                // Reached only when another instance is still running after the 5 seconds.
                MessageBoxHelper.ShowError(
                    "CognexDesigner developer mode detected. Please terminate the developer mode and re-launch the application",
                    "Debug mode detected");
                Application.Current.Shutdown();
                return;
            }

            // I Found this to be useful to allow the UI to scale
            // https://msdn.microsoft.com/en-us/library/ms754266(v=VS.110).aspx
            // Enable calculation, display, or analysis of globalization issues related to
            // dates, calendars, currencies, text layout, text formatting, numbers, sort order,
            // casing, and string comparisons.This is achieved by setting the Language property,
            // which describes the culture and localized formatting of user interface (UI) text.
            FrameworkElement.LanguageProperty.OverrideMetadata(
                typeof(FrameworkElement),
                new FrameworkPropertyMetadata(
                    XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));

            // Subscribed after the wait and the language setup, so UI-thread exceptions before
            // this point go only to the AppDomain handler.
            this.DispatcherUnhandledException += this.OnDispatcherUnhandledException;

            var launcher = new LauncherWindow();
            // The launcher is shown only when neither a package nor a project path was given;
            // otherwise it still runs but with zero opacity.
            bool showLauncher = string.IsNullOrWhiteSpace(CommandLineArgs.CdpPath) &&
                string.IsNullOrWhiteSpace(CommandLineArgs.ProjectPath);
            if (!showLauncher)
            {
                launcher.Opacity = 0;
            }

            // Blocks until the launcher closes, so the shutdown below runs only after that.
            launcher.ShowDialog();
            this.Shutdown();
        }

        /// <summary>
        /// This will be invoked for the exceptions raised from the launcher UI
        /// </summary>
        /// <param name="sender">Event originator</param>
        /// <param name="e">Exception args</param>
        private void OnDispatcherUnhandledException(
            object sender,
            System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // Marked handled so WPF does not also raise the AppDomain handler; the shared handler
            // below still ends the process.
            e.Handled = true;
            // Passing true as the terminating flag means the shared handler skips its own Shutdown
            // call.
            this.OnUnhandledException(sender, new UnhandledExceptionEventArgs(e.Exception, true));
        }

        /// <summary>
        /// This will be called on unhandled exceptions with the complete stack trace of the
        /// exception raised
        /// </summary>
        /// <param name="sender">Event originator</param>
        /// <param name="e">Exception args</param>
        private void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Extract the details
            string errorDetails;

            // Three cases: no exception object, a non-Exception object and a real Exception; only
            // the last gets the detailed report window and recursive logging.
            if (e.ExceptionObject == null)
            {
                MessageBoxHelper.ShowError(
                    "There was an unhandled exception within the application.",
                    "Unhandled Exception");
                this.log.Fatal("There was an unhandled exception within the application.");
            }
            else if ((e.ExceptionObject is Exception) == false)
            {
                errorDetails = e.ExceptionObject.ToString();
                MessageBoxHelper.ShowError(errorDetails, "Unhandled Exception");
                this.log.Fatal(errorDetails);
            }
            else
            {
                var ex = (Exception)e.ExceptionObject;
                errorDetails = ex.Message;
                LogUtil.RecursiveFatalExceptionLog("App dispatcher: ", ex, this.log);

                UnhandledExpectionWindow errorReportWindow = new UnhandledExpectionWindow();
                errorReportWindow.Exception = ex;
                errorReportWindow.Message = errorDetails;
                errorReportWindow.ShowDialog();
            }

            // The main window is closed only when it exists and is active.
            bool keepMainWindow = (this.MainWindow == null) || !this.MainWindow.IsActive;
            if (!keepMainWindow)
            {
                this.MainWindow.Close();
            }

            bool fatal = e.IsTerminating;
            // Shutdown runs only for non-terminating errors; Exit follows in every case, so the
            // process always ends with code -1.
            if (!fatal)
            {
                this.Shutdown();
            }

            Environment.Exit(-1);
        }
    }
}
