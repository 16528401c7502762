namespace Cognex.Designer.IDE.Explorer
{
  /// <summary>
  /// ExportAndImport pattern interface, used by the underlying VM and a possible bootstrapper to start/stop explorer services in a defined order.
  /// </summary>
  public interface IDevService
  {
    /// <summary>
    /// Defines the startorder from high (high priority) - low (low priority)
    /// </summary>
    int Index { get; }

    /// <summary>
    /// Should start the service. Or react to the application being activated.
    /// </summary>
    void Start();

    /// <summary>
    /// Should stop the service. And goto sleep.
    /// </summary>
    void Stop();
  }
}
