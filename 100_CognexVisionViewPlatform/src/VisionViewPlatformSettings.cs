/*
 * Stores a user name and an encrypted password that XML serialization writes, and exposes the
 * plaintext through a cached property that decrypts on first read.
 */
using System.Text;
using System.Xml.Serialization;

using Cognex.Telvaren.Net.Implementation.Security;

namespace Cognex.VisionView.Platform
{
    public class VisionViewPlatformSettings
    {
        private byte[] _encryptedPassword;
        private string _password;

        public string UserName { get; set; }

        /// <summary>
        /// These encrypted bytes are what XmlSerializer writes; assigning them drops the cached
        /// plaintext, so the next PasswordInternal read decrypts the new bytes.
        /// </summary>
        public byte[] Password
        {
            get
            {
                return _encryptedPassword;
            }
            set
            {
                _encryptedPassword = value;
                _password = null;
            }
        }

        [XmlIgnore]
        public string PasswordInternal
        {
            get
            {
                // An empty cached password is treated as not yet decrypted, so an empty password
                // is decrypted again on every read.
                if(string.IsNullOrEmpty(_password))
                {
                    byte[] passwordByteArray = Encrypt.av_decrypt(_encryptedPassword);
                    _password = Encoding.UTF8.GetString(passwordByteArray, 0, passwordByteArray.Length);
                }

                return _password;
            }
            set
            {
                if(_password != value)
                {
                    _password = value;
                    _encryptedPassword = Encrypt.av_encrypt(Encoding.UTF8.GetBytes(_password));
                }
            }
        }
    }
}
