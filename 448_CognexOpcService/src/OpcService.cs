/*
 * Hosts an OPC server as a Windows service, and also serves as a command-line tool that installs,
 * uninstalls, starts and stops the service or sets its start mode. When Main gets no recognised
 * switch, it hands a new instance to the service control manager. OnStart then starts Run on its
 * own thread and blocks on _ServerInitialized while that thread loads the configuration, tags and
 * sensor connections and initializes remoting. Run then pumps a Windows Forms message loop until
 * OnStop calls Application.Exit, and afterwards it disposes the server. Status and errors go
 * through WriteEventLog, which traces them and writes them to the event log captured in OnStart.
 */
using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using Cognex.InSight.Opc.Server;
using Microsoft.Win32;

namespace Cognex.OpcService
{
    using ServiceBase = System.ServiceProcess.ServiceBase; // the library also holds a namespace ServiceBase (part 062)
    public class OpcService : ServiceBase
    {
        /// <summary>
        /// Its level is read by name from the application's configuration and decides which
        /// messages are traced. Errors are traced at the Error level and everything else at the
        /// Info level.
        /// </summary>
        private static readonly TraceSwitch _ServiceSwitch =
            new TraceSwitch("OpcService", "Trace Level");

        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose when disposing is true.
        /// </summary>
        private Container components;

