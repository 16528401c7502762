/*
 * Paints a top-to-bottom two-color gradient over the panel's normal background when DrawGradient
 * is set, using colors taken from the current theme.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Cognex.Controls.Theming;
using Cognex.InSight.Controls.UI.Theme;

namespace Cognex.InSight.Controls.UI
{
    internal class GradientTableLayoutPanel : TableLayoutPanel
    {
        private static Color gradBackColor1;
        private static Color gradBackColor2;

        /// <summary>
        /// Runs once per process, so the colors come from the theme current when this type is first
        /// used; later theme changes are not picked up.
        /// </summary>
        static GradientTableLayoutPanel()
        {
            gradBackColor1 = ThemeManager.CurrentTheme.GetColorFor(ThemeColorId.ColumnHeaderBackColor1);
            gradBackColor2 = ThemeManager.CurrentTheme.GetColorFor(ThemeColorId.ColumnHeaderBackColor2);
        }

        public bool DrawGradient { get; set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // Building a LinearGradientBrush on an empty rectangle throws, hence the size check.
            if (this.DrawGradient && this.ClientSize.Width > 0 && this.ClientSize.Height > 0)
            {
                Rectangle rect = new Rectangle(0, 0, this.ClientSize.Width, this.ClientSize.Height);
                // At 90 degrees the first color sits at the top and the second at the bottom.
                using (LinearGradientBrush gradientBrush = new LinearGradientBrush(rect, gradBackColor1, gradBackColor2, 90f))
                {
                    e.Graphics.FillRectangle(gradientBrush, rect);
                }
            }
        }
    }
}
