namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    partial class CircleCalibrationControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CircleCalibrationControl));
      this.btnOK = new Cognex.InSight.EZBuilderView.Controls.EZButton();
      this.lblGridDimension = new DevComponents.DotNetBar.LabelX();
      this.btnCancel = new Cognex.InSight.EZBuilderView.Controls.EZButton();
      this.lblGridUnits = new DevComponents.DotNetBar.LabelX();
      this.chkClassic = new Cognex.InSight.EZBuilderView.Controls.EZCheckBox();
      this.numDimension = new System.Windows.Forms.NumericUpDown();
      this.btnCalibrate = new Cognex.InSight.EZBuilderView.Controls.EZButton();
      this.btnSelect = new Cognex.InSight.EZBuilderView.Controls.EZButton();
      this.cboUnits = new Cognex.InSight.EZBuilderView.Controls.EZComboBox();
      this.lblUnits = new DevComponents.DotNetBar.LabelX();
      this.pnlInstructions = new System.Windows.Forms.Panel();
      this.lblInstructions = new DevComponents.DotNetBar.LabelX();
      this.lblDimension = new DevComponents.DotNetBar.LabelX();
      this.lblUnitsValue = new DevComponents.DotNetBar.LabelX();
      this.Graph = new Cognex.InSight.EZBuilderView.ContextPane.CalibrateGraphControl();
      this.grpOkCancel = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.chkAutoExtract = new Cognex.InSight.EZBuilderView.Controls.EZCheckBox();
      ((System.ComponentModel.ISupportInitialize)(this.numDimension)).BeginInit();
      this.pnlInstructions.SuspendLayout();
      this.grpOkCancel.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnOK
      // 
      this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.Image = null;
      this.btnOK.Name = "btnOK";
      // 
      // lblGridDimension
      // 
      this.lblGridDimension.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.lblGridDimension, "lblGridDimension");
      this.lblGridDimension.Name = "lblGridDimension";
      // 
      // btnCancel
      // 
      this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.Image = null;
      this.btnCancel.Name = "btnCancel";
      // 
      // lblGridUnits
      // 
      this.lblGridUnits.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.lblGridUnits, "lblGridUnits");
      this.lblGridUnits.Name = "lblGridUnits";
      // 
      // chkClassic
      // 
      this.chkClassic.Checked = false;
      resources.ApplyResources(this.chkClassic, "chkClassic");
      this.chkClassic.Name = "chkClassic";
      // 
      // numDimension
      // 
      this.numDimension.DecimalPlaces = 4;
      resources.ApplyResources(this.numDimension, "numDimension");
      this.numDimension.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
      this.numDimension.Name = "numDimension";
      // 
      // btnCalibrate
      // 
      this.btnCalibrate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnCalibrate.Image = null;
      resources.ApplyResources(this.btnCalibrate, "btnCalibrate");
      this.btnCalibrate.Name = "btnCalibrate";
      // 
      // btnSelect
      // 
      this.btnSelect.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnSelect.Image = null;
      resources.ApplyResources(this.btnSelect, "btnSelect");
      this.btnSelect.Name = "btnSelect";
      // 
      // cboUnits
      // 
      this.cboUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboUnits.DropDownWidth = 141;
      this.cboUnits.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.cboUnits.FormattingEnabled = true;
      this.cboUnits.Items.AddRange(new object[] {
            resources.GetString("cboUnits.Items"),
            resources.GetString("cboUnits.Items1"),
            resources.GetString("cboUnits.Items2"),
            resources.GetString("cboUnits.Items3")});
      resources.ApplyResources(this.cboUnits, "cboUnits");
      this.cboUnits.Name = "cboUnits";
      this.cboUnits.SelectedIndex = -1;
      this.cboUnits.SelectedItem = null;
      // 
      // lblUnits
      // 
      this.lblUnits.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.lblUnits, "lblUnits");
      this.lblUnits.Name = "lblUnits";
      this.lblUnits.TextAlignment = System.Drawing.StringAlignment.Far;
      // 
      // pnlInstructions
      // 
      resources.ApplyResources(this.pnlInstructions, "pnlInstructions");
      this.pnlInstructions.Controls.Add(this.lblInstructions);
      this.pnlInstructions.Name = "pnlInstructions";
      // 
      // lblInstructions
      // 
      resources.ApplyResources(this.lblInstructions, "lblInstructions");
      this.lblInstructions.BackColor = System.Drawing.Color.Transparent;
      this.lblInstructions.Name = "lblInstructions";
      this.lblInstructions.TextLineAlignment = System.Drawing.StringAlignment.Near;
      this.lblInstructions.WordWrap = true;
      // 
      // lblDimension
      // 
      this.lblDimension.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.lblDimension, "lblDimension");
      this.lblDimension.Name = "lblDimension";
      this.lblDimension.TextAlignment = System.Drawing.StringAlignment.Far;
      // 
      // lblUnitsValue
      // 
      resources.ApplyResources(this.lblUnitsValue, "lblUnitsValue");
      this.lblUnitsValue.Name = "lblUnitsValue";
      // 
      // Graph
      // 
      resources.ApplyResources(this.Graph, "Graph");
      this.Graph.BkgroundImage = null;
      this.Graph.Circle = new System.Drawing.Point(0, 0);
      this.Graph.ClassicOrientation = false;
      this.Graph.DimensionString = null;
      this.Graph.Edge1 = new System.Drawing.Point(0, 0);
      this.Graph.Edge2 = new System.Drawing.Point(0, 0);
      this.Graph.ImageHeight = 0;
      this.Graph.ImageWidth = 0;
      this.Graph.MaximumSize = new System.Drawing.Size(1000, 1000);
      this.Graph.Name = "Graph";
      this.Graph.Radius = 0;
      this.Graph.Shape = Cognex.InSight.Controls.Display.EZBuilder.CalibrationShape.Circular;
      this.Graph.Type = Cognex.InSight.Controls.Display.EZBuilder.CalibrationType.Manual;
      this.Graph.YEdge1 = new System.Drawing.Point(0, 0);
      this.Graph.YEdge2 = new System.Drawing.Point(0, 0);
      // 
      // grpOkCancel
      // 
      resources.ApplyResources(this.grpOkCancel, "grpOkCancel");
      this.grpOkCancel.CanvasColor = System.Drawing.SystemColors.Control;
      this.grpOkCancel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.grpOkCancel.Controls.Add(this.pnlInstructions);
      this.grpOkCancel.Controls.Add(this.chkAutoExtract);
      this.grpOkCancel.Name = "grpOkCancel";
      // 
      // 
      // 
      this.grpOkCancel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.grpOkCancel.Style.BackColorGradientAngle = 90;
      this.grpOkCancel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.grpOkCancel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpOkCancel.Style.BorderBottomWidth = 1;
      this.grpOkCancel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.grpOkCancel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpOkCancel.Style.BorderLeftWidth = 1;
      this.grpOkCancel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpOkCancel.Style.BorderRightWidth = 1;
      this.grpOkCancel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.grpOkCancel.Style.BorderTopWidth = 1;
      this.grpOkCancel.Style.CornerDiameter = 4;
      this.grpOkCancel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.grpOkCancel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
      this.grpOkCancel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.grpOkCancel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      // 
      // chkAutoExtract
      // 
      resources.ApplyResources(this.chkAutoExtract, "chkAutoExtract");
      this.chkAutoExtract.Checked = true;
      this.chkAutoExtract.Name = "chkAutoExtract";
      // 
      // CircleCalibrationControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.lblGridDimension);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.lblGridUnits);
      this.Controls.Add(this.chkClassic);
      this.Controls.Add(this.numDimension);
      this.Controls.Add(this.btnCalibrate);
      this.Controls.Add(this.btnSelect);
      this.Controls.Add(this.cboUnits);
      this.Controls.Add(this.lblUnits);
      this.Controls.Add(this.lblDimension);
      this.Controls.Add(this.lblUnitsValue);
      this.Controls.Add(this.Graph);
      this.Controls.Add(this.grpOkCancel);
      this.Name = "CircleCalibrationControl";
      ((System.ComponentModel.ISupportInitialize)(this.numDimension)).EndInit();
      this.pnlInstructions.ResumeLayout(false);
      this.grpOkCancel.ResumeLayout(false);
      this.ResumeLayout(false);

    }
        #endregion

        private Controls.EZButton btnOK;
        private DevComponents.DotNetBar.LabelX lblGridDimension;
        private Controls.EZButton btnCancel;
        private DevComponents.DotNetBar.LabelX lblGridUnits;
        private Controls.EZCheckBox chkClassic;
        private System.Windows.Forms.NumericUpDown numDimension;
        private Controls.EZButton btnCalibrate;
        private Controls.EZButton btnSelect;
        private Controls.EZComboBox cboUnits;
        private DevComponents.DotNetBar.LabelX lblUnits;
        private System.Windows.Forms.Panel pnlInstructions;
        private DevComponents.DotNetBar.LabelX lblInstructions;
        private DevComponents.DotNetBar.LabelX lblDimension;
        private DevComponents.DotNetBar.LabelX lblUnitsValue;
        private ContextPane.CalibrateGraphControl Graph;
        private DevComponents.DotNetBar.Controls.GroupPanel grpOkCancel;
        private Controls.EZCheckBox chkAutoExtract;
    }
}
