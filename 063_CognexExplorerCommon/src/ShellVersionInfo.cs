/*
 * Holds fixed product name constants and a host version that the static constructor sets once to
 * 1.0.
 */
using System;

namespace Cognex.Explorer.Common
{
    public static class ShellVersionInfo
    {
        static ShellVersionInfo()
        {
            HostVersion = new Version(1, 0);
        }

        #region Version-related Properties
        /// <summary>
        /// Because this field is readonly, only the static constructor can assign it.
        /// </summary>
        public static readonly Version HostVersion;
        #endregion

        #region Product Properties
        public const string ProductName = "In-Sight Vision Suite";
        public const string ProductLine = "In-Sight";
        public const string CompanyShortName = "Cognex";
        #endregion
    }
}
