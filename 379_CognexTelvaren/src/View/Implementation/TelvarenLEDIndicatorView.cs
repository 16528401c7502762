using System;
using System.Drawing;
using Cognex.Telvaren;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.UserInterface;
using System.Windows.Automation.Provider;

namespace Cognex.Telvaren.View.Implementation
{
    /// <summary>
    /// TelvarenLEDIndicatorView implements a TelvarenView that draws an LED representation
    /// allowing an "on" and "off" state.  By default the LED will have a silver like
    /// appearance; however, the client has the ability to alloy other colors to be 
    /// used with the LED.  The client can also use bending to create a different look.
    /// </summary>
    public class TelvarenLEDIndicatorView : TelvarenTextView
    {
        private bool    _state;
        private TelvarenColor  _ledColor;
        private int     _bevelSize;

        /// <summary>
        /// TelvarenLEDIndicatorView constructor.
        /// </summary>
        /// <param name="name">The view name.</param>
        public TelvarenLEDIndicatorView(ITelvarenNamedItem name)
            : base(name)
        {
        }


        /// <summary>
        /// Enables and disables the off/on appearance of the LED indicator.
        /// </summary>
        public bool State
        {
            get
            {
                return _state;
            }
            set
            {
                // Setters only invalidate on an actual change, which avoids redundant repaints.
                if (_state != value)
                {
                    _state = value;

                    OnInvalidated();
                }
            }
        }

        /// <summary>
        /// Allows the client to set a color into the LED indicator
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
        /// Allows for a bevel edge on the LED indicator.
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


        /// <see cref="Cognex.Telvaren.View.Implementation.TelvarenView"/>	
        /// <summary>
        /// Called internally to render the TelvarenLEDIndicatorView.
        /// </summary>
        /// <param name="surface">Surface to render this view.</param>
        protected override void InternalDraw(ITelvarenSurface surface)
        {
            // Drawing bounds are recomputed on every draw, before the background service or the
            // LED use ContentDrawingBounds.
            ComputeDrawingBounds(0);

            ITelvarenPaintBackgroundService service = PaintBackgroundService;
            if (service != null)
            {
                service.PaintBackground(ContentDrawingBounds, ClientBounds.Location, surface);
            }

            Geometry.TelvarenRectangleF controlRect = new Geometry.TelvarenRectangleF(this.ClientBounds.Location, this.ClientBounds.Size);
            controlRect.Shrink((float)this.Border.IndentSize);

            ITelvarenDrawingFormat drawingFormat = GetDrawingFormat();
            if (drawingFormat.Background.A > 0)
            {
                DrawControlBody(surface, controlRect, TelvarenBrush.Get(drawingFormat.Background));
            }

            TelvarenColor ledColor = LEDColor;

            if (!Enabled && ledColor.A > 0)
            {
                // When the view is disabled, the LED color is muted, but only if it is not fully
                // transparent.
                ledColor = ledColor.Mute(4);
            }

            
            Geometry.TelvarenRectangleF ledRect = ContentDrawingBounds;

            // maxBevel is half the shorter side, for example a 40 by 30 area gives 15.
            int maxBevel = (int)Math.Min(ledRect.SizeX, ledRect.SizeY) / 2;
            int ledBevel = Math.Abs(this.BevelSize);

            // The sign of BevelSize selects the bevel style: positive draws a crown, negative the
            // other look, and zero draws no bevel.
            bool ledCrown = this.BevelSize > 0;

            // Only draw bevel if it can fit
            if (ledBevel > 0 && ledBevel < maxBevel)
            {
                // The bevel edge blends with the background service's color when one is present,
                // otherwise with this view's background.
                TelvarenColor bgColor = service != null ? service.PaintBackgroundColor : this.Background;
                TelvarenDrawing.Draw3DRoundRectangle(
                    surface, 
                    ledRect, 
                    ledBevel, 
                    maxBevel,
                    bgColor, 
                    ledCrown, 
                    false, 
                    false,
                    false);
                // The LED is drawn inside the bevel.
                ledRect.Shrink(ledBevel);
            }

            TelvarenDrawing.Draw3DLED(surface, ledRect, ledColor, _state);

            // The text is drawn last so it appears over the LED, using the unshrunk content
            // bounds.
            this.DrawText(surface, ContentDrawingBounds);
        }

        /// <summary>
        /// Returns an IRawElementProviderFragment for use with Microsoft's UIA framework.
        /// </summary>
        public override IRawElementProviderFragment Provider
        {
            get
            {
                // The provider is created on first access and cached.
                if (ProviderFragment == null)
                {
                    ProviderFragment = CreateProvider("Cognex.Telvaren.Controls.UIA.View.TelvarenLEDIndicatorViewProvider");
                }
                return ProviderFragment;
            }
        }
    }
}
