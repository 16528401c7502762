/*
 * Rounding, clamping and center helpers for floating-point rectangles.
 */
using System;
using System.Drawing;
using System.Linq;

namespace Cognex.InSight.Controls.Display.Extensions
{
    internal static class RectangleExtensions
    {
        /// <summary>
        /// Converts a RectangleF to a Rectangle by taking the floor of X and Y and the ceiling of the width and height
        /// </summary>
        /// <param name="src">Source rectangle</param>
        /// <returns>Converted rectangle</returns>
        public static Rectangle ToRectangle(this RectangleF src)
        {
            // Size is rounded apart from position, so the result may not cover the source. For
            // example, X 0.5 with width 1.0 gives X 0 and width 1, ending at 1 where the source
            // ends at 1.5.
            return new Rectangle((int)Math.Floor(src.X), (int)Math.Floor(src.Y), (int)Math.Ceiling(src.Width), (int)Math.Ceiling(src.Height));
        }

        /// <summary>
        /// Rounds the edges outward instead, so that same rectangle gives left 0, right 2 and width
        /// 2.
        /// </summary>
        public static Rectangle ToEncompassingRectangle(this RectangleF src)
        {
            var left = (int)Math.Floor(src.Left);
            var top = (int)Math.Floor(src.Top);
            var right = (int)Math.Ceiling(src.Right);
            var bottom = (int)Math.Ceiling(src.Bottom);
            return new Rectangle(left, top, right - left, bottom - top);
        }

        /// <summary>
        /// Moves without resizing. X 90 with width 20 in bounds 0 to 100 becomes X 80. A rectangle
        /// wider than the bounds is aligned to the left edge and still overflows on the right.
        /// </summary>
        public static RectangleF FitInBounds(this RectangleF src, RectangleF bounds)
        {
            if (src.X < bounds.X)
            {
                src.X = bounds.X;
            }
            else if (src.Right > bounds.Right)
            {
                float max = Math.Min(src.Width, bounds.Width);
                src.X = bounds.Right - max;
            }

            if (src.Y < bounds.Y)
            {
                src.Y = bounds.Y;
            }
            else if (src.Bottom > bounds.Bottom)
            {
                float max = Math.Min(src.Height, bounds.Height);
                src.Y = bounds.Bottom - max;
            }
            return src;
        }

        public static PointF Center(this RectangleF src)
        {
            var retVal = new PointF();
            retVal.X = src.X + src.Width / 2.0f;
            retVal.Y = src.Y + src.Height / 2.0f;
            return retVal;
        }
    }
}
