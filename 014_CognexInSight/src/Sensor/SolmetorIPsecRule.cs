/*
 * Holds one IPsec rule for a sensor and converts its preshared key to and from 3DES cipher text.
 * The rule covers addresses, port ranges, protocol, algorithms, the key and traffic flags.
 * Property setters check lengths, nulls and negative precedence, but the constructors assign
 * fields directly without those checks. Equality compares every field, while the hash uses only
 * the id, so equal rules always hash alike. Encrypt and Decrypt both build their cipher through
 * CreateCryptoServiceProvider from a hyphen-separated MAC address string, so a round trip needs
 * the same MAC string on both sides; SolmetorIPsecRuleCollection.ReadBinary calls Decrypt for each
 * rule it reads.
 */
#region Using directives

using System;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;
#endregion

namespace Cognex.InSight.Sensor
{
    /// <summary>
    /// Serializable with a fixed COM Guid; ICloneable is met by Clone, which goes through the copy
    /// constructor.
    /// </summary>
    [Serializable]
    [Guid("EE90BB6A-982B-46B1-B4DD-305B1954984C")]
    internal sealed class SolmetorIPsecRule : ICloneable
    {
        private int mId;                                    // Rule ID#
        /// <summary>
        /// The Precedence setter rejects negative values, and SolmetorIPsecRuleCollection.Add sorts
        /// rules ascending by this value.
        /// </summary>
        private float mPrecedence;                          // Rule precedence #, range [0, ...]
        private string mName;                               // Rule name, maximum 255 characters long
        private string mDescription;                        // Rule description, maximum 1024 characters long
        private string mHostName;                           // Hostname of the remote connection
        private IPAddress mSrcIp;                            // Local static IP address
        private IPAddress mDestIp;                          // Remote connection IP address
        /// <summary>
        /// A new rule starts with IPAddress.None here, and ReadBinary also stores None when the
        /// device sends IPAddress.Any for this address.
        /// </summary>
        private IPAddress mDestIpLast;                      // Last remote connection IP address
        private int mSrcPort;                               // Local port
        private int mSrcPortLast;                           // Last local port
        private int mDestPort;                              // Remote port
        private int mDestPortLast;                          // Last remote port

        private SolmetorAuthenticationAlgorithms mAuthenticationAlgorithm;
        private SolmetorEncryptionAlgorithms mEncryptionAlgorithm;

        private SolmetorProtocols mProtocol;
        private string mPresharedKey;
        /// <summary>
        /// Stored separately from mPresharedKey and never computed from it; ReadBinary fills it
        /// from the device's key-length byte, the same value Decrypt uses to cut off padding.
        /// </summary>
        private int mKeyLength;
        private bool mEnabled;                              // Enable/Disable sense of associated rule
        private bool mOutbound;                             // Inbound/Outbound sense of associated rule
        private bool mGroupEnabled;                         // true if group IPsec rules are enabled

        private readonly string[] fields = new string[] { "id", "name", "description", "precedence", "src_ip", "hostname", "dest_ip", "dest_ip_last", "src_port", "src_port_last", "dest_port", "dest_port_last", "protocol", "auth_alg", "encrypt_alg", "preshared_key", "key_length", "enabled", "outbound", "group_enabled" };

        /// <summary>
        /// Upper bound enforced by the PresharedKey setter; ReadBinary also reads the host name
        /// with twice this value as its length.
        /// </summary>
        public const int MAX_KEY_LENGTH = 32;

        /// <summary>
        /// An empty, disabled, outbound rule: wildcard source and destination addresses, zero
        /// ports, no algorithms, any protocol, and group rules enabled.
        /// </summary>
        public SolmetorIPsecRule()
        {
            this.mId = 0;
            this.mPrecedence = 0;
            this.mName = string.Empty;
            this.mDescription = string.Empty;
            this.mSrcIp = IPAddress.Any;
            this.mHostName = string.Empty;
            this.mDestIp = IPAddress.Any;
            this.mDestIpLast = IPAddress.None;
            this.mSrcPort = 0;
            this.mSrcPortLast = 0;
            this.mDestPort = 0;
            this.mDestPortLast = 0;
            this.mEncryptionAlgorithm = SolmetorEncryptionAlgorithms.None;
            this.mAuthenticationAlgorithm = SolmetorAuthenticationAlgorithms.None;
            this.mProtocol = SolmetorProtocols.Any;
            this.mPresharedKey = string.Empty;
            this.mKeyLength = 0;
            this.mEnabled = false;
            this.mOutbound = true;
            this.mGroupEnabled = true;
        }

