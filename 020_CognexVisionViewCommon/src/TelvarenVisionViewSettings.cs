using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Imaging;
// The image configuration that these qualities go to takes the Imaging enum, not ComponentModel's copy.
using TelvarenImageQuality = Cognex.Telvaren.Imaging.TelvarenImageQuality;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.Implementation;
using Cognex.Telvaren.Platform;
using Cognex.VisionView.Platform;
using Cognex.VisionView.Platform.Services;

using SWF = System.Windows.Forms;

namespace Cognex.VisionView.Common
{
    /// <summary>
    /// Contains all of the VisionView settings that VisionView wants to be persisted between sessions.
    /// </summary>
    [TelvarenSettingsStorageName("VisionView")]
    public class TelvarenVisionViewSettings : IPlatformSettingsService
    {
        void IPlatformSettingsService.SaveCurrentSettings()
        {
            TelvarenVisionViewSettings.SaveCurrentSettings();
        }

        private bool _automaticallySaveRejectedImages;
        private string _connectedUserName;
        private string _sensorUserPassword = string.Empty;
        private string _operatorProvidedSensorUserName;
        private string _operatorProvidedSensorPassword;

        private TelvarenOperatorControls _operatorControls = TelvarenOperatorControls.All;
        private TelvarenStatusLevelStyle _statusLevelStyle = TelvarenStatusLevelStyle.Large;

        private TelvarenFilmstripRejectAction _filmstripRejectAction = TelvarenFilmstripRejectAction.Go;
        private int _filmstripPauseInterval = 5;
        private int _autoSaveLoopLength = 10;
        private bool _showUserAutoSaveFailures = true;
        private string _cultureName = "en-US";

        // PLDE-0001111609E
        // Allow user to specify that a rejected image should
        // the location to which rejected images should be copied.
        // The specified location can be a USB Storage Device
        // or Network Share.

        // If the 'Save Images To' location is a USB storage device
        private bool _saveImagesToUsb = true;
        private string _saveImageNetworkLocation = String.Empty;
        private string _saveImageUsbLocation = String.Empty;
        private string _saveImageUserName = String.Empty;
        private string _saveImagePassword = String.Empty;
        private string _saveImageDomain = String.Empty;
        private bool IsSaveImageNetworkLocationFtp
        {
            get
            {
                if (_saveImageNetworkLocation.ToLower().StartsWith("ftp:"))
                    return true;
                return false;
            }
        }

        private TelvarenSystemConnectionInfo[] _connectedSystemsInfo = new TelvarenSystemConnectionInfo[0];

        private TelvarenImageQuality _onlineImageQuality = TelvarenImageQuality.Highest;
        private TelvarenImageQuality _liveImageQuality = TelvarenImageQuality.Highest;

        private bool _resetPowerStateOnNewImage;
        private int _idleTimeout;

        private int _maxConnectedSystemsCeiling = 16;
        private int _maxConnectedSystemsFloor = 9;

        private string _primaryNetworkInterfaceName;

        private TelvarenQualifiedImageTypes _imagesToDisplay = 
            TelvarenQualifiedImageTypes.Passed | TelvarenQualifiedImageTypes.Rejected | TelvarenQualifiedImageTypes.Captured;

        private bool _restoreViewsOnRun = true;
        private TelvarenTileArrangePreference _tileArrangement = TelvarenTileArrangePreference.Columns;

        private ScreenMode _screenMode;
        private bool _maximized;
        private Rectangle _savedBounds;

        private TelvarenSetAsStartupAction _setAsStartupAction;

        private bool _requestOperatorAuthentication;
        private bool _requestOperatorName;
        protected bool _isOOB;
        private bool _commit;
        private static TelvarenVisionViewSettings _currentSettings;

        /// <summary>
        /// Determines whether or not rejected images are saved automatically.
        /// </summary>
        public bool AutomaticallySaveRejectedImages
        {
            get { return _automaticallySaveRejectedImages; }
            set { _automaticallySaveRejectedImages = value; }
        }

        /// <summary>
        /// Initializes a new default instance of the <see cref="TelvarenVisionViewSettings"/> class.
        /// </summary>
        public TelvarenVisionViewSettings()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenVisionViewSettings"/> class as a deep copy of the
        /// specified instance.
        /// </summary>
        /// <param name="other">The other instance to copy from.</param>
        public TelvarenVisionViewSettings(TelvarenVisionViewSettings other)
        {
            this.CopyFrom(other);
        }

