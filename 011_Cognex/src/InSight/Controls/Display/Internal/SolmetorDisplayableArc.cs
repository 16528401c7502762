/*
 * Shows a read-only arc: it draws the arc and an optional label, and answers hit tests, area,
 * bounds and a status string from the wrapped arc graphic. It is built with
 * SolmetorEditFlags.None, offers no edit handles, and its Adjust and PaintOrigin do nothing, so
 * the shape changes only when the wrapped graphic does. Angles are in degrees, and the label code
 * turns them into radians with pi/180.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.Internal
{
    // Non-editable graphic for Arcs.
    class SolmetorDisplayableArc : SolmetorEditableDisplayGraphic
    {

        public SolmetorDisplayableArc(SolmetorGraphicArc arcGraphic)
            : this(arcGraphic, null)
        {
        }

        /// <summary>
        /// font may be null, in which case Paint uses the buffer's default font for the label.
        /// </summary>
        public SolmetorDisplayableArc(SolmetorGraphicArc arcGraphic, Cognex.InSight.Internal.SolmetorFont font)
            : base(arcGraphic, SolmetorEditFlags.None)
        {
            mArc = arcGraphic;
            Font = font;
        }

        public Cognex.InSight.Internal.SolmetorFont Font
        {
            get { return mFont; }
            set { mFont = value; }
        }

        public SolmetorGraphicArc ArcGraphic
        {
            get { return mArc; }
        }

        public override SolmetorGraphic InSightGraphic
        {
            get { return mArc; }
        }

        /// <summary>
        /// A hit lies within 10 image units of the radius, a fixed distance that does not change
        /// with zoom, and inside the sweep. A negative point angle is tried again after
        /// adding 360, e.g. -30 becomes 330.
        /// </summary>
        public override bool Contains(SolmetorImageLocation p, ISolmetorDisplayContext context)
        {
            float pointRadius = GraphicMath.PointToPointDist((PointF)mArc.Center, (PointF)p);
            double pointAngle = GraphicMath.PointToPointAngle((PointF)mArc.Center, (PointF)p);

            // Angles stay in image space, like the point angle.
            float t0 = (float)mArc.StartAngle;
            // t1 is the sweep, so the accepted window runs from StartAngle to StartAngle plus the
            // sweep. For example, start 300 and sweep 60 accept 300 to 360.
            float t1 = (float)(mArc.EndAngle - mArc.StartAngle);
            bool angleWithin = false;
            if (pointAngle >= t0 && pointAngle <= t0 + t1)
                angleWithin = true;
            if (!angleWithin && pointAngle < 0)
            {
                pointAngle = pointAngle + 360;
                if (pointAngle >= t0 && pointAngle <= t0 + t1)
                    angleWithin = true;
            }
            return (Math.Abs(mArc.Radius - pointRadius) <= 10 && angleWithin);
        }


        public override double Area
        {
            get
            {
                // Returns the arc length in image units: sweep in degrees times pi times radius
                // over 180. For example, a 90-degree sweep of radius 20 gives about 31.4.
                return ((mArc.EndAngle - mArc.StartAngle) * Math.PI * mArc.Radius / 180);
            }
        }

        /// <summary>
        /// The box of the whole circle the arc lies on.
        /// </summary>
        public override RectangleF BoundingBox
        {
            get { return new RectangleF(mArc.Center.Column - mArc.Radius, mArc.Center.Row - mArc.Radius, mArc.Radius * 2, mArc.Radius * 2); }
        }

        /// <summary>
        /// Always false for an arc.
        /// </summary>
        public override bool IsInBounds()
        {
            return false;
        }

        /// <summary>
        /// No handles and an empty Adjust, matching the None edit flags passed to the base.
        /// </summary>
        public override SolmetorEditHandle[] GetEditHandles()
        {
            return new SolmetorEditHandle[0];
        }

        public override void Adjust(SolmetorEditFlags editMode, int dx, int dy)
        {
        }

        public override string AdjustmentString
        {
            get
            {
                return string.Format(Cognex.Telvaren.InSight.Strings.DisplayableCircleAdjustmentFormat, FormatPoint(mArc.Center), mArc.Radius);
            }
        }

        public override void PaintOrigin(Cognex.InSight.Internal.ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode)
        {
        }

        public override void Paint(Cognex.InSight.Internal.ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
        {
            Color color = GetDrawColor(context);
            int lineWidth = context.GetLineWidth(mArc.CellLocation);
            System.Drawing.PointF center = context.SensorToClient(mArc.Center);

            // Subtract half a pixel from radius to correct for arc thickness drawn over radius
            float radius = (float)(mArc.Radius * context.ImageScale) - 0.5f;
            // The start angle and the sweep are negated before the context maps them into client
            // directions.
            float startAngle = (float)context.TransformClientDirection(-mArc.StartAngle);
            float sweepAngle = (float)context.TransformClientSweep(-(mArc.EndAngle - mArc.StartAngle));
            buffer.DrawArc(color, center.X, center.Y, radius, startAngle, sweepAngle, lineWidth);

            // A label is drawn only when it is non-null and non-empty.
            if (mArc.Label != null && mArc.Label.Length > 0)
            {
                // The mid-sweep angle in radians. The anchor lies on the arc at that angle, with
                // the row decreased by radius times sine; for example, start 0 and end 180 give 90
                // degrees, a point one radius in smaller rows from the center.
                double len = ((mArc.StartAngle + mArc.EndAngle) / 2) * (System.Math.PI / 180);
                SolmetorImageLocation imgPoint = new SolmetorImageLocation(mArc.Center.Row - (mArc.Radius * System.Math.Sin(len)), mArc.Center.Column + (mArc.Radius * System.Math.Cos(len)));
                System.Drawing.PointF pt = context.SensorToClient(imgPoint);

                Cognex.InSight.Internal.SolmetorFont font = Font == null ? buffer.DefaultFont : Font;

                System.Drawing.SizeF measuredString = buffer.MeasureString(mArc.Label, font);

                // Draws the text to the left of the anchor, its right edge 5 pixels before it, and
                // centers it vertically on the anchor.
                buffer.DrawString(mArc.Label, font, color, GraphicMath.Round(pt.X - (measuredString.Width + 5)), GraphicMath.Round((pt.Y + ((-measuredString.Height) / 2))));
            }
		}


        private readonly SolmetorGraphicArc mArc;
        private Cognex.InSight.Internal.SolmetorFont mFont;
    }
}
