/*
 * Holds shared installer strings: brace-wrapped placeholder tokens, a command-line property
 * prefix, and log paths built under the generated product log folder.
 */
using System;
using Iceberg.InstallerConfigurations.Generated;

namespace Iceberg.Installation
{
    public static class InstallerConstants
    {
        public const string ProductName = "{ProductName}";
        public const string ProductVersion = "{ProductVersion}";
        public const string NewerVersion = "{NewerVersion}";
        public const string OldVersion = "{OldVersion}";
        public const string InstalledProduct = "{InstalledProduct}";
        public const string ThisProduct = "{ThisProduct}";
        public const string NewVersionFromInstaller = "{NewVersionFromInstaller}";

        public const string ProductLineFolder = "PRODUCTLINEFOLDER=";

        public static readonly string InstallerLogSubPathFolder =
            $@"{ProductConstants.LogFolderName}\Logs";

        /// <summary>
        /// Computed once when the class is first used, so every log path in one run shares the
        /// executable name (with ".exe" removed) and that start time.
        /// </summary>
        public static readonly string InstallerLogSubPath =
            $"{InstallerLogSubPathFolder}\\Installer - {AppDomain.CurrentDomain.FriendlyName.Replace(".exe", string.Empty)}_{DateTime.Now:yyyy-MM-dd HH-mm-ss}.log";
    }
}