        /// <summary>
        /// Copies the properties of another TelvarenVisionViewSettings (i.e. does a deep copy)
        /// </summary>
        /// <param name="other"></param>
        public void CopyFrom(TelvarenVisionViewSettings other)
        {
            _connectedSystemsInfo = new TelvarenSystemConnectionInfo[other._connectedSystemsInfo.Length];
            for (int i = 0; i < other._connectedSystemsInfo.Length; ++i)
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

        /// <summary>
        /// Determines whether or not this settings object is out of the box (OOB).
        /// </summary>
        /// <returns>
        /// True if this settings object is out of the box. This is generally true when VisionView is first
        /// launched and no settings have been written to disk.
        /// </returns>
		[XmlIgnore]
        public bool IsOOB { get { return _isOOB; } }

        /// <summary>
        /// Determines whether or not self powering systems are reset to normal operation mode on new image results.
        /// </summary>
        public bool ResetPowerStateOnNewImage
        {
            get { return _resetPowerStateOnNewImage; }
            set { _resetPowerStateOnNewImage = value; }
        }

        /// <summary>
        /// The culture (language/locale) setting, formatted as a language-region code (i.e. ja-JP, en-US, fr-FR, etc.)
        /// </summary>
        public string CultureName
        {
            get { return _cultureName; }
            set 
            {
                if (_cultureName != value)
                {
                    if (value == null)
                        throw new ArgumentNullException("CultureName");
                    _cultureName = value;
                }
            }
        }

        /// <summary>
        ///  The length of time the system will remain active if no activity has taken place.
        /// </summary>
        public int IdleTimeout
        {
            get { return _idleTimeout; }
            set { _idleTimeout = value; }
        }

        /// <summary>
        ///  A TimeSpan representing the length of time that the system will remain active if there is no activity is taken.
        /// </summary>
        public TimeSpan SetupModeTimeout
        {
            get { return new TimeSpan(_idleTimeout / 60, _idleTimeout % 60, 0); }
        }

        /// <summary>
        /// The name of the primary network interface that VisionView should use for communicating with VS sensors.
        /// </summary>
        /// <remarks>
        /// This is a string that identifies an active network interface on the computer.  It is typically the
        /// value of telvarenPlatformLibrary.NetworkInterface().Name.
        /// </remarks>
        public string PrimaryNetworkInterfaceName
        {
            get { return _primaryNetworkInterfaceName; }
            set { _primaryNetworkInterfaceName = value; }
        }

        /// <summary>
        /// Obfuscates the specified byte array.
        /// </summary>
        /// <param name="bytes">The byte array to be obfuscated.</param>
        /// <remarks>
        /// The byte array is encrypted back onto itself. 
        /// </remarks>
        protected static void Encrypt(byte[] bytes)
        {
            Random r = new Random(42);
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] ^= (byte)r.Next();
            }
        }

        /// <summary>
        /// The last configured screen mode for VisionView.
        /// </summary>
        /// <remarks>
        /// These settings are used to restore the UI into its last known state prior to
        /// restarting VisionView.
        /// </remarks>
        public ScreenMode ScreenLayoutMode
        {
            get { return _screenMode; }
            set { _screenMode = value; }
        }

        /// <summary>
        /// Whether or not VisionView's main window was maximized the last time we ran.
        /// </summary>
        public bool Maximized 
        {
            get { return _maximized; }
            set { _maximized = value; }
        }

        /// <summary>
        /// The bounds of VisionView's main form the last time we ran.
        /// </summary>
        public Rectangle SavedBounds
        {
            get { return _savedBounds; }
            set { _savedBounds = value; }
        }

        /// <summary>
        /// Whether or not any changes have been made to the configuration.
        /// </summary>
        [XmlIgnore]
        public bool Commit
        {
            get { return _commit; }
            set { _commit = value; }
        }

        /// <summary>
        /// Whether or not any sensors have actually been setup.
        /// </summary>
        public bool HasConfiguredSystems
        {
            get
            {
                bool result = false;
                for (int i = 0; i < ConnectedSystemsInfo.Length; i++)
                    if (ConnectedSystemsInfo[i].Address != string.Empty)
                    {
                        result = true;
                        break;
                    }
                return result;
            }
        }

        /// <summary>
        /// The user setup process has successfully completed and the settings are valid.
        /// </summary>
        public bool IsConfigurationValid
        {
            get { return (!_isOOB && HasConfiguredSystems); }
        }

