using System.Windows.Forms;

using Cognex.InSight.Controls.Edit.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Edit
{
	/// <summary>
	/// Summary description for AddEditHostControl.
	/// Used to add or edit an entry in the Host name to IP address lookup
	/// </summary>
	public partial class AddEditHostControl : UserControl, IAddEditHostView
	{
		/// <summary>
		/// Owns validation and commit logic; this control only relays user input to it and exposes
		/// widget state through IAddEditHostView.
		/// </summary>
		private readonly AddEditHostController mController;

		public AddEditHostControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Set after InitializeComponent so the icon label, combo and preview exist when
			// UpdateIconInputs toggles their visibility.
			AllowIconToBeSpecified = true;

			// HostTable icon type combo box.
			// Add icon type selections
			this.cboIconType.DataSource = SolmetorHostIconTypeItem.All;
			this.cboIconType.DisplayMember = "Display";
			this.cboIconType.ValueMember = "Value";
			// Hooked in code rather than the designer, after DataSource is bound, so the
			// controller is not called for the initial binding selection.
			this.cboIconType.SelectedIndexChanged += this.cboIconType_SelectedIndexChanged;
			// Created last because it receives this view; the combo source must already be set
			// before it reads or writes IconType.
			mController = new AddEditHostController(this);
		}

		#region Implementation of interface IAddEditHostView

		public event ControlDataValidEventHandler DataValidChange;

		protected virtual void OnDataValidChange(ControlDataValidEventArgs e)
		{
			if (DataValidChange != null)
			{
				DataValidChange(this, e);
			}
		}

		public SolmetorHostTableEntry Subject
		{
			set { mController.Subject = value; }
			get { return mController.Subject; }
		}

		/// <summary>
		/// Each visible row is 28 pixels high: three rows give 84, or 112 with the auto resolve
		/// row. The dialog sizes itself from this.
		/// </summary>
		public int GetTableHeight()
		{
			int controlCount = 3; // Host name, IP address, icon type
			if (Cognex.Explorer.Framework.AppConfigSettings.HostTableAutoResolve)
			{
				++controlCount; // auto resolve
			}
			return 28 * controlCount;
		}

		public void OnOK()
		{
			mController.OnOK();
		}

		public SolmetorHostTableCollection HostTable
		{
			set { mController.HostTable = value; }
			get { return mController.HostTable; }
		}

		public bool AddMode
		{
			set { mController.AddMode = value; }
			get { return mController.AddMode; }
		}
		#endregion

		#region Controlling Icon Type selection inputs
		private bool mAllowIconToBeSpecified;
		public bool AllowIconToBeSpecified
		{
			set
			{
				mAllowIconToBeSpecified = value;
				UpdateIconInputs();
			}
			get { return mAllowIconToBeSpecified; }
		}

		private void UpdateIconInputs()
		{
			lblIconType.Visible = mAllowIconToBeSpecified;
			cboIconType.Visible = mAllowIconToBeSpecified;
			pictIcon.Visible = mAllowIconToBeSpecified;
		}
		#endregion

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);

			// Only expose auto resolve option if it is enabled.
			this.chkAutoResolve.Visible = Cognex.Explorer.Framework.AppConfigSettings.HostTableAutoResolve;
		}

		private void txtHostName_TextChanged(object sender, System.EventArgs e)
		{
			mController.OnHostNameChanged(this.txtHostName.Text);
		}

		private void ipIPAddress_TextChanged(object sender, System.EventArgs e)
		{
			mController.OnIPAddressChanged(this.ipIPAddress.IPAddress);
		}

		private void cboIconType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			mController.OnIconTypeChanged();
		}

		// Text Box keydown and keypress: Support cut, copy and paste, and filter characters
		private void txtHostName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonControlSupport.ValidateKeyDownForCutCopyPaste(this.txtHostName, e);
		}

		private void txtHostName_KeyPress(object sender, KeyPressEventArgs e)
		{
			CommonControlSupport.ValidateKeyPressForNameFields(e);
		}

		#region IAddEditHostView Members

		string IAddEditHostView.HostName
		{
			get { return this.txtHostName.Text; }
			set { this.txtHostName.Text = value; }
		}

		System.Net.IPAddress IAddEditHostView.IPAddress
		{
			get { return this.ipIPAddress.IPAddress; }
			set { this.ipIPAddress.IPAddress = value; }
		}

		bool IAddEditHostView.AutoResolve
		{
			get { return this.chkAutoResolve.Checked; }
			set { this.chkAutoResolve.Checked = value; }
		}

		SolmetorSensorIconType IAddEditHostView.IconType
		{
			// Falls back to the enum default when nothing is selected or the value is not a
			// SolmetorSensorIconType, so callers never get null.
			get { return (this.cboIconType.SelectedValue as SolmetorSensorIconType?) ?? default(SolmetorSensorIconType); }
			set { this.cboIconType.SelectedValue = value; }
		}

		System.Drawing.Image IAddEditHostView.IconPreview
		{
			get { return this.pictIcon.Image; }
			set { this.pictIcon.Image = value; }
		}

		string IAddEditHostView.HostNameErrorInfo
		{
			get { return this.errorProvider1.GetError(this.txtHostName); }
			set { this.errorProvider1.SetError(this.txtHostName, value); }
		}

		string IAddEditHostView.HostIPAddressErrorInfo
		{
			get { return this.errorProvider1.GetError(this.ipIPAddress); }
			set { this.errorProvider1.SetError(this.ipIPAddress, value); }
		}

		/// <summary>
		/// Write only: the view cannot enable OK itself, so the state is forwarded as
		/// DataValidChange for the hosting dialog to apply.
		/// </summary>
		bool IAddEditHostView.OKEnabled
		{
			set
			{
				var args = new ControlDataValidEventArgs(value);
				this.OnDataValidChange(args);
			}
		}

		#endregion
	}
}
