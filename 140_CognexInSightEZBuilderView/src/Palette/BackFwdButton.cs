using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Palette
{
    /// <summary>
    /// The click on one area of a <see cref="BackFwdButton"/>.
    /// </summary>
    internal class BackFwdlButtonItemClickedEventArgs : EventArgs
    {
        public BackFwdlButtonItemClickedEventArgs(BackFwdButtonItem clickedItem)
        {
            ClickedItem = clickedItem;
        }

        /// <summary>The area that was clicked.</summary>
        public BackFwdButtonItem ClickedItem { get; private set; }
    }

    /// <summary>
    /// A combined back and forward button (as the help palette's navigation): a back half, a forward half and,
    /// when a drop-down menu is set, a narrow arrow that opens it. A click raises <see cref="ItemClicked"/>
    /// with the area that was hit.
    /// </summary>
    internal class BackFwdButton : Control
    {
        private const int ArrowWidth = 12;
        private readonly ToolTip mToolTip = new ToolTip();
        private BackFwdButtonItem mHotItem = BackFwdButtonItem.BackGround;

        public BackFwdButton()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        /// <summary>Raised when the back half, the forward half or the arrow is clicked.</summary>
        public event BackFwdButtonItemClickedEventHandler ItemClicked;

        /// <summary>The tool tip of the back half.</summary>
        public string BackToolTip { get; set; }

        /// <summary>The tool tip of the forward half.</summary>
        public string ForwardToolTip { get; set; }

        /// <summary>The menu the arrow opens; without one the button has no arrow.</summary>
        public Telerik.WinControls.UI.RadContextMenu DropDownMenu { get; set; }

        private Rectangle BackBounds
        {
            get { return new Rectangle(0, 0, ButtonsWidth / 2, Height); }
        }

        private Rectangle ForwardBounds
        {
            get { return new Rectangle(ButtonsWidth / 2, 0, ButtonsWidth - ButtonsWidth / 2, Height); }
        }

        private Rectangle ArrowBounds
        {
            get { return DropDownMenu != null ? new Rectangle(ButtonsWidth, 0, Width - ButtonsWidth, Height) : Rectangle.Empty; }
        }

        private int ButtonsWidth
        {
            get { return DropDownMenu != null ? Math.Max(0, Width - ArrowWidth) : Width; }
        }

        /// <summary>The area at the point.</summary>
        private BackFwdButtonItem HitTest(Point point)
        {
            if (BackBounds.Contains(point))
            {
                return BackFwdButtonItem.BackButton;
            }
            if (ForwardBounds.Contains(point))
            {
                return BackFwdButtonItem.ForwardButton;
            }
            return ArrowBounds.Contains(point) ? BackFwdButtonItem.DropDownArrow : BackFwdButtonItem.BackGround;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            BackFwdButtonItem item = HitTest(e.Location);
            if (item != mHotItem)
            {
                mHotItem = item;
                string tip = item == BackFwdButtonItem.BackButton ? BackToolTip : item == BackFwdButtonItem.ForwardButton ? ForwardToolTip : null;
                mToolTip.SetToolTip(this, tip);
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            mHotItem = BackFwdButtonItem.BackGround;
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            BackFwdButtonItem item = HitTest(e.Location);
            if (item == BackFwdButtonItem.BackGround)
            {
                return;
            }
            if (item == BackFwdButtonItem.DropDownArrow)
            {
                DropDownMenu.Show(this, new Point(0, Height));
            }
            ItemClicked?.Invoke(this, new BackFwdlButtonItemClickedEventArgs(item));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            PaintPart(g, BackBounds, BackFwdButtonItem.BackButton, -1);
            PaintPart(g, ForwardBounds, BackFwdButtonItem.ForwardButton, 1);
            if (DropDownMenu != null)
            {
                Rectangle r = ArrowBounds;
                PaintFrame(g, r, BackFwdButtonItem.DropDownArrow);
                int cx = r.Left + r.Width / 2, cy = r.Top + r.Height / 2;
                g.FillPolygon(SystemBrushes.ControlText, new[] { new Point(cx - 3, cy - 1), new Point(cx + 4, cy - 1), new Point(cx, cy + 3) });
            }
        }

        private void PaintFrame(Graphics g, Rectangle r, BackFwdButtonItem item)
        {
            if (r.Width <= 1 || r.Height <= 1)
            {
                return;
            }
            if (item == mHotItem && Enabled)
            {
                g.FillRectangle(SystemBrushes.ControlLight, r);
            }
            g.DrawRectangle(SystemPens.ControlDark, r.Left, r.Top, r.Width - 1, r.Height - 1);
        }

        /// <summary>A half with its arrow, pointing left (direction -1) or right (1).</summary>
        private void PaintPart(Graphics g, Rectangle r, BackFwdButtonItem item, int direction)
        {
            PaintFrame(g, r, item);
            int size = Math.Max(2, Math.Min(r.Width, r.Height) / 4);
            int cx = r.Left + r.Width / 2, cy = r.Top + r.Height / 2;
            Brush brush = Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText;
            g.FillPolygon(brush, new[] { new Point(cx - direction * size, cy), new Point(cx + direction * size, cy - size), new Point(cx + direction * size, cy + size) });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                mToolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
