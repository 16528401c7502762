/*
 * Measures the box of each character in a string and uses those boxes to draw an image in front of
 * text. DrawImageThenText reserves room by prefixing periods, draws the image at the first
 * period's box, then draws only the real characters.
 */
using System.Drawing;
using System.Linq;

namespace Cognex.InSight.Controls.UI.Tools
{
    /// <summary>
    /// A set of static methods used to paint controls in interesting ways.
    /// </summary>
    public static class ControlPainter
    {
        /// <summary>
        /// Disposes the region after reading its bounds, because MeasureCharacterRanges hands back
        /// new Region objects.
        /// </summary>
        static RectangleF GetBoundsDispose(Region region, Graphics graphics)
        {
            using (region)
            {
                return region.GetBounds(graphics);
            }
        }
        /// <summary>
        /// Calculates the bounds of each character. Used for some crazy printing logic.
        /// </summary>
        public static RectangleF[] MeasureText(Graphics graphics, string text, Font font, RectangleF layout, out StringFormat format)
        {
            // There is one measurable range per character. GDI+ accepts at most 32 ranges, so
            // longer text is measured in batches.
            var ranges = text.Select((c, i) => new CharacterRange(i, 1)).ToArray();
            format = new StringFormat();
            format.FormatFlags = StringFormatFlags.NoClip;
            var result = new RectangleF[ranges.Length];
            // Ranges keep their absolute indices, so each batch's regions map to result[start +
            // i]; 70 characters gives batches at 0, 32 and 64.
            for (int start = 0; start < ranges.Length; start += 32)
            {
                format.SetMeasurableCharacterRanges(ranges.Skip(start).Take(32).ToArray());
                var regions = graphics.MeasureCharacterRanges(text, font, layout, format);
                for (int i = 0; i < regions.Length; i++)
                {
                    result[start + i] = GetBoundsDispose(regions[i], graphics);
                }
            }
            return result;
        }

        public static void DrawImageThenText(Graphics graphics, Brush brush, Image image, string text, Font font, RectangleF layout)
        {
            var period = ".";
            StringFormat format;
            var periodSize = MeasureText(graphics, period, font, layout, out format)[0].Size;
            format.Dispose();

            // Example: a 20 px image and a 6 px period give ceil(3.33) = 4 periods; drawing starts
            // at index 4, so the periods are never painted.
            var numChars = (int)System.Math.Ceiling(image.Width / periodSize.Width);
            var newText = new string('.', numChars) + text;
            var currentChar = numChars;
            var bounds = MeasureText(graphics, newText, font, layout, out format);
            var firstChar = bounds[0];
            // The image is centred vertically on the first character's line.
            graphics.DrawImage(image, firstChar.X, firstChar.Y + (firstChar.Height / 2) - image.Height / 2);
            for (; currentChar < bounds.Length; currentChar++)
            {
                var bound = bounds[currentChar];
                graphics.DrawString(newText[currentChar].ToString(), font, brush, bound, format);
            }
            format.Dispose();
        }
    }
}
