using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.VisionPro.ImageFile
{
    /// <summary>
    /// Basic rectangle which supports setting the Color with Designers and 
    /// implements painting.
    /// </summary>
    internal class Rectangle : Control
    {
        /// <summary>
        /// Starts as the default Color (empty), not Blue, so the DefaultValue attribute only guides
        /// the designer.
        /// </summary>
        Color _color;
        IContainer components;

        public Rectangle() => InitializeComponent();

        /// <summary>
        /// Sets/Gets the Color used for Painting.
        /// </summary>
        [DefaultValue(typeof(Color), "Blue")]
        public Color PaintColor
        {
            get
            {
                return _color;
            }
            set
            {
                // Skipping equal values avoids a needless repaint.
                if (value != _color)
                {
                    _color = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Paints a rectangle with a three pixel outline in the PaintColor.
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            System.Drawing.Rectangle r = ClientRectangle;

            // One-pixel pen drawn three times; each Inflate(-1, -1) shrinks the box by one pixel
            // per side, giving a three-pixel outline.
            using (var p = new Pen(PaintColor))
            {
                // DrawRectangle covers Width+1 by Height+1 pixels, so on a 100x50 client area the
                // outer right and bottom edges fall just outside the visible area.
                pe.Graphics.DrawRectangle(p, r);
                r.Inflate(-1, -1);
                pe.Graphics.DrawRectangle(p, r);
                r.Inflate(-1, -1);
                pe.Graphics.DrawRectangle(p, r);
            }
        }

        /// <summary>
        /// Disposes the designer components.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only on explicit Dispose, never from the
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method to support the Windows Forms Designer
        /// </summary>
        void InitializeComponent()
        {
            components = new Container();
        }
    }
}
