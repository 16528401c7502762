using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Cognex.VisionPro.Display;

namespace Cognex.VisionPro
{
    /// <summary>
    /// The display's status bar (no part held it): for the display it is given, the mouse position mapped
    /// into <see cref="CoordinateSpaceName"/> and the size of the image shown.
    /// </summary>
    [ToolboxItem(true)]
    public class CogDisplayStatusBarV2 : UserControl
    {
        private readonly StatusStrip mStrip = new StatusStrip();
        private readonly ToolStripStatusLabel mPositionLabel = new ToolStripStatusLabel();
        private readonly ToolStripStatusLabel mImageLabel = new ToolStripStatusLabel();
        private CogDisplay mDisplay;
        private string mCoordinateSpaceName = "#";

        public CogDisplayStatusBarV2()
        {
            mStrip.SizingGrip = false;
            mStrip.Dock = DockStyle.Fill;
            mImageLabel.Spring = true;
            mImageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            mStrip.Items.Add(mPositionLabel);
            mStrip.Items.Add(mImageLabel);
            Controls.Add(mStrip);
            Height = mStrip.Height;
        }

        /// <summary>The display whose mouse position and image this bar shows; null shows nothing.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CogDisplay Display
        {
            get { return mDisplay; }
            set
            {
                if (ReferenceEquals(value, mDisplay))
                    return;
                if (mDisplay != null)
                {
                    mDisplay.MouseMove -= OnDisplayMouseMove;
                    mDisplay.Changed -= OnDisplayChanged;
                }
                mDisplay = value;
                if (mDisplay != null)
                {
                    mDisplay.MouseMove += OnDisplayMouseMove;
                    mDisplay.Changed += OnDisplayChanged;
                }
                mPositionLabel.Text = string.Empty;
                UpdateImageText();
            }
        }

        /// <summary>The space the mouse position is shown in (the image's pixel space "#" unless set).</summary>
        [DefaultValue("#")]
        public string CoordinateSpaceName
        {
            get { return mCoordinateSpaceName; }
            set { mCoordinateSpaceName = value; }
        }

        /// <summary>The space a 3D position is shown in, kept for the 3D tree.</summary>
        [DefaultValue("")]
        public string CoordinateSpaceName3D { get; set; } = string.Empty;

        /// <summary>Whether the 3D space tree is used for positions.</summary>
        [DefaultValue(false)]
        public bool Use3DCoordinateSpaceTree { get; set; }

        /// <summary>Whether the bar's fields show their tips.</summary>
        [DefaultValue(true)]
        public bool ShowToolTips
        {
            get { return mStrip.ShowItemToolTips; }
            set { mStrip.ShowItemToolTips = value; }
        }

        private void OnDisplayChanged(object sender, CogChangedEventArgs e)
        {
            if ((e.StateFlags & CogDisplay.SfImage) != 0)
                UpdateImageText();
        }

        private void OnDisplayMouseMove(object sender, MouseEventArgs e)
        {
            if (mDisplay == null || mDisplay.Image == null)
            {
                mPositionLabel.Text = string.Empty;
                return;
            }
            try
            {
                // "*" is the display's own (screen pixel) space, in which the mouse moves.
                ICogTransform2D xform = mDisplay.GetTransform(mCoordinateSpaceName, "*");
                xform.MapPoint(e.X, e.Y, out double x, out double y);
                mPositionLabel.Text = string.Format(CultureInfo.CurrentCulture, "X={0:0.###} Y={1:0.###}", x, y);
            }
            catch (Exception)
            {
                // A space that the image's tree does not hold has no position to show.
                mPositionLabel.Text = string.Empty;
            }
        }

        private void UpdateImageText()
        {
            ICogImage image = mDisplay != null ? mDisplay.Image : null;
            mImageLabel.Text = image == null ? string.Empty
                : string.Format(CultureInfo.CurrentCulture, "{0} x {1}", image.Width, image.Height);
        }
    }
}
