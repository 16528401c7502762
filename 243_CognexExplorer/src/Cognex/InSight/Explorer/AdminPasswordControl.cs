using Cognex.InSight.Controls.Edit;
using Cognex.InSight.Controls.UI.Behavior;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

// The AdminPasswordControl is the UserControl that allows an Administrator account holder to
// change the password of a user account.
//
// This file contains the View class. This is the UserControl that is seen as the AdminPassword
// Dialog. 

namespace Cognex.InSight.Explorer
{
    /// <summary>
    /// View half of the admin password dialog. Validation lives in AdminPasswordController, which
    /// reads and writes this control only through IAdminPasswordView. The control has no OK button;
    /// it reports validity through DataValidChange for its host to act on.
    /// </summary>
    public class AdminPasswordControl : UserControl, Cognex.Explorer.Internal.IAdminPasswordView, IRequestResize
    {
        private readonly Cognex.Explorer.Internal.AdminPasswordController mController;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private Cognex.InSight.Controls.UI.Label lblConfirmNewPassword;
        private Cognex.InSight.Controls.UI.Label lblEnterNewPassword;
        private Cognex.InSight.Controls.UI.Label lblEnterOldPassword;
        private Cognex.InSight.Controls.UI.TextBox txtOldPassword;
        private Cognex.InSight.Controls.UI.TextBox txtConfirmPassword;
        private Cognex.InSight.Controls.UI.TextBox txtNewPassword;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.ComponentModel.IContainer components;

        public AdminPasswordControl()
        {
            InitializeComponent();
            // Created after InitializeComponent so the text boxes and error provider exist when
            // the controller receives this view. The TextChanged handlers use mController, so text
            // set on a box before this line would fail with a null reference.
            mController = new Cognex.Explorer.Internal.AdminPasswordController(this);
        }

        #region DataValidChange Eventing
        public event ControlDataValidEventHandler DataValidChange;
        protected virtual void OnDataValidChange(ControlDataValidEventArgs e)
        {
            // With no subscribers, validity changes are dropped and nothing else records them.
            if (DataValidChange != null)
                DataValidChange(this, e);
        }
        #endregion

        #region IAdminPasswordView Implementation

        /// <summary>
        /// The user account's admin password. When read, it contains the existing administrator password.
        /// When written, you can override the existing password.
        /// </summary>
        public string OptionsAdminPassword 
        {
            get
            {
                // The admin password is held by the controller, not by any control on this view.
                return mController.OptionsAdminPassword;
            }
            set
            {
                mController.OptionsAdminPassword = value;
            }
        }

        /// <summary>
        /// OnOK signifies that the administrator has decided to press either the OK or Accept button. To notify the
        /// control of how to intrepret the administrator's activities.
        /// </summary>
        public void OnOK()
        {
            mController.OnOK();
        }

        /// <summary>
        /// The user has decided to change the contents of the Old Password. This is used to determine if the new password
        /// can be changed.
        /// </summary>
        private void txtOldPassword_TextChanged(object sender, EventArgs e)
        {
            mController.OnOldPasswordChanged(txtOldPassword.Text);
        }

        /// <summary>
        /// The user has decided to change the contents of the New Password. This is used to determine if the new password
        /// can be changed. It may also force a changed event in the Confirm password is it's contents are different.
        /// </summary>
        private void txtNewPassword_TextChanged(object sender, EventArgs e)
        {
            mController.OnNewPasswordChanged(txtNewPassword.Text);
            // The confirmation is rechecked after the new password is passed on. Editing only the
            // new password can then make a matching confirmation stop matching, or the reverse,
            // without the confirm box being touched.
            mController.ConfirmPassword(this.txtNewPassword.Text, this.txtConfirmPassword.Text);
        }

        /// <summary>
        /// The user has decided to change the contents of the Confirm password. This is used to determine if the new password
        /// can be changed.
        /// </summary>
        private void txtConfirmPassword_TextChanged(object sender, EventArgs e)
        {
            // Both boxes are read here, so the check always compares the current pair and does not
            // rely on the last value the controller saw.
            mController.ConfirmPassword(this.txtNewPassword.Text, this.txtConfirmPassword.Text);
        }

        /// <summary>
        /// The user is typing into the Old Password. So only allow certain characters.
        /// </summary>
        private void txtOldPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // Unlike these two boxes, the confirm box passes no cut, copy or paste keys to this
            // check.
            CommonControlSupport.ValidateKeyDownForCutCopyPaste(txtOldPassword, e);
        }

