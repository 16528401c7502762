/*
 * Starts the installer either with its main window or silently, after checking that it runs on
 * 64-bit Windows with a build number of at least 14393. The single-instance check brings any other
 * instance of the same process name forward and kills the current process. The silent path also
 * requires elevation, runs the configuration install through the installer service, logs failures,
 * and always ends the process with an exit code instead of returning.
 */
using System;
using System.Composition;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using Iceberg.Data;
using Iceberg.Localization;
using Iceberg.Services;
using Iceberg.UserControls.MessageBoxes;
using Iceberg.Utils.Log;
using Iceberg.Windows;

namespace Iceberg.Utils.Processes
{
    [Export(typeof(IAppStarter))]
    [Shared]
    public class AppStarter : IAppStarter
    {
        private const string ElevationNeeded = "Elevation needed";
        private readonly IFileLogger _logger;
        private readonly IInstallerService _installerService;
        private readonly IElevationProvider _elevationProvider;
        private readonly IRegistryUtils _registryUtils;

        [ImportingConstructor]
        public AppStarter(IFileLogger logger, IInstallerService installerService, IElevationProvider elevationProvider, IRegistryUtils registryUtils)
        {
            _logger = logger;
            _installerService = installerService;
            _elevationProvider = elevationProvider;
            _registryUtils = registryUtils;
        }

        public bool EnsureSingleInstanceIsRunning()
        {
            var currentProcess = Process.GetCurrentProcess();
            // Processes are matched by name, and the current process is excluded by its Id.
            var processes = Process.GetProcessesByName(currentProcess.ProcessName).Where(process => process.Id != currentProcess.Id);
            if (processes.Any())
            {
                foreach (var process in processes)
                {
                    process.BringToFront();
                }

                // The current process ends itself, leaving the earlier instance running.
                currentProcess.Kill();
                return false;
            }

            return true;
        }

        public void Start()
        {
            _logger.Info("Creating main window");
            var mainWindow = new MainWindow();

            if (!CheckRequirements(out string errorMessage))
            {
                // The MainWindow must be created because it contains the MessageBoxes control that is responsible for showing the message box.
                ErrorBox.Show(LocalizationManager.Translate("InstallationError"), errorMessage);
                Environment.Exit((int)ExitCode.Error);
            }

            _logger.Info("Showing main window");
            mainWindow.Show();
        }

        public void StartSilently()
        {
            if (!CheckRequirements(out string errorMessage))
            {
                Console.Error.WriteLine(errorMessage);
                Environment.Exit((int)ExitCode.Error);
            }

            // This is checked only after the OS requirements pass, so a machine that fails those
            // exits with that error message first.
            if (!_elevationProvider.IsElevated())
            {
                Console.Error.WriteLine("Please start the installer with administrator privileges. If you press OK, a new application will be started and you will lose the possibility of debugging.");
                Environment.Exit((int)ExitCode.Error);
            }

            SilentInstallationResult result = _installerService.InstallConfigurationSilently();

            if (!result.IsSuccessful)
            {
                _logger.Info(result.ErrorMessage);
                // Missing prerequisites are logged only when the result lists some.
                if (result.MissingPrerequisites.Any())
                {
                    _logger.Info($"The following prerequisites were not installed: {string.Join(" ,", result.MissingPrerequisites)}");
                }

                Environment.Exit((int)ExitCode.Error);
            }

            // This is reached only after a successful install, so StartSilently never returns
            // normally.
            Environment.Exit((int)ExitCode.Success);
        }

        public bool CheckRequirements(out string errorMessage)
        {
            if (!Environment.Is64BitOperatingSystem)
            {
                errorMessage = LocalizationManager.Translate("ThisProcessIsAvailableOnlyOnX64Architecture");
                return false;
            }

            // CheckOsVersionRequirements returns true when the build is too old, so true here
            // means the requirement is not met.
            if (CheckOsVersionRequirements())
            {
                errorMessage = LocalizationManager.Translate("OsVersionRequirementMessage");
                return false;
            }
            
            errorMessage = null;
            return true;
        }
        
        private bool CheckOsVersionRequirements()
        {
            var osVersionInfo = _registryUtils.GetOSVersionInfo();

            _logger.Info($"OS name: {osVersionInfo.ProductNameWithoutEditionId}," +
                         $" Version: {osVersionInfo.ReleaseId}," +
                         $" CurrentBuildNumber: {osVersionInfo.CurrentBuildNumber}");

            // Build 14393 passes and 14392 fails. When the OS key or value cannot be read, the
            // build number stays 0, so the check fails as well.
            return osVersionInfo.CurrentBuildNumber < 14393;
        }
    }
}
