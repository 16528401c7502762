/*
 * Holds the product name and two fixed version numbers that the static constructor sets once, and
 * builds display text from indexed string lookups. GetProductNameAndVersion and SupportedLanguages
 * both go through GetLocalizedString, so their text depends entirely on what that lookup returns
 * for each index.
 */
using System;
using System.Runtime.CompilerServices;

namespace Cognex.Explorer
{
    /// <summary>
    /// Build-time versions of important components
    /// </summary>
    static class AppInfo
    {
        public const string ProductName = "In-Sight VC Explorer";

        public static readonly Version HostVersion;
        public static readonly Version DisplayVersion;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetProductNameAndVersion()
        {
            // The string at index 0 serves as the composite format with two arguments, and
            // ToString(3) yields "7.9.2" here; it would throw ArgumentException if DisplayVersion
            // had fewer than three components.
            return string.Format(GetLocalizedString(0), GetLocalizedString(18), DisplayVersion.ToString(3));
        }

        public static string[] SupportedLanguages
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Each read builds a new array of eight looked-up strings, so a caller that
                // modifies the array does not affect later reads.
                return new[] { GetLocalizedString(62), GetLocalizedString(80),
                               GetLocalizedString(88),
                               GetLocalizedString(96),
                               GetLocalizedString(104),
                               GetLocalizedString(112),
                               GetLocalizedString(120),
                               GetLocalizedString(128)
                };
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static AppInfo()
        {
            HostVersion = new Version(1, 0);
            DisplayVersion = new Version(7, 9, 2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetLocalizedString(int index)
        {
            return btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(index);
        }
    }
}
