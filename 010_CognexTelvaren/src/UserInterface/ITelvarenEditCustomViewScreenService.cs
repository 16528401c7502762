/*
 * Shows a screen for editing a custom view and reports how it closed through a callback.
 */
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.UserInterface {
  public interface ITelvarenEditCustomViewScreenService : ITelvarenScreenContainerProvider {
    void ShowScreen (TelvarenScreenClosedHandler onClosed);
  }
}
