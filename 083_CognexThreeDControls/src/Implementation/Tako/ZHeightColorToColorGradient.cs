/*
 * Translates between a Tako ZHeightColor and a two-stop WPF GradientStopCollection. The forward
 * direction puts the first two colors at offsets 0 and 1. The reverse direction turns the two stop
 * offsets back into heights inside the source's Min–Max span and keeps the source's colors.
 */
using Cognex.Tako;

using wm = System.Windows.Media;
using DrawingColor = System.Drawing.Color;
using wmColor = System.Windows.Media.Color;
using System.Windows.Media;

namespace Cognex.ThreeD.Controls.Implementation.Tako
{
    public class ZHeightColorToColorGradient
    {
        // turn the zheight gradient stops into color gradients
        public static GradientStopCollection ZHeightToGradientStop(ZHeightColor zh)
        {
            GradientStopCollection newGS = new GradientStopCollection()
            {
                new GradientStop(colorConvert(zh.Colors[0]), 0),
            };
            newGS.Add(new GradientStop(colorConvert(zh.Colors[1]), 1));
            return newGS;
        }
        // convert back the color gradient stops to work with zheight
        public static ZHeightColor GradientStopToZHeight(GradientStopCollection gs, ZHeightColor source)
        {
            // Any stop count other than two can't be mapped to a min/max pair, so the source comes
            // back unchanged.
            if (gs.Count != 2)
            {
                return source;
            }
            float min = source.Min;
            float d = source.Max - min;
            // Offsets are fractions of the span: with Min 10, Max 30 and offsets 0.25 and 1, the
            // new range is 15 to 30; the gradient's own colors are not read.
            return new ZHeightColor(min + d * (float)gs[0].Offset, min + d * (float)gs[1].Offset, source.Colors);
        }

        private static wmColor colorConvert(DrawingColor d)
        {
            return wmColor.FromArgb(d.A, d.R, d.G, d.B);
        }
        private static DrawingColor colorConvert(wmColor d)
        {
            return DrawingColor.FromArgb(d.A, d.R, d.G, d.B);
        }
    }
}
