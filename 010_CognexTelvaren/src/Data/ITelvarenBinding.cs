/*
 * A binding links a source and a target dynamic value under a mode, and it is disposable. A
 * binding context can be set or found. The binding service adds bindings, and looks them up or
 * clears them by target property name.
 */
using System;

namespace Cognex.Telvaren.Data
{
  public interface ITelvarenBinding : IDisposable
  {
    ITelvarenDynamicValue Source { get; }
    ITelvarenDynamicValue Target { get; }
    TelvarenBindingMode Mode { get; }
  }

  public interface ITelvarenBindingContext
  {
    object BindingContext { get; set; }
    object FindBindingContext();
  }

  public interface ITelvarenBindingService
  {
    void AddBinding(ITelvarenBinding binding);
    void ClearBinding(string targetProperty);
    void ClearAllBindings();
    ITelvarenBinding GetBinding(string targetProperty);
    event EventHandler BindingChanged;
  }
}
