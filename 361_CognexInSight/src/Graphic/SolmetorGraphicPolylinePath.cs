/*
 * Composite graphic that shares all storage, editing and binary reading and writing with
 * SolmetorGraphicCompositeBase. It only widens the allowed edit flags by Size and, unlike the
 * masked region, leaves out Bend.
 */
using System;

using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Graphic
{
  [Serializable]
  [System.Runtime.InteropServices.Guid("02369A0F-E8B4-4979-B919-CB1C9A4C7B28")]
  public sealed class SolmetorGraphicPolylinePath : SolmetorGraphicCompositeBase
  {
    internal SolmetorGraphicPolylinePath(IspReader br)
      : base(br)
    {
    }

    public SolmetorGraphicPolylinePath(SolmetorCompositeSubregion[] subRegions) : base(subRegions)
    {
    }

    public SolmetorGraphicPolylinePath(SolmetorGraphicPolylinePath graphic)
      : base(graphic)
    {
    }

    public SolmetorGraphicPolylinePath(SolmetorCellLocation cellLocation,
                               SolmetorCompositeSubregion[] subRegions,
                               string label) : base(cellLocation,
                                                  subRegions,
                                                  label)
    {
    }

    public SolmetorGraphicPolylinePath() : base()
    {
    }

    /// <summary>
    /// Used both for the starting flags set in the base constructors and to mask later EditFlags
    /// assignments, so a requested Bend is discarded.
    /// </summary>
    protected override SolmetorEditFlags ValidEditFlags
    {
      get
      {
        return SolmetorEditFlags.Location |
               SolmetorEditFlags.Size |
               SolmetorEditFlags.Rotation |
               SolmetorEditFlags.AddItem |
               SolmetorEditFlags.DeleteItem |
               SolmetorEditFlags.EditItem;
      }
    }

    internal override object InternalClone()
    {
      return new SolmetorGraphicPolylinePath(this);
    }
  }
}