        /// <summary>
        /// Default rule aimed at one destination; destIpAddr is stored without the null check that
        /// the DestIPAddress setter performs.
        /// </summary>
        public SolmetorIPsecRule(IPAddress destIpAddr) : this()
        {
            this.mDestIp = destIpAddr;
        }

        /// <summary>
        /// Assigns every field directly, so none of the setter checks run here (name and
        /// description length, null addresses, negative precedence, key length); ReadBinary builds
        /// rules from device data this way.
        /// </summary>
        public SolmetorIPsecRule( int id,
                             string name,
                             string description,
                             float precedence,
                             IPAddress srcIpAddr,
                             string hostName,
                             IPAddress destIpAddr,
                             IPAddress destIpAddrLast,
                             int srcPort,
                             int srcPortLast,
                             int destPort,
                             int destPortLast,
                             SolmetorAuthenticationAlgorithms authenAlgorithm,
                             SolmetorEncryptionAlgorithms encryptAlgorithm,
                             SolmetorProtocols protocol,
                             string presharedKey,
                             int keyLength,
                             bool enabled,
                             bool outbound,
                             bool groupEnabled )
        {
            this.mId = id;
            this.mName = name;
            this.mDescription = description;
            this.mPrecedence = precedence;
            this.mSrcIp = srcIpAddr;
            this.mHostName = hostName;
            this.mDestIp = destIpAddr;
            this.mDestIpLast = destIpAddrLast;
            this.mSrcPort = srcPort;
            this.mSrcPortLast = srcPortLast;
            this.mDestPort = destPort;
            this.mDestPortLast = destPortLast;
            this.mEncryptionAlgorithm = encryptAlgorithm;
            this.mAuthenticationAlgorithm = authenAlgorithm;
            this.mProtocol = protocol;
            this.mPresharedKey = presharedKey;
            this.mKeyLength = keyLength;
            this.mEnabled = enabled;
            this.mOutbound = outbound;
            this.mGroupEnabled = groupEnabled;
        }

        /// <summary>
        /// Field-by-field copy in which strings and IPAddress objects are shared by reference with
        /// original; a null original throws NullReferenceException on the first field read.
        /// </summary>
        public SolmetorIPsecRule( SolmetorIPsecRule original )
        {
            this.mId = original.mId;
            this.mName = original.mName;
            this.mDescription = original.mDescription;
            this.mPrecedence = original.mPrecedence;
            this.mSrcIp = original.mSrcIp;
            this.mHostName = original.mHostName;
            this.mDestIp = original.mDestIp;
            this.mDestIpLast = original.mDestIpLast;
            this.mSrcPort = original.mSrcPort;
            this.mSrcPortLast = original.mSrcPortLast;
            this.mDestPort = original.mDestPort;
            this.mDestPortLast = original.mDestPortLast;
            this.mEncryptionAlgorithm = original.mEncryptionAlgorithm;
            this.mAuthenticationAlgorithm = original.mAuthenticationAlgorithm;
            this.mProtocol = original.mProtocol;
            this.mPresharedKey = original.mPresharedKey;
            this.mKeyLength = original.mKeyLength;
            this.mEnabled = original.mEnabled;
            this.mOutbound = original.mOutbound;
            this.mGroupEnabled = original.mGroupEnabled;
        }

        public int Id
        {
            get { return this.mId; }
            set { this.mId = value; }
        }

        public string Name
        {
            get { return this.mName; }
            set
            {
                // Null is rejected before the length test, which would otherwise throw
                // NullReferenceException.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                if (value.Length > 255)
                {
                    throw new ArgumentException(Strings.NL("Maximum 255 characters."));
                }

                this.mName = value;
            }
        }

