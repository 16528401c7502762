using System.Drawing;
using System.Drawing.Drawing2D;
using Telerik.WinControls;
using Telerik.WinControls.Paint;

namespace Cognex.Controls.Theming
{
	internal static class ThemePainter
	{
		/// <summary>
		/// Creates a string format from a contentAlignment.
		/// </summary>
		/// <returns></returns>
		public static StringFormat CreateStringFormat(ContentAlignment alignment)
		{
			StringFormat format = new StringFormat();
			switch (alignment)
			{
				// In this switch the Top, Middle and Bottom rows set Alignment, and Left, Center
				// and Right set LineAlignment. For a horizontal StringFormat, TopRight therefore
				// gives near-horizontal, far-vertical placement.
				case ContentAlignment.TopCenter:
					{
						format.Alignment = StringAlignment.Near;
						format.LineAlignment = StringAlignment.Center;
						break;
					}
				case ContentAlignment.TopLeft:
					{
						format.Alignment = StringAlignment.Near;
						format.LineAlignment = StringAlignment.Near;
						break;
					}
				case ContentAlignment.TopRight:
					{
						format.Alignment = StringAlignment.Near;
						format.LineAlignment = StringAlignment.Far;
						break;
					}
				case ContentAlignment.MiddleCenter:
					{
						format.Alignment = StringAlignment.Center;
						format.LineAlignment = StringAlignment.Center;
						break;
					}
				case ContentAlignment.MiddleLeft:
					{
						format.Alignment = StringAlignment.Center;
						format.LineAlignment = StringAlignment.Near;
						break;
					}
				case ContentAlignment.MiddleRight:
					{
						format.Alignment = StringAlignment.Center;
						format.LineAlignment = StringAlignment.Far;
						break;
					}
				case ContentAlignment.BottomCenter:
					{
						format.Alignment = StringAlignment.Far;
						format.LineAlignment = StringAlignment.Center;
						break;
					}
				case ContentAlignment.BottomLeft:
					{
						format.Alignment = StringAlignment.Far;
						format.LineAlignment = StringAlignment.Near;
						break;
					}
				case ContentAlignment.BottomRight:
					{
						format.Alignment = StringAlignment.Far;
						format.LineAlignment = StringAlignment.Far;
						break;
					}
			}
			// An alignment not matched by any case keeps the StringFormat defaults.
			return format;
		}

		/// <summary>
		/// Creates a new vertical gradient brush with the specified rectangle and specified colors.
		/// </summary>
		/// <param name="rect">
		/// The rect to use as the gradient range.
		/// </param>
		/// <param name="c1">
		/// The top color.
		/// </param>
		/// <param name="c2">
		/// The bottom color.
		/// </param>
		/// <returns></returns>
		public static LinearGradientBrush CreateVerticalGradientBrush(Rectangle rect, Color c1, Color c2)
		{
			// The gradient range is made one pixel shorter so that, when the full height is
			// filled, the last row takes the bottom colour; TileFlipXY mirrors rather than
			// restarts beyond the range.
			rect.Height -= 1;
			LinearGradientBrush brush = new LinearGradientBrush(rect, c1, c2, 90);
			brush.WrapMode = WrapMode.TileFlipXY;
			return brush;
		}

		/// <summary>
		/// Creates a rounded rect path with given arc radius.
		/// </summary>
		/// <param name="rect"></param>
		/// <param name="radius"></param>
		/// <returns></returns>
		public static GraphicsPath CreateRoundedRectanglePath(Rectangle rect, float radius)
		{
			return CreateRoundedRectanglePath(rect.X, rect.Y, rect.Width, rect.Height, radius);
		}

		/// <summary>
		/// Creates a rounded rect path with given arc radius.
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <param name="radius"></param>
		/// <returns></returns>
		public static GraphicsPath CreateRoundedRectanglePath(float x, float y, float width, float height,
															  float radius)
		{
			float xw = x + width;
			float yh = y + height;
			float xwr = xw - radius;
			float yhr = yh - radius;
			float xr = x + radius;
			float yr = y + radius;
			// The radius must be at most half of the width and of the height, or the arcs overlap
			// and the connecting lines run backwards.
			float r2 = radius * 2;
			float xwr2 = xw - r2;
			float yhr2 = yh - r2;
			GraphicsPath p = new GraphicsPath();
			p.StartFigure();
			p.AddArc(x, y, r2, r2, 180, 90);
			p.AddLine(xr, y, xwr, y);
			p.AddArc(xwr2, y, r2, r2, 270, 90);
			p.AddLine(xw, yr, xw, yhr);
			p.AddArc(xwr2, yhr2, r2, r2, 0, 90);
			p.AddLine(xwr, yh, xr, yh);
			p.AddArc(x, yhr2, r2, r2, 90, 90);
			p.AddLine(x, yhr, x, yr);
			p.CloseFigure();
			return p;
		}

	    /// <summary>
	    /// Fills this gradient rectangle by using the specified colors, style and angle.
	    /// </summary>
	    public static void FillGradientRectangle(this Graphics graphics, Rectangle rectangle, Color[] colorStops, float[] colorOffsets, GradientStyles style, float angle, float gradientPercentage, float gradientPercentage2) 
	    {
	        // Hands the work to Telerik's GDI renderer so that gradient styles match Telerik-drawn
	        // controls.
	        RadGdiGraphics radGraphics = new RadGdiGraphics(graphics);
	        radGraphics.FillGradientRectangle(rectangle, colorStops, colorOffsets, style, angle, gradientPercentage, gradientPercentage2);
	    }
	}
}
