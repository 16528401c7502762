/*
 * Draws a blob chain graphic as a closed polygon and labels it with its blob number just above its
 * upper-left-most point. The chain's points are walked in order, each one's image location
 * computed from the one before it. Area and the adjustment string give full blob measurements only
 * when the graphic carries blob properties, and otherwise give zero area and just the blob number.
 * The graphic is built with no edit flags, offers no edit handles, ignores Adjust and never
 * reports a hit from Contains, so it can only be shown.
 */
using System.Globalization;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal class SolmetorDisplayableChain : SolmetorEditableDisplayGraphic
    {
        public SolmetorDisplayableChain(SolmetorGraphicBlob chainGraphic) :
            base(chainGraphic, SolmetorEditFlags.None)
        {
            m_ChainGraphic = chainGraphic;
        }

        public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
        {
            System.Drawing.Color color = GetDrawColor(context);
            SolmetorImageLocation origin = m_ChainGraphic.Location;

            System.Drawing.Point labelLocation = 
                GraphicMath.RoundPoint(context.SensorToClient(origin));

            // Chain is drawn in a path:
            int numPoints = m_ChainGraphic.NumPoints;
            SolmetorGraphicBlobPoint[] screenPoints = m_ChainGraphic.GetPoints();
            System.Drawing.Point[] clientPoints = new System.Drawing.Point[screenPoints.Length];

            // Each blob point yields its location from the previous one, so origin must be carried
            // through the loop in order; seeding it with the chain location makes the first point
            // relative to that.
            for (int i = 0; i < numPoints; i++)
            {
                origin = screenPoints[i].GetLocation(origin);
                clientPoints[i] = GraphicMath.RoundPoint(context.SensorToClient(origin));

                // Label the chain at the upper-left-most point:
                if (clientPoints[i].Y < labelLocation.Y ||
                    (clientPoints[i].Y == labelLocation.Y && clientPoints[i].X < labelLocation.X))
                {
                    // Smaller Y wins, and on a tie smaller X: of client points (10,5) and (4,5),
                    // (4,5) becomes the label anchor.
                    labelLocation = clientPoints[i];
                }

            }

            buffer.DrawPolygon(color, clientPoints, context.GetLineWidth(CellLocation));

            PaintLabel(buffer, context, labelLocation);
        }

        private void PaintLabel(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, System.Drawing.Point p)
        {
            System.Drawing.Color color = GetDrawColor(context);

            string blobNumberString = m_ChainGraphic.BlobNumber.ToString("d", CultureInfo.CurrentCulture);
            // The text ends at p.X and its bottom sits 4 pixels above p.Y; a 12 by 10 text at
            // (50,30) is drawn from (38,16), with the casts truncating fractions.
            System.Drawing.SizeF textSize = buffer.MeasureString(blobNumberString);

            // Right align the text:
            buffer.DrawString(blobNumberString, color, (int)(p.X - textSize.Width), (int)(p.Y - 4 - textSize.Height));
        }

        public override void PaintOrigin(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode)
        {
        }

        public SolmetorGraphicBlob Chain
        {
            get
            {
                return m_ChainGraphic;
            }
        }

        public override SolmetorGraphic InSightGraphic
        {
            get
            {
                return Chain;
            }
        }

        public override void Adjust(SolmetorEditFlags editMode, int dx, int dy)
        {
        }
        public override bool Contains(SolmetorImageLocation p, ISolmetorDisplayContext context)
        {
            // Always false, so the chain is never hit by a point test.
            return false;
        }

        public override double Area
        {
            get
            {
                // Stays zero unless the chain carries blob properties, whose area is copied as a
                // whole number.
                int area = 0;
                if (Chain is SolmetorGraphicBlobProperties)
                {
                    SolmetorGraphicBlobProperties chainProps = (SolmetorGraphicBlobProperties)Chain;
                    area = chainProps.Area;
                }

                return area;
            }
        }

        public override string AdjustmentString
        {
            get
            {
            if (Chain is SolmetorGraphicBlobProperties)
                {
                    SolmetorGraphicBlobProperties chainProps = (SolmetorGraphicBlobProperties)Chain;
                    return Strings.DisplayableInputChainAdjustmentFormat(chainProps.BlobNumber, FormatAngle(chainProps.Angle),
                        chainProps.Area, chainProps.Elongation, chainProps.Hole, chainProps.Perimeter, chainProps.Spread);
                }
                // Without blob properties only the blob number is shown.
                return Strings.DisplayableChainAdjustmentFormat(Chain.BlobNumber);
            }
        }

        public override SolmetorEditHandle[] GetEditHandles()
        {
            return new SolmetorEditHandle[0];
        }

        public override bool IsInBounds()
        {
            return true;
        }

        private readonly SolmetorGraphicBlob m_ChainGraphic;
    }
}