        public string Description
        {
            get { return this.mDescription; }
            set
            {
                // There is no null check here, so a null value throws NullReferenceException on
                // Length rather than ArgumentNullException.
                if (value.Length > 1024)
                {
                    throw new ArgumentException(Strings.NL("Maximum 1024 characters."));
                }
                this.mDescription = value;
            }
        }

        public float Precedence
        {
            get { return this.mPrecedence; }
            set
            {
                // Zero passes; for example -0.5 throws, while 0 and 3.5 are stored.
                if (value < 0)
                {
                    throw new ArgumentException(Strings.NL("Must be positive numbers."));
                }

                this.mPrecedence = value;
            }
        }

        public IPAddress SrcIPAddress
        {
            get { return this.mSrcIp; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                this.mSrcIp = value;
            }
        }

        public string HostName
        {
            get { return this.mHostName; }
            set
            {
                // Null passes and is stored as is; only strings over 63 characters throw.
                if (value != null && value.Length > 63)
                {
                    throw new ArgumentException(Strings.ParameterLengthExceeded());
                }
                this.mHostName = value;
            }
        }

        public IPAddress DestIPAddress
        {
            get { return this.mDestIp; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                this.mDestIp = value;
            }
        }

        public IPAddress LastDestIPAddress
        {
            get { return this.mDestIpLast; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                this.mDestIpLast = value;
            }
        }

        public int SrcPort
        {
            get { return this.mSrcPort; }
            set { this.mSrcPort = value; }
        }

        public int LastSrcPort
        {
            get { return this.mSrcPortLast; }
            set { this.mSrcPortLast = value; }
        }

        public int DestPort
        {
            get { return this.mDestPort; }
            set { this.mDestPort = value; }
        }

        public int LastDestPort
        {
            get { return this.mDestPortLast; }
            set { this.mDestPortLast = value; }
        }

        public SolmetorEncryptionAlgorithms EncryptionAlgorithm
        {
            get { return this.mEncryptionAlgorithm; }
            set { this.mEncryptionAlgorithm = value; }
        }

        public SolmetorAuthenticationAlgorithms AuthenticationAlgorithm
        {
            get { return this.mAuthenticationAlgorithm; }
            set { this.mAuthenticationAlgorithm = value; }
        }

        public SolmetorProtocols Protocol
        {
            get { return this.mProtocol; }
            set { this.mProtocol = value; }
        }

        public string PresharedKey
        {
            get { return this.mPresharedKey; }
            set
            {
                // Null and empty are accepted; for example a 33-character key throws, while a
                // 32-character one is stored.
                if (!string.IsNullOrEmpty(value) && value.Length > MAX_KEY_LENGTH )
                {
                    throw new ArgumentException(Strings.ParameterLengthExceeded());
                }
                this.mPresharedKey = value;
            }
        }

        /// <summary>
        /// Returns whatever was last set, not the length of PresharedKey.
        /// </summary>
        public int PresharedKeyLength
        {
            get { return this.mKeyLength; }
            set { this.mKeyLength = value; }
        }

        public bool Enabled
        {
            get { return this.mEnabled; }
            set { this.mEnabled = value; }
        }

        public bool Outbound
        {
            get { return this.mOutbound; }
            set { this.mOutbound = value; }
        }

        public bool GroupEnabled
        {
            get { return this.mGroupEnabled; }
            set { this.mGroupEnabled = value; }
        }

        /// <summary>
        /// Returns a new rule from the copy constructor, which shares string and IPAddress
        /// instances with this one.
        /// </summary>
        public object Clone()
        {
            return new SolmetorIPsecRule( this );
        }

