using System;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// Event args for Move event in SolmetorCollectionEventHandler
  /// </summary>
  public class SolmetorCollectionMoveEventArgs : System.EventArgs
  {
    /// <summary>
    /// item being moved from index 
    /// </summary>
    public readonly int FromIndex;
    /// <summary>
    /// item being moved to index
    /// </summary>
    public readonly int ToIndex;

    /// <summary>
    /// Constructor for a Move event
    /// </summary>
    /// <param name="fromIndex">item to be moved out of index</param>
    /// <param name="toIndex">Item to be moved into index</param>
    public SolmetorCollectionMoveEventArgs(int fromIndex, int toIndex)
    {
      this.FromIndex = fromIndex;
      this.ToIndex = toIndex;
    }
  }
}
