using System;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// Event args for KeyChange event in SolmetorCollectionEventHandler
  /// </summary>
  public class SolmetorCollectionKeyChangeEventArgs : System.EventArgs
  {
    /// <summary>
    /// KeyChange item index 
    /// </summary>
    public readonly int Index;
    /// <summary>
    /// Value of the original KeyChange item
    /// </summary>
    public readonly Object OldKey;
    /// <summary>
    /// Value of the new KeyChange item
    /// </summary>
    public readonly Object NewKey;

    /// <summary>
    /// Constructor for a KeyChange event
    /// </summary>
    /// <param name="index">index of the item being changed</param>
    /// <param name="oldKey">Value of the original item to be changed</param>
    /// <param name="newKey">Value of the new item</param>
    public SolmetorCollectionKeyChangeEventArgs(int index, Object oldKey, Object newKey)
    {
      this.Index = index;
      this.OldKey = oldKey;
      this.NewKey = newKey;
    }
  }
}
