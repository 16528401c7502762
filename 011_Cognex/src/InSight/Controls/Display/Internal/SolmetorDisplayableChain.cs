/*
 * Shows a blob outline read-only: Paint walks the blob's points to build a closed polygon and
 * labels it with the blob number, while hit testing and bounds use the blob's own path. Each
 * point's image location is found by passing the previous location to that point's GetLocation,
 * starting from the graphic's Location. Area and a detailed status line appear only when the
 * graphic is a SolmetorGraphicBlobProperties; otherwise the area is 0 and the status shows just
 * the blob number. No editing is offered: there are no handles, and Adjust and PaintOrigin do
 * nothing.
 */
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Graphic;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace Cognex.InSight.Controls.Display.Internal
{
    // Non-editable graphic based on a chain graphic
    class SolmetorDisplayableChain : SolmetorEditableDisplayGraphic
    {
        private readonly SolmetorGraphicBlob m_ChainGraphic;

        public SolmetorDisplayableChain(SolmetorGraphicBlob chainGraphic)
            : base(chainGraphic, SolmetorEditFlags.None)
        {
            m_ChainGraphic = chainGraphic;
        }

        public override void Paint(Cognex.InSight.Internal.ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
        {
            Color color = GetDrawColor(context);

            SolmetorImageLocation pt = m_ChainGraphic.Location;
            // Seeds the label anchor with the start location; the loop below replaces it with any
            // point that lies higher.
            Point start = GraphicMath.RoundPoint(context.SensorToClient(pt));

            int numPoints = m_ChainGraphic.NumPoints;
            SolmetorGraphicBlobPoint[] newPoints = m_ChainGraphic.GetPoints();
            Point[] newPts = new Point[newPoints.Length];

            // Only the first NumPoints entries are walked, and pt carries each resolved location
            // forward to the next point.
            for (int index = 0; index < numPoints; index++)
            {
                pt = newPoints[index].GetLocation(pt);
                newPts[index] = GraphicMath.RoundPoint(context.SensorToClient(pt));
                // && binds tighter than ||, so this keeps the smallest client Y and, among equal
                // Y, the smallest X: the top-most point, then the left-most.
                if ((newPts[index].Y < start.Y)|| (newPts[index].Y == start.Y) && (newPts[index].X < start.X))
                    start = newPts[index];
            }

            buffer.DrawPolygon(color, newPts, context.GetLineWidth(CellLocation));

            PaintLabel(buffer, context, start);
        }

        /// <summary>
        /// The blob number is placed so that the text's bottom-right corner sits at the anchor's X
        /// and 4 pixels above it. For example, anchor (100,50) with a 12x10 label draws at (88,36).
        /// </summary>
        private void PaintLabel(Cognex.InSight.Internal.ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Point p)
        {
            Color labelColor = GetDrawColor(context);
            string label = ((m_ChainGraphic).BlobNumber).ToString("d", CultureInfo.CurrentCulture);
            SizeF messurement = buffer.MeasureString(label);
            buffer.DrawString(label, labelColor, (int)(p.X - messurement.Width), (int)(p.Y - 4 - messurement.Height));
        }

        public override void PaintOrigin(Cognex.InSight.Internal.ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode)
        {
        }

        public SolmetorGraphicBlob Chain
        {
            get { return m_ChainGraphic; }
        }

        public override SolmetorGraphic InSightGraphic
        {
            get { return Chain; }
        }

        public override void Adjust(SolmetorEditFlags editMode, int dx, int dy)
        {
        }

        /// <summary>
        /// The image location is converted to a PointF and tested against the blob's path in image
        /// space.
        /// </summary>
        public override bool Contains(SolmetorImageLocation p, ISolmetorDisplayContext context)
        {
            return Chain.GetPath().IsVisible((PointF)p);
        }

        public override double Area
        {
            get
            {
                int area = 0;
                // A plain blob carries no area, so it reports 0.
                if (Chain is SolmetorGraphicBlobProperties)
                {
                    area = ((SolmetorGraphicBlobProperties)Chain).Area;
                }
                return (double)area;
            }
        }

        public override string AdjustmentString
        {
            get
            {
                // Blob properties get the full format with angle, area, elongation, hole,
                // perimeter and spread; any other blob gets only its number.
                if (Chain is SolmetorGraphicBlobProperties)
                {
                    SolmetorGraphicBlobProperties blob = (SolmetorGraphicBlobProperties)Chain;
                    return string.Format(Cognex.Telvaren.InSight.Strings.DisplayableInputChainAdjustmentFormat, blob.BlobNumber,
                        FormatAngle(blob.Angle), blob.Area, blob.Elongation, blob.Hole, blob.Perimeter, blob.Spread);
                }
                else
                {
                    return string.Format(Cognex.Telvaren.InSight.Strings.DisplayableChainAdjustmentFormat,
                        Chain.BlobNumber);
                }
            }
        }
        public override SolmetorEditHandle[] GetEditHandles()
        {
            return new SolmetorEditHandle[0];
        }

        /// <summary>
        /// The bounds of the blob's outline path.
        /// </summary>
        public override RectangleF BoundingBox
        {
            get { return Chain.GetPath().GetBounds(); }
        }

        /// <summary>
        /// Always true for a blob outline.
        /// </summary>
        public override bool IsInBounds()
        {
            return true;
        }
    }
}
