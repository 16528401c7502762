using System;

namespace Cognex.Designer.Core.Internal
{
  /// <summary>
  /// Event arguments carrying an array of data items.
  /// </summary>
  public class TriggeredArrayEventArgs : EventArgs
  {
    /// <summary>
    /// Gets or sets data items.
    /// </summary>
    public EventArgs[] DataItems { get; set; }
  }
}
