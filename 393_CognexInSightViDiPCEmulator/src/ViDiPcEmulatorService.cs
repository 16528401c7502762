/*
 * Drives a local platform Windows service as an emulator over a named pipe. It checks which
 * service instances are running and stops every one of them, then starts the current version and
 * the PC runtime. It then switches the service into emulation mode and sends mode changes as JSON
 * messages. OnStarted, OnStopped and ConfigureEmulator each hold a one-slot semaphore, so only one
 * of them works with the service at a time. ReadRunningStatus is the shared step that refreshes
 * Exclusive, IsRunning, the broken flag and the cached mode list. Each request opens a fresh pipe
 * client and gets one retry on IOException.
 */
using Cognex.Explorer.Common.Emulator;
using Cognex.Explorer.Integration;
using Cognex.Extensions;
using Cognex.Foundations.Wpf;
using Cognex.InSight.ViDi.PC.Emulator.Properties;
using Cognex.Platform;
using Cognex.Platform.NamedPipe;
using Newtonsoft.Json;
using NLog;
using NLog.Config;
using NLog.Layouts;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Cognex.Designer.Controller.Utilities;

namespace Cognex.InSight.ViDi.PC.Emulator
{
    public class ViDiPcEmulatorService : EmulatorService
    {
        /// <summary>
        /// Set in Initialize; Identifier reads its UniqueId, so Identifier must not be read before
        /// Initialize runs.
        /// </summary>
        private EmulatorInfo _info;
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Modes the service reports as configured, replaced on each successful status read and at
        /// start; OnStarted searches it for the mode matching the requested configuration name.
        /// </summary>
        private List<ConfiguredOperationalMode> _configurations = new List<ConfiguredOperationalMode>();
        /// <summary>
        /// Last mode read from the service, written only in ReadRunningStatus; it decides IsRunning
        /// and Exclusive there, and whether OnStopped leaves the service alone.
        /// </summary>
        private PlatformMode _currentOperationalMode;
        /// <summary>
        /// Set when configuring or starting throws, or when more than one service instance runs;
        /// while set, start and configure refuse to run and stop does nothing, until a status read
        /// reaches a branch that clears it.
        /// </summary>
        private bool _isEmulatorBroken;
        private string _applicationPath;
        /// <summary>
        /// Service version that is treated as not controllable; when found running, the status read
        /// reports an exclusive state instead of reading configurations.
        /// </summary>
        private const string version120 = @"1.2.0";
        /// <summary>
        /// Seconds ConnectNamedPipe waits for the pipe connection before its token cancels.
        /// </summary>
        private const int _connectTimeoutSeconds = 10;
        private const int _inSightPcStartupTimeoutSeconds = 90;
        /// <summary>
        /// Count of one, so it acts as a lock; Wait is synchronous and blocks the calling thread
        /// until the holder calls Release.
        /// </summary>
        private readonly SemaphoreSlim _lockingSemaphore = new SemaphoreSlim(1);

        public ViDiPcEmulatorService()
        {
            // Starts with an empty Configurations dictionary and an empty CurrentConfiguration,
            // which Initialize later fills.
            SetDefaultConfiguration();
        }

        public override string Identifier { get { return _info.UniqueId; } }

        public override void Initialize(EmulatorInfo info)
        {
            // Logging is configured before anything else so the later steps write to the
            // configured log file.
            SetupLogging();
            _info = info;

            // Keys are the mode enum names and values the display names; OnStarted later parses
            // such a key back into a PlatformMode.
            Configurations = PlatformConfiguration.CreateSupportedOperationModes(new List<CamEmulation>()).ToDictionary(
                p => p.PlatformMode.ToString(),
                q => q.Name);
            _applicationPath = Path.Combine(RuntimeFolderProvider.Get(Services.CurrentVersion),
              "Cognex.InSight.ViDi.PC.Manager.exe");
        }

        public override void OpenConfiguration(string configName)
        {
            // The task is not awaited, so the caller returns at once; ConfigureEmulator catches
            // its own exceptions and releases the lock itself.
            ConfigureEmulator(configName).IgnoreResult();
        }

        protected override void OnRefreshStatus()
        {
            // Blocks the calling thread until the status read over the pipe completes or fails.
            ReadRunningStatus().Wait();
        }

