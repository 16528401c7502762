using System.Collections.Generic;

namespace Cognex.Designer.Core.Internal
{
  /// <summary>
  /// Service that does not do anything.
  /// This is just to avoid having to check for null inside the AppTelemetry class.
  /// </summary>
  public class NoOpTelemetryService : ITelemetryService
  {
    /// <summary>
    /// Never assigned, so Enabled always reports false.
    /// </summary>
    private readonly bool enabled;

    /// <inheritdoc/>
    public bool Enabled => enabled;

    /// <inheritdoc/>
    public void Initialize()
    {
    }

    /// <inheritdoc/>
    public void Track(string eventName, IDictionary<string, object> properties = null, IDictionary<string, double> metrics = null)
    {
    }

    /// <inheritdoc/>
    public void Track(string eventName, IDictionary<string, string> properties = null, IDictionary<string, double> metrics = null)
    {
    }
  }
}
