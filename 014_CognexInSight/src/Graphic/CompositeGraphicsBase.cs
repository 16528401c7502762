using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Cognex.InSight;
using Cognex.InSight.Internal;
using System.Drawing;

namespace Cognex.InSight.Graphic
{
  /// <summary>
  /// Represents graphic objects comprised of many subregions.
  /// </summary>
  [GuidAttribute("93CEB443-71E1-4C21-A3B1-5DEE34402EFB")]
  [Serializable]
  public abstract class SolmetorGraphicCompositeBase:SolmetorGraphic, ISolmetorEditableGraphic
  {
    /// <summary>
    /// Set to an array by every constructor; Initialize and CloneSubregions never store null.
    /// </summary>
    private SolmetorCompositeSubregion[] mSubRegions = null;
    private SolmetorEditFlags mEditFlags;
    /// <summary>
    /// Never assigned, so EditBounds is always Rectangle.Empty.
    /// </summary>
    private readonly Rectangle mEditBounds = Rectangle.Empty;

    internal SolmetorGraphicCompositeBase(IspReader br)
    {
      // Set before ReadBinary, because the EditFlags setter masks the value with ValidEditFlags
      // from the subclass.
      EditFlags = ValidEditFlags;
      ReadBinary(br);
    }

    /// <summary>
    /// Constructs a SolmetorGraphicCompositeBase given a set of subregions.
    /// </summary>
    /// <param name="subRegions">an array of subregions</param>
    public SolmetorGraphicCompositeBase(SolmetorCompositeSubregion[] subRegions)
    {
      EditFlags = ValidEditFlags;
      // A null array becomes empty. Each subregion is copied, so the caller keeps its own
      // instances.
      mSubRegions = CloneSubregions(subRegions);
    }

    /// <summary>
    /// Copy constructor
    /// </summary>
    public SolmetorGraphicCompositeBase(SolmetorGraphicCompositeBase graphic)
      : base(graphic)
    {
      EditFlags = ValidEditFlags;
      mSubRegions = CloneSubregions(graphic.Subregions);
    }

    /// <summary>
    /// Constructs a SolmetorGraphicCompositeBase graphic given its CellLocation, set of subregions, and its label.
    /// </summary>
    /// <param name="cellLocation">location of cell that contains this graphic</param>
    /// <param name="subRegions">an array of subregions</param>
    /// <param name="label">graphic label</param>
    public SolmetorGraphicCompositeBase(SolmetorCellLocation cellLocation, SolmetorCompositeSubregion[] subRegions, String label)
      : base(cellLocation, label)
    {
      EditFlags = ValidEditFlags;
      mSubRegions = CloneSubregions(subRegions);
    }

    /// <summary>
    /// Constructs an empty SolmetorGraphicCompositeBase graphic.
    /// </summary>
    public SolmetorGraphicCompositeBase()
    {
      // Goes through Initialize, so CheckLock and a property-changed notification apply to the
      // empty graphic.
      Initialize(0, 0, new SolmetorCompositeSubregion[0], string.Empty);
    }

    /// <summary>
    /// Sets the position, set of subregions, and label of the graphic.
    /// </summary>
    /// <param name="cellRow">new row of the cell containing this graphic</param>
    /// <param name="cellCol">new column of the cell containing this graphic</param>
    /// <param name="subRegions">new subregions of graphic; this cannot be set to null </param>
    /// <param name="Label">new label for graphic</param>
    public void Initialize(int cellRow, int cellCol, SolmetorCompositeSubregion[] subRegions, String Label)
    {
      // Checked first so that a locked graphic is left unchanged.
      CheckLock();
      EditFlags = ValidEditFlags;
      mCellLocation = new SolmetorCellLocation(cellRow, cellCol);
      mSubRegions = CloneSubregions(subRegions);
      mLabel = Label;
      // Null signals that more than one property changed.
      OnPropertyChanged(null);
    }

    private SolmetorCompositeSubregion[] CloneSubregions(SolmetorCompositeSubregion[] value)
    {
      if (value == null)
      {
        return new SolmetorCompositeSubregion[0];
      }
      else
      {
        SolmetorCompositeSubregion[] newArray = new SolmetorCompositeSubregion[value.Length];
        int index = 0;
        // A null element throws here, because the copy constructor reads src.Operation.
        foreach (SolmetorCompositeSubregion subRegion in value)
          newArray[index++] = new SolmetorCompositeSubregion(subRegion);
        return newArray;
      }
    }

