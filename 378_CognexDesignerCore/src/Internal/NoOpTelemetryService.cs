/*
 * Telemetry service that does nothing: Initialize and both Track overloads have empty bodies.
 */
namespace Cognex.Designer.Core.Internal
{
    using System.Collections.Generic;

    public class NoOpTelemetryService : ITelemetryService
    {
        /// <summary>
        /// Never assigned, so Enabled is always false.
        /// </summary>
        private readonly bool enabled;

        public bool Enabled => enabled;

        public void Initialize()
        {
        }

        public void Track(string eventName, IDictionary<string, object> properties = null, 
            IDictionary<string, double> metrics = null)
        {
        }

        public void Track(string eventName, IDictionary<string, string> properties = null,
            IDictionary<string, double> metrics = null)
        {
        }
    }
}
