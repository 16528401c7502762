/*
 * Stores IPsec access rules, checks their field limits, compares and serializes them, and converts
 * preshared keys to and from Triple DES ciphertext using a key and IV mixed from a
 * hyphen-separated MAC address. SolmetorIPsecRuleCollection keeps rules sorted by ascending
 * precedence on insert, deep-copies and compares them in list order, and parses fixed-size rule
 * records from an IspReader. IspConnection opens an IspSocket and sends a connect request in one
 * of two formats. It then waits until a connect acknowledgment, a timeout, a receive-thread exit
 * or a parse error completes a shared task, while Settings messages are decoded into a settings
 * object. IspReader extends BinaryReader with the language's text encoding, fixed-width
 * zero-padded strings, zero-terminated labels and 4-byte alignment.
 */
using System;
using System.Net;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.IO;

using InSightEncoding = Cognex.InSight.FirmwareUpdate.Internal.InSightEncoding;
namespace Cognex.Launcher.Sdk.InSight.Internal
{
    /// <summary>
    /// Represents access control rule.
    /// </summary>
    [Serializable]
    internal sealed class SolmetorIPsecRule : ICloneable, ISerializable
    {
        #region public constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SolmetorIPsecRule"/> class.
        /// </summary>
        public SolmetorIPsecRule()
        {
            // The defaults describe a disabled, outbound, group-enabled rule with wildcard source
            // and destination and zero ports. The last destination starts as IPAddress.None rather
            // than Any, the same mapping ReadBinary applies to an all-zero last address.
            mId = 0;
            mPrecedence = 0f;
            mName = string.Empty;
            mDescription = string.Empty;
            mSrcIp = IPAddress.Any;
            mHostName = string.Empty;
            mDestIp = IPAddress.Any;
            mDestIpLast = IPAddress.None;
            mSrcPort = 0;
            mSrcPortLast = 0;
            mDestPort = 0;
            mDestPortLast = 0;
            mEncryptionAlgorithm = SolmetorEncryptionAlgorithms.None;
            mAuthenticationAlgorithm = SolmetorAuthenticationAlgorithms.None;
            mProtocol = SolmetorProtocols.Any;
            mPresharedKey = string.Empty;
            mKeyLength = 0;
            mEnabled = false;
            mOutbound = true; // Only use this one
            mGroupEnabled = true;
        }

        /// <summary>
        /// Initializes a new instance of the SolmetorIPsecRule class.
        /// </summary>
        /// <param name="destIpAddr">The destIpAddr parameter.</param>
        public SolmetorIPsecRule(IPAddress destIpAddr) : this()
        {
            // this() has already set every other field to its default, so only the destination
            // changes; the value is stored directly, so the null check in DestIPAddress does not
            // run here.
            mDestIp = destIpAddr;
        }

        /// <summary>
        /// Create IPSEC Rule.
        /// </summary>
        /// <param name="id">Unique identifier.</param>
        /// <param name="precedence">Preceedence matters when more than one rule is matched.</param>
        /// <param name="name">Name of the rule.</param>
        /// <param name="description">Description of the rule.</param>
        /// <param name="srcIpAddr">Source IP address.</param>
        /// <param name="hostName">Host Name.</param>
        /// <param name="destIpAddr">Destination IP Address.</param>
        /// <param name="destIpAddrLast">The last destinationIP Address.</param>
        /// <param name="srcPort">Source port.</param>
        /// <param name="srcPortLast">The last source port.</param>
        /// <param name="destPort">Destination port.</param>
        /// <param name="destPortLast">The last destination port.</param>
        /// <param name="authenAlgorithm">Authentication algorithm.</param>
        /// <param name="encryptAlgorithm">Encryption algorithm.</param>
        /// <param name="protocol">IP Protocol such as TCP and UDP.</param>
        /// <param name="presharedKey">Preshared key.</param>
        /// <param name="keyLength">Length of Preshared key.</param>
        /// <param name="enabled">Enable the specified rule.</param>
        /// <param name="outbound">Outbound policy.</param>
        /// <param name="groupEnabled">Group Enabled.</param>
        public SolmetorIPsecRule(int id, string name, string description, float precedence,
				  IPAddress srcIpAddr, string hostName, IPAddress destIpAddr,
				  IPAddress destIpAddrLast, int srcPort, int srcPortLast,
				  int destPort, int destPortLast, SolmetorAuthenticationAlgorithms authenAlgorithm,
				  SolmetorEncryptionAlgorithms encryptAlgorithm, SolmetorProtocols protocol,
				  string presharedKey, int keyLength, bool enabled, bool outbound, bool groupEnabled)
        {
            // Values go straight into the fields, skipping the property checks, so a 300-character
            // name or a negative precedence is accepted here and callers must respect those limits
            // themselves.
            mId = id;
            mName = name;
            mDescription = description;
            mPrecedence = precedence;
            mSrcIp = srcIpAddr;
            mHostName = hostName;
            mDestIp = destIpAddr;
            mDestIpLast = destIpAddrLast;
            mSrcPort = srcPort;
            mSrcPortLast = srcPortLast;
            mDestPort = destPort;
            mDestPortLast = destPortLast;
            mEncryptionAlgorithm = encryptAlgorithm;
            mAuthenticationAlgorithm = authenAlgorithm;
            mProtocol = protocol;
            mPresharedKey = presharedKey;
            mKeyLength = keyLength;
            mEnabled = enabled;
            mOutbound = outbound;
            mGroupEnabled = groupEnabled;
        }
        #endregion

