/*
 * Draws an extreme-point graphic as an unfilled circle around each point, mapped from sensor to
 * client coordinates, with no lines between points. The radius is 0.7 times the context's image
 * scale, and the outline width comes from the context for the graphic's cell location.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    using Cognex.InSight;
    using Cognex.InSight.Graphic;
    using Cognex.InSight.Internal;

    using System.Drawing;

    internal class SolmetorDisplayableExtremePoints : SolmetorDisplayableGraphic
    {
        private const float RadiusAtZoom1 = 0.7f;

        private readonly SolmetorGraphicExtremePoints mPoints;
        public SolmetorDisplayableExtremePoints(SolmetorGraphicExtremePoints points)
        {
            mPoints = points;
        }
           
        public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Color transparentColor)
        {
            Color color = mPoints.Color;
            int lineWidth = GetLineWidth(context);
            // At ImageScale 10 the radius is 7 and the diameter 14. Subtracting the radius from
            // each coordinate centres the circle on the point.
            float radius = (float)(RadiusAtZoom1 * context.ImageScale);
            float diam = radius * 2;

            SolmetorImageLocation[] defects = mPoints.GetPoints();
            foreach (SolmetorImageLocation point in defects)
            {
                PointF scrnpt = context.SensorToClient(point);
                buffer.DrawEllipse(color, scrnpt.X - radius, scrnpt.Y - radius, diam, diam, lineWidth);
            }
        }

        private int GetLineWidth(ISolmetorDisplayContext context)
        {
            int lineWidth = context.GetLineWidth(mPoints.CellLocation);
            return lineWidth;
        }
    }
}
