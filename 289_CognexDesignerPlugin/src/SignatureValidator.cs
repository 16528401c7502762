/*
 * Verifies an RSA signature over an XML element with an embedded public key. CheckSignature
 * serializes the signed element to text, hashes its UTF-16 bytes with SHA-1, decodes the Base64
 * signature from the signature element's first CDATA node, and checks it against that hash.
 */
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace Cognex.Designer.Plugin
{
  internal abstract class SignatureValidator
  {
    internal const string PublicKeyInfo =
      "<RSAKeyValue><Modulus>rUAOqErKbPyrR8B0sbZ/Ww9pNRbTpenlCW4S9WkLHT0fDhcNKxMGnI+PpiXf5W6yLMxEmff05i6SgXky9bPX2Gudh79eK+wcUren64WIMQACJ+7sFJlBOCNatAQ8rpELnhjubX6qC/WJ+jRwseamkhwIKLMPYeHq0RMGjzzvOsU=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";


    internal static bool CheckSignature(XElement signedInfoElement, XElement signatureElement)
    {
      if (signedInfoElement == null || signatureElement == null)
        return false;

      // The signature must be the first child node and a CDATA section; anything else fails
      // verification instead of throwing.
      XCData signatureCDataNode = signatureElement.FirstNode as XCData;

      if(signatureCDataNode == null)
        return false;

      StringWriter s = new StringWriter(CultureInfo.InvariantCulture);

      try
      {
        signedInfoElement.Save(s);
        StringBuilder sb = s.GetStringBuilder();

        using (var cryptoProvider = new RSACryptoServiceProvider())
        using (var sha1 = new SHA1Managed())
        {
          // Import the public key information.
          cryptoProvider.FromXmlString(PublicKeyInfo);

          // The hash covers the exact serialized text, so any change in element content or
          // formatting breaks verification.
          byte[] rgbHash = sha1.ComputeHash(Encoding.Unicode.GetBytes(sb.ToString()));
          byte[] rgbSignature = System.Convert.FromBase64CharArray(signatureCDataNode.Value.ToCharArray(), 0, signatureCDataNode.Value.Length);
          return cryptoProvider.VerifyHash(rgbHash, CryptoConfig.MapNameToOID("SHA1"), rgbSignature);
        }
      }
      finally
      {
        if (s != null)
          s.Dispose();
      }
    }
  }
}
