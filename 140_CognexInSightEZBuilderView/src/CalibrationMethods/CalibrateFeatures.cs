/*
 * A settings panel for calibrating from selected features: it shows an orientation check box, a
 * units list, X and Y dimension fields and a Calibrate button. Each property reads or writes one
 * child control directly, so the panel keeps no state of its own. Each user edit in a child
 * control is raised again as one of the panel's own events, and the owner reads the new values
 * back through the properties.
 */
namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Cognex.InSight.Controls.Display.EZBuilder;
	using Cognex.InSight.Controls.UI.Behavior;


	/// <summary>
	/// A control used to edit the calibration settings of an EZBuilder step.
	/// </summary>
	internal class CalibrateFeatures : UserControl, IHaveLayoutConstraints
	{
		#region Events
		/// <summary>
		/// Each event is raised with this panel as sender and EventArgs.Empty, so handlers must
		/// read the matching property to get the new value.
		/// </summary>
		internal event System.EventHandler ClassicOrientationChanged;
		internal event System.EventHandler DimensionChanged;
		internal event System.EventHandler YDimensionChanged;
		internal event System.EventHandler UnitsChanged;
		internal event System.EventHandler CalibrateClicked;
		#endregion
		/// <summary>Create the control</summary>
		internal CalibrateFeatures()
		{
			// InitializeDropDown must run second, because cboUnits only exists once
			// InitializeComponent has created it.
			InitializeComponent();
			InitializeDropDown();
		}

		private void InitializeDropDown()
		{
			// The order of these four adds fixes the index mapping that Units relies on: 0
			// Microns, 1 Millimeters, 2 Centimeters, 3 Inches. The cast to CalibrationUnits
			// assumes the enum values follow the same order.
			cboUnits.Items.Add(EZBuilderView.Resources.EZBuilderView.Microns);
			cboUnits.Items.Add(EZBuilderView.Resources.EZBuilderView.Millimeters);
			cboUnits.Items.Add(EZBuilderView.Resources.EZBuilderView.Centimeters);
			cboUnits.Items.Add(EZBuilderView.Resources.EZBuilderView.Inches);
			// The units handler is attached here in code, unlike the other handlers, so that the
			// Units setter can detach and reattach this same method.
			cboUnits.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(cboUnits_SelectedIndexChanged);
		}


		/// <summary>
		/// Called from Dispose only when disposing is true, before the designer components are
		/// disposed.
		/// </summary>
		private void DoDispose()
		{
		}

		#region Properties
		/// <summary>
		/// Boolean value indicating classic or standard orientation of the Camera.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal bool ClassicOrientation
		{
			get { return chkClassic.Checked; }
			set { chkClassic.Checked = value; }
		}

		/// <summary>
		/// The units to display calibrate units in.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal CalibrationUnits Units
		{
			// Casts the list position straight to the enum, so reordering the items in
			// InitializeDropDown changes which unit is reported.
			get { return (CalibrationUnits)cboUnits.SelectedIndex; }
			set 
			{
				// Detaching first means a value set from code does not raise UnitsChanged. Only
				// user changes reach subscribers.
				cboUnits.SelectedIndexChanged -= new Telerik.WinControls.UI.Data.PositionChangedEventHandler(cboUnits_SelectedIndexChanged);
				cboUnits.SelectedIndex = (int)value;
				cboUnits.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(cboUnits_SelectedIndexChanged);
			}
		}

		/// <summary>
		/// The real world dimension to assign to the distance between the selected features
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal double Dimension
		{
			get { return (double)numXDimension.Value; }
			// The cast to decimal throws OverflowException for NaN, infinity or values beyond the
			// decimal range. Unlike Units, this setter leaves the ValueChanged handler attached.
			set { numXDimension.Value = (decimal)value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal double YDimension
		{
			get { return (double)numYDimension.Value; }
			set { numYDimension.Value = (decimal)value; }
		}
		/// <summary>
		/// Controls whether the calibrate button is enabled.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal bool CalibrateEnabled
		{
			get { return btnCalibrate.Enabled; }
			set { btnCalibrate.Enabled = value; }
		}

		/// <summary>
		/// Boolean value.  True if a Y dimension is specified, false otherwise.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal bool ShowY
		{
			// Only the numeric field's visibility is read back, even though the setter shows or
			// hides both the label and the field.
			get { return numYDimension.Visible; }
			set
			{
				lblYDimension.Visible = value;
				numYDimension.Visible = value;
			}
		}

		/// <summary>
		/// Error string, to be used when no features are selected.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal string ErrorString
		{
			get { return errorProvider.GetError(btnCalibrate); }
			// The error icon is attached to the Calibrate button. Setting an empty string clears
			// it.
			set { errorProvider.SetError(btnCalibrate, value); }
		}

		/// <summary>
		/// String for the X dimension label.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal string DimensionText
		{
			get { return lblXDimension.Text; }
			set { lblXDimension.Text = value; }
		}

		/// <summary>
		/// String for the Y dimension label.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal string YDimensionText
		{
			get { return lblYDimension.Text; }
			set { lblYDimension.Text = value; }
		}
		#endregion
		#region Event handlers
		// Standard event handlers
		private void chkClassic_CheckedChanged(object sender, System.EventArgs e)
		{
			if (ClassicOrientationChanged != null) ClassicOrientationChanged(this, System.EventArgs.Empty);
		}

		private void cboUnits_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
		{
			if (UnitsChanged != null) UnitsChanged(this, System.EventArgs.Empty);
		}

		private void numXDimension_ValueChanged(object sender, System.EventArgs e)
		{
			if (DimensionChanged != null) DimensionChanged(this, System.EventArgs.Empty);
		}

		private void btnCalibrate_Click(object sender, System.EventArgs e)
		{
			if (CalibrateClicked != null) CalibrateClicked(this, System.EventArgs.Empty);
		}

		private void numYDimension_ValueChanged(object sender, System.EventArgs e)
		{
			if (YDimensionChanged != null) YDimensionChanged(this, System.EventArgs.Empty);
		}
		#endregion
		#region IHaveLayoutConstraints
		/// <summary>
		/// Returns a new constraints object on each call, with only ButtonsShouldAutosize set and
		/// every other setting left at its default.
		/// </summary>
		LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
		{
			LayoutConstraints constraints = new LayoutConstraints();
			constraints.ButtonsShouldAutosize = true;
			return constraints;
		}
		#endregion
		#region Component Designer Generated Code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				DoDispose();

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The grid places the check box across both columns of row 0, label and value pairs in
		/// rows 2 to 4, and the button in column 1 of row 5. Both numeric fields are capped at
		/// 9999999.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalibrateFeatures));
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.chkClassic = new Cognex.InSight.Controls.UI.CheckBox();
			this.lblUnits = new Cognex.InSight.Controls.UI.Label();
			this.lblXDimension = new Cognex.InSight.Controls.UI.Label();
			this.lblYDimension = new Cognex.InSight.Controls.UI.Label();
			this.cboUnits = new Cognex.InSight.Controls.UI.DropDownList();
			this.numXDimension = new Cognex.InSight.Controls.UI.NumericEdit();
			this.numYDimension = new Cognex.InSight.Controls.UI.NumericEdit();
			this.btnCalibrate = new Cognex.InSight.Controls.UI.Button();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkClassic)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblXDimension)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblYDimension)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numXDimension)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numYDimension)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCalibrate)).BeginInit();
			this.SuspendLayout();
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.chkClassic, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.lblUnits, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.lblXDimension, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.lblYDimension, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.cboUnits, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.numXDimension, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.numYDimension, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.btnCalibrate, 1, 5);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// chkClassic
			// 
			resources.ApplyResources(this.chkClassic, "chkClassic");
			this.tableLayoutPanel1.SetColumnSpan(this.chkClassic, 2);
			this.chkClassic.Name = "chkClassic";
			this.chkClassic.CheckedChanged += new System.EventHandler(this.chkClassic_CheckedChanged);
			// 
			// lblUnits
			// 
			resources.ApplyResources(this.lblUnits, "lblUnits");
			this.lblUnits.BackColor = System.Drawing.Color.Transparent;
			this.lblUnits.Name = "lblUnits";
			// 
			// lblXDimension
			// 
			resources.ApplyResources(this.lblXDimension, "lblXDimension");
			this.lblXDimension.BackColor = System.Drawing.Color.Transparent;
			this.lblXDimension.Name = "lblXDimension";
			// 
			// lblYDimension
			// 
			resources.ApplyResources(this.lblYDimension, "lblYDimension");
			this.lblYDimension.BackColor = System.Drawing.Color.Transparent;
			this.lblYDimension.Name = "lblYDimension";
			// 
			// cboUnits
			// 
			resources.ApplyResources(this.cboUnits, "cboUnits");
			this.cboUnits.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.RightBottom | Telerik.WinControls.UI.SizingMode.UpDown)));
			this.cboUnits.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cboUnits.Name = "cboUnits";
			// 
			// cboUnits.NestedRadElement
			// 
			this.cboUnits.RootElement.MinSize = new Size(60, 20);
			this.cboUnits.SelectedTextValue = null;
			// 
			// numXDimension
			// 
			resources.ApplyResources(this.numXDimension, "numXDimension");
			this.numXDimension.AutoCommitOnTextChanged = false;
			this.numXDimension.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			this.numXDimension.Name = "numXDimension";
			this.numXDimension.TabStop = false;
			this.numXDimension.ValueChanged += new System.EventHandler(this.numXDimension_ValueChanged);
			// 
			// numYDimension
			// 
			resources.ApplyResources(this.numYDimension, "numYDimension");
			this.numYDimension.AutoCommitOnTextChanged = false;
			this.numYDimension.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			this.numYDimension.Name = "numYDimension";
			this.numYDimension.TabStop = false;
			this.numYDimension.ValueChanged += new System.EventHandler(this.numYDimension_ValueChanged);
			// 
			// btnCalibrate
			// 
			resources.ApplyResources(this.btnCalibrate, "btnCalibrate");
			this.btnCalibrate.Name = "btnCalibrate";
			// 
			// btnCalibrate.NestedRadElement
			// 
			this.btnCalibrate.RootElement.MinSize = new Size(74, 24);
			this.btnCalibrate.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnCalibrate.RootElement.Padding")));
			this.btnCalibrate.Click += new System.EventHandler(this.btnCalibrate_Click);
			// 
			// CalibrateFeatures
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "CalibrateFeatures";
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkClassic)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblXDimension)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblYDimension)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numXDimension)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numYDimension)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCalibrate)).EndInit();
			this.ResumeLayout(false);

		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private Cognex.InSight.Controls.UI.CheckBox chkClassic;
		private Cognex.InSight.Controls.UI.Label lblUnits;
		private Cognex.InSight.Controls.UI.Label lblXDimension;
		private Cognex.InSight.Controls.UI.Label lblYDimension;
		private Cognex.InSight.Controls.UI.DropDownList cboUnits;
		private Cognex.InSight.Controls.UI.NumericEdit numXDimension;
		private Cognex.InSight.Controls.UI.NumericEdit numYDimension;
		private Cognex.InSight.Controls.UI.Button btnCalibrate;
		#endregion
	}
}
