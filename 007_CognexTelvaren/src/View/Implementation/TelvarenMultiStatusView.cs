/*
 * Draws a status strip: it fills the background, lays one 3D LED per entry of a TelvarenColor[]
 * held in Content from left to right, centred vertically, and then draws the bound source's text
 * to the right of the last LED. The LED size is the base width times DrawingScale, capped at the
 * client height.
 */
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.View.Implementation
{
    /// <summary>
    /// Draws a row of LEDs, one per colour in an TelvarenColor[] content, followed by the bound
    /// source's text.
    /// </summary>
    public class TelvarenMultiStatusView : TelvarenTextView
    {
        #region Constants

        /// <summary>
        /// Base LED step in pixels at scale 1; each LED is drawn 2 pixels smaller than its step,
        /// which leaves a gap.
        /// </summary>
        private const int BitWidth = 16;

        #endregion

        public TelvarenMultiStatusView(ITelvarenNamedItem name) : base(name)
        {
        }

        #region Overrides

        protected override void InternalDraw(ITelvarenSurface surface)
        {
            ComputeDrawingBounds(0);

            FillBackground(surface, ClientBounds);

            // The 0xFFFE mask rounds down to an even size: scale 1.1 gives 17.6, truncated to 17,
            // then 16.
            int ledSize = (int)(BitWidth * DrawingScale) & 0xFFFE;

            // A view 15 pixels high clamps the LED to 14.
            if (ledSize > ClientBounds.SizeY)
            {
                ledSize = (int)ClientBounds.SizeY & 0xFFFE;
            }

            if (ledSize < 1)
            {
                ledSize = 1;
            }

            TelvarenRectangleF rect = new TelvarenRectangleF(
                ClientBounds.X + 2,
                ClientBounds.Y + (ClientBounds.SizeY - ledSize)/2,
                ledSize - 2,
                ledSize - 2);
            
            
            // Any other content, including null, draws no LEDs, and the text then starts at the
            // first LED position.
            TelvarenColor[] colors = Content as TelvarenColor[];

            if (colors!=null)
            {
                for (int i=0; i<colors.Length; i++)
                {
                    TelvarenColor color = colors[i];
                    
                    // Fully transparent entries are left unmuted.
                    if (!Enabled && color.A>0)
                    {
                        color = color.Mute(4);
                    }

                    TelvarenDrawing.Draw3DLED(surface, rect, color, true);
                    rect.X += ledSize;
                }
            }

            // draw the name to the right of the LEDs, 1 pixel from the top and the bottom

            if (ContentBinding != null && ContentBinding.Source != null)
            {
                string text = ContentBinding.Source.ToString();

                if (!string.IsNullOrEmpty(text))
                {
                    // rect.X is now one step past the last LED.
                    int textLeft = (int)rect.X + 1;

                    TelvarenRectangleF textRect = new TelvarenRectangleF(
                        textLeft,
                        ClientBounds.Y + 1,
                        ClientBounds.LastX - textLeft - 1,
                        ClientBounds.SizeY - 2);

                    ITelvarenDrawingFormat format = GetDrawingFormat();

                    surface.DrawString(text, format.Font, TelvarenBrush.Get(format.Foreground), textRect, format.StringFormat);
                }
            }
        }

        #endregion
    }
}