        /// <summary>
        /// The user is typing into the Old Password. So only allow certain characters.
        /// </summary>
        private void txtOldPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            // All three boxes apply the same character rule, so any text accepted as a new
            // password can also be typed as the confirmation and later as the old password.
            CommonControlSupport.ValidateKeyPressForUserNameFields(e, true);
        }

        /// <summary>
        /// The user is typing into the New Password. So only allow certain characters.
        /// </summary>
        private void txtNewPassword_KeyDown(object sender, KeyEventArgs e)
        {
            CommonControlSupport.ValidateKeyDownForCutCopyPaste(txtNewPassword, e);
        }

        /// <summary>
        /// The user is typing into the New Password. So only allow certain characters.
        /// </summary>
        private void txtNewPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            CommonControlSupport.ValidateKeyPressForUserNameFields(e, true);
        }

        /// <summary>
        /// The user is typing into the Confirmed Password.
        /// </summary>
        private void txtConfirmPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // Cut, copy and paste are not validated for this control.
        }

        /// <summary>
        /// The user is typing into the Confirmed Password. So only allow certain characters
        /// </summary>
        private void txtConfirmPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            CommonControlSupport.ValidateKeyPressForUserNameFields(e, true);
        }

        /// <summary>
        /// The contents of the Old Password
        /// </summary>
        [
        System.ComponentModel.Browsable(false),
        System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never),
        ]
        public string OldPassword
        {
            get
            {
                return txtOldPassword.Text;
            }
            set
            {
                txtOldPassword.Text = value;
            }
        }

        /// <summary>
        /// The conents of the New Password
        /// </summary>
        [
        System.ComponentModel.Browsable(false),
        System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never),
        ]
        public string NewPassword
        {
            get
            {
                return txtNewPassword.Text;
            }
            // A setter that changes the text raises TextChanged, which passes the text to the
            // controller and reruns the confirmation check.
            set
            {
                txtNewPassword.Text = value;
            }
        }

        /// <summary>
        /// The conents of the Confirmed Password
        /// </summary>
        [
        System.ComponentModel.Browsable(false),
        System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never),
        ]
        public string ConfirmNewPassword
        {
            get
            {
                return txtConfirmPassword.Text;
            }
            set
            {
                txtConfirmPassword.Text = value;
            }
        }

        /// <summary>
        /// Error Message for an Old Password.
        /// </summary>
        [
        System.ComponentModel.Browsable(false),
        System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never),
        ]
        public string OldPasswordErrorInfo
        {
            get
            {
                return errorProvider1.GetError(txtOldPassword);
            }
            // An empty string clears the error icon beside the box; any other text shows it with
            // that text as its tooltip.
            set
            {
                errorProvider1.SetError(txtOldPassword, value);
            }
        }

        /// <summary>
        /// Error Messaage for a New Password.
        /// </summary>
        [
        System.ComponentModel.Browsable(false),
        System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never),
        ]
        public string NewPasswordErrorInfo
        {
            get
            {
                return errorProvider1.GetError(txtNewPassword);
            }
            set
            {
                errorProvider1.SetError(txtNewPassword, value);
            }
        }

        /// <summary>
        /// Error Message for a Confirmed Password
        /// </summary>
        [
        System.ComponentModel.Browsable(false),
        System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never),
        ]
        public string ConfirmNewPasswordErrorInfo
        {
            get
            {
                return errorProvider1.GetError(txtConfirmPassword);
            }
            set
            {
                errorProvider1.SetError(txtConfirmPassword, value);
            }
        }

        /// <summary>
        /// Enable or disable the old password label and field.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool OldPasswordEnabled
        {
            // Write-only, because the controller decides which fields are enabled. The label is
            // dimmed along with its box.
            set
            {
                lblEnterOldPassword.Enabled = value;
                txtOldPassword.Enabled = value;
            }
        }

        /// <summary>
        /// Enable or disable the new password label and field.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool NewPasswordEnabled
        {
            set
            {
                lblEnterNewPassword.Enabled = value;
                txtNewPassword.Enabled = value;
            }
        }

        /// <summary>
        /// Enable or disable the confirmed new password label and field.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool ConfirmNewPasswordEnabled
        {
            set
            {
                lblConfirmNewPassword.Enabled = value;
                txtConfirmPassword.Enabled = value;
            }
        }

        /// <summary>
        /// Set whether the OK button is enabled or not.
        /// </summary>
        [
        System.ComponentModel.Browsable(false),
        System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never),
        ]
        public bool OKEnabled
        {
            set
            {
                // No state is kept here. Each assignment raises DataValidChange, even when the
                // value is unchanged, and the host decides what the OK button does.
                ControlDataValidEventArgs valid = new ControlDataValidEventArgs(value);
                this.OnDataValidChange(valid);
            }
        }

        ResizeRequest IRequestResize.GetResizeRequest()
        {
            return ResizeRequest.RequestWidthChange(this.tableLayoutPanel1, false);
        }

        #endregion IAdminPasswordView Implementation

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            // components holds only errorProvider1, so this disposes the error provider with the
            // control.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// All three boxes limit input to 63 characters and mask it with '*'. Keep the limits equal
        /// so that any new password that fits can also be confirmed in full.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdminPasswordControl));
            this.txtConfirmPassword = new Cognex.InSight.Controls.UI.TextBox();
            this.lblConfirmNewPassword = new Cognex.InSight.Controls.UI.Label();
            this.txtNewPassword = new Cognex.InSight.Controls.UI.TextBox();
            this.lblEnterNewPassword = new Cognex.InSight.Controls.UI.Label();
            this.txtOldPassword = new Cognex.InSight.Controls.UI.TextBox();
            this.lblEnterOldPassword = new Cognex.InSight.Controls.UI.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.txtConfirmPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblConfirmNewPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEnterNewPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOldPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEnterOldPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtConfirmPassword
            // 
            resources.ApplyResources(this.txtConfirmPassword, "txtConfirmPassword");
            this.txtConfirmPassword.MaxLength = 63;
            this.txtConfirmPassword.Name = "txtConfirmPassword";
            this.txtConfirmPassword.PasswordChar = '*';
            this.txtConfirmPassword.TextChanged += new System.EventHandler(this.txtConfirmPassword_TextChanged);
            this.txtConfirmPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtConfirmPassword_KeyDown);
            this.txtConfirmPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtConfirmPassword_KeyPress);
            // 
            // lblConfirmNewPassword
            // 
            resources.ApplyResources(this.lblConfirmNewPassword, "lblConfirmNewPassword");
            this.lblConfirmNewPassword.BackColor = System.Drawing.Color.Transparent;
            this.lblConfirmNewPassword.Name = "lblConfirmNewPassword";
            // 
            // txtNewPassword
            // 
            resources.ApplyResources(this.txtNewPassword, "txtNewPassword");
            this.txtNewPassword.MaxLength = 63;
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.PasswordChar = '*';
            this.txtNewPassword.TextChanged += new System.EventHandler(this.txtNewPassword_TextChanged);
            this.txtNewPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNewPassword_KeyDown);
            this.txtNewPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNewPassword_KeyPress);
            // 
            // lblEnterNewPassword
            // 
            resources.ApplyResources(this.lblEnterNewPassword, "lblEnterNewPassword");
            this.lblEnterNewPassword.BackColor = System.Drawing.Color.Transparent;
            this.lblEnterNewPassword.Name = "lblEnterNewPassword";
            // 
            // txtOldPassword
            // 
            resources.ApplyResources(this.txtOldPassword, "txtOldPassword");
            this.txtOldPassword.MaxLength = 63;
            this.txtOldPassword.Name = "txtOldPassword";
            this.txtOldPassword.PasswordChar = '*';
            this.txtOldPassword.TextChanged += new System.EventHandler(this.txtOldPassword_TextChanged);
            this.txtOldPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtOldPassword_KeyDown);
            this.txtOldPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOldPassword_KeyPress);
            // 
            // lblEnterOldPassword
            // 
            resources.ApplyResources(this.lblEnterOldPassword, "lblEnterOldPassword");
            this.lblEnterOldPassword.BackColor = System.Drawing.Color.Transparent;
            this.lblEnterOldPassword.Name = "lblEnterOldPassword";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblConfirmNewPassword, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtConfirmPassword, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblEnterNewPassword, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtOldPassword, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblEnterOldPassword, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtNewPassword, 2, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // AdminPasswordControl
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "AdminPasswordControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.txtConfirmPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblConfirmNewPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEnterNewPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOldPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEnterOldPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
