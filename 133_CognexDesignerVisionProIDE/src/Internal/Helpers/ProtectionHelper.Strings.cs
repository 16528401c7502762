using System;
using System.Security.Cryptography;
using System.Text;

namespace Cognex.Designer.UI.Utils
{
    /// <summary>
    /// Encrypts short secrets (the test mode password) for the project settings with AES (no part held these members;
    /// part 133's settings, test mode and upgraders call them). The callers pass key material of any length and a
    /// 16-byte IV; the AES key is the SHA-256 hash of the key material. The same text, key and IV always give the same
    /// Base64 string, so callers may compare encrypted values.
    /// </summary>
    public static partial class ProtectionHelper
    {
        public static string EncryptString(string text, byte[] key, byte[] iv)
        {
            using (Aes aes = CreateAes(key, iv))
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes(text ?? string.Empty);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        /// <summary>The text that <see cref="EncryptString"/> encrypted with the same key and IV.</summary>
        public static string DecryptString(string encrypted, byte[] key, byte[] iv)
        {
            using (Aes aes = CreateAes(key, iv))
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                byte[] cipher = Convert.FromBase64String(encrypted ?? string.Empty);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        private static Aes CreateAes(byte[] key, byte[] iv)
        {
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(key ?? new byte[0]);
            }
            aes.IV = iv;
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            return aes;
        }
    }
}