        /// <summary>
        /// Public Constructor for WindowsService.
        /// - Put all of your Initialization code here.
        /// </summary>
        public OpcService()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The main entry point for the process. Input parameters:
        /// /install - Install as a service
        /// /uninstall - Uninstall the service
        /// otherwise - Start normally
        /// </summary>
        private static int Main(string[] args)
        {
            // When there are no arguments, or the first argument matches none of the switches
            // below, control falls through and the process runs as a service under the service
            // control manager.
            if (args.Length != 0)
            {
                if (args[0] == "/install")
                {
                    try
                    {
                        // Runs the installers in this assembly. Any failure is printed and
                        // reported as exit code 1.
                        ManagedInstallerClass.InstallHelper(new[]
                                                                {
                                                                    "/AssemblyName",
                                                                    Assembly.GetExecutingAssembly()
                                                                        .GetName().Name
                                                                });
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("An error occurred while installing the service:\n" + ex);
                        return 1;
                    }
                    return 0;
                }
                if (args[0] == "/uninstall")
                {
                    try
                    {
                        ManagedInstallerClass.InstallHelper(new[]
                                                                {
                                                                    "/u",
                                                                    "/AssemblyName",
                                                                    Assembly.GetExecutingAssembly()
                                                                        .GetName().Name
                                                                });
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("An error occurred while uninstalling the service:\n" + ex);
                        return 1;
                    }
                    return 0;
                }
                if (args[0] == "/startservice")
                {
                    try
                    {
                        ServiceController controller = GetServiceController();
                        // The exit code is 0 only when the service exists, was Stopped and then
                        // reached Running. A missing service, a service already running, or any
                        // exception yields 1. WaitForStatus has no timeout here, so this call can
                        // block until the service starts.
                        if (controller != null && controller.Status == ServiceControllerStatus.Stopped)
                        {
                            controller.Start();
                            controller.WaitForStatus(ServiceControllerStatus.Running);
                            return 0;
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("An error occurred while starting the service:\n" + ex);
                    }
                    return 1;
                }
                if (args[0] == "/stopservice")
                {
                    try
                    {
                        ServiceController controller = GetServiceController();
                        // Mirrors /startservice: success requires the service to be Running and
                        // then reach Stopped, and the wait has no timeout.
                        if (controller != null && controller.Status == ServiceControllerStatus.Running)
                        {
                            controller.Stop();
                            controller.WaitForStatus(ServiceControllerStatus.Stopped);
                            return 0;
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("An error occurred while stopping the service:\n" + ex);
                    }
                    return 1;
                }
                if (args[0] == "/startupmode")
                {
                    try
                    {
                        // The key is opened for writing. If it is absent, nothing is written and
                        // the command still returns 0.
                        RegistryKey key =
                            Registry.LocalMachine.OpenSubKey(
                                @"SYSTEM\CurrentControlSet\Services\Cognex.InSight.OpcServer", true);
                        if (key != null)
                        {
                            int value = 0;
                            // args[1] is read without a length check, so a missing mode throws, is
                            // caught below and gives exit code 1. An unrecognised mode leaves
                            // value at 0, so Start is not written, yet the result is still 0.
                            // Example: "/startupmode manual" writes Start = 3.
                            switch (args[1])
                            {
                                case "automatic":
                                    value = 2;
                                    break;
                                case "manual":
                                    value = 3;
                                    break;
                                case "disabled":
                                    value = 4;
                                    break;
                            }
                            if (value != 0)
                                key.SetValue("Start", value);
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("An error occurred while setting the service mode:\n" + ex);
                        return 1;
                    }
                    return 0;
                }
                if (args[0] == "/start")
                {
                    // Console mode runs the same start-up path as the service, with OnStart
                    // blocking until the server thread signals. The loop then keeps the process
                    // alive indefinitely, so Main never returns from this branch.
                    new OpcService().OnStart(null);
                    while (true)
                    {
                        Thread.Sleep(1000);
                    }
                }
            }
            ServiceBase[] ServicesToRun = new ServiceBase[] { new OpcService() };
            ServiceBase.Run(ServicesToRun);
            return 0;
        }

        private static ServiceController GetServiceController()
        {
            // Scans every installed service for an exact name match. It returns null when none is
            // found, and the callers treat that as failure.
            foreach (ServiceController controller in ServiceController.GetServices())
            {
                if (controller.ServiceName == "Cognex.InSight.OpcServer")
                {
                    return controller;
                }
            }
            return null;
        }

        private void InitializeComponent()
        {
            components = new Container();
            this.ServiceName = "OpcService";
        }


        #region Service Members

        /// <summary>
        /// Static and shared between two threads: the Run thread creates and disposes it, and
        /// OnStop reads it to disconnect clients. Run resets it to null only after a fault.
        /// </summary>
        private static OpcServer _Server;
        private Thread _MainThread;
        /// <summary>
        /// Starts unsignalled. Run sets it after remoting is initialized, or in its fault handler,
        /// and that is what releases the wait in OnStart.
        /// </summary>
        private readonly ManualResetEvent _ServerInitialized = new ManualResetEvent(false);

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Set things in motion so your service can do its work.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            _EventLog = EventLog; // grab this reference since the base member gets shutdown before owr thread exits
            Trace.WriteLineIf(_ServiceSwitch.TraceInfo, "Starting OPC Service Main Thread", "Opc Service");
            _MainThread = new Thread(Run);
            _MainThread.Start();
            // Holds the start request until Run signals, so the service reports started only after
            // configuration loading and remoting setup have finished or failed.
            _ServerInitialized.WaitOne();
            Trace.WriteLineIf(_ServiceSwitch.TraceInfo, "OPC Service Main Thread Started", "Opc Service");
        }

        private void Run()
        {
            try
            {
                Trace.WriteLineIf(_ServiceSwitch.TraceInfo, "Initializing OpcServer", "Opc Service");
                // Exceptions raised on this thread's message loop are routed to
                // Application_ThreadException for logging.
                System.Windows.Forms.Application.ThreadException += Application_ThreadException;
                _Server = new OpcServer(false);
                WriteEventLog("OPC Server Initializing\n" + _Server.AboutWinTech, EventLogEntryType.Information);

                OpcServerConfiguration cfg = null;
                // Failures in configuration loading, tag loading or sensor connection are logged
                // here and do not stop start-up. Remoting is still initialized and the message
                // loop still runs.
                try
                {
                    Trace.WriteLineIf(_ServiceSwitch.TraceInfo, "Loading Config", "Opc Service");
                    cfg = _Server.LoadConfig(_Server.DefaultConfigFile);
                    if (cfg != null)
                    {
                        cfg.InitializeThreadCulture();

                        // With no sensors configured, tag loading and sensor connection are
                        // skipped entirely.
                        if (cfg.InSightConfigs.Length == 0)
                        {
                            WriteEventLog("RunServer VerifyConfigs: config contains no sensors", EventLogEntryType.Information);
                        }
                        else
                        {
                            OpcServerState state = _Server.LoadTags(cfg);
                            // This code treats OpcSuspended as the normal result of loading tags.
                            // Any other state is logged together with ErrorReason, and the
                            // connection is attempted either way.
                            if (state != OpcServerState.OpcSuspended)
                            {
                                WriteEventLog(string.Format("RunServer LoadTags: {0} {1}", state, _Server.ErrorReason), EventLogEntryType.Information);
                            }
                            state = _Server.ConnectToInSights();
                            // In the same way, OpcRunning is the expected result of connecting,
                            // and any other state is logged.
                            if (state != OpcServerState.OpcRunning)
                            {
                                WriteEventLog(string.Format("RunServer LoadTags: {0} {1}", state, _Server.ErrorReason), EventLogEntryType.Information);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteEventLog("RunServer LoadConfig: " + ex.Message + "\n\n" + ex.StackTrace, EventLogEntryType.Error);
                }
                _Server.InitializeRemoting();
                _ServerInitialized.Set();
                WriteEventLog("OPC Server Started", EventLogEntryType.Information);
                // Pumps messages on this thread, with no form, until OnStop calls
                // Application.Exit. Only then is the server disposed.
                System.Windows.Forms.Application.Run();
                if (_Server != null)
                    _Server.Dispose();
            }
            catch (Exception ex)
            {
                WriteEventLog("General Server Fault: " + ex.Message + "\n\n" + ex.StackTrace, EventLogEntryType.Error);
                // Signals here as well, so OnStart is not left waiting when start-up throws.
                _ServerInitialized.Set();
                // A server that was made is released. Its Dispose may be the step that threw, and a
                // second throw must not leave this handler.
                try
                {
                    if (_Server != null)
                        _Server.Dispose();
                }
                catch (Exception)
                {
                }
                _Server = null;
            }
        }

        /// <summary>
        /// Stop this service.
        /// </summary>
        protected override void OnStop()
        {
            WriteEventLog("Stopping OPC Server", EventLogEntryType.Information);
            try
            {
                if (_Server != null)
                {
                    _Server.DisconnectOpcClients();
                }
                // Ends the message loop in Run, which then disposes the server on its own thread.
                System.Windows.Forms.Application.Exit();
                if (_MainThread != null)
                {
                    // Waits at most 10000 ms for Run to finish. If disposal takes longer, OnStop
                    // returns anyway.
                    _MainThread.Join(10000);
                }
            }
            catch (Exception ex)
            {
                WriteEventLog("Error shutting down server: " + ex.Message + "\n\n" + ex.StackTrace, EventLogEntryType.Error);
            }
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // A null exception is logged as the prefix alone.
            WriteEventLog("General Server Fault: " + (e.Exception == null ? "" : e.Exception.ToString()), EventLogEntryType.Error);
        }

        /// <summary>
        /// Static so that the static handlers can log through it. It stays null until OnStart
        /// assigns it.
        /// </summary>
        private static EventLog _EventLog;
        private static void WriteEventLog(string message, EventLogEntryType type)
        {
            try
            {
                // Any failure is swallowed, including a null _EventLog before OnStart has run, so
                // logging never throws to its caller.
                Trace.WriteLineIf(type == EventLogEntryType.Error ? _ServiceSwitch.TraceError : _ServiceSwitch.TraceInfo, message, "Opc Service");
                _EventLog.WriteEntry(message, type);
            }
            catch
            {
            }
        }

        #endregion
    }
}