        private async Task ConfigureEmulator(string configName)
        {
            // Held for the whole time the configuration dialog is open, so a start or stop
            // requested meanwhile waits until the window closes.
            _lockingSemaphore.Wait();
            try
            {
                if (!InitializeViDiPCComponents())
                {
                    ShowMessage(Resources.FailureInEmulator);
                    return;
                }
                // The async lambda makes Invoke return a Task, and awaiting it keeps the lock
                // until OpenConfigurationWindow finishes, not just until it is scheduled.
                await Application.Current.Dispatcher?.Invoke(async () =>
                {
                  await OpenConfigurationWindow(configName);
                });
            }
            catch (Exception e)
            {
                Logger.Error($"Error occurred while configuring.\n{e}");
                // Any failure during setup or while the dialog runs blocks later starts until a
                // status read clears the flag.
                _isEmulatorBroken = true;
            }
            finally
            {
                _lockingSemaphore.Release();
                // Runs in every path, including the early return when setup fails, so listeners
                // always learn that the configuration flow ended.
                OnConfigurationWindowClosed("");
            }
        }

        private async Task OpenConfigurationWindow(string configName)
        {
            using (var mvvmFrameworkBootstrapper = new MvvmViewBoostrapper())
            {
                var viewModel = new ConfigurationViewModel(this, configName);
                var window = new ConfigureWindow(viewModel);

                // Not awaited here so the view model can initialize first; the start task is
                // awaited only if the dialog is actually shown.
                var startTask = mvvmFrameworkBootstrapper.Start(window, false);
                await viewModel.Initialize();
                // If the view model finished during its own initialization, no dialog is shown and
                // no status refresh follows.
                if (!viewModel.Completed.IsCompleted)
                {
                    WindowUtils.OpenCenteredDialog(window);
                    await startTask;
                    // Refreshes mode, flags and configurations after the dialog closes, so changes
                    // made in the window are reflected.
                    await ReadRunningStatus();
                }
            }
        }

        protected override void OnStarted(string configuration)
        {
            // Same lock as configure and stop; a start issued while the configuration dialog is
            // open blocks here.
            _lockingSemaphore.Wait();
            try
            {
                // A false result (broken or exclusive) returns quietly, while exceptions from
                // setup fall through to the catch below and are reported.
                if (!InitializeViDiPCComponents())
                {
                    return;
                }

                // Blocks on the pipe request; a failure after its one retry throws and is handled
                // by the catch below.
                _configurations = ReadConfiguredOperationalModes().Result;

                if (string.IsNullOrWhiteSpace(configuration))
                {
                    // An empty or blank name asks for no mode, which turns emulation off instead
                    // of failing.
                    configuration = PlatformMode.None.ToString();
                }

                // Case-insensitive parse, so "d905m" yields D905M; a name that is not a member
                // gives null and is rejected below.
                var newModeRequested = configuration.TryParse<PlatformMode>(true);
                if (newModeRequested == null)
                {
                    throw new ApplicationException("Requesting an invalid configuration " + configuration);
                }

                Logger.Info($"Changing mode from {_currentOperationalMode} to {newModeRequested}");

                // A valid mode that is not among the configured ones falls back to the None mode
                // below, rather than throwing.
                var configuredOperationalMode = _configurations.FirstOrDefault(c => c.PlatformMode == newModeRequested.Value);
                if (configuredOperationalMode == null)
                {
                    // Ask for no mode
                    configuredOperationalMode = new ConfiguredOperationalMode { PlatformMode = PlatformMode.None };
                }

                // Sends putMode; anything but an "OK" reply throws and lands in the catch.
                if (!ChangeMode(configuredOperationalMode.CreateOperationalMode()).Result)
                {
                    throw new Exception($"Failure to change mode from {_currentOperationalMode} to {configuration}");
                }

                OnChange();
            }
            catch (Exception e)
            {
                // Any failure resets flags and configurations to defaults and marks the emulator
                // broken, so the next start refuses until a status read clears it.
                IsRunning = false;
                SetDefaultConfiguration();
                _isEmulatorBroken = true;
                Logger.Error($"Failed to start emulator {e}");
                ShowMessage(Resources.EmulatorStartupFailure);
            }
            finally
            {
                _lockingSemaphore.Release();
            }
        }

