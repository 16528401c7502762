/*
 * Draws an In-Sight blob as a closed polygon, labelled with its blob number at the outline's
 * top-left corner. Each outline point is stored relative to the previous one: GetLocation is fed
 * the last computed location, starting from the blob's own location. For that reason the points
 * must be walked in order, both in Draw and in GetBoundingBox.
 */
using System.Globalization;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.InSight;
using Cognex.InSight.Graphic;

namespace Cognex.Telvaren.InSight.Graphics
{
  internal class TelvarenInSightGraphicBlob : TelvarenInSightGraphicBase
  {
    readonly SolmetorGraphicBlob _insightBlob;

    public TelvarenInSightGraphicBlob(SolmetorGraphicBlob graphic)
      : base(graphic)
    {
      _insightBlob = graphic;
    }

    public override void Draw(ITelvarenSurface surface)
    {
      SolmetorImageLocation img_loc = _insightBlob.Location;
      // The blob location, mapped to client coordinates, is the first candidate for the label
      // corner.
      TelvarenVector2F p = surface.FrameToClientTransform.MapPoint(new TelvarenVector2F(img_loc.Column, img_loc.Row));

      // Find the extreme point/corner ...
      int num_points = _insightBlob.NumPoints;
      SolmetorGraphicBlobPoint[] pts = _insightBlob.GetPoints();

      // pts2 is sized from the returned array, and the loop fills it up to NumPoints.
      TelvarenVector2F[] pts2 = new TelvarenVector2F[pts.Length];
      for (int ix = 0; ix < num_points; ix++)
      {
        // img_loc carries from one point to the next, so each location builds on the one before.
        img_loc = pts[ix].GetLocation(img_loc);
        pts2[ix] = surface.FrameToClientTransform.MapPoint(new TelvarenVector2F(img_loc.Column, img_loc.Row));
        // Among equal lowest Y values, the smallest X wins.
        if (pts2[ix].Y < p.Y || (pts2[ix].Y == p.Y && pts2[ix].X < p.X)) // Corner is the point with the lowest Y, then lowest X coord.
          p = pts2[ix];
      }

      // The outline is stroked with the graphic's pen and has no fill.
      surface.DrawPolygon(null, Pen, null, pts2);
      PaintLabel(surface, p, _insightBlob.BlobNumber.ToString("d", CultureInfo.CurrentCulture));
    }

    /// <summary>
    /// Walks the outline as Draw does, in frame coordinates; with a surface the box is mapped to
    /// client coordinates.
    /// </summary>
    public override TelvarenRectangleF GetBoundingBox(ITelvarenSurface surface)
    {
      SolmetorImageLocation img_loc = _insightBlob.Location;
      // The box starts as a zero-size box at the blob location, so that location is always inside
      // it.
      TelvarenRectangleF box = new TelvarenRectangleF(img_loc.Column, img_loc.Row, 0, 0);
      SolmetorGraphicBlobPoint[] pts = _insightBlob.GetPoints();
      for (int ix = 0; ix < _insightBlob.NumPoints; ix++)
      {
        img_loc = pts[ix].GetLocation(img_loc);
        box = TelvarenRectangleF.Union(box, new TelvarenVector2F(img_loc.Column, img_loc.Row));
      }
      // Without a surface, the box stays in frame coordinates.
      return surface == null ? box : box.MapLinear(surface.FrameToClientTransform);
    }

  } // TelvarenInSightGraphicBlob => TelvarenInSightGraphicBase
}
