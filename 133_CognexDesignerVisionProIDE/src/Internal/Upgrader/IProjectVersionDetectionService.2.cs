using System;
using Cognex.Designer.Implementation.Project;

namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
    public interface IProjectVersionDetectionService
    {
        /// <summary>
        /// Version of the project API that the loaded project was saved with, as opposed to the
        /// display string below.
        /// </summary>
        Version ProjectApiVersion { get; }

        /// <summary>
        /// Get a string that represent a user friendly version of the <see cref="ProjectFileMetaData"/>
        /// </summary>
        string ProjectVersion { get; }
    }
}
