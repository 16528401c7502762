/*
 * Holds an ordered array of composite subregions as one editable graphic, and provides the
 * editing, locking and change notification shared by the composite graphics. Constructors and
 * Initialize copy incoming subregions through CloneSubregions. The Insert and Set helpers build
 * new subregions from plain shapes and splice them in. The mutators call CheckLock before changing
 * state and raise OnPropertyChanged afterwards. Most rebuild mSubRegions as a new array, but
 * SetSubregionOperation and _SetSubregion change the existing one. Binary reading and writing hand
 * the subregion list to SolmetorCompositeRegionEditor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Graphic
{
  [Serializable]
  [System.Runtime.InteropServices.Guid("93CEB443-71E1-4C21-A3B1-5DEE34402EFB")]
  public abstract class SolmetorGraphicCompositeBase : SolmetorGraphic, ISolmetorEditableGraphic
  {
    /// <summary>
    /// The constructors, Initialize and the Subregions setter all put an empty array in place of
    /// null.
    /// </summary>
    SolmetorCompositeSubregion[] mSubRegions;

    private SolmetorEditFlags mEditFlags;

    internal SolmetorGraphicCompositeBase(IspReader br)
    {
      // ValidEditFlags is virtual, so this call in the base constructor already uses the derived
      // override. For example, a masked region starts with Size and Bend.
      EditFlags = ValidEditFlags;
      ReadBinary(br);
    }

    public SolmetorGraphicCompositeBase(SolmetorCompositeSubregion[] subRegions)
    {
      EditFlags = ValidEditFlags;
      mSubRegions = CloneSubregions(subRegions);
    }

    /// <summary>
    /// The edit flags are reset to the full valid set rather than taken from graphic. The
    /// subregions are copied without Ext.
    /// </summary>
    public SolmetorGraphicCompositeBase(SolmetorGraphicCompositeBase graphic)
      : base((SolmetorGraphic)graphic)
    {
      EditFlags = ValidEditFlags;
      mSubRegions = CloneSubregions(graphic.Subregions);
    }

    public SolmetorGraphicCompositeBase(SolmetorCellLocation cellLocation, SolmetorCompositeSubregion[] subRegions, string label) : base(cellLocation, label)
    {
      EditFlags = ValidEditFlags;
      mSubRegions = CloneSubregions(subRegions);
    }

    public SolmetorGraphicCompositeBase()
    {
        Initialize(0, 0, new SolmetorCompositeSubregion[0], string.Empty);           
    }

    /// <summary>
    /// Replaces the cell location, subregions and label in one locked step and raises a single
    /// change notification with a null name.
    /// </summary>
    public void Initialize(int cellRow,
                            int cellCol,
                            SolmetorCompositeSubregion[] subRegions, 
                            string Label)
    {
      CheckLock();
      EditFlags = ValidEditFlags;
      mCellLocation = new SolmetorCellLocation(cellRow, cellCol);
      mSubRegions = CloneSubregions(subRegions);
      mLabel = Label;
      OnPropertyChanged(null);
    }

    /// <summary>
    /// A null array yields an empty one. Each element is rebuilt by the copy constructor, so the
    /// result shares no subregion objects with value.
    /// </summary>
    static SolmetorCompositeSubregion[] CloneSubregions(SolmetorCompositeSubregion[] value, bool copyExt)
    {
      if (value == null)
      {
        return new SolmetorCompositeSubregion[0];
      }
      return value.Select(delegate(SolmetorCompositeSubregion sub) { return new SolmetorCompositeSubregion(sub, copyExt); }).ToArray();
    }

    static SolmetorCompositeSubregion[] CloneSubregions(SolmetorCompositeSubregion[] value)
    {
      return CloneSubregions(value, false);
    }

    internal override float[] InternalData
    {
      get
      {
        return null;
      }
    }

    /// <summary>
    /// The getter returns the stored array itself, so changes made to its elements bypass CheckLock
    /// and raise no notification.
    /// </summary>
    public SolmetorCompositeSubregion[] Subregions
    {
      get
      {
        return mSubRegions;
      }
      set
      {
        CheckLock();
        // Unlike the constructors, this setter keeps the caller's array as is, without copying it.
        // A null array becomes empty.
        mSubRegions = value ?? new SolmetorCompositeSubregion[0];
        OnPropertyChanged("SubRegions");
      }
    }

    /// <summary>
    /// A negative index appends. Example: index -1 on 3 subregions puts the new one at position 3.
    /// Any other index goes to List.Insert, which throws for an index greater than the count.
    /// </summary>
    private void _InsertSubregion(int index, SolmetorCompositeSubregion subRegion)
    {
      CheckLock();
      List<SolmetorCompositeSubregion> l = new List<SolmetorCompositeSubregion>(mSubRegions);
      if (index < 0)
      {
        l.Add(subRegion);
      }
      else
      {
        l.Insert(index, subRegion);
      }
      mSubRegions = l.ToArray();
      OnPropertyChanged("InsertSubRegion");
    }

    /// <summary>
    /// Returns the exact subregion object that was stored, so the caller can reach its graphic
    /// afterwards.
    /// </summary>
    public SolmetorCompositeSubregion InsertRegion(int index, SolmetorGraphicRegion region, SolmetorCompositeOperation operation)
    {
      SolmetorCompositeSubregion subregion = new SolmetorCompositeSubregion(region, operation);
      _InsertSubregion(index, subregion);
      return subregion;
    }

    public SolmetorCompositeSubregion InsertCircle(int index, SolmetorGraphicCircle circle, SolmetorCompositeOperation operation)
    {
      SolmetorCompositeSubregion subregion = new SolmetorCompositeSubregion(circle, operation);
      _InsertSubregion(index, subregion);
      return subregion;
    }

    public SolmetorCompositeSubregion InsertAnnulus(int index, SolmetorGraphicAnnulus annulus, SolmetorCompositeOperation operation)
    {
      SolmetorCompositeSubregion subregion = new SolmetorCompositeSubregion(annulus, operation);
      _InsertSubregion(index, subregion);
      return subregion;
    }

    public SolmetorCompositeSubregion InsertPolygon(int index, SolmetorGraphicPolygon polygon, SolmetorCompositeOperation operation)
    {
      SolmetorCompositeSubregion subregion = new SolmetorCompositeSubregion(polygon, operation);
      _InsertSubregion(index, subregion);
      return subregion;
    }

    public void ClearSubregions()
    {
      CheckLock();
      mSubRegions = new SolmetorCompositeSubregion[0];
      OnPropertyChanged("DeleteSubRegion");
    }

    /// <summary>
    /// An out-of-range index makes RemoveAt throw before mSubRegions changes. This method may
    /// remove the last remaining subregion.
    /// </summary>
    public void DeleteSubregionByIndex(int index)
    {
      CheckLock();
      List<SolmetorCompositeSubregion> l = new List<SolmetorCompositeSubregion>(mSubRegions);
      l.RemoveAt(index);
      mSubRegions = l.ToArray();
      OnPropertyChanged("DeleteSubRegion");
    }

    /// <summary>
    /// Count must not be negative, the range must fit, and at least one subregion must remain.
    /// Example: with 3 subregions, index 1 and count 2 leave 1 and succeed, while count 3 leaves 0
    /// and throws. All checks run before the array is touched.
    /// </summary>
    public void DeleteSubregions(int index, int count)
    {
      CheckLock();
      if (count < 0)
      {
        throw new InvalidOperationException();
      }
      if (index < 0 || index + count > mSubRegions.Length)
      {
        throw new IndexOutOfRangeException();
      }
      int newCount = mSubRegions.Length - count;
      if (newCount < 1)
      {
        throw new InvalidOperationException();
      }
      List<SolmetorCompositeSubregion> l = new List<SolmetorCompositeSubregion>(mSubRegions);
      l.RemoveRange(index, count);
      mSubRegions = l.ToArray();
      OnPropertyChanged("SubRegions");
    }

    /// <summary>
    /// Matches by reference and removes only the first match. If nothing matches, the array is
    /// unchanged and no notification is raised.
    /// </summary>
    public void DeleteSubregion(SolmetorCompositeSubregion subRegion)
    {
      CheckLock();
      List<SolmetorCompositeSubregion> l = new List<SolmetorCompositeSubregion>(mSubRegions);
      for (int i = 0; i < l.Count; ++i)
      {
        if (l[i] == subRegion)
        {
          l.RemoveAt(i);
          mSubRegions = l.ToArray();
          OnPropertyChanged("DeleteSubRegion");
          return;
        }
      }
    }

    /// <summary>
    /// Changes the stored subregion in place instead of replacing the array.
    /// </summary>
    public void SetSubregionOperation(int index, SolmetorCompositeOperation operation)
    {
      CheckLock();
      mSubRegions[index].Operation = operation;
      OnPropertyChanged("SubRegionOperation");
    }

    public SolmetorCompositeOperation GetSubregionOperation(int index)
    {
      return mSubRegions[index].Operation;
    }

    /// <summary>
    /// Overwrites one slot of the existing array. An out-of-range index throws before the
    /// notification.
    /// </summary>
    private void _SetSubregion(int index, SolmetorCompositeSubregion subRegion)
    {
      CheckLock();
      mSubRegions[index] = subRegion;
      OnPropertyChanged("SetSubRegion");
    }

    /// <summary>
    /// Keeps the operation already at that index. GetSubregionOperation throws for a bad index
    /// before anything is replaced.
    /// </summary>
    public void SetSubregionRegion(int index, SolmetorGraphicRegion region)
    {
      SolmetorCompositeOperation operation = GetSubregionOperation(index);
      _SetSubregion(index, new SolmetorCompositeSubregion(region, operation));
    }

    public void SetSubregionCircle(int index, SolmetorGraphicCircle circle)
    {
      SolmetorCompositeOperation operation = GetSubregionOperation(index);
      _SetSubregion(index, new SolmetorCompositeSubregion(circle, operation));
    }

    public void SetSubregionAnnulus(int index, SolmetorGraphicAnnulus annulus)
    {
      SolmetorCompositeOperation operation = GetSubregionOperation(index);
      _SetSubregion(index, new SolmetorCompositeSubregion(annulus, operation));
    }

    public void SetSubregionPolygon(int index, SolmetorGraphicPolygon polygon)
    {
      SolmetorCompositeOperation operation = GetSubregionOperation(index);
      _SetSubregion(index, new SolmetorCompositeSubregion(polygon, operation));
    }

    /// <summary>
    /// Derived classes override this to widen the set. It is both the initial value and the mask
    /// for EditFlags.
    /// </summary>
    protected virtual SolmetorEditFlags ValidEditFlags
    {
      get 
      { 
        return SolmetorEditFlags.Location | 
               SolmetorEditFlags.Rotation | 
               SolmetorEditFlags.AddItem |
               SolmetorEditFlags.DeleteItem |
               SolmetorEditFlags.EditItem;
      }
    }

    public SolmetorEditFlags EditFlags
    {
      get
      {
        return mEditFlags;
      }
      set
      {
        CheckLock();
        // Flags outside ValidEditFlags are dropped silently. Example: on a plain composite,
        // Location | Size stores only Location.
        mEditFlags = value & ValidEditFlags;
        OnPropertyChanged("EditFlags");
      }
    }

    SolmetorEditFlags ISolmetorEditableGraphic.EditFlags
    {
      get { return mEditFlags; }
    }

    /// <summary>
    /// Always returns an empty rectangle.
    /// </summary>
    Rectangle ISolmetorEditableGraphic.EditBounds
    {
      get { return Rectangle.Empty; }
    }

    /// <summary>
    /// The subregions are copied without their Ext values. The Ext of the graphic itself is then
    /// taken from the source, and one notification with a null name covers all changes.
    /// </summary>
    void ISolmetorEditableGraphic.CopyFrom(ISolmetorEditableGraphic source)
    {
      SolmetorGraphicCompositeBase sourceGraphic = CheckCopy<SolmetorGraphicCompositeBase>(source);
      CopyFrom(source);
      mSubRegions = CloneSubregions(sourceGraphic.mSubRegions);
      mEditFlags = sourceGraphic.mEditFlags;
      Ext = sourceGraphic.Ext;
      OnPropertyChanged(null);
    }

    /// <summary>
    /// The base header is read first. A label follows the subregion list only when bit 256 of Flags
    /// is set.
    /// </summary>
    internal override void ReadBinary(IspReader br)
    {
      base.ReadBinary(br);
      mSubRegions = SolmetorCompositeRegionEditor.ReadSubRegionList(br);
      if ((Flags & 256) > 0)
      {
        mLabel = br.ReadLabel();
      }
    }

    /// <summary>
    /// The header is composed before the payload, so dataContentSize must equal the bytes that
    /// follow: the command word and the subregion list within the 8-plus-list total.
    /// </summary>
    internal override void WriteBinary(IspWriter bw)
    {
      short subPriority = 0;
      int dataContentSize = 8 + SolmetorCompositeRegionEditor.SubRegionListBufferSize(mSubRegions);
      bw.Compose(IspMsgType.EditCompositeRegionEvent, subPriority, this.CellLocation, dataContentSize);
      bw.Write((uint)1);  // Command Type: Set
      SolmetorCompositeRegionEditor.WriteSubRegionList(mSubRegions, bw);
    }
  }
}
