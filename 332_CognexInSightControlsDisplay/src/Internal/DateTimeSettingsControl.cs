namespace Cognex.InSight.Controls.Display.Internal {
	using System;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows.Forms;

	using Cognex.InSight.Controls.Display;
	using Cognex.InSight.Controls.Edit;
	using Cognex.InSight.Controls.UI;
	using Cognex.InSight.Controls.UI.Behavior;
	using Cognex.InSight.Sensor;
	using Cognex.InSight.UserAccess;
	using Cognex.InSight.UserAccess.Internal;

	/// <summary>
	/// Provides user interface to control the InSight vision system's Date/Time and SNTP settings.
	/// </summary>
	internal class DateTimeSettingsControl : UserControl, IDateTimeSettingsView, IPtpTimeSyncView, IFenvavelPermissionBased, IHaveLayoutConstraints {
		#region UI
		#region Initialization

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		/// <param name="disposing">
		/// A value of <c>true</c> if the managed resources should be disposed; otherwise, <c>false</c>.
		/// </param>
		protected override void Dispose(bool disposing) {
			// The components container owns the error provider and the tool tip, so disposing it
			// releases both.
			if (disposing && components != null) {
				components.Dispose();
			}

			base.Dispose(disposing);
		} // End Dispose()

		/// <summary>
		/// Required method for Designer support; Don't modify manually.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Sntp", Justification = "SNTP is a trade name.")]
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "For the sake of readability, the initialization is not administered.")]
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(DateTimeSettingsControl));
			this.dtpDate = new System.Windows.Forms.DateTimePicker();
			this.dtpTime = new System.Windows.Forms.DateTimePicker();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.lblTimeZone = new System.Windows.Forms.Label();
			this.cboTimeZone = new Cognex.InSight.Controls.UI.DropDownList();
			this.chkAdjustForDaylightSavings = new Cognex.InSight.Controls.UI.CheckBox();
			this.lblDate = new System.Windows.Forms.Label();
			this.lblTime = new System.Windows.Forms.Label();
			this.grpSntpServices = new Cognex.Controls.GroupBox();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.grpSntpServers = new Cognex.Controls.GroupBox();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.lblLocated = new System.Windows.Forms.Label();
			this.txtLocated = new System.Windows.Forms.TextBox();
			this.chkLocateUsingDhcp = new Cognex.InSight.Controls.UI.CheckBox();
			this.lblPreferred = new System.Windows.Forms.Label();
			this.txtAlternate = new System.Windows.Forms.TextBox();
			this.lblAlternate = new System.Windows.Forms.Label();
			this.txtPreferred = new System.Windows.Forms.TextBox();
			this.chkUseSntpServices = new Cognex.InSight.Controls.UI.CheckBox();
			this.lblUpdateFrequency = new System.Windows.Forms.Label();
			this.numUpdateFrequency = new Cognex.InSight.Controls.UI.NumericEdit();
			this.btnSynchronize = new Cognex.InSight.Controls.UI.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.grpTimeSync = new Cognex.Controls.GroupBox();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.btnSyncDetails = new Cognex.InSight.Controls.UI.Button();
			this.chkUsePTPTimeSync = new Cognex.InSight.Controls.UI.CheckBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboTimeZone)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkAdjustForDaylightSavings)).BeginInit();
			this.grpSntpServices.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.grpSntpServers.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkLocateUsingDhcp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkUseSntpServices)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpdateFrequency)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSynchronize)).BeginInit();
			this.grpTimeSync.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnSyncDetails)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkUsePTPTimeSync)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dtpDate
			// 
			resources.ApplyResources(this.dtpDate, "dtpDate");
			this.dtpDate.MaxDate = new System.DateTime(2036, 12, 31, 0, 0, 0, 0);
			this.dtpDate.MinDate = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
			this.dtpDate.Name = "dtpDate";
			this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);
			// 
			// dtpTime
			// 
			this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			resources.ApplyResources(this.dtpTime, "dtpTime");
			this.dtpTime.Name = "dtpTime";
			this.dtpTime.ShowUpDown = true;
			this.dtpTime.ValueChanged += new System.EventHandler(this.dtpTime_ValueChanged);
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			resources.ApplyResources(this.errorProvider, "errorProvider");
			// 
			// lblTimeZone
			// 
			resources.ApplyResources(this.lblTimeZone, "lblTimeZone");
			this.lblTimeZone.Name = "lblTimeZone";
			// 
			// cboTimeZone
			// 
			resources.ApplyResources(this.cboTimeZone, "cboTimeZone");
			this.cboTimeZone.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDown;
			this.cboTimeZone.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cboTimeZone.Name = "cboTimeZone";
			this.cboTimeZone.RootElement.MinSize = new System.Drawing.Size(60, 20);
			this.cboTimeZone.SelectedTextValue = null;
			this.cboTimeZone.SuspendSelectionEvents = false;
			this.cboTimeZone.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboTimeZone_SelectedIndexChanged);
			// 
			// chkAdjustForDaylightSavings
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.chkAdjustForDaylightSavings, 2);
			resources.ApplyResources(this.chkAdjustForDaylightSavings, "chkAdjustForDaylightSavings");
			this.chkAdjustForDaylightSavings.Name = "chkAdjustForDaylightSavings";
			this.chkAdjustForDaylightSavings.CheckedChanged += new System.EventHandler(this.chkAdjustForDaylightSavings_CheckedChanged);
			// 
			// lblDate
			// 
			resources.ApplyResources(this.lblDate, "lblDate");
			this.lblDate.Name = "lblDate";
			// 
			// lblTime
			// 
			resources.ApplyResources(this.lblTime, "lblTime");
			this.lblTime.Name = "lblTime";
			// 
			// grpSntpServices
			// 
			this.grpSntpServices.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			resources.ApplyResources(this.grpSntpServices, "grpSntpServices");
			this.tableLayoutPanel1.SetColumnSpan(this.grpSntpServices, 2);
			this.grpSntpServices.Controls.Add(this.tableLayoutPanel3);
			this.grpSntpServices.Name = "grpSntpServices";
			this.grpSntpServices.TabStop = false;
			// 
			// tableLayoutPanel3
			// 
			resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.Controls.Add(this.grpSntpServers, 0, 2);
			this.tableLayoutPanel3.Controls.Add(this.chkUseSntpServices, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.lblUpdateFrequency, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this.numUpdateFrequency, 1, 1);
			this.tableLayoutPanel3.Controls.Add(this.btnSynchronize, 1, 0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			// 
			// grpSntpServers
			// 
			this.grpSntpServers.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			resources.ApplyResources(this.grpSntpServers, "grpSntpServers");
			this.tableLayoutPanel3.SetColumnSpan(this.grpSntpServers, 2);
			this.grpSntpServers.Controls.Add(this.tableLayoutPanel4);
			this.grpSntpServers.Name = "grpSntpServers";
			this.grpSntpServers.TabStop = false;
			// 
			// tableLayoutPanel4
			// 
			resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
			this.tableLayoutPanel4.Controls.Add(this.lblLocated, 0, 3);
			this.tableLayoutPanel4.Controls.Add(this.txtLocated, 2, 3);
			this.tableLayoutPanel4.Controls.Add(this.chkLocateUsingDhcp, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this.lblPreferred, 0, 1);
			this.tableLayoutPanel4.Controls.Add(this.txtAlternate, 2, 2);
			this.tableLayoutPanel4.Controls.Add(this.lblAlternate, 0, 2);
			this.tableLayoutPanel4.Controls.Add(this.txtPreferred, 2, 1);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			// 
			// lblLocated
			// 
			resources.ApplyResources(this.lblLocated, "lblLocated");
			this.lblLocated.Name = "lblLocated";
			// 
			// txtLocated
			// 
			resources.ApplyResources(this.txtLocated, "txtLocated");
			this.txtLocated.Name = "txtLocated";
			this.txtLocated.ReadOnly = true;
			// 
			// chkLocateUsingDhcp
			// 
			resources.ApplyResources(this.chkLocateUsingDhcp, "chkLocateUsingDhcp");
			this.tableLayoutPanel4.SetColumnSpan(this.chkLocateUsingDhcp, 5);
			this.chkLocateUsingDhcp.Name = "chkLocateUsingDhcp";
			this.chkLocateUsingDhcp.CheckedChanged += new System.EventHandler(this.chkLocateUsingDhcp_CheckedChanged);
			// 
			// lblPreferred
			// 
			resources.ApplyResources(this.lblPreferred, "lblPreferred");
			this.lblPreferred.Name = "lblPreferred";
			// 
			// txtAlternate
			// 
			resources.ApplyResources(this.txtAlternate, "txtAlternate");
			this.txtAlternate.Name = "txtAlternate";
			this.txtAlternate.TextChanged += new System.EventHandler(this.txtAlternate_TextChanged);
			this.txtAlternate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAlternate_KeyDown);
			this.txtAlternate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAlternate_KeyPress);
			// 
			// lblAlternate
			// 
			resources.ApplyResources(this.lblAlternate, "lblAlternate");
			this.lblAlternate.Name = "lblAlternate";
			// 
			// txtPreferred
			// 
			resources.ApplyResources(this.txtPreferred, "txtPreferred");
			this.txtPreferred.Name = "txtPreferred";
			this.txtPreferred.TextChanged += new System.EventHandler(this.txtPreferred_TextChanged);
			this.txtPreferred.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPreferred_KeyDown);
			this.txtPreferred.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPreferred_KeyPress);
			// 
			// chkUseSntpServices
			// 
			resources.ApplyResources(this.chkUseSntpServices, "chkUseSntpServices");
			this.chkUseSntpServices.Name = "chkUseSntpServices";
			this.chkUseSntpServices.CheckedChanged += new System.EventHandler(this.chkUseSntpServices_CheckedChanged);
			// 
			// lblUpdateFrequency
			// 
			resources.ApplyResources(this.lblUpdateFrequency, "lblUpdateFrequency");
			this.lblUpdateFrequency.Name = "lblUpdateFrequency";
			// 
			// numUpdateFrequency
			// 
			resources.ApplyResources(this.numUpdateFrequency, "numUpdateFrequency");
			this.numUpdateFrequency.Maximum = new decimal(new int[] {
			1440,
			0,
			0,
			0});
			this.numUpdateFrequency.Minimum = new decimal(new int[] {
			15,
			0,
			0,
			0});
			this.numUpdateFrequency.Name = "numUpdateFrequency";
			this.numUpdateFrequency.TabStop = false;
			this.numUpdateFrequency.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.numUpdateFrequency.Value = new decimal(new int[] {
			15,
			0,
			0,
			0});
			// 
			// btnSynchronize
			// 
			resources.ApplyResources(this.btnSynchronize, "btnSynchronize");
			this.btnSynchronize.Name = "btnSynchronize";
			this.btnSynchronize.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this.btnSynchronize.Click += new System.EventHandler(this.btnSynchronize_Click);
			// 
			// grpTimeSync
			// 
			this.grpTimeSync.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			resources.ApplyResources(this.grpTimeSync, "grpTimeSync");
			this.tableLayoutPanel1.SetColumnSpan(this.grpTimeSync, 2);
			this.grpTimeSync.Controls.Add(this.tableLayoutPanel2);
			this.grpTimeSync.Name = "grpTimeSync";
			this.grpTimeSync.TabStop = false;
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.btnSyncDetails, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.chkUsePTPTimeSync, 0, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// btnSyncDetails
			// 
			resources.ApplyResources(this.btnSyncDetails, "btnSyncDetails");
			this.btnSyncDetails.Name = "btnSyncDetails";
			this.btnSyncDetails.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this.btnSyncDetails.Click += new System.EventHandler(this.btnSyncDetails_Click);
			// 
			// chkUsePTPTimeSync
			// 
			resources.ApplyResources(this.chkUsePTPTimeSync, "chkUsePTPTimeSync");
			this.chkUsePTPTimeSync.Name = "chkUsePTPTimeSync";
			this.chkUsePTPTimeSync.CheckedChanged += new System.EventHandler(this.chkUsePTPTimeSync_CheckedChanged);
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.lblDate, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.grpSntpServices, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.grpTimeSync, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.lblTime, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.dtpDate, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.chkAdjustForDaylightSavings, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.dtpTime, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.cboTimeZone, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.lblTimeZone, 0, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// DateTimeSettingsControl
			// 
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "DateTimeSettingsControl";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboTimeZone)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkAdjustForDaylightSavings)).EndInit();
			this.grpSntpServices.ResumeLayout(false);
			this.grpSntpServices.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.grpSntpServers.ResumeLayout(false);
			this.grpSntpServers.PerformLayout();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkLocateUsingDhcp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkUseSntpServices)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpdateFrequency)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSynchronize)).EndInit();
			this.grpTimeSync.ResumeLayout(false);
			this.grpTimeSync.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnSyncDetails)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkUsePTPTimeSync)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);

		} // End InitializeComponent()

		#endregion Initialization

		private DateTimePicker dtpDate;	// The DateTimePicker for the date.
		private DateTimePicker dtpTime; // The DateTimePicker for the time.
		private System.Windows.Forms.Label lblTimeZone; // The label for the time zone combo box.
		private DropDownList cboTimeZone; // The combo box of time zones.
		private Cognex.InSight.Controls.UI.CheckBox chkAdjustForDaylightSavings; // The check box for DST.
		private System.Windows.Forms.Label lblDate; // The label for the date.
		private System.Windows.Forms.Label lblTime; // The label for the time.
		private System.Windows.Forms.ErrorProvider errorProvider; // The error provider for the SNTP server text boxes.
		private Cognex.Controls.GroupBox grpSntpServices; // The group box for SNTP.
		private Cognex.InSight.Controls.UI.CheckBox chkUseSntpServices; // The check box to use SNTP services.
		private System.Windows.Forms.Label lblUpdateFrequency; // The label for the update frequency.
		private Cognex.InSight.Controls.UI.NumericEdit numUpdateFrequency; // The numeric edit box for the update frequency.
		private Cognex.Controls.GroupBox grpSntpServers; // The group box for active SNTP servers.
		private Cognex.InSight.Controls.UI.CheckBox chkLocateUsingDhcp; // The check box to locate SNTP server using DHCP.
		private System.Windows.Forms.Label lblPreferred; // The label for the preferred SNTP server.
		private System.Windows.Forms.TextBox txtPreferred; // The text box for the preferred SNTP server.
		private System.Windows.Forms.TextBox txtAlternate; // The text box for the alternate SNTP server.
		private System.Windows.Forms.Label lblAlternate; // The label for the alternate SNTP server.
		private System.Windows.Forms.TextBox txtLocated; // The text box for the SNTP server located using DHCP.
		private System.Windows.Forms.Label lblLocated; // The label for the SNTP server located using DHCP.
		private Cognex.InSight.Controls.UI.Button btnSynchronize; // The button to synchronize at one time without updating every update frequency interval.
		private System.Windows.Forms.ToolTip toolTip;
		private Cognex.Controls.GroupBox grpTimeSync;
		private Cognex.InSight.Controls.UI.Button btnSyncDetails;
		private Cognex.InSight.Controls.UI.CheckBox chkUsePTPTimeSync;
		private TableLayoutPanel tableLayoutPanel1;
		private TableLayoutPanel tableLayoutPanel3;
		private TableLayoutPanel tableLayoutPanel4;
		private TableLayoutPanel tableLayoutPanel2;
		#endregion UI
		#region Code

		/// <summary>
		/// Event that is raised when the data valid state of the control changes.
		/// </summary>
		public event ControlDataValidEventHandler DataValidChange;

		/// <summary>
		/// Protected virtual function that raises events on data valid state changes.
		/// </summary>
		/// <param name="e">
		/// A <see cref="ControlDataValidEventArgs"/> event argument that holds the data valid state.
		/// </param>
		protected virtual void OnDataValidChange(ControlDataValidEventArgs e) {
			if (this.DataValidChange != null) {
				this.DataValidChange(this, e);
			}
		} // End OnDataValidChange()

		// The number of strings in the time zone list.
		private int mNumberOfTimeZones;
		// The index of the currently selected time zone string.
		private int mTimeZoneIndex;
		// The list of time zone strings.
		private String[] mTimeZoneStrings;

		// A flag to ignore the selected index change event when the index is changed under program (not user) control.
		private bool mIgnoreSelectedIndexChange;

		// The controllers for the Date/Time, SNTP and PTP settings.
		private readonly DateTimeSettingsController mController;
		/// <summary>
		/// The PTP controller shares this control as its view (IPtpTimeSyncView), alongside the
		/// date/time controller.
		/// </summary>
		private readonly PtpTimeSyncController mPTPTimeSyncController;

		/// <summary>
		/// Taken from the settings at assignment time, and not refreshed when only the connection
		/// changes.
		/// </summary>
		private bool mSntpSupported;

		// The InSight settings.
		private SolmetorSettings mSettings;

		/// <summary>
		/// Initializes a new instance of the <see cref="DateTimeSettingsControl"/> class.
		/// </summary>
		public DateTimeSettingsControl() {
			this.InitializeComponent();
			// The controllers are created after InitializeComponent, because they receive this
			// view and may read its controls.
			this.mController = new DateTimeSettingsController(this);
			this.mPTPTimeSyncController = new PtpTimeSyncController(this);
		} // End DateTimeSettingsControl()

		/// <summary>
		/// Tells the controller that OK was clicked.
		/// </summary>
		public void OnOK() {
			this.mController.OnOK();
		} // End OnOK()

		/// <summary>
		/// Gets or sets the Date/Time and SNTP settings to display and update.
		/// </summary>
		public SolmetorSettings Subject {
			get { return this.mSettings; }
			set {
				this.mSettings = value;

				// A null settings object leaves both controllers on their previous subjects, but
				// the group enables are still refreshed from the cached flags.
				if(this.mSettings != null) {

					// When SNTP is not supported, the SNTP controller is given a null subject
					// instead of stale settings. The PTP controller always gets the network
					// settings.
					this.mSntpSupported = mSettings.SntpSupported;
					if (this.mSntpSupported)
						this.mController.Subject = this.mSettings.SntpSettings;
					else
						this.mController.Subject = null;

					this.mPTPTimeSyncController.Subject = this.mSettings.NetworkSettings;
				}

				// Runs after both controllers have their subjects, because the PTP group's enable
				// state comes from the PTP controller.
				this.UpdateEnables();

			} // End set
		} // End Subject


		private void UpdateEnables() {
			// The PTP group follows the controller's support flag, and the SNTP group follows the
			// flag cached from the settings. The enables of the individual controls inside each
			// group are set separately through the view properties.
			this.grpTimeSync.Enabled = this.mPTPTimeSyncController.PTPTimeSyncSupported;
			this.grpSntpServices.Enabled = this.mSntpSupported;
		}


		/// <summary>
		/// Gets or sets the Network Settings to display and update.
		/// </summary>
		public SolmetorNetworkSettings NetworkSettings {
			get { return this.mPTPTimeSyncController.Subject; }
			set { this.mPTPTimeSyncController.Subject = value; }
		}

		/// <summary>
		/// Gets or sets the Time/Date data to display and update.
		/// </summary>
		public SolmetorTimeDateData TimeDateData {
			get { return this.mController.TimeDateData; }
			set { this.mController.TimeDateData = value; }
		}

		/// <summary>
		/// Gets or sets the Time Zone list data to display and update.
		/// </summary>
		public SolmetorTimeZones TimeZones {
			get { return this.mController.TimeZones; }
			set { this.mController.TimeZones = value; }
		}

		/// <summary>
		/// Gets or sets the connection to the InSight vision system.
		/// </summary>
		public Cognex.InSight.SolmetorInSight InSight {
			get { return this.mController.InSight; }
			set {
				this.mController.InSight = value;
				this.mPTPTimeSyncController.InSight = value;
				// The enables are refreshed and the permissions reapplied each time the connection
				// changes. Both controllers are given the same connection first, so the refresh
				// reads state that matches it.
				this.UpdateEnables();
				this.UpdatePermissionsFromInSight(value);
			}
		} // End InSight

		#region UI

		#region Code

		/// <summary>
		/// Responds to a key down event while in the preferred SNTP server text box.
		/// </summary>
		/// <param name="sender">The sender node.</param>
		/// <param name="e">The key down event arguments.</param>
		private void txtPreferred_KeyDown(object sender, KeyEventArgs e) {
			CommonControlSupport.ValidateKeyDownForCutCopyPaste(this.txtPreferred, e);
		} // End txtPreferred_KeyDown()

		/// <summary>
		/// Responds to a key press event while in the preferred SNTP server text box.
		/// </summary>
		/// <param name="sender">The sender node.</param>
		/// <param name="e">The key press event arguments.</param>
		private void txtPreferred_KeyPress(object sender, KeyPressEventArgs e) {
			CommonControlSupport.ValidateKeyPressForNameFields(e);
		} // End txtPreferred_KeyPress()

		/// <summary>
		/// Responds to a key down event while in the alternate SNTP server text box.
		/// </summary>
		/// <param name="sender">The sender node.</param>
		/// <param name="e">The key down event arguments.</param>
		private void txtAlternate_KeyDown(object sender, KeyEventArgs e) {
			CommonControlSupport.ValidateKeyDownForCutCopyPaste(this.txtAlternate, e);
		} // End txtAlternate_KeyDown()

		/// <summary>
		/// Responds to a key press event while in the alternate SNTP server text box.
		/// </summary>
		/// <param name="sender">The sender node.</param>
		/// <param name="e">The key press event arguments.</param>
		private void txtAlternate_KeyPress(object sender, KeyPressEventArgs e) {
			CommonControlSupport.ValidateKeyPressForNameFields(e);
		} // End txtAlternate_KeyPress()

		/// <summary>
		/// Responds to the user changing the InSight system's date.
		/// </summary>
		/// <param name="sender">The sender node.</param>
		/// <param name="e">Event arguments.</param>
		private void dtpDate_ValueChanged(object sender, EventArgs e) {
			this.mController.OnDateChanged(this.dtpDate.Value);
		} // End dtpDate_ValueChanged()

		/// <summary>
		/// Responds to the user changing the InSight system's time.
		/// </summary>
		/// <param name="sender">The sender node.</param>
		/// <param name="e">Event arguments.</param>
		private void dtpTime_ValueChanged(object sender, EventArgs e) {
			this.mController.OnTimeChanged(this.dtpTime.Value);
		} // End dtpTime_ValueChanged()

		/// <summary>
		/// Responds to the user changing the InSight system's time zone.
		/// </summary>
		/// <param name="sender">The sender node.</param>
		/// <param name="e">Event arguments.</param>
		private void cboTimeZone_SelectedIndexChanged(object sender, EventArgs e) {
			// Set only while BuildTimeZonesComboBoxList restores the stored index, so that only
			// user selections reach the controller.
			if (!this.mIgnoreSelectedIndexChange) {
				this.mController.OnSelectedTimeZoneIndexChanged(this.cboTimeZone.SelectedIndex);
			} // End if not ignore
		} // End cboTimeZone_SelectedIndexChanged()

		/// <summary>
		/// Responds to the user changing the InSight system's DST settings.
		/// </summary>
		/// <param name="sender">The sender node.</param>
		/// <param name="e">Event arguments.</param>
		private void chkAdjustForDaylightSavings_CheckedChanged(object sender, EventArgs e) {
			this.mController.OnAdjustForDaylightSavingsChanged(this.chkAdjustForDaylightSavings.Checked);
		} // End chkAdjustForDaylightSavings_CheckedChanged()

		/// <summary>
		/// Responds to the user changing the use of SNTP servers to update time.
		/// </summary>
		/// <param name="sender">The sender node.</param>
		/// <param name="e">Event arguments.</param>
		private void chkUseSntpServices_CheckedChanged(object sender, EventArgs e) {
			this.mController.OnUseSntpServicesChanged(this.chkUseSntpServices.Checked);
			// Checking SNTP clears the PTP box, whose handler then sees SNTP on and PTP off and
			// does nothing more, so the two handlers never bounce each other. The SNTP controller
			// is told first, so it sees the SNTP change before the PTP change that follows it.
			if (this.chkUseSntpServices.Checked && chkUsePTPTimeSync.Checked) {
				this.chkUsePTPTimeSync.Checked = false;
			}
		} // End chkUseSntpServices_CheckedChanged()

		/// <summary>
		/// Responds to the user clicking the button to immediately synchronize.
		/// </summary>
		/// <param name="sender">The sender node.</param>
		/// <param name="e">Event arguments.</param>
		private void btnSynchronize_Click(object sender, EventArgs e) {
			this.mController.OnSynchronizeClick();
		} // End btnSynchronize_Click()

		/// <summary>
		/// Responds to the user changing the checkbox controlling the use of DHCP to locate SNTP servers.
		/// </summary>
		/// <param name="sender">The sender node.</param>
		/// <param name="e">Event arguments.</param>
		private void chkLocateUsingDhcp_CheckedChanged(object sender, EventArgs e) {
			this.mController.OnLocateUsingDhcpChanged(this.chkLocateUsingDhcp.Checked);
		} // End chkLocateUsingDhcp_CheckedChanged()

		/// <summary>
		/// Responds to the user changing the preferred SNTP server.
		/// </summary>
		/// <param name="sender">The sender node.</param>
		/// <param name="e">Event arguments.</param>
		private void txtPreferred_TextChanged(object sender, EventArgs e) {
			this.mController.OnPreferredServerChanged(this.txtPreferred.Text);
		} // End txtPreferred_TextChanged()

		/// <summary>
		/// Responds to the user changing the alternate SNTP server.
		/// </summary>
		/// <param name="sender">The sender node.</param>
		/// <param name="e">Event arguments.</param>
		private void txtAlternate_TextChanged(object sender, EventArgs e) {
			this.mController.OnAlternateServerChanged(this.txtAlternate.Text);
		} // End txtAlternate_TextChanged()

		/// <summary>
		/// Responds to the user changing the update frequency.
		/// </summary>
		/// <param name="sender">The sender node.</param>
		/// <param name="e">Event arguments.</param>
		private void numUpdateFrequency_TextChanged(object sender, EventArgs e) {
			// The designer code does not subscribe this handler, so edits to the frequency box are
			// not reported through it. The cast truncates toward zero; the box allows 15 to 1440.
			this.mController.OnUpdateFrequencyChanged((int)this.numUpdateFrequency.Value);
		} // End numUpdateFrequency_TextChanged()

		#endregion Code

		#region Data

		#region IDateTimeSettingsView Members

		/// <summary>
		/// Gets or sets the DST state of the InSight vision system's time.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool AdjustForDaylightSavings {
			get { return this.chkAdjustForDaylightSavings.Checked; }
			set { this.chkAdjustForDaylightSavings.Checked = value; }
		} // End AdjustForDaylightSavings
		
		/// <summary>
		/// Gets or sets the state for using SNTP servers to update the InSight vision system's time.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool UseSntpServices {
			get { return this.chkUseSntpServices.Checked; }
			set { this.chkUseSntpServices.Checked = value; }
		} // End UseSntpServices
		
		/// <summary>
		/// Gets or sets the state for using DHCP to locate a SNTP server.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool LocateUsingDhcp {
			get { return this.chkLocateUsingDhcp.Checked; }
			set { this.chkLocateUsingDhcp.Checked = value; }
		} // End LocateUsingDhcp
		
		/// <summary>
		/// Gets or sets the text for the primary SNTP server URL or IP address.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string PreferredServer {
			get { return this.txtPreferred.Text; }
			set { this.txtPreferred.Text = value; }
		} // End PreferredServer
		
		/// <summary>
		/// Gets or sets the text for the secondary SNTP server URL or IP address.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string AlternateServer {
			get { return this.txtAlternate.Text; }
			set { this.txtAlternate.Text = value; }
		} // End AlternateServer
		
		/// <summary>
		/// Gets or sets the text for the SNTP server as determined by DHCP.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string LocatedServer {
			get { return this.txtLocated.Text; }
			set { this.txtLocated.Text = value; }
		} // End LocatedServer
		
		/// <summary>
		/// Gets or sets the frequency for updating time from a SNTP server.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int UpdateFrequency {
			get { return (int)this.numUpdateFrequency.Value; }
			// The value must lie between 15 and 1440, the range set on the numeric edit. A value
			// outside that range may be rejected by the control.
			set { this.numUpdateFrequency.Value = (decimal)value; }
		} // End UpdateFrequency
		
		/// <summary>
		/// Gets or sets the error text for the primary SNTP server URL or IP address.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string PreferredServerErrorInfo {
			get { return this.errorProvider.GetError(this.txtPreferred); }
			set { this.errorProvider.SetError(this.txtPreferred, value); }
		} // End PreferredServerErrorInfo
		
		/// <summary>
		/// Gets or sets the error text for the secondary SNTP server URL or IP address.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string AlternateServerErrorInfo {
			get { return this.errorProvider.GetError(this.txtAlternate); }
			set { this.errorProvider.SetError(this.txtAlternate, value); }
		} // End AlternateServerErrorInfo
		
		/// <summary>
		/// Gets or sets the number of time zones in the system's list.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int NumberOfTimeZones {
			get { return this.mNumberOfTimeZones; }
			set { this.mNumberOfTimeZones = value; }
		} // End NumberOfTimeZones
		
		/// <summary>
		/// Gets or sets the index of the combo box item that is the current value.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int TimeZoneIndex {
			get { return this.mTimeZoneIndex; }
			set { this.mTimeZoneIndex = value; }
		} // End TimeZoneIndex
		
		/// <summary>
		/// Gets or sets the list of time zone strings.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string[] TimeZoneStrings {
			get { return this.mTimeZoneStrings; }
			set { this.mTimeZoneStrings = value; }
		} // End TimeZoneStrings
		
		/// <summary>
		/// Gets or sets the time for the InSight vision system.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public DateTime Time {
			get { return this.dtpTime.Value; }
			set {
				// Attempt to set the value; an invalid value is ignored.
				try {
					// The time picker has no explicit range, so only values outside the picker's
					// default limits are rejected here. When that happens, the previous time stays
					// on screen.
					this.dtpTime.Value = value;
				} catch (ArgumentOutOfRangeException) {

				} // End try set along with the catch for an invalid value
			} // End set
		} // End Time
		
		/// <summary>
		/// Gets or sets the date for the InSight vision system.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public DateTime Date {
			get { return this.dtpDate.Value; }
			set {
				// Attempt to set the value.
				try {
					this.dtpDate.Value = value;
				} catch (ArgumentOutOfRangeException) {
					// A date outside the picker's range, 1970-01-01 to 2036-12-31, falls back to
					// the current local date instead of leaving the old value. This differs from
					// Time, where an out-of-range value is simply dropped.
					this.dtpDate.Value = DateTime.Now;
				} // End try set along with the catch for an invalid value
			} // End set
		} // End Date

		private bool mOkEnabled;
		/// <summary>
		/// Gets or sets the enabled state of the OK button.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool OKEnabled {
			get { return mOkEnabled; }
			set {
				// Listeners are raised before the field is updated, so a handler that reads
				// OKEnabled during the event still sees the old value. The event is raised on
				// every set, even when the value does not change.
				ControlDataValidEventArgs args = new ControlDataValidEventArgs(value);
				this.OnDataValidChange(args);
				mOkEnabled = value;
			} // End set
		} // End OKEnabled
		
		#endregion IDateTimeSettingsView Members
		#region IPtpTimeSyncView Members
		/// <summary>
		/// Gets or sets the enabled state of the DST control.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool AdjustForDSTEnabled {
			get { return this.chkAdjustForDaylightSavings.Enabled; }
			set { this.chkAdjustForDaylightSavings.Enabled = value; }
		} // End AdjustForDSTEnabled
		
		/// <summary>
		/// Gets or sets the enabled state of the immediate synchronize button.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool SynchronizeEnabled {
			get { return this.btnSynchronize.Enabled; }
			set { this.btnSynchronize.Enabled = value; }
		} // End SynchronizeEnabled

		/// <summary>
		/// Sets whether PTP Time Synch is being used.
		/// </summary>
		[Browsable(false)]
		public bool UsePtpTimeSynchronization {
			set {
				// The check box is set only on a real change, so loading the same value again
				// raises no CheckedChanged and does not feed the value back into the PTP
				// controller. The details button follows the box only on a change; otherwise it
				// keeps whatever state it already had.
				if(this.chkUsePTPTimeSync.Checked != value) {
					chkUsePTPTimeSync.Checked = value;
					this.btnSyncDetails.Enabled = value;
				}
			}
		}


		/// <summary>
		/// Gets or sets the enabled state of the update frequency control.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool UpdateFrequencyEnabled {
			get { return this.numUpdateFrequency.Enabled; }
			set {
				this.numUpdateFrequency.Enabled = value;
				this.lblUpdateFrequency.Enabled = value;
				// The server group is enabled and disabled together with the frequency box.
				// Disabling the group turns off every child control in it, whatever their own
				// Enabled values.
				this.grpSntpServers.Enabled = value;
			} // End set
		} // End UpdateFrequencyEnabled
		
		/// <summary>
		/// Gets or sets the enabled state of the DHCP locate SNTP server control.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool LocateUsingDhcpEnabled {
			get { return this.chkLocateUsingDhcp.Enabled; }
			set { this.chkLocateUsingDhcp.Enabled = value; }
		} // End LocateUsingDhcpEnabled
		
		/// <summary>
		/// Gets or sets the enabled state of the preferred SNTP server control.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool PreferredServerEnabled {
			get { return this.txtPreferred.Enabled; }
			set {
				this.txtPreferred.Enabled = value;
				this.lblPreferred.Enabled = value;
			} // End set
		} // End PreferredServerEnabled
		
		/// <summary>
		/// Gets or sets the enabled state of the alternate SNTP server control.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool AlternateServerEnabled {
			get { return this.txtAlternate.Enabled; }
			set {
				this.txtAlternate.Enabled = value;
				this.lblAlternate.Enabled = value;
			} // End set
		} // End AlternateServerEnabled
		
		/// <summary>
		/// Gets or sets the enabled state of the located SNTP server control.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool LocatedServerEnabled {
			get { return this.txtLocated.Enabled; }
			set {
				this.txtLocated.Enabled = value;
				this.lblLocated.Enabled = value;
			} // End set
		} // End LocatedServerEnabled
		
		#endregion IPtpTimeSyncView Members
		#region IView Members
		/// <summary>
		/// Builds the correct number of items in the combo box.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void BuildTimeZonesComboBoxList() {
			this.cboTimeZone.Items.SafeClear();
			
			if (this.NumberOfTimeZones > 0) {
				for (int i = 0; i < this.NumberOfTimeZones; i++) {
					// TimeZoneStrings must hold at least NumberOfTimeZones entries; otherwise
					// indexing past its end throws. When the count is zero or less, the list is
					// left empty and no selection is made.
					this.cboTimeZone.Items.Add(this.TimeZoneStrings[i]);
				} // End for each time zone

				// Reset the selected item.
				this.mIgnoreSelectedIndexChange = true;
				// TimeZoneIndex is expected to be a valid position in the list just built, that
				// is, from 0 to NumberOfTimeZones minus 1.
				this.cboTimeZone.SelectedIndex = this.TimeZoneIndex;
				this.mIgnoreSelectedIndexChange = false;
			} // End if there are time zone strings
		} // End BuildTimeZonesComboBoxList()

		#endregion IView Members

		/// <summary>
		/// Responds to the user changing the use of Precision Time Protocol to update time.
		/// </summary>
		/// <param name="sender">The sender node.</param>
		/// <param name="e">Event arguments.</param>
		private void chkUsePTPTimeSync_CheckedChanged(object sender, EventArgs e) {
			// The designer hooks this handler in InitializeComponent, before the constructor
			// creates the PTP controller, so a CheckedChanged raised during initialization would
			// find it null. The exclusivity check below still runs in that case.
			if(this.mPTPTimeSyncController != null) {
				this.mPTPTimeSyncController.SetPtpTimeSyncEnabled(this.chkUsePTPTimeSync.Checked);
				this.btnSyncDetails.Enabled = this.chkUsePTPTimeSync.Checked;
			}

			// Mirror of the rule in the SNTP handler: the two sync modes are kept mutually
			// exclusive, and whichever box was just checked wins. Clearing SNTP here re-enters the
			// SNTP handler, which leaves PTP alone because SNTP is now off.
			if(chkUseSntpServices.Checked && this.chkUsePTPTimeSync.Checked) {
				this.chkUseSntpServices.Checked = false;
			}
		}

		/// <summary>
		/// Opens the PTP Details dialog on clicking the 'Details' button.
		/// </summary>
		/// <param name="sender">The sender node.</param>
		/// <param name="e">Event arguments.</param>
		private void btnSyncDetails_Click(object sender, EventArgs e) {
			if(this.mPTPTimeSyncController != null) {
				this.mPTPTimeSyncController.OpenDetailsDialog();
			}

		}
		#endregion Data

		#region Permissions

		/// <summary>
		/// Interface method to update UI permissions.
		/// </summary>
		/// <param name="inSightUser">The sensor account permissions of the active user.</param>
		/// <param name="explorerUser">The Explorer permissions of the active user.</param>
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "explorerUser", Justification = "Part of expected interface.")]
		public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser) {
			// The whole panel is enabled only when the sensor user may modify "IS.CFG"; the
			// Explorer user is not consulted. A null inSightUser would throw here.
			this.Enabled = inSightUser.HasModifyPermission("IS.CFG");
		} // End UpdatePermissions()

		#endregion Permissions

		#region IHaveLayoutConstraints Members

		/// <summary>
		/// Gets the layout constraints for hosting this control.
		/// </summary>
		/// <returns>Layout constraints that let the buttons size themselves.</returns>
		LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints() {
			// Lets the hosting dialog size its buttons to fit their text.
			return new LayoutConstraints() { ButtonsShouldAutosize = true };
		} // End GetLayoutConstraints()

		#endregion IHaveLayoutConstraints Members
		#endregion UI
		#endregion Code
	} // End class DateTimeSettingsControl
} // End namespace Cognex.InSight.Controls.Display.Internal
