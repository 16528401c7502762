/*
 * Converts between an In-Sight masked region and an editable masked flex region graphic. On
 * loading, the first subregion becomes the outer flex Shape and each later subregion becomes a
 * mask entry. Each mask entry holds a Start offset along the shape and a Width. GetRegion rebuilds
 * an In-Sight masked region from the current Shape and masks: the outer region is added and each
 * mask is subtracted. The wrapped region supplies only the cell location, label and color; its
 * subregions are read once, in the constructor.
 */
using System.Drawing;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.InSight;
using Cognex.InSight.Graphic;

namespace Cognex.Telvaren.InSight.Graphics
{
  internal class TelvarenInSightDisplayableMaskedRegion : TelvarenGraphicMaskedFlexRegion
  {
    readonly SolmetorGraphicMaskedRegion _maskedRegion;

    /// <summary>
    /// The base starts with an empty flex region; the real shape is loaded from the wrapped region
    /// right after.
    /// </summary>
    public TelvarenInSightDisplayableMaskedRegion(SolmetorGraphicMaskedRegion maskedRegion, DrawAxis drawAxis) : 
      base(null, TelvarenPen.Get(new TelvarenColor(maskedRegion.Color.ToArgb())), new TelvarenFlexRegion(), TelvarenColors.Empty, drawAxis)
    {
      _maskedRegion = maskedRegion;
      LoadFromMaskedRegion();
      CenterLinePen = TelvarenPen.Get(TelvarenColors.Amber, 1, TelvarenDashStyle.Dash);
    }

    /// <summary>
    /// The outer shape is inserted first with Add, and each mask follows with Subtract. Insert
    /// positions are consecutive, so the mask order matches GetMaskSubregions.
    /// </summary>
    public SolmetorGraphicMaskedRegion GetRegion()
    {
      int insertPosition = 0;
      var mergedRegion = new SolmetorGraphicMaskedRegion(_maskedRegion.CellLocation, null, _maskedRegion.Label);

      var workRegion = new SolmetorGraphicRegion(_maskedRegion.CellLocation,
                                            (PointF)Shape.Location,
                                            Shape.Size.Y,
                                            Shape.Size.X,
                                            Shape.Angle,
                                            Shape.Curve,
                                            string.Empty);

      mergedRegion.InsertRegion(insertPosition++, workRegion, SolmetorCompositeOperation.Add);

      foreach (var subRegion in GetMaskSubregions())
      {
        var subShape = subRegion.Shape;
        // Masks with no positive width are not written back.
        if (subShape.Size.X <= 0)
          continue;
        workRegion = new SolmetorGraphicRegion(_maskedRegion.CellLocation,
                                          (PointF)subShape.Location,
                                          subShape.Size.Y,
                                          subShape.Size.X,
                                          subShape.Angle,
                                          subShape.Curve,
                                          string.Empty);

        mergedRegion.InsertRegion(insertPosition++, workRegion, SolmetorCompositeOperation.Subtract);
      }

      return mergedRegion;
    }



    void LoadFromMaskedRegion()
    {
      try
      {
        // The first subregion contains the complete area of the flex region.
        var subRegions = _maskedRegion.Subregions;
        int num = subRegions.Length;
        // An empty region gives an empty shape and leaves MaskSubregionDefs as it was.
        if (num == 0)
        {
          Shape = new TelvarenFlexRegion();
          return;
        }

        var region = subRegions[0].InSightGraphic as SolmetorGraphicRegion;
        // If the first subregion is not a plain region, Shape and the mask list stay as they were.
        if (region == null)
          return;

        Shape = new TelvarenFlexRegion((PointF)region.Location, new TelvarenVector2F(region.Width, region.Height), region.Angle, region.Curve);
        TelvarenFlexRegionDimensions dims = GetDimensions();

        // Load the subregions that are intersected with the flex region. Each intersected region represents "closed space" 
        // in the flex region that cannot be entered. The maximum number of these is one less then the number of total regions.
        var list = new MaskSubregionDef[num - 1];
        // MaskSubregionDef is a value type: both fields are set on every pass before it is copied
        // into the list.
        MaskSubregionDef sub;
        for (int ix = 1; ix < num; ix++)
        {
          var subRegion = subRegions[ix].InSightGraphic as SolmetorGraphicRegion;
          if (subRegion == null)
          {
            // A subregion that is not a plain region keeps its slot as a zero-width entry at Start
            // 0.
            sub.Width = 0;
            sub.Start = 0;
          }
          else
          {
            var subFlexRegion = new TelvarenFlexRegion((PointF)subRegion.Location, new TelvarenVector2F(subRegion.Width, subRegion.Height), subRegion.Angle, subRegion.Curve);
            var subDims = new TelvarenFlexRegionDimensions(subFlexRegion);

            // On a linear outer region, Start is the straight distance between the mask's location
            // and the outer location.
            sub.Width =  subFlexRegion.Size.X;

            // Compute the starting offset of this intersection in the flex region.
            if (dims.IsCurved) // The outer region is curved.
            {
              // The angle difference is wrapped to the side that matches the curve's sign, so
              // delta divided by Curve is never negative. Example: outer angle 350, mask angle 10,
              // curve 90 gives delta -340, which wraps to 20.
              var delta = subFlexRegion.Angle - Shape.Angle;
              if (Shape.Curve >= 0)
              {
                while (delta < 0)
                  delta += 360;
              }
              else
              {
                while (delta > 0)
                  delta -= 360;
              }

              // Start is the length along the arc, in proportion to the swept angle. Continuing
              // the example with Size.X 200: 200 * 20 / 90 ≈ 44.4.
              sub.Start = Shape.Size.X * delta / Shape.Curve;
            }
            else  // Outer region is linear.
              sub.Start = TelvarenMath.PointToPointDist(subFlexRegion.Location, Shape.Location);
          }

          list[ix - 1] = sub;
        }

        // Now sort the list so the members are in order of increasing start offsets.
        for (int ix = 0; ix < list.Length - 1; ix++)
          for (int inner = ix + 1; inner < list.Length; inner++)
          {
            // An exchange sort into ascending Start. Equal starts are not swapped.
            if (list[ix].Start <= list[inner].Start)
              continue;

            sub = list[ix];
            list[ix] = list[inner];
            list[inner] = sub;
          }

        MaskSubregionDefs = list;
      }
      catch
      {
        // Any failure while loading leaves an empty shape; MaskSubregionDefs is not touched here.
        Shape = new TelvarenFlexRegion();
      }
    }

  }
}
