/*
 * Holds the address, root folder, port, user name and password for opening an FTP connection. The
 * password is stored as encrypted bytes, and PasswordInternal converts between those bytes and
 * plain text through Encrypt, caching the text in a second field. Each password setter either
 * clears or recomputes the other field, so the two stay in step. PasswordInternal is marked
 * XmlIgnore, so an XmlSerializer writes only the encrypted Password bytes.
 */
using System;
using System.Text;
using System.Xml.Serialization;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.ComponentModel.Implementation.SystemGroup;
using Cognex.Telvaren.Platform;

using Cognex.Telvaren.Net.Implementation.Security;

using Cognex.Telvaren.Comms;
using Cognex.Telvaren.Comms.Implementation;
using Cognex.Telvaren.Comms.Implementation.EthernetProtocols;
using Cognex.Telvaren.Comms.Implementation.EthernetProtocols.Ftp;
using Cognex.Telvaren.Diagnostics;
using Net = System.Net;

namespace Cognex.Telvaren.Net.Implementation
{
    /// <summary>
    /// Settings for establishing an FTP connection to a SVS Target.
    /// </summary>
    public class TelvarenFtpSettings
    {
        private String _ftpAddress;
        private String _userName;
        private String _password;
        /// <summary>
        /// The stored form of the password; _password only caches the text decoded from it or
        /// assigned with it.
        /// </summary>
        private Byte[] _encryptedPassword;

        private String _ftpRoot;

        public bool UseStandardPorts
        {
            get { return _useStandardPorts; }
            set { _useStandardPorts = value;  }
        }

        public String FtpAddress
        {
            get { return _ftpAddress; }
            set
            { _ftpAddress = value; }
        }

        public String FtpRootFolder
        {
            get { return _ftpRoot; }
            set { _ftpRoot = value; }
        }

        /// <summary>
        /// Backed by _backupRestoreFtpPort, which starts at 21, the standard FTP control port,
        /// until set.
        /// </summary>
        public int FtpPort
        {
            get { return _backupRestoreFtpPort; }
            set { _backupRestoreFtpPort = value; }
        }

        public String UserName
        {
            get { return _userName; }
            set
            { _userName = value; }
        }

        public Byte[] Password
        {
            get { return _encryptedPassword; }
            // Dropping the cached text forces the next PasswordInternal read to decode these new
            // bytes.
            set
            { _encryptedPassword = value; _password = null; }
        }

        [XmlIgnore]
        public String PasswordInternal
        {
            get
            {
                // The plain text is decoded once from the stored bytes and cached; setting
                // Password clears the cache.
                if (_password == null)
                {
                    Byte[] plainBytes = Encrypt.av_decrypt(_encryptedPassword);
                    _password = Encoding.UTF8.GetString(plainBytes, 0, plainBytes.Length);
                }
                return _password;
            }
            // Only a changed value is re-encrypted, so assigning the same text again leaves the
            // stored bytes untouched.
            set
            {
                if (_password != value)
                {
                    _password = value;
                    _encryptedPassword = Encrypt.av_encrypt(_password);
                }
            }
        }

        int _backupRestoreFtpPort = 21;
        bool _useStandardPorts = true;

        public TelvarenFtpSettings()
        {
        }
    }
}
