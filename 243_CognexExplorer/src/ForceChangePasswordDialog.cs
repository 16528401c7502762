/*
 * Shows a fixed, top-most dialog with no control box that collects a new administrator password
 * through an embedded password control. Validity events from that control enable or disable the OK
 * button, and closing with an OK result calls the control's OnOK. Password reads and writes the
 * control's OptionsAdminPassword directly and keeps no value of its own.
 */
using System.ComponentModel;
using Cognex.InSight.Controls.UI;

namespace Cognex.Explorer
{
	/// <summary>
	/// Dialog to set the new administrator password upon startup if required.
	/// </summary>
	public class ForceChangePasswordDialog : Dialog
	{

		#region Constructors

		/// <summary>
		/// Construct.
		/// </summary>
		public ForceChangePasswordDialog()
		{
            InitializeComponent();
            ctlAdminPassword.DataValidChange += ctlAdminPassword_DataValidChange;
            // OK starts disabled and stays that way until the password control reports valid data
            // through DataValidChange.
            pnlOkayCancel.OkayEnabled = false;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The new administrator password.
		/// </summary>
		public string Password
		{
		    get { return ctlAdminPassword.OptionsAdminPassword; }
		    set { ctlAdminPassword.OptionsAdminPassword = value; }
		}

		#endregion
			
        void ctlAdminPassword_DataValidChange(object sender, Cognex.InSight.Controls.Edit.ControlDataValidEventArgs e)
        {
            // Tracks each validity change in both directions, so OK is disabled again if the entry
            // becomes invalid.
            pnlOkayCancel.OkayEnabled = e.ControlDataIsValid;
        }

        private void ForceChangePasswordDialog_FormClosing( object sender, System.Windows.Forms.FormClosingEventArgs e )
        {
            // OnOK runs only when the dialog closes with an OK result; any other result closes
            // without calling it.
            if ( DialogResult == System.Windows.Forms.DialogResult.OK )
            {
                this.ctlAdminPassword.OnOK();
            }

            base.OnClosing( e );
        }

		#region Designer

		private IContainer components;
		private Cognex.InSight.Explorer.AdminPasswordControl ctlAdminPassword;
		private Label lblMessage;
		private System.Windows.Forms.TableLayoutPanel pnlMainLayout;
		private OkayCancelPanel pnlOkayCancel;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if the managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ForceChangePasswordDialog));
			lblMessage = new Label();
			pnlMainLayout = new System.Windows.Forms.TableLayoutPanel();
			ctlAdminPassword = new Cognex.InSight.Explorer.AdminPasswordControl();
			pnlOkayCancel = new OkayCancelPanel();
			((ISupportInitialize)lblMessage).BeginInit();
			pnlMainLayout.SuspendLayout();
			((ISupportInitialize)this).BeginInit();
			SuspendLayout();
			// 
			// lblMessage
			// 
			resources.ApplyResources(lblMessage, "lblMessage");
			lblMessage.BackColor = System.Drawing.Color.Transparent;
			lblMessage.Name = "lblMessage";
			lblMessage.RootElement.AccessibleDescription = resources.GetString("lblMessage.RootElement.AccessibleDescription");
			lblMessage.RootElement.AccessibleName = resources.GetString("lblMessage.RootElement.AccessibleName");
			lblMessage.RootElement.Alignment = (System.Drawing.ContentAlignment)resources.GetObject("lblMessage.RootElement.Alignment");
			lblMessage.RootElement.AngleTransform = (float)resources.GetObject("lblMessage.RootElement.AngleTransform");
			lblMessage.RootElement.FlipText = (bool)resources.GetObject("lblMessage.RootElement.FlipText");
			lblMessage.RootElement.Margin = (System.Windows.Forms.Padding)resources.GetObject("lblMessage.RootElement.Margin");
			lblMessage.RootElement.Padding = (System.Windows.Forms.Padding)resources.GetObject("lblMessage.RootElement.Padding");
			lblMessage.RootElement.Text = resources.GetString("lblMessage.RootElement.Text");
			lblMessage.RootElement.TextOrientation = (System.Windows.Forms.Orientation)resources.GetObject("lblMessage.RootElement.TextOrientation");
			// 
			// pnlMainLayout
			// 
			resources.ApplyResources(pnlMainLayout, "pnlMainLayout");
			pnlMainLayout.Controls.Add(ctlAdminPassword, 0, 1);
			pnlMainLayout.Controls.Add(lblMessage, 0, 0);
			pnlMainLayout.Controls.Add(pnlOkayCancel, 0, 2);
			pnlMainLayout.Name = "pnlMainLayout";
			// 
			// ctlAdminPassword
			// 
			ctlAdminPassword.ConfirmNewPassword = "";
			ctlAdminPassword.ConfirmNewPasswordErrorInfo = "";
			resources.ApplyResources(ctlAdminPassword, "ctlAdminPassword");
			ctlAdminPassword.Name = "ctlAdminPassword";
			ctlAdminPassword.NewPassword = "";
			ctlAdminPassword.NewPasswordErrorInfo = "";
			ctlAdminPassword.OldPassword = "";
			ctlAdminPassword.OldPasswordErrorInfo = "";
			ctlAdminPassword.OptionsAdminPassword = "";
			// 
			// pnlOkayCancel
			// 
			resources.ApplyResources(pnlOkayCancel, "pnlOkayCancel");
			pnlOkayCancel.Name = "pnlOkayCancel";
			pnlOkayCancel.OkayErrorProviderMessage = "";
			pnlOkayCancel.OkayWarningProviderMessage = "";
			pnlOkayCancel.OkErrorProviderMessage = "";
			// 
			// ForceChangePasswordDialog
			// 
			AutoResizeIfChildRequests = true;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ControlBox = false;
			Controls.Add(pnlMainLayout);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "ForceChangePasswordDialog";
			RootElement.AccessibleDescription = resources.GetString("ForceChangePasswordDialog.RootElement.AccessibleDescription");
			RootElement.AccessibleName = resources.GetString("ForceChangePasswordDialog.RootElement.AccessibleName");
			RootElement.Alignment = (System.Drawing.ContentAlignment)resources.GetObject("ForceChangePasswordDialog.RootElement.Alignment");
			RootElement.AngleTransform = (float)resources.GetObject("ForceChangePasswordDialog.RootElement.AngleTransform");
			RootElement.ApplyShapeToControl = true;
			RootElement.FlipText = (bool)resources.GetObject("ForceChangePasswordDialog.RootElement.FlipText");
			RootElement.Margin = (System.Windows.Forms.Padding)resources.GetObject("ForceChangePasswordDialog.RootElement.Margin");
			RootElement.Padding = (System.Windows.Forms.Padding)resources.GetObject("ForceChangePasswordDialog.RootElement.Padding");
			RootElement.Text = resources.GetString("ForceChangePasswordDialog.RootElement.Text");
			RootElement.TextOrientation = (System.Windows.Forms.Orientation)resources.GetObject("ForceChangePasswordDialog.RootElement.TextOrientation");
			ShowIcon = false;
			TopMost = true;
			FormClosing += ForceChangePasswordDialog_FormClosing;
			((ISupportInitialize)lblMessage).EndInit();
			pnlMainLayout.ResumeLayout(false);
			pnlMainLayout.PerformLayout();
			((ISupportInitialize)this).EndInit();
			ResumeLayout(false);
		}

		#endregion
	}
}
