// Written for this build: no part held the build's version properties and the version name formatting that the
// task start generator upgrader (TaskStartGeneratorUpgrader441To442.cs) names. The version values are not in the
// sources: the fallback is the 4.4.1 the upgrader compares with (its v441), the product version the 4.4.2 it
// upgrades to.
using System;

namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
    /// <summary>
    /// The product's version names of this build.
    /// </summary>
    internal static class BuildProperties
    {
        /// <summary>The product version of the development build (value not in the sources).</summary>
        public const string ProductVersionDevelopment = "4.4.2";

        /// <summary>The version taken where the development build gives none (value not in the sources).</summary>
        public const string ProductVersionDevelopmentFallback = "4.4.1";
    }

    /// <summary>
    /// Formatting of project version names.
    /// </summary>
    internal static class ProjectVersions
    {
        /// <summary>
        /// Gives a version name ("4.4.2") as the text shown to the user ("Version 4.4.2"); a name that is not a
        /// version is given as it is.
        /// </summary>
        public static string VersionNameToFormatted(string versionName)
        {
            Version version;
            return Version.TryParse(versionName, out version) ? "Version " + version : versionName;
        }
    }
}
