using System;

namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
    /// <summary>
    /// The API for the project version detection service. The service detects the current project version and the associated feature set API version for
    /// the project.
    /// </summary>
    public interface IProjectVersionDetectionService
    {
        /// <summary>
        /// Gets the highest feature set version supported by the project version.
        /// </summary>
        Version ProjectApiVersion { get; }

        /// <summary>
        /// Gets the project version, e.g. 1.7.0.0
        /// </summary>
        string ProjectVersion { get; }
    }
}
