namespace Cognex.InSight.EZBuilderView.Tools
{
    partial class NPointCalibrationControl
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NPointCalibrationControl));
            this.lblWorldX = new Cognex.InSight.Controls.UI.Label();
            this.numWorldX = new Cognex.InSight.EZBuilderView.Controls.SolmetorEditFloatControl();
            this.lblWorldY = new Cognex.InSight.Controls.UI.Label();
            this.numWorldY = new Cognex.InSight.EZBuilderView.Controls.SolmetorEditFloatControl();
            this.btnSelectPoints = new Cognex.InSight.Controls.UI.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.listView = new Cognex.InSight.Controls.UI.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.lblWorldX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblWorldY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectPoints)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listView.MasterTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // lblWorldX
            // 
            this.lblWorldX.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblWorldX, "lblWorldX");
            this.lblWorldX.Name = "lblWorldX";
            // 
            // numWorldX
            // 
            resources.ApplyResources(this.numWorldX, "numWorldX");
            this.numWorldX.Name = "numWorldX";
            // 
            // lblWorldY
            // 
            this.lblWorldY.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblWorldY, "lblWorldY");
            this.lblWorldY.Name = "lblWorldY";
            // 
            // numWorldY
            // 
            resources.ApplyResources(this.numWorldY, "numWorldY");
            this.numWorldY.Name = "numWorldY";
            // 
            // btnSelectPoints
            // 
            resources.ApplyResources(this.btnSelectPoints, "btnSelectPoints");
            this.btnSelectPoints.Name = "btnSelectPoints";
            this.btnSelectPoints.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnSelectPoints.Click += new System.EventHandler(this.BtnSelectPointsClick);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.listView, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnSelectPoints, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblWorldX, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.numWorldY, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.numWorldX, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblWorldY, 1, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // listView
            // 
            resources.ApplyResources(this.listView, "listView");
            this.listView.MasterTemplate.AllowCellContextMenu = false;
            this.listView.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.listView.Name = "listView";
            this.tableLayoutPanel1.SetRowSpan(this.listView, 7);
            this.listView.ShowCellToolTips = false;
            // 
            // NPointCalibrationControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "NPointCalibrationControl";
            ((System.ComponentModel.ISupportInitialize)(this.lblWorldX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblWorldY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectPoints)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listView.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listView)).EndInit();
            this.ResumeLayout(false);
        }

        private Cognex.InSight.Controls.UI.Label lblWorldX;
        private Cognex.InSight.EZBuilderView.Controls.SolmetorEditFloatControl numWorldX;
        private Cognex.InSight.Controls.UI.Label lblWorldY;
        private Cognex.InSight.EZBuilderView.Controls.SolmetorEditFloatControl numWorldY;
        private Cognex.InSight.Controls.UI.Button btnSelectPoints;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cognex.InSight.Controls.UI.GridView listView;
    }
}
