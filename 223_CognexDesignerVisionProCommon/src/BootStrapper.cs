/*
 * Prepares the designer runtime: it finds designer assemblies, installs an assembly-resolve hook,
 * builds the service locator, sets up NLog logging and optional telemetry, then starts the runtime
 * in a chosen mode. Initialize (or InitializePluginAssemblyResolve) and SetStartMode must both run
 * before Start, because Start blocks on the system-information task and the start-mode task and
 * reads StartMode.Value. SetStartMode's background task waits on a shared AutoResetEvent until the
 * resolve hook is in place. All state is static, so one bootstrapper serves the whole AppDomain,
 * and Uninitialize tears down the locator, type resolver and resolve hook.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Implementation;
using Cognex.Designer.Implementation.Threading;
using Cognex.Designer.Scripting.CSharp.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.Diagnostics.Logging.NLog;
using Cognex.Designer.VisionPro.Common.Properties;
using Cognex.VisionPro;
using NLog.Config;
using NLog.Layouts;
using NLog.Targets;
using NLog.Targets.Wrappers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;

namespace Cognex.Designer.VisionPro.Common
{
	public abstract class BootStrapper
	{
		/// <summary>
		/// Signalled once the assembly-resolve hook is installed; releases the start-mode task if
		/// it began before the hook existed.
		/// </summary>
		private static readonly AutoResetEvent startModeHandler;

		/// <summary>
		/// Null until Initialize or InitializeLogging assigns it, which is why the resolve and
		/// logging error paths test it before use.
		/// </summary>
		private static ILogger logger;

		/// <summary>
		/// Gathers OS and hardware text in the background; started by Initialize and read in
		/// LogSystemInformation.
		/// </summary>
		private static Task<string[]> systemInformationTask;

		/// <summary>
		/// Produced by SetStartMode; an empty or null result means the performance manager started
		/// without error.
		/// </summary>
		private static Task<string> startModeTask;

		private static RuntimeServiceLocator serviceLocator;

		private static ITelemetryService telemetryService;

		public static FileInfo[] DesignerFolderFiles { get; set; }

		public static bool IsAssemblyResolveInitialized { get; private set; }

		public static bool IsInitialized { get; private set; }

		public static bool IsLoggingInitialized { get; private set; }

		public static bool IsStartUpComplete { get; private set; }

		public static RuntimeMode? StartMode { get; set; }

		/// <summary>
		/// Runs once before any member is used, so DesignerFolderFiles is ready for the first
		/// assembly-resolve request.
		/// </summary>
		static BootStrapper()
		{
			BootStrapper.startModeHandler = new AutoResetEvent(false);
			DirectoryInfo directoryInfo = new DirectoryInfo(Path.GetDirectoryName(System.Reflection.Assembly.GetAssembly(typeof(BootStrapper)).Location));
			// Union merges the files matching either resource pattern in the folder holding this
			// assembly.
			BootStrapper.DesignerFolderFiles = directoryInfo.GetFiles(Resources.DesignerAssembliesPattern).Union(directoryInfo.GetFiles(Resources.DesignerAssembliesAlternatePattern)).ToArray();
		}

		/// <summary>
		/// Handles AppDomain.AssemblyResolve by trying three lookups in turn: designer files beside
		/// the requester, registered dependency paths, then already loaded assemblies. It returns
		/// null when all fail, which lets the runtime report its usual load failure. Exceptions are
		/// logged and swallowed so a lookup error never escapes the resolve event.
		/// </summary>
		public static System.Reflection.Assembly AssemblyResolveHandler(object sender, ResolveEventArgs e)
		{
			try
			{
				System.Reflection.Assembly assembly;
				if (BootStrapper.TryGetScriptReference(e.Name, (e.RequestingAssembly != null) ? e.RequestingAssembly.Location : null, out assembly))
				{
					return assembly;
				}
				if (BootStrapper.TryGetVisionProReference(e.Name, out assembly))
				{
					return assembly;
				}
				if (BootStrapper.TryGetReferenceFromLoadedAssemblies(e.Name, AppDomain.CurrentDomain, out assembly, (e.RequestingAssembly != null) ? e.RequestingAssembly.Location : null))
				{
					return assembly;
				}
				// Names with these resource parts are left unresolved without logging a warning.
				if (e.Name.Contains(Resources.DesignerApiAssemblyPrefix))
				{
					return null;
				}
				if (e.Name.Contains(Resources.IgnoredAssemblyNamePart))
				{
					return null;
				}
				ILogger logger = BootStrapper.logger;
				if (logger != null)
				{
					logger.Warn(Resources.CannotResolveAssembly, new object[]
					{
						e.Name
					});
				}
			}
			catch (Exception ex)
			{
				ILogger logger2 = BootStrapper.logger;
				if (logger2 != null)
				{
					logger2.ErrorException(Resources.AssemblyResolveError + e.Name, ex);
				}
			}
			return null;
		}

		/// <summary>
		/// Builds the runtime: logging factory, resolve hook, service locator, type resolver,
		/// external dependencies and telemetry, in that order. Everything after the locator depends
		/// on services it supplies.
		/// </summary>
		public static void Initialize(System.Reflection.Assembly executingAssembly, System.Reflection.Assembly[] systemAssemblies, System.Reflection.Assembly[] pluginAssemblies, Dictionary<string, string> pluginScriptReferences)
		{
			// The logging factory is created only once per process; later calls reuse it.
			if (!Cognex.Diagnostics.Logging.LogManager.IsInitialized)
			{
				Cognex.Diagnostics.Logging.LogManager.Initialize(new Cognex.Diagnostics.Logging.NLog.LogFactory());
			}
			BootStrapper.logger = Cognex.Diagnostics.Logging.LogManager.GetLogger(typeof(BootStrapper));
			// Runs in parallel with the rest of startup; Start later waits for its result.
			BootStrapper.systemInformationTask = Task.Run<string[]>(() => BootStrapper.GetSystemInformation());
			// Installed before the locator is built so any assembly loads triggered while building
			// it pass through AssemblyResolveHandler.
			BootStrapper.InitializePluginAssemblyResolve(pluginScriptReferences);
			// Order is system assemblies, then the executing assembly, then plugins; the same
			// array feeds the locator and the type resolver.
			System.Reflection.Assembly[] array = systemAssemblies.Concat(new System.Reflection.Assembly[]
			{
				executingAssembly
			}).Concat(pluginAssemblies).ToArray<System.Reflection.Assembly>();
			BootStrapper.logger.Info(Resources.LoadingCognexDesigner);
			BootStrapper.serviceLocator = new RuntimeServiceLocator(array);
			Cognex.ServiceLocator.Locator.Init(BootStrapper.serviceLocator);
			BootStrapper.logger.Trace(Resources.ResolvingSystemInformation);
			// Times the first resolution of SystemInformationBase in milliseconds; the figure is
			// sent as telemetry below.
			double systemMilliseconds = SystemClock.GetSystemMilliseconds();
			SystemInformationBase instance = Cognex.ServiceLocator.Locator.Current.GetInstance<SystemInformationBase>(null);
			double num = SystemClock.GetSystemMilliseconds() - systemMilliseconds;
			BootStrapper.logger.Trace(Resources.SystemInformationResolved);
			instance.ExecutingAssembly = executingAssembly;
			instance.PluginAssemblies = pluginAssemblies;
			// Logging is configured here rather than at the top because it needs folders, console
			// and startup options from the locator; the console may be absent.
			BootStrapper.InitializeLogging(Cognex.ServiceLocator.Locator.Current.GetInstance<IApplicationFolders>(null), Cognex.ServiceLocator.Locator.Current.GetInstanceOrDefault<IConsole>(null), Cognex.ServiceLocator.Locator.Current.GetInstance<IStartupInfo>(null));
			foreach (System.Reflection.Assembly assembly in array)
			{
				SystemTypeResolver.Add(assembly);
			}
			BootStrapper.GenerateStandardTypeAlias();
			// Needs the system information instance for the deep-learning version check.
			BootStrapper.RegisterExternalDependencies(instance);
			BootStrapper.telemetryService = TelemetryServiceManager.GetInstance();
			if (BootStrapper.telemetryService.Enabled)
			{
				BootStrapper.StartTelemetryTask();
				BootStrapper.telemetryService.Track("StartupInformation", new Dictionary<string, string>
				{
					{
						"ResolveAssemblyInformationTime",
						num.ToString()
					}
				}, null);
			}
			BootStrapper.IsInitialized = true;
		}

		/// <summary>
		/// Loads NLog.config from beside this assembly on the first call, or builds a fallback
		/// configuration if loading throws. It then points the folder variables at the logs folder,
		/// hooks a console target when one is given, and applies an optional "loglevel" startup
		/// override.
		/// </summary>
		public static void InitializeLogging(IApplicationFolders applicationFolders, IConsole console, IStartupInfo startupInfo)
		{
			string text = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "NLog.config");
			string text2 = "DesignerDataFolder";
			string text3 = "PluginDataFolder";
			try
			{
				// Later calls keep the current NLog configuration and only redo the variable,
				// console and level steps below.
				if (!BootStrapper.IsLoggingInitialized)
				{
					NLog.LogManager.Configuration = new XmlLoggingConfiguration(text);
				}
			}
			catch (Exception exception)
			{
				ILogger errorLogger = BootStrapper.logger;
				if (errorLogger != null)
				{
					errorLogger.ErrorException(Resources.LoggingConfigurationLoadError + text, exception);
				}
				// Fallback used when the config file is missing or invalid: a CSV file log fed
				// through an async wrapper.
				LoggingConfiguration fallbackConfiguration = new LoggingConfiguration();
				// Registered empty here so the second block can assign them by name, as it does
				// for a loaded file.
				fallbackConfiguration.Variables.Add(text2, new SimpleLayout());
				fallbackConfiguration.Variables.Add(text3, new SimpleLayout());
				CsvLayout csvLayout = new CsvLayout();
				csvLayout.Delimiter = CsvColumnDelimiterMode.Comma;
				csvLayout.WithHeader = true;
				csvLayout.Columns.Add(new CsvColumn("LineNumber", "${counter}"));
				csvLayout.Columns.Add(new CsvColumn("Time", "${longdate}"));
				csvLayout.Columns.Add(new CsvColumn("Level", "${level} "));
				csvLayout.Columns.Add(new CsvColumn("Thread", "${threadid}"));
				csvLayout.Columns.Add(new CsvColumn("Message", "${message:whenEmpty= :whenNull=false:exceptionSeparator= }"));
				csvLayout.Columns.Add(new CsvColumn(Resources.LogExtraColumnName, Resources.LogExtraColumnLayout));
				FileTarget fileTarget = new FileTarget();
				fileTarget.FileName = string.Concat(new string[]
				{
					Resources.LogFilePathPrefix,
					text2,
					Resources.LogFilePathSeparator,
					text3,
					Resources.LogFileNameSuffix
				});
				fileTarget.ArchiveFileName = string.Concat(new string[]
				{
					Resources.LogFilePathPrefix,
					text2,
					Resources.LogFilePathSeparator,
					text3,
					Resources.LogArchiveFileNameSuffix
				});
				fileTarget.ArchiveAboveSize = 70401344L;
				// Rolling numbering with a cap of ten archives keeps disk use bounded once the
				// size threshold is passed.
				fileTarget.ArchiveNumbering = ArchiveNumberingMode.Rolling;
				fileTarget.MaxArchiveFiles = 10;
				fileTarget.Encoding = Encoding.UTF8;
				fileTarget.Layout = csvLayout;
				fileTarget.Name = Resources.LogFileTargetName;
				// Queues up to 4095 events off the calling thread; events arriving while the queue
				// is full are dropped rather than blocking the caller.
				AsyncTargetWrapper asyncTargetWrapper = new AsyncTargetWrapper(fileTarget, 4095, AsyncTargetWrapperOverflowAction.Discard);
				asyncTargetWrapper.Name = "Fatal Errors";
				fallbackConfiguration.AddTarget(fileTarget);
				fallbackConfiguration.AddTarget("Fatal Errors", asyncTargetWrapper);
				// Only loggers whose names match DesignStudio.* at Info through Fatal reach the
				// file.
				fallbackConfiguration.AddRule(NLog.LogLevel.Info, NLog.LogLevel.Fatal, asyncTargetWrapper, "DesignStudio.*");
				NLog.LogManager.Configuration = fallbackConfiguration;
				NLog.LogManager.Configuration.Reload();
			}
			try
			{
				LoggingConfiguration configuration = NLog.LogManager.Configuration;
				// The logs folder sits under the public user data folder returned by
				// IApplicationFolders.
				string text4 = Path.Combine(applicationFolders.GetPublicUserDataFolder(), "Logs");
				string text5 = "";
				configuration.Variables[text2] = text4;
				configuration.Variables[text3] = text5;
				if (console != null)
				{
					// An existing "Console" target from the config file is reused; otherwise the
					// IConsole is wrapped in a new target.
					Target target = configuration.FindTargetByName("Console");
					if (target == null)
					{
						target = new NLogTarget(console);
						configuration.AddTarget("Console", target);
					}
					LoggingRule consoleRule = (from r in configuration.LoggingRules
					where r.Targets.Any((Target t) => t.Name == "Console")
					select r).FirstOrDefault<LoggingRule>();
					// With no rule writing to the console, a new one is added from Info upward; an
					// existing rule instead has Info through Fatal enabled.
					if (consoleRule == null)
					{
						configuration.LoggingRules.Add(new LoggingRule("DesignStudio.*", NLog.LogLevel.Info, target));
					}
					else
					{
						consoleRule.EnableLoggingForLevels(NLog.LogLevel.Info, NLog.LogLevel.Fatal);
					}
				}
				// The rule writing to "Fatal Errors" is the one the loglevel override below
				// widens.
				LoggingRule loggingRule = (from r in configuration.LoggingRules
				where r.Targets.Any((Target t) => t.Name == "Fatal Errors")
				select r).FirstOrDefault<LoggingRule>();
				NLog.LogManager.Configuration = configuration;
				// Pushes the changed rules and variables to loggers created before this point.
				NLog.LogManager.ReconfigExistingLoggers();
				BootStrapper.IsLoggingInitialized = true;
				// Fetched again so the static logger is bound after configuration is in place.
				BootStrapper.logger = Cognex.Diagnostics.Logging.LogManager.GetLogger(typeof(BootStrapper));
				// Lowers the threshold of the "Fatal Errors" rule; for example "Debug" enables
				// Debug through Fatal. An unknown level name makes FromString throw, which is
				// logged as a warning and leaves levels unchanged.
				if (startupInfo.Exists("loglevel"))
				{
					try
					{
						NLog.LogLevel logLevel = NLog.LogLevel.FromString(startupInfo.Get("loglevel"));
						if (loggingRule != null)
						{
							loggingRule.EnableLoggingForLevels(logLevel, NLog.LogLevel.Fatal);
						}
						NLog.LogManager.ReconfigExistingLoggers();
					}
					catch (Exception exception)
					{
						BootStrapper.logger.WarnException("Log Level Override 'loglevel' detected in /var/shortcut.args but the specified log level could not be applied", exception);
					}
				}
				BootStrapper.logger.Trace("DesignStudio logging intitialized");
			}
			catch (Exception exception2)
			{
				ILogger logger = BootStrapper.logger;
				if (logger != null)
				{
					logger.ErrorException("Error initializing logging", exception2);
				}
			}
		}

		/// <summary>
		/// Registers dependency paths and plugin script reference groups, then hooks
		/// AssemblyResolveHandler; repeated calls return at once until Uninitialize clears the
		/// flag.
		/// </summary>
		public static void InitializePluginAssemblyResolve(Dictionary<string, string> pluginScriptReferences)
		{
			if (BootStrapper.IsAssemblyResolveInitialized)
			{
				return;
			}
			// Dependency paths must exist before the hook goes live, since
			// TryGetVisionProReference reads them.
			VisionProDependency.Register();
			foreach (KeyValuePair<string, string> keyValuePair in pluginScriptReferences)
			{
				ScriptReferenceResolver.RegisterReferenceGroup(keyValuePair.Key, keyValuePair.Value, true);
			}
			AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(BootStrapper.AssemblyResolveHandler);
			// The flag is set before the event is signalled, so a start-mode task that checks it
			// afterwards skips the wait.
			BootStrapper.IsAssemblyResolveInitialized = true;
			// An AutoResetEvent stays signalled until one waiter consumes it, so a SetStartMode
			// task that starts later still passes WaitOne.
			BootStrapper.startModeHandler.Set();
		}

		/// <summary>
		/// Adds application-wide WPF brush and style resources; needs Application.Current, and the
		/// keyed Add throws if the key already exists, so it runs once.
		/// </summary>
		public static void LoadResources()
		{
			Application.Current.Resources.Add(Resources.MainTextBoxBackgroundBrush, new SolidColorBrush(Color.FromArgb(byte.MaxValue, 45, 45, 48)));
			// Later merged dictionaries take precedence in WPF lookup, so the control template
			// dictionary wins over this style dictionary for shared keys.
			Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary
			{
				Source = new Uri("/Cognex.Designer.Core;component/UI/Style/DesignerStyle.Change.xaml", UriKind.Relative)
			});
			Collection<ResourceDictionary> mergedDictionaries = Application.Current.Resources.MergedDictionaries;
			ResourceDictionary resourceDictionary = new ResourceDictionary();
			resourceDictionary.Source = new Uri("/Cognex.Designer.Core;component/UI/Resources/ControlTemplate.Cognex.xaml", UriKind.Relative);
			mergedDictionaries.Add(resourceDictionary);
		}

		/// <summary>
		/// Records the mode and starts the performance manager in the background; its returned text
		/// is checked in Start.
		/// </summary>
		public static void SetStartMode(RuntimeMode mode)
		{
			BootStrapper.StartMode = new RuntimeMode?(mode);
			BootStrapper.startModeTask = Task.Run<string>(delegate()
			{
				// Blocks only if the resolve hook is not yet installed, because the performance
				// manager may load assemblies that need it.
				if (!BootStrapper.IsAssemblyResolveInitialized)
				{
					BootStrapper.startModeHandler.WaitOne();
				}
				return PerformanceManager.Start(mode);
			});
		}

		/// <summary>
		/// Completes startup: logs system details, rejects a failed start-mode task, initializes
		/// services and sets the runtime mode. It blocks on both background tasks, so SetStartMode
		/// and Initialize must have run first.
		/// </summary>
		public static void Start()
		{
			BootStrapper.LogSystemInformation();
			string text = BootStrapper.startModeTask.Result;
			if (!string.IsNullOrEmpty(text))
			{
				// Any non-empty message from the performance manager stops startup with that text.
				throw new Exception(text);
			}
			// Each IInitialization failure is logged and skipped, so one faulty service does not
			// stop the others.
			BootStrapper.InitializeServices(Cognex.ServiceLocator.Locator.Current.GetInstances<IInitialization>(null));
			IApplicationServiceController applicationServiceController = Cognex.ServiceLocator.Locator.Current.GetInstance<IApplicationServiceController>(null);
			applicationServiceController.StartServices();
			IDevEnvModeProvider devEnvModeProvider = Cognex.ServiceLocator.Locator.Current.GetInstanceOrDefault<IDevEnvModeProvider>(null);
			if (devEnvModeProvider != null)
			{
				// Development maps to Debug; every other mode maps to Run.
				devEnvModeProvider.ChangeMode((BootStrapper.StartMode.Value == RuntimeMode.Development) ? DevEnvMode.Debug : DevEnvMode.Run);
			}
			IRuntime instance = Cognex.ServiceLocator.Locator.Current.GetInstance<IRuntime>(null);
			RuntimeMode? startMode = BootStrapper.StartMode;
			// Equivalent to choosing Development only when StartMode holds Development, and Run
			// otherwise.
			instance.Mode = ((startMode.GetValueOrDefault() == RuntimeMode.Development && startMode != null) ? RuntimeMode.Development : RuntimeMode.Run);
			BootStrapper.CheckVisionProState();
			RegistryTools registryTools = new RegistryTools();
			registryTools.Configure(BootStrapper.StartMode.Value);
			BootStrapper.IsStartUpComplete = true;
		}

		/// <summary>
		/// Undoes the locator, type resolver and resolve hook so Initialize can run again; logging
		/// stays configured and IsLoggingInitialized keeps its value.
		/// </summary>
		public static void Uninitialize()
		{
			BootStrapper.serviceLocator.Dispose();
			BootStrapper.serviceLocator = null;
			SystemTypeResolver.Reset();
			Cognex.ServiceLocator.Locator.Reset();
			AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(BootStrapper.AssemblyResolveHandler);
			BootStrapper.IsAssemblyResolveInitialized = false;
			BootStrapper.IsInitialized = false;
		}

		/// <summary>
		/// Any value not read before an exception stays zero; for example, if the memory query
		/// throws, the processor counts already read are kept.
		/// </summary>
		private static void GetHardwareInformation(out int numberPhysicalCores, out int numberLogicalProcessors, out int totalPhysicalMemory)
		{
			numberPhysicalCores = 0;
			numberLogicalProcessors = 0;
			totalPhysicalMemory = 0;
			try
			{
				numberLogicalProcessors = System.Environment.ProcessorCount;
				numberPhysicalCores = ProcessorLockedThreadHelper.PhysicalCoreCount;
				totalPhysicalMemory = ComputerInfo.GetTotalPhysicalMemory();
			}
			catch (Exception exception)
			{
				BootStrapper.logger.DebugException("Failed to get hardware info", exception);
			}
		}

		/// <summary>
		/// Returns two lines: OS name, language, architecture and version, then core, processor and
		/// memory figures.
		/// </summary>
		private static string[] GetSystemInformation()
		{
			string[] lines = new string[2];
			string osName;
			string osVersion;
			string osLanguage;
			string architecture;
			BootStrapper.GetOperatingSystemInformation(out osName, out osVersion, out osLanguage, out architecture);
			lines[0] = string.Concat(new string[]
			{
				Resources.OperatingSystemInformationPrefix,
				osName,
				" ",
				osLanguage,
				" ",
				architecture,
				Resources.OperatingSystemVersionPrefix,
				osVersion,
				Resources.OperatingSystemInformationSuffix
			});
			int numberPhysicalCores;
			int numberLogicalProcessors;
			int totalPhysicalMemory;
			BootStrapper.GetHardwareInformation(out numberPhysicalCores, out numberLogicalProcessors, out totalPhysicalMemory);
			lines[1] = string.Format(Resources.PhysicalCoresFormat, numberPhysicalCores) + string.Format(Resources.LogicalProcessorsFormat, numberLogicalProcessors) + string.Format(Resources.PhysicalMemoryFormat, totalPhysicalMemory);
			return lines;
		}

		/// <summary>
		/// Fire-and-forget task that sends hardware telemetry; it rechecks the service because it
		/// may run after telemetry state changes.
		/// </summary>
		private static void StartTelemetryTask()
		{
			Task.Run(delegate()
			{
				if (BootStrapper.telemetryService == null || !BootStrapper.telemetryService.Enabled)
				{
					return;
				}
				int num;
				int num2;
				int num3;
				BootStrapper.GetHardwareInformation(out num, out num2, out num3);
				double num4 = 0.0;
				using (ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher("SELECT MaxClockSpeed FROM Win32_Processor"))
				using (ManagementObjectCollection managementObjectCollection = managementObjectSearcher.Get())
				using (ManagementObjectCollection.ManagementObjectEnumerator enumerator = managementObjectCollection.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						ManagementBaseObject managementBaseObject = enumerator.Current;
						// WMI reports MaxClockSpeed in MHz; multiplying by 0.001 gives GHz, and
						// the loop keeps the highest across processors, e.g. 3400 and 3600 yield
						// 3.6, sent as "3.600" with N3 formatting.
						float num5 = (float)((uint)managementBaseObject["MaxClockSpeed"]) * 0.001f;
						num4 = ((num5 > num4) ? ((double)num5) : num4);
					}
				}
				DiskHelper.DiskType driveType = DiskHelper.GetDriveType();
				string diskType = driveType.ToString();
				Dictionary<string, string> dictionary = new Dictionary<string, string>();
				dictionary.Add("NumberPhysicalCores", num.ToString());
				dictionary.Add("NumberLogicalProcessors", num2.ToString());
				dictionary.Add("PhysicalMemory", num3.ToString());
				dictionary.Add("MaxProcessorSpeed", num4.ToString("N3"));
				dictionary.Add("DiskType", diskType);
				BootStrapper.telemetryService.Track("HardwareInformation", dictionary, null);
			});
		}

		/// <summary>
		/// Each output starts as "0" so callers get a placeholder when a query throws; architecture
		/// depends only on whether the OS is 64-bit.
		/// </summary>
		private static void GetOperatingSystemInformation(out string name, out string version, out string language, out string architecture)
		{
			name = "0";
			version = "0";
			language = "0";
			architecture = "0";
			try
			{
				string text;
				if (System.Environment.Is64BitOperatingSystem)
				{
					text = "amd64";
				}
				else
				{
					text = "Win32NT";
				}
				architecture = text;
				name = ComputerInfo.GetOSName();
				version = ComputerInfo.GetOSVersion();
				language = ComputerInfo.GetOSLanguage();
			}
			catch (Exception exception)
			{
				BootStrapper.logger.DebugException(Resources.OperatingSystemInformationError, exception);
			}
		}

		/// <summary>
		/// Runs each service's Initialize in enumeration order, logging a failure to both the
		/// system log and this logger before moving on.
		/// </summary>
		private static void InitializeServices(IEnumerable<IInitialization> initializations)
		{
			BootStrapper.logger.Debug(Resources.InitializingServices);
			foreach (IInitialization initialization in initializations)
			{
				try
				{
					initialization.Initialize();
				}
				catch (Exception exception)
				{
					string text = Resources.ServiceInitializationFailed + initialization.GetType().AssemblyQualifiedName;
					SystemLog.LogStartupError(text, exception, Resources.StartupErrorSource);
					BootStrapper.logger.ErrorException(text, exception);
				}
			}
		}

		/// <summary>
		/// Maps these editor and script type names to byte[] so values stored under them resolve to
		/// a byte array.
		/// </summary>
		private static void GenerateStandardTypeAlias()
		{
			SystemTypeResolver.Add("DesignStudio.Editors.BlobPtrEditor", typeof(byte[]));
			SystemTypeResolver.AddTypeAlias("DesignStudio.Script.ByteArray", typeof(byte[]));
			SystemTypeResolver.AddTypeAlias("DesignStudio.Editors.ByteArray", typeof(byte[]));
		}

		/// <summary>
		/// Adds deep-learning and GAC search paths only when the detected version passes the check
		/// and the deep-learning version matches the supported one; otherwise nothing is
		/// registered.
		/// </summary>
		private static void RegisterExternalDependencies(SystemInformationBase systemInformation)
		{
			// Requires minor 22 with build at least 2, or any minor above 22: 22.1 fails, 22.2
			// passes, 23.0 passes; the major number is not checked.
			bool supportedVersion = (VisionProDependency.VisionPro9xVersion.Minor >= 22 && VisionProDependency.VisionPro9xVersion.Build >= 2) || VisionProDependency.VisionPro9xVersion.Minor > 22;
			if (!supportedVersion)
			{
				return;
			}
			if (systemInformation.VPDLVersion != Resources.SupportedDeepLearningVersion)
			{
				return;
			}
			// Environment variables in both paths are expanded now, so later lookups see fixed
			// folders.
			DependencyManager.RegisterDependencyPath("DesignStudio.*", System.Environment.ExpandEnvironmentVariables(Resources.DeepLearningDependencyPath));
			DependencyManager.RegisterDependencyPath("DesignStudio.*", System.Environment.ExpandEnvironmentVariables("%systemroot%\\assembly\\GAC_MSIL"));
		}

		/// <summary>
		/// Writes the product line, the background system-information lines and the start mode to
		/// the log; blocks until the system-information task finishes.
		/// </summary>
		private static void LogSystemInformation()
		{
			ISystemInformation systemInformation = Cognex.ServiceLocator.Locator.Current.GetInstance<ISystemInformation>(null);
			string text = string.Concat(new string[]
			{
				Resources.DependencyCognexAssembliesFound,
				((IApplicationNameProvider)systemInformation).Name,
				" ",
				systemInformation.DisplayVersion,
				" ",
				System.Environment.Is64BitProcess ? "(x64)" : "(x86)",
				string.Format(Resources.DependencyCognextAssembliesAPIVersion, systemInformation.ApiVersion)
			});
			AssemblyFileVersionAttribute customAttribute = typeof(BootStrapper).Assembly.GetCustomAttribute<AssemblyFileVersionAttribute>();
			string text2 = (customAttribute != null) ? customAttribute.Version : null;
			if (!string.IsNullOrEmpty(text2))
			{
				text = string.Concat(text, "+", text2.Split(new char[]
				{
					'.'
				}).Last<string>());
			}
			BootStrapper.logger.Info(text);
			string[] lines = BootStrapper.systemInformationTask.Result;
			for (int i = 0; i < lines.Length; i++)
			{
				BootStrapper.logger.Info(lines[i]);
			}
			BootStrapper.logger.Info(string.Format(Resources.DependencyScriptReferences, BootStrapper.StartMode.Value));
		}

		/// <summary>
		/// Looks the check method up by name so a library lacking it is tolerated; when present it
		/// must be static, parameterless and return bool.
		/// </summary>
		private static void CheckVisionProState()
		{
			MethodInfo method = typeof(CogMisc).GetMethod(Resources.VisionProCheckMethodName);
			if (method != null)
			{
				if (!(bool)method.Invoke(null, null))
				{
					BootStrapper.logger.Warn(Resources.VisionProCheckFailed);
				}
			}
		}

		/// <summary>
		/// First matches a loaded assembly by exact full name or simple name, then falls back to
		/// any loaded assembly with the same simple name regardless of version, culture or key.
		/// </summary>
		private static bool TryGetReferenceFromLoadedAssemblies(string assemblyName, AppDomain domain, out System.Reflection.Assembly scriptAssembly, string requestingAssemblyLocation = null)
		{
			scriptAssembly = null;
			if (assemblyName == null)
			{
				return false;
			}
			if (domain == null)
			{
				return false;
			}
			System.Reflection.Assembly[] assemblies = domain.GetAssemblies();
			scriptAssembly = (from a in assemblies
			where a.FullName == assemblyName || a.GetName().Name == assemblyName
			select a).FirstOrDefault<System.Reflection.Assembly>();
			if (scriptAssembly != null)
			{
				return true;
			}
			string shortName = assemblyName;
			int num = assemblyName.IndexOf(',');
			if (num > 0)
			{
				shortName = assemblyName.Substring(0, num);
			}
			// The trailing comma keeps "Foo" from matching "FooBar"; a version mismatch is logged
			// at debug level.
			scriptAssembly = (from a in assemblies
			where a.FullName.StartsWith(shortName + ",")
			select a).FirstOrDefault<System.Reflection.Assembly>();
			if (scriptAssembly != null)
			{
				string text = string.Concat(new string[]
				{
					"**** Request for assembly ",
					assemblyName,
					". Found assembly ",
					scriptAssembly.FullName,
					" in loaded assemblies"
				});
				if (!string.IsNullOrEmpty(requestingAssemblyLocation))
				{
					text = string.Concat(text, Resources.RequestingAssemblyLocationPrefix, requestingAssemblyLocation);
				}
				BootStrapper.logger.Debug(text);
			}
			return scriptAssembly != null;
		}

		/// <summary>
		/// Searches designer-pattern files beside this assembly and beside the requester for a file
		/// whose name without extension equals the requested simple name, case-sensitively, and
		/// loads the first match.
		/// </summary>
		private static bool TryGetScriptReference(string assemblyName, string requestingAssemblyLocation, out System.Reflection.Assembly scriptAssembly)
		{
			scriptAssembly = null;
			if (assemblyName == null)
			{
				return false;
			}
			// Requests with no requesting assembly skip this lookup and fall through to the next
			// resolver.
			if (requestingAssemblyLocation == null)
			{
				return false;
			}
			string fileName = assemblyName;
			int num = assemblyName.IndexOf(',');
			if (num > 0)
			{
				fileName = assemblyName.Substring(0, num);
			}
			IEnumerable<FileInfo> files = BootStrapper.DesignerFolderFiles;
			if (!string.IsNullOrEmpty(requestingAssemblyLocation))
			{
				DirectoryInfo directoryInfo = new DirectoryInfo(Path.GetDirectoryName(requestingAssemblyLocation));
				files = BootStrapper.DesignerFolderFiles.Union(directoryInfo.GetFiles(Resources.DesignerAssembliesPattern).Union(directoryInfo.GetFiles(Resources.DesignerAssembliesAlternatePattern)));
			}
			FileInfo file = files.FirstOrDefault((FileInfo p) => Path.GetFileNameWithoutExtension(p.Name).Equals(fileName));
			if (file != null)
			{
				BootStrapper.logger.Debug(string.Concat(new string[]
				{
					"**** Request for script reference assembly ",
					assemblyName,
					". Will try to resolve requesting assembly ",
					file.FullName,
					" with path ",
					requestingAssemblyLocation
				}));
				scriptAssembly = System.Reflection.Assembly.LoadFrom(file.FullName);
			}
			return scriptAssembly != null;
		}

		/// <summary>
		/// Looks the simple name up in the dependency manager and loads "&lt;name&gt;.dll" from its
		/// registered paths.
		/// </summary>
		private static bool TryGetVisionProReference(string assemblyName, out System.Reflection.Assembly visionProAssembly)
		{
			visionProAssembly = null;
			string text = assemblyName;
			int num = assemblyName.IndexOf(',');
			if (num > 0)
			{
				text = assemblyName.Substring(0, num);
			}
			string[] dependencyPaths = DependencyManager.GetDependencyPaths(text);
			if (dependencyPaths == null)
			{
				return false;
			}
			// The loop stops at the first path that holds the file.
			for (int i = 0; i < dependencyPaths.Length; i++)
			{
				string text2 = Path.Combine(dependencyPaths[i], text + ".dll");
				if (File.Exists(text2))
				{
					visionProAssembly = System.Reflection.Assembly.LoadFrom(text2);
					BootStrapper.logger.Debug(string.Concat(new string[]
					{
						Resources.VisionProReferenceLoading,
						text,
						". Will try to resolve requesting assembly ",
						text2,
						Resources.VisionProReferenceLoaded
					}));
					// The file found may carry a different version than requested; the mismatch is
					// only traced and the loaded assembly is still returned.
					if (assemblyName != visionProAssembly.FullName)
					{
						BootStrapper.logger.Trace(string.Concat(Resources.VisionProReferenceVersionMismatch, assemblyName, Resources.VisionProReferenceLoadedInstead, visionProAssembly.FullName));
					}
					break;
				}
			}
			return visionProAssembly != null;
		}
	}
}
