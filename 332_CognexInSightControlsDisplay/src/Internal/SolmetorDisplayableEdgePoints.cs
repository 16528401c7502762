/*
 * Draws an edge-point graphic as one circle per point, filled or outlined by the graphic's Filled
 * flag. The radius and line width each use the graphic's own setting when it is positive.
 * Otherwise they fall back to a zoom-scaled default radius or the context's width for the cell.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    using Cognex.InSight;
    using Cognex.InSight.Graphic;
    using Cognex.InSight.Internal;

    using System.Drawing;

    internal class SolmetorDisplayableEdgePoints : SolmetorDisplayableGraphic
    {
        private const float DefaultRadius = 0.3f;

        private readonly SolmetorGraphicEdgePoints mPoints;
        public SolmetorDisplayableEdgePoints(SolmetorGraphicEdgePoints points)
        {
            mPoints = points;
        }

        public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Color transparentColor)
        {
            Color color = mPoints.Color;
            int lineWidth = GetLineWidth(context);
            float radius = GetRadius(context);
            float diam = radius * 2;

            SolmetorImageLocation[] edges = mPoints.GetPoints();
            foreach (SolmetorImageLocation point in edges)
            {
                PointF scrnpt = context.SensorToClient(point);
                if (mPoints.Filled)
                {
                    buffer.FillEllipse(color, scrnpt.X - radius, scrnpt.Y - radius, diam, diam);
                }
                else
                {
                    buffer.DrawEllipse(color, scrnpt.X - radius, scrnpt.Y - radius, diam, diam, lineWidth);
                }
            }
        }

        private int GetLineWidth(ISolmetorDisplayContext context)
        {
            // A LineThickness of zero or less means no explicit width, so the context decides.
            // Only outlined circles use this width.
            if (mPoints.LineThickness > 0) {
                return mPoints.LineThickness;
            } else { 
                return context.GetLineWidth(mPoints.CellLocation);
            }
        }

        private float GetRadius(ISolmetorDisplayContext context)
        {
            // The radius is in sensor units, so it is converted by mapping the origin and (Radius,
            // 0) to client space and taking the distance between them. If the mapping scales by 4,
            // a radius of 2 becomes 8.
            if (mPoints.Radius > 0f)
            {
                PointF origin = context.SensorToClient((SolmetorImageLocation)new PointF(0f, 0f));
                PointF tmp = context.SensorToClient((SolmetorImageLocation)new PointF(mPoints.Radius, 0f));
                return GraphicMath.PointToPointDist(origin, tmp);
            }

            // With no positive radius set, 0.3 is multiplied by ImageScale, giving 0.6 at scale 2.
            return (float)(DefaultRadius * context.ImageScale);
        }
    }
}
