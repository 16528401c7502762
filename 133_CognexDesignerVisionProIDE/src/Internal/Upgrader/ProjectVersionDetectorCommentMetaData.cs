/*
 * Reads a project's version metadata and turns it into a display name. Scan accepts only
 * file-scheme URIs that name an existing directory. It finds the default project file inside,
 * reads that archive's comment as JSON into ProjectFileMetaData, and returns null on any failure.
 * GetFriendlyName maps that metadata to text: an unable-to-determine message for null or one
 * reserved API version, a wrong-product message for the foreign profile, a fixed label per known
 * API version, and an unknown-API message otherwise. The class is exported through MEF as an
 * IProjectVersionDetector and receives system information by constructor import.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
    using System;
    using System.Composition;
    using System.IO;
    using System.Runtime.Serialization.Json;
    using Cognex.Designer.Core;
    using Cognex.Designer.Implementation.Project;
    using Cognex.Designer.Utils;
    using Cognex.Designer.Utils.IO;
    using Cognex.Designer.Utils.Project;
    using Cognex.Diagnostics;
    using Cognex.Diagnostics.Logging;

    /// <summary>
    /// This class will help detect project versions put into the comments field metaDataFile as a json string
    /// </summary>
    [Export(typeof(IProjectVersionDetector))]
    internal class ProjectVersionDetectorCommentMetaData : IProjectVersionDetector
    {
        /// <summary>
        /// Compared case-insensitively in GetFriendlyName against the metadata profile, or against
        /// the system name that replaces an empty profile.
        /// </summary>
        private const string ForeignProfileName = "OtherProduct";

        private readonly ISystemInformation systemInformation;
        /// <summary>
        /// Static and shared by all instances; written to only when Scan catches an exception.
        /// </summary>
        private static readonly ILogger DesignerLogging = LogManager.GetLogger<ProjectVersionDetectorCommentMetaData>();

        private readonly Version highestDetectableVersion;

        [ImportingConstructor]
        public ProjectVersionDetectorCommentMetaData(ISystemInformation systemInformation)
        {
            this.systemInformation = systemInformation;
            // Fixed at construction and returned unchanged by HighestDetectableVersion.
            this.highestDetectableVersion = new Version(3, 9999);
        }

        public Version HighestDetectableVersion
        {
            get
            {
                return this.highestDetectableVersion;
            }
        }

        /// <summary>
        /// Null metadata gives the unable-to-determine text, so Scan's null result can be passed
        /// straight in.
        /// </summary>
        public string GetFriendlyName(ProjectFileMetaData metaData)
        {
            if (metaData == null)
            {
                return Properties.Resources.UnableToDetermineProjectVersion;
            }

            string profile = metaData.Profile;

            Version apiVersion = metaData.APIVersion;
            // This check runs before the profile test, so this version yields the
            // unable-to-determine text whatever the profile says.
            if (metaData?.APIVersion == Version.Parse("9.9.9801"))
            {
                return Properties.Resources.UnableToDetermineProjectVersion;
            }

            // An empty profile is replaced by the running system's name. That name can never hit
            // the wrong-product branch, because the branch needs the profile to differ from the
            // system name.
            if (string.IsNullOrEmpty(profile))
            {
                profile = this.systemInformation.Name;
            }

            if (!string.IsNullOrEmpty(profile))
            {
                // Both comparisons ignore case. Profile "otherproduct" on a system named
                // "Designer" gives the wrong-product message with "otherproduct" filled in. The
                // same profile on a system named "OTHERPRODUCT" falls through to the version
                // checks.
                if (profile.Equals(ForeignProfileName, StringComparison.InvariantCultureIgnoreCase)
                    && !profile.Equals(this.systemInformation.Name, StringComparison.InvariantCultureIgnoreCase))
                {
                    return string.Format(Properties.Resources.WrongProductUse0, profile);
                }
            }

            apiVersion = metaData.APIVersion;

            // Version equality compares all four components, and unset ones are held as -1. So
            // "7.5" matches only a two-part 7.5, while a stored 7.5.0 misses every branch and
            // reaches the unknown-API message.
            if (apiVersion == Version.Parse("9.2.008"))
            {
                return $"3D Calibration - VisionPro, {apiVersion}";
            }

            if (apiVersion == Version.Parse("9.2.001"))
            {
                return $"VisionPro, {apiVersion}";
            }

            if (apiVersion == Version.Parse("9.0.0"))
            {
                return $"VisionPro, {apiVersion}";
            }

            if (apiVersion == Version.Parse("8.0.0"))
            {
                return $"SOLMETOR/VM, {apiVersion}";
            }

            if (apiVersion == Version.Parse("8.5.0"))
            {
                return $"SOLMETOR/VM, {apiVersion}";
            }

            if (apiVersion == Version.Parse("8.1.0"))
            {
                return $"SOLMETOR/VM, {apiVersion}";
            }

            if (apiVersion == Version.Parse("7.5"))
            {
                return $"VisionPro, {apiVersion}";
            }

            if (apiVersion == Version.Parse("7.4"))
            {
                return $"VisionPro, {apiVersion}";
            }

            if (apiVersion == Version.Parse("7.2"))
            {
                return $"VisionPro, {apiVersion}";
            }

            if (apiVersion == Version.Parse("6.4"))
            {
                return $"VisionPro DeepLearning, {apiVersion}";
            }

            if (apiVersion == Version.Parse("5.6"))
            {
                return $"VisionPro 3D-A5000, {apiVersion}";
            }

            if (apiVersion == Version.Parse("5.4"))
            {
                return $"VisionPro 3D-A5000, {apiVersion}";
            }

            if (apiVersion == Version.Parse("5.0"))
            {
                return $"VisionPro, {apiVersion}";
            }

            if (apiVersion == Version.Parse("4.0"))
            {
                return $"VisionPro 3D-P3000, {apiVersion}";
            }

            if (apiVersion == Version.Parse("3.0"))
            {
                return $"VisionPro 3D-P3000, {apiVersion}";
            }

            // Any unlisted version reaches this line, and a null version is formatted as an empty
            // string.
            return string.Format(Properties.Resources.UnknownAPI0, apiVersion);
        }

        public ProjectFileMetaData Scan(Uri projectUri)
        {
            try
            {
                // Non-file URIs are rejected before the file system is touched.
                if (projectUri.Scheme != Uri.UriSchemeFile)
                {
                    return null;
                }

                string location = null;
                // A URI naming a file rather than a directory leaves location null, so the method
                // returns null.
                if (Directory.Exists(projectUri.LocalPath))
                {
                    location = ProjectUtilities.GetDefaultProjectCdp(projectUri.LocalPath);
                }

                if (location == null)
                {
                    return null;
                }

                if (File.Exists(location))
                {
                    var comment = ZipHelper.GetComment(location);

                    // Malformed JSON throws and is caught below; an object of another type becomes
                    // null through the as cast.
                    var serializer = new DataContractJsonSerializer(typeof(ProjectFileMetaData));
                    using (var stream = StringUtil.GenerateStreamFromString(comment))
                    {
                        var projectMetaData = serializer.ReadObject(stream) as ProjectFileMetaData;
                        return projectMetaData;
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are logged at debug level only and fall through to return null, so
                // callers cannot tell a missing file from a bad comment.
                DesignerLogging.DebugException("Could not detect the project version.", e);
            }

            return null;
        }
    }
}
