using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Properties;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
	internal class SolmetorDisplayableArc : SolmetorEditableDisplayGraphic
	{
        public SolmetorDisplayableArc(SolmetorGraphicArc arcGraphic) : this(arcGraphic, null)
        {            
        }

        /// <summary>
        /// A null font makes Paint fall back to the buffer's default font. Passing no edit flags
        /// leaves the arc display-only.
        /// </summary>
        public SolmetorDisplayableArc(SolmetorGraphicArc arcGraphic, SolmetorFont font) :
            base(arcGraphic, SolmetorEditFlags.None)
        {
            mArc = arcGraphic;
            Font = font;
        }

        public SolmetorFont Font
        {
            get { return mFont; }
            set { mFont = value; }
        }

        public SolmetorGraphicArc ArcGraphic
        {
            get
            {
                return mArc;
            }
        }

        public override Graphic.SolmetorGraphic InSightGraphic
        {
            get { return mArc; }
        }

        /// <summary>
        /// Hits a band within 10 image units of the arc's radius, inside the swept angle.
        /// </summary>
        public override bool Contains(SolmetorImageLocation p, ISolmetorDisplayContext context)
        {
            //since arc is just a section of a circle, we just need to test a point against arc
            //want to encompass the radius and the arc angle
            float distance = GraphicMath.PointToPointDist(mArc.Center, p);
            //if less than or equal to radius, then see if it's in arc circle
            double angle = GraphicMath.PointToPointAngle(mArc.Center, p);
            
            // Angles stay in image space, like the point angle, so the two share a convention
            // for the test to hold.
            float start = (float)mArc.StartAngle;
            float sweep = (float)(mArc.EndAngle - mArc.StartAngle);
            bool isTrue = angle >= start && angle <= start+sweep;

            //sometimes greater than instead of less than
            if (!isTrue && angle < 0)
            {
                // Retries with the angle moved into 0 to 360 for sweeps that start above 0. The
                // final return repeats the range check, so this result comes from the adjusted
                // angle.
                angle += 360;
                isTrue = angle >= start && angle <= start+sweep;
            }

            // check at the edge of the radius
            return (Math.Abs(mArc.Radius - distance) <= 10.0F) && angle >= start && angle <= start+sweep;
        }

        public override double Area
        {
            get 
            {
                double sweep = mArc.EndAngle - mArc.StartAngle;
                // Gives arc length, not an area: degrees times pi times radius over 180. A
                // 90-degree sweep at radius 10 gives about 15.7.
                return (sweep * Math.PI * mArc.Radius) / 180.0;          
            }
        }

        /// <summary>
        /// Always false for arcs, whatever their position.
        /// </summary>
        public override bool IsInBounds()
        {
            return false;
        }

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
                // Shows the center and radius using the circle format; the angles are not shown.
                return Strings.DisplayableCircleAdjustmentFormat(FormatPoint(mArc.Center), mArc.Radius);
            }
        }

        public override void PaintOrigin(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode)
        {
            
        }

        public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
        {
            Color color = GetDrawColor(context);
            int width = context.GetLineWidth(mArc.CellLocation);

            // Convert to screen coordinates.
            PointF center = context.SensorToClient(mArc.Center);
            // Half a pixel is taken off the radius, presumably to align the stroke with pixel
            // centers.
            float radius = (float)(mArc.Radius * context.ImageScale) - 0.5f;

            //negative directions because in a "inverted-y" axis, rotating clockwise is cocunter-clockwise
            //this all depends on direction and sweep functions TransformClientDirection, TransformClientSWeep
            float start = (float) context.TransformClientDirection(-mArc.StartAngle);
            // The angles are negated because image rows grow downward, which flips the sense of
            // rotation on screen.
            float sweep = (float)context.TransformClientSweep(-(mArc.EndAngle - mArc.StartAngle));//direction
            buffer.DrawArc(color, center.X, center.Y, radius, start, sweep, width);

            // draws the label offset from the arc
            if (mArc.Label != null && mArc.Label.Length > 0)
            {
                // The label anchor is at mid-sweep on the circle. Row is taken minus sine because
                // rows grow downward, so positive angles go up.
                double angle = (mArc.StartAngle + mArc.EndAngle)/2.0F;
                double rangle = angle*Math.PI/180.0;
                SolmetorImageLocation centerOffset = new SolmetorImageLocation(mArc.Center.Row - mArc.Radius*Math.Sin(rangle), 
                    mArc.Center.Column + mArc.Radius*Math.Cos(rangle));

                PointF pf = context.SensorToClient(centerOffset);
                SolmetorFont font = Font == null ? buffer.DefaultFont : Font;
                SizeF size = buffer.MeasureString(mArc.Label, font);
                // The text is placed to the left of the anchor with a 5-pixel gap and is centered
                // vertically on it.
                buffer.DrawString(mArc.Label, font, color, GraphicMath.Round(pf.X - (size.Width + 5)), GraphicMath.Round(pf.Y - (size.Height / 2.0F)));
            }
        }

        private readonly SolmetorGraphicArc mArc;
        private SolmetorFont mFont;
	}
}
