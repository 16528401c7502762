using System;
using System.Security.Cryptography;

namespace Cognex.Designer.Implementation.ObjectModel
{
    /// <summary>
    /// Keeps the password protection of a component: the password is kept only as a salted hash
    /// (EncryptedPassword, "salt:hash" in base64), which is what the component saves.
    /// </summary>
    public class ProtectionController
    {
        private const int SaltSize = 16;
        private const int HashSize = 32;
        private const int Iterations = 10000;

        /// <summary>
        /// The saved form of the password; null or empty when the component is not protected.
        /// </summary>
        public string EncryptedPassword { get; set; }

        public bool IsProtected => !string.IsNullOrEmpty(EncryptedPassword);

        /// <summary>
        /// Protects with the given password, replacing an earlier one.
        /// </summary>
        public void Protect(string password)
        {
            if (string.IsNullOrEmpty(password))
                throw new ArgumentException("A password is required.", nameof(password));
            var salt = new byte[SaltSize];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(salt);
            EncryptedPassword = Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(Hash(password, salt));
        }

        /// <summary>
        /// Removes the protection; the password must be the one it was protected with.
        /// </summary>
        public void Unprotect(string password)
        {
            if (!IsPasswordValid(password))
                throw new UnauthorizedAccessException("The password is not valid.");
            EncryptedPassword = null;
        }

        /// <summary>
        /// True when the password matches, or when there is no protection.
        /// </summary>
        public bool IsPasswordValid(string password)
        {
            return IsPasswordValid(password, EncryptedPassword);
        }

        /// <summary>
        /// True when the password matches the saved form, or when the saved form is empty.
        /// </summary>
        public static bool IsPasswordValid(string password, string encryptedPassword)
        {
            if (string.IsNullOrEmpty(encryptedPassword))
                return true;
            if (password == null)
                return false;
            var parts = encryptedPassword.Split(':');
            if (parts.Length != 2)
                return false;
            byte[] salt, expected;
            try
            {
                salt = Convert.FromBase64String(parts[0]);
                expected = Convert.FromBase64String(parts[1]);
            }
            catch (FormatException)
            {
                return false;
            }
            var actual = Hash(password, salt);
            if (actual.Length != expected.Length)
                return false;
            int diff = 0;
            for (int i = 0; i < actual.Length; i++)
                diff |= actual[i] ^ expected[i];
            return diff == 0;
        }

        private static byte[] Hash(string password, byte[] salt)
        {
            using (var kdf = new Rfc2898DeriveBytes(password, salt, Iterations))
                return kdf.GetBytes(HashSize);
        }
    }
}
