/*
 * Converts between an In-Sight polyline path and an editable polyline graphic. The In-Sight path
 * is a chain of rectangular subregions; loading reduces it to centre-line points, with the path
 * width taken from the first subregion's height. GetRegion does the reverse: it emits one
 * rectangle per pair of consecutive points, each with the shared PathWidth as its height and the
 * segment length as its width.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.InSight;
using Cognex.InSight.Graphic;

namespace Cognex.Telvaren.InSight.Graphics
{
  internal class TelvarenInSightDisplayablePolylinePath : TelvarenGraphicPolylinePath
  {
    readonly SolmetorGraphicPolylinePath _solmetorPolylinePath;

    public TelvarenInSightDisplayablePolylinePath(SolmetorGraphicPolylinePath solmetorPolylinePath) : 
      base(null, TelvarenPens.Amber, TelvarenPen.Get(new TelvarenColor(solmetorPolylinePath.Color.ToArgb())), new TelvarenVector2F[0], 0)
    {
      _solmetorPolylinePath = solmetorPolylinePath;
      LoadFromSolmetorGraphic();
    }

    public SolmetorGraphicPolylinePath GetRegion()
    {
      var workgPolylinePath = new SolmetorGraphicPolylinePath(_solmetorPolylinePath.CellLocation, null, _solmetorPolylinePath.Label);

      var shape = Shape;
      // N points give N-1 regions, so a shape with fewer than two points gives an empty path.
      for (int ix = 0; ix < shape.Length - 1; ix++)
      {
        // Unit vector pointing in the direction the inclusion will be fed.
        var unit = shape[ix+1] - shape[ix];
        var len = unit.Length;
        unit = unit/len; 

        // in a left hand system x,y = -y,x.
        var offset = new TelvarenVector2F(-unit.Y, unit.X);
        // The region location is the segment start moved half the path width against the normal,
        // so the band is centred on the segment.
        var center = shape[ix] - offset*PathWidth/2;
        // Example: unit (1,0) gives offset (0,1) and atan2(0,1) = 0, so angle 0. Unit (0,1) gives
        // offset (-1,0), which is -90 before normalization.
        var angle = (float)TelvarenMath.NormalizeAngle(Math.Atan2(offset.X, offset.Y)*180/Math.PI); // negative of the atan2 is angle of the rotated offset.

        var workRegion = new SolmetorGraphicRegion(_solmetorPolylinePath.CellLocation,
                                          (PointF)center,
                                          PathWidth,
                                          len,
                                          angle,
                                          0,
                                          string.Empty);

        // Insert position ix keeps the regions in the same order as the points.
        workgPolylinePath.InsertRegion(ix, workRegion, SolmetorCompositeOperation.Add);
      }

      return workgPolylinePath;
    }



    void LoadFromSolmetorGraphic()
    {
      try
      {
        var shapePoints = new List<TelvarenVector2F>();

        var subRegions = _solmetorPolylinePath.Subregions;
        int num = subRegions.Length;
        if (num == 0)
        {
          Shape = new TelvarenVector2F[0];
          return;
        }

        var region = subRegions[0].InSightGraphic as SolmetorGraphicRegion;
        if (region == null)
        {
          Shape = new TelvarenVector2F[0];
          return;

        }

        var flexRegion = new TelvarenFlexRegion((PointF)region.Location, new TelvarenVector2F(region.Width, region.Height), region.Angle, region.Curve);
        var dims = new TelvarenFlexRegionDimensions(flexRegion);

        // Only the first subregion sets the width; the later ones are assumed to share it.
        PathWidth = flexRegion.Size.Y;
        // The first point is the midpoint of corners 0 and 3 of the first subregion, its starting
        // edge. Each subregion then adds the midpoint of its corners 1 and 2, its far edge.
        shapePoints.Add((dims.CornerPoints[0] + dims.CornerPoints[3])/2);
        for (int ix = 0; ix < num; ix++)
        {
          var subRegion = subRegions[ix].InSightGraphic as SolmetorGraphicRegion;
          // Subregions that are not plain regions add no point.
          if (subRegion != null)
          {
            flexRegion = new TelvarenFlexRegion((PointF)subRegion.Location, new TelvarenVector2F(subRegion.Width, subRegion.Height), subRegion.Angle, subRegion.Curve);
            dims = new TelvarenFlexRegionDimensions(flexRegion);

            shapePoints.Add((dims.CornerPoints[1] + dims.CornerPoints[2]) / 2);
          }
        }

        Shape = shapePoints.ToArray();
      }
      catch
      {
        Shape = new TelvarenVector2F[0];
      }
    }
  }
}