        /// <summary>
        /// The name of the user that is currently logged in or null if the current user identity is unknown.
        /// </summary>
        public string ConnectedUserName
        {
            get 
            {
                if (TelvarenBullInChinaShop.AutomatedTestingActive)
                    return "bull";
                else
                    return _connectedUserName;
            }
            set 
            {
                if ((_connectedUserName != value) && !TelvarenBullInChinaShop.AutomatedTestingActive)
                {
                    if (value == String.Empty)
                        value = null;
                    _connectedUserName = value;
                }
            }
        }
		/// <summary>
		/// The sensor user name provided by the operator.
		/// </summary>
		[XmlIgnore]
		public string OperatorProvidedSensorUserName
		{
		    get
		    {
		        return (_operatorProvidedSensorUserName);
		    }
		    set
		    {
		        _operatorProvidedSensorUserName = value;
		    }
		}

		/// <summary>
        /// The sensor password provided by the operator.
        /// </summary>
		[XmlIgnore]
		public string OperatorProvidedSensorPassword
        {
            get
            {
                return (_operatorProvidedSensorPassword);
            }
            set
            {
                _operatorProvidedSensorPassword = value;
            }
        }

		/// <summary>
        /// Returns the currently active sensor user name.
        /// </summary>
        /// <remarks>
        /// Sensors users can be either operator provider ('VisionView', 'OperatorProvidedSensor/UserName' or 'OperatorProvidedSensor/Password') of
        /// the connected user ('VisionView', 'SensorUserName' and 'VisionView', 'SensorUserPassword').
        /// </remarks>
        [XmlIgnore]
        public string ActiveSensorUserName
        {
            get
            {
                if (string.IsNullOrEmpty(OperatorProvidedSensorUserName))
                {
                    return (ConnectedUserName);
                }
                return (OperatorProvidedSensorUserName);
            }
        }

        /// <summary>
        /// Returns the currently active sensor user password.
        /// </summary>
        /// <remarks>
        /// Sensors users can be either operator provider ('VisionView', 'OperatorProvidedSensor/UserName' or 'OperatorProvidedSensor/Password') of
        /// the connected user ('VisionView', 'SensorUserName' and 'VisionView', 'SensorUserPassword').
        /// </remarks>
        [XmlIgnore] 
        public string ActiveSensorUserPassword
        {
            get
            {
                if (string.IsNullOrEmpty(OperatorProvidedSensorUserName))
                {
                    return SensorUserPassword;
                }
                return (OperatorProvidedSensorPassword);
            }
        }

        /// <summary>
        /// The authentication password for the ConnectedUserName.
        /// </summary>
        // Set direct security purposes, otherwise, we encrypt it by setting the property 'SensorUserPwd' via a call to the external
        // Telvaren settings service.  'SensorUserPwd' is *NOT* to be accessed by any code (i.e. please keep as internal).
        [XmlIgnore]
        public string SensorUserPassword
        {
            get 
            {
                if (TelvarenBullInChinaShop.AutomatedTestingActive)
                    return "china";
                else
                    return _sensorUserPassword;
            }
            set 
            {
                if ((_sensorUserPassword != value) && !TelvarenBullInChinaShop.AutomatedTestingActive)
                {
                    if (value == null)
                        value = string.Empty;
                    _sensorUserPassword = value; 
                }
            }
        }

        /// <summary>
        /// The image quality of the primary thumbnail in the Online screen mode
        /// </summary>
        public TelvarenImageQuality OnlineImageQuality
        {
            get { return _onlineImageQuality; }
            set { _onlineImageQuality = value; }
        }

        /// <summary>
        /// The image quality of the primary thumbnail in the Live screen mode
        /// </summary>
        public TelvarenImageQuality LiveImageQuality
        {
            get { return _liveImageQuality; }
            set { _liveImageQuality = value; }
        }

        /// <summary>
        /// Determines whether or not the Operator is asked to authenticate when they run setup.
        /// </summary>
        public bool RequestOperatorAuthentication
        {
            get { return _requestOperatorAuthentication; }
            set { _requestOperatorAuthentication = value; }
        }

        /// <summary>
        /// Determines whether or not the Operator is asked to provide their name when changing settings.
        /// </summary>
        public bool RequestOperatorName
        {
            get { return _requestOperatorName; }
            set { _requestOperatorName = value; }
        }

