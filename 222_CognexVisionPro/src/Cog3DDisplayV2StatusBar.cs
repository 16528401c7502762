using System;
using System.Globalization;
using System.Windows.Forms;

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// The status bar under a 3D display (the range-image camera setup's 3D view, 222's CogMultiModeDisplay): it shows
    /// the 3D point under the mouse of the display it is given, and follows that display's mouse as it moves.
    /// </summary>
    public class Cog3DDisplayV2StatusBar : StatusStrip
    {
        private readonly ToolStripStatusLabel mCoordinates = new ToolStripStatusLabel();
        private Cog3DDisplayV2WF mDisplay;

        public Cog3DDisplayV2StatusBar()
        {
            SizingGrip = false;
            Items.Add(mCoordinates);
        }

        /// <summary>The display whose mouse coordinates are shown; null for none.</summary>
        public Cog3DDisplayV2WF Display
        {
            get { return mDisplay; }
            set
            {
                if (mDisplay == value)
                    return;
                if (mDisplay != null)
                    mDisplay.MouseCoordinatesChanged -= OnMouseCoordinatesChanged;
                mDisplay = value;
                if (mDisplay != null)
                    mDisplay.MouseCoordinatesChanged += OnMouseCoordinatesChanged;
                ShowCoordinates();
            }
        }

        private void OnMouseCoordinatesChanged(object sender, EventArgs e)
        {
            ShowCoordinates();
        }

        private void ShowCoordinates()
        {
            Cog3DPoint point = mDisplay == null ? null : mDisplay.MouseCoordinates;
            mCoordinates.Text = point == null
                ? string.Empty
                : string.Format(CultureInfo.CurrentCulture, "X: {0:F3}  Y: {1:F3}  Z: {2:F3}", point.X, point.Y, point.Z);
        }
    }
}
