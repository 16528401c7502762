/*
 * Draws a defect-point graphic as a chain. Each point is mapped from sensor to client coordinates
 * and gets an outline circle, and a line joins each circle to the one before it in array order.
 * Circle size follows the context's image scale, and the line width comes from the context for the
 * graphic's cell location. Paint reads both again on each call.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    using Cognex.InSight;
    using Cognex.InSight.Graphic;
    using Cognex.InSight.Internal;

    using System; 
    using System.Drawing;

    internal class SolmetorDisplayableDefectPoints : SolmetorDisplayableGraphic
    {
        private const float RadiusAtZoom1 = 0.3f;

        private readonly SolmetorGraphicDefectPoints mPoints;
        public SolmetorDisplayableDefectPoints(SolmetorGraphicDefectPoints points)
        {
            mPoints = points;
        }
           
        public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Color transparentColor)
        {
            Color color = mPoints.Color;
            int lineWidth = GetLineWidth(context);
            // At ImageScale 2 the radius is 0.6 and the diameter 1.2 client units.
            float radius = (float)(RadiusAtZoom1 * context.ImageScale);
            float diam = radius * 2;
            // Holds the previous point's client position and is null on the first pass, so a
            // single point draws only its circle and an empty array draws nothing.
            PointF? prior = null;

            SolmetorImageLocation[] defects = mPoints.GetPoints();
            foreach (SolmetorImageLocation point in defects)
            {
                PointF scrnpt = context.SensorToClient(point);
                buffer.DrawEllipse(color, scrnpt.X - radius, scrnpt.Y - radius, diam, diam);

                if (prior.HasValue)
                {
                    PointF p1 = prior.Value;
                    PointF p2 = scrnpt;

                    // Gives the direction from the previous centre to the current one in degrees,
                    // so (0,0) to (10,10) gives 45. Both ends are then offset along the negated
                    // angle, p1 by +radius and p2 by -radius.
                    double angle = Math.Atan2(p2.Y - p1.Y, p2.X - p1.X) * (180.0 / Math.PI);
                    PointF p1tan = GraphicMath.OffsetPoint(p1, radius, -angle);
                    PointF p2tan = GraphicMath.OffsetPoint(p2, -radius, -angle);

                    Point p1tanR = GraphicMath.RoundPoint(p1tan);
                    Point p2tanR = GraphicMath.RoundPoint(p2tan);

                    buffer.DrawLine(color, p1tanR.X, p1tanR.Y, p2tanR.X, p2tanR.Y, lineWidth);
                }

                prior = scrnpt;
            }
        }

        private int GetLineWidth(ISolmetorDisplayContext context)
        {
            int lineWidth = context.GetLineWidth(mPoints.CellLocation);
            return lineWidth;
        }
    }
}
