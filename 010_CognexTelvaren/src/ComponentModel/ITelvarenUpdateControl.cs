using System;

namespace Cognex.Telvaren.ComponentModel
{
  /// <summary>
  /// Supports controlling the update cycle of services
  /// </summary>
  public interface ITelvarenUpdateControl
  {
    int UpdateInterval { get; set; }
    event EventHandler UpdateReceived;

    /// <summary>
    /// Updating comes before an update is applied and Updated after it.
    /// </summary>
    event EventHandler Updating;
    event EventHandler Updated;
    bool UpdatePending { get; }

    bool AcceptUpdate();
    void RequestUpdate();
  }
}
