using System;

namespace Cognex.Designer.VisionPro.IDE.Internal.Telemetry
{
    /// <summary>
    /// This interface provides a set of properties common to the projects in VisionPro telemetry
    /// </summary>
    internal interface ITelemetryProperties
    {
        /// <summary>
        /// Uniquely identifies the VisionPro Project and is the same for all the end customer installations of a project
        /// </summary>
        Guid ProjectId { get; }

        /// <summary>
        /// Uniquely identifies this particular VisionPro software install.
        /// </summary>
        Guid InstallationId { get; }
    }
}