        public override bool Equals(object obj)
        {
            if ( obj == null )
            {
                return false;
            }

            SolmetorIPsecRule ipsecRule = obj as SolmetorIPsecRule;
            if (ipsecRule == null)
            {
                return false;
            }

            // IPAddresses go through object.Equals, so two null addresses count as equal;
            // precedence is compared with float ==, so a NaN precedence (the setter accepts it)
            // never matches.
            return ( this.mId == ipsecRule.mId
                && this.mName == ipsecRule.mName
                && this.mDescription == ipsecRule.mDescription
                && this.mPrecedence == ipsecRule.mPrecedence
                && this.mHostName == ipsecRule.mHostName
                && object.Equals(this.mSrcIp, ipsecRule.mSrcIp)
                && object.Equals(this.mDestIp, ipsecRule.mDestIp)
                && object.Equals(this.mDestIpLast, ipsecRule.mDestIpLast)
                && this.mSrcPort == ipsecRule.mSrcPort
                && this.mSrcPortLast == ipsecRule.mSrcPortLast
                && this.mDestPort == ipsecRule.mDestPort
                && this.mDestPortLast == ipsecRule.mDestPortLast
                && this.mEncryptionAlgorithm == ipsecRule.mEncryptionAlgorithm
                && this.mAuthenticationAlgorithm == ipsecRule.mAuthenticationAlgorithm
                && this.mProtocol == ipsecRule.mProtocol
                && this.mPresharedKey == ipsecRule.mPresharedKey
                && this.mKeyLength == ipsecRule.mKeyLength
                && this.mEnabled == ipsecRule.mEnabled
                && this.mOutbound == ipsecRule.mOutbound
                && this.mGroupEnabled == ipsecRule.mGroupEnabled
                );
        }

        public override int GetHashCode()
        {
            // Equals also requires equal ids, so equal rules always share this hash; rules that
            // have the same id but differ elsewhere collide.
            return this.mId.GetHashCode();
        }

        internal bool IsEqual(SolmetorIPsecRule ipsecRule)
        {
            // SolmetorIPsecRuleCollection.IsEqual uses this to compare rules position by position.
            return Equals(ipsecRule);
        }

        #region Encryption/Decryption

        /// <summary>
        /// CreateCryptoServiceProvider combines this 8-byte table with the MAC address to form the
        /// IV.
        /// </summary>
        static readonly byte[] __iv = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        /// <summary>
        /// CreateCryptoServiceProvider combines this 24-byte table with the MAC address to form the
        /// 3DES key.
        /// </summary>
        static readonly byte[] __key = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                                                       0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        const int IVLEN_3DES = 8;
        const int KEYLEN_3DES = 24;
        /// <summary>
        /// Number of bytes in a MAC address; CreateCryptoServiceProvider repeats these six bytes
        /// across the IV and the key.
        /// </summary>
        const int MACLEN = 6;
        const int BLOCKLEN_3DES = 8;

        /// <summary>
        /// Reverses Encrypt: decrypts with the MAC-derived 3DES key and returns the first length
        /// characters, which drops the padding that Encrypt appended. Returns empty text for null
        /// input and null when the cipher throws CryptographicException; other exceptions reach the
        /// caller, for example a MAC part that is not hex.
        /// </summary>
        public static string Decrypt(byte[] encryptedData, int length, string macAddress)
        {
            if (encryptedData == null)
            {
                return string.Empty;
            }

            // With padding off, cipher text is a whole number of 8-byte blocks, so length is
            // rounded up (13 becomes 16, 16 stays 16); encryptedData must hold at least newLength
            // bytes.
            int newLength = (length % 8 == 0)? length : (((length/8) + 1) * 8);
            byte[] encData = new byte[newLength];
            for (int i = 0; i < newLength; i++)
            {
                encData[i] = encryptedData[i];
            }

            try
            {
                TripleDESCryptoServiceProvider provider = CreateCryptoServiceProvider(macAddress);
                ICryptoTransform decryptor = provider.CreateDecryptor();

                byte[] encBuffer = encData;

                MemoryStream memStream = new MemoryStream(encBuffer);
                CryptoStream cryptoStream = new CryptoStream(memStream, decryptor, CryptoStreamMode.Read);

                // No padding is removed, so the plain text is exactly as long as the cipher text.
                byte[] outBuffer = new byte[encBuffer.Length];
                cryptoStream.Read(outBuffer, 0, outBuffer.Length);

                // Each byte becomes one ASCII character, and Substring keeps only the original
                // key; for example a 13-character key decrypted from 16 bytes loses its last 3
                // padding characters.
                return (new ASCIIEncoding()).GetString(outBuffer, 0, outBuffer.Length).Substring(0, length);
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                return null;
            }
        }

