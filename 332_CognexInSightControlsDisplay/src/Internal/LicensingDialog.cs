/*
 * A WinForms dialog that acts as the view for a LicensingController. Each control event passes the
 * current text or selected index to the controller, and the controller drives the dialog back
 * through the ILicensingView properties. All four Enabled setters AND the requested state with
 * mHasPermissions, so the user's permission limits what the controller can turn on. After
 * construction, assigning InSight fills the title and MAC address and refreshes permissions.
 */
using System;
using System.Windows.Forms;

using Cognex.InSight.Controls.UI;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Cognex.InSight.Controls.UI.Behavior;
using System.Collections.Generic;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.Internal
{
	public partial class LicensingDialog : Dialog, ILicensingView, IFenvavelPermissionBased, ITabOrderProvider, IHaveLayoutConstraints
	{
		private readonly LicensingController mController;
		/// <summary>
		/// Set only in UpdatePermissions and false by default, so until permissions are applied
		/// each Enabled setter leaves its control disabled.
		/// </summary>
		private bool mHasPermissions;

		public LicensingDialog()
		{
			InitializeComponent();
			this.mController = new LicensingController(this);
		}

		public SolmetorInSight InSight
		{
			get
			{ return this.mController.InSight; }
			set
			{
				this.mController.InSight = value;
				// These lines dereference the controller's InSight and its Sensor, so a null value
				// or a null Sensor throws here.
				this.Text = string.Format(InSightDisplay.LicensingTitle, mController.InSight.Sensor.HostName, mController.InSight.Sensor.MacAddressLong);
				// "{0:x12}" writes the long as lowercase hex zero-padded to 12 digits; for example
				// 0x1A2B3C becomes 0000001a2b3c.
				this.txtMacAddress.Text = string.Format("{0:x12}", mController.InSight.Sensor.MacAddressLong);

				this.UpdatePermissionsFromInSight(value);
			}
		}

		private bool mHideTemporaryPassword = false;
		public bool HideTemporaryPassword
		{
			get
			{
				return mHideTemporaryPassword;
			}
			set
			{
				mHideTemporaryPassword = value;
				// Only the true case changes the layout: the list is stretched to the hidden
				// group's bottom edge so it takes over that space.
				if (mHideTemporaryPassword)
				{
					grpTemporaryPassword.Visible = false;
					lstLicenses.Height = grpTemporaryPassword.Bottom - lstLicenses.Top;
				}
			}
		}

		private void txtNewLicense_TextChanged(object sender, EventArgs e)
		{
			mController.OnNewLicenseTextChanged(txtNewLicense.Text);
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			mController.OnAdd(txtNewLicense.Text);
		}

		private void lstLicenses_SelectedIndexChanged(object sender, EventArgs e)
		{
			mController.OnSelectedLicenseChanged(lstLicenses.SelectedIndex);
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			mController.OnDelete(lstLicenses.SelectedIndex);
		}

		private void txtPassword_TextChanged(object sender, EventArgs e)
		{
			this.mController.OnPasswordTextChanged(this.txtTemporaryPassword.Text);
		}

		private void btnEnter_Click(object sender, EventArgs e)
		{
			this.mController.OnEnter(this.txtTemporaryPassword.Text);
		}

		private void btnClear_Click(object sender, EventArgs e)
		{
			this.mController.OnClear(this.txtTemporaryPassword.Text);
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			this.mController.OnClose();
		}

		public string NewLicense
		{
			set
			{
				this.txtNewLicense.Text = value;
			}
		}

		public bool NewLicenseEnabled
		{
			get
			{
				return this.txtNewLicense.Enabled;
			}
			set
			{
				// Because of the AND with mHasPermissions, the getter returns the effective state
				// and not the value the controller requested.
				this.txtNewLicense.Enabled = value && this.mHasPermissions;
			}
		}

		public string NewLicenseErrorInfo
		{
			set
			{
				this.errorProvider.SetError(this.txtNewLicense, value);
			}
		}

		public string[] ExistingLicenses
		{
			get
			{
				// The getter builds a new array from each item's ToString, so changing the array
				// does not change the list.
				string[] licenses = new string[this.lstLicenses.Items.Count];
				for (int i = 0; i < licenses.Length; i++)
				{
					licenses[i] = this.lstLicenses.Items[i].ToString();
				}
				return licenses;
			}
			set
			{
				// The setter replaces all items; AddRange throws on a null array.
				this.lstLicenses.Items.Clear();
				this.lstLicenses.Items.AddRange(value);
			}
		}

		public string TemporaryPassword
		{
			get
			{
				return this.txtTemporaryPassword.Text;
			}
			set
			{
				this.txtTemporaryPassword.Text = value;
			}
		}

		public bool AddEnabled
		{
			get
			{
				return this.btnAdd.Enabled;
			}
			set
			{
				this.btnAdd.Enabled = value && this.mHasPermissions;
			}
		}

		public bool DeleteEnabled
		{
			get
			{
				return this.btnDelete.Enabled;
			}
			set
			{
				this.btnDelete.Enabled = value && this.mHasPermissions;
			}
		}

		public bool EnterEnabled
		{
			get
			{
				return this.btnEnter.Enabled;
			}
			set
			{
				this.btnEnter.Enabled = value && this.mHasPermissions;
			}
		}

		void ILicensingView.Close()
		{
			this.Close();
		}

		private void LicensingDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			SolmetorHelpProvider.ShowHelp(hlpevent, InSightDisplay.LicensingDialogHelpTopic);
		}

		public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
		{
			// Only the InSight user's modify permission for "IS.CFG" is checked here.
			this.mHasPermissions = inSightUser.HasModifyPermission("IS.CFG");

			// Assigning each property its own current value runs the setter's AND again with the
			// new permission, so a control that was enabled becomes disabled once the permission
			// is lost.
			this.EnterEnabled = this.EnterEnabled;
			this.DeleteEnabled = this.DeleteEnabled;
			this.AddEnabled = this.AddEnabled;
			this.NewLicenseEnabled = this.NewLicenseEnabled;

			// These lines set Enabled straight from the permission. As a result, txtNewLicense
			// ends up enabled whenever the permission is held, whatever NewLicenseEnabled asked
			// for.
			this.txtMacAddress.Enabled = mHasPermissions;
			this.txtNewLicense.Enabled = mHasPermissions;
			this.txtTemporaryPassword.Enabled = mHasPermissions;
		}

		Control[] ITabOrderProvider.GetChildrenInTabOrder(Control parentControl)
		{
			// Only tableLayoutPanel1 gets a custom order; the labels and the temporary-password
			// group are left out of this list.
			if (parentControl == this.tableLayoutPanel1)
				return new Control[] { this.txtNewLicense, this.txtMacAddress, this.btnAdd, this.lstLicenses, this.btnDelete, this.pnlOkCancel };
			else
				return null;
		}

		LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
		{
			return new LayoutConstraints
				   {
					   ButtonsShouldAutosize = true
				   };
		}
	}
}