        private bool InitializeViDiPCComponents()
        {
            // Don't remove this call
            ReadRunningStatus().Wait();
            // These two flags are only current because of the status read above; without it they
            // would keep values from an earlier read.
            if (_isEmulatorBroken)
            {
                Logger.Error($"Attempting to start the emulator when broken.");
                return false;
            }

            if (Exclusive)
            {
                Logger.Error($"Attempting to start the emulator when In-Sight ViDi PC is running in production mode.");
                return false;
            }
            // Cleanup other services
            StopPlatformServices();

            // Order matters: the service must run before the pipe can receive the emulation-mode
            // request, and the runtime starts last. Because every running instance was just
            // stopped, the current version is restarted here each time. On failure all services
            // are stopped again and the exception goes to the caller.
            try
            {
                StartCorrectPlatformService();
                SetPlatformServiceToEmulationMode().Wait();
                StartCorrectViDiPC();
            }
            catch (Exception)
            {
                StopPlatformServices();
                throw;
            }

            return true;
        }

        /// <summary>
        /// Display text for a mode; modes not listed, such as None, give null, which adds nothing
        /// when interpolated into a message.
        /// </summary>
        private static string EmulatorTypeToText(PlatformMode mode)
        {
            switch (mode)
            {
                case PlatformMode.D905M:
                    return "In-Sight D905M";
                case PlatformMode.D902M:
                    return "In-Sight D902M";
                case PlatformMode.ViDiPcEmulation:
                    return "In-Sight ViDi PC";
                case PlatformMode.ViDiPcProduction:
                    return "Software Controller";
            }
            return null;
        }

        private async Task SetPlatformServiceToEmulationMode()
        {
            // Calls the pipe directly without the retry wrapper; the raw reply must be exactly
            // "OK", or the request throws.
            var request = JsonConvert.SerializeObject(new Message("setToEmulationMode"));
            var response = await ConnectPipeAndSendRequest(request);
            if (response != "OK")
            {
                throw new ApplicationException("ViDi PC cannot be set to Emulation mode");
            }
        }

        private void StartCorrectViDiPC()
        {
            // ViDi PC Manager needs to be started after
            if (Services.GetRunningVidiPcProcesses().SingleOrDefault() == null)
            {
                // Starts the runtime only if none is running; SingleOrDefault throws when more
                // than one such process exists, which the caller's try turns into a service stop
                // and rethrow.
                Services.StartInSightViDiPc(RuntimeFolderProvider.Get(Services.CurrentVersion)).Wait();
            }
        }

        private void StartCorrectPlatformService()
        {
            if (!Services.IsPlatformServiceRunning(Services.CurrentVersion))
            {
                // The service name is the fixed prefix followed by the version string, the same
                // form the status checks search for.
                Services.StartService($"CognexPlatformService{Services.CurrentVersion}").Wait();
            }
        }

        private void StopPlatformServices()
        {
            // Two passes: each service is first stopped without elevation, and only the ones that
            // failed are retried elevated, so the elevation prompt appears only where needed.
            var nonStoppedServices = Services.ListRunningPlatformServices();
            var servicesThatNeedAdminStop = new List<string>();
            foreach (var nonStoppedService in nonStoppedServices)
            {
                // The version is recovered by removing the service-name prefix, and it selects
                // which runtime folder's command-line tool is run.
                var nonStoppedVersion = nonStoppedService.Replace("CognexPlatformService", "");
                if (!StopPlatformUsingCLI(nonStoppedVersion, false))
                {
                    // Failed to stop platform service
                    servicesThatNeedAdminStop.Add(nonStoppedVersion);
                }
            }
            foreach (var nonStoppedVersion in servicesThatNeedAdminStop)
            {
                StopPlatformUsingCLI(nonStoppedVersion, true);
            }
        }

        private void StopCurrentPlatformService()
        {
            // Same fallback for just the current version: elevated only if the plain attempt did
            // not report a stop.
            if (!StopPlatformUsingCLI(Services.CurrentVersion, false))
            {
                StopPlatformUsingCLI(Services.CurrentVersion, true);
            }
        }

