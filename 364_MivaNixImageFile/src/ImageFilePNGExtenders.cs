/*
 * Makes the PNG file usable as a read-only image list. Copying and enumeration each read Count,
 * then fetch every image by index through GetItem, and a debugger view turns the images into an
 * array.
 */
namespace MivaNix.ImageFile
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  
  public sealed partial class ImageFilePNG
  {
    #region IReadOnlyList<IImage> implementation
    /// <inheritdoc/>
    public void CopyTo(global::MivaNix.IImage[] array, int arrayIndex)
    {
      if (array is null)
      {
        throw new System.ArgumentNullException(nameof(array));
      }
      if (arrayIndex < 0 || arrayIndex > array.Length)
      {
        throw new System.ArgumentOutOfRangeException(nameof(arrayIndex));
      }
      // All the room is checked before anything is written. For example, index 3 in a length-5
      // array leaves 2 slots, so a 3-image file throws and leaves the array untouched.
      if (array.Length - arrayIndex < Count)
      {
        throw new System.ArgumentOutOfRangeException(nameof(arrayIndex));
      }

      var count = Count;
      for (var i = 0; i < count; ++i)
      {
        array[arrayIndex + i] = GetItem(i);
      }
    }

    /// <inheritdoc/>
    public IEnumerator<global::MivaNix.IImage> GetEnumerator()
    {
      // Count is read once, so each step doesn't make another native call; images are fetched only
      // as the caller advances.
      var count = Count;
      for (var i = 0; i < count; ++i)
      {
        yield return GetItem(i);
      }
    }
    #endregion
    
    #region IEnumerable<IImage> implementation
    /// <inheritdoc/>
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
    #endregion
  }
  
  public sealed partial class ImageFilePNG
  {
    internal class DebugView
    {
      private System.Collections.Generic.IEnumerable<global::MivaNix.IImage> _target;
    
      public DebugView(System.Collections.Generic.IEnumerable<global::MivaNix.IImage> t)
      {
        _target = t;
      }
      
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.RootHidden)]
      public global::MivaNix.IImage[] Items
      {
        get
        {
          // A null target gives an empty array rather than throwing in the debugger.
          return _target != null ? _target.ToArray() : new global::MivaNix.IImage[0];
        }
      }
    }
  }
}
