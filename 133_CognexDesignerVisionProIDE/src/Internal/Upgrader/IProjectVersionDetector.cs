using System;
using Cognex.Designer.Implementation.Project;

namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
    /// <summary>
    /// API to detect the version of a project.
    /// </summary>
    interface IProjectVersionDetector
    {
        /// <summary>
        /// Gets the highest version of a project that can be detected by this implementation.
        /// </summary>
        Version HighestDetectableVersion { get; }

        /// <summary>
        /// Gets a friendly name for the project meta-data.
        /// </summary>
        /// <param name="metaData">The meta-data to map to a friendly name.</param>
        string GetFriendlyName(ProjectFileMetaData metaData);

        /// <summary>
        /// Scans a project uri to get the <see cref="ProjectFileMetaData"/> for the project.
        /// </summary>
        /// <param name="projectUri">The project to scan.</param>
        ProjectFileMetaData Scan(Uri projectUri);
    }
}
