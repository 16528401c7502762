using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.ComponentModel;
using Cognex.VisionView.Platform.Internal;
using Cognex.VisionView.Platform.Services;

namespace Cognex.VisionView.Platform
{
    /// <summary>
    /// High level class that allows the Cognex AE Platform to be setup correctly on the device.  It should be initialized at the beginning of Main.
    /// </summary>
    public class CogPlatform
    {
        #region Private Members

        private const string TempBackupWebFolder = @"Transfer\Backup";
        private const string FeatureRootPendingFolder = @"Pending\Features";
        private const string WebMountPoint = @"webmountpoint";

        private readonly CognexDeviceState _deviceSettings;
        private TCPLicensingService _licenseService;
        private BackupService _backupService;
        private FeatureUpdateService _featureUpdateService;
        private CogNamerService _cogNamerService;
        private NetworkService _networkService;
        private string _hostName;
        private LicenseController _licenseController;

        #endregion

        #region Public Method

        /// <summary>
        /// The http port the default dssp webserver will listen on.
        /// </summary>
        public int HttpPort { get; private set; }

        /// <summary>
        /// Initializes the CogPlatform Object
        /// </summary>
        /// <param name="httpPort">The http port; a free port is selected when it is not positive.</param>
        public CogPlatform(int httpPort)
        {
            // A caller may pass zero or a negative value to have a free port chosen; if none is
            // free, HttpPort stays 0.
            HttpPort = httpPort;
            if (HttpPort <= 0)
            {
                // SelectHttpPort returns 0 when every candidate port is taken, so HttpPort can
                // still be 0 here.
                HttpPort = SelectHttpPort();
            }

            _deviceSettings = new CognexDeviceState();
        }

        /// <summary>
        /// Initializes the <see cref="CogPlatform"/> object.
        /// </summary>
        public CogPlatform()
            : this(SelectHttpPort())
        {
        }

        /// <summary>
        /// The licensing service.
        /// </summary>
        public ILicenseService LicenseService
        {
            get { return _licenseService; }
        }

        private readonly object _syncRoot = new object();

        /// <summary>
        /// Intialize Device Settings
        /// </summary>
        /// <param name="envService">The environment service supplying the device paths.</param>
        public void InitDeviceSettings(IEnvironmentService envService)
        {
            InitDeviceSettings(_deviceSettings, envService);
        }

        /// <summary>
        /// Starts the DSSP webserver on the specified <see cref="HttpPort"/>.
        /// Requests will be dispatched to the contributing Aria Extensions.
        /// </summary>
        public void StartDssp(string hostName)
        {
            _hostName = hostName;
            // _dsspWebRoot is empty until InitDeviceSettings has run, so call that first to serve
            // the extension folder.
            DSSPDispatcherAPI.Start(_hostName, _dsspWebRoot, HttpPort);
        }

        /// <summary>
        /// Initializes the default licensing service
        /// </summary>
        /// <param name="licenseController">The license controller; nothing is done when it is null.</param>
        public void InitLicensing(LicenseController licenseController)
        {
            if (null == licenseController)
            {
                return;
            }

            _licenseController = licenseController;
            _licenseService = new TCPLicensingService(this);
            TelvarenPlatformServices.GetPlatform().RegisterService(typeof(ILicenseService), _licenseService);
        }

        /// <summary>
        /// Initializes the feature update service
        /// </summary>
        /// <param name="features">A list of features to authorize. Can be null.</param>
        /// <param name="permissionsService">The permission service to use for feature update requests</param>
        public void InitFeatureUpdateService(System.Collections.Generic.IEnumerable<FeatureRequirement> features, IPermissionsService permissionsService)
        {
            // A null list leaves _featureUpdateService null, and InitBackupService then passes
            // null on to BackupService.
            if (features != null)
            {
                // only create the service if features were specified.
                _featureUpdateService = new FeatureUpdateService(this, _hostName, features, permissionsService);
            }
        }

        /// <summary>
        /// Initializes the backup service
        /// </summary>
        /// <param name="cogNamerSupport">applications Cognex.NET provider for name support.</param>
        /// <param name="environmentService">environment service</param>
        /// <param name="permissionsService">permissions supplier</param>
        /// <param name="hardwareService">the Core hardware sevice</param>
        public void InitBackupService(ICogNamerSupport cogNamerSupport, IEnvironmentService environmentService, IPermissionsService permissionsService, IHardwareService hardwareService)
        {
            // Reads _hostName and _featureUpdateService as they are now, so StartDssp and
            // InitFeatureUpdateService must run before this.
            _backupService = new BackupService(this, _hostName, _featureUpdateService, cogNamerSupport, environmentService, permissionsService, hardwareService);
            TelvarenPlatformServices.GetPlatform().RegisterService(typeof(IBackupService), _backupService);
        }
        
        /// <summary>
        /// Initializes the CogNamerService
        /// </summary>
        /// <param name="hardwareService">the Core hardware sevice</param>
        /// <param name="permissionsService">permissions supplier</param>
        /// <param name="support">applications Cognex.NET provider.</param>
        /// <param name="networkControlService">network control service</param>
        public void InitCogNamerService(IHardwareService hardwareService, IPermissionsService permissionsService, ICogNamerSupport support, INetworkControlService networkControlService)
        {
            if (null == support)
            {
                throw new ArgumentNullException("support");
            }

            _cogNamerService = new CogNamerService(hardwareService, permissionsService, support, networkControlService);
            TelvarenPlatformServices.GetPlatform().RegisterService(typeof(ICogNamerDeviceService), _cogNamerService);
        }

