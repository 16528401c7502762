using Cognex.InSight.Controls.UI;
namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    partial class FeatureCalibrationControl
    {
        private System.ComponentModel.IContainer components = null;
        private ContextPane.CalibrateGraphControl Graph;
        private CalibrateFeatures ctlCalibrate;
        private SelectCalibrationFeatures ctlSelectFeatures;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Cognex.InSight.Controls.UI.Button btnSelect;
        private Cognex.InSight.Controls.UI.Button btnYSelect;
        private System.Windows.Forms.TableLayoutPanel tblMainLayout;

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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeatureCalibrationControl));
            this.Graph = new Cognex.InSight.EZBuilderView.ContextPane.CalibrateGraphControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnSelect = new Cognex.InSight.Controls.UI.Button();
            this.btnYSelect = new Cognex.InSight.Controls.UI.Button();
            this.tblMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.ctlSelectFeatures = new Cognex.InSight.EZBuilderView.CalibrationMethods.SelectCalibrationFeatures();
            this.ctlCalibrate = new Cognex.InSight.EZBuilderView.CalibrationMethods.CalibrateFeatures();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnYSelect)).BeginInit();
            this.tblMainLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // Graph
            // 
            this.Graph.BkgroundImage = null;
            this.Graph.Circle = new System.Drawing.Point(0, 0);
            this.Graph.ClassicOrientation = false;
            this.Graph.DimensionString = null;
            resources.ApplyResources(this.Graph, "Graph");
            this.Graph.Edge1 = new System.Drawing.Point(0, 0);
            this.Graph.Edge2 = new System.Drawing.Point(0, 0);
            this.Graph.ImageHeight = 0;
            this.Graph.ImageWidth = 0;
            this.Graph.Name = "Graph";
            this.Graph.Radius = 0;
            this.Graph.Shape = Cognex.InSight.Controls.Display.EZBuilder.CalibrationShape.Horizontal;
            this.Graph.Type = Cognex.InSight.Controls.Display.EZBuilder.CalibrationType.Classic;
            this.Graph.YEdge1 = new System.Drawing.Point(0, 0);
            this.Graph.YEdge2 = new System.Drawing.Point(0, 0);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.Graph, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.tblMainLayout, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.btnSelect, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnYSelect, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // btnSelect
            // 
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.RootElement.MaxSize = new System.Drawing.Size(105, 0);
            this.btnSelect.RootElement.MinSize = new System.Drawing.Size(74, 32);
            this.btnSelect.TextWrap = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnYSelect
            // 
            resources.ApplyResources(this.btnYSelect, "btnYSelect");
            this.btnYSelect.Name = "btnYSelect";
            this.btnYSelect.RootElement.MaxSize = new System.Drawing.Size(105, 0);
            this.btnYSelect.RootElement.MinSize = new System.Drawing.Size(74, 32);
            this.btnYSelect.TextWrap = true;
            this.btnYSelect.Click += new System.EventHandler(this.btnYSelect_Click);
            // 
            // tblMainLayout
            // 
            resources.ApplyResources(this.tblMainLayout, "tblMainLayout");
            this.tblMainLayout.Controls.Add(this.ctlSelectFeatures, 1, 0);
            this.tblMainLayout.Controls.Add(this.ctlCalibrate, 0, 0);
            this.tblMainLayout.Name = "tblMainLayout";
            // 
            // ctlSelectFeatures
            // 
            resources.ApplyResources(this.ctlSelectFeatures, "ctlSelectFeatures");
            this.ctlSelectFeatures.Name = "ctlSelectFeatures";
            // 
            // ctlCalibrate
            // 
            resources.ApplyResources(this.ctlCalibrate, "ctlCalibrate");
            this.ctlCalibrate.Name = "ctlCalibrate";
            // 
            // FeatureCalibrationControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FeatureCalibrationControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnYSelect)).EndInit();
            this.tblMainLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
