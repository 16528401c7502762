/*
 * Asks the user for a password in a small dialog. The constructor fills the title, the prompt and
 * the text box from the caller's values. OpenDialog shows the form through the given display,
 * reads mPassword afterwards and returns it through its ref parameter. OnClosing copies the typed
 * text into mPassword only when the dialog result is OK, so on any other close the caller gets
 * back the password it passed in. Pressing help shows the protect-job help topic.
 */
using System.Windows.Forms;

using Cognex.InSight.Controls.Display.Resources;
namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Simple password entry form
    /// </summary>
    internal class EnterPasswordForm : Cognex.InSight.Controls.UI.Dialog
    {
        private System.ComponentModel.Container components;

        private System.Windows.Forms.TextBox txtPassword;
        private Cognex.InSight.Controls.UI.OkayCancelPanel okCancelPanel1;
        private System.Windows.Forms.Label lblPrompt;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Starts as the caller's password and is replaced by the text box contents only on an OK
        /// close.
        /// </summary>
        private string mPassword;

        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support.
        /// Do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnterPasswordForm));
            this.lblPrompt = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.okCancelPanel1 = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // lblPrompt
            resources.ApplyResources(this.lblPrompt, "lblPrompt");
            this.lblPrompt.Name = "lblPrompt";
            // txtPassword
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            // okCancelPanel1
            resources.ApplyResources(this.okCancelPanel1, "okCancelPanel1");
            this.okCancelPanel1.Name = "okCancelPanel1";
            this.okCancelPanel1.OkayErrorProviderMessage = "";
            this.okCancelPanel1.OkayWarningProviderMessage = "";
            this.okCancelPanel1.OkEnabled = true;
            this.okCancelPanel1.OkErrorProviderMessage = "";
            this.okCancelPanel1.OkVisible = true;
            // tableLayoutPanel1
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblPrompt, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.okCancelPanel1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtPassword, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // EnterPasswordForm
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EnterPasswordForm";
            this.RootElement.AccessibleDescription = resources.GetString("EnterPasswordForm.RootElement.AccessibleDescription");
            this.RootElement.AccessibleName = resources.GetString("EnterPasswordForm.RootElement.AccessibleName");
            this.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("EnterPasswordForm.RootElement.Alignment")));
            this.RootElement.AngleTransform = ((float)(resources.GetObject("EnterPasswordForm.RootElement.AngleTransform")));
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.FlipText = ((bool)(resources.GetObject("EnterPasswordForm.RootElement.FlipText")));
            this.RootElement.KeyTip = resources.GetString("EnterPasswordForm.RootElement.KeyTip");
            this.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("EnterPasswordForm.RootElement.Margin")));
            this.RootElement.MaxSize = new System.Drawing.Size(99999, 138);
            this.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("EnterPasswordForm.RootElement.Padding")));
            this.RootElement.Text = resources.GetString("EnterPasswordForm.RootElement.Text");
            this.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("EnterPasswordForm.RootElement.TextOrientation")));
            this.RootElement.ToolTipText = resources.GetString("EnterPasswordForm.RootElement.ToolTipText");
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.EnterPasswordForm_HelpRequested);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        public EnterPasswordForm(string titleText, string promptText, string password)
        {
            InitializeComponent();
            Text = titleText;
            lblPrompt.Text = promptText;
            txtPassword.Text = mPassword = password;
        }

        public static DialogResult OpenDialog(SolmetorInSightDisplay display,
            string titleText, string promptText, ref string password)
        {
            EnterPasswordForm form = new EnterPasswordForm(titleText, promptText, password);
            display.OpenDialog(form, true, true);
            // Still equals the input password unless OnClosing saw an OK result.
            password = form.mPassword;
            return form.DialogResult;
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Cancel or the close box skip this copy, so edits typed before them are discarded.
            if (DialogResult == DialogResult.OK)
            {
                mPassword = txtPassword.Text;
            }
            base.OnClosing(e);
        }

        private void EnterPasswordForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            SolmetorHelpProvider.ShowHelp(hlpevent, InSightDisplay.ProtectJobDialogHelpTopic);
        }
    }//EnterPasswordForm
}
