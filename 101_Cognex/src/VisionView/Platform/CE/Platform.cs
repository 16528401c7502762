/*
 * Starts the Windows CE build of the application and ties its platform services together. The
 * constructor builds the environment, permission, hardware, user-activity and naming-support
 * services and registers them with the shared Telvaren service registry. It then creates a license
 * controller and runs the CogPlatform initialization sequence. Last, it builds the system
 * presenter, registers it and hands it to the hardware service. Run must be called after
 * construction, on the thread that will own the UI; closing the main form stops the services the
 * constructor started.
 */
using System;
using Cognex.VisionView.Platform.CE.Internal;
using System.Windows.Forms;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Controls;
using Cognex.VisionView.Platform.Services;
using System.Collections.Generic;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;

namespace Cognex.VisionView.Platform.CE
{
    /// <exclude />
    public sealed class Platform
    {
        private readonly CogPlatform _cogPlatform;
        private readonly LicenseControllerCE _licenseController;
        private readonly DefaultMainUIThread _mainUIThread;
        private readonly EnvironmentServiceCE _environmentService;
        private readonly PlatformSettingsBasedPermissionService _permissionService;
        private readonly HardwareServiceCE _hardwareService;
        private readonly DefaultUserActivityMonitorService _userActivityMonitorService;
        private readonly CogNamerSupportServiceCE _cogNamerSupportService;
        private readonly TelvarenVVCESystemPresenter _presenter;

        /// <summary>
        /// Construction order matters: later services take earlier ones as constructor arguments,
        /// and CreateLicenseController reads _environmentService and _cogNamerSupportService, so
        /// both must be assigned before it runs.
        /// </summary>
        public Platform(string commandLine, IEnumerable<FeatureRequirement> supportedFeatures)
        {
            _environmentService = new EnvironmentServiceCE(commandLine);

            _cogPlatform = new CogPlatform();

            _mainUIThread = new DefaultMainUIThread();
            _permissionService = new PlatformSettingsBasedPermissionService(_environmentService);
            _hardwareService = new HardwareServiceCE(_cogPlatform, _mainUIThread, _environmentService);
            _userActivityMonitorService = new DefaultUserActivityMonitorService(_hardwareService);           
            _cogNamerSupportService = new CogNamerSupportServiceCE(_cogPlatform.HttpPort);

            // Services registered here become reachable by interface type through the shared
            // Telvaren registry, so code elsewhere can resolve them without a reference to this
            // class.
            var telvarenPlatformServices =
                   TelvarenPlatformServices.GetPlatform();

            telvarenPlatformServices.RegisterService(typeof(IMainUIThread),
                                                 _mainUIThread);

            telvarenPlatformServices.RegisterService(typeof(IEnvironmentService),
                                                 _environmentService);

            telvarenPlatformServices.RegisterService(typeof(IPermissionsService),
                                                 _permissionService);
            telvarenPlatformServices.RegisterService(typeof(IHardwareService),
                                                 _hardwareService);
            telvarenPlatformServices.RegisterService(typeof(IUserActivityMonitorService), _userActivityMonitorService);
                        
            var settingsService = new TelvarenSettingsFileService(_environmentService.GetApplicationSettingsPath());
            
            var deviceSettings = _cogNamerSupportService.GetDeviceSettings();

            // Takes the host name from the first network entry only, so the device settings must
            // report at least one entry or this line throws.
            var hostName = deviceSettings.NetworkInfoList[0].HostName;

            _licenseController = CreateLicenseController();

            // DSSP is started with the host name read above. Licensing, feature update, backup,
            // naming and network services are initialized before StartCogNamer runs.
            _cogPlatform.InitDeviceSettings(_environmentService);
            _cogPlatform.StartDssp(hostName);
            _cogPlatform.InitLicensing(_licenseController);
            _cogPlatform.InitFeatureUpdateService(supportedFeatures, _permissionService);
            _cogPlatform.InitBackupService(_cogNamerSupportService, _environmentService, _permissionService, _hardwareService);
            _cogPlatform.InitCogNamerService(_hardwareService, _permissionService, _cogNamerSupportService, null);
            _cogPlatform.InitDefaultNetworkService(_cogNamerSupportService);
            _cogPlatform.StartCogNamer();

            {
                // The presenter is built only after the init sequence, so the LicenseService it
                // receives is read after InitLicensing has run.
                _presenter =
                new TelvarenVVCESystemPresenter(_environmentService,
                                              _hardwareService,
                                              _cogPlatform.LicenseService,
                                              _licenseController,
                                              _mainUIThread);

                telvarenPlatformServices.RegisterService(typeof(ILicensedApplicationService),
                                                     _presenter);

                telvarenPlatformServices.RegisterService(typeof(ITelvarenApplicationPresenter),
                                                     _presenter);
            }

            // Gives the hardware service a back reference to the presenter, closing the loop
            // between the two objects.
            _hardwareService.SetApplicatonPresenter(_presenter);
        }
        public void Run(TelvarenScreenContainer mainControl)
        {
            _presenter.CreateUI(mainControl);
            _presenter.MainForm.Closed += OnMainFormClosed;
            _presenter.MainForm.Load += delegate { SplashScreen.CloseSplash(); };

            // Captures the synchronization context of the calling thread, so Run must be called on
            // the UI thread. This happens after CreateUI and before the message loop starts in
            // RunUI.
            _mainUIThread.SetSyncContext(System.Threading.MySynchronizationContext.Current);

            _presenter.RunUI();
        }

        private LicenseControllerCE CreateLicenseController()
        {
            var licenseFilePath = _environmentService.GetLicenseStoragePath();
            var deviceSettings = _cogNamerSupportService.GetDeviceSettings();
            var deviceId = deviceSettings.DeviceId;
            return new LicenseControllerCE(deviceId, licenseFilePath, "VVCE_00", true);
        }

        /// <summary>
        /// Stops the two services the constructor started, in the reverse of their start order: the
        /// naming service first, then DSSP.
        /// </summary>
        private void OnMainFormClosed(object sender, EventArgs e)
        {
            if (_cogPlatform != null)
            {
                _cogPlatform.StopCogNamer();
                _cogPlatform.StopDSSP();
            }
        }
    }
}