    internal override float[] InternalData
    {
      get { return null; }
    }

    /// <summary>
    /// Gets or sets the collection of subregion graphics that make up this graphic.
    /// </summary>
    public SolmetorCompositeSubregion[] Subregions
    {
      get { return mSubRegions; }
      set
      {
        CheckLock();
        // Stores the caller's array without copying it, so the caller shares it with this
        // graphic. A null array becomes empty.
        mSubRegions = value ?? new SolmetorCompositeSubregion[0];
        OnPropertyChanged(Internal.Resources.Strings.NL("SubRegions"));
      }
    }

    private void _InsertSubregion(int index, SolmetorCompositeSubregion subRegion)
    {
      CheckLock();
      List<SolmetorCompositeSubregion> regions = new List<SolmetorCompositeSubregion>(mSubRegions);
      // Any negative index appends to the end; an index greater than Count throws from
      // List.Insert.
      if (index < 0)
        regions.Add(subRegion);
      else
        regions.Insert(index, subRegion);
      // A new array is built on every edit, so an array reference obtained earlier from Subregions
      // does not see the change.
      mSubRegions = regions.ToArray();
      OnPropertyChanged(Internal.Resources.Strings.NL("InsertSubRegion"));
    }

    /// <summary>
    /// Inserts a region into the composite and specifies an operation between it and the other regions
    /// (add, subtract, intersect).
    /// </summary>
    /// <param name="index">index to place region, or -1 to add it at the end</param>
    /// <param name="region">the region to add</param>
    /// <param name="operation">compositing operation</param>
    public SolmetorCompositeSubregion InsertRegion(int index, SolmetorGraphicRegion region, SolmetorCompositeOperation operation)
    {
      // The Insert methods return the subregion that is now stored, so callers can later pass it
      // to DeleteSubregion, which matches by reference.
      SolmetorCompositeSubregion newSubRegion = new SolmetorCompositeSubregion(region, operation);
      _InsertSubregion(index, newSubRegion);
      return newSubRegion;
    }

    /// <summary>
    /// Inserts a circle into the composite and specifies an operation between it and the other regions
    /// (add, subtract, intersect).
    /// </summary>
    /// <param name="index">index to place circle, or -1 to add it at the end</param>
    /// <param name="circle">the circle to add</param>
    /// <param name="operation">compositing operation</param>
    public SolmetorCompositeSubregion InsertCircle(int index, SolmetorGraphicCircle circle, SolmetorCompositeOperation operation)
    {
      SolmetorCompositeSubregion newSubRegion = new SolmetorCompositeSubregion(circle, operation);
      _InsertSubregion(index, newSubRegion);
      return newSubRegion;
    }

    /// <summary>
    /// Inserts an annulus into the composite and specifies an operation between it and the other regions
    /// (add, subtract, intersect).
    /// </summary>
    /// <param name="index">index to place annulus, or -1 to add it at the end</param>
    /// <param name="annulus">the annulus to add</param>
    /// <param name="operation">compositing operation</param>
    public SolmetorCompositeSubregion InsertAnnulus(int index, SolmetorGraphicAnnulus annulus, SolmetorCompositeOperation operation)
    {
      SolmetorCompositeSubregion newSubRegion = new SolmetorCompositeSubregion(annulus, operation);
      _InsertSubregion(index, newSubRegion);
      return newSubRegion;
    }

    /// <summary>
    /// Inserts a polygon into the composite and specifies an operation between it and the other regions
    /// (add, subtract, intersect).
    /// </summary>
    /// <param name="index">index to place polygon, or -1 to add it at the end</param>
    /// <param name="polygon">the polygon to add</param>
    /// <param name="operation">compositing operation</param>
    public SolmetorCompositeSubregion InsertPolygon(int index, SolmetorGraphicPolygon polygon, SolmetorCompositeOperation operation)
    {
      SolmetorCompositeSubregion newSubRegion = new SolmetorCompositeSubregion(polygon, operation);
      _InsertSubregion(index, newSubRegion);
      return newSubRegion;
    }
    /// <summary> 
    /// Deletes all the subregions of the composite region. 
    /// </summary>
    public void ClearSubregions()
    {
      CheckLock();
      mSubRegions = new SolmetorCompositeSubregion[0];
      OnPropertyChanged(Internal.Resources.Strings.NL("DeleteSubRegion"));
    }

