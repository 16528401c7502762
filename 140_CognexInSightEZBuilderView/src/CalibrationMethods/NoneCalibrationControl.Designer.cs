namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    partial class NoneCalibrationControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NoneCalibrationControl));
            this.Graph = new Cognex.InSight.EZBuilderView.ContextPane.CalibrateGraphControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.chkClassic = new Cognex.InSight.Controls.UI.CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkClassic)).BeginInit();
            this.SuspendLayout();
            // 
            // Graph
            // 
            this.Graph.BkgroundImage = null;
            this.Graph.Circle = new System.Drawing.Point(0, 0);
            this.Graph.ClassicOrientation = false;
            this.Graph.DimensionString = "1:1";
            resources.ApplyResources(this.Graph, "Graph");
            this.Graph.Edge1 = new System.Drawing.Point(0, 0);
            this.Graph.Edge2 = new System.Drawing.Point(0, 0);
            this.Graph.ImageHeight = 0;
            this.Graph.ImageWidth = 0;
            this.Graph.Name = "Graph";
            this.Graph.Radius = 0;
            this.Graph.Shape = Cognex.InSight.Controls.Display.EZBuilder.CalibrationShape.Nothing;
            this.Graph.Type = Cognex.InSight.Controls.Display.EZBuilder.CalibrationType.XandY;
            this.Graph.YEdge1 = new System.Drawing.Point(0, 0);
            this.Graph.YEdge2 = new System.Drawing.Point(0, 0);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.Graph, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkClassic, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // chkClassic
            // 
            resources.ApplyResources(this.chkClassic, "chkClassic");
            this.chkClassic.Name = "chkClassic";
            this.chkClassic.CheckedChanged += new System.EventHandler(this.chkClassic_CheckedChanged);
            // 
            // NoneCalibrationControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "NoneCalibrationControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkClassic)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Cognex.InSight.EZBuilderView.ContextPane.CalibrateGraphControl Graph;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cognex.InSight.Controls.UI.CheckBox chkClassic;
    }
}
