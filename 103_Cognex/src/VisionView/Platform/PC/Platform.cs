/*
 * Builds and wires up the PC host's services, registers them with the shared Telvaren platform,
 * and starts DSSP and CogNamer. The constructor creates the services, registers them, and adds
 * emulated hardware services chosen by an "-emulation:" command-line switch. Run then ties the UI
 * thread to the main form and blocks until the UI exits. Network changes restart CogNamer under a
 * lock. Closing the main form sets a stopped flag under that same lock, so a late network event
 * cannot restart CogNamer after shutdown.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Platform;
using Cognex.VisionView.Platform.PC.Emulator;
using Cognex.VisionView.Platform.PC.Internal;
using Cognex.VisionView.Platform.Services;

namespace Cognex.VisionView.Platform.PC
{
    public class Platform
    {
        private readonly CogPlatform _cogPlatform;
        private readonly HardwareServicePC _hardwareService;
        private readonly EnvironmentServicePC _environmentService;
        private readonly DefaultUserActivityMonitorService _userActivityMonitorService;
        private readonly PlatformSettingsBasedPermissionService _permissionService;
        private readonly CogNamerSupportPC _cogNamerSupportService;
        private readonly DefaultMainUIThread _mainUIThread;
        /// <summary>
        /// Guards the stopped flag and the CogNamer stop and start calls, which can be reached both
        /// from NetworkChange events and from the form-closed handler.
        /// </summary>
        private readonly object _cogNamerLock = new object();
        private bool _cogNamerStopped;
        /// <summary>
        /// Stays "NONE" unless the command line supplies a value, which the constructor's switch
        /// then compares case-sensitively.
        /// </summary>
        public string Emulation { get; private set; }

        /// <summary>
        /// Assigned only for the "VVVGA" emulation, so the property returns null in every other
        /// case.
        /// </summary>
        private readonly IDisplayResolutionService _displayResolutionService;

        public IEnvironmentService EnvironmentService
        {
            get { return _environmentService; }
        }

        public IDisplayResolutionService DisplayResolutionService
        {
            get { return _displayResolutionService; }
        }

        public ILicenseService LicenseService
        {
            get { return _cogPlatform.LicenseService; }
        }

        /// <summary>
        /// Initialize the platform
        /// </summary>
        /// <param name="supportedFeatures">A list of optional features to support onsite updates</param>
        /// <param name="licenseController">Supply a controller for license-based features.  Set to null for no license control</param>
        public Platform(IEnumerable<FeatureRequirement> supportedFeatures, LicenseController licenseController)
        {
            var noLicenseControl = (licenseController == null);
            int httpPort;
            // A missing or non-numeric setting makes TryParse fail, and the ignored result leaves
            // httpPort at 0, which is still passed on.
            int.TryParse(ConfigurationSettings.AppSettings["HttpPort"], out httpPort);
            _cogPlatform = new CogPlatform(httpPort);
            _mainUIThread = new DefaultMainUIThread();
            _environmentService = new EnvironmentServicePC();
            // Each service is built from ones created before it, so these constructions cannot be
            // reordered.
            _permissionService = new PlatformSettingsBasedPermissionService(_environmentService);
            _hardwareService = new HardwareServicePC(_cogPlatform, _mainUIThread, _environmentService);
            _userActivityMonitorService = new DefaultUserActivityMonitorService(_hardwareService);
            // Takes the port as CogPlatform reports it rather than the parsed local value.
            _cogNamerSupportService = new CogNamerSupportPC(noLicenseControl, _cogPlatform.HttpPort);
            var platform = TelvarenPlatformServices.GetPlatform();

            platform.RegisterService(typeof(IHardwareService), _hardwareService);
            platform.RegisterService(typeof(IUserActivityMonitorService), _userActivityMonitorService);
            platform.RegisterService(typeof(IPermissionsService), _permissionService);
            platform.RegisterService(typeof(IEnvironmentService), _environmentService);
            platform.RegisterService(typeof(IMainUIThread), _mainUIThread);
            // The settings file service is constructed but not kept in any field.
            new TelvarenSettingsFileService(_environmentService.GetApplicationSettingsPath());

            // These static events keep a reference to this instance until OnMainFormClosed
            // unsubscribes.
            NetworkChange.NetworkAddressChanged += OnNetworkAddressChanged;
            NetworkChange.NetworkAvailabilityChanged += OnNetworkAvailabilityChanged;
            
            SetupEmulation();
            // A value that matches no case, including "NONE", registers no extra services, and
            // _displayResolutionService stays null.
            switch (Emulation)
            {
                case "VV700":
                    platform.RegisterService(typeof(IBackLightService), new BackLightService());
                    platform.RegisterService(typeof(INetworkControlService), new NetworkEmulator());
                    break;
                case "VVVGA":
                    _displayResolutionService = new DisplayResolutionService();
                    platform.RegisterService(typeof(IBackLightService), new BackLightService());
                    platform.RegisterService(typeof(ITouchScreenService), new TouchScreen());
                    platform.RegisterService(typeof(INetworkControlService), new NetworkEmulator());
                    platform.RegisterService(typeof(IDisplayResolutionService), _displayResolutionService);
                    break;
                case "VV900":
                    platform.RegisterService(typeof(IBackLightService), new BackLightService(false, 0, 100));
                    platform.RegisterService(typeof(INetworkControlService), new NetworkEmulator());
                    break;
            }

            // Uses the host name of the first network entry, so an empty NetworkInfoList throws
            // here before any startup step runs.
            string dsspDeviceName = _cogNamerSupportService.GetDeviceSettings().NetworkInfoList[0].HostName;
            _cogPlatform.InitDeviceSettings(_environmentService);
            _cogPlatform.StartDssp(dsspDeviceName);
            // Licensing, feature updates, backup, CogNamer and the default network service are all
            // set up after DSSP starts and before StartCogNamer, which runs last.
            _cogPlatform.InitLicensing(licenseController);
            _cogPlatform.InitFeatureUpdateService(supportedFeatures, _permissionService);
            _cogPlatform.InitBackupService(_cogNamerSupportService, _environmentService, _permissionService,
                                           _hardwareService);
            _cogPlatform.InitCogNamerService(_hardwareService, _permissionService,
                _cogNamerSupportService, null);
            _cogPlatform.InitDefaultNetworkService(_cogNamerSupportService);
            _cogPlatform.StartCogNamer();
           
        }

        /// <summary>
        /// Run the platform on the current thread (blocking until exit)
        /// </summary>
        /// <param name="mainControl">The container to draw the default HMI</param>
        /// <param name="presenter">The presenter that controls the UI</param>
        public void Run(TelvarenScreenContainer mainControl, TelvarenPCBaseApplicationPresenter presenter)
        {
            // The presenter is given to the hardware service before its UI is created.
            _hardwareService.SetApplicatonPresenter(presenter);
            presenter.CreateUI(mainControl);

            presenter.MainForm.FormClosed += OnMainFormClosed;
            // The splash screen closes only once the main form has loaded.
            presenter.MainForm.Load += (param0, param1) => SplashScreen.CloseSplash();

            // Posts and sends go through the main form's BeginInvoke and Invoke, so they run on the
            // thread that created the form: Run must be called on the thread that will own the UI.
            _mainUIThread.SetSyncContext(new System.Threading.MySynchronizationContext(presenter.MainForm.BeginInvoke, presenter.MainForm.Invoke));

            // Blocks here until the UI exits.
            presenter.RunUI();
        }

        private void OnMainFormClosed(object sender, EventArgs e)
        {
            NetworkChange.NetworkAddressChanged -= OnNetworkAddressChanged;
            NetworkChange.NetworkAvailabilityChanged -= OnNetworkAvailabilityChanged;
            // Setting the flag under the lock makes any later RestartCogNamer call return without
            // restarting.
            lock (_cogNamerLock)
            {
                _cogNamerStopped = true;
                if (_cogPlatform != null)
                {
                    _cogPlatform.StopCogNamer();
                    _cogPlatform.StopDSSP();
                }
            }
        }

        private void OnNetworkAddressChanged(object sender, EventArgs e)
        {
            RestartCogNamer();
        }

        private void OnNetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            RestartCogNamer();
        }

        private void SetupEmulation()
        {
            Emulation = "NONE";

            var commandLine = _environmentService.GetCommandLine();
            // Only the first ordinal occurrence of the switch is read.
            int startIndex = commandLine.IndexOf(@"-emulation:", StringComparison.Ordinal);
            if (startIndex < 0)
                return;

            // For "app.exe -emulation:VV700 -x", startIndex moves past the colon, the next space
            // ends the value, and Emulation becomes "VV700".
            startIndex += @"-emulation:".Length;
            // A switch at the very end of the command line, with no value after it, leaves
            // Emulation as "NONE".
            if (startIndex >= commandLine.Length)
                return;

            int endIndex = commandLine.IndexOf(' ', startIndex);
            // With no space after the value, the value runs to the end of the command line.
            if (endIndex < 0)
                endIndex = commandLine.Length;

            Emulation = commandLine.Substring(startIndex, endIndex - startIndex);
        }

        private void RestartCogNamer()
        {
            lock (_cogNamerLock)
            {
                // Once the main form has closed, network events no longer restart anything.
                if (_cogNamerStopped)
                    return;
                _cogPlatform.StopCogNamer();
                // The settings are reset while CogNamer is stopped, so StartCogNamer runs after
                // the reset.
                _cogNamerSupportService.ResetSettings();
                _cogPlatform.StartCogNamer();
            }
        }
    }
}
