using System;
using Cognex.Designer.Implementation.Project;

namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
    /// <summary>
    /// Reads version tags from project files. Scan works even when archive detection fails; the
    /// other members depend on that detection succeeding.
    /// </summary>
    internal interface IProjectVersionDetector
    {
        /// <summary>
        /// Scan the project file and extract version tags.
        /// </summary>
        /// <remarks>
        /// This API scans the project file regardless of whether Designer Archive file detection is able to complete successfully.
        /// 
        /// Other APIs such as <see cref="HighestDetectableVersion"/> requires that designer archive can be successfully detected.
        /// </remarks>
        ProjectFileMetaData Scan(Uri projectUri);

        /// <summary>
        /// Gets the highest detectable project file version
        /// </summary>
        Version HighestDetectableVersion { get; }

        /// <summary>
        /// Convert version to a user-friendly string that can be rendered in the UI.
        /// </summary>
        string GetFriendlyName(ProjectFileMetaData metaData);
    }
}
