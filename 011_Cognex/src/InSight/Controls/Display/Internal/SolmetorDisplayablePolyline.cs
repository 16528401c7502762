/*
 * Draws a polyline as separate points with no lines between them and offers no editing. When the
 * image scale is above 1, each point becomes a filled square covering its image pixel on screen;
 * at scale 1 or below, each point becomes one client pixel.
 */
using System;
using System.Drawing;

using Cognex.Telvaren.InSight;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Displays a polyline.
	/// </summary>
    internal class SolmetorDisplayablePolyline : SolmetorDisplayableGraphic
	{
        /// <summary>
        /// Constructs a polyline display graphic based on an InSight polyline graphic.
        /// </summary>
        public SolmetorDisplayablePolyline(SolmetorGraphicPolyline polyline) { mPolyGraphic = polyline; }

        /// <inheritdoc/>
        public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
        {
            SolmetorImageLocation[] points = mPolyGraphic.GetPoints();

            if (1 < context.ImageScale)
            {
                // Half a pixel less half a client pixel, in image units. At scale 4 it is 0.375,
                // so the square spans 0.75 image pixels, or 3 client pixels, before the +1 below.
                float offset = 0.5f - 0.5f / (float)context.ImageScale;

                for (int i = 0; i < points.Length; ++i)
                {
                    Point p1 = GraphicMath.RoundPoint(context.SensorToClient(new SolmetorImageLocation(points[i].Row - offset, points[i].Column - offset)));
                    Point p2 = GraphicMath.RoundPoint(context.SensorToClient(new SolmetorImageLocation(points[i].Row + offset, points[i].Column + offset)));

                    // Min and Max keep the rectangle valid whichever way the mapping orients the
                    // axes; the +1 makes the right and bottom edges inclusive.
                    buffer.FillRectangle(
                        Color,
                        Rectangle.FromLTRB(
                            Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y),
                            Math.Max(p1.X, p2.X) + 1,
                            Math.Max(p1.Y, p2.Y) + 1));
                }
            }
            else
            {
                for (int i = 0; i < mPolyGraphic.NumPoints; ++i)
                {
                    Point p = GraphicMath.RoundPoint(context.SensorToClient(points[i]));
                    // One client pixel per point at unit or reduced scale.
                    buffer.SetPixel(p.X, p.Y, Color);
                }
            }
        }

        private readonly SolmetorGraphicPolyline mPolyGraphic;
    }
}
