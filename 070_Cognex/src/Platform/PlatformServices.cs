/*
 * Runs the host-side platform as a lazily built singleton that starts, watches and stops a
 * controller runtime and the network services around it. One plain-text monitor pipe and three
 * JSON command pipes feed handlers that change the saved PlatformConfiguration and then save, stop
 * or restart. Starting goes through StartController: it connects the controller pipe, starts the
 * camera configuration, collects registered ports, opens a Nancy web host on a free loopback port
 * and starts the CogNamer server, and it records the outcome in PersistentState and the
 * _inFailsafe flag. A ten-second timer then polls the controller and forces a failsafe restart
 * when a runtime process stops running. Stop tears the same pieces down, and _runningState keeps
 * start and stop from overlapping.
 */
using Cognex.CameraConfig;
using Cognex.CogNamer.Client;
using Cognex.CogNamer.Client.Attributes;
using Cognex.Diagnostics;
using Cognex.Extensions;
using Cognex.SoftwareController.Common;
using Cognex.SoftwareController.Common.WindowsCredential;
using Cognex.Utilities.Sdk;
using Cognex.Utilities.Sdk.Internal;
using Cognex.Utilities.Sdk.InSightController.StateService;
using Nancy;
using Nancy.Hosting.Self;
using Newtonsoft.Json;
using NamedPipe;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Security.Authentication;
using System.Security.Principal;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;

namespace Cognex.Platform
{
    /// <summary>
    /// One instance serves both interfaces. Most of its state lives in fields that the start, stop
    /// and message paths change without a common lock. _syncRoot guards only singleton creation,
    /// persistent-state load and save, ControllerState, Dispose and a few pipe commands.
    /// </summary>
    public class PlatformServices : ISystemServices, ICameraServices
    {
        /// <summary>
        /// Static lock shared by singleton creation and by the instance members that need mutual
        /// exclusion, so one lock orders both kinds of access.
        /// </summary>
        private static readonly object _syncRoot = new object();
        /// <summary>
        /// Placeholder token that UpdateOverlordConfig replaces in the configuration text before it
        /// is sent back to the controller; every occurrence is replaced, not just the first.
        /// </summary>
        private const string ProductTypeString = "$PRODUCT_TYPE$";
        /// <summary>
        /// Set only by the setToEmulationMode pipe command and never cleared in this class, so once
        /// it is set, later MonitorOn messages no longer start the runtime.
        /// </summary>
        private bool _isEmulationMode;
        private NancyHost _httpServer;
        private PlatformStateManager _manager;
        /// <summary>
        /// Process id of cogss3_srv seen at the last check. Zero means no id has been recorded yet,
        /// which EvaluateStateOfCognexSecurityService treats as a first observation rather than a
        /// change.
        /// </summary>
        private int _cogss3pid;
        /// <summary>
        /// Lifecycle flag moved through Stopped, Starting, Running and Stopping. StartController
        /// only proceeds from Stopped, or from Stopping once it settles, and Stop only proceeds
        /// from Running.
        /// </summary>
        private PlatformServiceRunningState _runningState = PlatformServiceRunningState.Stopped;
        /// <summary>
        /// Ports advertised through CogNamer. The list is rebuilt on each start, filled from the
        /// controller and then extended with the cog-mnt maintenance entry.
        /// </summary>
        private List<Network.RegisteredPort> _services = new List<Network.RegisteredPort>();
        /// <summary>
        /// True while the controller is treated as failed. It decides the CogNamer application
        /// state, whether camera models are read and whether the status timer triggers another
        /// restart.
        /// </summary>
        private bool _inFailsafe;
        /// <summary>
        /// Latches after one security-service recovery restart. Nothing in this class clears it, so
        /// at most one such restart is attempted per instance.
        /// </summary>
        private bool _secureServiceRecoveryAttempted;
        private readonly string LogDirectory = System.IO.Path.Combine(PlatformConfiguration.DataFolderPath, @"log");
        /// <summary>
        /// Already an absolute path under the log folder. InstallMsi passes it to msiexec as the
        /// log target, and MsexecFileUpdate watches for changes to a file with its name,
        /// installer.log.
        /// </summary>
        private readonly string InstallLogFile = System.IO.Path.Combine(PlatformConfiguration.DataFolderPath, @"log\installer.log");
        private readonly string WorkingBackupDirectory = Path.Combine(PlatformConfiguration.DataFolderPath, @"backup");

        /// <summary>
        /// Product information advertised to CogNamer and the web host. StartController sets it to
        /// null at the start of each run and always replaces it with a non-null value before
        /// StartOverlord reads it.
        /// </summary>
        ProductInfo _info;
        public PersistentState PersistentState => _persistentState;
        public bool InFailsafe => _inFailsafe;

        static PlatformServices _instance;
        public static PlatformServices Instance
        {
            get
            {
                // Creating the instance under the lock means concurrent first callers get one
                // object. The constructor does not throw: a failure sets _failure instead, and
                // that flag later blocks both start and stop.
                lock (_syncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new PlatformServices();
                    }

                    return _instance;
                }
            }
        }

        private PersistentState _persistentState;
        private PlatformConfiguration _configuration;
        private NamedPipe.Client _controllerClient;
        private NamedPipe.Client _monitorClient;
        private NamedPipe.Server _serverToMonitor;
        private NamedPipe.Server _commandsFromShellPipe;
        private NamedPipe.Server _commandsFromManagerPipe;
        private NamedPipe.Server _commandsFromCliPipe;
        /// <summary>
        /// Snapshot of _services taken before the maintenance port is added, so Ports and the
        /// runtime HTTP lookup in GetCameraVendorModelString only see controller-registered ports.
        /// It stays null until StartController first reaches that step.
        /// </summary>
        private List<Network.RegisteredPort> _controllerPorts;
        /// <summary>
        /// Set only when the constructor catches an exception. VerifyRunningStateIsOkayToStart and
        /// Stop both refuse to act while it is true, so a failed construction leaves the instance
        /// inert.
        /// </summary>
        private readonly bool _failure;

        /// <summary>
        /// Camera name to display model string. ReadCameraModels fills it and Create falls back to
        /// the configured model when a name is missing, for example when models were skipped in
        /// failsafe.
        /// </summary>
        private Dictionary<string, string> _cameraModelMap = new Dictionary<string, string>();

        // Note this object is used instead of a real service, because the NamedPipes used here
        // only support static methods which are replacable.
        private CameraConfiguration _cameraConfig;
        private ProductInfo _cachedPcProductInfo = new ProductInfo();
        public InSightControllerState _controllerState;
        /// <summary>
        /// Binary semaphore that serializes CogNamer start, stop and restart. The Internal variants
        /// assume the caller already holds it.
        /// </summary>
        private readonly SemaphoreSlim _cogNamerServiceMutex = new SemaphoreSlim(1);

        PlatformServices()
        {
            // Turning off the 100-Continue handshake applies process-wide to
            // ServicePointManager-based HTTP requests, so request bodies are sent without first
            // waiting for a server go-ahead.
            ServicePointManager.Expect100Continue = false;

            try
            {
                // The logger is created first so that any failure in the rest of the constructor
                // can still be logged by the catch below.
                Logging.CreateLogger();
                AppDomain.CurrentDomain.UnhandledException += PlatformUnhandledException;
                // The assembly resolver is registered before the persistent state and
                // configuration are loaded, so any JSON assembly load that fails normal binding
                // during those steps goes through it.
                RedirectNewtonsoftJson();
                LoadPersistentState();

                // Load(false, …) can return null. The second call with true builds defaults and is
                // saved at once, so the next start reads a file instead of repeating the fallback.
                // The fallback mode argument depends on whether emulation is licensed.
                _configuration = PlatformConfiguration.Load(false, SecurityFeature.MaxCameraNumber,
                    SecurityFeature.IsEmulationAllowed ? PlatformMode.ViDiPcEmulationColor : PlatformMode.Invalid);
                if (_configuration == null)
                {
                    Logging.LogError("Platform: configuration not found, using defaults.");
                    _configuration = PlatformConfiguration.Load(true, SecurityFeature.MaxCameraNumber,
                        SecurityFeature.IsEmulationAllowed ? PlatformMode.ViDiPcEmulationColor : PlatformMode.Invalid);
                    PlatformConfiguration.Save(_configuration);
                }

                // The pipe servers are opened before any automatic start, so monitor and control
                // messages can arrive while the controller is still coming up.
                SetupServerConnection();

                // Windows-startup installs always run in production mode here. The start task is
                // not awaited, so exceptions thrown after its first await do not reach this catch.
                if (_configuration.StartupMode == PlatformStartupMode.WindowStartup)
                {
                    _configuration.CurrentOperationMode = PlatformMode.ViDiPcProduction;
                    StartController(false).IgnoreResult();
                }
            }
            catch (Exception ex)
            {
                // _failure is readonly and is assigned only here. Once it is true, the instance
                // refuses every later start or stop.
                _failure = true;
                Logging.Log("Platform: Failure to create SystemServices\n" + ex, EventLogEntryType.Error);
            }
        } 

        /// <summary>
        /// Releases the pipe servers and the status timer only. A running controller, web host and
        /// CogNamer server are not stopped here, which is why a non-Stopped state is logged as a
        /// warning.
        /// </summary>
        public void Dispose()
        {
            try
            {
                lock (_syncRoot)
                {
                    if (_runningState != PlatformServiceRunningState.Stopped)
                        Logging.LogWarning("Platform is disposed without closing");

                    _serverToMonitor?.Dispose();
                    _serverToMonitor = null;

                    _commandsFromShellPipe?.Dispose();
                    _commandsFromShellPipe = null;

                    _commandsFromManagerPipe?.Dispose();
                    _commandsFromManagerPipe = null;

                    _commandsFromCliPipe?.Dispose();
                    _commandsFromCliPipe = null;

                    StopPlatformStatusTimer();
                }

            }
            catch (Exception ex)
            {
                Logging.LogError("Platform: Failure in dispose:\n{0}", ex);
            }
        }

        public InSightControllerState ControllerState { get { lock (_syncRoot) { return _controllerState.Clone(); } } }
        /// <summary>
        /// Array copy of the controller port snapshot. Reading it before StartController has
        /// reached the snapshot step throws, because _controllerPorts is still null.
        /// </summary>
        public Network.RegisteredPort[] Ports => _controllerPorts.ToArray();
        public PlatformConfiguration PlatformConfiguration => _configuration;

