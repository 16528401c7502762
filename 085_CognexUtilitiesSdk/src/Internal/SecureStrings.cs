using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.Utilities.Sdk.Internal
{
    /// <summary>
    /// Conversions between plain strings and SecureString.
    /// </summary>
    public static class SecureStrings
    {
        /// <summary>A read-only SecureString holding the characters; null stays null.</summary>
        public static SecureString ToSecureString(this IEnumerable<char> input)
        {
            if (input == null)
                return null;
            var secure = new SecureString();
            foreach (var c in input)
                secure.AppendChar(c);
            secure.MakeReadOnly();
            return secure;
        }

        /// <summary>The plain text of a SecureString (the unmanaged copy is zeroed); null stays null.</summary>
        public static string ToInsecureString(this SecureString input)
        {
            if (input == null)
                return null;
            IntPtr ptr = Marshal.SecureStringToBSTR(input);
            try
            {
                return Marshal.PtrToStringBSTR(ptr);
            }
            finally
            {
                Marshal.ZeroFreeBSTR(ptr);
            }
        }
    }
}
