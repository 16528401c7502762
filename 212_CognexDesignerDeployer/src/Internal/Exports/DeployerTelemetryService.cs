/*
 * Exports the no-op telemetry base class, unchanged, as the single shared telemetry service.
 */
using System.Composition;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Diagnostics;

namespace Cognex.Designer.Deployer.Internal.Exports
{
    [Export(typeof(ITelemetryService))]
    [Shared]
    class DeployerTelemetryService : NoOpTelemetryService
    {
    }
}