        #region copy constructor
        /// <summary>
        /// Initializes a copy of the IPSEC rule,
        /// ensuring the new object is in a valid state.
        /// </summary>
        /// <param name="original">The original.</param>
        public SolmetorIPsecRule(SolmetorIPsecRule original)
        {
            // Clone depends on this constructor; each of the twenty fields is copied, and
            // reference-typed fields such as the IPAddress values end up shared with the original
            // instance.
            mId = original.mId;
            mName = original.mName;
            mDescription = original.mDescription;
            mPrecedence = original.mPrecedence;
            mSrcIp = original.mSrcIp;
            mHostName = original.mHostName;
            mDestIp = original.mDestIp;
            mDestIpLast = original.mDestIpLast;
            mSrcPort = original.mSrcPort;
            mSrcPortLast = original.mSrcPortLast;
            mDestPort = original.mDestPort;
            mDestPortLast = original.mDestPortLast;
            mEncryptionAlgorithm = original.mEncryptionAlgorithm;
            mAuthenticationAlgorithm = original.mAuthenticationAlgorithm;
            mProtocol = original.mProtocol;
            mPresharedKey = original.mPresharedKey;
            mKeyLength = original.mKeyLength;
            mEnabled = original.mEnabled;
            mOutbound = original.mOutbound;
            mGroupEnabled = original.mGroupEnabled;
        }
        #endregion

        #region Serialization constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="SolmetorIPsecRule"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        public SolmetorIPsecRule(SerializationInfo info, StreamingContext context)
        {
            // Called by the formatter; the instance initializer for fields has already run before
            // this body, so the key array is available here.
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Each value is looked up by the key at the same index that GetObjectData used to
            // write it, so the two methods must stay index-aligned.
            mId = (int)info.GetValue(fields[0], typeof(int));
            mName = (string)info.GetValue(fields[1], typeof(string));
            mDescription = (string)info.GetValue(fields[2], typeof(string));
            mPrecedence = (float)info.GetValue(fields[3], typeof(float));
            mSrcIp = (IPAddress)info.GetValue(fields[4], typeof(IPAddress));
            mHostName = (string)info.GetValue(fields[5], typeof(string));
            mDestIp = (IPAddress)info.GetValue(fields[6], typeof(IPAddress));
            mDestIpLast = (IPAddress)info.GetValue(fields[7], typeof(IPAddress));
            mSrcPort = (int)info.GetValue(fields[8], typeof(int));
            mSrcPortLast = (int)info.GetValue(fields[9], typeof(int));
            mDestPort = (int)info.GetValue(fields[10], typeof(int));
            mDestPortLast = (int)info.GetValue(fields[11], typeof(int));
            // The three enum fields are requested as int and cast back to their enum types.
            mProtocol = (SolmetorProtocols)info.GetValue(fields[12], typeof(int));
            mAuthenticationAlgorithm = (SolmetorAuthenticationAlgorithms)info.GetValue(fields[13], typeof(int));
            mEncryptionAlgorithm = (SolmetorEncryptionAlgorithms)info.GetValue(fields[14], typeof(int));
            mPresharedKey = (string)info.GetValue(fields[15], typeof(string));
            mKeyLength = (int)info.GetValue(fields[16], typeof(int));
            mEnabled = (bool)info.GetValue(fields[17], typeof(bool));
            mOutbound = (bool)info.GetValue(fields[18], typeof(bool));
            mGroupEnabled = (bool)info.GetValue(fields[19], typeof(bool));
        }
        #endregion

        #region public properties
        /// <summary>
        /// Gets or sets the unique id for the rule.
        /// </summary>
        /// <value>The id of the SolmetorIPsecRule.</value>
        public int Id
        {
            get { return mId; }
            set { mId = value; }
        }
        /// <summary>
        /// Name of the rule.
        /// </summary>
        public string Name
        {
            get { return mName; }
            set
            {
                // A null name is rejected with ArgumentNullException; an empty string is allowed.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                // A name of 256 characters throws, while one of exactly 255 is accepted.
                if (value.Length > 255)
                {
                    throw new ArgumentException("Maximum 255 characters.");
                }
                mName = value;
            }
        }

        /// <summary>
        /// Description of the rule.
        /// </summary>
        public string Description
        {
            get { return mDescription; }
            set
            {
                // Up to 1024 characters are accepted; 1025 throws ArgumentException.
                if (value.Length > 1024)
                {
                    throw new ArgumentException("Maximum 1024 characters.");
                }
                mDescription = value;
            }
        }
        /// <summary>
        /// The precedence field determines the order in which the rules are verified.
        /// The rules are ordered from lowest to highest precedence value.
        /// </summary>
        public float Precedence
        {
            get { return mPrecedence; }
            set
            {
                // Zero is accepted and only values below zero throw, so -0.5 is rejected.
                // SolmetorIPsecRuleCollection.Add uses this value to place the rule.
                if (value < 0)
                {
                    throw new ArgumentException("Must be positive numbers.");
                }
                mPrecedence = value;
            }
        }

        /// <summary>
        /// Source IP.
        /// </summary>
        public IPAddress SrcIPAddress
        {
            get { return mSrcIp; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                mSrcIp = value;
            }
        }

        /// <summary>
        /// Host Name.
        /// </summary>
        public string HostName
        {
            get { return mHostName; }
            set
            {
                // Null is allowed and stored as is; only a non-null value longer than 63
                // characters is rejected.
                if (value != null)
                {
                    if (value.Length > 63)     // ACX_MAX_HOSTNAME_SIZE
                    {
                        throw new ArgumentException("ParameterLengthExceeded");
                    }
                }
                mHostName = value;
            }
        }

