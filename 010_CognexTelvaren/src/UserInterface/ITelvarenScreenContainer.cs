/*
 * Hosts screens: shows a screen along with a callback for when it closes, exposes the current
 * screen with a change event, and holds a status message.
 */
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.UserInterface;
using System;

namespace Cognex.Telvaren.UserInterface {
  public interface ITelvarenScreenContainer : ITelvarenServiceProvider {
    ITelvarenScreen CurrentScreen { get; }

    event EventHandler CurrentScreenChanged;

    void ShowScreen (ITelvarenScreen screen, TelvarenScreenClosedHandler onClosed);

    string StatusMessage { get; set; }
  }
}
