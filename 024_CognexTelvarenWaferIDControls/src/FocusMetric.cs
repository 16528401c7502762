using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Cognex.Telvaren.WaferID.Controls
{
    /// <summary>
    /// The focus meter of the wafer-ID screen: shows the sensor's focus value as a number and as a
    /// bar against the highest value seen since it was shown, so the lens can be turned to the peak.
    /// </summary>
    public class FocusMetric : UserControl
    {
        private float _value;
        private float _peak;

        public FocusMetric()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        public void UpdateFocusValue(float value)
        {
            _value = value;
            if (value > _peak)
                _peak = value;
            Invalidate();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
                _peak = 0;
            base.OnVisibleChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string text = _value.ToString("0.00", CultureInfo.CurrentCulture) + " / " + _peak.ToString("0.00", CultureInfo.CurrentCulture);
            Size textSize = TextRenderer.MeasureText(text, Font);
            TextRenderer.DrawText(e.Graphics, text, Font, new Point(2, 2), ForeColor);
            Rectangle bar = new Rectangle(2, textSize.Height + 6, Math.Max(0, Width - 5), Math.Max(4, Height - textSize.Height - 10));
            e.Graphics.DrawRectangle(SystemPens.ControlDark, bar);
            if (_peak > 0)
            {
                int filled = (int)(bar.Width * Math.Min(1f, _value / _peak));
                e.Graphics.FillRectangle(Brushes.LimeGreen, bar.X + 1, bar.Y + 1, Math.Max(0, filled - 1), bar.Height - 1);
            }
        }
    }
}
