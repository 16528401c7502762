using System;
using System.Collections;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.PixelMap
{
  /// <summary>
  /// A Private interface class for the CogPixelMap that provides UI State
  /// for controls, a collection interface support, and change events when 
  /// needed.
  /// </summary>
  internal class CogPixelMapPrivate : CogChangedEventBase, ICollection, ICogCollectionEvents, IDisposable
  {
    #region Public Interface

    /// <summary>
    /// The maximum values must be computed before the points are loaded, because each loaded point
    /// copies them.
    /// </summary>
    public CogPixelMapPrivate(CogPixelMapTool value)
    {
      mTool = value;
      mPixelMap = mTool.RunParams;

      mPixelMapOrGridFlag = new CogInUseFlag();

      // before we attach to the statics, we need to 
      // initialize the max values
      maxInGrey = PixMapHelpers.MaxGreyFromDepth(mPixelMap.GetInputDepth());
      maxOutGrey = PixMapHelpers.MaxGreyFromDepth(mPixelMap.OutputDepth);

      // Subscribe to change events
      mPixelMap.Changed += new CogChangedEventHandler(mPixelMap_Changed);

      // initialize the auto compute state
      this.mAutoComputeEnabled = mPixelMap.AutoComputeEnabled;

      // Bring out initial state into this reference point
      LoadReferencePoints();
    }

    private void LoadReferencePoints()
    {
      // if we have reference points initialized, then go ahead and load them.
      if (mPixelMap.NumReferencePoints != 0)
      {
        double x, y;
        for (int i = 0; i < mPixelMap.NumReferencePoints; i++)
        {
          mPixelMap.GetReferencePoint(i, out x, out y);
          ReferencePoint rp = new ReferencePoint(x, y);
          rp.MaxInGrey = maxInGrey;
          rp.MaxOutGrey = maxOutGrey;
          rp.Changed += new CogChangedEventHandler(refp_Changed);

          RefPoints.Add(rp);
        }
      }
    }

    public int SelectedIndex
    {
      get
      {
        return mSelectedIndex;
      }
      set
      {
        // Setting the same value raises no event, so the selection echo between views stops once
        // both sides agree.
        if (value == mSelectedIndex)
          return;

        mSelectedIndex = value;

        OnChanged(SfSelectedIndex);
      }
    }

    public bool Electric
    {
      get
      {
        return mElectric;
      }
      set
      {
        mElectric = value;
      }
    }

    public CogPixelMap PixelMap
    {
      get
      {
        return mPixelMap;
      }
    }

    public int MaxInGrey
    {
      get
      {
        return maxInGrey;
      }
    }

    public int MaxOutGrey
    {
      get
      {
        return maxOutGrey;
      }
    }

    public bool AutoComputeEnabled
    {
      get
      {
        return mAutoComputeEnabled;
      }
    }

    #endregion Public Interface

    #region Changed Event Handling

    /// <summary>
    /// The guard keeps this write-back from running while points are being rebuilt from the pixel
    /// map itself, which would otherwise loop back into the map.
    /// </summary>
    private void refp_Changed(object sender, CogChangedEventArgs e)
    {
      // Refresh the pixelmap with these new reference point values
      if (!mPixelMapOrGridFlag.InUse)
      {
        using (mPixelMapOrGridFlag.StartUsing())
        {
          // Right now we only get one change at a time from each
          // reference point, so it doesn't make sense to perform
          // all of the sets.
          int index;
          ReferencePoint rp = (ReferencePoint)sender;
          // This is the point's position in the list, which is assumed to match its index in the
          // pixel map.
          index = this.IndexOf(rp);

          if ((e.StateFlags & ReferencePoint.SfX) != 0)
            mPixelMap.SetReferencePointInput(index, rp.X);

          if ((e.StateFlags & ReferencePoint.SfY) != 0)
            mPixelMap.SetReferencePointOutput(index, rp.Y);
        }
      }
    }

    private void mPixelMap_Changed(object sender, CogChangedEventArgs e)
    {
      // IDepth
      if ((e.StateFlags & SfPixelMapInputDepth) != 0)
      {
        // update ourself, if we have to..
        maxInGrey = PixMapHelpers.MaxGreyFromDepth(mPixelMap.GetInputDepth());

        // update the reference points, but don't notify them yet..
        int i;
        // Updating a point's maximum raises only its Abs flag, which refp_Changed ignores, so the
        // pixel map is not written back here.
        for (i = 0; i < RefPoints.Count; i++)
        {
          ((ReferencePoint)RefPoints[i]).MaxInGrey = maxInGrey;
        }
        OnChanged(CogPixelMapPrivate.SfMaxInGrey);
      }

      // MaxOut
      if ((e.StateFlags & SfPixelMapOutputDepth) != 0)
      {
        // update ourself, if we have to..
        maxOutGrey = PixMapHelpers.MaxGreyFromDepth(mPixelMap.OutputDepth);

        // update the reference points, but don't notify them yet..
        int i;
        for (i = 0; i < RefPoints.Count; i++)
        {
          ((ReferencePoint)RefPoints[i]).MaxOutGrey = maxOutGrey;
        }
        OnChanged(CogPixelMapPrivate.SfMaxOutGrey);
      }

      // auto compute enabled
      if ((e.StateFlags & SfPixelMapAutoComputeEnabled) != 0)
      {
        this.mAutoComputeEnabled = this.mPixelMap.AutoComputeEnabled;
        OnChanged(CogPixelMapPrivate.SfAutoComputeEnabled);
      }

      // Reference Point Magnitude
      if ((e.StateFlags & SfPixelMapReferencePoints) != 0)
      {
        if (!mPixelMapOrGridFlag.InUse)
        {
          // The whole list is rebuilt through Clear and Add. Under the guard, Add does not write
          // the points back to the pixel map. Each Add still clears the selection.
          using (mPixelMapOrGridFlag.StartUsing())
          {
            // create collection wrappers!
            int numPoints = 0;

            // Clear
            Clear();

            // Load
            numPoints = mPixelMap.NumReferencePoints;
            double inGrey, outGrey;
            for (int i = 0; i < numPoints; i++)
            {
              mPixelMap.GetReferencePoint(i, out inGrey, out outGrey);
              ReferencePoint rp = new ReferencePoint(inGrey, outGrey);
              rp.MaxInGrey = maxInGrey;
              rp.MaxOutGrey = maxOutGrey;
              Add(rp);
            }
          }
        }

        // Got to Re-Run if we are electric and have to Recompute
        if (mElectric && !mPixelMap.AutoComputeEnabled)
          mTool.Run();
      }
      // Reference Point Changes
      else if ((e.StateFlags & SfPixelMapReferencePointInput) != 0 ||
                (e.StateFlags & SfPixelMapReferencePointOutput) != 0)
      {
        if (!mPixelMapOrGridFlag.InUse)
        {
          using (mPixelMapOrGridFlag.StartUsing())
          {
            //
            // don't really know which points changed, so we have to update them all..
            // we don't know if there are any new ones
            //
            int numPoints = mPixelMap.NumReferencePoints;
            double inGrey, outGrey;
            // This assumes the pixel map has no more points than the local list, or the list
            // access throws. X and Y raise events only when a value actually changes.
            for (int i = 0; i < numPoints; i++)
            {
              mPixelMap.GetReferencePoint(i, out inGrey, out outGrey);
              ReferencePoint rp = (ReferencePoint)RefPoints[i];
              rp.X = inGrey;
              rp.Y = outGrey;
            }
          }
        }

        // Got to Re-Run if we are electric and have to Recompute
        if (mElectric && !mPixelMap.AutoComputeEnabled)
          mTool.Run();
      }
    }

    #endregion Changed Event Handling

    #region ICollection Interface

    /// <summary>
    /// The insert event index is the old count, because the point is appended. Adding always clears
    /// the selection, and Insert ignores its index and appends too.
    /// </summary>
    public void Add(object value)
    {
      // Add this point to collection..
      ReferencePoint refp = (ReferencePoint)value;

      CogCollectionInsertEventArgs e = new CogCollectionInsertEventArgs(
        this.RefPoints.Count, value);

      RefPoints.Add(refp);

      // Register
      refp.Changed += new CogChangedEventHandler(refp_Changed);

      // Fire insert notification
      this.InsertedItem(this, e);

      // Update the input CogPixelMap to match
      if (!mPixelMapOrGridFlag.InUse)
      {
        using (mPixelMapOrGridFlag.StartUsing())
        {
          mPixelMap.AddReferencePoint(refp.X, refp.Y);
        }
      }

      // deselect
      this.SelectedIndex = -1;
    }

    public void Insert(int index, object value)
    {
      this.Add(value);
    }

    /// <summary>
    /// The point is detached and removed before RemovedItem fires, and the pixel map is updated
    /// last. This throws on an index out of range or when nothing has subscribed to RemovedItem.
    /// </summary>
    public void RemoveAt(int index)
    {
      ReferencePoint point = (ReferencePoint)RefPoints[index];

      // Unregister
      point.Changed -= new CogChangedEventHandler(refp_Changed);

      RefPoints.RemoveAt(index);

      // Fire removed notification
      CogCollectionRemoveEventArgs e = new CogCollectionRemoveEventArgs(
        index, point);

      this.RemovedItem(this, e);

      // Update the input CogPixelMap to match
      if (!mPixelMapOrGridFlag.InUse)
      {
        using (mPixelMapOrGridFlag.StartUsing())
        {
          mPixelMap.DeleteReferencePoint(index);
        }
      }
    }

    public int IndexOf(object value)
    {
      return RefPoints.IndexOf(value);
    }

    public void Move(int from, int to)
    {
      // UnImplemented:
    }

    public event EventHandler Clearing;
    public event EventHandler Cleared;

    public void OnClearing()
    {
      if (Clearing != null)
      {
        Clearing(this, new EventArgs());
      }
    }

    public void OnCleared()
    {
      if (Cleared != null)
      {
        Cleared(this, new EventArgs());
      }
    }

    /// <summary>
    /// The points are detached before the list is emptied. The pixel map is not touched here.
    /// </summary>
    public void Clear()
    {
      foreach (object item in RefPoints)
      {
        ((ReferencePoint)item).Changed -= new CogChangedEventHandler(refp_Changed);
      }

      OnClearing();
      // clear it
      RefPoints.Clear();
      OnCleared();
    }

    #endregion ICollection Interface

    #region ICogCollectionEvents Interface Support

    public event CogCollectionInsertEventHandler InsertedItem;
    public event CogCollectionInsertEventHandler InsertingItem;
    public event CogCollectionRemoveEventHandler RemovedItem;
    public event CogCollectionRemoveEventHandler RemovingItem;
    public event CogCollectionReplaceEventHandler ReplacedItem;
    public event CogCollectionReplaceEventHandler ReplacingItem;
    public event CogCollectionMoveEventHandler MovedItem;
    public event CogCollectionMoveEventHandler MovingItem;

    #endregion

    #region Hidden Collection Interfaces

    public void CopyTo(Array array, int index)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    public int Count
    {
      get { return RefPoints.Count; }
    }

    public bool IsSynchronized
    {
      get { throw new Exception("The method or operation is not implemented."); }
    }

    public object SyncRoot
    {
      get { throw new Exception("The method or operation is not implemented."); }
    }

    public IEnumerator GetEnumerator()
    {
      return RefPoints.GetEnumerator();
    }

    public IEnumerator GetEnumerator(int index, int count)
    {
      return RefPoints.GetEnumerator(index, count);
    }
    #endregion


    #region Internal Data etc.
    // We need references to the publicly accessible CogPixelMap and its 
    // parent Tool.
    private CogPixelMapTool mTool;
    private CogPixelMap mPixelMap;

    // Collection of currently attached reference points..
    private ArrayList RefPoints = new ArrayList();

    // Cached max values
    private int maxInGrey;
    private int maxOutGrey;

    // Change notifications out flags
    private const long Sf0 = 0x0001;
    public const long SfMaxOutGrey = 0x0002;
    public const long SfMaxInGrey = 0x0004;
    public const long SfPixelMap = 0x0008;
    public const long SfSelectedIndex = 0x0010;
    public const long SfAutoComputeEnabled = 0x0020;

    // Change notification flags raised by the CogPixelMap
    private const long SfPixelMapReferencePoints = 0x0001;
    private const long SfPixelMapOutputDepth = 0x0002;
    private const long SfPixelMapInputDepth = 0x0004;
    private const long SfPixelMapReferencePointInput = 0x0040;
    private const long SfPixelMapReferencePointOutput = 0x0080;
    private const long SfPixelMapAutoComputeEnabled = 0x0200;

    private int mSelectedIndex = -1;
    private bool mElectric;
    private CogInUseFlag mPixelMapOrGridFlag;
    private bool mAutoComputeEnabled = true;
    #endregion

    #region IDisposable Members

    /// <summary>
    /// Detaching the pixel map handler is what lets the tool's run parameters release this object.
    /// </summary>
    void IDisposable.Dispose()
    {
      foreach (object item in RefPoints)
      {
        // this should not require an update to the grid, as there 
        // is no interface to free the grid..
        ((ReferencePoint)item).Changed -= new CogChangedEventHandler(refp_Changed);
      }

      // unreference myself
      mPixelMap.Changed -= new CogChangedEventHandler(this.mPixelMap_Changed);
    }

    #endregion
  }
}
