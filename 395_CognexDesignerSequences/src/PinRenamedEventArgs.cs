using System;

namespace Cognex.Designer.Sequences;

/// <summary>
/// Defines an event argument for pin renamed events
/// </summary>
public class PinRenamedEventArgs : EventArgs
{
  /// <summary>
  /// When raised from PinCollection.Rename, pin.Name already holds the new name. OldName is the
  /// only record of the previous key.
  /// </summary>
  private Pin pin;
  private string oldName;

  /// <summary>
  /// Constructor of PinRenamedEventArgs
  /// </summary>
  /// <param name="pin">The pin object</param>
  /// <param name="oldName">The old name of the pin</param>
  public PinRenamedEventArgs(Pin pin, string oldName)
  {
    this.pin = pin;
    this.oldName = oldName;
  }

  /// <summary>
  /// Gets the pin.
  /// </summary>
  public Pin Pin
  {
    get { return pin; }
  }

  /// <summary>
  /// Gets the oldName
  /// </summary>
  public string OldName
  {
    get { return oldName; }
  }
}
