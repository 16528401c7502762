using System;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// Event args for Insert event in SolmetorCollectionEventHandler
  /// </summary>
  public class SolmetorCollectionInsertEventArgs : System.EventArgs
  {
    /// <summary>
    /// Inserted item index 
    /// </summary>
    public readonly int Index;
    /// <summary>
    /// Value of the inserted item
    /// </summary>
    public readonly Object Value;

    /// <summary>
    /// Constructor for an Insert event
    /// </summary>
    /// <param name="index">index of the item being inserted</param>
    /// <param name="value">value of the item being inserted</param>
    public SolmetorCollectionInsertEventArgs(int index, Object value)
    {
      this.Index = index;
      this.Value = value;
    }
  }
}
