using System;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// Event args for Replace event in SolmetorCollectionEventHandler
  /// </summary>
  public class SolmetorCollectionReplaceEventArgs : System.EventArgs
  {
    /// <summary>
    /// Replaced item index 
    /// </summary>
    public readonly int Index;
    /// <summary>
    /// Value of the replaced item
    /// </summary>
    public readonly Object OldValue;
    /// <summary>
    /// Value of the new item
    /// </summary>
    public readonly Object NewValue;

    /// <summary>
    /// Constructor for a Replace event
    /// </summary>
    /// <param name="index">index of the item being replaced</param>
    /// <param name="oldValue">value of the item being replaced</param>
    /// <param name="newValue">value of the new item replacing</param>
    public SolmetorCollectionReplaceEventArgs(int index, Object oldValue, Object newValue)
    {
      this.Index = index;
      this.OldValue = oldValue;
      this.NewValue = newValue;
    }
  }
}
