/*
 * Exports a single shared ITelemetryService whose behaviour comes entirely from
 * NoOpTelemetryService.
 */
using Cognex.Designer.Core.Internal;
using System.Composition;

namespace Telemetry
{
    [Shared, Export(typeof(ITelemetryService))]
    internal class TelemetryService : NoOpTelemetryService
    { }
}
