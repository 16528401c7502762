/*
 * Holds fixed version values and builds display text from table entries looked up by integer
 * index; FormatVersionInfo fills one entry, used as a format string, with another entry and the
 * current version.
 */
using System;

namespace Cognex.Explorer.ProcHost32
{
    internal static class ProductVersion
    {
        public static readonly Version InitialVersion = new Version(1, 0);

        public static readonly Version CurrentVersion = new Version(7, 1, 1);

        public static string FormatVersionInfo()
        {
            // ToString(3) keeps major, minor and build, so CurrentVersion gives "7.1.1".
            return string.Format(LookupString(0), LookupString(18), CurrentVersion.ToString(3));
        }

        public static string[] GetDisplayNames()
        {
            return new[]
            {
                LookupString(62), LookupString(80), LookupString(88),
                LookupString(96), LookupString(104), LookupString(112),
                LookupString(120), LookupString(128)
            };
        }

        private static string LookupString(int index)
        {
            // The cast throws if the entry is not a string.
            return (string)StringTable.Reader.GetString(index);
        }
    }
}
