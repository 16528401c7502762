/*
 * Paints every arrow in a SolmetorGraphicArrows graphic as an open arrowhead. For each arrow,
 * three points are taken with GraphicMath.OffsetPoint at distance 2 from its location, at its
 * angle and at angle plus and minus 130. They are mapped to client coordinates, rounded, and drawn
 * as one polyline.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    using Cognex.InSight.Graphic;
    using Cognex.InSight.Internal;

    // Used for drawing the arrows of a SolmetorGraphicArrows graphic
    internal class SolmetorDisplayableArrows : SolmetorDisplayableGraphic
    {
        /// <summary>
        /// The arrows graphic to draw.
        /// </summary>
        private readonly SolmetorGraphicArrows mArrow;

        /// <summary>
        /// Construct a SolmetorDisplayableArrows
        /// </summary>
        /// <param name="arrow"></param>
        public SolmetorDisplayableArrows(SolmetorGraphicArrows arrow)
        {
            mArrow = arrow;
        }

        public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Color transparentColor)
        {
            var color = mArrow.Color;

            foreach (var arrow in mArrow.Arrows)
            {
                var headSize = 2d;

                var points = new List<Point>();
                points.Add(GraphicMath.RoundPoint(context.SensorToClient(
                    GraphicMath.OffsetPoint(arrow.Location, headSize, arrow.Angle))));

                points.Add(GraphicMath.RoundPoint(context.SensorToClient(
                    GraphicMath.OffsetPoint(arrow.Location, headSize, arrow.Angle + 130))));

                // Repeating the tip point lets a single polyline draw both strokes of the head.
                points.Add(points[0]);

                points.Add(GraphicMath.RoundPoint(context.SensorToClient(
                    GraphicMath.OffsetPoint(arrow.Location, headSize, arrow.Angle - 130))));

                // The line width is twice the cell's width, capped at 4, so 1 gives 2 and 3 gives
                // 4.
                buffer.DrawLines(color, points.ToArray(), Math.Min(context.GetLineWidth(mArrow.CellLocation) * 2, 4));
            }
        }
    }
}
