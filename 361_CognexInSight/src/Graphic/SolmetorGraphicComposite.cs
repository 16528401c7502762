/*
 * Concrete composite graphic that adds nothing to SolmetorGraphicCompositeBase except constructors
 * and cloning. It therefore keeps the base edit flags and the base binary format.
 */
using System;

using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Graphic
{
  [Serializable]
  [System.Runtime.InteropServices.Guid("BE38FF12-D7D6-494b-8E14-26236219F195")]
  public sealed class SolmetorGraphicComposite : SolmetorGraphicCompositeBase
  {
    internal SolmetorGraphicComposite(IspReader br)
      : base(br)
    {
    }

    public SolmetorGraphicComposite(SolmetorCompositeSubregion[] subRegions) : base(subRegions)
    {
    }
  
    public SolmetorGraphicComposite(SolmetorGraphicCompositeBase graphic)
      : base(graphic)
    {
    }

    public SolmetorGraphicComposite(SolmetorCellLocation cellLocation, 
                               SolmetorCompositeSubregion[] subRegions, 
                               string label) : base(cellLocation, 
                                                  subRegions, 
                                                  label)
    {
    }

    public SolmetorGraphicComposite(): base()
    {
    }    

    /// <summary>
    /// Clones through the base-typed copy constructor, which builds new subregion objects for the
    /// clone.
    /// </summary>
    internal override object InternalClone()
    {
      return new SolmetorGraphicComposite((SolmetorGraphicCompositeBase)this);
    }
  }
}
