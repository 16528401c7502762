/*
 * Supplies the composition exports that wire this host application together: a shared startup-info
 * object, a console sink, the main application host, a system-information provider and a telemetry
 * service. MainApplication imports the startup info and registers its own shutdown and restart
 * handlers with ApplicationControl. Restart either hands off to ApplicationControl.Shutdown or
 * records a flag and exit code and then closes the main window. When shutdown completes, the host
 * may launch a separate runner executable built from startup settings, then relaunches this
 * process if a restart was requested, and finally ends the WPF application. The system-information
 * class hands out a fixed assembly list and an empty feature list.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Plugin;
using Cognex.Designer.VisionPro.Common;
using Cognex.Designer.VisionPro.Implementation;
using Cognex.Diagnostics.Logging;

namespace App.Startup
{
    /// <summary>
    /// Exported as a shared IStartupInfo, so every importer, MainApplication included, gets one
    /// instance of the inherited startup info; the class adds no members.
    /// </summary>
    [Shared]
    [Export(typeof(IStartupInfo))]
    internal class SharedStartupInfo : Cognex.Designer.VisionPro.Implementation.StartupInfo
    {
    }
}

namespace App.Logging
{
    /// <summary>
    /// Shared IConsole export; every overload ends in the empty Write below, so messages,
    /// parameters and exceptions are all dropped.
    /// </summary>
    [Export(typeof(IConsole))]
    [Shared]
    internal class ConsoleSink : IConsole
    {
        public void Write(string message, LogLevel level)
        {
        }

        public void Write(string message, LogLevel level, IDictionary<object, object> parameters)
        {
            Write(message, level);
        }

        public void Write(IConsoleMessage consoleMessage)
        {
            WriteException(consoleMessage.Message, consoleMessage.Level, consoleMessage.Exception);
        }

        public void WriteException(string message, LogLevel level, Exception exception)
        {
            Write(message, level);
        }
    }
}

namespace App.Host
{
    /// <summary>
    /// Shared IHostApplication export whose constructor arguments are supplied by the composition
    /// container.
    /// </summary>
    [Export(typeof(IHostApplication))]
    [Shared]
    internal class MainApplication : HostApplicationBase
    {
        private static readonly ILogger sLog = LogManager.GetLogger(typeof(MainApplication));
        private readonly IStartupInfo m_startupInfo;
        /// <summary>
        /// Set only by Restart and read in the finally block of OnShutdownComplete to decide
        /// whether to relaunch this process.
        /// </summary>
        private bool m_restart;
        /// <summary>
        /// Exit code passed to Restart, reused as the default Runtime.InitialConnectTimeout value
        /// when relaunching.
        /// </summary>
        private int m_exitCode;

        [ImportingConstructor]
        public MainApplication(IApplicationServiceController serviceController, IStartupInfo startupInfo) :
            base(serviceController)
        {
            // Routes ApplicationControl shutdown and restart requests to this class's private
            // handlers; the Restart handler reads m_startupInfo, which is assigned before that
            // handler is registered.
            ApplicationControl.OverrideShutdown(Shutdown);
            m_startupInfo = startupInfo;
            ApplicationControl.OverrideRestart(Restart);
        }

        protected override void OnShutdownComplete()
        {
            // The runner launch happens only when both TriggerRunner and SendGenerateTrigger exist
            // and the resolution is non-null; the early returns still run the finally block, so
            // restart and shutdown happen either way.
            try
            {
                if (!m_startupInfo.Exists("TriggerRunner"))
                    return;

                if (!m_startupInfo.Exists("SendGenerateTrigger"))
                    return;

                var resolution = m_startupInfo.Get("SendGenerateTrigger");
                if (resolution == null)
                    return;

                var arguments = $"\"Resolution={EscapeArgument(resolution)}\"";

                var ipAddress = m_startupInfo.Get("IpAddress");
                if (!string.IsNullOrEmpty(ipAddress))
                {
                    arguments += $" \"IpAddress={EscapeArgument(ipAddress)}\"";
                }

                // The runner is expected beside the application in its base directory and is
                // started by full path.
                var flexTriggerRunnerPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "flexTriggerRunner.exe");

                var processStartInfo = new ProcessStartInfo(flexTriggerRunnerPath, arguments)
                {
                    UseShellExecute = false
                };
                var flexTriggerRunner = new Process
                {
                    StartInfo = processStartInfo
                };
                // Started without waiting; the Process object is not kept, so the runner's exit is
                // not observed.
                flexTriggerRunner.Start();
            }
            catch (Exception ex)
            {
                // Any failure while building or starting the runner is logged and swallowed so
                // shutdown still continues.
                sLog.ErrorException("Error starting VisionPro Trigger Runner", ex);
            }
            finally
            {
                // The relaunch is started before Application.Current.Shutdown, while this process
                // is still running.
                if (m_restart)
                {
                    RestartProcess();
                }

                Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// Relaunches the current executable with this process's arguments, minus the first one
        /// containing ".exe", plus a Runtime.InitialConnectTimeout argument; nothing is started if
        /// the main module path is unavailable.
        /// </summary>
        private void RestartProcess()
        {
            var moduleName = System.Diagnostics.Process.GetCurrentProcess().MainModule?.FileName;
            if (moduleName == null)
                return;

            var startInfo = new ProcessStartInfo(moduleName);

            var args = Environment.GetCommandLineArgs().ToList();
            var exe = args.FirstOrDefault(a => a.Contains(".exe"));
            var defaultTimeout = $"Runtime.InitialConnectTimeout={m_exitCode}";

            if (exe != null)
            {
                args.Remove(exe);

                var parts = exe.Split('=');
                int timeout;
                // If the removed argument has text after its first '=' that parses as an integer,
                // that timeout is kept but raised to at least 10000, so 5000 becomes 10000 and
                // 20000 stays 20000; otherwise the exit-code default is used.
                if (parts.Length > 1 && int.TryParse(parts[1], out timeout))
                {
                    exe = $"Runtime.InitialConnectTimeout={Math.Max(10000, timeout)}";
                }
                else
                {
                    exe = defaultTimeout;
                }
            }
            else
            {
                exe = defaultTimeout;
            }

            args.Add(exe);

            // Each argument is quoted only when needed, and the results are joined with spaces
            // into one command line.
            startInfo.Arguments = string.Join(" ", args.Select(QuoteArgument).ToArray());
            System.Diagnostics.Process.Start(startInfo);
        }

        /// <summary>
        /// Prepares a value for use inside double quotes: embedded quotes become \" and the run of
        /// trailing backslashes is doubled, so it cannot escape the closing quote; C:\dir\ becomes
        /// C:\dir\\.
        /// </summary>
        private static string EscapeArgument(string value)
        {
            var escaped = value.Replace("\"", "\\\"");
            return escaped + new string('\\', escaped.Length - escaped.TrimEnd('\\').Length);
        }

        private static string QuoteArgument(string argument)
        {
            // An argument with no space, tab or quote passes through unchanged; an empty argument
            // becomes "" so it still counts as one argument, and a b becomes "a b".
            if (argument.Length > 0 && argument.IndexOfAny(new[] { ' ', '\t', '"' }) < 0)
                return argument;

            return "\"" + EscapeArgument(argument) + "\"";
        }

        private void Restart(int exitCode)
        {
            // When the runner is configured, using the same three checks as OnShutdownComplete, a
            // restart request becomes a plain shutdown; m_restart stays false, so the runner is
            // launched instead of a new copy of this process.
            if ((m_startupInfo.Exists("TriggerRunner") && m_startupInfo.Exists("SendGenerateTrigger"))
                && m_startupInfo.Get("SendGenerateTrigger") != null)
            {
                ApplicationControl.Shutdown();
                return;
            }

            m_restart = true;
            m_exitCode = exitCode;
            // The flag and exit code are set before the window closes, which is the same step
            // Shutdown takes.
            Application.Current.MainWindow.Close();
        }

        private void Shutdown()
        {
            Application.Current.MainWindow.Close();
        }
    }
}

namespace App.SystemInfo
{
    [Export(typeof(SystemInformationBase))]
    [Shared]
    [Export(typeof(ISystemInformation))]
    internal class AppSystemInformation : SystemInformationBase
    {
        /// <summary>
        /// Fixed assembly list built once in the constructor and returned unchanged by
        /// SystemAssemblies.
        /// </summary>
        private readonly IEnumerable<Assembly> Assemblies;
        private readonly string[] m_additionalFeatures;

        public AppSystemInformation()
        {
            Assemblies = new List<Assembly>
            {
                Cognex.Designer.Communications.AssemblyReference.Get,
                Cognex.Designer.Core.AssemblyReference.Get,
                Cognex.Designer.Database.AssemblyReference.Get,
                Cognex.Designer.Devices.AssemblyReference.Get,
                Cognex.Designer.Devices.IO.AssemblyReference.Get,
                Cognex.Designer.Editor.AssemblyReference.Get,
                Cognex.Designer.Editor.WPF.AssemblyReference.Get,
                Cognex.Designer.Implementation.AssemblyReference.Get,
                Cognex.Designer.Recipes.AssemblyReference.Get,
                Cognex.Designer.Resources.AssemblyReference.Get,
                Cognex.Designer.Scripting.AssemblyReference.Get,
                Cognex.Designer.Sequences.AssemblyReference.Get,
                Cognex.Designer.Serialization.Json.AssemblyReference.Get,
                Cognex.Designer.UI.Utils.AssemblyReference.Get,
                Cognex.Designer.Utils.AssemblyReference.Get,
                Cognex.Designer.WebServices.AssemblyReference.Get,
                Cognex.Designer.WebHMI.Controls.AssemblyReference.Get,
                typeof(Cognex.Remoting.CogSocket.CogSocketMessage).Assembly,
                Cognex.Designer.Scripting.JavaScript.AssemblyReference.Get,
                Cognex.Designer.Alarms.AssemblyReference.Get,
                Cognex.Designer.AuditTrail.AssemblyReference.Get,
                Cognex.Designer.Authentication.AssemblyReference.Get,
                Cognex.Designer.Components.AssemblyReference.Get,
                Cognex.Designer.Database.Services.AssemblyReference.Get,
                Cognex.Designer.HMI.AssemblyReference.Get,
                Cognex.Designer.HMI.Controls.AssemblyReference.Get,
                Cognex.Designer.Imaging.AssemblyReference.Get,
                Cognex.Designer.Modbus.AssemblyReference.Get,
                Cognex.Designer.OpcUa.AssemblyReference.Get,
                Cognex.Designer.Plugin.AssemblyReference.Get,
                Cognex.Designer.PerformanceProfiler.AssemblyReference.Get,
                Cognex.Designer.ProjectLocalization.AssemblyReference.Get,
                Cognex.Designer.Scripting.CSharp.AssemblyReference.Get,
                Cognex.Designer.TwinCAT.ADS.AssemblyReference.Get,
                Cognex.Designer.VisionPro.AssemblyReference.Get,
                Cognex.Designer.VisionPro.CommCard.AssemblyReference.Get,
                Cognex.Designer.VisionPro.Common.AssemblyReference.Get,
                Cognex.Designer.VisionPro.Compatibility.AssemblyReference.Get,
                Cognex.Designer.VisionPro.Controls.AssemblyReference.Get,
                Cognex.Designer.VisionPro.Controls.Extended.AssemblyReference.Get,
                Cognex.Designer.VisionPro.Implementation.AssemblyReference.Get,
                Cognex.Designer.VisionPro.Projects.AssemblyReference.Get,
                Cognex.Designer.Windows.AssemblyReference.Get
            };

            m_additionalFeatures = new string[]{};

            // ExecutingAssembly is the assembly that contains this class, and the
            // additional-feature list above is empty.
            ExecutingAssembly = GetType().Assembly;
        }

        public override IEnumerable<Assembly> SystemAssemblies
        {
            get { return Assemblies; }
        }

        protected override string[] AdditionalFeatures
        {
            get { return m_additionalFeatures; }
        }
    }
}

namespace App.Telemetry
{
    /// <summary>
    /// Shared telemetry export that inherits the no-op base unchanged.
    /// </summary>
    [Export(typeof(ITelemetryService))]
    [Shared]
    internal class AppTelemetryService : NoOpTelemetryService
    {
    }
}
