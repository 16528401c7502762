/*
 * Runs the whole startup sequence in the App constructor. It applies an optional culture, checks
 * that the process runs from the executable's folder, and repairs a corrupt per-user settings
 * file. It then starts logging, applies an optional delay and checks the installed VisionPro
 * version. Any failed check shows a message box, calls Shutdown and returns early. Otherwise it
 * builds the main window around a start page view model and may load a startup project; later
 * handlers update the title on project changes and dispose the service locator on exit.
 */
using System;
using System.Configuration;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Cognex.Designer.Exports;
using Cognex.Designer.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.VisionPro.Common;
using Cognex.Designer.VisionPro.Common.Internal;
using Cognex.Designer.VisionPro.Implementation;
using Cognex.Designer.VisionPro.IDE.Exports;
using Cognex.Designer.VisionPro.IDE.Exports.Internal;
using Cognex.Designer.VisionPro.IDE.Internal.StartPage;
using Cognex.Diagnostics.Logging;
using Cognex.Diagnostics.Logging.NLog;
using Cognex.Documentation;
using Cognex.ServiceLocator;
using System.Globalization;
using System.Windows.Markup;
using Startup;

namespace Cognex.Designer
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private readonly ILogger logger;
        private readonly IdeSystemInformation ideSystemInformation;

        /// <summary>
        /// Initializes a new instance of the <see cref="App"/> class.
        /// </summary>
        public App()
        {
            var startupInfo = new StartupInfoProvider();

            // The culture is set before any resources or windows are created so that they pick it
            // up, and overriding the language metadata makes every element format bindings with
            // that culture rather than en-US.
            if (startupInfo.Exists(StartupInfo.ParameterName.Language))
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo(startupInfo.Get(StartupInfo.ParameterName.Language));
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(startupInfo.Get(StartupInfo.ParameterName.Language));
                FrameworkElement.LanguageProperty.OverrideMetadata(
                    typeof(FrameworkElement), 
                    new FrameworkPropertyMetadata(
                        XmlLanguage.GetLanguage(CultureInfo.CurrentCulture
                            .IetfLanguageTag)));
            }

            this.ideSystemInformation = new IdeSystemInformation();
            this.ideSystemInformation.ExecutingAssembly = this.GetType().Assembly;

            var folders = new VisionProUserFolders(this.ideSystemInformation);

            string executableDirectory = null;
            // Directory is null only when the assembly path has no parent, which leaves
            // executableDirectory null.
            DirectoryInfo executableDirectoryInfo = new FileInfo(this.GetType().Assembly.Location).Directory;
            if (executableDirectoryInfo != null)
            {
                executableDirectory = executableDirectoryInfo.FullName;
            }

            string workingDirectory = executableDirectory;

            // The comparison ignores case, so "C:\Apps\Designer" matches "c:\apps\designer"; a
            // null working directory never matches and the application stops.
            if (!Environment.CurrentDirectory.Equals(workingDirectory, StringComparison.OrdinalIgnoreCase))
            {
                MessageBoxHelper.ShowError(
                    string.Format(Properties.Resources.PleaseReopenCognexDesignerFromTheCorrectWorkingDirectory0, workingDirectory),
                    Properties.Resources.InvalidWorkingDirectory);
                Application.Current.Shutdown();
                return;
            }

            // Validation runs before logging is set up, so a failure here can only be reported
            // through a message box.
            try
            {
                this.ValidateSettingsFile();
            }
            catch (Exception e)
            {
                MessageBoxHelper.ShowError(string.Format(Properties.Resources.AnErrorOccurredWhileValidatingTheApplicationsUserConfigFile0, e.Message), Properties.Resources.ApplicationSettingsFileError);
                Application.Current.Shutdown();
                return;
            }

            // The logger field is assigned only after this point, so the earlier exit paths must
            // not use it.
            LogManager.Initialize(new LogFactory());
            BootStrapper.InitializeLogging(folders, null, startupInfo);

            this.logger = LogManager.GetLogger(this.GetType());
            this.DispatcherUnhandledException += this.HandleUnhandledException;

            // The delay is passed to Thread.Sleep as milliseconds and blocks the UI thread, so
            // "500" holds startup for half a second; a non-numeric value is logged and skipped.
            if (startupInfo.Exists(StartupInfo.ParameterName.DelayStart))
            {
                var delay = startupInfo.Get(StartupInfo.ParameterName.DelayStart);
                if (int.TryParse(delay, out var delayValue))
                {
                    Thread.Sleep(delayValue);
                }
                else
                {
                    logger.Warn("Could not parse delay " + (delay ?? "null"));
                }
            }

            string errorMessage;
            string errorCaption;
            // On failure, the out parameters carry the text and caption for the error dialog.
            if (!VisionProDependency.CheckCompatibleVersionInstalled(out errorMessage, out errorCaption))
            {
                MessageBoxHelper.ShowError(errorMessage, errorCaption);
                Application.Current.Shutdown();
                return;
            }

            // The exit handler is attached only once every check has passed.
            Current.Exit += this.OnApplicationExit;

            BootStrapper.LoadResources();

            var window = new MainWindow();
            this.MainWindow = window;

            // Closing the main window therefore ends the application.
            this.ShutdownMode = ShutdownMode.OnMainWindowClose;

            var windowManager = new WindowManager();
            IHelpSystem helpSystem = new HelpSystem();

            var startPageVm = new StartPageViewModel(window, this.ideSystemInformation, folders, windowManager, startupInfo, helpSystem);
            // The handler is attached before any project is loaded, so a project opened from the
            // startup parameters also updates the title.
            startPageVm.ProjectChanged += this.OnCurrentProjectChanged;

            // MainWindow watches DataContext changes and hooks RequestClose when the view model
            // implements IRequestClose.
            window.DataContext = startPageVm;

            window.Content = new StartPageView { DataContext = startPageVm };

            window.Show();

            // The startup project is loaded only after the window is shown.
            if (startupInfo.Exists(StartupInfo.ParameterName.ProjectPath))
            {
                var project = ProjectLoadParameters.CreateFromStartupInfo(startupInfo);
                startPageVm.LoadProject(project);
            }
        }

        private void OnApplicationExit(object sender, ExitEventArgs e)
        {
            try
            {
                (Locator.Current as IDisposable)?.Dispose();
            }
            catch (Exception ex)
            {
                // A collection-modified error raised during disposal is ignored without logging;
                // any other exception is logged as a warning, and the exit goes on in both cases.
                if (ex is InvalidOperationException && ex.Message.Contains("Collection was modified"))
                {
                    return;
                }
                logger.WarnException("Error during exit", ex);
            }
        }

        private void HandleUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // The exception is only logged; Handled is left unset, so WPF's default handling still
            // follows.
            this.logger.FatalException("UnhandledException", e.Exception);
        }

        /// <summary>
        /// Updates the title to match the project loaded.
        /// </summary>
        private void OnCurrentProjectChanged(ProjectDescriptor project)
        {
            App application = this;
            // BeginInvoke marshals the update onto the UI thread without blocking the caller; for
            // a project named "Line A" the title becomes "Line A - " followed by the IDE name.
            application.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, (Action)(() =>
            {
                if (application.MainWindow != null)
                {
                    application.MainWindow.Title = project.DisplayName + " - " + this.ideSystemInformation.Name;
                }
            }));
        }

        /// <summary>
        /// Validates the settings file. If the file is corrupt, it will be deleted. 
        /// </summary>
        /// <exception cref="InvalidOperationException">If the file could not bee deleted</exception>
        private void ValidateSettingsFile()
        {
            try
            {
                // Opening the per-user configuration parses it, and a malformed file raises
                // ConfigurationErrorsException.
                ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
            }
            catch (ConfigurationErrorsException configException)
            {
                string error;

                // If the corrupt file cannot be deleted, the error is rethrown as
                // InvalidOperationException, and the constructor then shows it and shuts down.
                bool cleaningSettingsSucceeded = FileHelper.TryForceDelete(configException.Filename, out error, 1);
                if (!cleaningSettingsSucceeded)
                {
                    throw new InvalidOperationException(error, configException);
                }
            }
        }
    }
}
