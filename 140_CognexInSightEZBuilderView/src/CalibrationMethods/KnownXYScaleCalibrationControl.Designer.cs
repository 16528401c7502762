namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    partial class KnownXYScaleCalibrationControl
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
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KnownXYScaleCalibrationControl));
            this.ctlGraph = new Cognex.InSight.EZBuilderView.ContextPane.CalibrateGraphControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.chkClassic = new Cognex.InSight.Controls.UI.CheckBox();
            this.lblUnits = new Cognex.InSight.Controls.UI.Label();
            this.cboUnits = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblHorizontalScale = new Cognex.InSight.Controls.UI.Label();
            this.numHorizontalScale = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblVerticalScale = new Cognex.InSight.Controls.UI.Label();
            this.numVerticalScale = new Cognex.InSight.Controls.UI.NumericEdit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkClassic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblHorizontalScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHorizontalScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblVerticalScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVerticalScale)).BeginInit();
            this.SuspendLayout();
            // 
            // ctlGraph
            // 
            this.ctlGraph.BkgroundImage = null;
            this.ctlGraph.Circle = new System.Drawing.Point(0, 0);
            this.ctlGraph.ClassicOrientation = false;
            this.ctlGraph.DimensionString = null;
            resources.ApplyResources(this.ctlGraph, "ctlGraph");
            this.ctlGraph.Edge1 = new System.Drawing.Point(0, 0);
            this.ctlGraph.Edge2 = new System.Drawing.Point(0, 0);
            this.ctlGraph.ImageHeight = 480;
            this.ctlGraph.ImageWidth = 640;
            this.ctlGraph.Name = "ctlGraph";
            this.ctlGraph.Radius = 0;
            this.tableLayoutPanel1.SetRowSpan(this.ctlGraph, 4);
            this.ctlGraph.Shape = ((Cognex.InSight.Controls.Display.EZBuilder.CalibrationShape)(((Cognex.InSight.Controls.Display.EZBuilder.CalibrationShape.CalibrationStandardShape | Cognex.InSight.Controls.Display.EZBuilder.CalibrationShape.CalibrationUncalibratedShape) 
            | Cognex.InSight.Controls.Display.EZBuilder.CalibrationShape.CalibrationNoShape)));
            this.ctlGraph.Type = Cognex.InSight.Controls.Display.EZBuilder.CalibrationType.CalibrationTypeKnownXYScale;
            this.ctlGraph.YEdge1 = new System.Drawing.Point(0, 0);
            this.ctlGraph.YEdge2 = new System.Drawing.Point(0, 0);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.chkClassic, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ctlGraph, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblUnits, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cboUnits, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblHorizontalScale, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.numHorizontalScale, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblVerticalScale, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.numVerticalScale, 2, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // chkClassic
            // 
            resources.ApplyResources(this.chkClassic, "chkClassic");
            this.tableLayoutPanel1.SetColumnSpan(this.chkClassic, 3);
            this.chkClassic.Name = "chkClassic";
            this.chkClassic.CheckedChanged += new System.EventHandler(this.chkClassic_CheckedChanged);
            // 
            // lblUnits
            // 
            resources.ApplyResources(this.lblUnits, "lblUnits");
            this.lblUnits.BackColor = System.Drawing.Color.Transparent;
            this.lblUnits.Name = "lblUnits";
            // 
            // cboUnits
            // 
            resources.ApplyResources(this.cboUnits, "cboUnits");
            this.cboUnits.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboUnits.Name = "cboUnits";
            this.cboUnits.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboUnits_SelectedIndexChanged);
            // 
            // lblHorizontalScale
            // 
            resources.ApplyResources(this.lblHorizontalScale, "lblHorizontalScale");
            this.lblHorizontalScale.BackColor = System.Drawing.Color.Transparent;
            this.lblHorizontalScale.Name = "lblHorizontalScale";
            // 
            // numHorizontalScale
            // 
            resources.ApplyResources(this.numHorizontalScale, "numHorizontalScale");
            this.numHorizontalScale.AutoCommitOnTextChanged = false;
            this.numHorizontalScale.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.numHorizontalScale.Name = "numHorizontalScale";
            // 
            // 
            // 
            this.numHorizontalScale.RootElement.AccessibleDescription = resources.GetString("numHorizontalScale.RootElement.AccessibleDescription");
            this.numHorizontalScale.RootElement.AccessibleName = resources.GetString("numHorizontalScale.RootElement.AccessibleName");
            this.numHorizontalScale.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("numHorizontalScale.RootElement.Alignment")));
            this.numHorizontalScale.RootElement.AngleTransform = ((float)(resources.GetObject("numHorizontalScale.RootElement.AngleTransform")));
            this.numHorizontalScale.RootElement.FlipText = ((bool)(resources.GetObject("numHorizontalScale.RootElement.FlipText")));
            this.numHorizontalScale.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("numHorizontalScale.RootElement.Margin")));
            this.numHorizontalScale.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("numHorizontalScale.RootElement.Padding")));
            this.numHorizontalScale.RootElement.Text = resources.GetString("numHorizontalScale.RootElement.Text");
            this.numHorizontalScale.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("numHorizontalScale.RootElement.TextOrientation")));
            this.numHorizontalScale.TabStop = false;
            this.numHorizontalScale.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numHorizontalScale.ValueChanged += new System.EventHandler(this.numHorizontalScale_ValueChanged);
            // 
            // lblVerticalScale
            // 
            resources.ApplyResources(this.lblVerticalScale, "lblVerticalScale");
            this.lblVerticalScale.BackColor = System.Drawing.Color.Transparent;
            this.lblVerticalScale.Name = "lblVerticalScale";
            // 
            // numVerticalScale
            // 
            resources.ApplyResources(this.numVerticalScale, "numVerticalScale");
            this.numVerticalScale.AutoCommitOnTextChanged = false;
            this.numVerticalScale.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.numVerticalScale.Name = "numVerticalScale";
            this.numVerticalScale.TabStop = false;
            this.numVerticalScale.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numVerticalScale.ValueChanged += new System.EventHandler(this.numVerticalScale_ValueChanged);
            // 
            // KnownXYScaleCalibrationControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "KnownXYScaleCalibrationControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkClassic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblHorizontalScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHorizontalScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblVerticalScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVerticalScale)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Cognex.InSight.EZBuilderView.ContextPane.CalibrateGraphControl ctlGraph;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cognex.InSight.Controls.UI.CheckBox chkClassic;
        private Cognex.InSight.Controls.UI.Label lblUnits;
        private Cognex.InSight.Controls.UI.DropDownList cboUnits;
        private Cognex.InSight.Controls.UI.Label lblHorizontalScale;
        private Cognex.InSight.Controls.UI.NumericEdit numHorizontalScale;
        private Cognex.InSight.Controls.UI.Label lblVerticalScale;
        private Cognex.InSight.Controls.UI.NumericEdit numVerticalScale;
    }
}
