using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Implementation;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.Services;
using Cognex.VisionView.Platform;
using Cognex.VisionView.Platform.Services;
using Cognex.VisionView;

namespace Cognex.VisionView.Common {
    /// <summary>
    /// Provides read/write access to VisionView standard settings.
    /// </summary>
    /// <remarks>
    /// <para>To access the live object of type <c>TelvarenVisionViewSettings</c>, use the
    /// <see cref="TelvarenVisionViewSettings.CurrentSettings"/> property.  This will allow read
    /// and write access to the "live" settings object.</para>
    /// </remarks>
    [TelvarenSettingsStorageName("VisionView")]
    public class TelvarenVisionViewSettings : IPlatformSettingsService
    {
        #region Membership backing variables (CLS)

        string _connectedUserName; // CLS Hide from Client Layout Code. Use this only in VisionViewResourceManager
        string _operatorProvidedSensorUserName; // CLS Hide from Client Layout Code. Used internally for Spotting alerts
        string _operatorProvidedSensorPassword; // CLS Hide from Client Layout Code. Used internally for Spotting alerts
        string _sensorUserPassword = string.Empty;
        TelvarenOperatorControls _operatorControls = // CLS Hide from Client Layout Code. Use only in VisionViewResourceManager
            TelvarenOperatorControls.All;
        TelvarenStatusLevelStyle _statusLevelStyle = TelvarenStatusLevelStyle.Normal;
        TelvarenFilmstripRejectAction _filmstripRejectAction = TelvarenFilmstripRejectAction.Go;
        int _filmstripPauseInterval = 5;
        int _autoSaveLoopLength = 10;
        bool _automaticallySaveRejectedImages;
        bool _showUserAutoSaveFailures = true;
        string _cultureName = "en-US"; // CLS Hide from Client Layout Code
        TelvarenSetAsStartupAction _setAsStartupAction;
        bool _saveImagesToUsb = true;
        string _saveImageNetworkLocation = string.Empty;
        string _saveImageUsbLocation = string.Empty;
        string _saveImageUserName = string.Empty;
        string _saveImagePassword = string.Empty;
        string _saveImageDomain = string.Empty;
        TelvarenSystemConnectionInfo[] _connectedSystemsInfo = new TelvarenSystemConnectionInfo[0];
        TelvarenImageQuality _onlineImageQuality = TelvarenImageQuality.QualityByte;
        TelvarenImageQuality _liveImageQuality = TelvarenImageQuality.QualityByte;
        int _maxConnectedSystemsCeiling = 16;
        int _maxConnectedSystemsFloor = 9;
        TelvarenQualifiedImageTypes _imagesToDisplay = TelvarenQualifiedImageTypes.Image|TelvarenQualifiedImageTypes.Graphics|
            TelvarenQualifiedImageTypes.Heatmap|TelvarenQualifiedImageTypes.Annotations;
        bool _restoreViewsOnRun = true;
        TelvarenTileArrangePreference _tileArrangement = TelvarenTileArrangePreference.BestFit; 
        bool _resetPowerStateOnNewImage;

        int _idleTimeout;
        string _primaryNetworkInterfaceName;

        ScreenMode _screenMode;

        bool _maximized = false;
        Rectangle _savedBounds = Rectangle.Empty;

        bool _requestOperatorAuthentication = false;
        bool _requestOperatorName = false;
        protected bool _isOOB;

        static TelvarenVisionViewSettings _currentSettings;

        #endregion

        #region CLS

        public TelvarenVisionViewSettings() { }

        public TelvarenVisionViewSettings(TelvarenVisionViewSettings other)
        {
            CopyFrom(other);
        }