        /// <summary>
        /// Stop a platform server using the CLI.
        /// Returns true of the Platform service was indeed stopped.
        /// </summary>
        private bool StopPlatformUsingCLI(string nonStoppedVersion, bool admin)
        {
            var startInfo = new ProcessStartInfo();
            var path = Path.Combine(RuntimeFolderProvider.Get(nonStoppedVersion), @"CommandLineInterface.exe");

            startInfo.FileName = path;
            if (admin)
            {
                // The runas verb needs shell execution, so UseShellExecute follows the admin flag;
                // plain stops run the tool directly.
                startInfo.Verb = "runas";
            }
            startInfo.UseShellExecute = admin;

            startInfo.Arguments = "-a stopservice";

            try
            {
                using (var process = Process.Start(startInfo))
                {
                    // Blocks until the tool exits; only exit code 7 counts as stopped, any other
                    // code returns false.
                    process.WaitForExit();
                    return process.ExitCode == 7;
                }
            }
            catch (System.ComponentModel.Win32Exception) when (admin)
            {
                // The elevation prompt was declined: the service was not stopped.
                return false;
            }
        }

        protected override void OnStopped()
        {
            // Waits for any configure or start in progress; a broken emulator makes stop a no-op
            // apart from releasing the lock in finally.
            _lockingSemaphore.Wait();
            try
            {
                Logger.Info($"Stopping PC emulator.");
                if (_isEmulatorBroken)
                {
                    Logger.Error($"Attempting to stop the emulator when broken.");
                    return;
                }

                if (Services.IsPlatformServiceRunning(Services.CurrentVersion))
                {
                    if (Services.IsInSightViDiPcRuntimeRunning())
                    {
                        // Reads with anyVersion set, which skips the version checks, so the mode
                        // is read from whichever single instance is running.
                        ReadRunningStatus(true).Wait();

                        // In production mode the service and mode are left untouched and IsRunning
                        // is not changed.
                        if (_currentOperationalMode == PlatformMode.ViDiPcProduction)
                        {
                            Logger.Info($"Shutting down, stop not needed. Current mode is {_currentOperationalMode}");
                            return;
                        }

                        // Cleared before switching to the None mode, so it stays false even if the
                        // mode change fails.
                        IsRunning = false;

                        var offMode = new OperationalMode { PlatformMode = PlatformMode.None };
                        Logger.Info("Shutting down, stopping emulator");
                        if (!ChangeMode(offMode).Result)
                        {
                            Logger.Error("Failure to stop the emulator");
                        }
                        OnChange();
                    }
                    // Stops the current service whether or not the mode change succeeded, and also
                    // when the runtime was not running.
                    StopCurrentPlatformService();
                }
                IsRunning = false;
            }
            finally
            {
                _lockingSemaphore.Release();
            }
        }

        private void StartProcess(ProcessStartInfo info)
        {
            // Any launch failure is shown to the user and logged instead of propagating.
            try
            {
                Process.Start(info);
            }
            catch (Exception)
            {
                ShowMessage(Resources.StartupError);
                Logger.Error("Failed to start In-Sight ViDi PC Manager for emulation configuration.");
            }
        }

        public void OnChange()
        {
            // Raises change notifications for configurations, running state and current
            // configuration, then a status change with an empty message.
            OnPropertyChanged("Configurations");
            OnPropertyChanged("IsRunning");
            OnPropertyChanged(nameof(CurrentConfiguration));
            OnStatusChanged(string.Empty);
        }

        private async Task<Client> ConnectNamedPipe()
        {
            var clientPipe = new Client(@"ShellToPlatformControlChannel");

            // Connection gives up after the timeout; on any failure the client is disposed and the
            // exception rethrown, so callers own a client only when it is returned.
            using (var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(_connectTimeoutSeconds)))
            {
                try
                {
                    await clientPipe.Connect(timeout.Token);
                }
                catch
                {
                    clientPipe.Dispose();
                    throw;
                }
            }

            return clientPipe;
        }

