/*
 * Holds a license key and a physical address and converts them to and from one encrypted text.
 * Encoding serializes the object to XML, turns that XML into ASCII bytes and Base64, then
 * DES-encrypts the Base64 text and Base64-encodes the cipher bytes. Loading runs the same steps in
 * reverse and copies the decoded values into the current instance.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Security.Cryptography;

namespace Cognex.VisionView.Platform
{
    /// <summary>
    /// This LicenseInformation is a receiving object that will be deserialized from XML.
    /// </summary>
    public class LicenseInformation
    {
        [XmlElement]
        public string LicenseKey { get; set; }
        [XmlElement]
        public string PhisicalAddress { get; set; }

        public LicenseInformation() { }

        public LicenseInformation(string licenseKey, string phisicalAddress)
        {
            LicenseKey = licenseKey;
            PhisicalAddress = phisicalAddress;
        }

        /// <summary>
        /// Any failure along the chain returns false and leaves both properties untouched. This
        /// covers bad Base64, bad padding after decryption, or XML that will not deserialize. Null
        /// or empty text decrypts to an empty string, which LoadXml rejects, so it also returns
        /// false.
        /// </summary>
        internal bool LoadFromEncryptedString(string text)
        {
            try
            {
                LicenseInformation copy = FromBase64String(DecryptText(text));
                LicenseKey = copy.LicenseKey;
                PhisicalAddress = copy.PhisicalAddress;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal string GetEncryptedString()
        {
            return EncryptText(ToBase64String);
        }

        private static LicenseInformation FromXml(string license)
        {
            XmlDocument xDoc = new XmlDocument();
            // With no resolver, LoadXml does not fetch any external resource that the text refers
            // to.
            xDoc.XmlResolver = null;
            xDoc.LoadXml(license);
            XmlSerializer slzr = new XmlSerializer(typeof(LicenseInformation));

            // The text is parsed by XmlDocument first, so malformed XML fails in LoadXml before
            // the serializer sees its OuterXml.
            using (TextReader tr = new StringReader(xDoc.OuterXml))
            {
                return (LicenseInformation)slzr.Deserialize(tr);
            }            
        }

        private static LicenseInformation FromBase64String(string license)
        {
            byte[] utf8Array = Convert.FromBase64String(license);
            // ASCII here matches the ASCII encoding in ToBase64String; any non-ASCII character in
            // either field was already written out as '?'.
            string xmlString = System.Text.Encoding.ASCII.GetString(utf8Array, 0, utf8Array.Length);
            return FromXml(xmlString);
        }

        private string ToXml
        {
            get
            {
                XmlSerializer xs = new XmlSerializer(typeof(LicenseInformation));
                using (StringWriter textWriter = new StringWriter())
                {
                    // StringWriter is UTF-16, so the XML declaration names utf-16; LoadXml reads
                    // from a string and ignores that declaration.
                    xs.Serialize(textWriter, this);
                    return textWriter.ToString();
                }
            }
        }

        private string ToBase64String
        {
            get
            {
                byte[] toEncodeAsBytes = System.Text.ASCIIEncoding.ASCII.GetBytes(ToXml);
                return Convert.ToBase64String(toEncodeAsBytes);
            }
        }

        /// <summary>
        /// The same 8-byte array is both DES key and IV in EncryptText and DecryptText, so stored
        /// strings only load while the two stay identical.
        /// </summary>
        static readonly byte[] Bytes = System.Text.ASCIIEncoding.ASCII.GetBytes("CHANGEME"); // Known cypher 8 bytes long

        public static string EncryptText(string originalString)
        {
            // Null or empty input gives an empty string rather than an encrypted empty value.
            if (String.IsNullOrEmpty(originalString))
            {
                return String.Empty;
            }

            DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
            MemoryStream memStream = new MemoryStream();
            CryptoStream encStream = new CryptoStream(memStream, cryptoProvider.CreateEncryptor(Bytes, Bytes), CryptoStreamMode.Write);
            StreamWriter swEncrypted = new StreamWriter(encStream);

            swEncrypted.Write(originalString);
            swEncrypted.Flush();

            // FlushFinalBlock writes the padded last block; without it the output is cut short and
            // decryption fails.
            encStream.FlushFinalBlock();
            swEncrypted.Flush();

            // GetBuffer returns the whole internal buffer, which can be longer than the data, so
            // the stream length limits the Base64 to the bytes actually written.
            return Convert.ToBase64String(memStream.GetBuffer(), 0, (int)memStream.Length);
        }

        private string DecryptText(string cryptedString)
        {
            if (String.IsNullOrEmpty(cryptedString))
                return String.Empty;

            DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
            MemoryStream memStr = new MemoryStream(Convert.FromBase64String(cryptedString));
            CryptoStream decrStream = new CryptoStream(memStr, cryptoProvider.CreateDecryptor(Bytes, Bytes), CryptoStreamMode.Read);
            StreamReader srDecrypted = new StreamReader(decrStream);

            return srDecrypted.ReadToEnd();
        }
    }
}