        /// <summary>
        /// The maximum number of systems that should be displayed given the window or screen size.
        /// </summary>
        [XmlIgnore]
        public int MaxSelectedSystems
        {
            get 
            {
                int limit = this.MaxConnectedSystemsDisplayLimit;
                int ceilingsLimit = Math.Min(48, MaxConnectedSystemsCeiling);
                return Math.Max(this._maxConnectedSystemsFloor, Math.Min(limit, ceilingsLimit));
            }
        }
        /// <summary>
        /// The maximum number of systems that should be displayed given the application window's client area size and the ceiling.
        /// </summary>
        [XmlIgnore]
        public int MaxConnectedSystems
        {
            get
            {
                int limit = this.MaxConnectedSystemsWindowLimit;
                int ceiling = Math.Min(48, MaxConnectedSystemsCeiling);
                return Math.Max(this._maxConnectedSystemsFloor, Math.Min(limit, ceiling));
            }
        }

        /// <summary>
        /// The maximum number of systems that should be displayed. (User End feature for 1500 only)
        /// </summary>
        public int MaxConnectedSystemsCeiling
        {
            get { return _maxConnectedSystemsCeiling; }
            set { _maxConnectedSystemsCeiling = value; }
        }

        /// <summary>
        /// Flag controlling whether to Restore (True) or Rubber-Bend (False) the position of
        /// the currently visible views when switching between Constantimages Set Up mode
        /// and Run Constantimages mode
        /// </summary>
        public bool RestoreViewsOnRun 
        {
            get { return _restoreViewsOnRun; }
            set { _restoreViewsOnRun = value; }
        }

        /// <summary>
        /// The tiling preference when displaying the non-maximized window view panel.
        /// </summary>
        public TelvarenTileArrangePreference TileArrangement
        {
            get { return _tileArrangement; }
            set { _tileArrangement = value; }
        }

        /// <summary>
        /// Internal use only - used by XmlSerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement(ElementName = "SensorUserPassword", DataType = "hexBinary")]
        public byte[] SensorUserPwd
        {
            get
            {
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(_sensorUserPassword);
                Encrypt(bytes);
                return bytes;
            }
            set
            {
                byte[] bytes = new byte[value.Length];
                Array.Copy(value, bytes, value.Length);
                Encrypt(bytes);
                _sensorUserPassword = System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
            }
        }

        /// <summary>
        /// The controls made available to the Operator
        /// </summary>
        [XmlIgnore]
        public TelvarenOperatorControls OperatorControls
        {
            get { return _operatorControls; }
            set { _operatorControls = value; }
        }

        /// <summary>
        /// The types of images displayed in Online, and in the Live filmstrip.
        /// </summary>
        [XmlIgnore]
        public TelvarenQualifiedImageTypes ImagesToDisplay
        {
            get { return _imagesToDisplay; }
            set { _imagesToDisplay = value; }
        }

        /// <summary>
        /// Internal use only for backwards compatibility.
        /// </summary>
        [XmlElement(ElementName = "OperatorControls")]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public int OperatorControlsInt
        {
            get { return (int)_operatorControls; }
            set { _operatorControls = (TelvarenOperatorControls)value; }
        }

        /// <summary>
        /// Internal use only for backwards compatibility.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement(ElementName = "ImagesToDisplay")]
        public int ImagesToDisplayInt
        {
            get { return (int)_imagesToDisplay; }
            set { _imagesToDisplay = (TelvarenQualifiedImageTypes)value; }
        }

        /// <summary>
        /// The physical size of the StatusLevel indicator
        /// </summary>
        public TelvarenStatusLevelStyle StatusLevelStyle
        {
            get { return _statusLevelStyle; }
            set { _statusLevelStyle = value; }
        }

        /// <summary>
        /// The action to take when a rejected image is being displayed in the Filmstrip:
        /// Go (i.e. default means 'Continue to Next Image'), or Pause.
        /// </summary>
        public TelvarenFilmstripRejectAction FilmstripRejectAction
        {
            get { return _filmstripRejectAction; }
            set { _filmstripRejectAction = value; }
        }

        /// <summary>
        /// The length of time in seconds to wait before resuming if the FilmstripRejectAction is set to Pause.
        /// </summary>
        public int FilmstripPauseInterval
        {
            get { return _filmstripPauseInterval; }
            set { _filmstripPauseInterval = value; }
        }

