/*
 * Represents a screen hosted in a screen container that also provides services; it is closed with
 * a dialog result and reports close requests, closing and disposal through events and flags.
 */
using Cognex.Telvaren.ComponentModel;
using System;

namespace Cognex.Telvaren.UserInterface {
  public interface ITelvarenScreen : ITelvarenServiceProvider, IDisposable {
    ITelvarenScreenContainer ScreenContainer { get; set; }

    void Close (TelvarenDialogResult dialogResult);

    event EventHandler Disposed;

    bool IsDisposed { get; }

    event EventHandler Closed;

    /// <summary>
    /// Unlike IsDisposed, this flag has a setter.
    /// </summary>
    bool IsClosed { get; set; }

    event EventHandler CloseRequest;

    TelvarenDialogResult DialogResult { get; }

    bool AllowUserInput { get; set; }

    bool QuickTransition { get; }
  }
}
