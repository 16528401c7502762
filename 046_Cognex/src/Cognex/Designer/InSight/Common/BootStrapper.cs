/*
 * Runs application start-up in three independent calls. Initialize builds the service locator from
 * the given assemblies, installs a dispatcher-based synchronization context if the thread has
 * none, registers a help handler, and makes each assembly and two alias names resolvable by the
 * type resolver. SetupLogging loads an NLog XML configuration, adds a target that forwards to the
 * locator's LogTarget, swaps that configuration in, logs process and machine details and starts a
 * trace server. SetupLogging resolves services through Locator.Current, so it relies on Initialize
 * having already called Locator.Init. LoadThemeResources adds a title brush and two theme
 * dictionaries to the current WPF application's resources.
 */
using Cognex.Telvaren.Diagnostics;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Implementation;
using Cognex.Designer.IDE.Debugging;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.InSight.App;
using Cognex.Designer.InSight.IDE;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Diagnostics.Logging;
using Cognex.Diagnostics.Logging.NLog;
using Cognex.InSight.Controls.Wpf;
using Cognex.InSight.Controls.Wpf.Debugging;
using Cognex.ServiceLocator;
using Microsoft.VisualBasic.Devices;
using NLog;
using NLog.Config;
using NLog.Layouts;
using NLog.Targets;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;


namespace Cognex.Designer.InSight.Common
{
    internal class BootStrapper
    {
        public const string OutputTargetName = "CD_OutputTarget";
        public const string AsyncTargetName = "CD_AsyncWrapperTarget";
        public const string CsvTargetName = "CD_CsvFileTarget";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Initialize(Assembly[] assemblies)
        {
            // Initialize the service locator
            Locator.Init(new RuntimeServiceLocator(assemblies));

            // An existing context is left untouched; otherwise Dispatcher.CurrentDispatcher
            // returns, or creates, the dispatcher of the calling thread, so Initialize binds
            // asynchronous continuations to whichever thread calls it.
            if (SynchronizationContext.Current == null)
            {
                SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(Dispatcher.CurrentDispatcher));
            }

            // Initialize debugging functionality
            DialogDebugging.Initialize();

            AppViewModelBroadcasterHandler.SharedHandlers.Add(new HelpViewModelHandler());

            // Register all plugin assemblies so that objects can be loaded via TypeReference
            foreach (Assembly assembly in assemblies)
            {
                // Every passed assembly is registered, so the same array feeds both the locator
                // and type resolution.
                SystemTypeResolver.Add(assembly);
            }

            // Register type alias names
            SystemTypeResolver.Add("ByteArray", typeof(ByteArray));
            SystemTypeResolver.AddTypeAlias("SubTask", typeof(SubTask));

        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetupLogging(string folder, string appName)
        {
            try
            {
                string configPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), ".\\NLog.config");
                // Reconfigure application logging
                var configuration = new XmlLoggingConfiguration(configPath);

                // Configure logging path
                configuration.Variables["CD_LoggerPath"] = new SimpleLayout(folder);
                // These variables supply the folder and app name to layouts in the loaded XML
                // file.
                configuration.Variables["CD_AppName"] = new SimpleLayout(appName);

                NLogTarget target = new NLogTarget(Locator.Current.GetInstance<LogTarget>());

                configuration.AddTarget(NLogLogger.DefaultLogger, target);
                // Routes Info and higher from the logger named NLogLogger.DefaultLogger to the
                // forwarding target.
                configuration.LoggingRules.Add(new LoggingRule(NLogLogger.DefaultLogger, NLog.LogLevel.Info, target));

                // Replace the NLog configuration
                NLog.LogManager.Configuration = configuration;
                // Loggers created before the swap would otherwise keep their old rules.
                NLog.LogManager.ReconfigExistingLoggers();

                Cognex.Diagnostics.Logging.LogManager.Initialize(new Cognex.Diagnostics.Logging.NLog.LogFactory());

                // The instance is discarded; the call only makes the locator create it.
                Locator.Current.GetInstance<IConsole>();

                var logger = Cognex.Diagnostics.Logging.LogManager.GetLogger<BootStrapper>();
                logger.Info(string.Format("{0}, Architecture: {1}bit", appName, Environment.Is64BitProcess ? "x64" : "x86"), Cognex.Diagnostics.Logging.LogLevel.Always);

                ComputerInfo computerInfo = new ComputerInfo();

                logger.Info(string.Format("OS: {0}, System Local Cult: {1}", computerInfo.OSFullName, computerInfo.InstalledUICulture.IetfLanguageTag) + string.Format(", OSVersion:{0}{1}", Environment.Is64BitOperatingSystem ? "64bit" : "32bit", computerInfo.OSVersion));
                // TotalPhysicalMemory is in bytes, so two divisions by 1024 give MB, e.g.
                // 17179869184 bytes gives 16384MB.
                logger.Info(string.Format("{0} CPU,{1}MB", Environment.ProcessorCount, computerInfo.TotalPhysicalMemory / 1024 / 1024), Cognex.Diagnostics.Logging.LogLevel.Always);

                // 1024 * 512 = 524288 KB, which is 512 MB.
                const uint bufferSizeKiloBytes = 1024 * 512;
                TelvarenTraceSystem.Initialize(bufferSizeKiloBytes);

                // The server name is the machine name plus a fixed suffix, so it varies per host.
                TelvarenTraceSystem.StartServer(Environment.MachineName + "_Insight_Explorer", 50007, ThreadPriority.Normal);
            }
            catch (Exception)
            {
                // nop
            }
        }

        /// <summary>
        /// Needs a running Application; Resources.Add throws on a key that is already present, so a
        /// second call fails at the first line. Keys set directly in Resources take precedence over
        /// the merged dictionaries, so the brush wins over any same-named key in them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadThemeResources()
        {
            // Dark gray brush for the window title
            Application.Current.Resources.Add("MahApps.Brushes.WindowTitle", new SolidColorBrush(Color.FromArgb(255, 45, 45, 48)));

            Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary()
            {
                Source = new Uri("/Cognex.Designer.InSight.Shell;component/Themes/StudioOverrides.xaml", UriKind.Relative)
            });

            ((Application.Current.Resources)).MergedDictionaries.Add(new ResourceDictionary()
            {
                Source = new Uri("/Cognex.Common.Wpf;component/Themes/Dark.MahApps.Scheme.modified.xaml", UriKind.Relative)
            });
        
        }

        /// <summary>
        /// Inherited attributes are ignored. Only the first match is returned, and a missing
        /// attribute throws instead of returning null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static TAttribute GetAssemblyAttribute<TAttribute>(Assembly assembly) where TAttribute : Attribute
        {
            object[] customAttributes = assembly.GetCustomAttributes(typeof(TAttribute), false);
            if (customAttributes.Length == 0)
            {
                throw new Exception(string.Format("Required attribute {0} missing from assembly {1}", typeof(TAttribute), assembly.FullName));
            }

            return customAttributes[0] as TAttribute;
        }
    }
}
