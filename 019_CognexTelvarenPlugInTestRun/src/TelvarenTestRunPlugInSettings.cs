using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Cognex.Telvaren.Platform;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.PlugIn.TestRun
{
	/// <summary>
	/// This class manages settings persistance for the Test Plug-In
	/// </summary>
    [TelvarenSettingsStorageName( "TestRunPlugInSettings" )]
	public class TelvarenTestRunPlugInSettings : TelvarenPlugInSettingsBase
	{
        public enum SaveLogTrigger
        {
            Never = 0,
            Manual = 1,
            Automatic = 2
        }

        // if any data members are added in the future - be sure to update copy c'tor

        private SaveLogTrigger _saveLog;
        private bool _allowValueRepair = true;
        private bool _allowTestRepair = true;
        private int _maxNumberOfLogFiles = 5;
        private bool _saveToRemovableStorage = true;
        private string _saveLogRemovableLocation = string.Empty;
        private string _saveLogNetworkLocation = string.Empty;
        private string _saveLogUserName = string.Empty;
        private string _saveLogUserPassword = string.Empty;
        private string _saveLogUserDomain = string.Empty;
        private string _saveLogBaseFileName = "TestRun";

		/// <summary>
		/// constructor
		/// </summary>
        public TelvarenTestRunPlugInSettings() : base()
		{}

        /// <summary>
        /// copy c'tor
        /// </summary>
        public TelvarenTestRunPlugInSettings(TelvarenTestRunPlugInSettings other) : base(other)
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

        /// <summary>
        /// gets/sets - controls if the PlugIn should attempt to repair a
        /// value failure
        /// </summary>
		public bool AllowValueRepair
		{
			get { return _allowValueRepair; }
			set { _allowValueRepair = value; }
        }

        /// <summary>
        /// gets/sets - controls if the PlugIn should attempt to repair a
        /// test failure
        /// </summary>
		public bool AllowTestRepair
		{
			get { return _allowTestRepair; }
			set { _allowTestRepair = value; }
        }

        /// <summary>
        /// Controls the creation of the log file
        /// </summary>
        public SaveLogTrigger SaveLog
        {
            get { return _saveLog; }
            set { _saveLog = value; }
        }

        /// <summary>
        /// gets/sets - controls how many log files to store (i.e. the maximum
        /// number of log files to create)
        /// </summary>
        public int MaxNumberOfLogFiles
        {
            get
            {
                // might read a stale value if you're "upgrading" the plug-in
                // force a reasonable number if necessary
                if (_maxNumberOfLogFiles <= 0 || _maxNumberOfLogFiles > 800)
                {
                    _maxNumberOfLogFiles = 800;
                }

                return _maxNumberOfLogFiles;
            }
            set
            {
                if (value <= 0 || value > 800)
                {
                    _maxNumberOfLogFiles = 800;
                }
                else
                {
                    _maxNumberOfLogFiles = value;
                }
            }
        }

        /// <summary>
        /// gets/sets the setting of where to save the log
        /// </summary>
        public bool SaveLogToRemovableStorage
        {
            get { return _saveToRemovableStorage; }
            set { _saveToRemovableStorage = value; }
        }

        /// <summary>
        /// gets/sets the removable media to save the log to
        /// </summary>
        public string SaveLogRemovableLocation
        {
            get { return _saveLogRemovableLocation; }
            set { _saveLogRemovableLocation = value; }
        }

        /// <summary>
        /// gets/sets the network location to save the log to
        /// </summary>
        public string SaveLogNetworkLocation
        {
            get { return _saveLogNetworkLocation; }
            set { _saveLogNetworkLocation = value; }
        }

        /// <summary>
        /// save log network user name
        /// </summary>
        public string SaveLogUserName
        {
            get { return _saveLogUserName; }
            set { _saveLogUserName = value; }
        }

        /// <summary>
        /// save log network password (in plain text)
        /// </summary>
        [XmlIgnore]
        public string SaveLogUserPassword
        {
            get { return _saveLogUserPassword; }
            set { _saveLogUserPassword = value; }
        }

        /// <summary>
        /// save log network password (encrypted)
        /// </summary>
        [XmlElement( ElementName = "SaveLogUserPassword", DataType = "hexBinary" )]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public byte[] SaveLogUserPwd
        {
            get
            {
                byte[] bytes = Encoding.UTF8.GetBytes( _saveLogUserPassword );
                Encrypt( bytes );

                return bytes;
            }
            set
            {
                byte[] newBytes = new byte[value.Length];
                Array.Copy( value, newBytes, value.Length );

                Encrypt( newBytes );

                _saveLogUserPassword = Encoding.UTF8.GetString( newBytes, 0, newBytes.Length );
            }
        }

        /// <summary>
        /// save log network user domain
        /// </summary>
        public string SaveLogUserDomain
        {
            get { return _saveLogUserDomain; }
            set { _saveLogUserDomain = value; }
        }

        /// <summary>
        /// save log base file name
        /// </summary>
        public string SaveLogBaseFileName
        {
            get { return _saveLogBaseFileName ?? string.Empty; }
            set { _saveLogBaseFileName = value ?? string.Empty; }
        }

        /// <summary>
        /// return the selected save location
        /// </summary>
        public string GetSaveLogLocation()
        {
            if ( SaveLogToRemovableStorage )
            {
                IEnvironmentService environmentService =
                    TelvarenPlatformServices.GetService<IEnvironmentService>();
                string basePath =
                    environmentService != null ? environmentService.GetUSBRootPath() : null;

                // check if the usb drive is mounted and throw appropriate exception
                if ( string.IsNullOrEmpty( basePath ) )
                {
                    throw new IOException( "Removable media is not available" );
                }

                return Path.Combine( basePath,
                    SaveLogRemovableLocation.TrimStart( new char[] { ' ', '\\' } ) );
            }
            else
            {
                return SaveLogNetworkLocation;
            }
        }

        /// <summary>
        /// Simple encryption
        /// </summary>
        protected static void Encrypt( byte[] bytes )
        {
            Random random = new Random( 43 );
            for ( int i = 0; i < bytes.Length; i++ )
            {
                bytes[i] ^= (byte)random.Next();
            }
        }

        /// <summary>
        /// Clone
        /// </summary>
		/// <returns>Cloned object</returns>
		override protected object Clone()
		{
            return new TelvarenTestRunPlugInSettings( this );
		}
	}
}
