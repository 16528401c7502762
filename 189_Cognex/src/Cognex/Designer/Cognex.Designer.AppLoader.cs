/*
 * Starts the WPF desktop application from a static entry point. It sets up logging and the hooks
 * for unhandled exceptions and assembly resolution, declines to start a second instance, and can
 * edit the plugin configuration and exit instead. Otherwise it extracts a project source and
 * builds a DesignerEnvironment around it. While the environment initializes, a splash window runs
 * on its own STA thread with its own dispatcher, and Main blocks on a ManualResetEvent until that
 * window is visible. The splash is closed once loading completes or aborts. Startup errors
 * collected in SystemLog are then logged and shown before the environment runs and the WPF message
 * loop starts.
 */
namespace Cognex.Designer
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Management;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.Versioning;
    using System.Threading;
    using System.Windows;
    using System.Windows.Threading;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Internal.ExternalAssemblyReferences;
    using Cognex.Designer.Core.Internal.Process;
    using Cognex.Designer.Core.Internal.Serialization;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Implementation;
    using Cognex.Designer.Plugin;
    using Cognex.Designer.Project;
    using Cognex.Designer.Serialization.Json;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.UI.Utils.Controls.Internal;
    using Cognex.Designer.Utils;
    using Cognex.Designer.Utils.IO;
    using Cognex.Designer.Windows;
    using Microsoft.VisualBasic.Devices;
    using WPF = System.Windows;

    /// <summary>
    /// Application Loader.
    /// </summary>
    public class AppLoader : System.Windows.Application, ISplashScreenProvider
    {
        /// <summary>
        /// Name of the performance measurement used while loading of the application.
        /// Used during internal debugging.
        /// </summary>
        public const string StartupProfiler = "Startup";

        #region Private fields

        /// <summary>
        /// Logger for this class.
        /// </summary>
        private static NLog.Logger logger;

        /// <summary>
        /// DesignerEnvironment.
        /// </summary>
        private static DesignerEnvironment designerEnv;

        /// <summary>
        /// Splash screen for the startuo.
        /// </summary>
        private static Splash splashStartup;

        /// <summary>
        /// ManualResetEvent.
        /// </summary>
        private static ManualResetEvent resetEvent;

        #endregion // Private fields

        #region Methods

        // _____ Public ____________________________________________________________________________

        /// <summary>
        /// Entry point of the application.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [STAThread]
        public static void Main()
        {
            // Logging is initialised before the static logger is fetched, because every later step
            // writes through that logger, including both event handlers registered next.
            LogUtil.InitialiseLogging();
            logger = SystemLog.GetCurrentClassLogger();

            // Both handlers are attached before anything that loads plugin or project assemblies,
            // so crashes and resolution failures during the rest of startup reach them.
            AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
            AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;

            // Adds a target and rule on top of whatever configuration the initialisation above
            // produced; see SetupLogging.
            SetupLogging();

            logger.Info(Cognex.Designer.Properties.Resources.StartupVersion, new object[] { Cognex.Designer.Properties.Resources.StartupProductName, AppUtil.ProductVersion, Environment.Is64BitProcess ? Cognex.Designer.Properties.Resources.Process64Bit : Cognex.Designer.Properties.Resources.Process32Bit, PluginManager.ApiVersionString });
            logger.Info(Cognex.Designer.Properties.Resources.StartupOperatingSystem, Environment.OSVersion, Environment.Is64BitOperatingSystem ? Cognex.Designer.Properties.Resources.OperatingSystem64Bit : Cognex.Designer.Properties.Resources.OperatingSystem32Bit);

            ComputerInfo info = new ComputerInfo();
            // TotalPhysicalMemory is in bytes, and dividing twice by 1024 logs megabytes. For
            // example, 17179869184 bytes is logged as 16384.
            logger.Debug(Cognex.Designer.Properties.Resources.StartupCLR, Environment.ProcessorCount, info.TotalPhysicalMemory / 1024 / 1024);

            // This runs before any window is created, including the already-running dialog and the
            // splash, so every element starts with the current culture's language.
            OverrideConfigureLanguage();

            ObjectSerialization.DefaultSerializer = new DefaultJsonSerializer();

            // Since plugin extension of the plugin manager is used in the designer common and the designer project itself
            // the plugin assembly has to be loaded initially.
            SystemTypeResolver.Add(typeof(PluginConfig).Assembly);

            // Returning here ends Main without starting the WPF app; the check has already shown
            // its dialog.
            if (IsApplicationAlreadyRunning())
            {
                return;
            }

            // In plugin-edit mode the plugins are edited and the process exits with code 0 without
            // creating the application. The ProcessExit handler starts a process named by a
            // resource string while this one exits.
            if (CommandLineArgs.EditPluginConfig)
            {
                ProjectSourceHelper.EditProjectPlugins();
                AppDomain.CurrentDomain.ProcessExit += (sender, e) => Process.Start(Cognex.Designer.Properties.Resources.CloseAppName);
                Environment.Exit(0);
                return;
            }

            AppLoader app = new AppLoader();
            // With explicit shutdown, closing windows shown before or during the run, such as
            // dialogs, does not end app.Run. Only an explicit Shutdown call does.
            app.ShutdownMode = WPF.ShutdownMode.OnExplicitShutdown;

            HostEnvironment.RunTimeMode = CommandLineArgs.IsRuntimeMode;

            string projectFilePath;
            IProjectSource source;

            // If no project can be extracted, Main returns before the environment or the splash
            // exist, so nothing needs to be closed.
            if (!ProjectSourceHelper.TryExtractProject(out source, out projectFilePath))
            {
                return;
            }

            try
            {
                designerEnv = new DesignerEnvironment(source, projectFilePath);
                logger.Debug(Cognex.Designer.Properties.Resources.StartupDesignerEnvironment, projectFilePath);

                // RunSplashScreen blocks until the splash window has been shown, so the optional
                // delay and the initialization below always happen with the splash on screen.
                RunSplashScreen();
                StartupDelay();

                logger.Debug(Cognex.Designer.Properties.Resources.StartupInitializing);

                Profiler.Start(StartupProfiler);

                // Init receives true only when not in runtime mode. Its result decides, together
                // with the error dialog, whether the app runs at all.
                bool success = designerEnv.Init(!HostEnvironment.RunTimeMode);

                Host.NotifyLoadingComplete();

                // The splash is closed after loading is reported complete and before any
                // startup-error dialog, so it cannot sit over that dialog.
                CloseSplash();
                Profiler.Stop(StartupProfiler);

                // Errors gathered in SystemLog during Init are written to the normal log here,
                // after the profiler has stopped, so their logging is not counted in the startup
                // time.
                foreach (SystemLogErrorItem item in SystemLog.StartupErrors)
                {
                    logger.ErrorException(item.Message, item.Exception);
                }

                logger.Info(Cognex.Designer.Properties.Resources.StartupInitialized, Profiler.GetTotalTime(StartupProfiler));

                // Because of short-circuiting, the error list dialog appears only when Init
                // succeeded. On failure the host is shut down and success stays false, so neither
                // Run call happens.
                if (!success || !OkToContinue())
                {
                    Host.Shutdown(true);
                    success = false;
                }

                if (success)
                {
                    // The environment is started before app.Run, which blocks on the WPF
                    // dispatcher loop until an explicit shutdown.
                    designerEnv.Run(!HostEnvironment.RunTimeMode);

                    app.Run();
                }
            }
            catch (AbortStartupException ex)
            {
                // An abort during Init can leave the splash open, so it is closed before the
                // message box. CloseSplash does nothing if it has already been closed.
                CloseSplash();
                MessageBoxHelper.ShowError(Cognex.Designer.Properties.Resources.ErrorCannotStartDesigner + Environment.NewLine + ex.Message, Cognex.Designer.Properties.Resources.Error);
            }

            // This is reached after a normal shutdown, a failed Init or an abort, but not after
            // the early returns above.
            logger.Trace(Cognex.Designer.Properties.Resources.ShuttingDown);
        }

        /// <summary>
        /// Resolves an assembly that the CLR failed to find.
        /// Looks in the dependency paths of the assembly, the assemblies already loaded
        /// and the folder of the requesting assembly.
        /// </summary>
        /// <param name="sender">Source that the event originated from. Not used.</param>
        /// <param name="e">Resolver event arguments with the assembly name to resolve.</param>
        /// <returns>Resolved assembly or null if not found.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs e)
        {
            logger.Debug(Cognex.Designer.Properties.Resources.ResolvingAssembly, e.Name);

            // The requested name may be a file path rather than a display name; in that case the
            // file is loaded directly. This step runs outside the try block below.
            if (File.Exists(e.Name))
            {
                return Assembly.LoadFrom(e.Name);
            }

            try
            {
                string assemblyName = e.Name.Split(new char[] { ',' })[0];
                string[] dependencyPaths = DependencyManager.GetDependencyPaths(assemblyName);

                // When DependencyManager knows paths for the name, those paths are the only places
                // searched. If none of them holds the file, null is returned without trying loaded
                // assemblies or the requester's folder.
                if (dependencyPaths != null)
                {
                    foreach (string dependencyPath in dependencyPaths)
                    {
                        string assemblyPath = Path.Combine(dependencyPath, assemblyName + Cognex.Designer.Properties.Resources.AssemblyFileExtension);

                        if (File.Exists(assemblyPath))
                        {
                            return Assembly.LoadFrom(assemblyPath);
                        }
                    }

                    return null;
                }

                // The requested string is matched against either the full display name or the
                // simple name. A simple-name match only succeeds when the request carried no
                // version details.
                Assembly loadedAssembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.FullName == e.Name || a.GetName().Name == e.Name);

                if (loadedAssembly != null)
                {
                    return loadedAssembly;
                }

                // This step is skipped when the runtime supplies no requesting assembly.
                if (e.RequestingAssembly != null)
                {
                    DirectoryInfo directory = Directory.GetParent(e.RequestingAssembly.Location);
                    IEnumerable<FileInfo> files = directory.GetFiles(Cognex.Designer.Properties.Resources.AssemblySearchPattern).Union(directory.GetFiles(Cognex.Designer.Properties.Resources.AssemblyAlternateSearchPattern));
                    // Each file name, minus its last extension, is compared exactly and
                    // case-sensitively with the simple name. For example, "Foo.dll" gives "Foo".
                    FileInfo file = files.FirstOrDefault(f => f.Name.Substring(0, f.Name.LastIndexOf('.')).Equals(assemblyName));

                    if (file != null)
                    {
                        return Assembly.LoadFrom(file.FullName);
                    }
                }

                logger.Debug(Cognex.Designer.Properties.Resources.AssemblyNotResolved, e.Name);

                return null;
            }
            catch (Exception ex)
            {
                // Any exception from the lookups or loads inside the try block is logged and
                // turned into a null result, so the handler does not throw for those steps.
                logger.Error<Exception>(string.Format(Cognex.Designer.Properties.Resources.AssemblyResolveError, e.Name), ex);
            }

            return null;
        }

        /// <summary>
        /// Setup the logging.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetupLogging()
        {
            var loggingConfiguration = NLog.LogManager.Configuration;
            // The target is added only once. If the configuration already has a target with this
            // name, no rule is added and only the reconfiguration below runs.
            var myTarget = loggingConfiguration.FindTargetByName("designer");

            if (myTarget == null)
            {
                LogTarget lt = new LogTarget();

                loggingConfiguration.AddTarget("designer", lt);

                // A level given on the command line becomes the minimum level for all loggers
                // ("*") on this target; otherwise Info is used.
                if (CommandLineArgs.LogLevelDevEnv != null)
                {
                    loggingConfiguration.LoggingRules.Add(new NLog.Config.LoggingRule("*", CommandLineArgs.LogLevelDevEnv, lt));
                }
                else
                {
                    loggingConfiguration.LoggingRules.Add(new NLog.Config.LoggingRule("*", NLog.LogLevel.Info, lt));
                }
            }

            // Without this call, loggers created earlier, including the static one fetched in
            // Main, would keep the old configuration.
            NLog.LogManager.ReconfigExistingLoggers();
        }

        /// <summary>
        /// Handles unhandled exceptions. Shows them in a window.
        /// </summary>
        /// <param name="sender">Source that the event originated from. Not used.</param>
        /// <param name="e">Event argument with the exception to handle.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            string message = string.Empty;

            // The branches go from specific to general. ManagementException and
            // ReflectionTypeLoadException are both Exceptions, so they must be tested before the
            // plain Exception branch.
            if (e.ExceptionObject == null)
            {
                MessageBoxHelper.ShowError(GeneratorForGTextRes.GeneralUnhandleExceptionMessage, GeneratorForGTextRes.GeneralUnhandleExceptionTitle);
                logger.Fatal(GeneratorForGTextRes.GeneralUnhandleExceptionMessage);
            }
            else if (e.ExceptionObject is ManagementException)
            {
                var exception = (ManagementException)e.ExceptionObject;

                message = string.Format(GeneratorForGTextRes.UnhandleCOMExceptionTemplate, exception.ErrorCode.ToString(), exception.ErrorInformation);

                LogUtil.RecursiveFatalExceptionLog(GeneratorForGTextRes.UnhandleCOMExceptionLogTemplate, exception, logger);

                UnhandledExceptionWindow window = new UnhandledExceptionWindow();
                window.Topmost = true;
                window.Message = message;
                window.Exception = exception;
                window.ShowDialog();
            }
            else if (e.ExceptionObject is ReflectionTypeLoadException)
            {
                var typeLoadException = (ReflectionTypeLoadException)e.ExceptionObject;

                // The Types array holds null entries for types that failed to load. These are
                // dropped, so the message lists only the assembly-qualified names of types that
                // did load.
                string types = string.Join(Environment.NewLine, typeLoadException.Types.Where(i => i != null).Select(i => i.AssemblyQualifiedName));

                message = string.Format(GeneratorForGTextRes.UnhandleTypeLoadErrorTemplate, types);

                LogUtil.RecursiveFatalExceptionLog(GeneratorForGTextRes.UnhandleTypeLoadLogTemplate, typeLoadException, logger);

                var exceptions = typeLoadException.LoaderExceptions;

                // Each loader exception is logged on its own, because these carry the individual
                // load failures behind the aggregate exception.
                for (var i = 0; i < exceptions.Length; i++)
                {
                    var ex = exceptions[i];

                    LogUtil.RecursiveFatalExceptionLog(GeneratorForGTextRes.UnhandleReflectionTypeLoadTemplate, ex, logger);
                }

                var extendedLargeExceptionWindow = new UnhandledExceptionWindow();
                extendedLargeExceptionWindow.Topmost = true;
                extendedLargeExceptionWindow.Message = message;
                extendedLargeExceptionWindow.Exception = typeLoadException;
                extendedLargeExceptionWindow.ShowDialog();
            }
            else if (e.ExceptionObject is Exception)
            {
                var exception = (Exception)e.ExceptionObject;

                message = exception.Message;

                LogUtil.RecursiveFatalExceptionLog(GeneratorForGTextRes.UnhandleExceptionTemplate, exception, logger);

                UnhandledExceptionWindow window = new UnhandledExceptionWindow();
                window.Topmost = true;
                window.Message = message;
                window.Exception = exception;
                window.ShowDialog();
            }
            else
            {
                // Thrown objects that are not Exceptions can reach this handler, so their ToString
                // text is used as the message.
                message = e.ExceptionObject.ToString();
                MessageBoxHelper.ShowError(message, GeneratorForGTextRes.GeneralUnhandleExceptionTitle);
                logger.Fatal(message);
            }

            // Every branch ends here, so the process exits with code -1 once the dialog or message
            // box is closed.
            Environment.Exit(-1);
        }

        /// <summary>
        /// Override the configured language to that of the current/system culture. We do this
        /// here in code since localizing XAML is a non-trivial (and unsupported) task.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OverrideConfigureLanguage()
        {
            // The IETF tag, such as "de-DE", becomes the default language for every
            // FrameworkElement, so bindings format numbers and dates for the system culture.
            FrameworkElement.LanguageProperty.OverrideMetadata(
                typeof(FrameworkElement),
                new FrameworkPropertyMetadata(
                    System.Windows.Markup.XmlLanguage.GetLanguage(
                        System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag)));
        }

        /// <summary>
        /// Shows the errors that occurred during startup, if any. Always returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool OkToContinue()
        {
            if (SystemLog.StartupErrors.Count > 0)
            {
                ErrorListWindow errorListDialog = new ErrorListWindow();
                errorListDialog.Title = Cognex.Designer.Properties.Resources.ErrorStartupTitle;
                errorListDialog.ErrorMessage = Cognex.Designer.Properties.Resources.ErrorStartupMessage;
                // Each startup error becomes an ErrorItem that keeps its message, exception and
                // group name. The projection is lazy and is evaluated when the dialog enumerates
                // it.
                errorListDialog.Collection = SystemLog.StartupErrors.Select(i => new ErrorItem(i.Message, i.Exception, i.GroupName));
                // Only an OK button is offered, so the user cannot choose to stop startup from
                // this dialog.
                errorListDialog.ButtonsToUse = ErrorDialogButtons.Ok;
                errorListDialog.ShowDialog();
                return true;
            }

            return true;
        }

        /// <summary>
        /// Run a splash screen on its own thread. Will close the splash screen when the framework gets to a good point to allow that to happen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RunSplashScreen()
        {
            // The event starts unsignalled and is shared with LoadSplashScreen through the static
            // field.
            resetEvent = new ManualResetEvent(false);

            // Start the separate Thread
            Thread loaderThread = new Thread(LoadSplashScreen);
            // WPF windows need an STA thread.
            loaderThread.SetApartmentState(ApartmentState.STA);
            // As a background thread, the splash thread does not keep the process alive if its
            // dispatcher is still running at exit.
            loaderThread.IsBackground = true;
            loaderThread.Name = "SplashScreenThread";
            loaderThread.Start();

            // Main waits here until LoadSplashScreen signals that the window has been shown.
            resetEvent.WaitOne();
        }

        /// <summary>
        /// Delay startup for the specified number of seconds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void StartupDelay()
        {
            if (CommandLineArgs.StartupDelay != null)
            {
                try
                {
                    int delay = CommandLineArgs.StartupDelay.Value;
                    // Counts down one second at a time and logs the seconds remaining. For
                    // example, a value of 3 logs 3, 2 and 1 and sleeps about three seconds; zero
                    // or a negative value skips the wait.
                    while (delay >= 1)
                    {
                        logger.Info(Cognex.Designer.Properties.Resources.StartupDelayElapsed, delay);
                        Thread.Sleep(1000);
                        --delay;
                    }
                }
                catch (FormatException e)
                {
                    logger.TraceException(Cognex.Designer.Properties.Resources.StartupDelayError, e);
                }
            }
        }

        /// <summary>
        /// Determines if the application is already running.
        /// </summary>
        /// <returns>A value indicating whether the application is already running.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsApplicationAlreadyRunning()
        {
            // Are there any other processes with the same name?
            if (!CommandLineArgs.IsMultiRunEnabled && Process.GetProcessesByName("Cognex.Designer").Length > 1)
            {
                // The count must exceed 1 because the current process is included in the list. The
                // multi-run flag bypasses the check entirely.
                AlreadyRunningWindow window = new AlreadyRunningWindow();
                window.ShowDialog();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Load and run the splash screen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void LoadSplashScreen()
        {
            // The instance is obtained and shown on the splash thread, so the window belongs to
            // this thread's dispatcher.
            splashStartup = Splash.Instance;

            splashStartup.Show();

            // The event is set only after Show, so Main resumes only once the splash is visible.
            resetEvent.Set();

            // launch the spash screen dispatcher
            Dispatcher.Run();
        }

        /// <summary>
        /// Close the splash screen, we have reached the point where loading of the framework is occurring.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CloseSplash()
        {
            if (splashStartup != null)
            {
                // Resetting the field makes repeated calls harmless, as in the abort path after a
                // normal close.
                splashStartup.Shutdown();
                splashStartup = null;
            }
        }
        #endregion // Methods

        #region Properties

        /// <summary>
        /// Gets the splash screen to show while loading.
        /// </summary>
        public WPF.Window SplashScreen
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns null before the splash thread has assigned the field and after
                // CloseSplash has run.
                return splashStartup;
            }
        }
        #endregion Properties
    }
}
