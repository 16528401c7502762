namespace Cognex.InSight.Graphic
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Linq;
  using System.Runtime.InteropServices;

  using Cognex.InSight;

  /// <summary>
  /// Graphics are kept in a hash array keyed by cell location hash, so each cell's graphics can be
  /// found as one contiguous run.
  /// </summary>
  [Serializable]
  [Guid("4EE82051-2F1C-4db2-8CEF-97B2B6ADAFA5")]
  [DebuggerStepThrough]
  public sealed class SolmetorGraphicCollection : IEnumerable<SolmetorGraphic>
  {
    // list of graphics
    private readonly Cognex.Telvaren.Data.Implementation.TelvarenHashArray mGraphics;

    internal SolmetorGraphicCollection() 
    {
      mGraphics = new Cognex.Telvaren.Data.Implementation.TelvarenHashArray();
    }

    internal SolmetorGraphicCollection(SolmetorGraphicCollection other)
      : this()
    {
      foreach (SolmetorGraphic graphic in other.mGraphics)
        mGraphics.Add (((graphic) is IDisposable) ? graphic.Clone() : graphic);
    }

    // total number of graphics in the system 
    public int Count
    {
      get
      {
        return this.mGraphics.Count;
      }
    } // end Count

    // indexer for graphic.
    public SolmetorGraphic this[int index]
    {
      get
      {
        return (SolmetorGraphic)this.mGraphics[index];
      }
    } // end this[]

    [EditorBrowsable(EditorBrowsableState.Never)]
    public SolmetorGraphic[] Items
    {
      get
      {
        var retValue = new SolmetorGraphic[Count];
        this.mGraphics.CopyTo(retValue, 0);
        return retValue;
      }
    }

    internal delegate bool RemoveAllPredicate(SolmetorGraphic graphic);

    internal void Add(SolmetorGraphic graphic) 
    {
      mGraphics.Add(graphic);
    }

    internal void RemoveFlyoverGraphics() 
    {
      // Iterates from the end so RemoveAt does not shift indexes that have not been visited yet.
      for (int i = this.mGraphics.Count-1; i >= 0; i--)
      {
        // Flyover graphics are always in the "result" cell of image sources, but
        // may also be copied to "modelResult" by e.g. SolmetorFindPatCmd.
        SolmetorGraphic graphic = this.mGraphics [i] as SolmetorGraphic;
        if (graphic != null && graphic.IsFlyover)
          if (!graphic.CellLocation.Equals (SolmetorCellLocation.PropertySheet))
            this.mGraphics.RemoveAt (i);
      }
    }

    // Remove all graphics in the given cell location.
    internal void RemoveAll(SolmetorCellLocation location) 
    {
      // Graphics are matched by location hash only, so two locations with the same hash are
      // removed together.
      this.mGraphics.RemoveAll(location.GetHashCode());
    }

    // Remove all graphics in the given cell location with given Hash Code .
    internal void RemoveAll(int hashCode)
    {
      this.mGraphics.RemoveAll(hashCode);
    }

    // Remove matching graphics in the given cell location.
    internal void RemoveAll (SolmetorCellLocation location, Func<SolmetorGraphic ,bool> predicate)
    {
      if (predicate == null)
        throw new ArgumentNullException("predicate");

      // Iterates over a separate collection so that removing from mGraphics does not disturb the
      // enumeration.
      var graphics = GetCellGraphics (location);
      foreach (var graphic in graphics)
        if (predicate (graphic))
          mGraphics.Remove (graphic);
    }

    [ComVisible(false)]
    internal int GetCellGraphicsCount(SolmetorCellLocation location) 
    {
      int count;
      // Only the count is used here; the starting index is discarded.
      this.mGraphics.IndexOfAll(location.GetHashCode(), out count);
      return count;
    }

    /// <summary>
    /// DispId -4 exposes this enumerator to COM as the standard enumerator for the collection.
    /// </summary>
    [System.Runtime.InteropServices.DispId(-4)]
    System.Collections.IEnumerator 
      System.Collections.IEnumerable.GetEnumerator()
    {
      return this.GetEnumerator();
    }

    public IEnumerator<SolmetorGraphic> GetEnumerator()
    {
      return this.mGraphics.Cast<SolmetorGraphic>().GetEnumerator();
    }

    public SolmetorGraphicCollection GetCellGraphics(string location)
    {
      return GetCellGraphics (new SolmetorCellLocation (location));
    }

    // Get all the graphics in the given cell location.
    [ComVisible(false)]
    public SolmetorGraphicCollection GetCellGraphics(SolmetorCellLocation location) 
    {
      var graphics = new SolmetorGraphicCollection();
      int count;
      // IndexOfAll returns the first index for the hash, and the matches lie in consecutive slots
      // from there. For an empty cell count is 0 and the result is empty.
      var index = this.mGraphics.IndexOfAll(location.GetHashCode(), out count);
      while (count-- > 0) 
      {
        graphics.Add(this[index]);
        index++;
      }
      return graphics;
    }

    /// <summary>
    /// Get the default graphic for a cell.
    /// </summary>
    /// <param name="location">The cell location.</param> 
    /// <returns>Returns null if no default edit graphic is present in the 
    /// cell. </returns>
    public SolmetorGraphic GetDefaultGraphic(string location)
    {
      return GetDefaultGraphic(new SolmetorCellLocation(location));
    }

    /// <summary>
    /// Get the default graphic for a cell.
    /// </summary>
    /// <param name="location">The cell location.</param> 
    /// <returns>Returns null if no default edit graphic is present in the 
    /// cell. </returns>
    [ComVisible(false)]
    public SolmetorGraphic GetDefaultGraphic(SolmetorCellLocation location)
    {
      int count;
      int index = this.mGraphics.IndexOfAll(location.GetHashCode(), out count);
      // Returns the first graphic in the cell flagged as the default edit, or null if none is
      // flagged.
      while (count-- > 0)
      {
        SolmetorGraphic content = this[index];
        if (content.IsDefaultEdit)
          return content;
        index++;
      }
      return null;
    }
  }
}
