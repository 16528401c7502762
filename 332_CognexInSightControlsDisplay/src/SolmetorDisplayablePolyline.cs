using Cognex.InSight;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.Internal;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// Draws a polyline as its individual points, never as connecting segments.
    /// </summary>
    class SolmetorDisplayablePolyline : SolmetorDisplayableGraphic
    {
        readonly SolmetorGraphicPolyline mPolyGraphic;
        public SolmetorDisplayablePolyline(SolmetorGraphicPolyline polyline)
        {
            mPolyGraphic = polyline;
        }

        public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Color transparentColor)
        {
            SolmetorImageLocation[] points = mPolyGraphic.GetPoints();

            if (context.ImageScale > 1.0)
            {
                //when the image is scaled up, the points look more rectangular
                // and bigger than it actually is. buffer.DrawEllipse using
                // the radius given also makes the points look bigger than they
                // actually is, so I'll just use a rectangle instead.
                // connecting the points with a connecting line is pointless since
                // the points are too close (nominally 1 image pixel will resolve a 3d
                // point).
                float halfPixelOffset = 0.5f - (0.5f / (float)context.ImageScale);

                for (int i = 0; i < points.Length; ++i)
                {
                    //they might actually turn out to be not white points, and
                    // we end up drawing rectangles instead of how the display shows it.
                    // but that's okay, because we have 3d points merging into white lines,
                    // and the last thing we want to do is to obscure the geometric
                    // results.
                    Point p0 = GraphicMath.RoundPoint(context.SensorToClient(new SolmetorImageLocation(points[i].Row - halfPixelOffset, points[i].Column - halfPixelOffset)));
                    Point p1 = GraphicMath.RoundPoint(context.SensorToClient(new SolmetorImageLocation(points[i].Row + halfPixelOffset, points[i].Column + halfPixelOffset)));

                    //+1 because these are inclusive.
                    buffer.FillRectangle(this.Color, Rectangle.FromLTRB(Math.Min(p0.X, p1.X), Math.Min(p0.Y, p1.Y), Math.Max(p0.X, p1.X) + 1, Math.Max(p0.Y, p1.Y) + 1));
                }
            }
            else
            {
                // Uses NumPoints rather than the fetched array length, so the two are expected to
                // agree.
                for (int i = 0; i < mPolyGraphic.NumPoints; i++)
                {
                    /* Convert from Solmetor coordinate system to location in the canvas */
                    Point canvasLoc = GraphicMath.RoundPoint(context.SensorToClient(points[i]));

                    /* Drawing points directly using SetPixel is no faster than 
                    * DrawEllipse for small (<100, <100) radius for GDI buffer or 
                    * GDI+ buffer. */
                    buffer.SetPixel(canvasLoc.X, canvasLoc.Y, Color);
                }
            }
        }
    }
}
