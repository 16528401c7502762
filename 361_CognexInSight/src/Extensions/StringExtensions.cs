using System;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Extensions {

    /// <summary>Contains extension methods for the string class.</summary>
    /// <threadsafety static="true" instance="false"/>
    [ComVisible(false)]
    public static class StringExtensions {

        /// <summary>Gets a value indicating whether the specified string is found within the given string using the specified stringcomparison type.</summary>
        /// <param name="text">The string to extend.</param>
        /// <param name="value">The value to find.</param>
        /// <param name="type">The type of string comparison to use.</param>
        /// <returns>True if and only if the given text contains the specified value using the specified comparison type.</returns>
        public static bool Contains(this string text, string value, StringComparison type) {
            // An empty value is always found at index 0, so it returns true.
            return text.IndexOf(value, type) >= 0;
        }

        /// <summary>Replaces newline characters (\r and \n) with spaces.</summary>
        /// <param name="other">The string to extend.</param>
        /// <returns>The given string with newline characters replaced with spaces.</returns>
        public static string ReplaceNewLineWithSpace(this string other) {
            // "\r\n" is replaced first so that a CRLF pair becomes one space rather than two.
            return other.Replace("\r\n", " ").Replace('\r',' ').Replace('\n', ' ');
        }

        /// <summary>Parse string into floating point number.</summary>
        /// <param name="s">The string to extend.</param>
        /// <param name="result">on output the parsed value or zero</param>
        /// <returns>True if and only if the string could be parsed successfully.</returns>
        public static bool TryParseInvariant(this string s, out float result) {
            // The invariant culture means '.' is always the decimal separator, whatever the
            // current locale. For example, "1.5" parses to 1.5.
            return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out result);
        }

        /// <summary>
        /// Parses an integer using the invariant culture; an optional sign and surrounding white
        /// space are allowed.
        /// </summary>
        public static bool TryParseInvariant(this string s, out Int32 result) {
            return int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);
        }
    }
}
