/*
 * Composite graphic that differs from the shared base only in its allowed edit flags, which add
 * Size and Bend to Location, Rotation and the item edits. Storage, editing and binary reading and
 * writing all come from SolmetorGraphicCompositeBase.
 */
using System;

using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Graphic
{
  [Serializable]
  [System.Runtime.InteropServices.Guid("DB157F28-8133-4ee1-8249-1A3C08BAFCA6")]
  public sealed class SolmetorGraphicMaskedRegion : SolmetorGraphicCompositeBase
  {
    internal SolmetorGraphicMaskedRegion(IspReader br)
      : base(br)
    {
    }

    public SolmetorGraphicMaskedRegion(SolmetorCompositeSubregion[] subRegions) : base(subRegions)
    {
    }
  
    /// <summary>
    /// Copies only from another masked region, through the base copy constructor.
    /// </summary>
    public SolmetorGraphicMaskedRegion(SolmetorGraphicMaskedRegion graphic)
      : base(graphic)
    {
    }

    public SolmetorGraphicMaskedRegion(SolmetorCellLocation cellLocation, 
                               SolmetorCompositeSubregion[] subRegions, 
                               string label) : base(cellLocation, 
                                                  subRegions, 
                                                  label)
    {
    }

    public SolmetorGraphicMaskedRegion() : base()
    {
    }

    /// <summary>
    /// The base constructors assign EditFlags through the masking setter, so this set is the
    /// starting flags of each new masked region. It also limits any later assignment.
    /// </summary>
    protected override SolmetorEditFlags ValidEditFlags
    {
      get
      {
        return SolmetorEditFlags.Location |
               SolmetorEditFlags.Size |
               SolmetorEditFlags.Rotation |
               SolmetorEditFlags.Bend |
               SolmetorEditFlags.AddItem |
               SolmetorEditFlags.DeleteItem |
               SolmetorEditFlags.EditItem;
      }
    }

    internal override object InternalClone()
    {
        return new SolmetorGraphicMaskedRegion(this); 
    }
  }
}
