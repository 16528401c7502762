/*
 * Checks an RSA signature over an XML element. The signed-info element is written out as text,
 * that text is hashed with SHA-1 over its UTF-16 bytes, and the hash is verified against a Base64
 * signature taken from the signature element's first CDATA node, using the embedded public key.
 * Null elements or a missing CDATA node return false rather than throwing.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Plugin.Properties;

namespace Cognex.Designer.Plugin
{
    using System;

    internal static class SignatureValidator
    {
        internal const string PublicKeyInfo = @"<RSAKeyValue><Modulus>rUAOqErKbPyrR8B0sbZ/Ww9pNRbTpenlCW4S9WkLHT0fDhcNKxMGnI+PpiXf5W6yLMxEmff05i6SgXky9bPX2Gudh79eK+wcUren64WIMQACJ+7sFJlBOCNatAQ8rpELnhjubX6qC/WJ+jRwseamkhwIKLMPYeHq0RMGjzzvOsU=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        internal static bool CheckSignature(XElement signedInfoElement, XElement signatureElement)
        {
            if (signedInfoElement == null || signatureElement == null)
                return false;

            // The signature must be the element's first child and a CDATA section; if that child
            // is plain text or an element, the method returns false.
            var signatureValueElement = signatureElement.FirstNode as XCData;
            if (signatureValueElement == null)
                return false;

            var stringWriter = new StringWriter(System.Globalization.CultureInfo.InvariantCulture);
            try
            {
                // The hash covers exactly the text that Save writes, so the signer must have
                // serialized the element the same way.
                signedInfoElement.Save(stringWriter);
                using RSACryptoServiceProvider rsaCryptoServiceProvider = new RSACryptoServiceProvider();
                rsaCryptoServiceProvider.FromXmlString(PublicKeyInfo);
                var stringBuilder = stringWriter.GetStringBuilder();
                using var sha1 = new SHA1Managed();
                // Encoding.Unicode gives UTF-16 little-endian bytes; hashing the same text in
                // another encoding produces a different hash and fails verification.
                var numArray1 = sha1.ComputeHash(Encoding.Unicode.GetBytes(stringBuilder.ToString()));
                var inArray = Convert.FromBase64CharArray(signatureValueElement.Value.ToCharArray(), 0, signatureValueElement.Value.Length);
                var numArray2 = inArray;
                // VerifyHash needs the hash algorithm's OID so it can match the digest info inside
                // the signature.
                var oid = CryptoConfig.MapNameToOID("SHA1");
                return rsaCryptoServiceProvider.VerifyHash(numArray1, oid, numArray2);
            }
            finally
            {
                if (stringWriter != null)
                    stringWriter.Dispose();
            }
        }
    }
}
