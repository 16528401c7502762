using System.Collections.Generic;

namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// Records usage events, when enabled.
    /// </summary>
    public interface ITelemetryService
    {
        bool Enabled { get; }

        void Initialize();

        void Track(string eventName, IDictionary<string, object> properties = null, IDictionary<string, double> metrics = null);

        void Track(string eventName, IDictionary<string, string> properties, IDictionary<string, double> metrics = null);
    }
}
