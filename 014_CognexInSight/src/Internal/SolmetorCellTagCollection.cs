using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
  /// <summary>
  /// Collection of cell tags.
  /// </summary>
  [Serializable]
  [ComVisible(false)]
  public sealed class SolmetorCellTagCollection : IEnumerable
  {
    private readonly ArrayList mArray;
    /// <summary>
    /// Remembers the last hit so that nearby locations are found quickly. This makes the read-only
    /// indexers change state, so they are not thread-safe.
    /// </summary>
    private int _lastGetIndex;


    /// <summary>
    /// Constructor.
    /// </summary>
    public SolmetorCellTagCollection()
    {
      mArray = new ArrayList();
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="other">Tags to copy.</param>
    public SolmetorCellTagCollection(SolmetorCellTagCollection other)
    {
      mArray = new ArrayList();
      foreach(SolmetorCellTag tag in other)
      {
        // Every tag is deep-copied, so edits to the copy do not affect the source tags.
        mArray.Add(new SolmetorCellTag(tag));
      }
    }

    /// <summary>
    /// Size of collection.
    /// </summary>
    public int Count
    {
      get { return mArray.Count; }
    }

    /// <summary>
    /// Get a indexed tag.
    /// </summary>
    /// <param name="index">Index of tag to get</param>
    /// <returns>Tag at the given index</returns>
    public SolmetorCellTag this[int index]
    {
      get
      {
        _lastGetIndex = index;
        return (SolmetorCellTag)mArray[index];
      }
    }

    /// <summary>
    /// Get the tag at a given location.
    /// </summary>
    /// <param name="location">Cell location to find tag for.</param>
    /// <returns>Tag that contains given cell</returns>
    public SolmetorCellTag this[SolmetorCellLocation location]
    {
      get
      {
        int count = mArray.Count;
        int lastIndex = _lastGetIndex;
        
        for ( int indexOffset = 0 ; indexOffset < count ; indexOffset++ )
        {
          // A circular scan starting at the last hit still checks every tag once. For example,
          // with 5 tags and a last hit of 3, the order is 3, 4, 0, 1, 2.
          int index = ( indexOffset + lastIndex ) % count;
          // If tags overlap, the first match in scan order wins, which depends on the last hit.
          if ((mArray[index] as SolmetorCellTag).CellRange.Contains(location))
          {
            _lastGetIndex = index;
            return mArray[index] as SolmetorCellTag;
          }
        }
        // With an empty collection the loop does not run, so no modulo by zero happens.
        _lastGetIndex = 0;
        return null;
      }
    }

    /// <summary>
    /// Add a cell tag to the collection.
    /// </summary>
    /// <param name="cellTag">Tag to add</param>
    public void Add(SolmetorCellTag cellTag)
    {
      mArray.Add(cellTag);
    }

    /// <summary>
    /// Remove all tags;
    /// </summary>
    public void Clear()
    {
      mArray.Clear();
    }

    /// <summary>
    /// Remove a tag from the collection.
    /// </summary>
    /// <param name="cellTag">Tag to remove</param>
    public void Remove(SolmetorCellTag cellTag)
    {
      mArray.Remove(cellTag);
    }

    /// <summary>
    /// Get the tag for the cell at a given location.
    /// </summary>
    /// <param name="cellLocation">Location of cell to search for.</param>
    /// <returns>tag</returns>
    public SolmetorCellTag ExtractCellTag(SolmetorCellLocation cellLocation)
    {
      foreach (SolmetorCellTag tag in this)
      {
        if (tag.CellRange.Contains(cellLocation))
        {
          SolmetorCellTag returnTag = new SolmetorCellTag(tag);
          returnTag.mCellRange = new SolmetorCellRange(cellLocation);
          return returnTag;
        }
      }
      // A location with no tag gets a new empty tag, so the result is never null.
      return new SolmetorCellTag(new SolmetorCellRange(cellLocation));
    }

    /// <summary>
    /// Extract all the cell tags in a given range.
    /// </summary>
    /// <param name="cellRange">Range of cells to extract.</param>
    /// <param name="addDefaultTags">Add default tags under space not specified in other tags.</param>
    /// <returns>The extracted tags</returns>
    public SolmetorCellTagCollection ExtractCellTags(SolmetorCellRange cellRange, bool addDefaultTags)
    {
      SolmetorCellTagCollection extracted = new SolmetorCellTagCollection();
      foreach (SolmetorCellTag tag in this)
      {
        SolmetorCellRange intersection = SolmetorCellRange.Intersect(cellRange, tag.CellRange);

        if (!intersection.IsEmpty)
        {
          SolmetorCellTag part = new SolmetorCellTag(tag);
          part.mCellRange = intersection;
          extracted.Add(part);
        }
      }

      if (addDefaultTags)
      {
        // Begins with the whole range and removes each tag's range, leaving the uncovered parts to
        // receive empty tags.
        SolmetorCellRange[] defaultTags = new SolmetorCellRange[] { cellRange };
        foreach (SolmetorCellTag tag in this)
        {
          ArrayList rebuild = new ArrayList();
          foreach (SolmetorCellRange defaultTag in defaultTags)
          {
            SolmetorCellRange[] subtract = SolmetorCellRange.Subtract(defaultTag, tag.CellRange);
            if (subtract != null)
            {
              rebuild.AddRange(subtract);
            }
          }
          defaultTags = (SolmetorCellRange[])rebuild.ToArray(typeof(SolmetorCellRange));
        }

        foreach (SolmetorCellRange tag in defaultTags)
        {
          extracted.Add(new SolmetorCellTag(tag));
        }
      }
      return extracted;
    }

    /// <summary>
    /// Apply a set of new tags to the current collection.
    /// New tags will replace current tag on a cell.
    /// </summary>
    /// <param name="newTags">Tags to apply</param>
    public void ApplyNewTags(SolmetorCellTagCollection newTags)
    {
      // Each new tag iterates over a fresh snapshot, because tags are removed and added during
      // the loop and pieces split off by an earlier new tag must be tested too.
      foreach (SolmetorCellTag newTag in newTags)
      {
        foreach (SolmetorCellTag tag in mArray.ToArray(typeof(SolmetorCellTag)))
        {
          SolmetorCellRange intersection = SolmetorCellRange.Intersect(tag.CellRange, newTag.CellRange);
          if (!intersection.IsEmpty)
          {
            // A tag fully covered by a new tag is dropped, and later new tags no longer see it.
            if (intersection == tag.CellRange)
            {
              Remove(tag);
            }
            else
            {
              SolmetorCellRange[] subtract = SolmetorCellRange.Subtract(tag.CellRange, newTag.CellRange);
              // A partly covered tag keeps the first remaining piece, and each other piece becomes
              // a copied tag.
              tag.mCellRange = subtract[0];
              for (int i = 1; i < subtract.Length; i++)
              {
                SolmetorCellTag temp = new SolmetorCellTag(tag);
                temp.mCellRange = subtract[i];
                Add(temp);
              }
            }
          }
        }
      }
      // The new tags themselves are added, not copies, so they become shared with newTags.
      foreach (SolmetorCellTag tag in newTags)
      {
        Add(tag);
      }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return mArray.GetEnumerator();
    }
  }
}
