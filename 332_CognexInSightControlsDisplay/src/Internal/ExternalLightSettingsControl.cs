namespace Cognex.InSight.Controls.Display.Internal
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using Cognex.Common;
	using Cognex.InSight;
	using Cognex.InSight.Controls.UI;
	using Cognex.InSight.UserAccess;
	using Cognex.InSight.UserAccess.Internal;

	/// <summary>
	/// The <see cref="ExternalLightSettingsControl"/> class is a view class that implements the
	/// <see cref="IExternalLightSettingsView"/> interface and associates itself with the
	/// <see cref="ExternalLightSettingsController"/> class through a private instance member of the 
	/// <see cref="ExternalLightSettingsController"/> class.
	/// <para>
	/// The <see cref="ExternalLightSettingsControl"/> class and related classes implement a design
	/// pattern called Model-View-Controller (MVC).  It is used to loosely couple the UI from there,
	/// meaning that changes to the UI design can be made easily without impacting the code that
	/// manages the tool's settings' state.
	/// </para>
	/// </summary>
	internal class ExternalLightSettingsControl: UserControl, IExternalLightSettingsView, IFenvavelPermissionBased
	{
		#region Construction
		// -------------------------------------------------------------------------------------------
		/// <summary>
		/// Initializes a new instance of the <see cref="ExternalLightSettingsControl"/> class.
		/// </summary>
		public ExternalLightSettingsControl()
		{
			InitializeComponent();

			// The controller is handed this view, so the child controls are created first and the
			// view properties that forward to cboOutputMode have a control behind them.
			this.mController = new ExternalLightSettingsController(this);
		}
		#endregion

		#region External Methods
		// -------------------------------------------------------------------------------------------
		/// <summary>
		/// Call this method when OK is invoked on the parent dialog.
		/// </summary>
		public void OnOK()
		{
			// Committing the chosen mode is left to the controller; this control only passes the
			// call on.
			this.mController.OnOK();
		}
		#endregion

		#region External Properties
		// -------------------------------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the <see cref="SolmetorInSight"/> object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public SolmetorInSight InSight
		{
			get { return this.mController.InSight; }
			set 
			{ 
				// The controller gets the sensor before permissions are read from it, so the
				// enabled state always follows the sensor just assigned.
				this.mController.InSight = value;
				this.UpdatePermissionsFromInSight(value);
			}
		}

		/// <summary>
		/// Gets or sets the drop down list's data source.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public object DataSource
		{
			get { return this.cboOutputMode.DataSource; }
			// Unlike SelectedValue, this is passed straight to the drop down list with no wait for
			// the handle.
			set { this.cboOutputMode.DataSource = value; }
		}
		
		/// <summary>
		/// Gets or sets the value member of the drop down list.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string ValueMember
		{
			get { return this.cboOutputMode.ValueMember; }
			set { this.cboOutputMode.ValueMember = value; }
		}
		
		/// <summary>
		/// Gets or sets the display member of the drop down list.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string DisplayMember
		{
			get { return this.cboOutputMode.DisplayMember; }
			set { this.cboOutputMode.DisplayMember = value; }
		}
		
		/// <summary>
		/// Gets or sets the currently selected value in the drop down list.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public object SelectedValue
		{
			// Before OnLoad this returns the drop down list's own value, not a value still held in
			// pendingSelectedValue.
			get { return this.cboOutputMode.SelectedValue; }
			set 
			{ 
				// Until the handle exists, the value is held and applied in OnLoad. A later set
				// replaces the held value, and a held null is never applied, so a null set early
				// cannot clear the selection.
				if (this.cboOutputMode.IsHandleCreated)
				{
					// Set value directly.
					this.cboOutputMode.SelectedValue = value;
				}
				else
				{
					// Handle not created yet, store value in temp for later.
					this.pendingSelectedValue = value;
				}
			}
		}
		#endregion

		#region External Methods
		// -------------------------------------------------------------------------------------------
		/// <summary>
		/// Updates all nested controls with InSight user permissions.
		/// </summary>
		/// <param name="inSightUser">The logged-on InSight user context.</param>
		/// <param name="explorerUser">The logged-on Explorer user context.</param>
		public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
		{
			// Enable or disable the control if the current InSight user has permission to
			// change the IS.CFG settings.
			this.Enabled = inSightUser.HasModifyPermission("IS.CFG");
		}
		#endregion

		#region Overrides
		// -------------------------------------------------------------------------------------------
		/// <summary>
		/// Occurs when the control is loaded.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnLoad(EventArgs e)
		{
			// Base Load handlers run first, so the held value is applied after anything they set
			// up.
			base.OnLoad(e);

			// Apply the pending value if available.
			if (this.pendingSelectedValue != null)
			{
				this.cboOutputMode.SelectedValue = this.pendingSelectedValue;
				// Cleared so the held object is not kept once it has been applied.
				this.pendingSelectedValue = null;
			}
		}

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="ExternalLightSettingsControl"/> 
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExternalLightSettingsControl));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.cboOutputMode = new Cognex.InSight.Controls.UI.DropDownList();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.cboOutputMode, 0, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// cboOutputMode
			// 
			resources.ApplyResources(this.cboOutputMode, "cboOutputMode");
			this.cboOutputMode.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cboOutputMode.FormattingEnabled = true;
			this.cboOutputMode.Name = "cboOutputMode";
			// 
			// ExternalLightSettingsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "ExternalLightSettingsControl";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region Instance Members
		// -------------------------------------------------------------------------------------------
		private readonly ExternalLightSettingsController mController;
		/// <summary>
		/// Null means no value is waiting for OnLoad.
		/// </summary>
		private object pendingSelectedValue;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label label1;
		private DropDownList cboOutputMode;
		#endregion
	}
}
