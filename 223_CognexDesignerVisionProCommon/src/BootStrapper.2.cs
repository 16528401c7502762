/*
 * Starts up a designer application around static state shared by its methods.
 * InitializePluginAssemblyResolve hooks AssemblyResolveHandler, which tries the installation and
 * requesting folders, then registered dependency folders, then already loaded assemblies.
 * Initialize sets up logging, builds the service locator over the given assemblies, registers them
 * with the type resolver and may send telemetry. SetStartMode starts the performance manager on a
 * background task that waits until the resolve handler is hooked. Start must come after both: it
 * blocks on that task and on the background system-information task, and runs every
 * IInitialization. Uninitialize disposes the locator and unhooks the handler.
 */
namespace Cognex.Designer.VisionPro.Common
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Management;
    using System.Reflection;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Media;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Internal.Process;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Implementation;
    using Cognex.Designer.Implementation.Threading;
    using Cognex.Designer.Scripting.CSharp.Internal;
    using Cognex.Designer.VisionPro.Common.Properties;
    using Cognex.Diagnostics.Logging;
    using Cognex.Diagnostics.Logging.NLog;
    using Cognex.ServiceLocator;
    using NLog.Config;
    using NLog.Layouts;
    using NLog.Targets;
    using NLog.Targets.Wrappers;
    using LogLevel = NLog.LogLevel;
    using ProcessorLockedThreadHelper = Cognex.Designer.Implementation.Threading.ProcessorLockedThreadHelper; // the copy with PhysicalCoreCount

    /// <summary>Class containing logic to initialize the Cognex.Designer.XX.Common and plugin assemblies.</summary>
    public abstract class BootStrapper
    {
        /// <summary>Signalled once the assembly resolve handler has been registered.</summary>
        private static readonly AutoResetEvent assemblyResolveInitialized =
            new AutoResetEvent(false);

        /// <summary>
        /// Null until Initialize runs; obtained again once logging is configured so it uses the new
        /// rules. AssemblyResolveHandler and InitializeLogging check it for null, but the resolve
        /// helpers call it directly.
        /// </summary>
        private static ILogger logger;

        /// <summary>Operating system and hardware description lines gathered in the background.</summary>
        private static Task<string[]> systemInformationLines;

        /// <summary>Result of starting the performance manager for the start mode.</summary>
        private static Task<string> runtimeMode;

        /// <summary>Local copy of the locator initialized by Initialize.  This is used by Uninitialize
        /// to dispose the locator.</summary>
        private static RuntimeServiceLocator serviceLocator;

        /// <summary>
        /// Set in Initialize and read again inside the background task of TrackHardwareInformation.
        /// </summary>
        private static ITelemetryService telemetryService;

        /// <summary>Internally tracked records of which files exist in the Designer installation folder.</summary>
        private static FileInfo[] designerFolderFiles;

        // static constructor for catching dependency files in start-up
        static BootStrapper()
            => DesignerFolderFiles = new DirectoryInfo(Path.GetDirectoryName(typeof(BootStrapper).Assembly.Location))
                .GetFiles("*.exe").Union(
                new DirectoryInfo(Path.GetDirectoryName(typeof(BootStrapper).Assembly.Location)).GetFiles(
                    "*.dll")).ToArray();

        /// <summary>
        /// DesignerFolderFiles itself is a collection of all .exe and .dll file information from
        /// the Designer installation folder.
        /// </summary>
        public static FileInfo[] DesignerFolderFiles
        {
            // Holds the .exe and .dll files found by the static constructor in the folder that
            // contains BootStrapper's own assembly. InternalOnAssemblyResolve searches it on every
            // resolve request.
            get => designerFolderFiles;

            // Replacing the array changes which installation files later resolve requests can
            // match; a null value makes the Union in InternalOnAssemblyResolve throw, which
            // AssemblyResolveHandler catches and logs.
            set => designerFolderFiles = value;
        }

        /// <summary>
        /// True from InitializePluginAssemblyResolve until Uninitialize; it keeps the handler from
        /// being added twice and lets the SetStartMode task skip waiting.
        /// </summary>
        public static bool IsAssemblyResolveInitialized { get; private set; }

        /// <summary>
        /// Set only when Initialize reaches its end without an exception; cleared by Uninitialize.
        /// </summary>
        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// Once true, InitializeLogging no longer reloads the config file. Uninitialize does not
        /// reset it.
        /// </summary>
        public static bool IsLoggingInitialized { get; private set; }

        /// <summary>
        /// Set only at the end of Start; nothing shown here resets it.
        /// </summary>
        public static bool IsStartUpComplete { get; private set; }

        /// <summary>
        /// Start and LogStartupInformation read StartMode.Value, so a null value there throws
        /// InvalidOperationException.
        /// </summary>
        public static RuntimeMode? StartMode { get; set; }

        /// <summary>
        /// Tries three strategies in order and returns the first assembly found. Names containing
        /// "Cognex.VisionPro.Controls" or "XmlSerializers" return null without a warning. Any
        /// exception is logged and null is returned, so the runtime reports an ordinary load
        /// failure.
        /// </summary>
        public static Assembly AssemblyResolveHandler(object sender, ResolveEventArgs e)
        {
            Assembly result = null;

            try
            {
                var name = e.Name;

                if (InternalOnAssemblyResolve(name, e.RequestingAssembly?.Location, out var assembly))
                {
                    result = assembly;
                    return result;
                }

                // Second, searches the folders DependencyManager lists for the simple name.
                if (SearchForAssemblyInPluginsFolder(e.Name, out assembly))
                {
                    result = assembly;
                    return result;
                }

                // Last, accepts an assembly already loaded in the domain, even one with a
                // different version.
                if (TryResolveFromLoadedAssemblies(
                        e.Name,
                        AppDomain.CurrentDomain,
                        out assembly,
                        e.RequestingAssembly?.Location))
                {
                    result = assembly;
                    return result;
                }

                // This is a substring test, so any requested name that contains this text fails
                // quietly.
                if (e.Name.Contains("Cognex.VisionPro.Controls"))
                {
                    return result;
                }

                if (e.Name.Contains("XmlSerializers"))
                {
                    // Do not log message, it is an expected missing resource.
                    return result;
                }

                // Only requests that none of the strategies resolved and that match neither
                // exclusion reach this warning.
                if (logger != null)
                {
                    logger.Warn("Unable to resolve assembly: {0}", e.Name);
                }
            }
            catch (Exception exception)
            {
                logger?.ErrorException($"Unable to resolve assembly {e.Name}", exception);
            }

            return null;
        }

        /// <summary>
        /// Initialize service locator and internal assembly resolution.
        /// </summary>
        /// <param name="executingAssembly">The executing assembly to initialize with.</param>
        /// <param name="systemAssemblies">The system assemblies to initialize with.</param>
        /// <param name="pluginAssemblies">The plugins assemblies to initialize with.</param>
        /// <param name="pluginScriptReferences">The plugin script references to initialize with.</param>
        public static void Initialize(
            Assembly executingAssembly,
            Assembly[] systemAssemblies,
            Assembly[] pluginAssemblies,
            Dictionary<string, string> pluginScriptReferences)
        {
            // This is the Cognex logging LogManager, not NLog's. It gets a factory only on the
            // first call.
            if (!LogManager.IsInitialized)
            {
                LogManager.Initialize(new LogFactory());
            }

            // Taken before InitializeLogging so that the early messages below have a logger;
            // InitializeLogging takes it again afterwards.
            logger = LogManager.GetLogger(typeof(BootStrapper));

            // Runs in parallel with the rest of start-up; LogStartupInformation later blocks on
            // its Result.
            systemInformationLines = Task.Run(() => GetSystemInformationLines());

            // Hooks the resolver before the locator is built, so that any assembly load triggered
            // while building it goes through AssemblyResolveHandler. It also releases a waiting
            // SetStartMode task.
            InitializePluginAssemblyResolve(pluginScriptReferences);

            // Order matters for type registration below: system assemblies first, then the
            // executing assembly, then plugins.
            // The parts are one library here, so the system assemblies' references name the same assembly: it is
            // searched once.
            var allAssemblies = systemAssemblies.Concat(new[] { executingAssembly }).Concat(pluginAssemblies)
                .Distinct().ToArray();

            logger.Info(Resources.LoadingCognexDesigner);
            // The locator receives the assemblies in that order. Distinct keeps the first
            // occurrence, so an assembly passed both as a system assembly and as a plugin keeps
            // its system position.
            serviceLocator = new RuntimeServiceLocator(allAssemblies);
            Locator.Init(serviceLocator);

            logger.Trace("BootStrapper/Initialize:Locator.GetInstance<SystemInformationBase>");
            // Times only the first resolution of SystemInformationBase. For example, readings of
            // 1200 and 1450 give an overhead of 250, which is sent as telemetry below.
            var startTime = SystemClock.GetSystemMilliseconds();
            var systemInformation = Locator.Current.GetInstance<SystemInformationBase>();
            var overhead = SystemClock.GetSystemMilliseconds() - startTime;

            logger.Trace("BootStrapper/Initialize:Locator.GetInstance<SystemInformationBase> complete");

            systemInformation.ExecutingAssembly = executingAssembly;
            systemInformation.PluginAssemblies = pluginAssemblies;

            // A console is optional, hence GetInstanceOrDefault; the folder and start-up services
            // must be registered, or GetInstance fails.
            InitializeLogging(
                Locator.Current.GetInstance<IApplicationFolders>(),
                Locator.Current.GetInstanceOrDefault<IConsole>(),
                Locator.Current.GetInstance<IStartupInfo>());

            // Register all assemblies with the system type resolver
            foreach (var assembly in allAssemblies) SystemTypeResolver.Add(assembly);

            // Runs after all assemblies are added, so the byte[] aliases are added on top of
            // whatever the assemblies registered.
            RegisterByteArrayTypes();

            telemetryService = TelemetryServiceManager.GetInstance();
            // Telemetry is skipped entirely when disabled. TrackHardwareInformation returns
            // immediately because its work runs on a background task.
            if (telemetryService.Enabled)
            {
                TrackHardwareInformation();
                telemetryService.Track("ApplicationStartup",
                    new Dictionary<string, string> { { "TrackStartupInformationInitializeOverhead", overhead.ToString() } },
                    null);
            }

            // An exception anywhere above propagates to the caller and leaves IsInitialized false.
            IsInitialized = true;
        }

        /// <summary>
        /// Loads the logging configuration, falling back to a default CSV file log, and attaches the console target.
        /// </summary>
        /// <param name="applicationFolders">
        /// The application Folders.
        /// </param>
        /// <param name="console">
        /// The console.
        /// </param>
        /// <param name="startupInfo">
        /// The start Up Info.
        /// </param>
        public static void InitializeLogging(
            IApplicationFolders applicationFolders,
            IConsole console,
            IStartupInfo startupInfo)
        {
            // These names link code and configuration: the layouts below refer to the variables
            // through ${var:...}, and targets are found by name later on.
            const string applicationPath = "Application.Path";
            const string logFileName = "Application.LogFileName";
            const string outputLog = "OutputLog";
            const string target = "Target";
            const string allLoggers = "*";
            const string consoleLogLevelKey = "CDConsole-loglevel";

            // Expects the config file beside this assembly, since GetExecutingAssembly returns the
            // assembly that contains BootStrapper.
            var configFilePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "NlogCognexDesigner.config");
            try
            {
                // Only the first successful call reads the file; later calls keep the current
                // configuration and only reapply the variables and the console target.
                if (!IsLoggingInitialized)
                {
                    NLog.LogManager.Configuration = new XmlLoggingConfiguration(configFilePath);
                }
            }
            catch (Exception exception)
            {
                // Reached when the file is missing or invalid and the XmlLoggingConfiguration
                // constructor throws; a default CSV configuration is built instead.
                logger?.ErrorException($"Unable to read config file, using default settings - {configFilePath}", exception);
                var defaultConfiguration = new LoggingConfiguration();

                // Empty placeholders; both are filled in the second try block below.
                defaultConfiguration.Variables.Add(applicationPath, new SimpleLayout());
                defaultConfiguration.Variables.Add(logFileName, new SimpleLayout());

                var csvLayout = new CsvLayout { Delimiter = CsvColumnDelimiterMode.Comma, WithHeader = true };
                csvLayout.Columns.Add(new CsvColumn("Date", "${longdate}"));
                csvLayout.Columns.Add(new CsvColumn("Level", "${level}"));
                csvLayout.Columns.Add(new CsvColumn("LoggerName", "${logger}"));
                csvLayout.Columns.Add(new CsvColumn("Message", "${message}"));
                csvLayout.Columns.Add(new CsvColumn("NativeThreadId", "${native-thread-id}"));
                csvLayout.Columns.Add(new CsvColumn("Exception", "${exception:format=ToString}"));
                // With the variables set below, this writes to <public user data
                // folder>/Logs/error.csv. Archives use a four-digit number once the file exceeds
                // 70401344 bytes (about 67 MiB), and at most 10 archives are kept.
                var fileTarget = new FileTarget
                {
                    FileName = "${var:" + applicationPath + "}/${var:" + logFileName + "}.csv",
                    ArchiveFileName = "${var:" + applicationPath + "}/${var:" + logFileName + "}.{####}.csv",
                    ArchiveAboveSize = 70401344L,
                    ArchiveNumbering = ArchiveNumberingMode.Rolling,
                    MaxArchiveFiles = 10,
                    Encoding = System.Text.Encoding.UTF8,
                    Layout = csvLayout,
                    Name = "OutputLogFile"
                };
                // Queues up to 4095 entries and discards entries on overflow instead of blocking
                // the code that logs.
                var asyncWrapper = new AsyncTargetWrapper(fileTarget, 4095, AsyncTargetWrapperOverflowAction.Discard)
                {
                    Name = outputLog
                };
                // Both targets are registered, but the rule points at the wrapper, so every write
                // goes through the queue.
                defaultConfiguration.AddTarget(fileTarget);
                defaultConfiguration.AddTarget(outputLog, asyncWrapper);
                // Writes Info through Fatal from every logger; Debug and Trace are not written
                // unless the startup key below enables them.
                defaultConfiguration.AddRule(LogLevel.Info, LogLevel.Fatal, asyncWrapper, allLoggers);
                NLog.LogManager.Configuration = defaultConfiguration;
                NLog.LogManager.Configuration.Reload();
            }

            try
            {
                // Works on whichever configuration is active: the one read from the file or the
                // default one.
                var configuration = NLog.LogManager.Configuration;
                // The folder becomes <public user data folder>/Logs and the file name "error".
                configuration.Variables[applicationPath] = Path.Combine(applicationFolders.GetPublicUserDataFolder(), "Logs");
                configuration.Variables[logFileName] = "error";

                NLog.Targets.Target logTarget = null;
                // The console target is only wired up when an IConsole was supplied.
                if (console != null)
                {
                    // Reuses a target named "Target" if the configuration already has one;
                    // otherwise it wraps the console in an NLogTarget.
                    logTarget = configuration.FindTargetByName(target);
                    if (logTarget == null)
                    {
                        logTarget = new NLogTarget(console);
                        configuration.AddTarget(target, logTarget);
                    }

                    // If no rule writes to that target, a rule for Info and above is added;
                    // otherwise Info through Fatal are enabled on the existing rule.
                    var loggingRule = configuration.LoggingRules.FirstOrDefault(r => r.Targets.Any(t => t.Name == target));
                    if (loggingRule == null)
                    {
                        configuration.LoggingRules.Add(new LoggingRule(allLoggers, LogLevel.Info, logTarget));
                    }
                    else
                    {
                        loggingRule.EnableLoggingForLevels(LogLevel.Info, LogLevel.Fatal);
                    }
                }

                // Looked up before the configuration is reassigned so the startup log level can be
                // applied to it below.
                var outputLogRule = configuration.LoggingRules.FirstOrDefault(r => r.Targets.Any(t => t.Name == outputLog));
                NLog.LogManager.Configuration = configuration;
                // Reassigning the configuration and calling ReconfigExistingLoggers makes loggers
                // that already exist use the changed rules.
                NLog.LogManager.ReconfigExistingLoggers();

                IsLoggingInitialized = true;
                logger = LogManager.GetLogger(typeof(BootStrapper));

                // This key adjusts the OutputLog rule, not the console rule. For example, "Debug"
                // enables Debug through Fatal. An unknown level name or a non-string value throws,
                // and only a warning is logged.
                if (startupInfo.Exists(consoleLogLevelKey))
                {
                    try
                    {
                        var consoleLogLevel = LogLevel.FromString((string)startupInfo.Get(consoleLogLevelKey));
                        if (outputLogRule != null)
                        {
                            outputLogRule.EnableLoggingForLevels(consoleLogLevel, LogLevel.Fatal);
                        }

                        NLog.LogManager.ReconfigExistingLoggers();
                    }
                    catch (Exception exception)
                    {
                        logger.WarnException("Invalid console log level.", exception);
                    }
                }

                logger.Trace("Logging initialized.");
            }
            catch (Exception exception)
            {
                // If the failure came before IsLoggingInitialized was set, the next call tries to
                // read the config file again.
                logger?.ErrorException("Logging was not initialized successfully.", exception);
            }
        }

        /// <summary>Wire up the assembly resolve event with the specified sequence references.
        /// </summary>
        /// <param name="pluginScriptReferences">Script referenced assemblies in the sequence.</param>
        public static void InitializePluginAssemblyResolve(Dictionary<string, string> pluginScriptReferences)
        {
            // Makes the method idempotent until Uninitialize clears the flag.
            if (IsAssemblyResolveInitialized) return;

            // Runs before the handler is hooked and before the reference groups are registered.
            VisionProDependency.Register();

            foreach (var item in pluginScriptReferences)
            {
                // Registers each key/value pair from the dictionary as one reference group; an
                // empty dictionary registers none.
                ScriptReferenceResolver.RegisterReferenceGroup(item.Key, item.Value, true);
            }

            // From here on, every failed load in the domain reaches AssemblyResolveHandler.
            AppDomain.CurrentDomain.AssemblyResolve += AssemblyResolveHandler;

            IsAssemblyResolveInitialized = true;
            // The flag is set before the event, so a SetStartMode task started later skips the
            // wait. A task that is already waiting is released by this Set.
            assemblyResolveInitialized.Set();
        }

        /// <summary>
        /// Adds a background brush and the assembly's XAML resource dictionaries to the application resources.
        /// </summary>
        public static void LoadResources()
        {
            // Needs a running WPF Application. Resources.Add throws if the key already exists, so
            // calling this twice fails.
            Application.Current.Resources.Add("BackgroundLayerBrush", new SolidColorBrush(Color.FromArgb(255, 45, 45, 48)));

            // Add common resources
            Application.Current.Resources.MergedDictionaries.Add(
                new ResourceDictionary
                {
                    Source = new Uri(
                        "/Cognex.Designer.VisionPro.Common;component/Themes/Generic.xaml",
                        UriKind.Relative)
                });

            // Both dictionaries are loaded from this assembly's XAML resources through relative
            // component URIs.
            Application.Current.Resources.MergedDictionaries.Add(
                new ResourceDictionary
                {
                    Source = new Uri(
                        "/Cognex.Designer.VisionPro.Common;component/Themes/CameraEmulations.xaml",
                        UriKind.Relative)
                });
        }

        /// <summary>
        /// Set Designer Mode before calling Initialize.
        /// </summary>
        /// <param name="mode">
        /// Mode in which to start Designer.
        /// </param>
        public static void SetStartMode(RuntimeMode mode)
        {
            // The mode is stored at once; the performance manager starts on a thread-pool task,
            // and Start later waits for it.
            StartMode = mode;
            runtimeMode = Task.Run(() =>
            {
                // Blocks until InitializePluginAssemblyResolve has hooked the handler, so
                // assemblies loaded while the performance manager starts can be resolved.
                if (!IsAssemblyResolveInitialized)
                {
                    assemblyResolveInitialized.WaitOne();
                }

                // The returned string is an error message; Start treats null or empty as success.
                return PerformanceManager.Start(mode);
            });
        }

        /// <summary>
        /// Starts the designer after Initialize and SetStartMode (this copy's Start is not in the sources; it follows
        /// the other copy's over this copy's helpers, part 133's start page calls it): logs the start, fails with the
        /// start mode's message, initializes the start-up assemblies, enables the application services, puts the IDE's
        /// mode provider (design or run) and the runtime into the start mode and checks the vision library's licence.
        /// </summary>
        public static void Start()
        {
            // Blocks until the background system-information task finishes.
            LogStartupInformation();
            // Blocks until the performance manager has started. If SetStartMode was never called,
            // runtimeMode is null and this throws NullReferenceException.
            var error = runtimeMode.Result;
            if (!string.IsNullOrEmpty(error))
            {
                throw new Exception(error);
            }

            // Each initializer runs in turn; one that fails is logged and does not stop the
            // others.
            InitializeStartupAssemblies(Locator.Current.GetInstances<IInitialization>());
            Locator.Current.GetInstance<IApplicationServiceController>().Enable();
            var modeProvider = Locator.Current.GetInstanceOrDefault<global::Cognex.Designer.Editor.Modes.IDevEnvModeProvider>();
            // Manual mode puts the IDE in Program mode and any other mode in Run mode; without a
            // mode provider this step is skipped.
            modeProvider?.ChangeMode(StartMode.Value == RuntimeMode.Manual
                ? global::Cognex.Designer.Editor.Modes.DevEnvMode.Program
                : global::Cognex.Designer.Editor.Modes.DevEnvMode.Run);
            Locator.Current.GetInstance<IRuntime>().Mode = StartMode.Value;
            // A failed licence check only logs a warning, and start-up still completes.
            CheckVisionProLicense();
            IsStartUpComplete = true;
        }

        /// <summary>
        /// Uninitialize service locator and internal assembly resolution.
        /// </summary>
        public static void Uninitialize()
        {
            // Requires a prior Initialize; otherwise serviceLocator is null and this throws. A
            // second call throws for the same reason.
            serviceLocator.Dispose();
            serviceLocator = null;
            SystemTypeResolver.Reset();
            Locator.Reset();
            // IsLoggingInitialized and IsStartUpComplete keep their values, and a later
            // InitializePluginAssemblyResolve hooks the handler again.
            AppDomain.CurrentDomain.AssemblyResolve -= AssemblyResolveHandler;
            IsAssemblyResolveInitialized = false;

            IsInitialized = false;
        }

        private static void GetPhysicalMemoryAndCoreInfo(
            out int physicalCoreCount,
            out int logicalCoreCount,
            out int totalPhysicalMemorySize)
        {
            // Any value not reached before an exception stays 0. For example, if PhysicalCoreCount
            // throws, the logical count is kept while the physical count and the memory stay 0.
            physicalCoreCount = 0;
            logicalCoreCount = 0;
            totalPhysicalMemorySize = 0;

            try
            {
                logicalCoreCount = Environment.ProcessorCount;
                physicalCoreCount = ProcessorLockedThreadHelper.PhysicalCoreCount;
                totalPhysicalMemorySize = ComputerInfo.GetTotalPhysicalMemory();
            }
            catch (Exception exception)
            {
                logger.DebugException($"Error retrieving Physical hardware Information.", exception);
            }
        }

        /// <summary>
        /// Produces two lines such as "Operating system: &lt;caption&gt; &lt;language&gt; x64
        /// (version &lt;version&gt;)" and "Physical cores: 4, logical cores: 8, total physical
        /// memory: &lt;n&gt;", with "N/A" or 0 where a lookup failed.
        /// </summary>
        private static string[] GetSystemInformationLines()
        {
            var lines = new string[2];
            GetOSInfo(out var caption, out var version, out var language, out var architecture);
            lines[0] = string.Concat("Operating system: ", caption, " ", language, " ", architecture, " (version ", version, ")");
            GetPhysicalMemoryAndCoreInfo(out var physicalCoreCount, out var logicalCoreCount, out var totalPhysicalMemorySize);
            lines[1] = string.Concat(
                string.Format("Physical cores: {0}", physicalCoreCount),
                string.Format(", logical cores: {0}", logicalCoreCount),
                string.Format(", total physical memory: {0}", totalPhysicalMemorySize));
            return lines;
        }

        /// <summary>
        /// Fire and forget: the task is not awaited, so an exception inside it, for example from
        /// the WMI query, never reaches Initialize.
        /// </summary>
        private static void TrackHardwareInformation()
        {
            Task.Run(() =>
            {
                // Checks the service again inside the task, since it runs after Initialize has
                // moved on.
                if (telemetryService == null || !telemetryService.Enabled)
                {
                    return;
                }

                GetPhysicalMemoryAndCoreInfo(out var physicalCoreCount, out var logicalCoreCount, out var totalPhysicalMemorySize);
                var capacity = 0d;
                // A WMI query that returns the size of every local fixed disk.
                using (var searcher = new ManagementObjectSearcher("select Size from win32_logicalDisk where description='Local Fixed Disk'"))
                using (var diskCollection = searcher.Get())
                using (var disks = diskCollection.GetEnumerator())
                {
                    while (disks.MoveNext())
                    {
                        // Multiplying by .001f turns bytes into float thousands. For example,
                        // 500,107,862,016 bytes gives about 500,107,860, since a float keeps about
                        // seven significant digits.
                        var diskCapacity = (ulong)disks.Current["Size"] * .001f;
                        // Keeps the largest single disk, not the total of all disks; it stays 0
                        // when no fixed disk is found.
                        capacity = diskCapacity > capacity ? diskCapacity : capacity;
                    }
                }

                var diskType = DiskHelper.GetDriveType().ToString();
                var properties = new Dictionary<string, string>
                {
                    { "PhysicalCoreCount", physicalCoreCount.ToString() },
                    { "LogicalCoreCount", logicalCoreCount.ToString() },
                    { "TotalPhysicalMemorySize", totalPhysicalMemorySize.ToString() },
                    { "DiskCapacity", capacity.ToString("F0") },
                    { "DiskType", diskType }
                };
                telemetryService.Track("HardwareInformation", properties, null);
            });
        }

        /// <summary>
        /// Each value defaults to "N/A", and a failure keeps any values already read. The
        /// architecture describes the operating system, not this process.
        /// </summary>
        private static void GetOSInfo(out string caption, out string version, out string language, out string architecture)
        {
            caption = "N/A";
            version = "N/A";
            language = "N/A";
            architecture = "N/A";
            try
            {
                architecture = Environment.Is64BitOperatingSystem ? "x64" : "x86";
                caption = ComputerInfo.GetOSName();
                version = ComputerInfo.GetOSVersion();
                language = ComputerInfo.GetOSLanguage();
            }
            catch (Exception ex)
            {
                logger.DebugException($"Unable to determine operating system information.", ex);
            }
        }

        /// <summary>
        /// Initializes each of the given systems, logging any that fail.
        /// </summary>
        /// <param name="systems">IEnumerable of IInitializations from the service locator.</param>
        private static void InitializeStartupAssemblies(IEnumerable<IInitialization> systems)
        {
            logger.Debug($"Before Services Initialize");

            foreach (var init in systems)
            {
                try
                {
                    init.Initialize();
                }
                catch (Exception exception)
                {
                    // The assembly-qualified name of the implementing type identifies the failing
                    // initializer in both logs.
                    var message = "Failure in Initialize " + init.GetType().AssemblyQualifiedName;
                    SystemLog.LogStartupError(message, exception, "BootStrapper");
                    logger.ErrorException(message, exception);
                }
            }
        }

        private static void RegisterByteArrayTypes()
        {
            const string commonProviderAssemblySimpleName = "Cognex.VisionPro.Internal.Designer.CommonProvider";

            // After this, "System.Byte[]", "Byte[]" and the CommonProvider "Vectors.Byte[]" name
            // all resolve to byte[].
            SystemTypeResolver.Add(typeof(byte[]).FullName, typeof(byte[]));
            SystemTypeResolver.AddTypeAlias("Byte[]", typeof(byte[]));
            SystemTypeResolver.AddTypeAlias($"{commonProviderAssemblySimpleName}.Vectors.Byte[]", typeof(byte[]));
        }

        private static void LogStartupInformation()
        {
            // The cast requires the ISystemInformation implementation to also implement
            // IApplicationNameProvider; otherwise it throws InvalidCastException.
            var systemInformation = Locator.Current.GetInstance<ISystemInformation>();
            var message = string.Concat(
                "Starting ",
                ((IApplicationNameProvider)systemInformation).Name,
                " ",
                systemInformation.DisplayVersion,
                " ",
                Environment.Is64BitProcess ? "64-bit" : "32-bit",
                string.Format(", API version {0}", systemInformation.ApiVersion));

            var fileVersion = typeof(BootStrapper).Assembly.GetCustomAttribute<AssemblyFileVersionAttribute>()?.Version;
            if (!string.IsNullOrEmpty(fileVersion))
            {
                // Only the last dotted part is logged: file version "1.2.3.4567" adds ", build
                // 4567".
                message = string.Concat(message, ", build ", fileVersion.Split('.').Last());
            }

            logger.Info(message);

            // Blocks on the background task started in Initialize, which must therefore have run
            // first.
            foreach (var line in systemInformationLines.Result)
            {
                logger.Info(line);
            }

            logger.Info(string.Format("Start mode: {0}", StartMode.Value));
        }

        private static void CheckVisionProLicense()
        {
            // Looked up by reflection: if no public IsLicensed method exists, no check is made. It
            // is invoked as a static method with no arguments.
            var method = typeof(Cognex.VisionPro.CogMisc).GetMethod("IsLicensed");
            if (method != null && !(bool)method.Invoke(null, null))
            {
                logger.Warn("VisionPro license check failed.");
            }
        }

        private static bool TryResolveFromLoadedAssemblies(
            string name,
            AppDomain domain,
            out Assembly result,
            string requestingAssemblyLocation = null)
        {
            result = null;
            // Null input yields false, so the resolve handler moves on to its exclusions.
            if (name == null || domain == null)
            {
                return false;
            }

            var assemblies = domain.GetAssemblies();
            // Matches the exact full name, or a simple name when the request itself is only a
            // simple name.
            result = assemblies.FirstOrDefault(a => a.FullName == name || a.GetName().Name == name);
            if (result == null)
            {
                var assemblySimpleName = name;
                var separatorIndex = name.IndexOf(',');
                if (separatorIndex > 0)
                {
                    assemblySimpleName = name.Substring(0, separatorIndex);
                }

                // Fallback match on the simple name only, so a loaded assembly with a different
                // version is accepted. This is logged at Debug level.
                result = assemblies.FirstOrDefault(a => a.FullName.StartsWith(assemblySimpleName + ","));
                // The StartsWith test uses "Foo," so "FooBar" never matches. The first match in
                // GetAssemblies order wins, whatever its version.
                if (result != null)
                {
                    var message = "Resolve loaded assembly " + name + " to " + result.FullName + ".";
                    if (!string.IsNullOrEmpty(requestingAssemblyLocation))
                    {
                        message = message + " Requested by " + requestingAssemblyLocation;
                    }

                    logger.Debug(message);
                }
            }

            return result != null;
        }

        private static bool SearchForAssemblyInPluginsFolder(string name, out Assembly result)
        {
            result = null;

            // Reduces the request to its simple name, as in the other helpers.
            var assemblySimpleName = name;
            var separatorIndex = name.IndexOf(',');
            if (separatorIndex > 0) assemblySimpleName = name.Substring(0, separatorIndex);

            // A null result means no dependency folders are registered for this name.
            var dependencies = DependencyManager.GetDependencyPaths(assemblySimpleName);
            if (dependencies == null)
            {
                return false;
            }

            // The first folder that holds <simple name>.dll wins; later folders are not checked.
            for (var i = 0; i < dependencies.Length; i++)
            {
                var location = Path.Combine(dependencies[i], $"{assemblySimpleName}.dll");
                if (!File.Exists(location))
                {
                    continue;
                }

                result = Assembly.LoadFrom(location);
                logger.Debug($"Resolve assembly {assemblySimpleName} to {location}.");

                // Logs a trace when the loaded assembly's full name, for example its version,
                // differs from the request.
                if (name != result.FullName)
                {
                    logger.Trace($"Requested assembly {name} resolved to {result.FullName}");
                }

                break;
            }

            return result != null;
        }

        /// <summary>Resolves an assembly from the Designer installation folder and the folder
        /// of the requesting assembly.
        /// </summary>
        private static bool InternalOnAssemblyResolve(
            string requestingAssemblyName,
            string requestingAssemblyRootPath,
            out Assembly result)
        {
            result = null;

            // Here the first parameter holds the requested assembly's name, and the second the
            // requesting assembly's location. Both must be non-null.
            if (requestingAssemblyName == null || requestingAssemblyRootPath == null)
            {
                return false;
            }

            var assemblySimpleName = requestingAssemblyName;
            var separatorIndex = requestingAssemblyName.IndexOf(',');
            if (separatorIndex > 0)
            {
                assemblySimpleName =
                    requestingAssemblyName.Substring(0, separatorIndex);
            }

            IEnumerable<FileInfo> cognexDesignerPath = DesignerFolderFiles;
            // An empty location passes the null check but skips this step, so only the
            // installation files are searched.
            if (!string.IsNullOrEmpty(requestingAssemblyRootPath))
            {
                var requestingFolder = new DirectoryInfo(Path.GetDirectoryName(requestingAssemblyRootPath));
                cognexDesignerPath = DesignerFolderFiles.Union(
                    requestingFolder.GetFiles("*.exe").Union(requestingFolder.GetFiles("*.dll")));
            }

            // Compares file names without extension, case-sensitively, matching .exe as well as
            // .dll. Installation files come first because Union keeps the order of its first
            // sequence.
            var assembly =
            cognexDesignerPath.FirstOrDefault(
                    p => Path.GetFileNameWithoutExtension(p.Name)
                                .Equals(assemblySimpleName));

            if (assembly != null)
            {
                logger.Debug($"Resolve Designer assembly {requestingAssemblyName} from {assembly.FullName} for {requestingAssemblyRootPath}");
                // Loads from the matched file's full path.
                result = Assembly.LoadFrom(assembly.FullName);
            }

            return result != null;
        }
    }
}
