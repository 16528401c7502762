using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// The 3D display's status bar (no part held it; 290's display toolbar, 095's viewer and 222's multi-mode
    /// display host it): the 3D position under the mouse of the display it is given.
    /// </summary>
    [ToolboxItem(true)]
    public class Cog3DDisplayV2StatusBar : UserControl
    {
        private readonly StatusStrip mStrip = new StatusStrip();
        private readonly ToolStripStatusLabel mPositionLabel = new ToolStripStatusLabel();
        private ICog3DDisplayV2 mDisplay;

        public Cog3DDisplayV2StatusBar()
        {
            mStrip.SizingGrip = false;
            mStrip.Dock = DockStyle.Fill;
            mStrip.Items.Add(mPositionLabel);
            Controls.Add(mStrip);
            Height = mStrip.Height;
        }

        /// <summary>The display whose mouse position this bar shows; null shows nothing.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICog3DDisplayV2 Display
        {
            get { return mDisplay; }
            set
            {
                if (ReferenceEquals(value, mDisplay))
                    return;
                if (mDisplay != null)
                    mDisplay.MouseCoordinatesChanged -= OnMouseCoordinatesChanged;
                mDisplay = value;
                if (mDisplay != null)
                    mDisplay.MouseCoordinatesChanged += OnMouseCoordinatesChanged;
                UpdatePositionText();
            }
        }

        private void OnMouseCoordinatesChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
                BeginInvoke(new Action(UpdatePositionText));
            else
                UpdatePositionText();
        }

        private void UpdatePositionText()
        {
            Cog3DPoint p = mDisplay?.MouseCoordinates;
            mPositionLabel.Text = (p == null || !p.IsFinite)
                ? string.Empty
                : string.Format(CultureInfo.CurrentCulture, "X={0:0.000}  Y={1:0.000}  Z={2:0.000}", p.X, p.Y, p.Z);
        }
    }
}
