using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The custom view settings of the job: hosts CustomViewSettingsControl with OK and Cancel;
    /// OK applies the control's changes to the job, any other close discards them.
    /// </summary>
    internal class CustomViewSettingsDialog : Cognex.InSight.Controls.UI.Dialog
    {
        private readonly CustomViewSettingsControl ctlCustomView;
        private readonly Button btnOK;
        private readonly Button btnCancel;

        public CustomViewSettingsDialog()
        {
            ctlCustomView = new CustomViewSettingsControl();
            btnOK = new Button();
            btnCancel = new Button();

            SuspendLayout();
            ctlCustomView.Location = new Point(8, 8);
            ctlCustomView.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ClientSize = new Size(ctlCustomView.Width + 16, ctlCustomView.Height + 48);
            btnCancel.Location = new Point(ClientSize.Width - 8 - btnCancel.Width, ClientSize.Height - 8 - btnCancel.Height);
            btnOK.Location = new Point(btnCancel.Left - 6 - btnOK.Width, btnCancel.Top);
            Controls.Add(ctlCustomView);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ResumeLayout(false);
        }

        /// <summary>The display whose job's custom view is edited.</summary>
        public SolmetorInSightDisplay Display
        {
            get { return ctlCustomView.Display; }
            set
            {
                ctlCustomView.Display = value;
                ctlCustomView.InSight = value != null ? value.InSightInternal : null;
                ctlCustomView.Subject = value != null && value.InSightInternal != null ? value.InSightInternal.JobInfo : null;
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                ctlCustomView.OnOK();
            }
            else
            {
                ctlCustomView.OnCancel();
            }
            base.OnClosing(e);
        }
    }
}
