using System.Drawing;
using System.Windows.Forms;

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// The floating window that the edit controls open to show 3D results (the acquisition FIFO edit's 3D button,
    /// 201's align and pattern edits): a sizable tool window filled by one 3D display. Closing it raises FormClosed;
    /// the opener then clears and disposes the display and forgets the form.
    /// </summary>
    public class Cog3DDisplayV2Form : Form
    {
        private readonly Cog3DDisplayV2WF mDisplay;

        public Cog3DDisplayV2Form()
        {
            mDisplay = new Cog3DDisplayV2WF { Dock = DockStyle.Fill };
            SuspendLayout();
            ClientSize = new Size(640, 480);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.WindowsDefaultLocation;
            Controls.Add(mDisplay);
            ResumeLayout(false);
        }

        /// <summary>The 3D display that fills the window.</summary>
        public Cog3DDisplayV2WF Display
        {
            get { return mDisplay; }
        }
    }
}
