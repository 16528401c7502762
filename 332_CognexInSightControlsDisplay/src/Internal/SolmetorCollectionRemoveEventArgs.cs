using System;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// Event args for Remove event in SolmetorCollectionEventHandler
  /// </summary>
  public class SolmetorCollectionRemoveEventArgs : System.EventArgs
  {
    /// <summary>
    /// Removed item index 
    /// </summary>
    public readonly int Index;
    /// <summary>
    /// Value of the removed item
    /// </summary>
    public readonly Object Value;

    /// <summary>
    /// Constructor for a Remove event
    /// </summary>
    /// <param name="index">index of the item being removed</param>
    /// <param name="value">value of the item being removed</param>
    public SolmetorCollectionRemoveEventArgs(int index, Object value)
    {
      this.Index = index;
      this.Value = value;
    }
  }
}