        ///
        /// Reading and saving the State file
        ///
        public void LoadPersistentState()
        {
            lock (_syncRoot)
                _persistentState = PersistentState.Load();
        }

        /// <summary>
        /// The lock covers only the call that starts the save. The returned task can finish after
        /// the lock is released, so awaiting callers are not protected against concurrent changes.
        /// </summary>
        public Task SavePersistentState()
        {
            lock (_syncRoot)
                return PersistentState.Save(_persistentState);
        }

        #region MonitorMessageRequest

        /// <summary>
        /// Handles plain command strings from the monitor pipe and returns the reply text. A null
        /// request gets a null reply, the known commands answer OK, status JSON or ERROR, and
        /// unknown text is logged and answered with ERROR.
        /// </summary>
        private string MessageReceived(string message)
        {
            if (message == null)
                return null;

            switch (message)
            {
                case "MonitorOn":
                    Logging.LogInfo("Platform: Monitor notification that it is running");

                    // The runtime is auto-started only when a startup mode is configured, Windows
                    // startup is not in charge of launching it, and no setToEmulationMode command
                    // has been received. Otherwise the current mode is set to None in memory but
                    // not saved.
                    if (_configuration.StartupOperation.Mode != PlatformMode.None &&
                        _configuration.StartupMode != PlatformStartupMode.WindowStartup &&
                        !_isEmulationMode)
                    {
                        Logging.LogInfo("Platform: Monitor started, starting runtime");
                        _configuration.CurrentOperationMode = _configuration.StartupOperation.Mode;
                        PlatformConfiguration.Save(_configuration);
                        // Startup runs on the thread pool, so the pipe reply is returned without
                        // waiting for the connects and timeouts inside
                        // StartupControllerViaMonitor.
                        Task.Run(() =>
                        {
                            StartupControllerViaMonitor(false).IgnoreResult();
                        });
                    }
                    else
                    {
                        _configuration.CurrentOperationMode = PlatformMode.None;
                        Logging.LogInfo("Platform: Monitor started but not configured to start runtime");
                    }
                    break;

                case "ControllerAppFailed":
                    // The lock plus the _inFailsafe check mean that repeated failure notices
                    // trigger only one failsafe restart until a successful start clears the flag.
                    lock (_syncRoot)
                    {
                        if (!_inFailsafe)
                        {
                            Logging.LogInfo("Platform: Monitor notification that the runtime failed");
                            // SetToFailsafe with doSave false has no await, so it finishes
                            // synchronously. _inFailsafe is therefore already true when the next
                            // line reads it, and Restart receives true.
                            SetToFailsafe(PlatformStateError.Runtime).IgnoreResult();
                            Restart(_inFailsafe).IgnoreResult();
                        }
                    }
                    break;

                case "getStatus":
                    // Serializes a clone of the persistent state, so the JSON reflects one moment
                    // even if the state changes during serialization.
                    return JsonConvert.SerializeObject(PersistentState.Clone());

                case "MonitorOff":
                    Logging.LogInfo("Platform: Monitor notification that it has stopped");
                    Stop(false, false).IgnoreResult();
                    return "ERROR";

                default:
                    Logging.LogError("Platform: Unknown message received");
                    return "ERROR";
            }
            
            return "OK";
        }

        /// <summary>
        /// Shared by the shell, manager and CLI pipes. Each request is a JSON Message whose Url
        /// selects the action and whose Data carries a JSON payload; get actions answer with a
        /// Message, put actions answer with OK or ERROR.
        /// </summary>
        private string ControlMessageReceived(string message)
        {
            if (message == null)
                return null;

            Message opMessage = JsonConvert.DeserializeObject<Message>(message); 

            switch (opMessage.Url)
            {
                case @"getEmulationModes":
                    return JsonConvert.SerializeObject(new Message(@"getEmulationModes") { Data = JsonConvert.SerializeObject(_configuration.OperationModes) });

                case @"getCurrentEmulationMode":
                    return JsonConvert.SerializeObject(new Message(@"getCurrentEmulationMode") { Data = JsonConvert.SerializeObject(_configuration.CurrentOperationMode) });

                case @"getOperationalMode":
                    // Gathers the current mode, production host IP, adapter id, startup mode,
                    // emulation list, maintenance port and failsafe flag into one reply, so a
                    // client can render the full state with a single request.
                    return JsonConvert.SerializeObject(new Message(@"getOperationalMode") { Data = JsonConvert.SerializeObject(new OperationalMode
                    {
                        PlatformMode = _configuration.CurrentOperationMode,
                        ProductionHostIp = _configuration.HostIP,
                        ProductionNetworkId = _configuration.NetworkAdapterId,
                        StartupMode = _configuration.StartupMode,
                        EmulationSettings = _configuration.EmulationList,
                        MaintenancePort = _configuration.MaintenancePort,
                        Faulted = InFailsafe
                    })
                    });

                case @"putMode":
                    {
                        OperationalMode mode = JsonConvert.DeserializeObject<OperationalMode>(opMessage.Data);

                        lock (_syncRoot)
                        {
                            // Waits at most five seconds while holding _syncRoot, so other lock
                            // users stall for that time. The reply is OK whether the mode change
                            // finished, timed out or failed; failures only reach the log.
                            SetOperationMode(mode).Wait(TimeSpan.FromSeconds(5));
                            return @"OK";
                        }
                    }

                case @"putEmulationConfiguration":
                    {
                        OperationalMode config = JsonConvert.DeserializeObject<OperationalMode>(opMessage.Data);

                        lock (_syncRoot)
                        {
                            // Fire-and-forget, so OK is returned before the configuration is saved
                            // or the restart finishes.
                            SetEmulationConfig(config).IgnoreResult();
                            return @"OK";
                        }
                    }

                case "setToEmulationMode":
                    lock (_syncRoot)
                    {
                        // Only sets the flag. Its effect appears on the next MonitorOn message,
                        // which then skips starting the runtime.
                        _isEmulationMode = true;
                        return @"OK";
                    }

                default:
                    Logging.LogError("Platform: Unknown message received");
                    return "ERROR";
            }
        }

        #endregion