        /// <summary>
        /// InitDefaultNetworkService
        /// </summary>
        public void InitDefaultNetworkService(ICogNamerSupport support)
        {
            if (null == support)
            {
                throw new ArgumentNullException("support");
            }

            // Shares _syncRoot with the network service and passes the current _cogNamerService,
            // which is null unless InitCogNamerService ran first.
            _networkService = new NetworkService(_hostName, _syncRoot, support, _cogNamerService);
            TelvarenPlatformServices.GetPlatform().RegisterService(typeof(INetworkService), _networkService);
        }

        /// <summary>
        /// Stops the DSSP.
        /// </summary>
        public void StopDSSP()
        {
            DSSPDispatcherAPI.Stop();
        }

        /// <summary>
        /// Starts the CogNamerService
        /// </summary>
        public void StartCogNamer()
        {
            // Does nothing if InitCogNamerService was never called.
            if (null != _cogNamerService)
            {
                _cogNamerService.Start();
            }
        }

        /// <summary>
        /// Stops the CogNamerService
        /// </summary>
        public void StopCogNamer()
        {
            if (null != _cogNamerService)
            {
                _cogNamerService.Stop();
            }
        }

        #endregion

        #region Internal Properties

        internal CognexDeviceState DeviceSettings { get { return _deviceSettings; } }

        #endregion

        private string _dsspWebRoot = "";

        #region Private Methods
        public void ResetSettings()
        {
            if (_featureUpdateService != null)
            {
                _featureUpdateService.ClearFeatures();
            }

            ClearTempFolders();
        }

        /// <summary>
        /// The backup folder is taken from WebRootFolder here, where InitDeviceSettings creates
        /// it.
        /// </summary>
        private void ClearTempFolders()
        {
            // Clear temp folders
            ClearTempFolder(Path.Combine(_deviceSettings.WebRootFolder, TempBackupWebFolder));
            ClearTempFolder(Path.Combine(_deviceSettings.WebRootFolder, "Uploads"));
            ClearTempFolder(_deviceSettings.FeatureRootPendingFolder);
        }

        /// <summary>
        /// Empties the folder but keeps the folder itself. A missing folder is skipped, and any
        /// failure is logged rather than thrown, which can leave some entries in place.
        /// </summary>
        private static void ClearTempFolder(string tempFolder)
        {
            if (!Directory.Exists(tempFolder))
            {
                return;
            }

            try
            {
                foreach (string file in Directory.GetFiles(tempFolder))
                {
                    // The writable attribute is set first so that read-only entries can still be
                    // deleted.
                    APIUtils.EnsureFileIsWritable(file);
                    File.Delete(file);
                }
                foreach (string subDirectory in Directory.GetDirectories(tempFolder))
                {
                    APIUtils.EnsureDirectoryIsWritable(subDirectory);
                    Directory.Delete(subDirectory, true);
                }
            }
            catch(Exception ex)
            {
                TelvarenTrace.LogCriticalException("ClearTempBackupFolder", ex);
            }
        }

        /// <summary>
        /// Tries 51111, 51121, ... up to 52101, so 100 candidates spaced 10 apart, and takes the
        /// first one that binds on all IPv4 interfaces.
        /// </summary>
        private static int SelectHttpPort()
        {
            for (int port = 51111; port < 52111; port += 10)
            {
                try
                {
                    // bind to the local port.
                    using (Socket sc = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                    {
                        sc.Bind(new IPEndPoint(IPAddress.Any, port));
                        // The socket is released straight away, so another process could take the
                        // port before the web server binds it.
                        sc.Close();
                        return port;
                    }
                }
                catch
                {
                    // keep trying to bind to a port
                }
            }

            // Zero means no candidate port was free.
            return 0;
        }

        /// <summary>
        /// Also sets _dsspWebRoot, which StartDssp uses. The web mount point and the temp backup
        /// path are built from it, so it has to be assigned first.
        /// </summary>
        private void InitDeviceSettings(CognexDeviceState deviceSettings, IEnvironmentService envService)
        {
            _dsspWebRoot = Path.Combine(envService.GetApplicationPath(), "ext");
            deviceSettings.ApplicationFolder = envService.GetApplicationSettingsPath();
            deviceSettings.PlatformFolder = envService.GetSystemSettingsPath();
            deviceSettings.WebRootFolder = Path.Combine(_dsspWebRoot, WebMountPoint);
            deviceSettings.FeatureRootFolder = envService.GetInstallAddOnRootPath();
            deviceSettings.TempBackupWebPath = Path.Combine(deviceSettings.WebRootFolder, TempBackupWebFolder);
            deviceSettings.FeatureRootPendingFolder = Path.Combine(envService.GetInternalRootPath(), FeatureRootPendingFolder);

            // Only the temp backup, pending feature and feature root folders are created here; the
            // other paths must already exist.
            APIUtils.CreateFolder(deviceSettings.TempBackupWebPath);
            APIUtils.CreateFolder(deviceSettings.FeatureRootPendingFolder);
            APIUtils.CreateFolder(deviceSettings.FeatureRootFolder);
        }
        #endregion
    }
}
