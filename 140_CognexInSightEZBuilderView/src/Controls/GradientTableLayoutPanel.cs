/*
 * Paints the panel's background as a vertical gradient from BackColor to BackColor2, drawn on top
 * of the base background fill.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Controls
{
    internal class GradientTableLayoutPanel : TableLayoutPanel
    {
        public Color BackColor2 { get; set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            var rectangle = new Rectangle(0, 0, this.ClientSize.Width, this.ClientSize.Height);
            // A LinearGradientBrush cannot be built from an empty rectangle, so a zero-sized or
            // collapsed panel keeps only the base fill.
            if (rectangle.Width <= 0 || rectangle.Height <= 0)
            {
                return;
            }

            // An angle of 90 degrees runs the gradient from top to bottom.
            using (var brush = new LinearGradientBrush(rectangle, this.BackColor, this.BackColor2, 90))
            {
                e.Graphics.FillRectangle(brush, rectangle);
            }
        }
    }
}