        /// <summary>
        /// Destination IP.
        /// </summary>
        public IPAddress DestIPAddress
        {
            get { return mDestIp; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                mDestIp = value;
            }
        }

        /// <summary>
        /// Destination last IP.
        /// </summary>
        public IPAddress LastDestIPAddress
        {
            get { return mDestIpLast; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                mDestIpLast = value;
            }
        }

        /// <summary>
        /// Source port.
        /// </summary>
        public int SrcPort
        {
            // Port values are stored without range checks; no first-less-than-last rule is
            // enforced for SrcPort and LastSrcPort.
            get { return mSrcPort; }
            set { mSrcPort = value; }
        }
        /// <summary>
        /// Source port.
        /// </summary>
        public int LastSrcPort
        {
            get { return mSrcPortLast; }
            set { mSrcPortLast = value; }
        }

        /// <summary>
        /// Destination port.
        /// </summary>
        public int DestPort
        {
            get { return mDestPort; }
            set { mDestPort = value; }
        }
        /// <summary>
        /// Destination port.
        /// </summary>
        public int LastDestPort
        {
            get { return mDestPortLast; }
            set { mDestPortLast = value; }
        }
        /// <summary>
        /// Encryption algorithm.
        /// </summary>
        public SolmetorEncryptionAlgorithms EncryptionAlgorithm
        {
            get { return mEncryptionAlgorithm; }
            set { mEncryptionAlgorithm = value; }
        }
        /// <summary>
        /// Authentication algorithm.
        /// </summary>
        public SolmetorAuthenticationAlgorithms AuthenticationAlgorithm
        {
            get { return mAuthenticationAlgorithm; }
            set { mAuthenticationAlgorithm = value; }
        }

        /// <summary>
        /// Protocol type.
        /// </summary>
        public SolmetorProtocols Protocol
        {
            get { return mProtocol; }
            set { mProtocol = value; }
        }

        /// <summary>
        /// Shared key.
        /// </summary>
        public string PresharedKey
        {
            get { return mPresharedKey; }
            set
            {
                // Null and empty keys skip the length check and are stored unchanged; a
                // 33-character key exceeds MAX_KEY_LENGTH and throws.
                if (!string.IsNullOrEmpty(value))
                {
                    if (value.Length > MAX_KEY_LENGTH)
                    {
                        throw new ArgumentException("ParameterLengthExceeded");
                    }
                }
                mPresharedKey = value;
            }
        }

        /// <summary>
        /// Key length.
        /// </summary>
        public int PresharedKeyLength
        {
            // This length is stored independently of PresharedKey and is not recalculated when the
            // key text changes.
            get { return mKeyLength; }
            set { mKeyLength = value; }
        }

        /// <summary>
        /// Enable/Disable.
        /// </summary>
        public bool Enabled
        {
            get { return mEnabled; }
            set { mEnabled = value; }
        }
        /// <summary>
        /// Deterimines whether the rule applies to outbound traffic.
        /// </summary>
        public bool Outbound
        {
            get { return mOutbound; }
            set { mOutbound = value; }
        }

        /// <summary>
        /// Group Enabled.
        /// </summary>
        public bool GroupEnabled
        {
            get { return mGroupEnabled; }
            set { mGroupEnabled = value; }
        }

        #endregion

        public object Clone()
        {
            // A copy produced through the copy constructor; it is equal to this rule under Equals
            // until either instance is changed.
            return new SolmetorIPsecRule(this);
        }