        /// <summary>
        /// Reads the runtime configuration for the current running mode.
        /// Returns true if the Platform Service is running.
        /// </summary>
        private async Task<bool> ReadRunningStatus(bool anyVersion = false)
        {
            // Case by case: no instance resets everything and returns false; two or more set
            // exclusive and broken and return true; the uncontrollable version sets exclusive and
            // returns false; otherwise configurations and mode are read.
            var runningInstances = Services.ListRunningPlatformServices();

            if (!runningInstances.Any())
            {
                Exclusive = false;
                ExclusiveMessage = "";
                _isEmulatorBroken = false;
                IsRunning = false;
                return false;
            }

            if (runningInstances.Count() > 1)
            {
                Exclusive = true;
                ExclusiveMessage = Resources.EmulatorStartupFailure;
                _isEmulatorBroken = true;
                IsRunning = false;
                return true;
            }

            if (!anyVersion)
            {
                if (runningInstances.Contains($"CognexPlatformService{version120}"))
                {
                    // 1.2.0 can't be controlled, this is a Exclusive state
                    Exclusive = true;
                    ExclusiveMessage = string.Format(Resources.Running120Emulator, version120);
                    try
                    {
                        var mode = await ReadCurrentOperationalMode();
                        ExclusiveMessage += $" ({Resources.Current120Mode} {EmulatorTypeToText(mode)})";
                    }
                    catch (Exception)
                    {
                        // Nothing, we just can't read the mode, this is cached
                    }
                    _isEmulatorBroken = false;
                    IsRunning = false;
                    return false;
                }
                // Another version is running but not the current one; treated like nothing
                // running, so flags clear and false is returned.
                if (!runningInstances.Contains($"CognexPlatformService{Services.CurrentVersion}"))
                {
                    // Nothing running
                    Exclusive = false;
                    ExclusiveMessage = "";
                    _isEmulatorBroken = false;
                    IsRunning = false;
                    return false;
                }
            }

            try
            {
                _configurations = await ReadConfiguredOperationalModes();
                var mode = await ReadCurrentOperationalMode();
                _currentOperationalMode = mode;
                // For example D905M gives IsRunning true with no exclusive lock, while production
                // mode gives IsRunning false and an exclusive message.
                IsRunning = _currentOperationalMode != PlatformMode.None &&
                            _currentOperationalMode != PlatformMode.ViDiPcProduction;
                if (_currentOperationalMode == PlatformMode.ViDiPcProduction)
                {
                    Exclusive = true;
                    ExclusiveMessage =
                        string.Format(Resources.RunningInProductionMode, "In-Sight ViDi PC Manager");
                }
                else
                {
                    Exclusive = false;
                    ExclusiveMessage = "";
                }

                return true;
            }
            catch (Exception e)
            {
                Logger.Error($"Exception when reading the runtime configuration.\n{e}");
                // Resets Exclusive, configurations and current configuration, but leaves IsRunning
                // and the broken flag as they were.
                SetDefaultConfiguration();
                return false;
            }
        }

        private void SetDefaultConfiguration()
        {
            // Does not touch IsRunning or the broken flag; callers that need those change them
            // separately.
            Exclusive = false;
            ExclusiveMessage = "";

            Configurations = new Dictionary<string, string>();
            CurrentConfiguration = "";
        }

        /// <summary>
        /// Reads the configured operational modes.
        /// Throws if the service is not running or cannot be contacted.
        /// </summary>
        public async Task<List<ConfiguredOperationalMode>> ReadConfiguredOperationalModes()
        {
            var request = JsonConvert.SerializeObject(new Message("getEmulationModes"));
            return await SendRequestToNamedPipeAndConvertResponse<List<ConfiguredOperationalMode>>(request);
        }

        /// <summary>
        /// Reads the current operational mode.
        /// Throws if the service is not emulating or not running or cannot be contacted.
        /// </summary>
        public async Task<PlatformMode> ReadCurrentOperationalMode()
        {
            var request = JsonConvert.SerializeObject(new Message("getCurrentEmulationMode"));
            var result = await SendRequestToNamedPipeAndConvertResponse<PlatformMode>(request);

            // Side effect: every successful read also updates CurrentConfiguration to the mode's
            // enum name.
            CurrentConfiguration = result.ToString();
            return result;
        }

        public async Task<bool> ChangeConfiguration(OperationalMode newOperationalMode)
        {
            string request =
                JsonConvert.SerializeObject(
                    new Message("putEmulationConfiguration") { Data = JsonConvert.SerializeObject(newOperationalMode) });
            return await SendRequestToNamedPipeAndExpectSimpleString(request) == "OK";
        }

