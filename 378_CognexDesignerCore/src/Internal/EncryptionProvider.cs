/*
 * Signs and encrypts text, decrypts it, and checks a decrypted payload's signature, with the
 * service doing the cryptography. A payload is the UTF-8 bytes followed by a signature of HashSize
 * / 8 bytes; for a 256-bit hash that is 32 trailing bytes. The methods agree only if the signature
 * the service returns is exactly that long.
 */
namespace Cognex.Designer.Core.Internal
{
    using System;
    using System.Linq;
    using System.Text;

    public class EncryptionProvider
    {
        private readonly IEncryptionService service;

        private int EncryptionResultSize => service.HashSize / 8;

        public EncryptionProvider(IEncryptionService encryptionService)
        {
            service = encryptionService;
        }

        public string SignAndEncrypt(string password, string text)
        {
            // Signs with a null key, and the signature is appended after the text before the whole
            // buffer is encrypted.
            var plainText = new UTF8Encoding().GetBytes(text);
            var signature = service.GetSignature(plainText, null);

            var data = plainText.Concat(signature).ToArray();

            return Convert.ToBase64String(service.Encrypt(password, data));
        }

        public string DecryptSigned(string password, string encryptedText)
        {
            var cypherText = Convert.FromBase64String(encryptedText);
            var clearText = service.Decrypt(password, cypherText);
            
            // Drops the trailing signature bytes without comparing them; IsDecryptedDataValid is
            // the method that compares them.
            var plainText = clearText.Take(clearText.Length - this.EncryptionResultSize).ToArray();

            return new UTF8Encoding().GetString(plainText);
        }

        public bool IsDecryptedDataValid(string password, string encryptedText)
        {
            try
            {
                byte[] data = service.Decrypt(password, Convert.FromBase64String(encryptedText));

                var plainText = data.Take(data.Length - this.EncryptionResultSize).ToArray();
                var signature = data.Skip(data.Length - this.EncryptionResultSize).ToArray();

                var newSignature = service.GetSignature(plainText, null);
                // Accepts either a signature made with no key or one keyed with the password's
                // UTF-8 bytes.
                var newSignatureForApp = service.GetSignature(plainText, new UTF8Encoding().GetBytes(password));

                return signature.SequenceEqual(newSignature)
                    || signature.SequenceEqual(newSignatureForApp);
            }
            catch
            {
                // Any failure, including bad Base64, a failed decryption or data shorter than the
                // signature, gives false.
                return false;
            }
        }

        public string GetSecurityKey(string password)
        {
            return this.service.GetSecurityKey(password);
        }
    }
}
