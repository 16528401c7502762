/*
 * A modal dialog that lets the user edit a sensor's user list in an embedded list control, with an
 * OK/Cancel panel below it. Callers assign Subject (settings), InSight and optionally Display, and
 * the dialog passes each of them on to the list control. The control applies its edits only when
 * the dialog closes with OK. The dialog closes itself when the sensor reports NotConnected, and it
 * enables OK according to the connected user's modify permission.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Cognex.InSight.Controls.UI;
	using Cognex.InSight.Controls.Display.Resources;
	using Cognex.InSight.Sensor;
	using Cognex.InSight.UserAccess;
	using Cognex.InSight.UserAccess.Internal;

	public class UserListDialog : Dialog, IFenvavelPermissionBased
	{
		private SolmetorSettings mSettings;
		private SolmetorInSight mInSight;

		private System.ComponentModel.Container components = null;
		private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkCancel;
		private Cognex.InSight.Controls.Display.Internal.UserListControl ctlUserList;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

		public UserListDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Edits reach the list control's OnOK only on an OK result, before the base close runs;
		/// Cancel or any other close discards them.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			if (this.DialogResult == DialogResult.OK)
				this.ctlUserList.OnOK();
			base.OnClosing(e);
		}

		private void mInSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
		{
			if (e.State == SolmetorInSightState.NotConnected)
			{
				this.Close();
			}
		}

		private void UserListDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			SolmetorHelpProvider.ShowHelp(hlpevent, Resources.InSightDisplay.UserListDialogHelpTopic);
		}

		/// <summary>
		/// The two feature flags and the network settings are copied into the list control on each
		/// assignment; null resets the flags to false and clears the control's subject.
		/// </summary>
		public SolmetorSettings Subject
		{
			get
			{
				return this.mSettings;
			}

			set
			{
				this.mSettings = value;

				if (this.mSettings != null)
				{
					this.ctlUserList.ProtectedUserOnlineOfflineSupported = this.mSettings.ProtectedUserOnlineOfflineSupported;
					this.ctlUserList.OnlineJobSaveSupported = this.mSettings.OnlineJobSaveSupported;
					this.ctlUserList.Subject = this.mSettings.NetworkSettings;
				}
				else
				{
					this.ctlUserList.ProtectedUserOnlineOfflineSupported = false;
					this.ctlUserList.OnlineJobSaveSupported = false;
					this.ctlUserList.Subject = null;
				}
			}
		}

		public SolmetorInSight InSight
		{
			get
			{
				return this.mInSight;
			}
			set
			{
				// The handler is removed from the previous sensor before the field is replaced, so
				// events from an old sensor no longer close this dialog.
				if (this.mInSight != null)
				{
					this.mInSight.StateChanged -= new SolmetorStateChangedEventHandler(this.mInSight_StateChanged);
				}

				this.mInSight = value;

				if (this.mInSight != null)
				{
					this.mInSight.StateChanged += new SolmetorStateChangedEventHandler(this.mInSight_StateChanged);

					// If reading the host name or formatting the title throws, the exception is
					// swallowed and the title keeps its current text.
					try
					{
						var hn = this.mInSight.Sensor.HostName;
						this.Text = String.Format(Resources.InSightDisplay.UserListSettingsDialogTitle, hn, this.Text);
					}
					catch (Exception)
					{ }
				}

				this.ctlUserList.InSight = value;
				// Permissions are refreshed for the new sensor, which sets whether OK is enabled
				// through UpdatePermissions.
				IFenvavelPermissionBasedExtensions.UpdatePermissionsFromInSight(this, value);
			}
		}


		public SolmetorInSightDisplay Display
		{
			get { return this.ctlUserList.Display; }
			set { this.ctlUserList.Display = value; }
		}

		#region IFenvavelPermissionBased Members

		public void UpdatePermissions(Cognex.InSight.UserAccess.ISolmetorConnectedUser inSightUser, Cognex.InSight.UserAccess.ISolmetorConnectedUser explorerUser)
		{
			// OK is enabled only when the connected sensor user has modify permission for the
			// IS.CFG key.
			this.pnlOkCancel.OkEnabled = inSightUser.HasModifyPermission("IS.CFG");
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Assigning null runs the InSight setter, which detaches the StateChanged handler
				// from the sensor before the dialog is disposed.
				this.InSight = null;

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserListDialog));
            this.ctlUserList = new Cognex.InSight.Controls.Display.Internal.UserListControl();
            this.pnlOkCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ctlUserList
            // 
            this.ctlUserList.Display = null;
            resources.ApplyResources(this.ctlUserList, "ctlUserList");
            this.ctlUserList.InSight = null;
            this.ctlUserList.Name = "ctlUserList";
            this.ctlUserList.OnlineJobSaveSupported = false;
            this.ctlUserList.ProtectedUserOnlineOfflineSupported = false;
            this.ctlUserList.SelectedItemIndex = 0;
            this.ctlUserList.SelectedUserName = null;
            this.ctlUserList.ShowSelectedItem = false;
            this.ctlUserList.Subject = null;
            this.ctlUserList.UserList = null;
            // 
            // pnlOkCancel
            // 
            this.pnlOkCancel.CancelEnabled = true;
            this.pnlOkCancel.CancelVisible = true;
            resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
            this.pnlOkCancel.Name = "pnlOkCancel";
            this.pnlOkCancel.OkEnabled = true;
            this.pnlOkCancel.OkErrorProviderMessage = "";
            this.pnlOkCancel.OkVisible = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.ctlUserList, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlOkCancel, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // UserListDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserListDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.UserListDialog_HelpRequested);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
