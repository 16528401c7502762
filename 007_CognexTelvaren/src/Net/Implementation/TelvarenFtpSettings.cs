using Cognex.Telvaren.Net.Implementation.Security;
using System.Text;
using System.Xml.Serialization;
using Cognex.Telvaren.Net.Implementation.Security;


namespace Cognex.Telvaren.Net.Implementation
{
    /// <summary>
    /// Stores settings for a FTP Server connection
    /// </summary>
    public class TelvarenFtpSettings
    {
        #region Members

        private string _ftpAddress;
        private string _userName;
        private string _password;
        private byte[] _encryptedPassword;
        private string _ftpRoot;
        /// <summary>
        /// Defaults to the standard FTP control port 21 until set otherwise.
        /// </summary>
        private int _backupRestoreFtpPort = 21;
        private bool _useStandardPorts = true;
        #endregion

        #region Public Interface

        /// <summary>
        /// Flag indicating if standard ports should be used for connection
        /// </summary>
        public bool UseStandardPorts
        {
            get { return _useStandardPorts; }
            set { _useStandardPorts = value; }
        }

        /// <summary>
        /// Get or set ftp server address
        /// </summary>
        public string FtpAddress
        {
            get { return _ftpAddress; }
            set { _ftpAddress = value; }
        }

        /// <summary>
        /// Get or set ftp root folder
        /// </summary>
        public string FtpRootFolder
        {
            get { return _ftpRoot; }
            set { _ftpRoot = value; }
        }

        /// <summary>
        /// Get or set ftp port
        ///</summary>
        public int FtpPort
        {
            get { return _backupRestoreFtpPort; }
            set { _backupRestoreFtpPort = value; }
        }

        /// <summary>
        /// Get or set username
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        /// <summary>
        /// Get or set password based upon encrypted value.
        /// </summary>
        public byte[] Password
        {
            // Setting the encrypted bytes directly clears a cached plain-text password, so
            // PasswordInternal decrypts the new value on its next read.
            get { return _encryptedPassword; }
            set { _encryptedPassword = value; _password = null; }
        }

        /// <summary>
        /// Internal Password Access; NOT for serialization.
        /// </summary>
        [XmlIgnore]
        public string PasswordInternal
        {
            get
            {
                if (_password == null)
                {
                    // Decrypts lazily on first read and caches the plain text; a null encrypted
                    // password reaching this point is not guarded against.
                    byte[] decode = Encrypt.av_decrypt(_encryptedPassword);
                    _password = Encoding.UTF8.GetString(decode, 0, decode.Length);
                }
                return _password;
            }
            set
            {
                // Re-encrypts only when the value changes, so setting the same password again
                // keeps the existing encrypted bytes.
                if (_password != value)
                {
                    _password = value;
                    _encryptedPassword = Encrypt.av_encrypt(_password);
                }
            }
        }
        #endregion
    }
}
