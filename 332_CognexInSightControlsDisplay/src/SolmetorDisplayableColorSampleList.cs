/*
 * Draws each sample of a color sample list as a circle, or as a single pixel when too small, in
 * that sample's color. The line width is looked up once from the graphic's cell and used for every
 * circle.
 */
using System;
using System.Drawing;
using Cognex.InSight;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// Displays the samples of a color sample list graphic as circles.
    /// </summary>
    public class SolmetorDisplayableColorSampleList :
        SolmetorDisplayableGraphic
    {
        private readonly SolmetorGraphicColorSampleList mGraphic;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="graphic"></param>
        public SolmetorDisplayableColorSampleList(SolmetorGraphicColorSampleList graphic)
        {
            mGraphic = graphic;
        }

        /// <summary>
        /// Paint
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="context"></param>
        /// <param name="transparentColor"></param>
        public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Color transparentColor)
        {
            var lineWidth = context.GetLineWidth(mGraphic.CellLocation);
            foreach (SolmetorGraphicColorSampleList.ColorSample sample in mGraphic.ColorSamples)
            {
                // A sensor point one radius to the right of the center; mapping both points to
                // client space gives the on-screen radius.
                var right = new SolmetorImageLocation(sample.Location.Row, sample.Location.Column + sample.Radius);

                var center = GraphicMath.RoundPoint(context.SensorToClient(sample.Location));
                var pt = GraphicMath.RoundPoint(context.SensorToClient(right));
                // The radius is the rounded horizontal client distance. For example, a sample at
                // column 100.0 with radius 0.4 maps its right point to 100.4, which rounds to 100,
                // giving radius 0.
                int radius = Math.Abs((int)Math.Floor((double)(pt.X - center.X)));

                // Radii under 1 pixel cannot be drawn as an arc, so those samples fall back to
                // setting the center pixel.
                if (radius >= 1)
                {
                    buffer.DrawArc(sample.Color, center.X, center.Y, radius, 0, 360, lineWidth);
                }
                else
                {
                    buffer.SetPixel(center.X, center.Y, sample.Color);
                }
            }
        }
    }
}