        public void CopyFrom(TelvarenVisionViewSettings other)
        {
            _connectedSystemsInfo = new TelvarenSystemConnectionInfo[other._connectedSystemsInfo.Length];
            for (int i = 0; i < other._connectedSystemsInfo.Length; i++)
                _connectedSystemsInfo[i] = new TelvarenSystemConnectionInfo(other._connectedSystemsInfo[i]);
            _automaticallySaveRejectedImages = other._automaticallySaveRejectedImages;
            _connectedUserName = other._connectedUserName;
            _onlineImageQuality = other._onlineImageQuality;
            _operatorProvidedSensorUserName = other._operatorProvidedSensorUserName;
            _operatorProvidedSensorPassword = other._operatorProvidedSensorPassword;
            _liveImageQuality = other._liveImageQuality;
            _requestOperatorAuthentication = other._requestOperatorAuthentication;
            _requestOperatorName = other._requestOperatorName;
            _maxConnectedSystemsCeiling = other._maxConnectedSystemsCeiling;
            _restoreViewsOnRun = other._restoreViewsOnRun;
            _tileArrangement = other._tileArrangement;
            _sensorUserPassword = other._sensorUserPassword;
            _operatorControls = other._operatorControls;
            _imagesToDisplay = other._imagesToDisplay;
            _statusLevelStyle = other._statusLevelStyle;
            _filmstripRejectAction = other._filmstripRejectAction;
            _filmstripPauseInterval = other._filmstripPauseInterval;
            _autoSaveLoopLength = other._autoSaveLoopLength;
            _showUserAutoSaveFailures = other._showUserAutoSaveFailures;
            _saveImagesToUsb = other._saveImagesToUsb;
            _saveImageNetworkLocation = other._saveImageNetworkLocation;
            _saveImageUsbLocation = other._saveImageUsbLocation;
            _saveImageUserName = other._saveImageUserName;
            _saveImageDomain = other._saveImageDomain;
            _saveImagePassword = other._saveImagePassword;
            _cultureName = other._cultureName;
            _idleTimeout = other._idleTimeout;
            _resetPowerStateOnNewImage = other._resetPowerStateOnNewImage;
            _primaryNetworkInterfaceName = other._primaryNetworkInterfaceName;
            _screenMode = other._screenMode;
            _maximized = other._maximized;
            _savedBounds = other._savedBounds;
            _setAsStartupAction = other._setAsStartupAction;
        }

        void IPlatformSettingsService.SaveCurrentSettings()
        {
            SaveCurrentSettings();
        }

        [XmlIgnore]
        public bool IsOOB { get { return _isOOB; } }

        #endregion

        #region Set After Run flag

        /// <summary>
        /// Gets or sets a value that specifies whether the power
        /// timer is reset upon receipt of a new image from sensor
        /// </summary>
        /// <remarks>
        /// When true, the power state will be reset to neutral by the console 
        /// when any image is received. The console does not alternate the power
        /// mode after receiving a new image.
        /// </remarks>
        public bool ResetPowerStateOnNewImage
        {
            get { return _resetPowerStateOnNewImage; }
            set { _resetPowerStateOnNewImage = value; }
        }

        #endregion

        #region Culture selection

        /// <summary>
        /// Gets or sets a value that specifies the culture of all VisionView windows.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">
        /// The value specified for a set operation is a null reference (Nothing in Visual Basic).
        /// </exception>
        public string CultureName
        {
            get { return _cultureName; }
            set
            {
                if (_cultureName != value)
                {
                    if (value == null) throw new ArgumentNullException("CultureName");
                    _cultureName = value;
                }
            }
        }

        #endregion

        #region Timeout Settings

        /// <summary>
        /// Gets or sets the amount of time in minutes to wait while no
        /// activity has been detected before dropping down into setup mode.
        /// </summary>
        /// <remarks>
        /// Apply the <see cref="SetupModeTimeout"/> property for getting the current 
        /// setting.
        /// </remarks>
        public int IdleTimeout
        {
            get { return _idleTimeout; }
            set { _idleTimeout = value; }
        }

        /// <summary>
        /// Gets the amount of time to wait while no activity has been detected before 
        /// dropping down into Setup Mode.
        /// </summary>
        /// <value>A <see cref="TimeSpan"/> that specifies the amount of idle time.</value>
        public TimeSpan SetupModeTimeout
        {
            get { return new TimeSpan(_idleTimeout / 60, _idleTimeout % 60, 0); }
        }

