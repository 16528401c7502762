using System;
using System.Runtime.InteropServices;
using Cognex.InSight;
using Cognex.InSight.Internal;
using System.Drawing;

namespace Cognex.InSight.Graphic
{
  /// <summary>
  /// Represents graphic objects comprised of many subregions.
  /// </summary>
  [GuidAttribute("02369A0F-E8B4-4979-B919-CB1C9A4C7B28")]
  [Serializable]
  public sealed class SolmetorGraphicPolylinePath : SolmetorGraphicCompositeBase
  {
    internal SolmetorGraphicPolylinePath(IspReader br)
      : base(br) { }

    /// <summary>
    /// Constructs a SolmetorGraphicPolylinePath given a set of subregions.
    /// </summary>
    /// <param name="subRegions">an array of subregions</param>
    public SolmetorGraphicPolylinePath(SolmetorCompositeSubregion[] subRegions) : base(subRegions) { }

    /// <summary>
    /// Copy constructor
    /// </summary>
    public SolmetorGraphicPolylinePath(SolmetorGraphicPolylinePath graphic) : base(graphic) { }

    /// <summary>
    /// Constructs a SolmetorGraphicPolylinePath graphic given its CellLocation, set of subregions, and its label.
    /// </summary>
    /// <param name="cellLocation">location of cell that contains this graphic</param>
    /// <param name="subRegions">an array of subregions</param>
    /// <param name="label">graphic label</param>
    public SolmetorGraphicPolylinePath(SolmetorCellLocation cellLocation, SolmetorCompositeSubregion[] subRegions, String label)
      : base(cellLocation, subRegions, label) { }
    /// <summary>
    /// Constructs an empty SolmetorGraphicPolylinePath graphic.
    /// </summary>
    public SolmetorGraphicPolylinePath() { }

    #region ISolmetorEditableGraphic Implementation
    /// <summary>
    /// Gets the set of edit flags valid for this type of graphic.
    /// </summary>
    protected override SolmetorEditFlags ValidEditFlags
    {
      get
      {
        // Adds Size to the base set; Bend is still not allowed.
        return SolmetorEditFlags.Location |
               SolmetorEditFlags.Size |
               SolmetorEditFlags.Rotation |
               SolmetorEditFlags.AddItem |
               SolmetorEditFlags.DeleteItem |
               SolmetorEditFlags.EditItem;
      }
    }
    #endregion // ISolmetorEditableGraphic Implementation

    /// <summary>
    /// Returns a copy of the SolmetorGraphicPolylinePath object
    /// </summary>
    internal override Object InternalClone()
    {
      return new SolmetorGraphicPolylinePath(this);
    }
  }

  /// <summary>
  /// Represents graphic objects comprised of many subregions.
  /// </summary>
  [GuidAttribute("DB157F28-8133-4ee1-8249-1A3C08BAFCA6")]
  [Serializable]
  public sealed class SolmetorGraphicMaskedRegion : SolmetorGraphicCompositeBase
  {
    internal SolmetorGraphicMaskedRegion(IspReader br)
      : base(br) { }

    /// <summary>
    /// Constructs a SolmetorGraphicMaskedRegion given a set of subregions.
    /// </summary>
    /// <param name="subRegions">an array of subregions</param>
    public SolmetorGraphicMaskedRegion(SolmetorCompositeSubregion[] subRegions) : base(subRegions) { }

    /// <summary>
    /// Copy constructor
    /// </summary>
    public SolmetorGraphicMaskedRegion(SolmetorGraphicMaskedRegion graphic) : base(graphic) { }

    /// <summary>
    /// Constructs a SolmetorGraphicMaskedRegion graphic given its CellLocation, set of subregions, and its label.
    /// </summary>
    /// <param name="cellLocation">location of cell that contains this graphic</param>
    /// <param name="subRegions">an array of subregions</param>
    /// <param name="label">graphic label</param>
    public SolmetorGraphicMaskedRegion(SolmetorCellLocation cellLocation, SolmetorCompositeSubregion[] subRegions, String label)
      : base(cellLocation, subRegions, label) { }
    /// <summary>
    /// Constructs an empty SolmetorGraphicMaskedRegion graphic.
    /// </summary>
    public SolmetorGraphicMaskedRegion() { }

    #region ISolmetorEditableGraphic Implementation
    /// <summary>
    /// Gets the set of edit flags valid for this type of graphic.
    /// </summary>
    protected override SolmetorEditFlags ValidEditFlags
    {
      get
      {
        // The widest set in these files: Size and Bend on top of the base flags.
        return SolmetorEditFlags.Location |
               SolmetorEditFlags.Size |
               SolmetorEditFlags.Rotation |
               SolmetorEditFlags.Bend |
               SolmetorEditFlags.AddItem |
               SolmetorEditFlags.DeleteItem |
               SolmetorEditFlags.EditItem;
      }
    }
    #endregion // ISolmetorEditableGraphic Implementation

    /// <summary>
    /// Returns a copy of the SolmetorGraphicMaskedRegion object
    /// </summary>
    internal override Object InternalClone()
    {
      return new SolmetorGraphicMaskedRegion(this);
    }
  }
}
