/*
 * Static helpers for owner-drawn theme painting: they turn a ContentAlignment into text layout
 * settings, build a top-to-bottom gradient brush, and build a closed rounded-rectangle outline
 * from four corner arcs joined by straight edges. Every helper returns a new GDI+ object that the
 * caller owns and must dispose.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Cognex.Controls.Theming
{
   internal static class ThemeUtils
    {
        /// <summary>
        /// The alignment's row sets LineAlignment and its column sets Alignment, with Near for top
        /// or left, Center for middle and Far for bottom or right; for example BottomLeft gives
        /// LineAlignment Far and Alignment Near. A value outside the nine cases keeps the
        /// StringFormat defaults.
        /// </summary>
        public static StringFormat CreateStringFormat(ContentAlignment alignment)
        {
            StringFormat format = new StringFormat();

            switch (alignment)
            {
                case ContentAlignment.TopCenter:
                    format.LineAlignment = StringAlignment.Near;
                    format.Alignment = StringAlignment.Center;
                    break;

                case ContentAlignment.TopLeft:
                    format.LineAlignment = StringAlignment.Near;
                    format.Alignment = StringAlignment.Near;
                    break;

                case ContentAlignment.TopRight:
                    format.LineAlignment = StringAlignment.Near;
                    format.Alignment = StringAlignment.Far;
                    break;

                case ContentAlignment.MiddleCenter:
                    format.LineAlignment = StringAlignment.Center;
                    format.Alignment = StringAlignment.Center;
                    break;

                case ContentAlignment.MiddleLeft:
                    format.LineAlignment = StringAlignment.Center;
                    format.Alignment = StringAlignment.Near;
                    break;

                case ContentAlignment.MiddleRight:
                    format.LineAlignment = StringAlignment.Center;
                    format.Alignment = StringAlignment.Far;
                    break;

                case ContentAlignment.BottomCenter:
                    format.LineAlignment = StringAlignment.Far;
                    format.Alignment = StringAlignment.Center;
                    break;

                case ContentAlignment.BottomLeft:
                    format.LineAlignment = StringAlignment.Far;
                    format.Alignment = StringAlignment.Near;
                    break;

                case ContentAlignment.BottomRight:
                    format.LineAlignment = StringAlignment.Far;
                    format.Alignment = StringAlignment.Far;
                    break;
            }

            return format;
        }

        public static LinearGradientBrush CreateVerticalGradientBrush(Rectangle rect, Color c1, Color c2)
        {
            // Rectangle is a struct, so this shrink changes only the local copy; one pixel less
            // height makes the end colour land on the last drawn row.
            rect.Height -= 1;
            // An angle of 90 degrees runs the gradient downward, c1 at the top and c2 at the
            // bottom.
            LinearGradientBrush gBrush = new LinearGradientBrush(rect, c1, c2, 90);

            // TileFlipXY mirrors the gradient past its rectangle instead of restarting it, so
            // areas filled outside the rect continue smoothly.
            gBrush.WrapMode = WrapMode.TileFlipXY;

            return gBrush;
        }

        public static GraphicsPath CreateRoundedRectanglePath(Rectangle rect, float radius)
        {
            return CreateRoundedRectanglePath(rect.X, rect.Y, rect.Width, rect.Height, radius);
        }

        /// <summary>
        /// Traces the outline clockwise from the top-left corner, each corner an arc inside a
        /// square whose side is twice the radius. For x=0, y=0, width=100, height=50, radius=10:
        /// the top-left arc sits in the square (0,0,20,20) from 180 degrees sweeping 90, the top
        /// edge runs from (10,0) to (90,0), and the top-right arc sits in (80,0,20,20) from 270
        /// degrees.
        /// </summary>
        public static GraphicsPath CreateRoundedRectanglePath(float x, float y, float width, float height, float radius)
        {
            float xMax = x + width;
            float yMax = y + height;
            float xRadiusMax = xMax - radius;
            float yRadiusMax = yMax - radius;
            float xRadiusMin = x + radius;
            float yRadiusMin = y + radius;
            float radiusX2 = (radius * 2);
            // Both values are the far edge minus the diameter, the origin of the squares that hold
            // the right and bottom corner arcs.
            float xMaxPlusRadiusX2 = xMax - radiusX2;
            float yMaxPlusRadiusX2 = yMax - radiusX2;

            GraphicsPath roundedRect = new GraphicsPath();
            roundedRect.StartFigure();
            roundedRect.AddArc(x, y, radiusX2, radiusX2, 180, 90);
            roundedRect.AddLine(xRadiusMin, y, xRadiusMax, y);
            roundedRect.AddArc(xMaxPlusRadiusX2, y, radiusX2, radiusX2, 270, 90);
            roundedRect.AddLine(xMax, yRadiusMin, xMax, yRadiusMax);
            roundedRect.AddArc(xMaxPlusRadiusX2, yMaxPlusRadiusX2, radiusX2, radiusX2, 0, 90);
            roundedRect.AddLine(xRadiusMax, yMax, xRadiusMin, yMax);
            roundedRect.AddArc(x, yMaxPlusRadiusX2, radiusX2, radiusX2, 90, 90);
            roundedRect.AddLine(x, yRadiusMax, x, yRadiusMin);
            // Closing the figure joins the left edge's end back to the first arc's start.
            roundedRect.CloseFigure();
            return roundedRect;
        }
    }
}
