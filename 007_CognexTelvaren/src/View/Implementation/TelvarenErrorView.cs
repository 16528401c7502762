using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.View.Implementation
{
	public class TelvarenErrorView : TelvarenTextView
	{
		public TelvarenErrorView(ITelvarenNamedItem name) : base(name) {}
		protected override void InternalDraw(ITelvarenSurface surface)
		{
			TelvarenRectangleF cr = this.ClientBounds;

			int width, height;
			width = (int)cr.SizeX;
			height = (int)this.ClientBounds.SizeY;

			// The following constants are here just to allow the error to scale
			// appropriately when the display size is radically smaller or
			// larger than 480x640.
			ITelvarenFont errorViewFont;
			// The font steps down as either dimension shrinks. For example, 480 wide by 640 high
			// reaches the middle tier because the width is not above 480.
			if (height <= 200 || width <= 267)
			{
				errorViewFont = TelvarenFonts.SansSerif3;
			}
			else if (height <= 360 || width <= 480)
			{
				errorViewFont = TelvarenFonts.SansSerif6;
			}
			else
			{
				errorViewFont = TelvarenFonts.SansSerif8;
			}

			// The text inset is based on the width of an 'X' in the chosen font
			// so that it doesn't change sizes on the fly
			TelvarenVector2F borderVal;
			borderVal = surface.MeasureString("X", errorViewFont);

			// The drawing format is replaced only when the chosen font changes, which avoids
			// making a new format on every draw. Selected and disabled states use the same
			// red-on-clear style.
			if (errorViewFont != this.GetDrawingFormat().Font)
			{
				this.DrawingFormat = new TelvarenDrawingFormat(
					new TelvarenStringFormat(
					                    TelvarenHorizontalAlignment.Center,
					                    TelvarenVerticalAlignment.Center,
					                    TelvarenStringFormatFlags.None),
					errorViewFont,
					TelvarenColors.Red, /* Text color */
					TelvarenColors.Empty);
				this.SelectedDrawingFormat = this.DrawingFormat;
				this.DisabledDrawingFormat = this.DrawingFormat;
			}

			TelvarenRectangleF r = this.ClientBounds;


			// Paint the entire background black.
			surface.FillRectangle(
				TelvarenBrushes.Black,
				r
				);

			DrawThickBorder(surface, r, TelvarenBrushes.Red, 3, TelvarenDashStyle.Solid, 0);

			// The text is inset by the 3 px red border plus the width of an X in the current font.
			r.Shrink(3 + borderVal.X);
			DrawText(surface, r);
		}
	}
}
