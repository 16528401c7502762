namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
	partial class CalibrateGridSetupControl
	{
		private Cognex.InSight.Controls.UI.NumericEdit numNumberOfPoses;
		private Cognex.InSight.Controls.UI.NumericEdit numGridSpacing;
		private Cognex.InSight.Controls.UI.DropDownList cboGridUnits;
		private Cognex.InSight.Controls.UI.Button btnPrintGrid;
		private System.Windows.Forms.Label lblNumberOfPoses;
		private System.Windows.Forms.Label lblGridUnits;
		private System.Windows.Forms.Label lblGridSpacing;
		private System.Windows.Forms.Label lblSetup;
		private Cognex.InSight.Controls.UI.DropDownList cboGridType;
		private System.Windows.Forms.Label lblGridType;
		private Cognex.InSight.Controls.UI.DropDownList cboLensDistortion;
		private System.Windows.Forms.Label lblLensDistortion;
		private System.Windows.Forms.Label lblNotes;
		private System.Windows.Forms.RichTextBox txtNotes;
		private Cognex.InSight.Controls.UI.GroupBox grpPoseLocations;
		private Cognex.InSight.Controls.UI.RadioButton optPoseLocationsAutomatic;
		private Cognex.InSight.Controls.UI.CheckBox chkRotation;
		private Cognex.InSight.Controls.UI.CheckBox chkUpAndDown;
		private Cognex.InSight.Controls.UI.CheckBox chkSideToSide;
		private Cognex.InSight.Controls.UI.RadioButton optPoseLocationsUserSpecified;
		private System.Windows.Forms.TableLayoutPanel pnlLayout;
		private Cognex.InSight.Controls.UI.ManualControlSizer manualControlSizer1;
		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalibrateGridSetupControl));
			this.cboGridUnits = new Cognex.InSight.Controls.UI.DropDownList();
			this.numNumberOfPoses = new Cognex.InSight.Controls.UI.NumericEdit();
			this.numGridSpacing = new Cognex.InSight.Controls.UI.NumericEdit();
			this.btnPrintGrid = new Cognex.InSight.Controls.UI.Button();
			this.lblNumberOfPoses = new System.Windows.Forms.Label();
			this.lblGridUnits = new System.Windows.Forms.Label();
			this.lblGridSpacing = new System.Windows.Forms.Label();
			this.lblSetup = new System.Windows.Forms.Label();
			this.cboGridType = new Cognex.InSight.Controls.UI.DropDownList();
			this.lblGridType = new System.Windows.Forms.Label();
			this.lblNotes = new System.Windows.Forms.Label();
			this.grpPoseLocations = new Cognex.InSight.Controls.UI.GroupBox();
			this.chkRotation = new Cognex.InSight.Controls.UI.CheckBox();
			this.chkUpAndDown = new Cognex.InSight.Controls.UI.CheckBox();
			this.chkSideToSide = new Cognex.InSight.Controls.UI.CheckBox();
			this.optPoseLocationsUserSpecified = new Cognex.InSight.Controls.UI.RadioButton();
			this.optPoseLocationsAutomatic = new Cognex.InSight.Controls.UI.RadioButton();
			this.txtNotes = new System.Windows.Forms.RichTextBox();
			this.cboLensDistortion = new Cognex.InSight.Controls.UI.DropDownList();
			this.lblLensDistortion = new System.Windows.Forms.Label();
			this.pnlLayout = new System.Windows.Forms.TableLayoutPanel();
			this.manualControlSizer1 = new Cognex.InSight.Controls.UI.ManualControlSizer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.cboGridUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numNumberOfPoses)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numGridSpacing)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnPrintGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboGridType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpPoseLocations)).BeginInit();
			this.grpPoseLocations.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkRotation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkUpAndDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSideToSide)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.optPoseLocationsUserSpecified)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.optPoseLocationsAutomatic)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboLensDistortion)).BeginInit();
			this.pnlLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// cboGridUnits
			// 
			resources.ApplyResources(this.cboGridUnits, "cboGridUnits");
			this.cboGridUnits.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.cboGridUnits.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cboGridUnits.Name = "cboGridUnits";
			this.cboGridUnits.RootElement.MinSize = new System.Drawing.Size(60, 20);
			this.cboGridUnits.SelectedTextValue = null;
			this.cboGridUnits.SuspendSelectionEvents = false;
			this.manualControlSizer1.SetxSizeMode(this.cboGridUnits, Cognex.InSight.Controls.UI.ManualControlSizer.SizeMethod.Fit);
			this.cboGridUnits.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboGridUnits_SelectedIndexChanged);
			// 
			// numNumberOfPoses
			// 
			resources.ApplyResources(this.numNumberOfPoses, "numNumberOfPoses");
			this.numNumberOfPoses.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
			this.numNumberOfPoses.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numNumberOfPoses.Name = "numNumberOfPoses";
			this.numNumberOfPoses.TabStop = false;
			this.numNumberOfPoses.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.manualControlSizer1.SetxSizeMode(this.numNumberOfPoses, Cognex.InSight.Controls.UI.ManualControlSizer.SizeMethod.Fill);
			this.numNumberOfPoses.ValueChanged += new System.EventHandler(this.numNumberOfPoses_ValueChanged);
			this.numNumberOfPoses.Leave += new System.EventHandler(this.NumericUpDown_Leave);
			// 
			// numGridSpacing
			// 
			resources.ApplyResources(this.numGridSpacing, "numGridSpacing");
			this.numGridSpacing.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
			this.numGridSpacing.Minimum = new decimal(new int[] { 1, 0, 0, 196608 });
			this.numGridSpacing.Name = "numGridSpacing";
			this.numGridSpacing.TabStop = false;
			this.numGridSpacing.Value = new decimal(new int[] { 10, 0, 0, 0 });
			this.manualControlSizer1.SetxSizeMode(this.numGridSpacing, Cognex.InSight.Controls.UI.ManualControlSizer.SizeMethod.Fit);
			this.numGridSpacing.ValueChanged += new System.EventHandler(this.numGridSpacing_ValueChanged);
			this.numGridSpacing.Leave += new System.EventHandler(this.NumericUpDown_Leave);
			// 
			// btnPrintGrid
			// 
			resources.ApplyResources(this.btnPrintGrid, "btnPrintGrid");
			this.btnPrintGrid.Name = "btnPrintGrid";
			this.btnPrintGrid.RootElement.AccessibleDescription = resources.GetString("btnPrintGrid.RootElement.AccessibleDescription");
			this.btnPrintGrid.RootElement.AccessibleName = resources.GetString("btnPrintGrid.RootElement.AccessibleName");
			this.btnPrintGrid.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnPrintGrid.RootElement.Alignment")));
			this.btnPrintGrid.RootElement.AngleTransform = ((float)(resources.GetObject("btnPrintGrid.RootElement.AngleTransform")));
			this.btnPrintGrid.RootElement.FlipText = ((bool)(resources.GetObject("btnPrintGrid.RootElement.FlipText")));
			this.btnPrintGrid.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnPrintGrid.RootElement.Margin")));
			this.btnPrintGrid.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this.btnPrintGrid.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnPrintGrid.RootElement.Padding")));
			this.btnPrintGrid.RootElement.Text = resources.GetString("btnPrintGrid.RootElement.Text");
			this.btnPrintGrid.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnPrintGrid.RootElement.TextOrientation")));
			this.btnPrintGrid.Click += new System.EventHandler(this.btnPrintGrid_Click);
			// 
			// lblNumberOfPoses
			// 
			resources.ApplyResources(this.lblNumberOfPoses, "lblNumberOfPoses");
			this.lblNumberOfPoses.Name = "lblNumberOfPoses";
			// 
			// lblGridUnits
			// 
			resources.ApplyResources(this.lblGridUnits, "lblGridUnits");
			this.lblGridUnits.Name = "lblGridUnits";
			// 
			// lblGridSpacing
			// 
			resources.ApplyResources(this.lblGridSpacing, "lblGridSpacing");
			this.lblGridSpacing.Name = "lblGridSpacing";
			// 
			// lblSetup
			// 
			resources.ApplyResources(this.lblSetup, "lblSetup");
			this.lblSetup.Name = "lblSetup";
			// 
			// cboGridType
			// 
			this.pnlLayout.SetColumnSpan(this.cboGridType, 4);
			this.cboGridType.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.cboGridType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			resources.ApplyResources(this.cboGridType, "cboGridType");
			this.cboGridType.Name = "cboGridType";
			this.cboGridType.RootElement.MinSize = new System.Drawing.Size(100, 20);
			this.cboGridType.SelectedTextValue = null;
			this.cboGridType.SuspendSelectionEvents = false;
			this.manualControlSizer1.SetxSizeMode(this.cboGridType, Cognex.InSight.Controls.UI.ManualControlSizer.SizeMethod.Fill);
			this.cboGridType.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboGridType_SelectedIndexChanged);
			// 
			// lblGridType
			// 
			resources.ApplyResources(this.lblGridType, "lblGridType");
			this.lblGridType.Name = "lblGridType";
			// 
			// lblNotes
			// 
			resources.ApplyResources(this.lblNotes, "lblNotes");
			this.lblNotes.Name = "lblNotes";
			// 
			// grpPoseLocations
			// 
			this.grpPoseLocations.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.pnlLayout.SetColumnSpan(this.grpPoseLocations, 5);
			this.grpPoseLocations.Controls.Add(this.chkRotation);
			this.grpPoseLocations.Controls.Add(this.chkUpAndDown);
			this.grpPoseLocations.Controls.Add(this.chkSideToSide);
			this.grpPoseLocations.Controls.Add(this.optPoseLocationsUserSpecified);
			this.grpPoseLocations.Controls.Add(this.optPoseLocationsAutomatic);
			resources.ApplyResources(this.grpPoseLocations, "grpPoseLocations");
			this.grpPoseLocations.Name = "grpPoseLocations";
			this.grpPoseLocations.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpPoseLocations.RootElement.Padding")));
			this.grpPoseLocations.TabStop = false;
			// 
			// chkRotation
			// 
			resources.ApplyResources(this.chkRotation, "chkRotation");
			this.chkRotation.Name = "chkRotation";
			this.chkRotation.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
			this.chkRotation.CheckedChanged += new System.EventHandler(this.Motion_CheckedChanged);
			// 
			// chkUpAndDown
			// 
			resources.ApplyResources(this.chkUpAndDown, "chkUpAndDown");
			this.chkUpAndDown.Name = "chkUpAndDown";
			this.chkUpAndDown.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
			this.chkUpAndDown.CheckedChanged += new System.EventHandler(this.Motion_CheckedChanged);
			// 
			// chkSideToSide
			// 
			resources.ApplyResources(this.chkSideToSide, "chkSideToSide");
			this.chkSideToSide.Name = "chkSideToSide";
			this.chkSideToSide.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
			this.chkSideToSide.CheckedChanged += new System.EventHandler(this.Motion_CheckedChanged);
			// 
			// optPoseLocationsUserSpecified
			// 
			this.optPoseLocationsUserSpecified.Checked = false;
			resources.ApplyResources(this.optPoseLocationsUserSpecified, "optPoseLocationsUserSpecified");
			this.optPoseLocationsUserSpecified.Name = "optPoseLocationsUserSpecified";
			// 
			// optPoseLocationsAutomatic
			// 
			this.optPoseLocationsAutomatic.Checked = true;
			resources.ApplyResources(this.optPoseLocationsAutomatic, "optPoseLocationsAutomatic");
			this.optPoseLocationsAutomatic.Name = "optPoseLocationsAutomatic";
			this.optPoseLocationsAutomatic.TabStop = true;
			this.optPoseLocationsAutomatic.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
			this.optPoseLocationsAutomatic.CheckedChanged += new System.EventHandler(this.optPoseLocationsAutomatic_CheckedChanged);
			// 
			// txtNotes
			// 
			resources.ApplyResources(this.txtNotes, "txtNotes");
			this.txtNotes.BackColor = System.Drawing.SystemColors.Window;
			this.pnlLayout.SetColumnSpan(this.txtNotes, 5);
			this.txtNotes.Name = "txtNotes";
			this.txtNotes.TabStop = false;
			this.txtNotes.TextChanged += new System.EventHandler(this.txtNotes_TextChanged);
			// 
			// cboLensDistortion
			// 
			this.cboLensDistortion.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.cboLensDistortion.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			resources.ApplyResources(this.cboLensDistortion, "cboLensDistortion");
			this.cboLensDistortion.Name = "cboLensDistortion";
			this.cboLensDistortion.RootElement.MinSize = new System.Drawing.Size(60, 20);
			this.cboLensDistortion.SelectedTextValue = null;
			this.cboLensDistortion.SuspendSelectionEvents = false;
			this.manualControlSizer1.SetxSizeMode(this.cboLensDistortion, Cognex.InSight.Controls.UI.ManualControlSizer.SizeMethod.Fit);
			this.cboLensDistortion.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboLensDistortionModel_SelectedIndexChanged);
			// 
			// lblLensDistortion
			// 
			resources.ApplyResources(this.lblLensDistortion, "lblLensDistortion");
			this.lblLensDistortion.Name = "lblLensDistortion";
			// 
			// pnlLayout
			// 
			resources.ApplyResources(this.pnlLayout, "pnlLayout");
			this.pnlLayout.Controls.Add(this.lblSetup, 0, 0);
			this.pnlLayout.Controls.Add(this.cboLensDistortion, 1, 5);
			this.pnlLayout.Controls.Add(this.lblLensDistortion, 0, 5);
			this.pnlLayout.Controls.Add(this.numNumberOfPoses, 1, 4);
			this.pnlLayout.Controls.Add(this.cboGridUnits, 1, 3);
			this.pnlLayout.Controls.Add(this.txtNotes, 0, 8);
			this.pnlLayout.Controls.Add(this.numGridSpacing, 1, 2);
			this.pnlLayout.Controls.Add(this.lblGridType, 0, 1);
			this.pnlLayout.Controls.Add(this.lblNotes, 0, 7);
			this.pnlLayout.Controls.Add(this.grpPoseLocations, 0, 6);
			this.pnlLayout.Controls.Add(this.lblGridSpacing, 0, 2);
			this.pnlLayout.Controls.Add(this.lblGridUnits, 0, 3);
			this.pnlLayout.Controls.Add(this.lblNumberOfPoses, 0, 4);
			this.pnlLayout.Controls.Add(this.cboGridType, 1, 1);
			this.pnlLayout.Controls.Add(this.btnPrintGrid, 3, 3);
			this.pnlLayout.Name = "pnlLayout";
			// 
			// manualControlSizer1
			// 
			this.manualControlSizer1.ContainerControl = this;
			// 
			// CalibrateGridSetupControl
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.pnlLayout);
			this.Name = "CalibrateGridSetupControl";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.cboGridUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numNumberOfPoses)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numGridSpacing)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnPrintGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboGridType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpPoseLocations)).EndInit();
			this.grpPoseLocations.ResumeLayout(false);
			this.grpPoseLocations.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkRotation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkUpAndDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSideToSide)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.optPoseLocationsUserSpecified)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.optPoseLocationsAutomatic)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboLensDistortion)).EndInit();
			this.pnlLayout.ResumeLayout(false);
			this.pnlLayout.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
