/*
 * Reads project metadata stored as JSON in the zip comment of the project file that
 * ProjectUtilities.GetDefaultProjectCdp picks, and turns its API version into a display label.
 * Scan resolves a file-scheme directory URI to that file, deserializes the comment into
 * ProjectFileMetaData, and returns null on any failure. GetFriendlyName takes such metadata,
 * checks a recorded "PD" profile against the running system, and maps exact API versions to
 * release labels. The methods share only the injected system information, so they can be called in
 * either order.
 */
using System;
using System.Composition;
using System.IO;
using System.Runtime.Serialization.Json;
using Cognex.Designer.Core;
using Cognex.Designer.Utils;
using Cognex.Designer.Utils.Project;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Implementation.Project;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.VisionPro.IDE.Internal.Upgrader;
using Cognex.Designer.VisionPro.IDE.Properties;

namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
    /// <summary>
    /// Exported through System.Composition as an IProjectVersionDetector; its ceiling of 3.9999 is
    /// above the protobuf detector's 2.0.
    /// </summary>
    [Export(typeof(IProjectVersionDetector))]
    internal class ProjectVersionDetectorCommentMetaData : IProjectVersionDetector
    {
        /// <summary>
        /// Supplies the running system's Name, used both as the fallback profile and as the value a
        /// "PD" profile must match.
        /// </summary>
        private readonly ISystemInformation m_SystemInformation;

        private static readonly ILogger m_Log = LogManager.GetLogger<ProjectVersionDetectorCommentMetaData>();

        private readonly Version m_HighestDetectableVersion = new Version(3, 9999);

        [System.Composition.ImportingConstructor]
        public ProjectVersionDetectorCommentMetaData(ISystemInformation systemInformation)
        {
            this.m_SystemInformation = systemInformation;
        }

        public Version HighestDetectableVersion
        {
            get { return this.m_HighestDetectableVersion; }
        }

        public string GetFriendlyName(ProjectFileMetaData metaData)
        {
            Version version;
            // Version equality compares every component, including undefined ones.
            // Version.Parse("1.0") leaves build and revision at -1, so only a two-part 1.0 matches
            // here, not 1.0.0.0.
            if (metaData != null && metaData.APIVersion == Version.Parse("1.0"))
            {
                return Properties.Resources.UnableToDetermineProjectVersion;
            }
            else if (metaData == null)
            {
                return Properties.Resources.UnableToDetermineProjectVersion;
            }
            
            string prevConfigProfile = metaData.Profile;
            
            // An empty or missing profile falls back to the system name, so the mismatch test
            // below never fires for it.
            if (String.IsNullOrEmpty(prevConfigProfile)) 
            {
                prevConfigProfile = this.m_SystemInformation.Name;
            } 

            // Only a recorded profile of "PD" is compared with the system; any other profile goes
            // straight to the version lookup. For example, profile "PD" on a system with another
            // name returns WrongProductUse0 filled with "PD".
            if (!String.IsNullOrEmpty(prevConfigProfile) && (prevConfigProfile.Equals(@"PD", StringComparison.InvariantCultureIgnoreCase)))
            {
                if (!prevConfigProfile.Equals(this.m_SystemInformation.Name, StringComparison.InvariantCultureIgnoreCase))
                {
                    return string.Format(Properties.Resources.WrongProductUse0, prevConfigProfile);
                }
            } 

            version = metaData.APIVersion;

            if (version == Version.Parse("2.0.0.0"))
            {
                return string.Format("VisionPro 8.0, 2011 (build {0})", version);
            }
            if (version == Version.Parse("2.0.1.0"))
            {
                return string.Format("VisionPro 8.0 Service Pack 1, 2012 (build {0})", version);
            }
            if (version == Version.Parse("2.0.1.3"))
            {
                return string.Format("VisionPro 8.2 Service Pack 3, 2013 (build {0})", version);
            }
            if (version == Version.Parse("3.0.0.0"))
            {
                return string.Format("VisionPro 9, 2014 (build {0})", version);
            }
            if (version == Version.Parse("3.0.1.0"))
            {
                return string.Format("VisionPro 9 Service Pack 1, 2015 (build {0})", version);
            }
            if (version == Version.Parse("3.1.0.0"))
            {
                return string.Format("VisionPro 9.4, 2015 (build {0})", version);
            }
            if (version == Version.Parse("3.1.1.0"))
            {
                return string.Format("VisionPro 9.4 Service Pack 1, 2016 (build {0})", version);
            }
            if (version == Version.Parse("3.1.2.1"))
            {
                return string.Format("VisionPro 9.4 Service Pack 2, 2017 (build {0})", version);
            }
            if (version == Version.Parse("3.1.2.12"))
            {
                return string.Format("VisionPro 9.4 Service Pack 3, 2018 (build {0})", version);
            }
            if (version == Version.Parse("3.1.2.13"))
            {
                return string.Format("VisionPro 9.4 Service Pack 4 Beta, 2019 (build {0})", version);
            }
            if (version == Version.Parse("3.1.9000.0"))
            {
                return string.Format("VisionPro 9.4 Service Pack 4 Beta, 2019 (build {0})", version);
            }
            if (version == Version.Parse("3.1.9000.28"))
            {
                return string.Format("VisionPro 9.5 Service Pack 2, 2020 (build {0})", version);
            }
            if (version == Version.Parse("3.2.0.0"))
            {
                return string.Format("VisionPro 9.6, 2020 (build {0})", version);
            }
            if (version == Version.Parse("3.3.0.0"))
            {
                return string.Format("VisionPro 9.7, 2022 (build {0})", version);
            }
            if (version == Version.Parse("3.4.0.0"))
            {
                return string.Format("VisionPro 9.8, 2023 (build {0})", version);
            }
            if (version == Version.Parse("3.6.0.0"))
            {
                return string.Format("VisionPro 10, 2024 (build {0})", version);
            }
            if (version == Version.Parse("3.8.0.0"))
            {
                return string.Format("VisionPro 10.1, 2024 (build {0})", version);
            }

            // Any unlisted version reaches this line, and so does a null APIVersion, because ==
            // against a parsed Version is then false.
            return String.Format(Resources.UnknownAPI0, version);
        }

        public ProjectFileMetaData Scan(Uri projectUri)
        {
            try
            {
                // Only local file URIs are scanned; other schemes give null without touching the
                // disk.
                if (projectUri.Scheme != Uri.UriSchemeFile)
                {
                    return null;
                }

                // The URI must name an existing directory; a URI pointing at a file gives null.
                string projectFile = Directory.Exists(projectUri.LocalPath)
                    ? ProjectUtilities.GetDefaultProjectCdp(projectUri.LocalPath)
                    : null;

                if (projectFile == null)
                {
                    return null;
                }

                if (File.Exists(projectFile))
                {
                    // The comment text is wrapped in a stream for the JSON serializer; the as-cast
                    // yields null if the result is not a ProjectFileMetaData.
                    string zipComment = ZipHelper.GetComment(projectFile);
                    DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(ProjectFileMetaData));
                    using (Stream stream = StringUtil.GenerateStreamFromString(zipComment))
                    {
                        return serializer.ReadObject(stream) as ProjectFileMetaData;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception from reading or parsing ends here, including the one a null
                // projectUri raises. It is logged only at debug level, and the method returns
                // null.
                m_Log.DebugException("Exception encountered when trying to read ProjectFileMetaData.", e);
            }

            // Also reached when the resolved project file does not exist.
            return null;
        }
    }
}
