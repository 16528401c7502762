/*
 * Hosts an embedded device designer as a document tab for one selected target, taking the first
 * entry of SelectedTargets as that device throughout. OnStarted loads theme and assemblies, sets
 * up logging and crash details, then starts the shell host inside ContentHost; if startup throws,
 * an error view is shown in its place. Project changes retitle the tab, saves and shutdown are run
 * on the UI thread, and the two exception handlers hooked in the constructor only log. The
 * constructor subscribes them and OnStopped removes them, so each editor must be stopped to
 * release those hooks.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Threading;
using Cognex.CogNamer.Client;
using Cognex.Common.Wpf;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.InSight.Common;
using Cognex.Designer.InSight.Devices;
using Cognex.Designer.InSight.IDE.ViewModels;
using Cognex.Designer.InSight.IDE.Views;
using Cognex.Designer.InSight.Multicam.IDE.Exports;
using Cognex.Designer.InSight.Shell.Internal;
using Cognex.Designer.Intern;
using Cognex.Designer.Remote.Internal;
using Cognex.Designer.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.AppServices;
using Cognex.Explorer.Integration;
using Cognex.ServiceLocator;

namespace Cognex.Designer.InSight.Shell
{
    /// <summary>
    /// Interaction logic for Editor.xaml
    /// </summary>
    public partial class Editor : DocumentBase
    {
        /// <summary>
        /// Shared by every Editor instance and assigned in OnStarted, so the handlers log through
        /// whichever editor started last.
        /// </summary>
        private static ILogger s_log;
        /// <summary>
        /// Set only when host startup completes; HasChanges reads null as no changes.
        /// </summary>
        private IDevEnvModeProvider _modeProvider;
        private string _logFolderPath;

        public Editor()
        {
            // Hooked before InitializeComponent so failures during component setup also reach the
            // logger.
            AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
            Dispatcher.UnhandledException += OnDispatcherUnhandledException;
            this.InitializeComponent();
        }

        /// <summary>
        /// Called by the host when the document is being opened 
        /// </summary>
        protected override void OnStarted()
        {
            base.OnStarted();
            Shell.AppHost = AppHost;
            Title = SelectedTargets[0].DisplayName;
            ToolTip = SelectedTargets[0].DisplayName;

            // Load Theme
            BootStrapper.LoadThemeResources();
            // Registers the multicam system assemblies plus this assembly, so types in this
            // project are found alongside them.
            BootStrapper.Initialize(Cognex.Designer.InSight.Multicam.IDE.Exports.SystemInformation.SystemAssemblies.Concat(new[] { this.GetType().Assembly }).ToArray());

            _logFolderPath = Path.Combine(AppHost.GetService<IApplicationUserFolders>().GetPublicUserDataFolder(), "Cognex\\Logs");
            // The log name includes the device display name, which keeps each device's log
            // distinct.
            BootStrapper.SetupLogging(_logFolderPath, "Insight_" + SelectedTargets[0].DisplayName);
            s_log = LogManager.GetLogger<Editor>();
            SetupCrashDumper();
            DialogHelper.MainWindowHandle = WindowUtils.MainWindowHandle;

            try
            {
                // The cast assumes the registered IHostApplication is the shell host; any other
                // type throws and lands in the catch below.
                var host = (ShellHostApplication)Locator.Current.GetInstance<IHostApplication>();
                host.SetContentControl(ContentHost);
                host.Start();
                Locator.Current.GetInstance<IProjectSource>().ProjectChanged += OnProjectChanged;
                // Invoked once by hand so the title reflects the current project before any
                // ProjectChanged event fires.
                OnProjectChanged(this, EventArgs.Empty);
                if (host.StartupCompleted)
                {
                    _modeProvider = Locator.Current.GetInstance<IDevEnvModeProvider>();
                }
            }
            catch (Exception e)
            {
                // Startup failures replace the designer content with an error view carrying the
                // exception, instead of propagating to the host.
                ContentHost.Content = new StartupErrorView() { DataContext = new StartupErrorViewModel() { ConnectionErrorDetails = e } };
            }
            
            this.IsRequestingAttention = true;
        }

        protected override void OnSaveChanges()
        {
            // Off the UI thread the method re-enters itself through a blocking Invoke, so the save
            // always runs on the dispatcher thread.
            if (Dispatcher.CheckAccess())
            {
                var action = Locator.Current.GetInstance<ISaveProjectAction>();
                // The save runs only when the action allows it; otherwise the request is ignored.
                if (action.Execute.CanExecute(null))
                    action.Execute.Execute(null);
            }
            else
            {
                Dispatcher.Invoke(() => OnSaveChanges());
            }
        }

        public override bool HasChanges
        {
            // Reports unsaved work only while the environment is in Edit mode; before startup
            // completes this is always false.
            get { return (_modeProvider != null) && (_modeProvider.Mode == DevEnvMode.Edit); }
        }

        protected override void OnStopped()
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() => OnStopped());
            }
            else
            {
                // Skips Shutdown when the host is already closing, so stopping during an ongoing
                // shutdown does not start a second one.
                if (!Locator.Current.GetInstance<IHostApplication>().IsShuttingDown)
                {
                    Locator.Current.GetInstance<IHostApplication>().Shutdown();
                }
                AppDomain.CurrentDomain.UnhandledException -= OnUnhandledException;
                Dispatcher.UnhandledException -= OnDispatcherUnhandledException;
            }
        }

        private void SetupCrashDumper()
        {
            StartupInfo startupDetails = Locator.Current.GetInstance<StartupInfo>();


            // Get IdentifyString from discovery info object here
            var cameraFromDiscovery = (CogNamerDevice)SelectedTargets[0].Attributes[DiscoveryAttributes.CogNamerDevice];
            // Records the discovered device's identify string under "Id" in the startup details.
            startupDetails.Add("Id", cameraFromDiscovery.AsIdentifyString());
        }

        private void OnProjectChanged(object sender, EventArgs e)
        {
            var projectPath = Locator.Current.GetInstance<IProjectSource>().ProjectPath;
            // A null path or an empty name both fall through to "Untitled", e.g. a new unsaved
            // project shows as Untitled with the device name.
            string projectName = projectPath != null ? UriExtensions.GetProjectName(projectPath) : null;

            if (String.IsNullOrEmpty(projectName))
            {
                projectName = "Untitled";
            }

            ToolTip = String.Format(TempStrings.EditorTitleFormat, projectName, SelectedTargets[0].DisplayName);
            Title = String.Format(TempStrings.EditorTitleFormat, projectName, SelectedTargets[0].DisplayName);
        }


        /// <summary>
        /// This is a last ditch effort to log UI thread exceptions, other wise the IDE will just crash 
        /// with no trace when it exits.  it is not garunteed to catch all exceptions but it will give us hints as to failures
        /// on exit of teh program.  
        /// </summary>
        private void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var exception = e.ExceptionObject as Exception;
            if (exception != null)
            {
                // Only exception objects are logged; non-Exception payloads are dropped silently.
                LogUtil.LogException(s_log, LogLevel.Debug, "Unhandled Exception!", exception);
            }
        }


        /// <summary>
        /// This is a first ditch effort to log UI thread exceptions, other wise the IDE will just crash 
        /// with no trace when it exits.  it is not garunteed to catch all exceptions but it will give us hints as to failures
        /// on exit of teh program.  
        /// </summary>
        private void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Handled is not set, so after logging the exception keeps its normal dispatcher
            // behaviour.
            LogUtil.LogException(s_log, LogLevel.Debug, "Unhandled Exception!", e.Exception);

            // The file name has no placeholder, so every dispatcher exception appends to the same
            // file in the log folder.
            var path = Path.Combine(_logFolderPath, string.Format("DispatcherUnhandledExceptions.txt", DateTime.Now));
            // Arguments index as 0 newline, 1 message, 2 newline, 3 full exception text, giving
            // the message, the full text, then a blank line.
            string message = string.Format("{1}: {2}{0}{3}{0}{0}", Environment.NewLine, e.Exception.Message, Environment.NewLine, e.Exception.ToString(), Environment.NewLine);
            System.IO.File.AppendAllText(path, message);
        }
    }

}
