namespace Cognex.InSight.Controls.Display.Internal
{
	using System.ComponentModel;
	using System.Windows.Forms;
	using Cognex.Common;
	using Cognex.InSight;
	using Cognex.InSight.Controls.UI;
	using Cognex.InSight.UserAccess;
	using Cognex.InSight.UserAccess.Internal;

	/// <summary>
	/// The <see cref="ExternalLightSettingsDialog"/> class implements the UI for the external light
	/// settings.
	/// </summary>
	public class ExternalLightSettingsDialog: Dialog, IFenvavelPermissionBased
	{
		#region External Properties
		// -------------------------------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the <see cref="SolmetorInSight"/> object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public SolmetorInSight InSight
		{
			get { return this.ctlExternalLightSettings.InSight; }
			set 
			{ 
				// The nested control applies the sensor and disables itself if the user may not
				// modify IS.CFG.
				this.ctlExternalLightSettings.InSight = value;
				// The dialog then applies the same IS.CFG check to its OK button, so a user
				// without that permission can neither edit nor confirm.
				this.UpdatePermissionsFromInSight(value);
			}
		}
		#endregion

		#region Construction
		// -------------------------------------------------------------------------------------------
		/// <summary>
		/// Initializes an instance of the <see cref="ExternalLightSettingsDialog"/> class.
		/// </summary>
		public ExternalLightSettingsDialog()
		{
			this.InitializeComponent();
		}
		#endregion

		#region External Methods
		// -------------------------------------------------------------------------------------------
		/// <summary>
		/// Call this method when OK is invoked on the parent dialog.
		/// </summary>
		public void OnOK()
		{
			// Nothing in this class calls this when OK is pressed, so the owner must call it for
			// the chosen mode to be committed.
			this.ctlExternalLightSettings.OnOK();
		}
		
		/// <summary>
		/// Updates all nested controls with InSight user permissions.
		/// </summary>
		/// <param name="inSightUser">The logged-on InSight user context.</param>
		/// <param name="explorerUser">The logged-on Explorer user context.</param>
		public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
		{
			// Enable or disable the OK button if the current InSight user has permission to
			// change the IS.CFG settings.
			this.pnlOkayCancel.OkEnabled = inSightUser.HasModifyPermission("IS.CFG");
		}
		#endregion

		#region Overrides
		// -------------------------------------------------------------------------------------------
		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="ExternalLightSettingsDialog"/> 
		/// and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">
		/// <see langword="true"/> to release both managed and unmanaged resources; 
		/// <see langword="false"/> to release only unmanaged resources.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			// The designer code here never assigns components, so it may be null.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Designer
		// -------------------------------------------------------------------------------------------
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Designers tend to be self-generated code.")]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExternalLightSettingsDialog));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.ctlExternalLightSettings = new Cognex.InSight.Controls.Display.Internal.ExternalLightSettingsControl();
			this.pnlOkayCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.ctlExternalLightSettings, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.pnlOkayCancel, 0, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// ctlExternalLightSettings
			// 
			resources.ApplyResources(this.ctlExternalLightSettings, "ctlExternalLightSettings");
			this.ctlExternalLightSettings.Name = "ctlExternalLightSettings";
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
			// ExternalLightSettingsDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExternalLightSettingsDialog";
			this.RootElement.ApplyShapeToControl = true;
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region Instance Members
		// -------------------------------------------------------------------------------------------
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private ExternalLightSettingsControl ctlExternalLightSettings;
		private OkayCancelPanel pnlOkayCancel;
		#endregion
	}
}
