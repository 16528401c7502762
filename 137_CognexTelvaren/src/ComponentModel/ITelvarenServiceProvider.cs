using System;

namespace Cognex.Telvaren.ComponentModel
{
  /// <summary>
  /// TelvarenPlatformServices implements this and returns null for types with no registered service.
  /// </summary>
  public interface ITelvarenServiceProvider
  {
    object GetService(Type serviceType);
    /// <summary>
    /// In TelvarenPlatformServices this is raised after every RegisterService call, including
    /// removals.
    /// </summary>
    event EventHandler ServicesChanged;
  }
}