        /// <summary>
        /// Applies a requested mode, host IP, adapter and startup type, then chooses between saving
        /// only, stopping, or saving and restarting. Exceptions are logged and not rethrown, so
        /// callers cannot tell whether the change applied.
        /// </summary>
        private async Task SetOperationMode(OperationalMode mode)
        {
            try
            {
                // Capture current state for comparison later
                PlatformMode oldMode = _configuration.CurrentOperationMode;
                PlatformStartupMode startType = _configuration.StartupMode;
                string hostIp = _configuration.HostIP;
                string networkInterface = _configuration.NetworkAdapterId;

                // So we can restore the original state if the incoming prod IP info is missing.
                string newHostIp = mode.ProductionHostIp ?? _configuration.HostIP;
                string newNetworkInterface = mode.ProductionNetworkId ?? _configuration.NetworkAdapterId;

                // Evaluated before the configuration is overwritten. A change of StartupMode alone
                // does not count: switching only from monitor startup to Windows startup with the
                // same mode, IP and adapter just saves, and the new startup type takes effect on
                // the next restart.
                bool needToRestart =
                        _configuration.CurrentOperationMode != mode.PlatformMode ||
                        _configuration.HostIP != newHostIp ||
                        _configuration.NetworkAdapterId != newNetworkInterface;

                // Set configuration
                _configuration.CurrentOperationMode = mode.PlatformMode;
                _configuration.StartupMode = mode.StartupMode ?? _configuration.StartupMode;
                _configuration.HostIP = newHostIp;
                _configuration.NetworkAdapterId = newNetworkInterface;

                // Requesting None from None only saves. Requesting None from a running mode goes
                // through Stop(true, true), which writes None again and saves the configuration
                // itself.
                if (_configuration.CurrentOperationMode == PlatformMode.None)
                {
                    if (oldMode == PlatformMode.None)
                    {
                        Logging.Log($"Platform: Change saved, no restart needed currently running as {mode}, {startType} to {_configuration.StartupMode}", EventLogEntryType.Information);
                        PlatformConfiguration.Save(_configuration);
                    }
                    else
                    {
                        Logging.LogInfo("Platform: Operational Mode is set to None, stopping");
                        await Stop(true, true);
                    }
                }
                else
                {
                    if (needToRestart)
                    {
                        Logging.Log($"Platform: Restart needed {oldMode} to {mode}, {startType} to {_configuration.StartupMode}, {hostIp} to {_configuration.HostIP}, {networkInterface} to {_configuration.NetworkAdapterId}",
                            EventLogEntryType.Information);
                        await SaveAndRestart();
                    }
                    else
                    {
                        Logging.Log($"Platform: Change saved, no restart needed currently running as {mode}, {startType} to {_configuration.StartupMode}", EventLogEntryType.Information);
                        PlatformConfiguration.Save(_configuration);
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.LogError($"Platform: Exception in SetOperationMode\n{ex}");
            }
        }

        /// <summary>
        /// Copies emulation settings into the matching entry of OperationModes. If no entry
        /// matches, nothing changes but the configuration is still saved. A restart happens only
        /// when the edited mode is the one currently running.
        /// </summary>
        private async Task SetEmulationConfig(OperationalMode config)
        {
            try
            {
                _configuration.OperationModes.FirstOrDefault(c => c.PlatformMode == config.PlatformMode)?.UpdateEmulationSettings(config);
                
                if (_configuration.CurrentOperationMode != PlatformMode.None && _configuration.CurrentOperationMode == config.PlatformMode)
                {
                    await SaveAndRestart();
                }
                else
                {
                    PlatformConfiguration.Save(_configuration);
                }
            }
            catch (Exception ex)
            {
                Logging.LogError($"Platform: Exception in SetEmulationConfig\n{ex}");
            }
        }

        /// <summary>
        /// Picks the CogNamer device type for the current mode and, for some modes, swaps _info for
        /// the embedded product description. It requires _info to be non-null and does not catch a
        /// resource load failure.
        /// </summary>
        private void SetNetworkIdentification(ConfiguredOperationalMode config)
        {
            // The version and boot fields from the controller are saved first and written back at
            // the end, so only the model and description parts come from the embedded resource.
            string verId = _info.VersionID;
            string verStr = _info.VersionStr;
            string minVer = _info.MinVersion;
            string buildDate = _info.BootVersion;         

            // The four D90x modes use the StarfishEmu type with their own resources.
            // ViDiPcEmulationColor loads its resource but uses SwcEmu, and every other mode,
            // including production and a null config, keeps _info and uses SwcEmu.
            if (config?.PlatformMode == PlatformMode.D902M || config?.PlatformMode == PlatformMode.D905M || config?.PlatformMode == PlatformMode.D902C || config?.PlatformMode == PlatformMode.D905C)
            {
                SetCogNamerType(CogNamerNetworkDeviceType.StarfishEmu);
                _info = GetSystemProductInfo(config.PlatformMode);
            }
            else
            {
                if (config?.PlatformMode == PlatformMode.ViDiPcEmulationColor)
                {
                    _info = GetSystemProductInfo(config.PlatformMode);
                }
                SetCogNamerType(CogNamerNetworkDeviceType.SwcEmu);
            }

            _info.VersionID = verId;
            _info.VersionStr = verStr;
            _info.BootVersion = buildDate;
            _info.MinVersion = minVer;
        }

        /// <summary>
        /// Splits a 16-bit device code into its high and low bytes. For a value of 0x0203, Type
        /// becomes 2 and SubType becomes 3, and both are later cast to bytes for the CogNamer
        /// device record.
        /// </summary>
        private void SetCogNamerType(CogNamerNetworkDeviceType type)
        {
            _configuration.Type = (int) type >> 8;
            _configuration.SubType = (int) type & 0xFF;
        }

        /// <summary>
        /// The save has to come first, because StartController reloads the configuration from disk,
        /// and unsaved in-memory changes would otherwise be lost on restart.
        /// </summary>
        private async Task SaveAndRestart(bool failsafe=false)
        {
            PlatformConfiguration.Save(_configuration);
            await Restart(failsafe);
        }

        /// <summary>
        /// Monitor-startup path: asks the monitor to launch the runtime and then runs the normal
        /// start. If the connect or the request fails, the start still happens, but in failsafe.
        /// </summary>
        async Task StartupControllerViaMonitor(bool isFailsafe)
        {
            Logging.LogInfo("Platform: Connecting to the Runtime");

            // Start the app and connect to the pipe
            if (_monitorClient == null)
                _monitorClient = new NamedPipe.Client("MonitorChannel");

            try
            {
                // The token source gives the connect ten seconds. On timeout the cancellation
                // exception lands in the catch below and turns the start into a failsafe start.
                using (var cancelSrc = new CancellationTokenSource(TimeSpan.FromSeconds(10)))
                    await _monitorClient.Connect(cancelSrc.Token);

                // A reply other than OK is only logged. The start continues in normal mode, so a
                // monitor that refused the request is not treated as a failure here.
                if (await _monitorClient.Request("ControllerAppOn") != "OK")
                    Logging.LogError("Platform: ControllerAppOn failed or didn't return the expected value");
            }
            catch (Exception ex)
            {
                isFailsafe = true;
                Logging.LogError($"Platform: Unexpected error starting the controller process\n{ex}");
            }

            await StartController(isFailsafe);
        }

        /// <summary>
        /// Opens four named-pipe servers. The monitor channel uses MessageReceived, and the three
        /// control channels share ControlMessageReceived. Each server is disposed before it is
        /// replaced, so a repeated call does not leave two servers with the same pipe name.
        /// </summary>
        void SetupServerConnection()
        {
            try
            {
                _serverToMonitor?.Dispose();
                _serverToMonitor = new NamedPipe.Server("PlatformChannel");
                _serverToMonitor.RequestReceived += MessageReceived;
                _serverToMonitor.Run();

                _commandsFromShellPipe?.Dispose();
                _commandsFromShellPipe = new NamedPipe.Server("ShellToPlatformControlChannel");
                _commandsFromShellPipe.RequestReceived += ControlMessageReceived;
                _commandsFromShellPipe.Run();

                _commandsFromManagerPipe?.Dispose();
                _commandsFromManagerPipe = new NamedPipe.Server("ManagerToPlatformControlNamedPipe");
                _commandsFromManagerPipe.RequestReceived += ControlMessageReceived;
                _commandsFromManagerPipe.Run();

                _commandsFromCliPipe?.Dispose();
                _commandsFromCliPipe = new NamedPipe.Server("CliToPlatformControlNamedPipe");
                _commandsFromCliPipe.RequestReceived += ControlMessageReceived;
                _commandsFromCliPipe.Run();
            }
            catch (Exception ex)
            {
                Logging.LogError("Platform: Failure to create IPC:\n{0}", ex);
            }
        }

        /// <summary>
        /// Full start sequence. It returns early when VerifyRunningStateIsOkayToStart refuses, and
        /// otherwise leaves _runningState at Running only after the web host, CogNamer and the
        /// status timer are up. Errors along the way set failsafe rather than aborting.
        /// </summary>
        async Task StartController(bool isFailsafe)
        {
            // Reloading from disk discards any in-memory configuration change that was not saved.
            // This is why every change path saves before it restarts.
            _configuration = PlatformConfiguration.Load(false, SecurityFeature.MaxCameraNumber,
                SecurityFeature.IsEmulationAllowed ? PlatformMode.ViDiPcEmulationColor : PlatformMode.Invalid);

            if (!await VerifyRunningStateIsOkayToStart())
            {
                return;
            }

            // Marking Starting before any await makes a second concurrent start fail the guard
            // instead of running in parallel.
            _runningState = PlatformServiceRunningState.Starting;
            
            if (_persistentState == null)
            {
                LoadPersistentState();
            }

            // Set the startup state to ensure that Platform remediates if the controller doesn't go to Failsafe as intended
            _persistentState.InFailSafe = isFailsafe;
            PersistentState.State = PlatformState.Starting;

            Logging.LogInfo("Platform: Starting controller");
            // A new list drops the ports from the previous run. GetRegisteredPorts and the
            // maintenance entry refill it.
            _services = new List<Network.RegisteredPort>();
            _inFailsafe = isFailsafe;

            // Cleared so that stale product information from the previous run cannot be used.
            // ConnectControllerChannel or the default resource replaces it a few lines below.
            _info = null;
            bool installed = true;

            if (_configuration.StartupMode == PlatformStartupMode.WindowStartup)
            {
                Logging.LogInfo("Platform: Windows startup, start the controller service");
                // Installation is checked first. A missing service makes the start a NotInstalled
                // failsafe, while an already-running service is reused without restarting it.
                installed = Services.IsControllerServiceInstalled();
                
                // Start the windows service
                // The Controller Service may already be running from when the service was first installed.
                if (installed)
                {
                    if (!Services.IsControllerServiceRunning())
                    {
                        // A failed service start sets failsafe but does not return. The sequence
                        // goes on so that the web host and CogNamer still come up and report the
                        // failure.
                        if (!await Services.StartService("CognexSoftwareControllerService"))
                        {
                            await SetToFailsafe(PlatformStateError.FailedToStart);
                            Logging.LogError("Platform: The controller service failed to start.");
                        }
                    }
                }
                else
                {
                    _inFailsafe = true;
                    PersistentState.State = PlatformState.NotInstalled;
                    PersistentState.Error = PlatformStateError.None;
                    Logging.LogError("Platform: The controller service is not installed");
                }
            }
            else
            {
                if (!Services.IsInSightViDiPcRuntimeRunning())
                {
                    // Not awaited, but with doSave false it completes synchronously, so the
                    // failsafe flag and state are set before the next line runs.
                    SetToFailsafe(PlatformStateError.GeneralError).IgnoreResult();

                    Logging.LogError("Platform: In unexpected Failsafe; controller application is not running");
                }
            }

            // Returns null when the controller pipe cannot be reached. The default production
            // resource then stands in, so _info is non-null from here on.
            _info = await ConnectControllerChannel();
            if (_info == null)
            {
                Logging.LogError("Platform: Reverting to default system information");
                _info = GetSystemProductInfo(PlatformMode.ViDiPcProduction);
            }

            SetNetworkIdentification(_configuration.CurrentEmulationModeConfiguration);

            // A fresh feature object on every start. Only MaximumCameras is filled later, by
            // StartOverlord, or forced to 0 when the runtime is not licensed.
            _info.LicensedFeatures = new LicensedFeatures();

            // Only the process that matches the startup mode counts. For example, with Windows
            // startup and the service stopped, both flags are false, and the start becomes
            // failsafe even if nothing else went wrong.
            bool isServiceRunning = _configuration.StartupMode == PlatformStartupMode.WindowStartup && Services.IsControllerServiceRunning();
            bool isApplicationRunning = _configuration.StartupMode != PlatformStartupMode.WindowStartup && Services.IsInSightViDiPcRuntimeRunning();
            // Any one of an earlier failure, a pending firmware update, a missing service or a
            // runtime that is not running turns the start into a failsafe start.
            _inFailsafe = _inFailsafe || _persistentState.PendingFirmwareUpdate || !installed || !(isServiceRunning || isApplicationRunning);
            // The pending flag is cleared once it has been folded into _inFailsafe, so a firmware
            // update forces only one failsafe start.
            _persistentState.PendingFirmwareUpdate = false;

            if (_configuration.StartupMode == PlatformStartupMode.WindowStartup && _inFailsafe)
            {
                var serviceStatus = installed ? "Installed" : "Not Installed";
                var running = installed && Services.IsControllerServiceRunning() ? "Running" : "Not Running";
                Logging.Log($"Platform: In unexpected Failsafe; Controller services is {serviceStatus} and {running}", EventLogEntryType.Error);
            }

            if (!_inFailsafe)
            {
                _inFailsafe = _persistentState.PendingFirmwareUpdate;
                if (_inFailsafe)
                {
                    PersistentState.State = PlatformState.Failsafe;
                    PersistentState.Error = PlatformStateError.GeneralError;
                    Logging.LogInfo("Platform: Intentionally starting in failsafe, due to firmware update or platform operation");
                }
            }

            // Without a runtime license, the start is forced into failsafe and the advertised
            // camera limit becomes 0, overriding the value StartOverlord sets.
            if (!SecurityFeature.IsRuntimeEnabled)
            {
                Logging.LogError("Platform: Runtime license not found, going to failsafe the controller can not run");
                SetToFailsafe(PlatformStateError.NotLicensed).IgnoreResult();
                _configuration.IsLicensed = false;
                _info.LicensedFeatures.MaximumCameras = 0;
            }
            else
            {
                _configuration.IsLicensed = true;
                Logging.LogInfo("Platform: Runtime is licensed");
            }

            // Needs _info and _controllerClient from the steps above. It can switch to failsafe,
            // and it fills _services when the controller reports running.
            await StartOverlord();

            _configuration.LastStart = DateTime.Now;
            _persistentState.InFailSafe = _inFailsafe;
            _configuration.AtLastStartWasFaulted = _inFailsafe;

            _controllerPorts = _services.Select(x => x).ToList();   // Copy the information on the ports before to adding internals

            // Miscellaneous setup
            _configuration.MaintenancePort = Network.GetFreeTcpPort(IPAddress.Loopback);
            PlatformConfiguration.Save(_configuration);

            _services.Add(new Network.RegisteredPort(@"cog-mnt", _configuration.MaintenancePort));

            // Model lookup needs the runtime's HTTP port, so it is skipped in failsafe, and Create
            // then falls back to the configured model names.
            if (!_inFailsafe)
                await ReadCameraModels();

            // Start the Http
            _manager = new PlatformStateManager(this, LogDirectory, WorkingBackupDirectory, _info);
            Report($"Starting In-Sight ViDi PC at {DateTime.Now:O} ");
            Logging.LogInfo("Platform: Starting the web service");

            // The host listens only on localhost at the maintenance port. The name and type pairs
            // are passed unchanged to BootConfiguration together with the manager and folder
            // paths.
            _httpServer = new NancyHost(new Uri($@"http://localhost:{_configuration.MaintenancePort}"), 
                new BootConfiguration(_manager, PlatformConfiguration.DataFolderPath, LogDirectory, WorkingBackupDirectory, new List<KeyValuePair<string, Type>> 
                    {
                        new KeyValuePair<string, Type>(@"SysInfo", typeof(ProductInfo)),
                        new KeyValuePair<string, Type>(@"BackupState", typeof(BackupRestoreState)),
                        new KeyValuePair<string, Type>(@"FirmwareUpdateState", typeof(FirmwareUpdateState)),
                        new KeyValuePair<string, Type>(@"CameraConfiguration", typeof(CameraStatus)),
                        new KeyValuePair<string, Type>(@"CamUpdateState", typeof(CameraUpdateStatus)),
                        new KeyValuePair<string, Type>(@"InSightControllerState", typeof(InSightControllerState)),
                        new KeyValuePair<string, Type>(@"ProcessStatus", typeof(ProcessStatus)),
                        new KeyValuePair<string, Type>(@"RegisteredPort", typeof(Network.RegisteredPort)),
                        new KeyValuePair<string, Type>(@"PersistentState", typeof(PersistentState)),
                        new KeyValuePair<string, Type>(@"PlatformConfiguration", typeof(PlatformConfiguration)),
                        new KeyValuePair<string, Type>(@"CameraStatus", typeof(CameraStatus)),
                        new KeyValuePair<string, Type>(@"CamEmulation", typeof(CamEmulation)),
                        new KeyValuePair<string, Type>(@"licenseFeatures", typeof(LicensedFeatures)),
                    }),
                new HostConfiguration { UnhandledExceptionCallback = HttpUnhandledException });
                
            // CogNamer starts before the web host and advertises _services, which by now includes
            // cog-mnt and the controller ports.
            await StartCogNamer();

            _httpServer.Start();
            Report(@"Maintenance Port " + _configuration.MaintenancePort.ToString());

            // Verify that the security and auth services are okay before proceeding
            var okay = await EvaluateStateOfCognexSecurityService();
            if (!_secureServiceRecoveryAttempted && !okay)
            {
                Logging.LogInfo("Platform: Restarting controller due to security service failure");
                _secureServiceRecoveryAttempted = true;
                PersistentState.State = PlatformState.Starting;
                PersistentState.Error = PlatformStateError.None;
                await SavePersistentState();
                
                await SaveAndRestart();
            }
            else
            {
                // After a clean start the state becomes Running with no error. After a failsafe
                // start the state is set to Failsafe if some step left it at another value. Either
                // way it is saved.
                PersistentState.InFailSafe = _inFailsafe;
                if (!InFailsafe)
                {
                    PersistentState.State = PlatformState.Running;
                    PersistentState.Error = PlatformStateError.None;
                }
                else if (InFailsafe && PersistentState.State != PlatformState.Failsafe)
                {
                    PersistentState.State = PlatformState.Failsafe;
                }

                await SavePersistentState();
            }

            // Checks to see if the controller has gone into failsafe mode
            StartPlatformStatusTimer();
            _runningState = PlatformServiceRunningState.Running;
        }

        /// <summary>
        /// Refuses while Starting or Running, or after a constructor failure. When the state is
        /// Stopping it polls for up to two seconds, and it proceeds only if the state has reached
        /// Stopped by then.
        /// </summary>
        async Task<bool> VerifyRunningStateIsOkayToStart()
        {
            if ((_runningState != PlatformServiceRunningState.Stopped && _runningState != PlatformServiceRunningState.Stopping) || _failure)
            { 
                return false;
            }

            await WaitForRunningStateToChangeFrom(PlatformServiceRunningState.Stopping, TimeSpan.FromSeconds(2));

            if (_runningState != PlatformServiceRunningState.Stopped || _failure)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Polls every 200 ms. For example, with a two-second limit and a state stuck at Stopping,
        /// it returns after about ten checks without throwing, and the caller decides what the
        /// unchanged state means.
        /// </summary>
        async Task WaitForRunningStateToChangeFrom(PlatformServiceRunningState fromState, TimeSpan waitTime)
        {
            bool busyState = _runningState == fromState;
            var timer = Stopwatch.StartNew();

            while (busyState && timer.Elapsed < waitTime)
            {
                await Task.Delay(200);
                busyState = _runningState == fromState;
            }
        }

        /// <summary>
        /// Replaces any previous controller client and connects with a ten-second timeout. Any
        /// failure sets failsafe with ConnectionFailure and returns null instead of throwing.
        /// </summary>
        async Task<ProductInfo> ConnectControllerChannel()
        {
            ProductInfo info = null;

            Logging.LogInfo("Platform: Connecting to Controller channel");
            _controllerClient?.Dispose();
            _controllerClient = new NamedPipe.Client("ControllerChannel");

            // Connect to the controller
            try
            {
                using (var cancel = new CancellationTokenSource(TimeSpan.FromSeconds(10)))
                    await _controllerClient.Connect(cancel.Token);

                // get the runtime's product information
                info = await GetProductInfo();
            }
            catch (OperationCanceledException)
            {
                await SetToFailsafe(PlatformStateError.ConnectionFailure);
                Logging.LogError("Platform: timeout setting up the connection to the monitor");
            }
            catch (Exception ex)
            {
                await SetToFailsafe(PlatformStateError.ConnectionFailure);
                Logging.LogError($"Platform: failed to connect to service\n{ex}");
            }

            return info;
        }

        /// <summary>
        /// Starts the local camera configuration from the controller's configuration, writes the
        /// adjusted configuration back, checks licensing, adjusts the service account and finally
        /// tells the controller to run. Every exception becomes a GeneralError failsafe.
        /// </summary>
        async Task StartOverlord()
        {
            try
            {
                _configuration.IsEmulationLicensed = SecurityFeature.IsEmulationAllowed;
                // The folder, the emulation flag and the inverted license flag are passed in
                // together, so a change in emulation licensing only takes effect on the next
                // start.
                _cameraConfig = new CameraConfiguration(Path.Combine(PlatformConfiguration.DataFolderPath, @"configs"), _configuration.IsEmulating, !_configuration.IsEmulationLicensed);
                // Nonzero only for the two emulation modes and production. Any other mode, such as
                // the D90x modes, gives 0 licensed cameras.
                _configuration.MaxCameras = GetNumberOfLicensedCameras();

                // Retrieve the overlord's config
                _info.LicensedFeatures.MaximumCameras = _configuration.MaxCameras;

                // Throws if the reply is not valid JSON. Data is passed on even if null, and any
                // resulting exception is turned into a failsafe by the outer catch.
                string config =
                    JsonConvert.DeserializeObject<Message>(await NamedPipe.SendToControllerService(_controllerClient,
                        "getOverlordConfig")).Data;

                _cameraConfig.EmulationList = _configuration.EmulationList;

                // Start and init the overlord app
                if (_cameraConfig.Start(ref config, true) != 0)
                {
                    Logging.LogError("Platform: Failure to start Camera Configuration Service.");
                    await SetToFailsafe(PlatformStateError.CameraService);
                }
                else
                {
                    // Update the overlord config
                    config = UpdateOverlordConfig(config, _configuration.CurrentOperationMode);
                    await NamedPipe.SendToControllerService(_controllerClient, @"putOverlordConfig", config);

                    // Get the camera's configuration
                    _configuration.DiscoveredCameras = _cameraConfig.CameraConfigs.Where(c => !c.IsEmulated).Select(
                        cam => $"{cam.CameraId} {cam.Model} {(cam.IsEnabled ? string.Empty : Platform.Properties.Resource.MissingCamera)}").ToList();

                    Logging.LogInfo(_configuration.IsEmulationLicensed ? "Platform: Emulation is licensed" : "Platform: Emulation is not licensed");

                    // Any mode other than production needs the emulation license. Without it the
                    // start becomes a failsafe start with EmulationNotLicensed.
                    if (_configuration.CurrentOperationMode != PlatformMode.ViDiPcProduction && !SecurityFeature.IsEmulationAllowed)
                    {
                        Logging.LogError("Platform: Unable to emulate cameras because it is not licensed.");
                        await SetToFailsafe(PlatformStateError.EmulationNotLicensed);
                    }
                }

                if (!_inFailsafe)
                {
                    // Verify that the security and auth services are okay before proceeding
                    await EvaluateStateOfCognexSecurityService();

                    // Switch the controller to localsystem if possible
                    if (_configuration.StartupMode == PlatformStartupMode.WindowStartup && _configuration.AutoElevelatePermissionsWhenEmulated)
                    {
                        Logging.LogInfo("Platform: Reconfiguring the controller service permission level");
                        try
                        {
                            bool permissionChanged;

                            if (_configuration.IsEmulating)
                            {
                                Logging.LogInfo("Platform: Emulation enabled going to local system permission");
                                permissionChanged = ConfigureServices.ChangeServiceUser("CognexSoftwareControllerService", ServiceAccount.LocalSystem, null, null);
                            }
                            else
                            {
                                Logging.LogInfo("Platform: Production mode going to network service permission");
                                permissionChanged = ConfigureServices.ChangeServiceUser("CognexSoftwareControllerService", ServiceAccount.NetworkService, null, null);
                            }

                            if (permissionChanged)
                                await RestartControllerService();
                        }
                        catch (Exception ex)
                        {
                            Logging.LogError("Platform: Exception configuring the service for the user, going to fail safe.\n" + ex);
                            await SetToFailsafe(PlatformStateError.CameraService);
                        }
                    }

                    if (!_inFailsafe)
                    {
                        // Tells the controller to start, passing the host IP, the version string
                        // as given, the camera limit, the capabilities and the emulation list. A
                        // null reply counts as not running.
                        var controllerState = await NamedPipe.SetControllerState(_controllerClient, true, HostIp.ToString(), "8.9.0", _configuration.MaxCameras, SecurityFeature.Capablities, _configuration.EmulationList);
                        bool isRunning = controllerState?.IsRunning ?? false;
                        if (isRunning)
                        {
                            // Ports are fetched only after a confirmed start, so a failsafe start
                            // advertises just the maintenance port.
                            await GetRegisteredPorts(_services);
                            Logging.LogInfo(@"Platform: Success runtime started");
                        }
                        else
                        {
                            await SetToFailsafe(PlatformStateError.GeneralError);
                            Logging.Log("Platform: In unexpected Failsafe; Controller is enabled but not running or responding", EventLogEntryType.Error);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                await SetToFailsafe(PlatformStateError.GeneralError);
                Logging.LogError("Platform: In unexpected Failsafe; exception when configuring service\n" + e);
            }
        }
        
        /// <summary>
        /// Maps the mode to a product type string and substitutes it for every placeholder. For
        /// example, D905C turns "type=$PRODUCT_TYPE$" into "type=starfishemu", and production or
        /// None gives "swc".
        /// </summary>
        string UpdateOverlordConfig(string oldConfig, PlatformMode type)
        { 
            string config = oldConfig; 

            string productType;
            switch (type)
            {
                case PlatformMode.D902M:
                case PlatformMode.D905M:
                case PlatformMode.D905C:
                case PlatformMode.D902C:
                    productType = @"starfishemu";
                    break;
                case PlatformMode.ViDiPcEmulation:
                case PlatformMode.ViDiPcEmulationColor:
                    productType = @"swcemu";
                    break;
                default:
                    productType = @"swc";
                    break;
            }

            config = config.Replace(ProductTypeString, productType);
            return config;
        }

        /// <summary>
        /// Queries each configured camera one after another. Two cameras with the same name make
        /// Dictionary.Add throw, and the exception propagates to StartController.
        /// </summary>
        async Task ReadCameraModels()
        {
            _cameraModelMap.Clear();
            foreach (var cam in _cameraConfig.CameraConfigs)
            {
                var model = await GetCameraVendorModelString(cam);
                _cameraModelMap.Add(cam.CameraName, model);
            }
        }

        /// <summary>
        /// Sets the flag, state and error and stops the health timer, so polling cannot trigger
        /// another restart while in failsafe. Without doSave it has no await and completes
        /// synchronously.
        /// </summary>
        async Task SetToFailsafe(PlatformStateError error = PlatformStateError.GeneralError, bool doSave=false)
        {
            _inFailsafe = true;
            PersistentState.State = PlatformState.Failsafe;
            PersistentState.Error = error;
            StopPlatformStatusTimer();

            if (doSave)
                await SavePersistentState();
        }

        /// <summary>
        /// Stops and starts the controller service and reconnects the pipe with a ten-second limit.
        /// A failed connect sets ConnectionFailure failsafe, while a failed stop or start is only
        /// visible through the connect that follows.
        /// </summary>
        async Task RestartControllerService()
        {
            Report("Platform: Restarting the controller service");
            PersistentState.State = PlatformState.Starting;
            await Services.StopService("CognexSoftwareControllerService");
            await Services.StartService("CognexSoftwareControllerService");
            _controllerClient?.Dispose();
            _controllerClient = new NamedPipe.Client("ControllerChannel");

            try
            {
                await _controllerClient.Connect(new CancellationTokenSource(TimeSpan.FromSeconds(10)).Token);
                PersistentState.State = PlatformState.Running;
            }
            catch (Exception e)
            {
                await SetToFailsafe(PlatformStateError.ConnectionFailure);
                Logging.LogError("Platform: In unexpected Failsafe; failed to connect to service\n" + e);
            }
        }

        async Task StartCogNamer()
        {
            // Waiting on the semaphore keeps this start from running alongside a stop or a
            // network-driven restart.
            await _cogNamerServiceMutex.WaitAsync();

            try
            {
                StartCogNamerInternal();
            }
            finally
            {
                _cogNamerServiceMutex.Release();
            }
        }

        /// <summary>
        /// Builds the CogNamer device record from _info, the configuration and _services and starts
        /// the server. It then subscribes to network changes and command and credential events; the
        /// event handlers are subscribed even when the start threw.
        /// </summary>
        void StartCogNamerInternal()
        {
            Report("Platform: CogNamer Starting");
            // A version string that cannot be parsed leaves minVersion null, which makes the
            // packing below throw, and that exception is only reported by the catch.
            Version.TryParse(_info.MinVersion, out var minVersion);
            try
            {
                Network.NetworkChanged += Network_NetworkChanged;
                byte applicationId = 0;
                // Production and emulation each have an operational and a failsafe code. With the
                // mode at None the id stays 0.
                if( _configuration.CurrentOperationMode == PlatformMode.ViDiPcProduction)
                {
                    applicationId = _inFailsafe ? (byte)CogNamerApplicationState.ViProductFailsafe : (byte)CogNamerApplicationState.ViProductOperational;
                }
                else if (_configuration.CurrentOperationMode != PlatformMode.None )
                {
                    applicationId = _inFailsafe ? (byte)CogNamerApplicationState.EmulationFailsafe : (byte)CogNamerApplicationState.EmulationOperational;
                }
            
                string machineName = null;
                try
                {
                    machineName = Dns.GetHostName();
                }
                catch (Exception ex)
                {
                    Logging.LogError($"Platform: Dns.GetHostName() failed\n{ex}");
                }

                // An empty or failed DNS host name falls back to the machine's NetBIOS name.
                machineName = string.IsNullOrWhiteSpace(machineName) ? Environment.MachineName : machineName;

                // Reversing the bytes swaps the byte order before ToUInt32 reads them back. On a
                // little-endian machine a four-byte 0x11223344 becomes 0x44332211.
                var productIdArray = BitConverter.GetBytes(ProductId.Parse(_info.ProductID).All);
                Array.Reverse(productIdArray);
                CogNamerServerApi.StartServer(
                    new CogNamerServerApi.CogNamerDeviceInfo
                    {
                        deviceType = (byte) _configuration.Type,
                        deviceSubtype = (byte) _configuration.SubType,

                        applicationId = applicationId,
                        minimumFwVersion = (uint) ((minVersion.Major << 24) + (minVersion.Minor << 16) + (minVersion.Revision << 8) + minVersion.Build),
                        productId = BitConverter.ToUInt32(productIdArray,0),
                        hostName = machineName,
                        modelNumber = _info.Model,
                        description = _info.Description,
                        version = _info.VersionStr,
                        serialNumber = "SN-" + Dns.GetHostName(),
                    },
                    HostIp,
                    _services.Select(srv => new KeyValuePair<string, int>(srv.Id, srv.Port))
                );
            }
            catch (Exception e)
            {
                Report($"Platform: CogNamer Startup failure\n{e}");
            }

            Report("CogNamer Started");

            CogNamerServerApi.CommandEvent += CogNamerServerApiOnCommandEvent;
            CogNamerServerApi.CredentialsEvent += CogNamerServerApiOnCredentialsEvent;
        }

        /// <summary>
        /// Emulation advertises loopback unless the IP override is on and development mode is
        /// available. Otherwise the saved HostIP is parsed, and an invalid string throws
        /// FormatException.
        /// </summary>
        private IPAddress HostIp
        {
            get
            {
                bool isIpOverrideEnabled = _configuration.IpOverride && SecurityFeature.IsDevelopmentModeAvailable;

                if (_configuration.IsEmulating && !isIpOverrideEnabled)
                {
                    return IPAddress.Loopback;
                }
                return IPAddress.Parse(_configuration.HostIP);
            }
        }

        async Task StopCogNamer()
        {
            await _cogNamerServiceMutex.WaitAsync();

            try
            {
                await StopCogNamerInternal();
            }
            finally
            {
                _cogNamerServiceMutex.Release();
            }
        }

        /// <summary>
        /// Unsubscribes from network changes before the blocking stop, so a network event during
        /// shutdown does not queue a restart. Cancellation during the stop is swallowed.
        /// </summary>
        async Task StopCogNamerInternal()
        {
            Report("Stopping Cognamer");
            try
            {
                Network.NetworkChanged -= Network_NetworkChanged;
                // StopServer blocks, so it runs on the thread pool to keep the caller's thread
                // free while waiting.
                await Task.Run(() => { CogNamerServerApi.StopServer(); });
            }
            catch (OperationCanceledException)
            {
            }

            Report("Stopped Cognamer");

            CogNamerServerApi.CommandEvent -= CogNamerServerApiOnCommandEvent;
            CogNamerServerApi.CredentialsEvent -= CogNamerServerApiOnCredentialsEvent;
        }

        /// <summary>
        /// Restarts only a server that is running, so a network change after Stop does not bring
        /// CogNamer back. Start and stop both happen under one hold of the semaphore.
        /// </summary>
        async Task RestartCogNamer()
        {
            await _cogNamerServiceMutex.WaitAsync();

            try
            {
                if (CogNamerServerApi.IsStarted)
                {
                    await StopCogNamerInternal();
                    StartCogNamerInternal();
                }
            }
            finally
            {
                _cogNamerServiceMutex.Release();
            }
        }

        /// <summary>
        /// Fire-and-forget, because the network event handler cannot await. Exceptions inside the
        /// task are not observed here.
        /// </summary>
        void Network_NetworkChanged()
        {
            Task.Run(async () =>
            {
                await RestartCogNamerIfRequired();
            });
        }

        /// <summary>
        /// Checks whether the configured adapter still holds the advertised host IP. If it doesn't,
        /// it adopts the adapter's first address, saves it and restarts CogNamer; an adapter with
        /// no addresses changes nothing.
        /// </summary>
        async Task RestartCogNamerIfRequired()
        {
            bool restartRequired = false;   // Restart only if previously running
            var interfaceIPs = Network.GetAdapterIPs(_configuration.NetworkAdapterId).ToList();

            if (interfaceIPs.Any() && !interfaceIPs.Contains(HostIp))
            {
                _configuration.HostIP = interfaceIPs.First().ToString();

                Logging.LogWarning("Platform: Network change occurred, new IP " + _configuration.HostIP);

                restartRequired = true;
            }

            if (restartRequired)
            {
                PlatformConfiguration.Save(_configuration);
                // The new IP is saved before the five-second wait, so the restarted server reads
                // the updated HostIp property.
                await Task.Delay(5000);
                await RestartCogNamer();
            }
        }

        /// <summary>
        /// Rejects a CogNamer credential check by throwing. An unknown user, a null name or a wrong
        /// password raise InvalidCredentialException, and a valid user without administrator access
        /// raises AuthenticationException. User names are compared ignoring case under the current
        /// culture.
        /// </summary>
        void CogNamerServerApiOnCredentialsEvent(object sender, CogNamerServerApi.CogNamerDeviceCredentialsEventArg e)
        {
            var user = User.Load().FirstOrDefault(u => string.Compare(u.Username, e.UserName, StringComparison.CurrentCultureIgnoreCase) == 0);

            if (user == null || e.UserName == null || !PasswordsMatch(e.Password, user.Password))
            {
                throw new InvalidCredentialException();
            }

            if (user.AccessLevel != AccessLevels.Administrator)
            {
                throw new AuthenticationException();
            }
        }

        /// <summary>
        /// Returns true only for equal strings. Two nulls match, and null against a non-null value
        /// does not.
        /// </summary>
        private static bool PasswordsMatch(string supplied, string stored)
        {
            if (supplied == null || stored == null)
                return supplied == stored;

            // The length XOR is nonzero whenever the lengths differ, so "abc" against "ab" starts
            // at 3^2=1 and ends false however the characters compare.
            int diff = supplied.Length ^ stored.Length;
            // Every character of the supplied string is compared without an early exit. "ab"
            // against "ab" gives 0 for each pair and returns true.
            for (int i = 0; i < supplied.Length; i++)
            {
                // The modulo keeps the index inside the stored string when the supplied one is
                // longer. The length term already makes that case false.
                char expected = stored.Length == 0 ? '\0' : stored[i % stored.Length];
                diff |= supplied[i] ^ expected;
            }

            return diff == 0;
        }

        /// <summary>
        /// Maps CogNamer commands to platform actions. Identify and SetNetwork are refused with
        /// NotSupportedException, the other three run fire-and-forget after a report to the
        /// manager, and unrecognised ids are ignored.
        /// </summary>
        void CogNamerServerApiOnCommandEvent(object sender, CogNamerServerApi.CogNamerDeviceEventArg e)
        {
            switch (e.MsgId)
            {
                case CogNamerServerApi.CogNamerCallbackMsgIDs.CallbackMsg_Identify:
                    throw new NotSupportedException();

                case CogNamerServerApi.CogNamerCallbackMsgIDs.CallbackMsg_ResetAdminPassword:
                    _manager.Report("Platform: CogNamer request to reset password");
                    PlatformCommonOperations.ResetAdminPassword().IgnoreResult();
                    break;

                case CogNamerServerApi.CogNamerCallbackMsgIDs.CallbackMsg_Restart:
                    _manager.Report("Platform: CogNamer request to restart");
                    Restart(false).IgnoreResult();
                    break;

                case CogNamerServerApi.CogNamerCallbackMsgIDs.CallbackMsg_SetNetwork:
                    throw new NotSupportedException();

                case CogNamerServerApi.CogNamerCallbackMsgIDs.CallbackMsg_RestoreFactoryDefaults:
                    _manager.Report("Platform: CogNamer request to reset to factory defaults");
                    PlatformCommonOperations.ResetToFactoryDefaults(Path.Combine(PlatformConfiguration.DataFolderPath, @"configs", "backupconfig1.9.1.json"), 
                        PlatformConfiguration.DataFolderPath).IgnoreResult();
                    break;
            }
        }



        /// <summary>
        /// Health poll timer. Only StartPlatformStatusTimer and StopPlatformStatusTimer replace it,
        /// so at most one timer instance is held at a time.
        /// </summary>
        private Timer _platformStateTimer;

        void StartPlatformStatusTimer()
        {
            // Disposing any previous timer first keeps a repeated start from leaving two timers
            // polling.
            StopPlatformStatusTimer();
            _platformStateTimer = new Timer(CheckPlatformStatus, null, TimeSpan.FromSeconds(0), TimeSpan.FromSeconds(10));
        }

        void StopPlatformStatusTimer()
        {
            _platformStateTimer?.Dispose();
            _platformStateTimer = null;
        }

        /// <summary>
        /// Skips polling when there is no controller client. Otherwise it hands the query to the
        /// thread pool, so the timer callback returns at once and slow pipe calls do not block the
        /// timer thread.
        /// </summary>
        void CheckPlatformStatus(object ignored = null)
        {
            if (_controllerClient == null)
                return;

            PersistentState previousState = PersistentState.Clone();
            Task.Run(async () =>
            {
                try
                {
                    // A null controller state skips the failure check but still goes on to refresh
                    // the service state below. A pipe error or cancellation ends this poll early.
                    var controllerState = await NamedPipe.GetControllerState(_controllerClient);
                    if (controllerState != null)
                        await CheckRuntimeForProcessFailure(previousState, controllerState);
                }
                catch (OperationCanceledException) { return; }
                catch (Exception ex)
                {
                    Logging.Log($"Platform: Failure communicating with the runtime.\n{ex}", EventLogEntryType.Error);
                    return;
                }

                try
                {
                    // Derives the displayed state from the service and process checks. Running
                    // requires the runtime process, Starting covers platform and app up without
                    // the runtime, and an exception during the checks gives Unknown.
                    if (Services.IsPlatformServiceInstalled())
                    {
                        if (Services.IsPlatformServiceRunning("") && Services.IsInSightViDiPcRunning())
                        {
                            PersistentState.State = Services.IsInSightViDiPcRuntimeRunning() ? PlatformState.Running : PlatformState.Starting;
                        }
                        else
                        {
                            PersistentState.State = PlatformState.Stopped;
                        }
                    }
                    else
                    {
                        PersistentState.State = PlatformState.NotInstalled;
                    }
                }
                catch
                {
                    PersistentState.State = PlatformState.Unknown;
                }
            });
        }

        async Task CheckRuntimeForProcessFailure(PersistentState previousState, InSightControllerState state)
        {
            // Triggers only when the status list is non-empty, at least one process is not RUNNING
            // and the platform is not already in failsafe. A null or empty list never triggers.
            if ((state.ProcessStatuses?.Any(p => p.State != "RUNNING") ?? true) && InFailsafe == false && (state.ProcessStatuses?.Any() ?? false))
            {
                Logging.Log("Platform: Detected that the runtime has gone into failsafe.\n" +
                            $"Failsafe states: IsRunning={state.IsRunning}; " +
                            string.Join("; ", state.ProcessStatuses.Select(s => $"{s.Name}={s.State}")),
                    EventLogEntryType.Warning);

                PlatformStateError newStateError = GetStateErrorFromFailedProcess(state);

                // Saving the failsafe state before the restart keeps the error visible even if the
                // restart itself fails.
                await SetToFailsafe(newStateError, true);
                Logging.Log($"Platform: Failsafe PlatformState set: {PersistentState}", EventLogEntryType.Warning);

                await SaveAndRestart(true);
            }
        }

        /// <summary>
        /// FATAL processes decide first. The checks run in camera, core, web-service order, and the
        /// first name match wins.
        /// </summary>
        PlatformStateError GetStateErrorFromFailedProcess(InSightControllerState state)
        {
            var badStates = state.ProcessStatuses?.FindAll(s => s.State != "RUNNING") ?? Array.Empty<ProcessStatus>();
            var criticalStates = state.ProcessStatuses?.FindAll(s => s.State == "FATAL") ?? Array.Empty<ProcessStatus>();

            // For example, a FATAL webservices process plus a stopped cam1 returns WebService. A
            // FATAL process matching none of the three names returns GeneralError without looking
            // at the merely stopped ones.
            if (criticalStates.Any())
            {
                if (criticalStates.Any(p => p.Name.Contains("cam")))
                {
                    return PlatformStateError.CameraService;
                }

                if (criticalStates.Any(p => p.Name.Contains("cdrtcore")))
                {
                    return PlatformStateError.CdrtCore;
                }

                if (criticalStates.Any(p => p.Name.Contains("webservices")))
                {
                    return PlatformStateError.WebService;
                }

            }
            else if (badStates.Any())
            {
                if (badStates.Any(p => p.Name.Contains("cam")))
                {
                    return PlatformStateError.CameraService;
                }

                if (badStates.Any(p => p.Name.Contains("cdrtcore")))
                {
                    return PlatformStateError.CdrtCore;
                }

                if (badStates.Any(p => p.Name.Contains("webservices")))
                {
                    return PlatformStateError.WebService;
                }
            }

            return PlatformStateError.GeneralError;
        }

        #region camera configuration rest api
        // The following are for the rest API; the do not send over the common format
        // like other names the client is already providing the adapter.
        public CameraStatus Configuration => new CameraStatus
        {
            LicensedCameras = GetNumberOfLicensedCameras(),
            Cameras = GetCameras(),
        };

        /// <summary>
        /// Only the two PC emulation modes and production get the licensed maximum, and every other
        /// mode, D90x included, gives 0.
        /// </summary>
        private int GetNumberOfLicensedCameras()
        {
            if (_configuration.CurrentOperationMode != PlatformMode.ViDiPcEmulation &&
                _configuration.CurrentOperationMode !=
                PlatformMode.ViDiPcEmulationColor &&
                _configuration.CurrentOperationMode !=
                PlatformMode.ViDiPcProduction)
            {
                return 0;
            }

            return SecurityFeature.MaxCameraNumber;
        }

        /// <summary>
        /// In emulation, the configuration list is cut to the licensed count before filtering. With
        /// four licensed cameras and configs [real, emu, emu, emu, emu], only three emulated
        /// cameras are returned.
        /// </summary>
        CameraUpdateStatus[] GetCameras()
        {
            if (_configuration.IsEmulating)
            {
                return _cameraConfig.CameraConfigs?.Take(GetNumberOfLicensedCameras()).Where(cam => cam.IsEnabled && cam.IsEmulated)
                    .Select(cam => Create(cam)).ToArray() ?? new CameraUpdateStatus[] { };
            }

            // Outside emulation, every physical camera is returned regardless of the license
            // count. A null configuration list gives an empty array.
            return _cameraConfig.CameraConfigs?.Where(cam => !cam.IsEmulated).Select(cam => Create(cam)).ToArray()
                   ?? new CameraUpdateStatus[] { };
        }

        public async Task<Nancy.HttpStatusCode> Configure(IEnumerable<CameraUpdateStatus> configuration)
        {
            // Makes sure that the camera ids are in order
            var cameras = configuration.OrderBy(c => c.CameraId).ToList();

            // Overlord blindly replaces the ids with the index as it reads it, so make it easier on
            // everyone (like camera emulation, or the config file itself that are stored with the camera name
            // and id) by keeping the ids the position in the list and in order.
            List<CameraInfo> configList = new List<CameraInfo>();
            // Ids become list positions and names become cam plus the index. For example, ids 5
            // and 2 become cam0 with id 0 (was 2) and cam1 with id 1 (was 5).
            int index = 0;
            foreach (var cam in cameras)
            {
                var camInfo = Create(cam);
                camInfo.CameraName = $"cam{index}";
                if (camInfo.CameraId != index)
                    camInfo.CameraId = index;
                index++;
                configList.Add(camInfo);
            }

            // The integer result is cast straight to an HTTP status code, so the configuration
            // service's return value has to be a valid status number.
            var result = await _cameraConfig.Configure(configList);

            return (Nancy.HttpStatusCode)result;
        }

        /// <summary>
        /// Prefers the model read from the runtime in ReadCameraModels and falls back to the
        /// configured model when the name is not in the map.
        /// </summary>
        private CameraUpdateStatus Create(CameraInfo cam)
        {
            if (!_cameraModelMap.TryGetValue(cam.CameraName, out var modelName))
            {
                modelName = cam.Model;
            }
            return new CameraUpdateStatus
            {
                Name = cam.CameraName,
                CameraId = cam.CameraId,
                Enabled = cam.IsEnabled,
                IsEmulated = cam.IsEmulated,
                IpAddress = cam.IPAddress,
                MacAddress = cam.MacAddress,
                Model = modelName,
                SerialNumber = cam.SerialNumber,
            };
        }

        /// <summary>
        /// Asks the runtime's HTTP port for the camera model, keeping the configured model when the
        /// port is unknown or the request fails. A vendor prefix is added when one is set, as in "V
        /// M1".
        /// </summary>
        private async Task<string> GetCameraVendorModelString(CameraInfo cam)
        {
            var camModel = cam.Model;
            // Port 0 is the default when no http entry is registered, and the guard below treats
            // it as "no runtime port".
            var rtPort = _controllerPorts.Where(p => p.Id == "http").Select(p => p.Port).FirstOrDefault();
            if (rtPort != default(int))
            {
                var camMetadataRequest = $"http://{HostIp}:{rtPort}/{cam.CameraName}/info/model";
                try
                {
                    using (HttpClient hc = new HttpClient())
                    {
                        camModel = await hc.GetStringAsync(camMetadataRequest).ConfigureAwait(false);
                    }
                }
                catch (Exception ex)
                {
                    Logging.LogError($"Platform: Failed to read camera model for cam {cam.CameraName}: {ex}");
                }
            }
            return string.IsNullOrEmpty(cam.Vendor) ? camModel : $"{cam.Vendor} {camModel}";
        }

        /// <summary>
        /// Converts API input into the configuration type. A missing CameraId becomes 0, and the
        /// enabled and emulated flags are not copied.
        /// </summary>
        private static CameraInfo Create(CameraUpdateStatus cam)
        {
            return new CameraInfo
            {
                CameraName = cam.Name,
                CameraId = cam.CameraId ?? default(int),
                IPAddress = cam.IpAddress,
                MacAddress = cam.MacAddress,
                Model = cam.Model, // This value will be used in settings.json
                Version = cam.Version,
                SerialNumber = cam.SerialNumber,
            };
        }

        #endregion

        /// <summary>
        /// Adds the controller's ports to the given list, then the cog-wss alias for https,
        /// defaulting to 443, and cog-trace when a trace port exists. Errors are logged, so the
        /// list may be partly filled.
        /// </summary>
        async Task GetRegisteredPorts(List<Network.RegisteredPort> services)
        {
            try
            {
                var response = await NamedPipe.SendToControllerService(_controllerClient, "getPorts");
                Message message = JsonConvert.DeserializeObject<Message>(response);

                // A reply with another Url or no Data adds no controller ports, but the cog-wss
                // entry is still added with port 443.
                if (message != null && message.Url == "getPorts" && message.Data != null)
                {
                    var serExeList = JsonConvert.DeserializeObject<Network.RegisteredPort[]>(message.Data);
                    services.AddRange(serExeList);
                }

                // Add the services also being run by the applications
                services.Add(new Network.RegisteredPort(@"cog-wss", services.FirstOrDefault(p => p.Id == "https")?.Port ?? 443));

                var traceInfo = services.FirstOrDefault(p => p.Id == "trace");
                if (traceInfo != null)
                    services.Add(new Network.RegisteredPort(@"cog-trace", traceInfo.Port));
            }
            catch (Exception ex)
            {
                Logging.LogError(
                    $"Platform: Unexpected error getting registered ports from controller service. Is the controller service running? {ex}");
            }
        }

        /// <summary>
        /// Returns null for a reply with the wrong Url, no Data or a pipe failure, leaving the
        /// fallback decision to the caller.
        /// </summary>
        async Task<ProductInfo> GetProductInfo()
        {
            try
            {
                var response = await NamedPipe.SendToControllerService(_controllerClient, "getProductInfo");
                Message message = JsonConvert.DeserializeObject<Message>(response);

                if (message != null && message.Url == "getProductInfo" && message.Data != null)
                {
                    return JsonConvert.DeserializeObject<ProductInfo>(message.Data);
                }
            }
            catch (Exception ex)
            {
                Logging.Log(
                    $"Platform: Unexpected error getting product information from controller service. Is the controller service running? {ex}",
                    EventLogEntryType.Error);
            }

            return null;
        }

        /// <summary>
        /// Loads product information from an embedded JSON resource chosen by mode. Modes without
        /// their own resource use the generic one, and a missing resource gives a null stream,
        /// which StreamReader rejects with ArgumentNullException.
        /// </summary>
        static ProductInfo GetSystemProductInfo(PlatformMode type)
        {
            var myAssembly = Assembly.GetExecutingAssembly();

            string fileName = @"Cognex.Platform.Resources.productInfo.json";
            switch (type)
            {
                case PlatformMode.D902M: fileName = @"Cognex.Platform.Resources.productInfoEmulatedD902M.json"; break;
                case PlatformMode.D905M: fileName = @"Cognex.Platform.Resources.productInfoEmulatedD905M.json"; break;
                case PlatformMode.D902C: fileName = @"Cognex.Platform.Resources.productInfoEmulatedD902C.json"; break;
                case PlatformMode.D905C: fileName = @"Cognex.Platform.Resources.productInfoEmulatedD905C.json"; break;
                case PlatformMode.ViDiPcEmulationColor: fileName = @"Cognex.Platform.Resources.productInfoEmulatedViDiPcColor.json"; break;
            }

            using (Stream stream = myAssembly.GetManifestResourceStream(fileName))
            using (StreamReader reader = new StreamReader(stream))
            {
                return JsonConvert.DeserializeObject<ProductInfo>(reader.ReadToEnd());
            }
        }

        /// <summary>
        /// Stops first only when not already stopped, then waits two seconds before starting by the
        /// path that matches the startup mode. Stop(true, false) leaves the saved operation mode
        /// alone, so the restart resumes the same mode.
        /// </summary>
        public async Task Restart(bool isFailsafe)
        {
            bool isRunning = false;
            if (_runningState != PlatformServiceRunningState.Stopped)
                isRunning = true;

            if (isRunning)
            {
                Report("Platform: Restarting service");
                await Stop(true, false);
                await Task.Delay(2000);
            }

            // This platform start both supports startup via the monitor, and startup at windows boot
            if (_configuration.StartupMode == PlatformStartupMode.WindowStartup)
                await StartController(isFailsafe);
            else
                await StartupControllerViaMonitor(isFailsafe);
        }

        /// <summary>
        /// Returns without doing anything unless the state is Running, so a stop that arrives
        /// during Starting is ignored. Every outcome, including an exception, ends with the state
        /// at Stopped.
        /// </summary>
        public async Task Stop(bool stopController, bool saveStopState)
        {
            if (_runningState != PlatformServiceRunningState.Running || _failure)
                return;

            _runningState = PlatformServiceRunningState.Stopping;
            Logging.Log(@"Platform: Stopping service", System.Diagnostics.EventLogEntryType.Information);
            try
            {
                // With saveStopState, the operation mode None is written to disk, so the next
                // start does not resume a mode.
                if (saveStopState)
                {
                    if (_configuration != null)
                    {
                        _configuration.CurrentOperationMode = PlatformMode.None;
                        PlatformConfiguration.Save(_configuration);
                    }
                }

                StopPlatformStatusTimer();

                if (_persistentState == null)
                    _persistentState = PersistentState.Load();

                // Stopped is saved before the teardown, so an exception later in the sequence
                // still leaves a saved Stopped state.
                _persistentState.State = PlatformState.Stopped;
                _persistentState.Error = PlatformStateError.None;
                await SavePersistentState();

                CogNamerServerApi.CommandEvent -= CogNamerServerApiOnCommandEvent;
                CogNamerServerApi.CredentialsEvent -= CogNamerServerApiOnCredentialsEvent;

                Report(@"Stopping Camera Enumerator");
                // A missing camera configuration counts as a successful stop. Cleanup still runs
                // after a failed stop.
                if ((_cameraConfig?.Stop() ?? 0) != 0)
                {
                    Logging.Log(@"Platform: Failure to stop Camera Configuration",
                        EventLogEntryType.Error);
                }
                _cameraConfig?.Cleanup();

                // Stop the controller service
                if (stopController)
                {
                    Report(@"Stopping Controller");
                    await StopController();
                }

                // Both pipe clients are disposed and nulled, so the next start builds new ones,
                // and the health timer skips polling while the controller client is null.
                if (_monitorClient != null)
                {
                    _monitorClient.Dispose();
                    _monitorClient = null;
                }

                if (_controllerClient != null)
                {
                    _controllerClient.Dispose();
                    _controllerClient = null;
                }

                // CogNamer stops under the semaphore, so a network-driven restart cannot bring it
                // back in the middle of the stop.
                await StopCogNamer();

                // Stop the Http
                Report(@"Stopping Http");
                // One second passes between stopping the host and disposing it.
                _httpServer?.Stop();
                await Task.Delay(1000);
                _httpServer?.Dispose();
                _httpServer = null;

                //Clean up backup/firmware directories from the manager on stop.
                //We don't want to do this in a failsafe situation until firmware is invoked again.
                try
                {
                    if (_manager != null)
                    {
                        // Received firmware is kept while an update is pending, so a failsafe
                        // restart can still apply it. Received backups are always removed.
                        if (!PersistentState.PendingFirmwareUpdate && Directory.Exists(_manager.ReceivedFirmwarePath))
                        {
                            Directory.Delete(_manager.ReceivedFirmwarePath, true);
                        }

                        if (Directory.Exists(_manager.ReceiveBackupPath))
                        {
                            Directory.Delete(_manager.ReceiveBackupPath, true);
                        }
                    }
                }
                catch (Exception e)
                {
                    Logging.Log("Platform: Failure to clean up the temporary folders.\n" + e, EventLogEntryType.Error);
                }
                // Since both the controller service and the platform server are stopped, 
                // we go to normal mode on the next restart

                Report($@"Stop complete at {DateTime.Now:O}");
                // The manager is disposed last, after the folder cleanup that needs its paths, and
                // Report becomes a no-op.
                _manager?.Dispose();
                _manager = null;
                _inFailsafe = false;
            }
            catch (Exception e)
            { 
                Logging.Log(@"Platform: Unexpected error when stopping " + e, EventLogEntryType.Error); 
            }

            _runningState = PlatformServiceRunningState.Stopped;
        }

        /// <summary>
        /// Reports whether cogss3_srv is running with the same process id as last time. A missing
        /// process gets one start attempt, but that call still reports unhealthy. Unexpected
        /// exceptions report healthy.
        /// </summary>
        async Task<bool> EvaluateStateOfCognexSecurityService()
        {
            try
            {
                var pid = Process.GetProcessesByName(@"cogss3_srv").FirstOrDefault()?.Id ?? 0;

                // For example, a first check seeing id 1234 is healthy and stores 1234. A later
                // check seeing 5678 is unhealthy and stores 5678, so the check after that is
                // healthy again.
                bool isPidStable = _cogss3pid != 0;
                bool isRunning = pid != 0;
                bool healthy = isRunning && (!isPidStable || pid == _cogss3pid);

                if (!isRunning)
                {
                    Logging.LogWarning(@"Platform: Starting cogss3_srv");
                    if (!await Services.StartService(@"cogss3_srv"))
                    {
                        Logging.LogError(@"Platform: Failed to start cogss3_srv");
                    }

                    pid = Process.GetProcessesByName(@"cogss3_srv").FirstOrDefault()?.Id ?? 0;
                    if (pid == 0)
                    {
                        healthy = false;
                        Logging.LogError(@"Platform: cogss3_srv failed to start.");
                    }
                }

                _cogss3pid = pid;

                return healthy;
            }
            catch (Exception ex)
            {
                Logging.LogError($"Platform: Unexpected exception EvaluateStateOfCognexSecurityService {ex}");
                return true;
            }
        }

        /// <summary>
        /// Stops whatever runtime matches the startup mode. In monitor mode it asks the monitor to
        /// switch the app off; with Windows startup it asks the controller to stop and then stops
        /// the service. The finally block marks the persistent state Stopped.
        /// </summary>
        async Task StopController()
        {
            try
            {
                bool needsBackup = false;
            
                if (_configuration.StartupMode != PlatformStartupMode.WindowStartup)
                {
                    if (Services.IsInSightViDiPcRuntimeRunning())
                    {
                        Logging.LogInfo("Platform: Need to stop the runtime");

                        // If the app has not stopped for any reason stop it
                        needsBackup = true;
                    }
                }
                else
                {
                    needsBackup = Services.IsControllerServiceRunning();
                }

                // The runtime is only asked to stop when it is found running. The Windows service
                // is stopped in every case.
                if (needsBackup)
                {
                    if (_configuration.StartupMode != PlatformStartupMode.WindowStartup)
                    {
                        await _monitorClient.Request("ControllerAppOff");
                    }
                    else
                    { 
                        var controllerState = await NamedPipe.SetControllerState(_controllerClient, false);
                        bool isRunning = controllerState?.IsRunning ?? false;
                        if (isRunning)
                        { 
                            Logging.LogError("Platform: Failure to stop the runtime");
                        }
                    }
                }
               
                if (_configuration.StartupMode == PlatformStartupMode.WindowStartup)
                {
                    if (!await Services.StopService(@"CognexSoftwareControllerService"))
                    {
                        Logging.LogError(@"Platform: Failed to stop the controller service");
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.LogError("Platform: Exception when trying to stop the controller\n" + ex);
            }
            finally
            {
                PersistentState.State = PlatformState.Stopped;
            }
        }

        /// <summary>
        /// Stops the controller and runs msiexec quietly on the received firmware package with
        /// verbose logging. The installer log is tailed for progress, and the result is false when
        /// the ten-minute deadline passed.
        /// </summary>
        public async Task<bool> InstallMsi(string path, IProgress<KeyValuePair<string, int>> progress)
        {
            // Limit the time installation can take to ten minutes (MSI install is synchronous, must set a deadline)
            var cancel = new CancellationTokenSource(TimeSpan.FromMinutes(10));

            // Stop the process
            await StopController();

            // Capture msiexec stdout
            using (var logStream = new MemoryStream())
            {
                // The watcher covers the log folder, and MsexecFileUpdate filters its events down
                // to installer.log.
                using (var watcher = new FileSystemWatcher(LogDirectory))
                {
                    long filePosition = 0;
                    watcher.EnableRaisingEvents = true;
                    // The lambda keeps the read offset across events, so each change copies only
                    // the bytes added since the last read.
                    watcher.Changed += async (_, args) =>
                    {
                        filePosition = await MsexecFileUpdate(args, filePosition, logStream, progress);
                    };

                    // Issue the install command
                    string processArgs = @"/I """ + _manager.ReceivedFirmwarePath + @""" /quiet /l*v """ +
                                         System.IO.Path.Combine(LogDirectory, InstallLogFile) + @"""";
                    var msiexecResults =
                        await ProcessAsync.RunAsync(new ProcessStartInfo(@"msiexec.exe", processArgs)
                        {
                            CreateNoWindow = false
                        }, new Progress<ProcessAsync.ProcessResults>(MsiexecUpdates),
                        token: cancel.Token, waitForExitTimeout: TimeSpan.FromSeconds(10));

                    MsiexecUpdates(msiexecResults);
                }
            }

            // Reflects only whether the deadline fired, not msiexec's exit code.
            return !cancel.Token.IsCancellationRequested;
        }

        async Task<long> MsexecFileUpdate(FileSystemEventArgs args, long lastPosition, MemoryStream logStream, IProgress<KeyValuePair<string, int>> progress)
        {
            if (string.Compare(args.Name, "installer.log", StringComparison.OrdinalIgnoreCase) == 0 &&
                args.ChangeType == WatcherChangeTypes.Changed)
            {
                // Opening with FileShare.ReadWrite allows reading while msiexec still has the log
                // open for writing.
                using (var strm = new FileStream(args.FullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    // Reading resumes at the last offset. Progress is the offset divided by
                    // 170000, so 850000 bytes read reports 5.
                    strm.Position = lastPosition;

                    // To fake out the installer, we are going to write the contents of the file out, but log it.
                    // The log file is still going over in case there are errors.
                    await strm.CopyToAsync(logStream);

                    // Approximate size of the installer log file without repairs.
                    progress.Report(new KeyValuePair<string, int>("Updating", (int)(strm.Position / 170000)));

                    return strm.Position;
                }
            }

            return 0;
        }

        void MsiexecUpdates(ProcessAsync.ProcessResults processResults)
        {
            foreach (var err in processResults.StandardError)
            {
            }
            foreach (var output in processResults.StandardOutput)
            {
            }
        }

        /// <summary>
        /// Exceptions from the web host are ignored unless the platform is running, and they are
        /// reported only while a state manager exists.
        /// </summary>
        void HttpUnhandledException(Exception exception)
        {
            if (_runningState != PlatformServiceRunningState.Running)
                return;

            if (_manager != null)
            {
                Report(@"Platform: Exception occurred in web server " + exception.Message);
                Logging.Log(@"Platform: Http error: " + exception, EventLogEntryType.Error);
            }
        }

        void PlatformUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Logging.LogError($"Platform: Unhandled Exception occurred\n{e.ExceptionObject}");
        }

        // There are multiple versions of newtonsoft.json loaded, so we redirect the dll
        void RedirectNewtonsoftJson()
        {
            // AssemblyResolve fires only after normal binding fails. Any request for
            // Newtonsoft.Json is answered with the DLL at a relative path, which LoadFrom resolves
            // against the current directory, and other names fall through with null.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                var name = new AssemblyName(args.Name);
                if (name.Name == @"Newtonsoft.Json")
                {
                    return Assembly.LoadFrom(@"Newtonsoft.Json.dll");
                }
                return null;
            };
        }

        /// <summary>
        /// Forwards to the state manager and does nothing before the first start or after Stop has
        /// disposed the manager.
        /// </summary>
        public void Report(string message)
        {
            _manager?.Report(message);
        }
    }
}
