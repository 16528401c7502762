using System;
using System.Windows.Forms;
using Cognex.InSight.Sensor;
using Cognex.InSight.Controls.Edit;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>A dialog to control editing of users and passwords.</summary>
	public class AddEditUserDialog : Dialog
	{
		private bool mAddMode;
		private Cognex.InSight.SolmetorInSight mInSight;
		private System.ComponentModel.Container components;
		private AddEditUserControl ctlAddEditUser;
		private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkCancel;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    
		/// <summary>Initialize the dialog with default values.</summary>
		public AddEditUserDialog()
		{
			InitializeComponent();
			// The control reports validity changes; the OK button tracks them.
			ctlAddEditUser.DataValidChange += DataValidChangedEventSink;
		}

        /// <summary>Called when the dialog is about to be closed.</summary> 
        /// <para>Defined so we can capture the results of the dialog if the user chose to OK the changes.</para>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Changes reach the user object only when the dialog closes with OK; Cancel leaves the
			// subject as it was.
			if (this.DialogResult == DialogResult.OK)
			{
				ctlAddEditUser.OnOK();
			}

			base.OnClosing (e);
		}

        private void mInSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
        {
            if (e.State == SolmetorInSightState.Disconnected)
            {
                // A disconnected sensor closes the dialog; with no OK result nothing is written
                // back.
                this.Close();
            }
        }

		/// <summary>Specify the user the dialog will manage.</summary>
        /// <para>This sets the user the dialog will manage, and builds up the contents of the dialog appropriately given that user.</para> 
        /// <param name="user">User the dialog should manage.</param>
		public SolmetorUser Subject
		{
			get
			{
				return ctlAddEditUser.Subject;
			}
			set
			{
				ctlAddEditUser.Subject = value;
			}
		}

		/// <summary>Specify the set of all users on the sensor.</summary>
        /// <para>This sets the list of users; it is sent along to the control that is responsible 
        /// for verifying uniqueness of user names.</para> 
        /// <param name="value">All users, including the one to be affected by this dialog.</param>
		public SolmetorUserCollection UserList
		{
			get
			{
				return ctlAddEditUser.UserList;
			}
			set
			{
				ctlAddEditUser.UserList = value;
			}
		}

		/// <summary>Specify to add or edit a user.</summary>
        /// <para>The dialog can either add or edit a user; this property chooses which kind of behavior.</para> 
        /// <param name="value">True if the user should be added; false if the user should be edited.</param>
		public bool AddMode
		{
			get
			{
				return mAddMode;
			}
			set
			{
				ctlAddEditUser.AddMode = value;
				// Set on the control first so duplicate-name checks use the new mode.
				mAddMode = value;
			}
		}

		/// <summary>Specify the sensor whose users should be edited.</summary>
		public Cognex.InSight.SolmetorInSight InSight
		{
			get
			{
				return mInSight;
			}
			set
			{
                // Unhooking from the old sensor stops it from closing this dialog after the sensor
                // is swapped.
                if (mInSight != null)
                    mInSight.StateChanged -= mInSight_StateChanged;
				mInSight = value;
				if (mInSight != null)
                {
                    mInSight.StateChanged += mInSight_StateChanged;
					try
					{
						string HostName = mInSight.Sensor.HostName;
						// The title resource is formatted with the host name and the designer
						// title.
						this.Text = string.Format(InSightDisplay.AddEditUserDialogTitle,
							HostName, this.Text);
					}
					catch(Exception)
					{
						// This is not a fatal error: it's just not defaulting the sensor name.
					}
				}
			}
		}

		/// <summary>Determine if Online/offline supported.</summary>
        /// <returns>True if Online/offline is supported.</returns>
		public bool ProtectedUserOnlineOfflineSupported
		{
			get
			{
				return ctlAddEditUser.ProtectedUserOnlineOfflineSupported;
			}
			set
			{
				ctlAddEditUser.ProtectedUserOnlineOfflineSupported = value;
			}
		}

		/// <summary>Determine if OnlineJobSave supported.</summary>
        /// <returns>True if OnlineJobSave is supported.</returns>
		public bool OnlineJobSaveSupported
		{
			get
			{
				return ctlAddEditUser.OnlineJobSaveSupported;
			}
			set
			{
				ctlAddEditUser.OnlineJobSaveSupported = value;
			}
		}

        private void DataValidChangedEventSink(object sender, ControlDataValidEventArgs e)
        {
            pnlOkCancel.OkEnabled = e.ControlDataIsValid;
        }

        private void AddEditUserDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            SolmetorHelpProvider.ShowHelp(hlpevent, InSightDisplay.UserListDialogHelpTopic);
        }

		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Clearing InSight unhooks StateChanged so the sensor no longer holds a reference
				// to the disposed dialog.
				this.InSight = null;
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddEditUserDialog));
			this.pnlOkCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.ctlAddEditUser = new AddEditUserControl();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlOkCancel
			// 
			resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
			this.pnlOkCancel.Name = "pnlOkCancel";
			this.pnlOkCancel.OkayErrorProviderMessage = "";
			this.pnlOkCancel.OkayWarningProviderMessage = "";
			this.pnlOkCancel.OkErrorProviderMessage = "";
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.pnlOkCancel, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.ctlAddEditUser, 0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// ctlAddEditUser
			// 
			this.ctlAddEditUser.Access = -1;
			this.ctlAddEditUser.AddMode = false;
			resources.ApplyResources(this.ctlAddEditUser, "ctlAddEditUser");
			this.ctlAddEditUser.CustomViewInUse = false;
			this.ctlAddEditUser.Name = "ctlAddEditUser";
			this.ctlAddEditUser.OnlineJobSaveAllowed = false;
			this.ctlAddEditUser.OnlineJobSaveSupported = true;
			this.ctlAddEditUser.OnlineOfflineAllowed = false;
			this.ctlAddEditUser.ProtectedUserOnlineOfflineSupported = false;
			this.ctlAddEditUser.ReadFtpAllowed = false;
			this.ctlAddEditUser.Subject = null;
			this.ctlAddEditUser.UserList = null;
			this.ctlAddEditUser.WriteFtpAllowed = false;
			// 
			// AddEditUserDialog
			// 
			this.AutoResizeIfChildRequests = true;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddEditUserDialog";
			this.RootElement.AccessibleDescription = resources.GetString("AddEditUserDialog.RootElement.AccessibleDescription");
			this.RootElement.AccessibleName = resources.GetString("AddEditUserDialog.RootElement.AccessibleName");
			this.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("AddEditUserDialog.RootElement.Alignment")));
			this.RootElement.AngleTransform = ((float)(resources.GetObject("AddEditUserDialog.RootElement.AngleTransform")));
			this.RootElement.ApplyShapeToControl = true;
			this.RootElement.FlipText = ((bool)(resources.GetObject("AddEditUserDialog.RootElement.FlipText")));
			this.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("AddEditUserDialog.RootElement.Margin")));
			this.RootElement.Text = resources.GetString("AddEditUserDialog.RootElement.Text");
			this.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("AddEditUserDialog.RootElement.TextOrientation")));
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.AddEditUserDialog_HelpRequested);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
