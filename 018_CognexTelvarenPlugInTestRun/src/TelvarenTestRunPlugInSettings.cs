using System;
using System.Text;
using System.IO;
using System.ComponentModel;
using System.Xml.Serialization;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Platform;

namespace Cognex.Telvaren.PlugIn.TestRun
{
    /// <summary>
    /// TestRun Plug-In settings.
    /// </summary>
    [TelvarenSettingsStorageName("TestRunPlugInSettings")]
    public class TelvarenTestRunPlugInSettings : TelvarenPlugInSettingsBase
    {
        /// <summary>
        /// When to save a log entry of TestRun results.
        /// </summary>
        public enum SaveLogTrigger
        {
            /// <summary>
            /// Never save a log file.
            /// </summary>
            Never = 0,

            /// <summary>
            /// Automatically save a log file when a TestRun completes.
            /// </summary>
            Automatic = 2,

            /// <summary>
            /// Only save a log file after the user performs the "Save Log"
            /// action in the UI.
            /// </summary>
            Manual = 1
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public TelvarenTestRunPlugInSettings()
        {
        }

        /// <summary>
        /// Cloning constructor.
        /// </summary>
        /// <param name="other"></param>
        public TelvarenTestRunPlugInSettings(TelvarenTestRunPlugInSettings other)
            : base(other)
        {
            _allowValueRepair = other._allowValueRepair;
            _allowTestRepair = other._allowTestRepair;
            _saveLog = other._saveLog;
            _maxNumberOfLogFiles = other._maxNumberOfLogFiles;
            _saveToRemovableStorage = other._saveToRemovableStorage;
            _saveLogRemovableLocation = other._saveLogRemovableLocation;
            _saveLogNetworkLocation = other._saveLogNetworkLocation;
            _saveLogUserName = other._saveLogUserName;
            _saveLogUserPassword = other._saveLogUserPassword;
            _saveLogUserDomain = other._saveLogUserDomain;
            _saveLogBaseFileName = other._saveLogBaseFileName;
        }

        #region Public properties

        /// <summary>
        /// Indicates whether TestRun should allow you to "repair" a
        /// vision tool value.
        /// </summary>
        public bool AllowValueRepair
        {
            get { return _allowValueRepair; }
            set { _allowValueRepair = value; }
        }
        private bool _allowValueRepair = true;

        /// <summary>
        /// Indicates whether TestRun should allow you to "repair" a
        /// Virtual-Hot-Edit test (this overrides AllowValueRepair for these tests only).
        /// </summary>
        public bool AllowTestRepair
        {
            get { return _allowTestRepair; }
            set { _allowTestRepair = value; }
        }

        private bool _allowTestRepair = true;

        /// <summary>
        /// Indicates whether to save log entries.
        /// </summary>
        public SaveLogTrigger SaveLog
        {
            get { return _saveLog; }
            set { _saveLog = value; }
        }
        private SaveLogTrigger _saveLog = SaveLogTrigger.Never;

        /// <summary>
        /// Maximum number of log files to keep.  If exceeded, TestRun will
        /// delete the oldest log file when saving new ones.
        /// </summary>
        public int MaxNumberOfLogFiles
        {
            get { return _maxNumberOfLogFiles; }
            set { _maxNumberOfLogFiles = value; }
        }
        private int _maxNumberOfLogFiles = 5;

        /// <summary>
        /// Indicates whether to save log files locally/on removable storage."
        /// </summary>
        public bool SaveLogToRemovableStorage
        {
            get { return _saveToRemovableStorage; }
            set { _saveToRemovableStorage = value; }
        }
        private bool _saveToRemovableStorage = true;

        /// <summary>
        /// The location (directory) on removable storage to save TestRun log files.
        /// </summary>
        public string SaveLogRemovableLocation
        {
            get { return _saveLogRemovableLocation; }
            set { _saveLogRemovableLocation = value; }
        }
        private string _saveLogRemovableLocation = string.Empty;

        /// <summary>
        /// The location on a remote server to save TestRun log files.
        /// </summary>
        public string SaveLogNetworkLocation
        {
            get { return _saveLogNetworkLocation; }
            set { _saveLogNetworkLocation = value; }
        }
        private string _saveLogNetworkLocation = string.Empty;

        /// <summary>
        /// The user name to use when saving TestRun log files to a remote server.
        /// </summary>
        public string SaveLogUserName
        {
            get { return _saveLogUserName; }
            set { _saveLogUserName = value; }
        }
        private string _saveLogUserName = string.Empty;

        /// <summary>
        /// (Plaintext) user password for saving TestRun log file to a remote server.
        /// </summary>
        [XmlIgnore]
        public string SaveLogUserPassword
        {
            get { return _saveLogUserPassword; }
            set { _saveLogUserPassword = value; }
        }
        private string _saveLogUserPassword = string.Empty;

        /// <summary>
        /// An obfuscated version of the SaveLogUserPassword that the Editor can substitute
        /// for the user's real password -- but doesn't have to see.
        /// </summary>
        [XmlElement(ElementName = "SaveLogUserPassword", DataType = "hexBinary")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public byte[] SaveLogUserPwd
        {
            get
            {
                byte[] bytes = Encoding.UTF8.GetBytes(SaveLogUserPassword);
                Encrypt(bytes);
                return bytes;
            }
            set
            {
                byte[] bytes = new byte[value.Length];
                Array.Copy(value, bytes, value.Length);
                Encrypt(bytes);
                SaveLogUserPassword = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
            }
        }

        /// <summary>
        /// The user domain for saving TestRun log files to a remote server.
        /// </summary>
        public string SaveLogUserDomain
        {
            get { return _saveLogUserDomain; }
            set { _saveLogUserDomain = value; }
        }
        private string _saveLogUserDomain = string.Empty;

        /// <summary>
        /// The base file name to use when saving TestRun log files.
        /// </summary>
        public string SaveLogBaseFileName
        {
            get { return _saveLogBaseFileName ?? string.Empty; }
            set { _saveLogBaseFileName = value ?? string.Empty; }
        }
        private string _saveLogBaseFileName = "TestRun";

        #endregion

        #region Public methods

        /// <summary>
        /// Returns the directory path based upon the current settings.
        /// </summary>
        /// <returns></returns>
        public string GetSaveLogLocation()
        {
            if (SaveLogToRemovableStorage)
            {
                IEnvironmentService env =
                    TelvarenPlatformServices.GetService<IEnvironmentService>();

                // USB storage path -> may not exist, which causes exceptions.
                // Let the caller handle what's next.
                string rootUsb = null;
                if (null != env)
                {
                    rootUsb = env.GetUSBRootPath();
                }
                if (string.IsNullOrEmpty(rootUsb))
                {
                    throw new IOException("Removable media is not available");
                }

                return Path.Combine(rootUsb,
                    SaveLogRemovableLocation.TrimStart(new char[] { ' ', '\\' }));
            }
            else
            {
                return SaveLogNetworkLocation;
            }
        }

        #endregion

        #region Protected Members
        /// <summary>
        /// Encrypt (or decrypt) the given byte array.
        /// </summary>
        /// <param name="bytes">The bytes to encrypt.  Note that this
        /// method will transform the bytes in-place.</param>
        protected static void Encrypt(byte[] bytes)
        {
            Random random = new Random(43);
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] ^= (byte)random.Next();
            }
        }

        /// <summary>
        /// Clone the settings.
        /// </summary>
        /// <returns></returns>
        protected override object Clone()
        {
            return new TelvarenTestRunPlugInSettings(this);
        } 
        #endregion
    }
}
