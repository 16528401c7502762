namespace Cognex.Designer.Sequences {
  using System;
  using System.Collections.Generic;
  using Cognex.Designer.Sequences.Internal;

  /// <summary>
  /// Event argument, that carries the list of pins, that have changed their state.
  /// </summary>
  public class PinsChangedEventArgs : EventArgs {
    private readonly Pin[] pins;

    /// <summary>
    /// Initializes a new instance of the <see cref="PinsChangedEventArgs"/> class.
    /// </summary>
    /// <param name="pins">List of changed pins.</param>
    public PinsChangedEventArgs(Pin[] pins) {
      // The array is stored as given, not copied, so a caller's later changes show through Pins.
      this.pins = pins;
    }

    /// <summary>
    /// Gets the list of changed pins.
    /// </summary>
    public Pin[] Pins {
      get { return pins; }
    }
  }
}
