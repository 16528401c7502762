/*
 * Asks for a single password in a masked field limited to 30 characters, above an OK/Cancel panel
 * that spans four layout columns. The typed text is copied into the Password property only when OK
 * is pressed.
 */
using Cognex.InSight.Controls.Edit;
using Cognex.InSight.Controls.UI;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Explorer
{
    public class PasswordToExitDialog : Cognex.InSight.Controls.UI.Dialog
    {
        private System.ComponentModel.Container components;
        private Cognex.InSight.Controls.UI.Label lblEnterPassword;
        private Cognex.InSight.Controls.UI.TextBox txtEnterPassword;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkayCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Control Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PasswordToExitDialog));
            this.lblEnterPassword = new Cognex.InSight.Controls.UI.Label();
            this.txtEnterPassword = new Cognex.InSight.Controls.UI.TextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlOkayCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            ((System.ComponentModel.ISupportInitialize)(this.lblEnterPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEnterPassword)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lblEnterPassword
            // 
            resources.ApplyResources(this.lblEnterPassword, "lblEnterPassword");
            this.lblEnterPassword.BackColor = System.Drawing.Color.Transparent;
            this.lblEnterPassword.Name = "lblEnterPassword";
            // 
            // txtEnterPassword
            // 
            resources.ApplyResources(this.txtEnterPassword, "txtEnterPassword");
            this.txtEnterPassword.MaxLength = 30;
            this.txtEnterPassword.Name = "txtEnterPassword";
            this.txtEnterPassword.PasswordChar = '*';
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblEnterPassword, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtEnterPassword, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlOkayCancel, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.SetColumnSpan(this.pnlOkayCancel, 4);
            // 
            // pnlOkayCancel
            // 
            resources.ApplyResources(this.pnlOkayCancel, "pnlOkayCancel");
            this.pnlOkayCancel.Name = "pnlOkayCancel";
            this.pnlOkayCancel.OkayErrorProviderMessage = "";
            this.pnlOkayCancel.OkayWarningProviderMessage = "";
            this.pnlOkayCancel.OkEnabled = true;
            this.pnlOkayCancel.OkErrorProviderMessage = "";
            this.pnlOkayCancel.OkVisible = true;
            this.pnlOkayCancel.ShowCancelAsClose = false;
            // 
            // PasswordToExitDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PasswordToExitDialog";
            this.RootElement.ApplyShapeToControl = true;
            ((System.ComponentModel.ISupportInitialize)(this.lblEnterPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEnterPassword)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Starts empty, so Password returns an empty string when the dialog ends without OK being
        /// pressed.
        /// </summary>
        private string mPassword = "";
        public PasswordToExitDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the entered password when OK is pressed.
        /// </summary>
        /// <param name="e"></param>
        protected override void HandleOkayPressed(System.ComponentModel.CancelEventArgs e)
        {
            base.HandleOkayPressed(e);
            // Copied after the base handler runs, so it captures the field's text as it stands at
            // the moment OK is pressed.
            this.mPassword = this.txtEnterPassword.Text;
        }

        /// <summary>
        /// The newly entered password from the user
        /// </summary>
        public string Password
        {
            get
            {
                return this.mPassword;
            }
        }


    }
}
