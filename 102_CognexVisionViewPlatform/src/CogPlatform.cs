using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Platform;

using Cognex.VisionView.Platform.Internal;
using Cognex.VisionView.Platform.Services;

namespace Cognex.VisionView.Platform
{
    /// <summary>
    /// Utility class to setup the TELVAREN Framework.
    /// </summary>
    public class CogPlatform
    {
        #region Private Static constants and Data

        private const string TempBackupWebFolder = @"Transfer\Backup";
        private const string FeatureRootPendingFolder = @"Pending\Features";
        private const string WebMountPoint = @"webmountpoint";

        #endregion

        #region Public properties

        /// <summary>
        /// HTTP port
        /// </summary>
        public int HttpPort { get; private set; }

        /// <summary>
        /// Licensing service
        /// </summary>
        public ILicenseService LicenseService
        {
            get { return _licenseService; }
        }

        /// <summary>
        /// Device settings
        /// </summary>
        internal CognexDeviceState DeviceSettings
        {
            get { return _deviceSettings; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public CogPlatform(int httpPort)
        {
            HttpPort = httpPort;
            if (HttpPort <= 0)
            {
                // No HTTP port was specified, so we need to select one.
                HttpPort = SelectHttpPort();
            }

            _deviceSettings = new CognexDeviceState();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public CogPlatform()
            : this(SelectHttpPort())
        {
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Initialize the device paths and folders.
        /// </summary>
        /// <param name="envService">Environment Service</param>
        public void InitDeviceSettings(IEnvironmentService envService)
        {
            // Target folders are platform specific...
            InitDeviceSettings(_deviceSettings, envService);
        }

        /// <summary>
        /// Start the DSSP Dispatcher and HTTP Service.
        /// </summary>
        /// <param name="hostName">Device name</param>
        public void StartDssp(string hostName)
        {
            _hostName = hostName;

            // Dispatcher is started after hostname is set
            // so it can be selected and used while starting.
            DSSPDispatcherAPI.Start(_hostName, _dsspWebRoot, HttpPort);
        }

        /// <summary>
        /// Start the Licensing
        /// </summary>
        /// <param name="licenseController">LicenseController</param>
        public void InitLicensing(LicenseController licenseController)
        {
            if (licenseController == null)
            {
                return;
            }
            _licenseController = licenseController;
            _licenseService = new TCPLicensingService(this);

            // Register the new service with TELVAREN.
            TelvarenPlatformServices.GetPlatform().RegisterService(typeof(ILicenseService), _licenseService);
        }

        /// <summary>
        /// Initialize the feature service so that features can be applied on next device reset
        /// </summary>
        /// <param name="features">List of feature requirements</param>
        /// <param name="permissionsService">Permission Service</param>
        public void InitFeatureUpdateService(IEnumerable<FeatureRequirement> features, IPermissionsService permissionsService)
        {
            if (features != null)
            {
                _featureUpdateService = new FeatureUpdateService(this, _hostName, features, permissionsService);
            }
        }

        /// <summary>
        /// Start the Backup Service.
        /// </summary>
        /// <param name="cogNamerSupport">CogNamer Support interface</param>
        /// <param name="environmentService">Environment Service</param>
        /// <param name="permissionsService">Permission Service</param>
        /// <param name="hardwareService">Hardware Service</param>
        public void InitBackupService(
            ICogNamerSupport cogNamerSupport, 
            IEnvironmentService environmentService, 
            IPermissionsService permissionsService,
            IHardwareService hardwareService)
        {
            _backupService = new BackupService(
                this,
                _hostName,
                _featureUpdateService,
                cogNamerSupport,
                environmentService,
                permissionsService,
                hardwareService);
            TelvarenPlatformServices.GetPlatform().RegisterService(typeof(IBackupService), _backupService);
        }

        /// <summary>
        /// Start the CogNamer Device Service.
        /// </summary>
        /// <param name="hardwareService">Hardware Service</param>
        /// <param name="permissionsService">Permission Service</param>
        /// <param name="support">CogNamer Support interface</param>
        /// <param name="networkControlService">Network Control Service</param>
        public void InitCogNamerService(IHardwareService hardwareService, 
            IPermissionsService permissionsService,
            ICogNamerSupport support,
            INetworkControlService networkControlService)
        {
            if (support == null)
            {
                throw new ArgumentNullException("support");
            }
            _cogNamerService = new CogNamerService(hardwareService, permissionsService, support, networkControlService);
            TelvarenPlatformServices.GetPlatform().RegisterService(typeof(ICogNamerDeviceService), _cogNamerService);
        }

        /// <summary>
        /// Start the Network Device Service.
        /// </summary>
        /// <param name="support">Network Support interface</param>
        public void InitDefaultNetworkService(ICogNamerSupport support)
        {
            if (support == null)
            {
                throw new ArgumentNullException("support");
            }
            _networkService = new NetworkService(_hostName, _syncRoot, support, _cogNamerService);
            // Register the new service with TELVAREN.
            TelvarenPlatformServices.GetPlatform().RegisterService(typeof(INetworkService), _networkService);
        }

        /// <summary>
        /// Stop the DSSP Dispatcher and HTTP Service.
        /// </summary>
        public void StopDSSP()
        {
            DSSPDispatcherAPI.Stop();
        }

        /// <summary>
        /// Start the CogNamer Device Service.
        /// </summary>
        public void StartCogNamer()
        {
            if (_cogNamerService != null)
            {
                _cogNamerService.Start();
            }
        }

        /// <summary>
        /// Stop the CogNamer Device Service.
        /// </summary>
        public void StopCogNamer()
        {
            if (_cogNamerService != null)
            {
                _cogNamerService.Stop();
            }
        }

        /// <summary>
        /// Clear the in-memory features and backup folders.
        /// </summary>
        public void ResetSettings()
        {
            if (_featureUpdateService != null)
            {
                _featureUpdateService.ClearFeatures();
            }
            ClearTempFolders();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Remove all temporary folder contents.
        /// </summary>
        void ClearTempFolders()
        {
            ClearTempFolder(_deviceSettings.TempBackupWebPath);
            ClearTempFolder(Path.Combine(_deviceSettings.WebRootFolder, "Uploads"));
            ClearTempFolder(_deviceSettings.FeatureRootPendingFolder);
        }

        static void ClearTempFolder(string tempFolder)
        {
            if (!Directory.Exists(tempFolder))
            {
                return;
            }

            try
            {
                foreach (string file in Directory.GetFiles(tempFolder))
                {
                    APIUtils.EnsureFileIsWritable(file);
                    File.Delete(file);
                }

                foreach (string folder in Directory.GetDirectories(tempFolder))
                {
                    APIUtils.EnsureDirectoryIsWritable(folder);
                    Directory.Delete(folder, true);
                }
            }
            catch (Exception exc)
            {
                TelvarenTrace.LogCriticalException("ClearTempBackupFolder", exc);
            }
        }

        private static int SelectHttpPort()
        {
            // Find and return the first available port in the range [51111, 52110]
            for (int port = 51111; port < 52111; port += 10)
            {
                try
                {
                    using (var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                    {
                        socket.Bind(new IPEndPoint(IPAddress.Any, port));
                        socket.Close();
                        return port;
                    }
                }
                catch { }
            }

            return 0; // Failure means DSSP will select a port.
        }

        private void InitDeviceSettings(CognexDeviceState deviceSettings, IEnvironmentService envService)
        {
            _dsspWebRoot = Path.Combine(envService.GetApplicationPath(), "ext");

            // Target specific folders
            deviceSettings.ApplicationFolder = envService.GetApplicationSettingsPath();
            deviceSettings.PlatformFolder = envService.GetSystemSettingsPath();
            deviceSettings.WebRootFolder = Path.Combine(_dsspWebRoot, WebMountPoint);
            deviceSettings.FeatureRootFolder = envService.GetInstallAddOnRootPath();
            deviceSettings.TempBackupWebPath = Path.Combine(deviceSettings.WebRootFolder, TempBackupWebFolder);
            deviceSettings.FeatureRootPendingFolder = Path.Combine(envService.GetInternalRootPath(), FeatureRootPendingFolder);

            APIUtils.CreateFolder(deviceSettings.TempBackupWebPath);
            APIUtils.CreateFolder(deviceSettings.FeatureRootPendingFolder);
            APIUtils.CreateFolder(deviceSettings.FeatureRootFolder);
        }

        #endregion

        #region Private Data

        private readonly CognexDeviceState _deviceSettings;
        private string _dsspWebRoot = "";
        private readonly object _syncRoot = new object();

        private TCPLicensingService _licenseService;
        private BackupService _backupService;
        private FeatureUpdateService _featureUpdateService;
        private CogNamerService _cogNamerService;
        private NetworkService _networkService;
        private LicenseController _licenseController;
        private string _hostName;

        #endregion
    }
}
