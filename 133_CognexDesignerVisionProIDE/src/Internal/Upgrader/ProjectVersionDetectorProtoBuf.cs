/*
 * Detects the API version of projects whose default project file, opened as a zip archive, holds a
 * Config.xml entry with a Version property. Scan reads that value from a file-scheme directory URI
 * and returns metadata carrying the version text, with the current system name as profile, or null
 * on failure. GetFriendlyName turns such metadata into a label but names only API version 2.0. The
 * reported ceiling is 2.0.
 */
using System;
using System.Composition;
using System.IO;
using System.Linq;
using System.Xml;
using Cognex.Designer.Core;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.Utils.Project;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Implementation.Project;
using Cognex.Designer.VisionPro.IDE.Internal.Upgrader;
using Cognex.Designer.VisionPro.IDE.Properties;

namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
    [Export(typeof(IProjectVersionDetector))]
    internal class ProjectVersionDetectorProtoBuf : IProjectVersionDetector
    {
        private static readonly ILogger m_Log = LogManager.GetLogger("Cognex.VisionPro.ToolGroup.Implementation.Project.VPPToPlugin");

        private readonly IStartupInfo m_StartupInfo;
        private readonly ISystemInformation m_SystemInformation;

        [System.Composition.ImportingConstructor]
        public ProjectVersionDetectorProtoBuf(IStartupInfo startupInfo, ISystemInformation systemInformation)
        {
            this.m_StartupInfo = startupInfo;
            this.m_SystemInformation = systemInformation;
        }

        public Version HighestDetectableVersion
        {
            // A new Version is built on each read; 2.0 is below the comment-metadata detector's
            // 3.9999.
            get { return new Version(2, 0); }
        }

        public string GetFriendlyName(ProjectFileMetaData metaData)
        {
            string prevConfigProfile;
            Version prevVersion;
            // A two-part 1.0 is the only value that matches, because undefined components compare
            // as -1.
            if (metaData != null && metaData.APIVersion == Version.Parse("1.0"))
            {
                return Properties.Resources.UnableToDetermineProjectVersion;
            }
            else if (metaData == null)
            {
                return Properties.Resources.UnableToDetermineProjectVersion;
            }
            else
            {
                prevConfigProfile = metaData.Profile;

                // Unlike the comment-metadata detector, this checks any non-empty profile. Equals
                // here is ordinal and case-sensitive, so a profile differing only in case returns
                // WrongProductUse0. Metadata produced by Scan always passes, since its profile is
                // the system name.
                if (!String.IsNullOrEmpty(prevConfigProfile) && !prevConfigProfile.Equals(m_SystemInformation.Name))
                {
                    return String.Format(Properties.Resources.WrongProductUse0, prevConfigProfile);
                }

                prevVersion = metaData.APIVersion;
            }

            if (prevVersion == Version.Parse("2.0"))
            {
                return String.Format("VisionPro 8.0, 2011 (build {0})", prevVersion);
            }

            return String.Format(Properties.Resources.UnknownAPI0, prevVersion);
        }

        public ProjectFileMetaData Scan( Uri projectUri) 
        {
            // This check sits outside the try, so a null projectUri throws to the caller instead
            // of returning null.
            if (projectUri.Scheme != Uri.UriSchemeFile)
            {
                return null;
            }

            try
            {
                string version;
                bool isDirectory = Directory.Exists(projectUri.LocalPath);
                String projectFile = isDirectory ? ProjectUtilities.GetDefaultProjectCdp(projectUri.LocalPath) : null;
                if (projectFile != null)
                {
                    if(File.Exists(projectFile))
                    {
                        // A null entry stream skips parsing, and the method returns null at the
                        // end.
                        using(Stream configuration = ZipHelper.GetZipEntry(projectFile, "Config.xml", null))
                        {
                            if(configuration != null)
                            {
                                XmlDocument doc = new XmlDocument();
                                // Setting XmlResolver to null stops XmlDocument from resolving
                                // external resources such as DTDs while loading.
                                doc.XmlResolver = null;
                                doc.Load(configuration);

                                // Takes the text of the first property element named Version under
                                // any properties element. If there is none, FirstOrDefault yields
                                // null and the InnerText access throws, which the catch turns into
                                // null.
                                version = (doc.SelectNodes("//properties/property[@name='Version']")).OfType<XmlElement>().FirstOrDefault().InnerText;

                                // Profile is set from the current system rather than from the
                                // file, so GetFriendlyName's profile check cannot fail for this
                                // result.
                                return new ProjectFileMetaData
                                {
                                    TargetApiStr = version,
                                    Profile = m_SystemInformation.Name
                                };
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Failures here are logged at warning level, and the method then returns null.
                m_Log.WarnException("Exception encountered when trying to read ProjectFileMetaData.", e);
            }

            return null;          
        }
    }
}
