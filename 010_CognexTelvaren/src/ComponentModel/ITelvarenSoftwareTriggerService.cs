using System;

namespace Cognex.Telvaren.ComponentModel
{
  /// <summary>
  /// Software trigger support
  /// </summary>
  /// <remarks>N.B. Exists for future compatibility, most SL systems will never signal the trigger
  /// even if they support manual trigger.  Older SerialLink supported it in non-Pro systems,
  /// that's where these notes came from.
  /// Some applications may need a software trigger (VIs for example might launch a trigger).
  /// This service provides support for this use:
  ///   - Whether a software trigger is supported can be found by querying the service.
  ///   - Whether the software trigger can actually be activated now can also be
  ///     found by querying the service.
  ///   - If the service is circumstantially disabled, this can be signaled using an event
  ///     and this change scoreboarded dynamically
  /// Most SL systems will likely not be able to enable their trigger services.</remarks>
  public interface ITelvarenSoftwareTriggerService
  {
    /// <summary>
    /// Check TriggerEnabled first; it can change at any time, with TriggerEnabledChanged raised,
    /// and many systems may never enable it.
    /// </summary>
    void Trigger();

    bool TriggerEnabled { get; }
    event EventHandler TriggerEnabledChanged;
  }
}
