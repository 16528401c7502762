/*
 * Stores a license key and a physical address and converts them to and from an encrypted text
 * form. Going forward, the data is serialized to XML, turned into ASCII bytes and Base64, then
 * DES-encrypted using Bytes as both key and IV, and Base64-encoded again. LoadFromEncryptedString
 * reverses the chain, copies the decoded fields into this instance, and returns false instead of
 * throwing on any failure. RsaEncryption is separate: it does textbook modular exponentiation on
 * BigInteger values, and the fixed Sender and Receiver parameter sets supply the exponents and
 * moduli.
 */
using System;
using System.Windows.Forms;
using System.Windows.Resources;
using System.Xml;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.IO;

namespace Cognex.VisionView.Platform
{
    public class LicenseInformation
    {
        [XmlElement]
        public string LicenseKey { get; set; }
        [XmlElement]
        public string PhisicalAddress { get; set; }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor in order to deserialize.
        /// </summary>
        public LicenseInformation()
        {
        }
        public LicenseInformation(string licenseKey, string phisicalAddress)
        {

            LicenseKey = licenseKey;
            PhisicalAddress = phisicalAddress;
        }

        internal bool LoadFromEncryptedString(string text)
        {
            try
            {
                // Empty input decrypts to an empty string, which then fails XML parsing, so the
                // method returns false.
                LicenseInformation li = LicenseInformation.FromBase64String(DecryptText(text));
                // The fields are assigned only after the whole decode succeeds, so a failure
                // leaves this instance unchanged.
                this.LicenseKey = li.LicenseKey;
                this.PhisicalAddress = li.PhisicalAddress;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        internal string GetEncryptedString()
        {
            return EncryptText(this.ToBase64String);
        }

        /// <summary>
        /// The same bytes serve as both the DES key and the IV in EncryptText and DecryptText.
        /// </summary>
        private static readonly byte[] Bytes = Encoding.ASCII.GetBytes("KEY_HERE");

        private static LicenseInformation FromXml(string license)
        {
			XmlDocument doc = new XmlDocument();
            // Parsing into an XmlDocument first makes malformed XML throw before deserialization
            // starts.
            doc.LoadXml(license);

			XmlSerializer ser = new XmlSerializer(typeof(LicenseInformation));
            using (TextReader reader = new StringReader(doc.OuterXml))
            {
                return (LicenseInformation)ser.Deserialize(reader);
            }
        }
        private static LicenseInformation FromBase64String(string license)
        {
            byte[] decodedBytes = Convert.FromBase64String(license);
            // ASCII on both sides means only ASCII text survives; Encoding.ASCII.GetBytes turns
            // other characters into '?'.
            return LicenseInformation.FromXml(Encoding.ASCII.GetString(decodedBytes, 0, decodedBytes.Length));
        }

        private string ToXml
        {
            get
            {
				XmlSerializer ser = new XmlSerializer(typeof(LicenseInformation));
                using (StringWriter writer = new StringWriter())
                {
                    ser.Serialize(writer, this);
                    return writer.ToString();
                }
            }
        }
        private string ToBase64String
        {
            get
            {
                byte[] buffer = Encoding.ASCII.GetBytes(this.ToXml);
                return Convert.ToBase64String(buffer);
            }
        }

        public static string EncryptText(string originalString)
        {
            // Null or empty input comes back as the empty string and is not encrypted.
            if (string.IsNullOrEmpty(originalString))
            {
                return string.Empty;
            }
            DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoProvider.CreateEncryptor(Bytes, Bytes), CryptoStreamMode.Write);
            StreamWriter writer = new StreamWriter(cryptoStream);
            writer.Write(originalString);
            writer.Flush();
            // FlushFinalBlock writes the last padded block; without it, the trailing bytes of the
            // ciphertext would be missing.
            cryptoStream.FlushFinalBlock();
            writer.Flush();
            // GetBuffer can be longer than the data actually written, so only Length bytes are
            // encoded.
            return Convert.ToBase64String(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);
        }

		private string DecryptText(string cryptedString)
        {
            if (String.IsNullOrEmpty(cryptedString))
            {
                return string.Empty;
            }
            DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
		    // Bad Base64 throws FormatException here, and LoadFromEncryptedString catches it.
		    MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(cryptedString));
		    CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoProvider.CreateDecryptor(Bytes, Bytes), CryptoStreamMode.Read);
		    StreamReader reader = new StreamReader(cryptoStream);
            return reader.ReadToEnd();
        }
    }

    public class RsaEncryption
    {
        private readonly BigInteger _d;

        private readonly BigInteger _e;

        private readonly BigInteger _n;

        /// <summary>
        /// Groups a public exponent E, a private exponent D and a modulus N, for passing to the
        /// static Encrypt and Decrypt.
        /// </summary>
        public class RsaParameters
        {
            private readonly BigInteger _d;

            private readonly BigInteger _e;

            private readonly BigInteger _n;

            public RsaParameters(BigInteger e, BigInteger n, BigInteger d)
            {
                _n = n;
                _d = d;
                _e = e;
            }



            /// <summary>
            /// module
            /// </summary>
            public BigInteger N
            {
                get { return _n; }
            }

            /// <summary>
            /// private Key
            /// </summary>
            public BigInteger D
            {
                get { return _d; }
            }

            /// <summary>
            /// public Key
            /// </summary>
            public BigInteger E
            {
                get { return _e; }
            }

        }

        public static RsaParameters Sender = new RsaParameters(new BigInteger("13749019", 10), new BigInteger("199548902329351", 10), new BigInteger("0", 10));
        public static RsaParameters Receiver = new RsaParameters(new BigInteger("14656039", 10), new BigInteger("234475147639987", 10), new BigInteger("0", 10));

        public RsaEncryption(BigInteger e, BigInteger n, BigInteger d)
        {
            _n = n;
            _d = d;
            _e = e;
        }

        /// <summary>
        /// module
        /// </summary>
        public BigInteger N
        {
            get { return _n; }
        }

        /// <summary>
        /// private Key
        /// </summary>
        public BigInteger D
        {
            get { return _d; }
        }

        /// <summary>
        /// public Key
        /// </summary>
        public BigInteger E
        {
            get { return _e; }
        }

        /// <summary>
        /// use Public Key encryption
        /// </summary>
        /// <param name="mToPow">source code</param>
        /// <param name="publicParameters">public parameter</param>
        /// <returns>encoded code</returns>
        public static BigInteger Encrypt(BigInteger mToPow, RsaParameters publicParameters)
        {
            BigInteger e = new BigInteger(publicParameters.E);
            BigInteger n = new BigInteger(publicParameters.N);
            // Computes mToPow^E mod N; for example, m = 2, E = 3 and N = 33 give 8. The message
            // must be smaller than N for Decrypt to recover it.
            BigInteger c = mToPow.modPow(e, n);
            return c;
        }

        /// <summary>
        /// use Private Key to decrypt
        /// </summary>
        /// <param name="code">encoded code</param>
        /// <param name="privateParameters">private key</param>
        /// <returns>source code</returns>
        public static BigInteger Decrypt(BigInteger code, RsaParameters privateParameters)
        {
            BigInteger c = new BigInteger(code);
            BigInteger d = new BigInteger(privateParameters.D);
            BigInteger n = new BigInteger(privateParameters.N);
            // Computes code^D mod N; continuing the example with D = 7, 8^7 mod 33 = 2097152 mod
            // 33 = 2, which recovers the message.
            BigInteger m = c.modPow(d, n);
            return m;
        }

    }
}