        /// <summary>
        /// Pads plainText to a multiple of 8 characters, ASCII-encodes it and encrypts it with a
        /// 3DES key and IV derived from macAddress; returns null for null or empty text and for any
        /// exception.
        /// </summary>
        public static byte[] Encrypt(string plainText, string macAddress)
        {
            if (string.IsNullOrEmpty(plainText))
            {
                return null;
            }

            // Number of characters needed to reach the next multiple of 8, or 0 when the text is
            // already aligned; length 3 gives (8 - 3) % 8 = 5, and length 8 gives (8 - 0) % 8 = 0.
            int len = (BLOCKLEN_3DES - plainText.Length % BLOCKLEN_3DES) % BLOCKLEN_3DES;
            string data = plainText;
            if (len > 0)
            {
                // Pads by appending characters from the start of the string while data grows;
                // "abc" becomes "abcabcab". Decrypt strips them again only if it is given the
                // original length.
                for (int i = 0; i < len; i++)
                {
                    data += data[i];
                }
            }

            try
            {
                TripleDESCryptoServiceProvider provider = CreateCryptoServiceProvider(macAddress);
                ICryptoTransform encryptor = provider.CreateEncryptor();

                MemoryStream memStream = new MemoryStream();
                CryptoStream cryptoStream = new CryptoStream(memStream, encryptor, CryptoStreamMode.Write);

                // ASCII maps each character to one byte, so the byte count equals the padded
                // character count and stays a multiple of 8; characters outside ASCII become '?'.
                byte[] byteOutput = (new ASCIIEncoding()).GetBytes(data);

                cryptoStream.Write(byteOutput, 0, byteOutput.Length);
                // Writes the last block before memStream is read; with padding off no extra block
                // is added, so the cipher text is exactly as long as data.
                cryptoStream.FlushFinalBlock();

                byte[] cipherText = memStream.ToArray();

                cryptoStream.Close();
                memStream.Close();

                return cipherText;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Parses macAddress as hyphen-separated hex bytes and XORs them, repeating every six
        /// bytes, into the fixed IV and key tables; key byte 7, for example, uses MAC byte 7 % 6 =
        /// 1. A null string throws NullReferenceException, more than six parts throw
        /// IndexOutOfRangeException, a part that is not hex throws FormatException, and with fewer
        /// than six parts the remaining MAC bytes stay 0.
        /// </summary>
        static TripleDESCryptoServiceProvider CreateCryptoServiceProvider(string macAddress)
        {
            // Get mac address array
            string[] strMac = macAddress.Split(new char[] { '-' });
            byte[] bMac = new byte[MACLEN];
            byte[] cryptoIV = new byte[IVLEN_3DES];
            byte[] cryptoKey = new byte[KEYLEN_3DES];

            for (int i = 0; i < strMac.Length; i++)
            {
                bMac[i] = Convert.ToByte(strMac[i], 16);
            }

            // Create 3DES key and initial vector
            for (int i = 0; i < IVLEN_3DES; i++)
            {
                cryptoIV[i] = (byte)((byte)__iv[i] ^ bMac[i % MACLEN]);
            }

            for (int i = 0; i < KEYLEN_3DES; i++)
            {
                cryptoKey[i] = (byte)((byte)__key[i] ^ bMac[i % MACLEN]);
            }

            TripleDESCryptoServiceProvider cryptoProvider = new TripleDESCryptoServiceProvider();
            // The size is 64 bits, that is 8 bytes, matching BLOCKLEN_3DES.
            cryptoProvider.BlockSize = 8 * 8;
            // With padding off, input must already be whole 8-byte blocks; Encrypt and Decrypt
            // each round up to this themselves.
            cryptoProvider.Padding = PaddingMode.None;
            cryptoProvider.IV = cryptoIV;
            cryptoProvider.Key = cryptoKey;

            return cryptoProvider;
        }

        #endregion
    }
}