        public async Task<bool> ChangeMode(OperationalMode newOperationalMode)
        {
            string request =
                JsonConvert.SerializeObject(
                    new Message("putMode") { Data = JsonConvert.SerializeObject(newOperationalMode) });

            return await SendRequestToNamedPipeAndExpectSimpleString(request) == "OK";
        }

        private async Task<T> SendRequestToNamedPipeAndConvertResponse<T>(string request)
        {
            try
            {
                // One retry on IOException, which also covers replies that cannot be parsed or
                // have no Data; a second failure propagates without further logging. Other
                // exceptions are logged and rethrown.
                return await DoSendRequestToNamedPipeAndConvertResponse<T>(request);
            }
            catch (IOException e)
            {
                // Possible that we were connected to the wrong instance of the platform service
                Logger.Warn($"Exception when sending request through {nameof(NamedPipe)}. Trying once more.\n{e}");
                var response = await DoSendRequestToNamedPipeAndConvertResponse<T>(request);
                Logger.Info($@"NamedPipe request successful on second try.");
                return response;
            }
            catch (Exception e)
            {
                Logger.Error($@"Unexpected exception when sending request through {nameof(NamedPipe)}.
{e}");
                throw;
            }
        }

        private async Task<T> DoSendRequestToNamedPipeAndConvertResponse<T>(string request)
        {
            // The reply is parsed as a Message, then its Data string is parsed again as T.
            var response = JsonConvert.DeserializeObject<Message>(await ConnectPipeAndSendRequest(request));
            if (response == null)
            {
                // Thrown as IOException so the caller's single retry applies to malformed replies
                // as well as pipe errors.
                throw new IOException("Could not convert response to a Message.");
            }

            if (string.IsNullOrWhiteSpace(response.Data))
            {
                throw new IOException("Response Message had no Data.");
            }

            return JsonConvert.DeserializeObject<T>(response.Data);
        }

        private async Task<string> SendRequestToNamedPipeAndExpectSimpleString(string request)
        {
            try
            {
                // Same retry rule as the converting variant, but the raw reply string is returned
                // unparsed.
                return await ConnectPipeAndSendRequest(request);
            }
            catch (IOException e)
            {
                // Possible that we were connected to the wrong instance of the platform service
                Logger.Warn($"Exception when sending request through {nameof(NamedPipe)}. Trying once more.\n{e}");
                var response = await ConnectPipeAndSendRequest(request);
                Logger.Info($@"NamedPipe request successful on second try.");
                return response;
            }
            catch (Exception e)
            {
                Logger.Error($@"Unexpected exception when sending request through {nameof(NamedPipe)}.
{e}");
                throw;
            }
        }

        private async Task<string> ConnectPipeAndSendRequest(string request)
        {
            // One pipe connection per request, disposed after the reply; an empty or null reply
            // becomes an IOException so the retry wrappers apply.
            using (var clientPipe = await ConnectNamedPipe())
            {
                var stringResponse = await clientPipe.Request(request);
                if (string.IsNullOrEmpty(stringResponse))
                {
                    throw new IOException($"Could not get a response from the {nameof(NamedPipe)}.");
                }
                return stringResponse;
            }
        }

        private void SetupLogging()
        {
            try
            {
                // Loads the configuration file beside the executing assembly and points the log
                // directory at a Logs folder under the public user data folder.
                var config = new XmlLoggingConfiguration(Path.Combine(
                    Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "NLog.config"));
                config.Variables["logDirectory"] = new SimpleLayout(Path.Combine(
                    AppHost.GetService<Cognex.Explorer.Common.AppServices.IApplicationUserFolders>().GetPublicUserDataFolder(), "Logs"));
                config.Variables["logFileName"] = new SimpleLayout("PC Emulator");
                LogManager.Configuration = config;
                // Existing loggers, including the static one here, pick up the new configuration
                // only after this call.
                LogManager.ReconfigExistingLoggers();
            }
            catch
            {
                // Ignore
            }

        }

        private void ShowMessage(string messages)
        {
            // Runs on the calling thread's dispatcher and blocks until the user closes the box;
            // format argument 0 is a line break and argument 1 is the message.
            Dispatcher.CurrentDispatcher.Invoke(() =>
            {
                return MessageBox.Show(string.Format(Resources.EmulationFailure, Environment.NewLine, messages), Resources.EmulatorError,
                  MessageBoxButton.OK, MessageBoxImage.Error);
            });
        }
    }
}