        /// <summary>
        /// The number of images to save in order to test the auto saving publish location.
        /// </summary>
        public int AutoSaveLoopLength
        {
            get { return _autoSaveLoopLength; }
            set { _autoSaveLoopLength = value; }
        }

        /// <summary>
        /// Indicates whether or not Auto Save failure messages should be displayed to the user
        /// </summary>
        public bool ShowUserAutoSaveFailures
        {
            get { return _showUserAutoSaveFailures; }
            set { _showUserAutoSaveFailures = value; }
        }

        /// <summary>
        /// The action to take when VisionView starts up - i.e. launch application, or do nothing.
        /// </summary>
        public TelvarenSetAsStartupAction SetAsStartupAction
        {
            get { return _setAsStartupAction; }
            set { _setAsStartupAction = value; }
        }

        /// <summary>
        /// The connection information for all the connected systems
        /// </summary>
        /// <remarks>
        /// This may or may not be the same as what is currently configured in TelvarenSystemManager - please do
        /// not assume changes made here will automatically get reflected to the presently configured systems.
        /// This is merely the info from whenever VisionView was last closed as configured by the Administrator.
        /// </remarks>
        public TelvarenSystemConnectionInfo[] ConnectedSystemsInfo
        {
            get { return _connectedSystemsInfo; }
            set 
            {
                if (value == null)
                    value = new TelvarenSystemConnectionInfo[0];

                List<TelvarenSystemConnectionInfo> list = new List<TelvarenSystemConnectionInfo>();
                for (int i = 0; i < value.Length; ++i)
                    if ((value[i].Address != null) && (value[i].Address != String.Empty))
                        list.Add(value[i]);

                _connectedSystemsInfo = list.ToArray();
            }
        }

        /// <summary>
        /// Returns an array of <see cref="TelvarenSystemConnection">TelvarenSystemConnection</see> objects that represent
        /// the ConnectedSystemsInfo that are valid for connecting.
        /// </summary>
        /// <returns>An array of <see cref="TelvarenSystemConnection">TelvarenSystemConnection</see> objects.</returns>
        public TelvarenSystemConnection[] GetValidConnections()
        {
            List<TelvarenSystemConnection> connections = new List<TelvarenSystemConnection>();
            int systemLimit = this.MaxConnectedSystems;
            foreach (TelvarenSystemConnectionInfo connInfo in this.ConnectedSystemsInfo)
            {
                if (connections.Count >= systemLimit)
                    break;
                if (connInfo.Address.Length > 0)
                {
                    TelvarenSystemConnection conn;
                    conn = new TelvarenSystemConnection(new TelvarenNamedItem(connInfo.Address, connInfo.DisplayName, null), 
                        connInfo.Address);
                    connections.Add(conn);
                }
            }
            return connections.ToArray();
        }

