using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Cognex.Telvaren.Net.Implementation.Security
{
    /// <summary>
    /// Encrypts the passwords that the framework stores in its settings (FTP, user credentials, job
    /// validation) and puts into CogNamer credentials records. The cipher that the devices' firmware
    /// expects is not part of these sources: this one is AES with a random IV, so what it writes it
    /// also reads back, and a device that expects its own cipher refuses the credentials.
    /// The encrypted form is Base64 text (ASCII bytes), so callers may keep it as a UTF-8 string or
    /// as XML text and hand that back to av_decrypt.
    /// </summary>
    public static class Encrypt
    {
        static readonly byte[] Key = new Rfc2898DeriveBytes("Cognex.Telvaren.Net.Implementation.Security.Encrypt",
            Encoding.UTF8.GetBytes("av_encrypt"), 1000).GetBytes(32);

        /// <summary>Encrypts the UTF-8 bytes of text; gives the Base64 text of IV and cipher text as ASCII bytes.</summary>
        public static byte[] av_encrypt(string text)
        {
            if (text == null) throw new ArgumentNullException("text");
            using (var aes = Aes.Create())
            {
                aes.Key = Key;
                aes.GenerateIV();
                using (var ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (var cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] plain = Encoding.UTF8.GetBytes(text);
                        cs.Write(plain, 0, plain.Length);
                    }
                    return Encoding.ASCII.GetBytes(Convert.ToBase64String(ms.ToArray()));
                }
            }
        }

        /// <summary>Encrypts UTF-8 text given as bytes (the display-station settings pass them so).</summary>
        public static byte[] av_encrypt(byte[] utf8Text) { return av_encrypt(Encoding.UTF8.GetString(utf8Text)); }

        /// <summary>Decrypts what av_encrypt gave; returns the plain text's UTF-8 bytes.</summary>
        public static byte[] av_decrypt(byte[] encrypted)
        {
            if (encrypted == null) throw new ArgumentNullException("encrypted");
            byte[] data = Convert.FromBase64String(Encoding.ASCII.GetString(encrypted));
            if (data.Length == 0) return data; // the empty password (the credentials' default) is kept as empty text
            using (var aes = Aes.Create())
            {
                int ivLength = aes.BlockSize / 8;
                if (data.Length < ivLength) throw new CryptographicException("The encrypted data is shorter than its IV.");
                byte[] iv = new byte[ivLength];
                Array.Copy(data, iv, ivLength);
                using (var decryptor = aes.CreateDecryptor(Key, iv))
                    return decryptor.TransformFinalBlock(data, ivLength, data.Length - ivLength);
            }
        }

        /// <summary>Decrypts the text form of what av_encrypt gave; returns the plain text.</summary>
        public static string av_decrypt(string encrypted)
        {
            if (encrypted == null) throw new ArgumentNullException("encrypted");
            byte[] plain = av_decrypt(Encoding.UTF8.GetBytes(encrypted));
            return Encoding.UTF8.GetString(plain, 0, plain.Length);
        }
    }
}
