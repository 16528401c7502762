using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.Telvaren.WaferID.Controls
{
    /// <summary>
    /// A check box drawn as one of two images (the light-row buttons of the wafer-ID screen):
    /// a click toggles Checked, which raises CheckedChanged and shows CheckedImage or UncheckedImage.
    /// </summary>
    public class ImageCheckBox : Control
    {
        private bool _checked;
        private Image _checkedImage;
        private Image _uncheckedImage;

        public event EventHandler CheckedChanged;

        public ImageCheckBox()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        [DefaultValue(false)]
        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked == value)
                    return;
                _checked = value;
                Invalidate();
                if (CheckedChanged != null)
                    CheckedChanged(this, EventArgs.Empty);
            }
        }

        public Image CheckedImage
        {
            get { return _checkedImage; }
            set { _checkedImage = value; Invalidate(); }
        }

        public Image UncheckedImage
        {
            get { return _uncheckedImage; }
            set { _uncheckedImage = value; Invalidate(); }
        }

        protected override void OnClick(EventArgs e)
        {
            if (Enabled)
                Checked = !Checked;
            base.OnClick(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            Invalidate();
            base.OnEnabledChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Image image = _checked ? _checkedImage : _uncheckedImage;
            if (image == null)
                return;
            Rectangle bounds = new Rectangle((Width - image.Width) / 2, (Height - image.Height) / 2, image.Width, image.Height);
            if (Enabled)
                e.Graphics.DrawImage(image, bounds);
            else
                ControlPaint.DrawImageDisabled(e.Graphics, image, bounds.X, bounds.Y, BackColor);
        }
    }
}