        /// <summary>
        /// Two rules are equal only when all twenty fields match. Strings are compared by value
        /// with ==, IPAddress fields by object.Equals (two nulls count as equal), and precedence by
        /// exact float equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            SolmetorIPsecRule rule = obj as SolmetorIPsecRule;
            if (obj == null)
            {
                return false;
            }
            if (rule == null)
            {
                return false;
            }
            return mId == rule.mId &&
                   mName == rule.mName &&
                   mDescription == rule.mDescription &&
                   mPrecedence == rule.mPrecedence &&
                   mHostName == rule.mHostName &&
                   object.Equals(mSrcIp, rule.mSrcIp) &&
                   object.Equals(mDestIp, rule.mDestIp) &&
                   object.Equals(mDestIpLast, rule.mDestIpLast) &&
                   mSrcPort == rule.mSrcPort &&
                   mSrcPortLast == rule.mSrcPortLast &&
                   mDestPort == rule.mDestPort &&
                   mDestPortLast == rule.mDestPortLast &&
                   mEncryptionAlgorithm == rule.mEncryptionAlgorithm &&
                   mAuthenticationAlgorithm == rule.mAuthenticationAlgorithm &&
                   mProtocol == rule.mProtocol &&
                   mPresharedKey == rule.mPresharedKey &&
                   mKeyLength == rule.mKeyLength &&
                   mEnabled == rule.mEnabled &&
                   mOutbound == rule.mOutbound &&
                   mGroupEnabled == rule.mGroupEnabled;
        }
        /// <summary>
        /// Only Id is hashed, which keeps equal rules on equal hash codes; rules that differ only
        /// in other fields share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return mId.GetHashCode();
        }

        /// <summary>
        /// The collection's IsEqual calls this per position; it simply forwards to Equals.
        /// </summary>
        internal bool IsEqual(SolmetorIPsecRule ipsecRule)
        {
            return Equals(ipsecRule);
        }
        #region ISerializable Members
        /// <summary>
        /// Writes the fields under the same keys and indices the serialization constructor reads;
        /// adding a field means extending both methods and the fields array together.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(fields[0], mId);
            info.AddValue(fields[1], mName);
            info.AddValue(fields[2], mDescription);
            info.AddValue(fields[3], mPrecedence);
            info.AddValue(fields[4], mSrcIp);
            info.AddValue(fields[5], mHostName);
            info.AddValue(fields[6], mDestIp);
            info.AddValue(fields[7], mDestIpLast);
            info.AddValue(fields[8], mSrcPort);
            info.AddValue(fields[9], mSrcPortLast);
            info.AddValue(fields[10], mDestPort);
            info.AddValue(fields[11], mDestPortLast);
            info.AddValue(fields[12], mProtocol);
            info.AddValue(fields[13], mAuthenticationAlgorithm);
            info.AddValue(fields[14], mEncryptionAlgorithm);
            info.AddValue(fields[15], mPresharedKey);
            info.AddValue(fields[16], mKeyLength);
            info.AddValue(fields[17], mEnabled);
            info.AddValue(fields[18], mOutbound);
            info.AddValue(fields[19], mGroupEnabled);
        }
        #endregion

        /// <summary>
        /// The twenty serialization keys, indexed in the same order by GetObjectData and the
        /// serialization constructor; renaming a key stops earlier serialized data from finding its
        /// value.
        /// </summary>
        private readonly string[] fields =
        {
            "id",
            "name",
            "description",
            "precedence",
            "src_ip",
            "hostname",
            "dest_ip",
            "dest_ip_last",
            "src_port",
            "src_port_last",
            "dest_port",
            "dest_port_last",
            "protocol",
            "auth_alg",
            "encrypt_alg",
            "preshared_key",
            "key_length",
            "enabled",
            "outbound",
            "group_enabled"
        };

        /// <summary>
        /// The maximum key text length accepted by PresharedKey; ReadBinary also reads this many
        /// key bytes per record.
        /// </summary>
        public const int MAX_KEY_LENGTH = 32;
        /// <summary>
        /// The Triple DES sizes in bytes: an 8-byte IV, a 24-byte key (three 8-byte DES keys), a
        /// 6-byte MAC, and 8-byte blocks, which CreateCryptoServiceProvider sets as 64 bits.
        /// </summary>
        private const int IVLEN_3DES = 8;
        private const int KEYLEN_3DES = 24;
        private const int MACLEN = 6;
        private const int BLOCKLEN_3DES = 8;

        // These are interspersed with aspects of the MAC address
        private static readonly byte[] __iv = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        /// <summary>
        /// Holds KEYLEN_3DES bytes, each combined with one MAC byte in CreateCryptoServiceProvider.
        /// </summary>
        private static readonly byte[] __key =
        {
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
        };

        private int mId;
        private float mPrecedence;
        private string mName;
        private string mDescription;
        private string mHostName;
        private IPAddress mSrcIp;
        private IPAddress mDestIp;
        private IPAddress mDestIpLast;
        private int mSrcPort;
        private int mSrcPortLast;
        private int mDestPort;
        private int mDestPortLast;
        private SolmetorAuthenticationAlgorithms mAuthenticationAlgorithm;
        private SolmetorEncryptionAlgorithms mEncryptionAlgorithm;
        private SolmetorProtocols mProtocol;
        private string mPresharedKey;
        private int mKeyLength;
        private bool mEnabled;
        private bool mOutbound;
        private bool mGroupEnabled;

        /// <summary>
        /// Null input gives an empty string, while a CryptographicException gives null, so callers
        /// can tell the two cases apart. length is the plaintext length, not the ciphertext length.
        /// </summary>
        public static string Decrypt(byte[] encryptedData, int length, string macAddress)
        {
            if (encryptedData == null)
            {
                return string.Empty;
            }
            // Rounds length up to whole 8-byte blocks because padding is disabled: length 13 gives
            // 13 / 8 + 1 = 2 blocks, or 16 bytes, and length 16 stays 16. encryptedData must hold
            // at least that many bytes.
            int count = ((length % BLOCKLEN_3DES) == 0) ? length : (length / BLOCKLEN_3DES + 1) * BLOCKLEN_3DES;
            byte[] data = new byte[count];
            for (int n = 0; n < count; ++n)
            {
                data[n] = encryptedData[n];
            }
            try
            {
                // The provider is built from the MAC address, so decryption only reproduces the
                // text when the same MAC string was used in Encrypt.
                using (TripleDESCryptoServiceProvider provider = CreateCryptoServiceProvider(macAddress))
                using (ICryptoTransform decryptor = provider.CreateDecryptor())
                {
                    byte[] buffer = data;
                    using (CryptoStream decStream = new CryptoStream(new MemoryStream(buffer), decryptor, CryptoStreamMode.Read))
                    {
                        byte[] buf = new byte[buffer.Length];
                        // The whole rounded buffer is decrypted in a single Read call into a
                        // buffer of the same size.
                        decStream.Read(buf, 0, buf.Length);
                        // Bytes are decoded as ASCII and cut back to the requested length, so for
                        // length 13 the three trailing padding characters from Encrypt are
                        // dropped.
                        return Encoding.ASCII.GetString(buf, 0, buf.Length).Substring(0, length);
                    }
                }
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                return null;
            }
        }

        public static byte[] Encrypt(string plainText, string macAddress)
        {
            // Null or empty text returns null instead of a zero-length array.
            if (string.IsNullOrEmpty(plainText))
            {
                return null;
            }

            // CryptoStream needs length to be multiple of BLOCK_LEN
            int padLen = (BLOCKLEN_3DES - plainText.Length % BLOCKLEN_3DES) % BLOCKLEN_3DES;
            // The text is padded by repeating itself from the start: "abc" has padLen 5 and
            // becomes "abcabcab", since each appended character is read from the already-growing
            // string. Eight characters need no padding.
            string src = plainText;
            if (padLen > 0)
            {
                for (int n = 0; n < padLen; ++n)
                {
                    src += src[n];
                }
            }
            try
            {
                // Any exception in this block, including a malformed MAC address, ends in the
                // catch below and yields null.
                ICryptoTransform encryptor = CreateCryptoServiceProvider(macAddress).CreateEncryptor();
                MemoryStream memStream = new MemoryStream();
                CryptoStream encStream = new CryptoStream(memStream, encryptor, CryptoStreamMode.Write);
                byte[] srcBuf = new ASCIIEncoding().GetBytes(src);
                encStream.Write(srcBuf, 0, srcBuf.Length);
                // With PaddingMode.None the ciphertext is exactly as long as the padded ASCII
                // input, so 8 bytes in give 8 bytes out. This is what lets Decrypt recover the
                // size by rounding up the plaintext length.
                encStream.FlushFinalBlock();
                byte[] destBuf = memStream.ToArray();
                encStream.Close();
                memStream.Close();
                return destBuf;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Expects hex byte parts separated by '-' and at most six of them, one for each slot in
        /// macAddrBytes; fewer parts leave the remaining bytes zero.
        /// </summary>
        static TripleDESCryptoServiceProvider CreateCryptoServiceProvider(string macAddress)
        {
            string[] macAddrStrParts = macAddress.Split(new char[] { '-' });
            byte[] macAddrBytes = new byte[MACLEN], ivBytes = new byte[IVLEN_3DES], keyBytes = new byte[KEYLEN_3DES];
            for (int n = 0; n < macAddrStrParts.Length; ++n)
            {
                // Each part is parsed as base-16, so "1A" becomes 26.
                macAddrBytes[n] = Convert.ToByte(macAddrStrParts[n], 16);
            }
            for (int n = 0; n < IVLEN_3DES; ++n)
            {
                // IV byte n combines the IV table entry with MAC byte n mod 6, so bytes 6 and 7
                // reuse MAC bytes 0 and 1.
                ivBytes[n] = (byte)(__iv[n] ^ macAddrBytes[n % MACLEN]);
            }
            for (int n = 0; n < KEYLEN_3DES; ++n)
            {
                // The 24 key bytes cycle through the six MAC bytes four times, each combined with
                // the matching key table entry.
                keyBytes[n] = (byte)(__key[n] ^ macAddrBytes[n % MACLEN]);
            }
            // Padding is off, so every input to this provider must already be a whole number of
            // 8-byte blocks, which is why Encrypt pads and Decrypt rounds up.
            return new TripleDESCryptoServiceProvider()
            {
                BlockSize = BLOCKLEN_3DES * 8,
                Padding = PaddingMode.None,
                IV = ivBytes,
                Key = keyBytes
            };
        }
    }
    /// <summary>
    /// An enumerable list of IPsec rules kept in ascending precedence order by Add; the indexer,
    /// RemoveAt, IndexOf and enumeration all follow that order.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.GuidAttribute("2E7EC06B-286B-4f4c-8F44-85283B5B67AE")]
    internal sealed class SolmetorIPsecRuleCollection : System.Collections.IEnumerable
    {
        #region public constructors

        /// <summary>
        /// Initializes a new instance of the SolmetorIPsecRuleCollection class.
        /// </summary>
        public SolmetorIPsecRuleCollection()
        {
            // Starts empty; rules enter only through Add, so the sorted order holds unless entries
            // are changed in place later.
            mIPsecRuleList = new System.Collections.Generic.List<SolmetorIPsecRule>();
        }

        /// <summary>
        /// Initializes a new instance of the SolmetorIPsecRuleCollection class.
        /// </summary>
        public SolmetorIPsecRuleCollection(SolmetorIPsecRuleCollection obj)
        {
            // Each rule is cloned and appended in the source's enumeration order, so the copy has
            // the same order without re-sorting and shares no rule instances with the source.
            mIPsecRuleList = new System.Collections.Generic.List<SolmetorIPsecRule>();
            foreach (SolmetorIPsecRule rule in obj)
            {
                mIPsecRuleList.Add((SolmetorIPsecRule)rule.Clone());
            }
        }
        #endregion

        /// <summary>
        /// Gets a SolmetorIPsecRule by index.
        /// </summary>
        /// <value>The SolmetorIPsecRule at the specified index.</value>
        public SolmetorIPsecRule this[int index]
        {
            // Read-only indexer; an index outside 0 to Count - 1 throws
            // ArgumentOutOfRangeException from the list.
            get { return mIPsecRuleList[index]; }
        }
        /// <summary>
        /// Adds a new iPsec rule to this collection.
        /// </summary>
        /// <param name="rule">The rule to add.</param>
        public void Add(SolmetorIPsecRule rule)
        {
            // The first rule goes straight in; later rules are placed by scanning for the first
            // entry with a strictly higher precedence.
            if (mIPsecRuleList.Count == 0)
            {
                mIPsecRuleList.Add(rule);
            }
            else
            {
                int count = mIPsecRuleList.Count;
                bool b = false;

                for (int i = 0; i < count; i++)
                {
                    // Because the comparison is strict, ties go after existing rules of equal
                    // precedence: with precedences 1, 3, 3, a new 3 is appended at the end and a
                    // new 2 is inserted at index 1.
                    if (rule.Precedence < mIPsecRuleList[i].Precedence)
                    {
                        mIPsecRuleList.Insert(i, rule);
                        b = true;
                        break;
                    }
                }

                // No entry had a higher precedence, so the new rule belongs at the end.
                if (b == false)
                {
                    mIPsecRuleList.Add(rule);
                }
            }
        }

        /// <summary>
        /// Removes the rule from the collection.
        /// </summary>
        /// <param name="index">The index.</param>
        public void RemoveAt(int index)
        {
            // Removing an entry keeps the remaining entries in sorted order.
            mIPsecRuleList.RemoveAt(index);
        }

        /// <summary>
        /// Removes all rule from the collection.
        /// </summary>
        public void Clear()
        {
            mIPsecRuleList.Clear();
        }

        /// <summary>
        /// Gets the number of rule from the collection.
        /// </summary>
        public int Count
        {
            get { return mIPsecRuleList.Count; }
        }

        /// <summary>
        /// Gets the index of specified rule.
        /// </summary>
        /// <param name="rule">The rule.</param>
        /// <returns>Return the index of the rule if exist. Otherwise, -1 is return.</returns>
        public int IndexOf(SolmetorIPsecRule rule)
        {
            // List.IndexOf uses the overridden Equals, so this returns the first rule with
            // identical field values, which need not be the same instance.
            return mIPsecRuleList.IndexOf(rule);
        }

        internal bool IsEqual(SolmetorIPsecRuleCollection ipsecRules)
        {
            // Collections of different sizes, or a null argument, are never equal.
            if (ipsecRules == null || ipsecRules.Count != mIPsecRuleList.Count)
            {
                return false;
            }
            for (int i = 0; i < mIPsecRuleList.Count; ++i)
            {
                // Rules are compared position by position, so the same rules in a different order,
                // such as ties of equal precedence added in another sequence, do not count as
                // equal.
                if (!mIPsecRuleList[i].IsEqual(ipsecRules[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Write the IP Sec rules to binary format.
        /// </summary>
        /// <param name="bw">The IspWriter to write with.</param>
        internal void WriteBinary(IspWriter bw)
        {
            return;
        }

        /// <summary>
        /// Reads the IP Sec rules from binary format.
        /// </summary>
        /// <param name="br">The IspReader to read with.</param>
        internal void ReadBinary(IspReader br)
        {
            int n;
            // Existing rules are removed before parsing begins.
            mIPsecRuleList.Clear();
            try
            {
                // Reads a 16-bit length, then a 32-bit rule count, from the start of the stream.
                int length = br.ReadInt16();
                int maxPresharedKeyLength = SolmetorIPsecRule.MAX_KEY_LENGTH;
                int numRules = br.ReadInt32();
                float[] mPrecedence = new float[numRules];
                string[] mName = new string[numRules];
                UInt32[] mDestIP = new UInt32[numRules];
                UInt32[] mDestIPLast = new UInt32[numRules];
                UInt16[] mDestPort = new UInt16[numRules];
                UInt16[] mDestPortLast = new UInt16[numRules];
                UInt16[] mSrcPort = new UInt16[numRules];
                UInt16[] mSrcPortLast = new UInt16[numRules];
                int[] mAuthMethod = new int[numRules];
                int[] mEncryptMethod = new int[numRules];
                int[] mProtocol = new int[numRules];
                byte[][] mPreSharedKey = new byte[numRules][];
                byte[] mPreSharedKeyLen = new byte[numRules];
                byte[] mbProtected = new byte[numRules];
                byte[] mbEnabled = new byte[numRules];

                // Each record is 132 bytes: a float precedence, a 64-byte name, two 32-bit
                // addresses, four 16-bit ports, three 32-bit ints, 32 key bytes, three flag bytes
                // and one alignment byte. These must be read in exactly this order to stay in
                // step.
                for (n = 0; n < numRules; ++n)
                {
                    mPrecedence[n] = br.ReadSingle();
                    // The fixed-width ReadString always consumes 64 bytes and stops the name at
                    // the first zero byte.
                    mName[n] = br.ReadString(64);
                    mDestIP[n] = br.ReadUInt32();
                    mDestIPLast[n] = br.ReadUInt32();
                    mDestPort[n] = br.ReadUInt16();
                    mDestPortLast[n] = br.ReadUInt16();
                    mSrcPort[n] = br.ReadUInt16();
                    mSrcPortLast[n] = br.ReadUInt16();
                    mAuthMethod[n] = br.ReadInt32();
                    mEncryptMethod[n] = br.ReadInt32();
                    mProtocol[n] = br.ReadInt32();
                    // Always MAX_KEY_LENGTH bytes, whatever the following key length byte says.
                    mPreSharedKey[n] = br.ReadBytes(maxPresharedKeyLength);
                    mPreSharedKeyLen[n] = br.ReadByte();
                    mbProtected[n] = br.ReadByte();
                    mbEnabled[n] = br.ReadByte();
                    br.ReadByte();   // skip an extra byte per struct for alignment to 4 bytes
                }

                // Second pass that converts the raw 32-bit addresses into IPAddress values.
                for (n = 0; n < numRules; ++n)
                {
                    byte[] bytes;
                    byte[] bytes2;
                    byte[] bytesA, bytesB;
                    bytes = BitConverter.GetBytes(mDestIP[n]);
                    bytes2 = BitConverter.GetBytes(mDestIPLast[n]);
                    bytesA = new byte[bytes.Length];
                    bytesB = new byte[bytes2.Length];
                    for (int i = 0; i < bytes.Length; i++)
                    {
                        bytesA[i] = bytes[bytes.Length - i - 1];
                        bytesB[i] = bytes2[bytes2.Length - i - 1];
                    }
                    IPAddress destIP = new IPAddress(bytesA);
                    IPAddress destIP2 = new IPAddress(bytesB);
                    // An all-zero last address is treated as IPAddress.None, the same convention
                    // as the default constructor.
                    if (destIP2.Equals(IPAddress.Any))
                        destIP2 = System.Net.IPAddress.None;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        #region IEnumerable Members

        /// <summary>
        /// Enumerates in stored (precedence) order; changing the collection during enumeration
        /// makes the list's enumerator throw.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return mIPsecRuleList.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// The backing list; readonly so Clear is used rather than reassignment.
        /// </summary>
        private readonly System.Collections.Generic.List<SolmetorIPsecRule> mIPsecRuleList;
        private const string SerializationName = "ipsecRuleList";
        public const int MAX_IPSEC_RULE_LIST_LENGTH = 32;

        /// <summary>
        /// A deep copy made through the copy constructor, with every rule cloned.
        /// </summary>
        public object Clone()
        {
            return new SolmetorIPsecRuleCollection(this);
        }
    }

    /// <summary>
    /// Holds the connection parameters for one device and fetches its settings over an IspSocket,
    /// logging timeouts and receive errors against that device.
    /// </summary>
    class IspConnection
    {
        private DeviceModel mDevice;
        private string mClient;
        private string mUsername;
        private string mPassword;
        private Sdk.Internal.Logger mLogger;

        /// <summary>
        /// The client string is sent as the application description in the legacy connect request,
        /// and the username and password go to IspSocket.Connect.
        /// </summary>
        public IspConnection(string client, string username, string password, DeviceModel device, Sdk.Internal.Logger logger)
        {
            mClient = client;
            mUsername = username;
            mPassword = password;
            mDevice = device;
            mLogger = logger;
        }

        /// <summary>
        /// Get settings from the connected sensor.  Done this old way since SensorSettings uses MivaNix.Sdk.
        /// </summary>
        public async System.Threading.Tasks.Task<SolmetorSettings> GetSettingsFromIsp(IPAddress address, IProgress<DeviceModel> progress, bool force)
        {
            // The socket is disposed when the method returns, after Shutdown has run.
            using (var socket = new IspSocket())
            {
                // The receive timeout is 15000 ms, or 15 seconds, and fires the SocketTimeout
                // handler below.
                socket.SetReceiveTimeout(15000);
                // Completed exactly once: true by a connect acknowledgment, or false by thread
                // exit, timeout or a packet parse error. Whichever happens first decides the
                // result.
                var done = new System.Threading.Tasks.TaskCompletionSource<bool>();
                var settings = new SolmetorSettings();
                // The handlers are attached before Connect and StartAsyncIsp so that no early
                // event is missed.
                socket.ReceiveThreadExit += (sender, args) => done.TrySetResult(false);
                socket.SocketTimeout += (sender, args) =>
                    {
                        mLogger.Log(mDevice, "Timeout ISP");
                        done.TrySetResult(false);
                    };
                // A received buffer can hold several messages back to back; each starts with a
                // 32-bit length that covers the whole message, followed by a 16-bit message type.
                socket.IspPacket += (reader, len) =>
                    {
                        try
                        {
                            var offset = 0;
                            // offset moves by each packetLen, so every message length must be
                            // positive and count its own header for the loop to land on the next
                            // message.
                            while (offset < len)
                            {
                                // Seeking to offset before each read makes the next message
                                // independent of how much the previous handler consumed.
                                reader.BaseStream.Position = offset;
                                var packetLen = reader.ReadInt32();
                                offset += packetLen;
                                var cmd = (IspMsgType)reader.ReadInt16();
                                switch (cmd)
                                {
                                    // SetResult, unlike TrySetResult, throws if the task is
                                    // already completed; that exception reaches the catch below,
                                    // where TrySetResult(false) then has no effect.
                                    case IspMsgType.ConnectAck:
                                        done.SetResult(true);
                                        break;
                                    // Settings messages are decoded into the shared settings
                                    // object that is returned once the task completes with true.
                                    case IspMsgType.Settings:
                                        settings.ReadBinary(reader);
                                        break;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            mLogger.Log(mDevice, "Exception in IspPacket Recieve " + ex.ToString());
                            done.TrySetResult(false);
                        }                        
                    };

                // Logs the connect attempt with minutes, seconds and milliseconds for timing.
                mLogger.Log(mDevice, "ISP Connecting " + DateTime.Now.ToString("mm:ss.fff"));
                // The returned flag selects which connect request format is built below.
                var use2 = socket.Connect(address, mUsername, mPassword, force, mDevice.Language, true, false);
                // The writer uses the device's language, as IspReader does, for encoding strings.
                var request = new IspWriter(mDevice.Language);
                const int Fw30CidFlags = 20592;
                const IspConnectItem ConnectItems = IspConnectItem.FW3XCompatible;
                const IspResultItem ResultItems = IspResultItem.FW3XCompatible;
                const IspConnect2Options ConnectOptions = IspConnect2Options.IgnoreSettingsVersion | IspConnect2Options.ForceOnlineEnable;

                if (use2)
                {
                    // The Connect2 payload is 20 bytes: the language byte, three zero bytes, then
                    // four 32-bit values for the flags, connect items, result items and options.
                    request.Compose(IspMsgType.Connect2, 201, 20);
                    request.Write((byte)mDevice.Language);
                    request.Write((byte)0);
                    request.Write((byte)0);
                    request.Write((byte)0);
                    request.Write(Fw30CidFlags);
                    request.Write((int)ConnectItems);
                    request.Write((int)ResultItems);
                    request.Write((int)ConnectOptions);
                }
                else
                {
                    // The legacy Connect request sends fixed-width text fields, with empty
                    // username and password fields and an access-level byte of 255.
                    request.Compose(IspMsgType.Connect, 201, 170);
                    request.Write("In-Sight SDK", 64);//mApplicationName
                    request.Write(string.Empty, 16);//mUsername
                    request.Write(string.Empty, 16);//mPassword
                    request.Write((byte)255);//mAccessLevel = AccessLevel.None
                    request.Write((byte)(int)mDevice.Language);//mLanguage
                    request.Write(mClient, 64);//mAppDescription
                    request.Write(Fw30CidFlags);//mConnectFlags
                }
                // The request is sent before the receive loop and heartbeat start.
                socket.SendBuffer(request);
                socket.StartAsyncIsp();
                socket.StartHeartBeat();

                // Waits without blocking a thread until one of the handlers completes the task.
                await done.Task;
                socket.Shutdown();
                // Returns the settings only when the connection was acknowledged; timeout, thread
                // exit or a parse error yields null.
                return done.Task.Result ? settings : null;
            }
        }
    }

    /// <summary>
    /// Read a stream to the sensor.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class IspReader : System.IO.BinaryReader
    {
        readonly CognexLanguage mLanguage;
        readonly System.Text.Encoding mEncoding;
        readonly TelvarenMemoryStream mTelvarenMemoryStream;

        /// <summary>
        /// The same language-based encoding is passed to BinaryReader and kept in mEncoding for the
        /// fixed-width and label reads. When the stream is a TelvarenMemoryStream, it is kept for
        /// ReadLabel.
        /// </summary>
        public IspReader(System.IO.Stream ms, CognexLanguage lang)
            : base(ms, InSightEncoding.GetEncoding(lang))
        {
            mTelvarenMemoryStream = ms as TelvarenMemoryStream;
            mLanguage = lang;
            mEncoding = InSightEncoding.GetEncoding(mLanguage);
        }

        /// <summary>
        /// Gets the language used for writing.
        /// </summary>
        public CognexLanguage Language { get { return mLanguage; } }

        public string ReadLabel()
        {
            // A TelvarenMemoryStream reads the label itself with the reader's encoding.
            if (mTelvarenMemoryStream != null)
            {
                return mTelvarenMemoryStream.ReadString(mEncoding);
            }
            else
            {
                System.Collections.Generic.List<byte> lst = new System.Collections.Generic.List<byte>();
                byte ch;
                // Reads until a zero byte, which is consumed but not included; reaching the end of
                // the stream first makes ReadByte throw EndOfStreamException.
                while ((ch = ReadByte()) != 0)
                {
                    lst.Add(ch);
                }
                return mEncoding.GetString(lst.ToArray(), 0, lst.Count);
            }
        }

        public void ReadPadding()
        {
            // Moves to the next multiple of 4: position 13 has pad 1 and advances by 3 to 16,
            // while position 16 stays put.
            int pad = (int)BaseStream.Position & 0x3;
            if (pad != 0)
                BaseStream.Position += 4 - pad;
        }

        public bool FillIntBuff(int[] intBuffer, bool readBytes)
        {
            if (intBuffer == null)
                return false;

            // Fills every element, reading one byte each when readBytes is true and a 32-bit int
            // each otherwise; a null array reads nothing and returns false.
            if (readBytes)
                for (int i = 0; i < intBuffer.Length; i++)
                    intBuffer[i] = ReadByte();
            else
                for (int i = 0; i < intBuffer.Length; i++)
                    intBuffer[i] = ReadInt32();

            return true;
        }

        public bool FillBoolBuff(bool[] array)
        {
            if (array == null)
                return false;

            // Each element takes a 32-bit int, and only the value 1 becomes true, so 2 or -1 read
            // as false.
            for (int i = 0; i < array.Length; i++)
                array[i] = ReadInt32() == 1 ? true : false;

            return true;
        }

        public bool FillStringBuff(string[] array, int len)
        {
            if (array == null)
                return false;

            // Each string consumes exactly len bytes through the fixed-width ReadString.
            for (int i = 0; i < array.Length; i++)
                array[i] = ReadString(len);

            return true;
        }

        /// <summary>
        ///  This version of ReadString that takes length is necessary when reading fixed length strings
        /// </summary>
        public string ReadString(int len)
        {
            // Always consumes len bytes, or fewer at the end of the stream, even when the text is
            // shorter, which keeps fixed-size records aligned.
            byte[] bytes = ReadBytes(len);
            // Find first zero
            int n = 0;
            // The text stops at the first zero byte: with len 8 and bytes 'a', 'b', 0 and five
            // more, the result is "ab" and the position still moves by 8.
            while (n < bytes.Length && bytes[n] != 0) { ++n; }
            return mEncoding.GetString(bytes, 0, n);
        }
    }
}
