/*
 * Converts SecureString values to Base64 text protected by the Windows data protection API for the
 * current user, and back. EncryptString copies the characters out through a BSTR, protects their
 * UTF-16 bytes with a fixed entropy and Base64-encodes the result; DecryptString undoes each step
 * and rebuilds a read-only SecureString. Null input gives null in every method.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace Cognex.Launcher.Sdk.Internal
{
    public static class SecureStrings
    {
        /// <summary>
        /// Protect and Unprotect must receive the same bytes; changing them leaves strings stored
        /// earlier unreadable.
        /// </summary>
        private static readonly byte[] entropy = Encoding.Unicode.GetBytes(
            "This has little real security but might help a bit.");

        public static string EncryptString(this SecureString input)
        {
            if (input == null)
            {
                return null;
            }

            return Convert.ToBase64String(ProtectedData.Protect(
                Encoding.Unicode.GetBytes(input.ToInsecureString()),
                entropy,
                DataProtectionScope.CurrentUser));
        }

        public static SecureString DecryptString(this string encryptedData)
        {
            if (encryptedData == null)
            {
                return null;
            }

            try
            {
                var decryptedData = ProtectedData.Unprotect(
                    Convert.FromBase64String(encryptedData),
                    entropy,
                    DataProtectionScope.CurrentUser);
                return Encoding.Unicode.GetString(decryptedData).ToSecureString();
            }
            catch
            {
                // Bad Base64, or data protected by another user or with other entropy, ends here
                // as an empty SecureString instead of an exception.
                return new SecureString();
            }
        }

        public static SecureString ToSecureString(this IEnumerable<char> input)
        {
            if (input == null)
            {
                return null;
            }

            var secure = new SecureString();
            foreach (var c in input)
            {
                secure.AppendChar(c);
            }
            // Locks the result so callers cannot change it.
            secure.MakeReadOnly();
            return secure;
        }

        public static string ToInsecureString(this SecureString input)
        {
            if (input == null)
            {
                return null;
            }

            string returnValue;
            IntPtr ptr = Marshal.SecureStringToBSTR(input);
            try
            {
                returnValue = Marshal.PtrToStringBSTR(ptr);
            }
            finally
            {
                // Clears the unmanaged copy before freeing it, even when the conversion throws.
                Marshal.ZeroFreeBSTR(ptr);
            }
            return returnValue;
        }
    }
}