    /// <summary>
    /// Deletes a subregion of the composite.
    /// </summary>
    /// <param name="index">index of subregion to delete</param>
    public void DeleteSubregionByIndex(int index)
    {
      CheckLock();
      List<SolmetorCompositeSubregion> regions = new List<SolmetorCompositeSubregion>(mSubRegions);
      regions.RemoveAt(index);
      mSubRegions = regions.ToArray();
      OnPropertyChanged(Internal.Resources.Strings.NL("DeleteSubRegion"));
    }

    /// <summary>
    /// Deletes a subregion of the composite.
    /// </summary>
    /// <param name="subRegion">subregion to delete</param>
    public void DeleteSubregion(SolmetorCompositeSubregion subRegion)
    {
      CheckLock();
      List<SolmetorCompositeSubregion> regions = new List<SolmetorCompositeSubregion>(mSubRegions);
      for (int i = 0; i < regions.Count; i++)
      {
        // Matched by reference only. If nothing matches, the array and notifications are left
        // unchanged.
        if ((Object)regions[i] == (Object)subRegion)
        {
          regions.RemoveAt(i);
          mSubRegions = regions.ToArray();
          OnPropertyChanged(Internal.Resources.Strings.NL("DeleteSubRegion"));
          break;
        }
      }
    }

    /// <summary>
    /// Sets the compositing operation for the subregion at a specified index.
    /// </summary>
    /// <param name="index">the index of the subregion to change</param>
    /// <param name="operation">new compositing operation</param>
    public void SetSubregionOperation(int index, SolmetorCompositeOperation operation)
    {
      CheckLock();
      // Changes the stored subregion in place. That object may be shared with any caller that
      // holds it.
      mSubRegions[index].Operation = operation;
      OnPropertyChanged(Internal.Resources.Strings.NL("SubRegionOperation"));
    }

    /// <summary>
    /// Returns the compositing operation for the subregion at a specified index.
    /// </summary>
    /// <param name="index">the index of the subregion</param>
    public SolmetorCompositeOperation GetSubregionOperation(int index)
    {
      return mSubRegions[index].Operation;
    }

    private void _SetSubregion(int index, SolmetorCompositeSubregion subRegion)
    {
      CheckLock();
      mSubRegions[index] = subRegion;
      OnPropertyChanged(Internal.Resources.Strings.NL("SetSubRegion"));
    }

    /// <summary>
    /// Sets the region for the subregion at a specified index.
    /// </summary>
    /// <param name="index">the index of the region to change</param>
    /// <param name="region">new region at this location</param>
    /// <remarks>
    /// The subregion graphic's compositing operation is do not change
    /// </remarks>
    public void SetSubregionRegion(int index, SolmetorGraphicRegion region)
    {
      // Reading the old operation first also rejects an out-of-range index before a new subregion
      // is built.
      SolmetorCompositeOperation operation = GetSubregionOperation(index);
      _SetSubregion(index, new SolmetorCompositeSubregion(region, operation));
    }

    /// <summary>
    /// Sets the circle for the subregion at a specified index.
    /// </summary>
    /// <param name="index">the index of the circle to change</param>
    /// <param name="circle">new circle at this location</param>
    /// <remarks>
    /// The subregion graphic's compositing operation is do not change
    /// </remarks>
    public void SetSubregionCircle(int index, SolmetorGraphicCircle circle)
    {
      SolmetorCompositeOperation operation = GetSubregionOperation(index);
      _SetSubregion(index, new SolmetorCompositeSubregion(circle, operation));
    }

    /// <summary>
    /// Sets the annulus for the subregion at a specified index.
    /// </summary>
    /// <param name="index">the index of the annulus to change</param>
    /// <param name="annulus">new annulus at this location</param>
    /// <remarks>
    /// The subregion graphic's compositing operation is do not change
    /// </remarks>
    public void SetSubregionAnnulus(int index, SolmetorGraphicAnnulus annulus)
    {
      SolmetorCompositeOperation operation = GetSubregionOperation(index);
      _SetSubregion(index, new SolmetorCompositeSubregion(annulus, operation));
    }

    /// <summary>
    /// Sets the polygon for the subregion at a specified index.
    /// </summary>
    /// <param name="index">the index of the polygon to change</param>
    /// <param name="polygon">new polygon at this location</param>
    /// <remarks>
    /// The subregion graphic's compositing operation is do not change
    /// </remarks>
    public void SetSubregionPolygon(int index, SolmetorGraphicPolygon polygon)
    {
      SolmetorCompositeOperation operation = GetSubregionOperation(index);
      _SetSubregion(index, new SolmetorCompositeSubregion(polygon, operation));
    }

