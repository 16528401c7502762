/*
 * Holds a user name and a password that is stored and serialized only as encrypted bytes, with a
 * plaintext view that is decrypted lazily and cached. Setting either form keeps the other
 * consistent: new bytes drop the cache, and new text is encrypted again at once.
 */
using System.Text;
using System.Xml.Serialization;
using Cognex.Telvaren.Net.Implementation.Security;

namespace Cognex.VisionView.Platform
{
    public class VisionViewPlatformSettings
    {
        private string _password;
        private byte[] _encryptedPassword = null;

        public VisionViewPlatformSettings()
        {
        }

        public string UserName { get; set; }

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

        /// <summary>
        /// Excluded from XML so the plaintext is not serialized. An empty cached value counts as
        /// absent, so an empty password is decrypted again on every read.
        /// </summary>
        [XmlIgnore]
        public string PasswordInternal
        {
            get
            {
                if (string.IsNullOrEmpty(_password))
                {
                    byte[] decryptedBytes = Encrypt.av_decrypt(_encryptedPassword);
                    _password = Encoding.UTF8.GetString(decryptedBytes, 0, decryptedBytes.Length);
                }
                return _password;
            }
            set
            {
                if (_password != value)
                {
                    _password = value;
                    _encryptedPassword = Encrypt.av_encrypt(Encoding.UTF8.GetBytes(_password));
                }
            }
        }

    }
}
