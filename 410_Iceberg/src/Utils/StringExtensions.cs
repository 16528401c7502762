/*
 * Provides case-insensitive checks for the file extensions .exe, .msi and .zip, plus a Contains
 * overload that takes a StringComparison, which ProgramUtils uses for its display-name searches.
 */
using System;

namespace Iceberg.Utils
{
    public static class StringExtensions
    {
        public static bool IsExePath(this string text)
        {
            return text.EndsWith(".exe", StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsMsiPath(this string text)
        {
            return text.EndsWith(".msi", StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsZipPath(this string text)
        {
            return text.EndsWith(".zip", StringComparison.OrdinalIgnoreCase);
        }

        public static bool Contains(this string str1, string str2, StringComparison comp)
        {
            // An empty str2 gives true, because IndexOf of an empty string returns 0.
            return str1.IndexOf(str2, comp) >= 0;
        }
    }
}
