/*
 * Menu button item that stores a swatch color. Setting Color repaints the item. SetBounds lays the
 * item out and records an inner rectangle for the swatch. The tool tip always reports the color's
 * name, so assigning tool tip text has no effect.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
	[ComVisible(false)]
    public class ColorMenuItem : TD.SandBar.MenuButtonItem
    {
        private Color color = Color.Black;
        
        public ColorMenuItem() { }

        public Color Color
        {
            get { return color; }
            set
            {
                color = value;
                // Repaint so the swatch shows the new color at once.
                Invalidate();
            }
        }

        internal Rectangle colorBounds;

        internal void SetBounds(Graphics graphics, Rectangle bounds, bool vertical, bool rightToLeft)
        {
            this.ApplyLayout(bounds, graphics, vertical, rightToLeft);
            colorBounds = bounds;
            // Swatch area is the item bounds shrunk 3 px on each side, e.g. (0,0,20,20) becomes
            // (3,3,14,14).
            colorBounds.Inflate(-3, -3);
        }

        /// <summary>
        /// Returning false keeps the designer from persisting ToolTipText, which is derived from
        /// Color.
        /// </summary>
        private bool ShouldSerializeToolTipText()
        {
            return false;
        }

        [Browsable(true),
		ReadOnly(true)]
        public override string ToolTipText
        {
            get { return Color.Name; }
            set {}
        }
    }
}
