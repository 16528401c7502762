/*
 * Works out the current project's API version and display name once, at construction, by running
 * the imported detectors on the project path. Detectors are tried from the highest detectable
 * version downward, and the first whose scan gives metadata with a major API version above zero
 * supplies both values. Because the export is shared, later callers read these stored results.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Implementation.Project;

namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
    [Export(typeof(IProjectVersionDetectionService))]
    [Shared]
    internal class ProjectVersionDetectionService : IProjectVersionDetectionService
    {
        private readonly IProjectSource _projectSource;

        [ImportingConstructor]
        public ProjectVersionDetectionService([ImportMany]IProjectVersionDetector[] detectors, IProjectSource projectSource)
        {
            _projectSource = projectSource;
            Detect(detectors);
        }


        public Version ProjectApiVersion { get; private set; }
        public string ProjectVersion { get; private set; }

        private void Detect(IEnumerable<IProjectVersionDetector> detectors)
        {
            // With no detectors, or none returning metadata, the API version stays 0.0 and
            // ProjectVersion stays null.
            ProjectApiVersion = new Version(0, 0);
            foreach (var detector in detectors.OrderByDescending(d => d.HighestDetectableVersion))
            {
                ProjectFileMetaData meta = detector.Scan(_projectSource.ProjectPath);
                if (meta != null)
                {
                    // This is set before the check, so if detector A returns metadata with major 0
                    // and B returns null, the value stays A's.
                    ProjectApiVersion = meta.APIVersion;
                    if (ProjectApiVersion != null && ProjectApiVersion.Major > 0)
                    {
                        ProjectVersion = detector.GetFriendlyName(meta);
                        break;
                    }
                }
            }
        }
    }
}
