using System;

using System.Windows.Automation.Provider;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.View.Implementation
{
	/// <summary>
	/// Represents am LED (light-emitting diode) indicator, to show the state as binary. 
	/// Shows up as a raised, beveled LED.
	/// </summary>
	public class TelvarenLEDIndicatorView : TelvarenTextView
	{
		private bool _state = false;
		private TelvarenColor _ledColor;
		private int _bevelSize = 0;

		public TelvarenLEDIndicatorView(ITelvarenNamedItem name)
			: base(name)
		{
		}

		/// <summary>
		/// Gets or sets the current state of the LED Indicator.
		/// </summary>
		public bool State
		{
			get
			{
				return _state;
			}

			set
			{
				if (_state != value)
				{
					_state = value;
					OnInvalidated();
				}
			}
		}

		/// <summary>
		/// Gets or sets the color of the LED Indicator.
		/// </summary>
		public TelvarenColor LEDColor
		{
			get
			{
				return _ledColor;
			}

			set
			{
				if (_ledColor != value)
				{
					_ledColor = value;
					OnInvalidated();
				}
			}
		}

		/// <summary>
		/// Gets or sets the bevel size of the LED Indicator.
		/// </summary>
		public int BevelSize
		{
			get
			{
				return _bevelSize;
			}

			set
			{
				if (_bevelSize != value)
				{
					_bevelSize = value;
					OnInvalidated();
				}
			}
		}

		//******************************
		// TelvarenView implementation
		//******************************
		/// <summary>
		/// Called by the environment to let the view draw its content onto a window.
		/// </summary>
		/// <param name="surface"></param>
		protected override void InternalDraw(ITelvarenSurface surface)
		{
			// The content bounds must be computed first, because the background, bevel, diode and
			// text all read ContentDrawingBounds.
			this.ComputeDrawingBounds(0);

			ITelvarenPaintBackgroundService paintBackgroundService = this.PaintBackgroundService;
			if (paintBackgroundService != null)
			{
				paintBackgroundService.PaintBackground(this.ContentDrawingBounds, this.ClientBounds.Location, surface);
			}

			TelvarenRectangleF bounds = new TelvarenRectangleF(
				this.ClientBounds.Location,
				this.ClientBounds.Size);
			bounds.Shrink(base.Border.IndentSize);

			ITelvarenDrawingFormat drawingFormat = this.GetDrawingFormat();
			if (drawingFormat.Background.A > 0)
			{
				this.DrawControlBody(surface, bounds, TelvarenBrush.Get(drawingFormat.Background));
			}

			TelvarenColor ledColor = this.LEDColor;
			// A disabled LED is drawn muted, but a fully transparent color is left as it is.
			if ((!this.Enabled) && (ledColor.A > 0))
			{
				ledColor = ledColor.Mute(4);
			}

			TelvarenRectangleF indicatorBounds = this.ContentDrawingBounds;
			// The radius is half the shorter side, in whole pixels, so the LED stays round inside
			// a rectangle that is not square.
			int indicatorRadius = (int)(System.Math.Min(indicatorBounds.SizeX, indicatorBounds.SizeY) / 2);
			// The sign of BevelSize gives the direction, with positive raised and negative sunken,
			// and its magnitude gives the width. Zero means no bevel.
			int bevelSize = System.Math.Abs(this.BevelSize);
			bool raised = this.BevelSize > 0;

			// bevel
			if ((bevelSize > 0) && (bevelSize < indicatorRadius))
			{
				TelvarenColor bevelColor;
				// The bevel takes the color of the surrounding background so it blends with what
				// sits behind the control.
				if (paintBackgroundService != null)
				{
					bevelColor = paintBackgroundService.PaintBackgroundColor;
				}
				else
				{
					bevelColor = this.Background;
				}
				TelvarenDrawing.Draw3DRoundRectangle(
					surface,
					indicatorBounds,
					bevelSize,
					indicatorRadius,
					bevelColor,
					raised,
					false,
					false,
					false);

				// The diode is drawn inside the bevel ring.
				indicatorBounds.Shrink(bevelSize);
			}

			//diode
			TelvarenDrawing.Draw3DLED(surface, indicatorBounds, ledColor, this._state);

			//text
			this.DrawText(surface, this.ContentDrawingBounds);
		}

		#region UI Automation

		public override IRawElementProviderFragment Provider
		{
			get
			{
				if (this.ProviderFragment == null)
				{
					// The provider is created once, on first access, and then reused.
					this.ProviderFragment = CreateProvider("Cognex.Telvaren.Controls.UIA.View.TelvarenLEDIndicatorViewProvider");
				}
				return this.ProviderFragment;
			}
		}

		#endregion
	}
}
