using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    /// <summary>
    /// The plus/minus box in front of a group row of the OCRMax argument tables. It only shows the
    /// state; the table toggles Expanded from its MouseDown handler and lays the rows out again.
    /// </summary>
    internal class ExpandControl : Control
    {
        private bool mExpanded;

        public ExpandControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public bool Expanded
        {
            get { return mExpanded; }
            set
            {
                if (mExpanded == value)
                    return;
                mExpanded = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var box = new Rectangle(0, 0, Width - 1, Height - 1);
            e.Graphics.FillRectangle(SystemBrushes.Window, box);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, box);
            int midX = box.Width / 2, midY = box.Height / 2, inset = System.Math.Max(2, box.Width / 4);
            e.Graphics.DrawLine(SystemPens.ControlText, inset, midY, box.Width - inset, midY);
            if (!mExpanded)
                e.Graphics.DrawLine(SystemPens.ControlText, midX, inset, midX, box.Height - inset);
        }
    }
}