    #region ISolmetorEditableGraphic Implementation
    /// <summary>
    /// Gets the set of edit flags valid for this type of graphic.
    /// </summary>
    protected virtual SolmetorEditFlags ValidEditFlags
    {
      // Excludes Size and Bend; subclasses widen this set.
      get { return SolmetorEditFlags.Location | SolmetorEditFlags.Rotation | SolmetorEditFlags.AddItem | SolmetorEditFlags.DeleteItem | SolmetorEditFlags.EditItem; }
    }

    /// <summary>
    /// Gets the set of edit flags that determine edit capabilities for the graphic.
    /// </summary>
    public SolmetorEditFlags EditFlags
    {
      get { return mEditFlags; }
      set
      {
        CheckLock();

        // Flags outside ValidEditFlags are silently dropped.
        mEditFlags = value & ValidEditFlags;

        OnPropertyChanged(Internal.Resources.Strings.NL("EditFlags"));
      }
    }

    SolmetorEditFlags ISolmetorEditableGraphic.EditFlags
    {
      get { return mEditFlags; }
    }

    Rectangle ISolmetorEditableGraphic.EditBounds
    {
      get { return mEditBounds; }
    }
    #endregion // ISolmetorEditableGraphic Implementation

    #region SolmetorGraphic Overrides

    /// <summary>
    /// Reads the graphic, including the subregions, from a stream.
    /// </summary>
    /// <param name="br">input stream</param>
    internal override void ReadBinary(IspReader br)
    {
      base.ReadBinary(br);

      // The list is read immediately after the base header; the label comes only after it, and
      // only when the Label flag is set.
      mSubRegions = SolmetorCompositeRegionEditor.ReadSubRegionList(br);

      if ((Flags & (ushort)SolmetorGraphicFlags.Label) > 0)
        mLabel = br.ReadLabel();
    }

    /// <summary>
    /// Writes the graphic to an output stream.
    /// </summary>
    /// <param name="bw">output stream</param>
    internal override void WriteBinary(IspWriter bw)
    {
      short _Flags = 0x0;

      // 8 plus the list size. The 4-byte alignment word written below is counted in this size.
      int bufferSize = 8;
      bufferSize += SolmetorCompositeRegionEditor.SubRegionListBufferSize(mSubRegions);

      // Flags are always zero here, so no label is sent, even if the graphic has one.
      bw.Compose(IspMsgType.EditCompositeRegionEvent, _Flags, CellLocation, bufferSize);
      bw.Write((UInt32)1); // alignment (unused)
      SolmetorCompositeRegionEditor.WriteSubRegionList(mSubRegions, bw);
    }
    #endregion // SolmetorGraphic Overrides
  }

  /// <summary>
  /// Represents graphic objects comprised of many subregions.
  /// </summary>
  [GuidAttribute("BE38FF12-D7D6-494b-8E14-26236219F195")]
  [Serializable]
  public sealed class SolmetorGraphicComposite:SolmetorGraphicCompositeBase
  {
    internal SolmetorGraphicComposite(IspReader br)
      : base(br) { }

    /// <summary>
    /// Constructs a SolmetorGraphicComposite given a set of subregions.
    /// </summary>
    /// <param name="subRegions">an array of subregions</param>
    public SolmetorGraphicComposite(SolmetorCompositeSubregion[] subRegions) : base(subRegions) { }

    /// <summary>
    /// Copy constructor
    /// </summary>
    public SolmetorGraphicComposite(SolmetorGraphicCompositeBase graphic) : base(graphic) { }

    /// <summary>
    /// Constructs a SolmetorGraphicComposite graphic given its CellLocation, set of subregions, and its label.
    /// </summary>
    /// <param name="cellLocation">location of cell that contains this graphic</param>
    /// <param name="subRegions">an array of subregions</param>
    /// <param name="label">graphic label</param>
    public SolmetorGraphicComposite(SolmetorCellLocation cellLocation, SolmetorCompositeSubregion[] subRegions, String label)
      : base(cellLocation, subRegions, label) { }
    /// <summary>
    /// Constructs an empty SolmetorGraphicComposite graphic.
    /// </summary>
    public SolmetorGraphicComposite() { }

    /// <summary>
    /// Returns a copy of the SolmetorGraphicComposite object
    /// </summary>
    internal override Object InternalClone()
    {
      return new SolmetorGraphicComposite(this);
    }
  }
}