        /// <summary>
        /// Computes the font scale from the height of a reference text on the display.
        /// </summary>
        private float ComputeFontScale()
        {
            IntPtr hdc = TelvarenNativeMethods.CreateCompatibleDC(IntPtr.Zero);
            try
            {
                using (Graphics graphics = Graphics.FromHdc(hdc))
                using (Font font = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold))
                {
                    SizeF size = graphics.MeasureString("VisionView", font);
                    return 20f / size.Height;
                }
            }
            finally
            {
                TelvarenNativeMethods.DeleteDC(hdc);
            }
        }

        #region Save Image Location Properties

        /// <summary>
        /// Indicates whether Save Image Location is USB.   [PLDE-0001111609E]
        /// </summary>
        public bool SaveImagesToUsb
        {
            get { return _saveImagesToUsb; }
            set { _saveImagesToUsb = value; }
        }
        /// <summary>
        /// Indicates whether Save Image Location is an Ftp Server.
        /// </summary>
        public bool SaveImagesToFtp
        {
            get
            {
                if (_saveImagesToUsb)
                    return false;
                if (!IsSaveImageNetworkLocationFtp)
                    return false;
                return true;
            }
        }
        /// <summary>
        /// Indicates whether Save Image Location is a Windows network share.
        /// </summary>
        public bool SaveImagesToNetwork
        {
            get
            {
                if (SaveImagesToUsb)
                    return false;
                if (SaveImagesToFtp)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// The network location to save images - i.e. name of the network share, or ftp location - and the same for USB Mfg
        /// </summary>
        public string SaveImageNetworkLocation
        {
            get { return _saveImageNetworkLocation; }
            set { _saveImageNetworkLocation = value; }
        }
        /// <summary>
        /// The USB location to save images.
        /// </summary>
        public string SaveImageUsbLocation
        {
            get { return _saveImageUsbLocation; }
            set { _saveImageUsbLocation = value; }
        }
        /// <summary>
        /// The user name for network and ftp logon.
        /// </summary>
        public string SaveImageUserName
        {
            get { return _saveImageUserName; }
            set { _saveImageUserName = value; }
        }
        /// <summary>
        /// The password name for network and ftp logon.
        /// </summary>
        [XmlIgnore]
        public string SaveImagePassword
        {
            get { return _saveImagePassword; }
            set { _saveImagePassword = ((value == null) ? String.Empty : value); }
        }
        /// <summary>
        /// The domain name for network logon.  (not used for ftp)
        /// </summary>
        public string SaveImageDomain
        {
            get { return _saveImageDomain; }
            set 
            {
                if (value != null)
                {
                    _saveImageDomain = value;
                }
            }
        }
        /// <summary>
        /// Used by the system's XML serializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement(ElementName = "SaveImagePassword", DataType = "hexBinary")]
        public byte[] SaveImagePwd
        {
            get
            {
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(_saveImagePassword);
                Encrypt(bytes);
                return bytes;
            }
            set
            {
                byte[] bytes = new byte[value.Length];
                Array.Copy(value, bytes, value.Length);
                Encrypt(bytes);
                _saveImagePassword = System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
            }
        }
        #endregion

        /// <summary>
        /// The current configuration.
        /// </summary>
        public static TelvarenVisionViewSettings CurrentSettings
        {
            get
            {
                if (_currentSettings == null)
                    ReadCurrentOrDefaultSettings();
                return _currentSettings;
            }
        }

        /// <summary>
        /// Discards the cached _currentSettings and reloads the configuration from disk.
        /// </summary>
        /// <returns>The current settings</returns>
        public static TelvarenVisionViewSettings ReloadSettings()
        {
            _currentSettings = null;
            return CurrentSettings;
        }

        /// <summary>
        /// Discards the cached _currentSettings and resets the the configuration to factory
        /// default values without saving them.
        /// </summary>
        /// <returns>The current settings</returns>
        public static TelvarenVisionViewSettings ResetSettings()
        {
            _currentSettings = new TelvarenVisionViewSettings();
            return CurrentSettings;
        }

        /// <summary>
        /// Reads the current settings from disk or creates new default settings 
        /// if the configuration is unavailable.
        /// </summary>
        private static void ReadCurrentOrDefaultSettings()
        {
            TelvarenVisionViewSettings result = null;
            ITelvarenSettingsStorageService storage = GetStorageService();
            if (storage != null)
            {
                try
                {
                    result = (TelvarenVisionViewSettings)storage.GetSettings(typeof(TelvarenVisionViewSettings));
                }
                catch (Exception ex)
                {
                    TelvarenTrace.TraceError(ex.GetType().Name + " reading settings file.\\n" + ex.ToString());
                }
            }
            if (result == null)
            {
                result = new TelvarenVisionViewSettings();
                result._isOOB = true;
            }
            _currentSettings = result;
            TelvarenDrawing.StatusLevelStyle = _currentSettings.StatusLevelStyle;
        }

        /// <summary>
        /// Writes the current settings to disk for later retrieval.
        /// </summary>
        public static void SaveCurrentSettings()
        {
            try
            {
                ITelvarenSettingsStorageService storage = GetStorageService();
                if (storage != null)
                    storage.SaveSettings(CurrentSettings);
                TelvarenDrawing.StatusLevelStyle = _currentSettings.StatusLevelStyle;
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("SaveCurrentSettings", ex);
            }
        }

        /// <summary>
        /// Copies the passed in settings into the current settings object
        /// and saves them to disk.
        /// </summary>
        /// <param name="settings">The settings to restore.</param>
        public static void RestoreCurrentSettingsFrom(TelvarenVisionViewSettings settings)
        {
            try
            {
                _currentSettings = new TelvarenVisionViewSettings(settings);
                SaveCurrentSettings();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("SaveCurrentSettings", ex);
            }
        }

        // Helper function to simplify retrieving an 
        // ITelvarenSettingsStorageService
        private static ITelvarenSettingsStorageService GetStorageService()
        {
            if (TelvarenBullInChinaShop.AutomatedTestingActive)
                return new TelvarenSettingsFileService(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "BICS"));
            else
                return (ITelvarenSettingsStorageService)((IServiceProvider)TelvarenPlatformServices.GetPlatform()).GetService(typeof(ITelvarenSettingsStorageService));
        }

        /// <summary>
        /// Used to auto-populate the list of accessible connected systems given a specific wait delay
        /// for device discovery.
        /// </summary>
        /// <param name="delay">The time in milliseconds to wait for RefreshDetectedSystems()</param>
        public void AutoPopulateConnectedSystems(int delay)
        {
            TelvarenPlatformServices.GetService<INetworkService>().WaitForValidIPAddress(120, null);
            ITelvarenSystemInformation[] systems = new ITelvarenSystemInformation[0];
            using (ITelvarenSystemManager manager = TelvarenApplication.GetSystemManager())
            using (ITelvarenSystemDiscoveryService search = (ITelvarenSystemDiscoveryService)
                manager.GetService(typeof(ITelvarenSystemDiscoveryService)))
            {
                if (search != null)
                {
                    DateTime start = DateTime.UtcNow;
                    search.RefreshDetectedSystems();
                    do
                    {
                        System.Threading.Thread.Sleep(100);
                        System.Windows.Forms.Application.DoEvents();
                    }
                    while ((DateTime.UtcNow - start).TotalMilliseconds < delay);
                    systems = search.GetDetectedSystems();
                }
            }

            // Device name now matches the mac address, however in Device discovery we need 
            // uppercase values to make sure they match up. 
            
            List<ITelvarenSystemInformation> localSystems = new List<ITelvarenSystemInformation>();
            string[] localDevices;
            try
            {
                localDevices = ((INetworkService)((IServiceProvider)TelvarenPlatformServices.GetPlatform()).GetService(typeof(INetworkService))).GetLocalDevices();
            }
            catch (InvalidCastException) // expected when running windows
            {
                localDevices = new string[0];
            }
            catch (Exception e)
            {
                TelvarenTrace.TraceError("TelvarenPlatformLibrary.GetLocalDevices threw " + e.ToString());
                localDevices = new string[0];
            }
            foreach (string p in localDevices)
            {
                foreach (ITelvarenSystemInformation info in systems)
                {
                    if (info.DeviceID != null && p == info.DeviceID.ToUpper())
                    {
                        localSystems.Add(info);
                        break;
                    }
                }
            }
            if (localSystems.Count > 0)
                systems = localSystems.ToArray();

            this._connectedSystemsInfo = new TelvarenSystemConnectionInfo[Math.Min(systems.Length, this.MaxConnectedSystems)];
            for (int i = 0; i < this._connectedSystemsInfo.Length; ++i)
            {
                this._connectedSystemsInfo[i] = new TelvarenSystemConnectionInfo();
                this._connectedSystemsInfo[i].DisplayName = systems[i].DisplayName;
                this._connectedSystemsInfo[i].Address = systems[i].Address;
            }
        }

        /// <summary>
        /// Maximum number of systems display based on client area size.
        /// </summary>
        private int MaxConnectedSystemsDisplayLimit
        {
            get
            {
                // get the client area of the display
                Size displayArea = SWF.Screen.PrimaryScreen.WorkingArea.Size;

                // calculate the maximum number of systems
                int limit = Math.Max(1, ((displayArea.Width - 160) / 240) * (displayArea.Height / 180));
                return limit;
            }
        }
        /// <summary>
        /// Maximum number of systems based on the main form's client area size
        /// </summary>
        private int MaxConnectedSystemsWindowLimit
        {
            get
            {
                int limit = 1;
                ITelvarenApplicationPresenter view = TelvarenPlatformServices.GetService<ITelvarenApplicationPresenter>();
                if (view != null)
                {
                    // get the client area of the Main form
                    Form f = view.MainForm;
                    if (f != null)
                    {
                        Size displayArea = f.ClientSize;

                        // calculate the maximum number of systems
                        limit = Math.Max(1, ((displayArea.Width - 160) / 240) * (displayArea.Height / 180));
                    }
                }
                return limit;
            }
        }
        private class FilmstripRejectActionHolder
        {
            public TelvarenFilmstripRejectAction Action;

            public FilmstripRejectActionHolder(TelvarenFilmstripRejectAction action)
            {
                this.Action = action;
            }
        }
    }
}
