namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    partial class GridCalibrationControl
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GridCalibrationControl));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnCalibrate = new Cognex.InSight.Controls.UI.Button();
            this.lblUnits = new Cognex.InSight.Controls.UI.Label();
            this.lblDimension = new Cognex.InSight.Controls.UI.Label();
            this.lblGridUnits = new Cognex.InSight.Controls.UI.Label();
            this.lblGridDimension = new Cognex.InSight.Controls.UI.Label();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCalibrate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDimension)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGridUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGridDimension)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnCalibrate, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblUnits, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblDimension, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblGridUnits, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblGridDimension, 1, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnCalibrate
            // 
            resources.ApplyResources(this.btnCalibrate, "btnCalibrate");
            this.tableLayoutPanel1.SetColumnSpan(this.btnCalibrate, 2);
            this.btnCalibrate.Name = "btnCalibrate";
            this.btnCalibrate.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnCalibrate.Click += new System.EventHandler(this.btnCalibrate_Click);
            // 
            // lblUnits
            // 
            resources.ApplyResources(this.lblUnits, "lblUnits");
            this.lblUnits.Name = "lblUnits";
            // 
            // lblDimension
            // 
            resources.ApplyResources(this.lblDimension, "lblDimension");
            this.lblDimension.Name = "lblDimension";
            // 
            // lblGridUnits
            // 
            resources.ApplyResources(this.lblGridUnits, "lblGridUnits");
            this.lblGridUnits.Name = "lblGridUnits";
            // 
            // lblGridDimension
            // 
            resources.ApplyResources(this.lblGridDimension, "lblGridDimension");
            this.lblGridDimension.Name = "lblGridDimension";
            // 
            // GridCalibrationControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "GridCalibrationControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCalibrate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDimension)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGridUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGridDimension)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cognex.InSight.Controls.UI.Button btnCalibrate;
        private Cognex.InSight.Controls.UI.Label lblUnits;
        private Cognex.InSight.Controls.UI.Label lblDimension;
        private Cognex.InSight.Controls.UI.Label lblGridUnits;
        private Cognex.InSight.Controls.UI.Label lblGridDimension;
    }
}
