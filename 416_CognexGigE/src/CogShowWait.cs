using System.Drawing;
using System.Windows.Forms;

namespace Cognex.GigE
{
    /// <summary>
    /// The small wait window that the GigE search's start-up splash (CogShowStartUp) derives from: a message and a bar
    /// that moves one step each time the waiting side reports progress, so the user sees the search is still running.
    /// </summary>
    public class CogShowWait : Form
    {
        protected Label lblMsg;
        private ProgressBar progressBar;

        public CogShowWait()
        {
            lblMsg = new Label();
            progressBar = new ProgressBar();
            SuspendLayout();
            lblMsg.Location = new Point(12, 12);
            lblMsg.Size = new Size(376, 40);
            lblMsg.TextAlign = ContentAlignment.MiddleCenter;
            progressBar.Location = new Point(12, 60);
            progressBar.Size = new Size(376, 16);
            progressBar.Minimum = 0;
            progressBar.Maximum = 100;
            progressBar.Step = 5;
            ClientSize = new Size(400, 88);
            Controls.Add(lblMsg);
            Controls.Add(progressBar);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            Text = "GigE Vision";
            ResumeLayout(false);
        }

        /// <summary>Moves the bar one step; past the end it starts again from the left.</summary>
        protected void ProgressChanged()
        {
            if (progressBar.Value + progressBar.Step > progressBar.Maximum)
                progressBar.Value = progressBar.Minimum;
            else
                progressBar.PerformStep();
        }
    }
}
