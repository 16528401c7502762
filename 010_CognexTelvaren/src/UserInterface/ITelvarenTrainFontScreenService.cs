/*
 * Shows and cancels a font-training screen identified by name, reporting the close result through
 * a callback; ShowScreenEnabled and its change event tell whether showing is allowed.
 */
using Cognex.Telvaren.ComponentModel;
using System;

namespace Cognex.Telvaren.UserInterface {
  public interface ITelvarenTrainFontScreenService : ITelvarenScreenContainerProvider {
    bool ShowScreenEnabled { get; }
    event EventHandler ShowScreenEnabledChanged;
    void ShowScreen (string name, TelvarenScreenClosedHandler onClosed);
    void CancelScreen (string name, TelvarenDialogResult telvarenDialogResult);
  }
}
