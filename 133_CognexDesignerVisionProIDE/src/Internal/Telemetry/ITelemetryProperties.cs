using System;

namespace Cognex.Designer.VisionPro.IDE.Internal.Telemetry
{
    /// <summary>
    /// Represents some properties that are useful for sending telemetry.
    /// </summary>
    interface ITelemetryProperties
    {
        /// <summary>
        /// Gets the ProjectId.
        /// </summary>
        Guid ProjectId { get; }

        /// <summary>
        /// Gets the InstallationId.
        /// </summary>
        Guid InstallationId { get; }
    }
}