        #endregion

        #region Network Settings

        /// <summary>
        /// Gets or sets the network interface name that will be used as the default
        /// network connection.
        /// </summary>
        /// <remarks>
        /// If the specified interface does not exist, VisionView will use the first
        /// available enabled network interface. Local settings can override this global
        /// setting.
        /// </remarks>
        public string PrimaryNetworkInterfaceName
        {
            get { return _primaryNetworkInterfaceName; }
            set { _primaryNetworkInterfaceName = value; }
        }

        #endregion

        #region Cryptographic Stuff

        /// <hidden />
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement(ElementName = "SensorUserPassword", DataType = "hexBinary")]
        public byte[] SensorUserPwd
        {
            get
            {
                byte[] passwordBytes = UTF8Encoding.UTF8.GetBytes(_sensorUserPassword);
                TelvarenVisionViewSettings.Encrypt(passwordBytes);
                return passwordBytes;
            }
            set
            {
                byte[] passwordBytes = new byte[value.Length];
                Array.Copy(value, passwordBytes, value.Length);
                TelvarenVisionViewSettings.Encrypt(passwordBytes);
                _sensorUserPassword = UTF8Encoding.UTF8.GetString(passwordBytes, 0, passwordBytes.Length);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement(ElementName = "SaveImagePassword", DataType = "hexBinary")]
        public byte[] SaveImagePwd
        {
            get
            {
                byte[] passwordBytes = UTF8Encoding.UTF8.GetBytes(_saveImagePassword);
                TelvarenVisionViewSettings.Encrypt(passwordBytes);
                return passwordBytes;
            }
            set
            {
                byte[] passwordBytes = new byte[value.Length];
                Array.Copy(value, passwordBytes, value.Length);
                TelvarenVisionViewSettings.Encrypt(passwordBytes);
                _saveImagePassword = UTF8Encoding.UTF8.GetString(passwordBytes, 0, passwordBytes.Length);
            }
        }

        protected static void Encrypt(byte[] bytes)
        {
            Random rng = new Random(42);
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] ^= (byte)rng.Next();
            }
        }

        #endregion

        #region Window layout settings

        /// <summary>
        /// Gets or sets the screen layout mode.
        /// </summary>
        public ScreenMode ScreenLayoutMode
        {
            get { return _screenMode; }
            set { _screenMode = value; }
        }

        /// <summary>
        /// Gets or sets an indication if the main VisionView window should be maximized for the user.
        /// </summary>
        /// <remarks>
        /// This property is not externalized for use in application settings. It is here to support
        /// VisionView's VvSettings application. It allows external clients to specify how VisionView
        /// should attempt to arrange its windows.
        /// </remarks>
        public bool Maximized { get { return _maximized; } set { _maximized = value; } }

        /// <summary>
        /// Gets or sets the saved bounds of the VisionView windows.
        /// </summary>
        /// <remarks>
        /// This property is not externalized for use in application settings. It is here to support
        /// VisionView's VvSettings application. It allows external clients to specify how VisionView
        /// should attempt to arrange its windows.
        /// </remarks>
        public Rectangle SavedBounds { get { return _savedBounds; } set { _savedBounds = value; } }

        #endregion

        #region COMMIT flag

        /// <summary>
        /// Gets or sets a value that specifies whether to commit changes to 
        /// the current settings.
        /// </summary>
        [XmlIgnore]
        public bool Commit { get; set; }

        #endregion

        #region Connected systems

        /// <summary>
        /// Gets a value indicating whether any connected sensors are configured.
        /// </summary>
        public bool HasConfiguredSystems
        {
            get
            {
                bool systemsConfigured = false;
                for (int i = 0; i < ConnectedSystemsInfo.Length; i++)
                {
                    if (ConnectedSystemsInfo[i].Address != string.Empty)
                    {
                        systemsConfigured = true;
                        break;
                    }
                }
                return systemsConfigured;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the settings is out-of-box or
        /// configuration is invalid.
        /// </summary>
        public bool IsConfigurationValid { get { return !(_isOOB || !HasConfiguredSystems); } }

        #endregion

        #region Login settings

        /// <summary>
        /// Gets or sets the user name that VisionView will use to
        /// authenticate with connected sensors.
        /// </summary>
        public string ConnectedUserName
        {
            get { return (TelvarenBullInChinaShop.AutomatedTestingActive) ? "bull" : _connectedUserName; }
            set
            {
                if (_connectedUserName != value &&
                    !TelvarenBullInChinaShop.AutomatedTestingActive)
                {
                    if (value == String.Empty)
                        value = null;
                    _connectedUserName = value;
                }
            }
        }


        [XmlIgnore]
        public string OperatorProvidedSensorUserName
        {
            get { return _operatorProvidedSensorUserName; }
            set { _operatorProvidedSensorUserName = value; }
        }

        [XmlIgnore]
        public string OperatorProvidedSensorPassword
        {
            get { return _operatorProvidedSensorPassword; }
            set { _operatorProvidedSensorPassword = value; }
        }

        [XmlIgnore]
        public string ActiveSensorUserName
        {
            get { return (string.IsNullOrEmpty(OperatorProvidedSensorUserName)) ? ConnectedUserName : OperatorProvidedSensorUserName; }
        }

        [XmlIgnore]
        public string ActiveSensorUserPassword
        {
            get { return (string.IsNullOrEmpty(OperatorProvidedSensorUserName)) ? SensorUserPassword : OperatorProvidedSensorPassword; }
        }

        /// <summary>
        /// Gets or sets the password that VisionView will use to
        /// authenticate with connected sensors.
        /// </summary>
        [XmlIgnore]
        public string SensorUserPassword
        {
            get { return (TelvarenBullInChinaShop.AutomatedTestingActive) ? "china" : _sensorUserPassword; }
            set
            {
                if (_sensorUserPassword != value &&
                    !TelvarenBullInChinaShop.AutomatedTestingActive)
                {
                    if (value == null)
                        value = string.Empty;
                    _sensorUserPassword = value;
                }
            }
        }

        #endregion

        #region Image quality settings

        /// <summary>
        /// Gets or sets the image quality VisionView will use when capturing
        /// images in Online Mode
        /// </summary>
        public TelvarenImageQuality OnlineImageQuality
        {
            get { return _onlineImageQuality; }
            set { _onlineImageQuality = value; }
        }

        /// <summary>
        /// Gets or sets the image quality VisionView will use when capturing
        /// images in Live Mode
        /// </summary>
        public TelvarenImageQuality LiveImageQuality
        {
            get { return _liveImageQuality; }
            set { _liveImageQuality = value; }
        }

        #endregion

        #region New User settings

        /// <summary>
        /// Toggles the operator sign in feature.
        /// </summary>
        /// <value>
        /// True when the operator will be challenged when connections are lost
        /// or when a sensor reconnects.
        /// </value>
        public bool RequestOperatorAuthentication
        {
            get { return _requestOperatorAuthentication; }
            set { _requestOperatorAuthentication = value; }
        }

        /// <summary>
        /// Toggles the operator name challenge.
        /// </summary>
        /// <value>
        /// True when the operator will provide a name
        /// </value>
        public bool RequestOperatorName
        {
            get { return _requestOperatorName; }
            set { _requestOperatorName = value; }
        }

        #endregion

        #region Connected systems settings

        /// <summary>
        /// Gets the maximum number of connected systems that can be connected to this machine.
        /// </summary>
        /// <remarks>
        /// This is not used internally by VisionView. It is externalized here for use
        /// by our client layout software. The absolute limit is 48.
        /// </remarks>
        [XmlIgnore]
        public int MaxSelectedSystems
        {
            get
            {
                int displayLimit = MaxConnectedSystemsDisplayLimit;
                int windowLimit = Math.Min(48, MaxConnectedSystemsCeiling);
                return Math.Max(_maxConnectedSystemsFloor, Math.Min(displayLimit, windowLimit));
            }
        }

        [XmlIgnore]
        public int MaxConnectedSystems
        {
            get
            {
                int windowLimit = MaxConnectedSystemsWindowLimit;
                int windowAbsoluteLimit = Math.Min(48, MaxConnectedSystemsCeiling);

                return Math.Max(_maxConnectedSystemsFloor, Math.Min(windowLimit, windowAbsoluteLimit));
            }
        }

        /// <summary>
        /// Maximum number of systems the machine is capable of communicating with.
        /// </summary>
        /// <remarks>
        /// Physical configurations tested for capacity should set this value to match
        /// the testing configuration.
        /// </remarks>
        public int MaxConnectedSystemsCeiling
        {
            get { return _maxConnectedSystemsCeiling; }
            set { _maxConnectedSystemsCeiling = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the views should be restored to their
        /// original (at time of shutdown) state upon starting the application.
        /// </summary>
        public bool RestoreViewsOnRun
        {
            get { return _restoreViewsOnRun; }
            set { _restoreViewsOnRun = value; }
        }

        /// <summary>
        /// Gets or sets the preferred tile arrangement is displayed systems.
        /// </summary>
        public TelvarenTileArrangePreference TileArrangement
        {
            get { return _tileArrangement; }
            set { _tileArrangement = value; }
        }

        #endregion

        #region Operator Control settings

        /// <summary>
        /// Gets or sets a bitmask of control buttons that are disabled/hidden while in Online and Live
        /// modes.        
        /// </summary>
        /// <remarks>
        /// Please consult <see cref="TelvarenOperatorControls"/> for possible values for this property.
        /// </remarks>
        [XmlIgnore]
        public TelvarenOperatorControls OperatorControls
        {
            get
            {
                return _operatorControls;
            }
            set
            {
                _operatorControls = value;
            }
        }

        /// <summary>
        /// Gets or sets a bitmask of types of images that should be displayed.
        /// </summary>
        [XmlIgnore]
        public TelvarenQualifiedImageTypes ImagesToDisplay
        {
            get
            {
                return _imagesToDisplay;
            }
            set
            {
                _imagesToDisplay = value;
            }
        }

        /// @hidden
        /// <hidden />
        [XmlElement(ElementName = "OperatorControls")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int OperatorControlsInt
        {
            get
            {
                return (int)_operatorControls;
            }
            set
            {
                _operatorControls = (TelvarenOperatorControls)value;
            }
        }

        /// @hidden
        /// <hidden />
        [XmlElement(ElementName = "ImagesToDisplay")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int ImagesToDisplayInt
        {
            get
            {
                return (int)_imagesToDisplay;
            }
            set
            {
                _imagesToDisplay = (TelvarenQualifiedImageTypes)value;
            }
        }

        #endregion

        #region Miscellaneous settings

        /// <summary>
        /// Gets or sets the drawing style for tool status levels.
        /// </summary>
        public TelvarenStatusLevelStyle StatusLevelStyle
        {
            get { return _statusLevelStyle; }
            set { _statusLevelStyle = value; }
        }

        /// <summary>
        /// Gets or sets the behavior of the run/reject button in filmstrip mode.
        /// </summary>
        public TelvarenFilmstripRejectAction FilmstripRejectAction
        {
            get { return _filmstripRejectAction; }
            set { _filmstripRejectAction = value; }
        }

        /// <summary>
        /// Gets or sets the length of time between sequencing events when the system
        /// is paused.
        /// </summary>
        public int FilmstripPauseInterval
        {
            get { return _filmstripPauseInterval; }
            set { _filmstripPauseInterval = value; }
        }

        public int AutoSaveLoopLength
        {
            get { return _autoSaveLoopLength; }
            set { _autoSaveLoopLength = value; }
        }

        public bool AutomaticallySaveRejectedImages
        {
            get { return _automaticallySaveRejectedImages; }
            set { _automaticallySaveRejectedImages = value; }
        }

        public bool ShowUserAutoSaveFailures
        {
            get { return _showUserAutoSaveFailures; }
            set { _showUserAutoSaveFailures = value; }
        }

        #endregion

        #region Out of Box settings
        public TelvarenSetAsStartupAction SetAsStartupAction
        {
            get { return _setAsStartupAction; }
            set { _setAsStartupAction = value; }
        }
        #endregion
        #region Storage Functions

        /// <summary>
        /// Gets or sets information about the connected systems.
        /// </summary>
        /// <hidden />
        public TelvarenSystemConnectionInfo[] ConnectedSystemsInfo
        {
            get
            {
                return _connectedSystemsInfo;
            }

            set
            {
                if (value == null)
                    value = new TelvarenSystemConnectionInfo[0];

                List<TelvarenSystemConnectionInfo> validConnections = new List<TelvarenSystemConnectionInfo>();
                for (int i = 0; i < value.Length; i++)
                {
                    if (value[i].Address != null && value[i].Address != String.Empty)
                    {
                        validConnections.Add(value[i]);
                    }
                }

                _connectedSystemsInfo = validConnections.ToArray();
            }
        }


        /// <summary>Retrieves an array of valid connections out of the settings object.</summary>
        /// <returns>Array of <see cref="TelvarenSystemConnection"/> objects that contain valid connection information.</returns>
        /// <remarks>
        /// There may be sensors that are not valid, for example because they have never been connected to.
        /// This method will return only sensors that are valid and can be connected to.
        /// </remarks>
        public TelvarenSystemConnection[] GetValidConnections()
        {
            List<TelvarenSystemConnection> validConnections = new List<TelvarenSystemConnection>();
            int maxConnectedSystems = MaxConnectedSystems;
            foreach (TelvarenSystemConnectionInfo connection in ConnectedSystemsInfo)
            {
                if (validConnections.Count >= maxConnectedSystems)
                    break;
                if (connection.Address.Length > 0)
                {
                    TelvarenSystemConnection connect = new TelvarenSystemConnection(new TelvarenNamedItem(connection.Address, connection.DisplayName, (string)null), connection.Address);
                    validConnections.Add(connect);
                }
            }
            return validConnections.ToArray();
        }

        #endregion

        #region Image saving

        /// <summary>
        /// Gets or sets a value indicating whether to save images to USB.
        /// </summary>
        /// <value>
        /// <para>True indicates that images are saved to the USB location
        /// instead of the network location.</para>
        /// </value>
        public bool SaveImagesToUsb
        {
            get { return _saveImagesToUsb; }
            set { _saveImagesToUsb = value; }
        }

        /// <summary>
        /// Gets a value indicating whether to use the SimpleIO FTP network service
        /// for image saving.
        /// </summary>
        [XmlIgnore]
        public bool SaveImagesToFtp
        {
            get { return !_saveImagesToUsb && IsSaveImageNetworkLocationFtp; }
        }

        /// <summary>
        /// Gets a value indicating whether to use the File IO Network service
        /// for image saving.
        /// </summary>
        [XmlIgnore]
        public bool SaveImagesToNetwork
        {
            get { return !(SaveImagesToUsb || SaveImagesToFtp); }
        }

        /// <summary>
        /// Gets or sets the location on the network to save images.
        /// </summary>
        public string SaveImageNetworkLocation
        {
            get { return _saveImageNetworkLocation; }
            set { _saveImageNetworkLocation = value; }
        }

        /// <summary>
        /// Gets or sets the USB directory location to save images.
        /// </summary>
        public string SaveImageUsbLocation
        {
            get { return _saveImageUsbLocation; }
            set { _saveImageUsbLocation = value; }
        }

        /// <summary>
        /// Gets or sets the user name to use when saving images.
        /// </summary>
        public string SaveImageUserName
        {
            get { return _saveImageUserName; }
            set { _saveImageUserName = value; }
        }

        /// <summary>
        /// Gets or sets the password to use when saving images.
        /// </summary>
        [XmlIgnore]
        public string SaveImagePassword
        {
            get { return _saveImagePassword; }
            set { _saveImagePassword = ((value == null) ? string.Empty : value); }
        }

        /// <summary>
        /// Gets or sets the domain to use when saving images.
        /// </summary>
        /// <remarks>
        /// The domain name can be set to "*" indicating that the last used domain
        /// name should be used.
        /// </remarks>
        public string SaveImageDomain
        {
            get { return _saveImageDomain; }
            set { _saveImageDomain = ((value == null) ? _saveImageDomain : value); }
        }

        private bool IsSaveImageNetworkLocationFtp
        {
            get
            {
                if (_saveImageNetworkLocation.ToLower().StartsWith("ftp:"))
                {
                    return true;
                }
                return false;
            }
        }

        #endregion

        #region Current settings

        public static TelvarenVisionViewSettings CurrentSettings
        {
            get
            {
                if (_currentSettings == null)
                    ReadCurrentOrDefaultSettings();
                return _currentSettings;
            }
        }

        public static TelvarenVisionViewSettings ReloadSettings()
        {
            //
            // Reset the current settings member variable will cause the
            // next attempt to access the CurrentSettings property to
            // read the settings from the settings storage service.
            //
            _currentSettings = null;
            return CurrentSettings;
        }


        public static TelvarenVisionViewSettings ResetSettings()
        {
            _currentSettings = new TelvarenVisionViewSettings();
            return CurrentSettings;
        }

        static void ReadCurrentOrDefaultSettings()
        {
            TelvarenVisionViewSettings settings = null;
            ITelvarenSettingsStorageService service = GetStorageService();
            if (service != null)
            {
                try
                {
                    settings = (TelvarenVisionViewSettings)
                    service.GetSettings(typeof(TelvarenVisionViewSettings));
                }
                catch (Exception e)
                {
                    TelvarenTrace.TraceError(e.GetType().Name + " reading settings file.\\n" + e.ToString());
                }
            }

            if (settings == null)
            {
                settings = new TelvarenVisionViewSettings();
                settings._isOOB = true;
            }
            _currentSettings = settings;
            TelvarenDrawing.StatusLevelStyle = _currentSettings._statusLevelStyle;
        }

        public static void SaveCurrentSettings()
        {
            try
            {
                ITelvarenSettingsStorageService service = GetStorageService();
                if (service != null)
                    service.SaveSettings(CurrentSettings);
                TelvarenDrawing.StatusLevelStyle = _currentSettings._statusLevelStyle;
            }
            catch (Exception e)
            {
                TelvarenApplication.LogCriticalException("SaveCurrentSettings", e);
            }
        }

        public static void RestoreCurrentSettingsFrom(TelvarenVisionViewSettings settings)
        {
            try
            {
                _currentSettings = new TelvarenVisionViewSettings(settings);
                SaveCurrentSettings();
            }
            catch (Exception e)
            {
                TelvarenApplication.LogCriticalException("SaveCurrentSettings", e);
            }
        }

        static ITelvarenSettingsStorageService GetStorageService()
        {
            // If automated testing has started we need to redirect the settings to 
            // a different directory than where the real Vision Software app's settings
            // are kept, so we don't overwrite them
            if (TelvarenBullInChinaShop.AutomatedTestingActive)
            {
                string bicsSettingsFolder = Path.Combine(Path.GetTempPath(), "BICS");
                return new TelvarenSettingsFileService(bicsSettingsFolder);
            }
            return (ITelvarenSettingsStorageService)((IServiceProvider)TelvarenPlatformServices.GetPlatform()).GetService(typeof(ITelvarenSettingsStorageService));
        }

        #endregion

        #region Auto populate connected systems.

        /// <summary>
        /// Automatically populates the list of ConnectedSystems for this machine.
        /// </summary>
        /// <param name="delay">wait this amount of time (milliseconds) before checking the
        /// discovery service for sensors</param>
        public void AutoPopulateConnectedSystems(int delay)
        {
            //
            // Wait until the network stack has come up, otherwise we won't find
            // any systems.
            //
            TelvarenPlatformServices.GetService<INetworkService>().WaitForValidIPAddress(120, null);

            ITelvarenSystemInformation[] systemsInfo = new ITelvarenSystemInformation[0];
            using (ITelvarenSystemManager manager = TelvarenApplication.GetSystemManager())
            using (ITelvarenSystemDiscoveryService discovery =
                (ITelvarenSystemDiscoveryService)manager.GetService(typeof(ITelvarenSystemDiscoveryService)))
            {
                if (discovery != null)
                {
                    //
                    // Take a little time to wait for the discovery services to get started
                    // and broadcast for other systems.
                    //
                    DateTime start = DateTime.UtcNow;
                    discovery.RefreshDetectedSystems();
                    TimeSpan waitTime;
                    do
                    {
                        Thread.Sleep(100);
                        Application.DoEvents();
                        waitTime = DateTime.UtcNow - start;
                    } while (waitTime.TotalMilliseconds < delay);

                    systemsInfo = discovery.GetDetectedSystems();
                }
            }

            // Remove emulators
            List<ITelvarenSystemInformation> systemsList = new List<ITelvarenSystemInformation>(systemsInfo);
            systemsList.RemoveAll(delegate(ITelvarenSystemInformation sys)
                { return sys.TypeInformation.IsEmulator; });
            systemsInfo = systemsList.ToArray();

            _connectedSystemsInfo = new TelvarenSystemConnectionInfo[Math.Min(systemsInfo.Length, MaxConnectedSystems)];
            //
            // Populate our list of connected systems
            //
            for (int i = 0; i < _connectedSystemsInfo.Length; i++)
            {
                _connectedSystemsInfo[i] = new TelvarenSystemConnectionInfo();

                _connectedSystemsInfo[i].DisplayName = systemsInfo[i].DisplayName;
                _connectedSystemsInfo[i].Address = systemsInfo[i].Address;
            }
        }

        private int MaxConnectedSystemsDisplayLimit
        {
            get
            {
                Size screenSize = Screen.PrimaryScreen.WorkingArea.Size;

                // take right screen margins (160px width) into account
                // 240x180px - is current size of image
                int maxConnectedSystemsDisplayLimit = Math.Max(1, ((screenSize.Width - 160) / 240) * (screenSize.Height / 180));

                return maxConnectedSystemsDisplayLimit;   
            }
        }

        private int MaxConnectedSystemsWindowLimit
        {
            get
            {
                int maxConnectedSystemsWindowLimit = 1;
                ITelvarenApplicationPresenter presenter = TelvarenPlatformServices.GetService<ITelvarenApplicationPresenter>();
                if (presenter != null)
                {
                    Form form = presenter.MainForm;
                    if (form != null)
                    {
                        Size formSize = form.ClientSize;

                        // take right screen margins(160px width) width and
                        // 180px height into account
                        
                        maxConnectedSystemsWindowLimit = Math.Max(1, ((formSize.Width - 160) / 240) * (formSize.Height / 180));
                    }
                }

                return maxConnectedSystemsWindowLimit;
            }
        }

        #endregion

        #region Other stuff...

        private class FilmstripRejectActionHolder
        {
            public TelvarenFilmstripRejectAction Action;

            public FilmstripRejectActionHolder(TelvarenFilmstripRejectAction action)
            {
                Action = action;
            }
        }

        private float ComputeFontScale()
        {
            //
            // Compute the size of a string that we want to fit into the console area.
            //
            IntPtr hdc = TelvarenNativeMethods.CreateCompatibleDC(IntPtr.Zero);
            try
            {
                using (Graphics g = Graphics.FromHdc(hdc))
                using (Font testFont = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold))
                {
                    SizeF size = g.MeasureString("VisionView", testFont);
                    return 20.0f / size.Height; // 20 is the desired string height in pixels
                }
            }
            finally
            {
                TelvarenNativeMethods.DeleteDC(hdc);
            }
        }

        #endregion
    }
}
