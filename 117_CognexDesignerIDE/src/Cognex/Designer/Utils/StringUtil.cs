using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Cognex.Designer.Utils
{
    /// <summary>
    /// String helpers of the IDE: search matching, comparisons and conversions.
    /// </summary>
    public static class StringUtil
    {
        /// <summary>
        /// True when the text contains the search term, ignoring case; an empty term matches every
        /// text, a null text matches only an empty term.
        /// </summary>
        public static bool SearchTermMatches(string text, string searchTerm)
        {
            if (string.IsNullOrEmpty(searchTerm))
            {
                return true;
            }

            return text != null && CultureInfo.CurrentCulture.CompareInfo.IndexOf(text, searchTerm, CompareOptions.IgnoreCase) >= 0;
        }

        /// <summary>
        /// Compares the way Visual Basic compares names: case is ignored, and null equals the empty string.
        /// </summary>
        public static bool AreVBEqual(string first, string second)
        {
            return string.Equals(first ?? string.Empty, second ?? string.Empty, StringComparison.OrdinalIgnoreCase);
        }

        public static string FirstCharToUpper(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            return char.ToUpper(text[0], CultureInfo.CurrentCulture) + text.Substring(1);
        }

        /// <summary>A readable stream of the text's UTF-8 bytes.</summary>
        public static Stream GenerateStreamFromString(string text)
        {
            return new MemoryStream(Encoding.UTF8.GetBytes(text ?? string.Empty));
        }

        /// <summary>The text with its URI escape sequences (such as %20) replaced by their characters.</summary>
        public static string UriUnescape(string text)
        {
            return Uri.UnescapeDataString(text);
        }

        /// <summary>The text's UTF-8 bytes in base 64.</summary>
        public static string ToBase64String(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        public static string FromBase64String(string base64) => Encoding.UTF8.GetString(Convert.FromBase64String(base64));

        // No source gives the key; chosen here.
        private static readonly byte[] XorKey = Encoding.UTF8.GetBytes("PasswordObscured");

        /// <summary>The text's UTF-8 bytes XOR-ed with a fixed key, in base 64 (null stays null).</summary>
        public static string XOREncryptAndBase64(string text)
        {
            if (text == null)
            {
                return null;
            }

            byte[] bytes = Encoding.UTF8.GetBytes(text);
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] ^= XorKey[i % XorKey.Length];
            }

            return Convert.ToBase64String(bytes);
        }
    }
}
