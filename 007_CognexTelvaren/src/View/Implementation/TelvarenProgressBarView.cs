using System;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.View.Implementation
{
	/// <summary>
	/// Represents a horizontal or vertical bar for displaying progress towards a given value.
	/// </summary>
	public class TelvarenProgressBarView : TelvarenView
	{
		private int _minimum;
		private int _value;
		private int _maximum = 100;
		/// <summary>
		/// -1 is not an alignment value; it stands for a solid fill, and InternalDraw checks for
		/// it.
		/// </summary>
		private TelvarenAlignment _gradientMode = (TelvarenAlignment)(-1);
		private TelvarenColor _gradientColor = TelvarenColors.Gray;

		public TelvarenProgressBarView(ITelvarenNamedItem name)
			: base(name)
		{
		}

		/// <summary>
		/// Gets or sets the progress bar's minimum value.
		/// </summary>
		public int Minimum
		{
			get
			{
				return _minimum;
			}

			set
			{
				// Minimum and Maximum are clamped only to be non-negative and are not checked
				// against each other or against Value. If Minimum is greater than or equal to
				// Maximum, nothing is drawn.
				_minimum = (value < 0) ? 0 : value;
				OnInvalidated();
			}
		}

		/// <summary>
		/// Gets or sets the progress bar's maximum value.
		/// </summary>
		public int Maximum
		{
			get
			{
				return _maximum;
			}

			set
			{
				_maximum = (value < 0) ? 0 : value;
				OnInvalidated();
			}
		}

		/// <summary>
		/// Gets or sets the progress bar's current value.
		/// </summary>
		public int Value
		{
			get
			{
				return _value;
			}

			set
			{
				// Value is held within [Minimum, Maximum] at the moment it is set. Changing the
				// bounds afterwards does not clamp it again.
				int val = Math.Min(_maximum, Math.Max(_minimum, value));
				if (_value != val)
				{
					_value = Math.Min(_maximum, Math.Max(_minimum, value));
					OnInvalidated();
				}
			}
		}

		/// <summary>
		/// Gets or sets the gradient color of the progress indicator.
		/// </summary>
		public TelvarenColor GradientColor
		{
			get
			{
				return this._gradientColor;
			}

			set
			{
				if (this._gradientColor != value)
				{
					this._gradientColor = value;
					OnInvalidated();
				}
			}
		}

		/// <summary>
		/// Gets and sets the progress indicator gradient display setting.
		/// </summary>
		public TelvarenAlignment GradientMode
		{
			get
			{
				return this._gradientMode;
			}

			set
			{
				if (this._gradientMode != value)
				{
					this._gradientMode = value;
					OnInvalidated();
				}
			}
		}

		protected override void InternalDraw(ITelvarenSurface surface)
		{
			// Draw background
			this.PaintViewBackground(this.ClientBounds, TelvarenVector2F.Empty, surface);

			// No Need to draw the progress bar if the progress bar's minimum and maximum are invalid/equal.
			if (this._minimum >= this._maximum) return;

			// rectangle from which we compute all our sections (frame, background, progress)
			TelvarenRectangleF rect = new TelvarenRectangleF(this.ClientBounds.Location, this.ClientBounds.Size);

			// frame
			rect.Shrink(this.Border.IndentSize);

			ITelvarenDrawingFormat drawingFormat = this.GetDrawingFormat();
			if (drawingFormat.Background.A > 0)
			{
				this.DrawControlBody(surface, rect, TelvarenBrush.Get(drawingFormat.Background));
			}

			// rect margin
			rect.Shrink(this.Border.Margin);

			// By definition, the leftmost and rightmost pixels in that rectangle are invisible.
			rect.SizeX -= 1;
			// Trimming the height as well keeps the fill inside the frame on both axes.
			rect.SizeY -= 1;

			// Draw progress
			float p = Math.Min(1f, (float)(this.Value - this._minimum) / (float)(this._maximum - this._minimum));
			// The bar fills only horizontally, from the left. For example, a value of 30 in the
			// range 0 to 100 over 201 pixels gives 60 pixels, truncated to whole pixels.
			if (p > 0)
			{
				TelvarenRectangleF prog = rect;
				int progSizeX = (int)(p * prog.SizeX);
				prog.SizeX = (float)progSizeX;
				if (this.GradientMode == (TelvarenAlignment)(-1))
				{

					// Solid fill
					using (ITelvarenBrush foreground = TelvarenBrush.Get(this.Foreground))
						surface.FillRectangle(foreground, prog);
				}
				else
				{
					// Gradient fill
					TelvarenDrawing.GradientFill(surface, prog, new TelvarenGradient((System.Drawing.Color)this.Foreground, (System.Drawing.Color)this.GradientColor, this.GradientMode));
				}
			}
		}
	}
}
