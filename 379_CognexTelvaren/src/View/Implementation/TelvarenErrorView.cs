/*
 * Draws an error message as red, centred text on a black panel with a solid red border. It picks
 * one of three fonts from the client size on each draw and rebuilds the drawing formats only when
 * that choice changes.
 */
namespace Cognex.Telvaren.View.Implementation
{
    #region Using Directives

    using Cognex.Telvaren.Drawing;
    using Cognex.Telvaren.Drawing.Implementation;
    using Cognex.Telvaren.Geometry;

    #endregion
        
    public class TelvarenErrorView : TelvarenTextView
    {
        #region Construction

        public TelvarenErrorView(ComponentModel.ITelvarenNamedItem name)
            : base(name)
        {
        }
  
        #endregion 

        #region Overrides of TelvarenView

        protected override void InternalDraw(ITelvarenSurface surface)
        {
            var xSize = (int)this.ClientBounds.SizeX;
            var ySize = (int)this.ClientBounds.SizeY;

            // If either dimension is at or below the first threshold, the smallest font is used.
            // For example, 300x250 passes the first test and meets ySize <= 360, giving
            // SansSerif6, while 640x480 falls through to SansSerif8.
            var font = ySize <= 200 || xSize <= 267 ?
                       TelvarenFonts.SansSerif3 : ySize <= 360 || xSize <= 480 ?
                       TelvarenFonts.SansSerif6 : TelvarenFonts.SansSerif8;

            var charSize = surface.MeasureString("X", font);

            // Comparing references keeps the same format object across draws until the font
            // changes, and the normal, selected and disabled states all share it.
            if (!ReferenceEquals(font, this.GetDrawingFormat().Font))
            {
                this.DrawingFormat =
                    new TelvarenDrawingFormat
                        (new TelvarenStringFormat(TelvarenHorizontalAlignment.Center, TelvarenVerticalAlignment.Middle, TelvarenStringFormatFlags.None), 
                         font, 
                         TelvarenColors.Red, 
                         TelvarenColors.Empty);
                this.SelectedDrawingFormat = this.DrawingFormat;
                this.DisabledDrawingFormat = this.DrawingFormat;
            }

            var drawBounds = this.ClientBounds;
            surface.FillRectangle(TelvarenBrushes.Black, drawBounds);
            DrawThickBorder(surface, drawBounds, TelvarenBrushes.Red, 3, TelvarenDashStyle.Solid, 0);
            // Insets the text by the 3 used as the border width plus the width of one "X".
            drawBounds.Shrink(3 + charSize.X);
            this.DrawText(surface, drawBounds);
        }

        #endregion
    }
}
