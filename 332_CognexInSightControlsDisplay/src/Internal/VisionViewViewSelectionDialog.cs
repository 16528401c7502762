using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Which views of the job a VisionView display station shows, in which order: hosts
    /// VisionViewViewSelectionControl with OK (enabled while the control accepts) and Cancel; OK
    /// writes the selection to the job.
    /// </summary>
    internal class VisionViewViewSelectionDialog : Cognex.InSight.Controls.UI.Dialog
    {
        private readonly VisionViewViewSelectionControl ctlViews;
        private readonly Button btnOK;
        private readonly Button btnCancel;

        public VisionViewViewSelectionDialog(SolmetorInSight inSight)
        {
            ctlViews = new VisionViewViewSelectionControl();
            btnOK = new Button();
            btnCancel = new Button();

            SuspendLayout();
            ctlViews.Location = new Point(8, 8);
            ctlViews.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ClientSize = new Size(ctlViews.Width + 16, ctlViews.Height + 48);
            btnCancel.Location = new Point(ClientSize.Width - 8 - btnCancel.Width, ClientSize.Height - 8 - btnCancel.Height);
            btnOK.Location = new Point(btnCancel.Left - 6 - btnOK.Width, btnCancel.Top);
            Controls.Add(ctlViews);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ResumeLayout(false);

            ctlViews.InSight = inSight;
            btnOK.Enabled = ctlViews.AcceptEnabled;
            ctlViews.AcceptEnabledChanged += (sender, e) => btnOK.Enabled = ctlViews.AcceptEnabled;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                ctlViews.OnAccept();
            }
            base.OnClosing(e);
        }
    }
}
