/*
 * Wraps an AdminPasswordControl and an OK/Cancel panel in a fixed-size dialog, stacked in two rows
 * of a table layout. The control raises DataValidChange as its fields are edited, and the dialog
 * copies each raised value onto the OK button's enabled state. OptionsAdminPassword simply passes
 * through to the control. When the dialog closes with an OK result, the control's OnOK is called
 * before normal closing goes on.
 */
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Edit;
using Cognex.Explorer.Resources;
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls.UI.Docking;

// This is the user interface for a dialog that allows the user to change a user account's password.

namespace Cognex.InSight.Explorer
{
    public class AdminPasswordDialog : Dialog
    {
        private System.ComponentModel.Container components = null;
        private AdminPasswordControl ctlAdminPassword;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkayCancel;

        /// <summary>
        /// The constructor.
        /// </summary>
        public AdminPasswordDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Subscribed after InitializeComponent because ctlAdminPassword is created there;
            // until the first event arrives, the OK button keeps the enabled state set in
            // InitializeComponent.
            this.ctlAdminPassword.DataValidChange += new ControlDataValidEventHandler(DataValidChangedEventSink);
        }

        /// <summary>
        /// Creates or sets the Options Admin Password that will be displayed.
        /// </summary>
        public string OptionsAdminPassword
        {
            get
            {
                return ctlAdminPassword.OptionsAdminPassword;
            }
            set
            {
                ctlAdminPassword.OptionsAdminPassword = value;
            }
        }

        /// <summary>
        /// Notifies the password control when the dialog is closed with OK.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Cancel or any other result skips OnOK, so the control acts on the entered passwords
            // only when the dialog is accepted.
            if (this.DialogResult == DialogResult.OK)
                this.ctlAdminPassword.OnOK();
            base.OnClosing(e);
        }

        #region Events

        /// <summary>
        /// Determines whether the OK button is enabled or not
        /// </summary>
        private void DataValidChangedEventSink(object sender, ControlDataValidEventArgs e)
        {
            // Each event overwrites the OK state, so the most recent validity reported by the
            // control is the one that holds.
            this.pnlOkayCancel.OkayEnabled = e.ControlDataIsValid;
        }

        /// <summary>
        /// Context sensitive help event handler.
        /// </summary>
        private void AdminPasswordDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            SolmetorHelpProvider.ShowHelp(hlpevent, Cognex.Explorer.Resources.Explorer.AdminPasswordDialogHelpTopic);
        }
        #endregion Events

        #region Windows Form Designer generated code
        protected override void Dispose( bool disposing )
        {
            if(disposing && components != null)
                components.Dispose();
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdminPasswordDialog));
            this.ctlAdminPassword = new AdminPasswordControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlOkayCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ctlAdminPassword
            // 
            this.ctlAdminPassword.ConfirmNewPassword = "";
            this.ctlAdminPassword.ConfirmNewPasswordErrorInfo = "";
            resources.ApplyResources(this.ctlAdminPassword, "ctlAdminPassword");
            this.ctlAdminPassword.Name = "ctlAdminPassword";
            this.ctlAdminPassword.NewPassword = "";
            this.ctlAdminPassword.NewPasswordErrorInfo = "";
            this.ctlAdminPassword.OldPassword = "";
            this.ctlAdminPassword.OldPasswordErrorInfo = "";
            this.ctlAdminPassword.OptionsAdminPassword = "";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.ctlAdminPassword, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlOkayCancel, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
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
            // 
            // AdminPasswordDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdminPasswordDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.AdminPasswordDialog_HelpRequested);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
