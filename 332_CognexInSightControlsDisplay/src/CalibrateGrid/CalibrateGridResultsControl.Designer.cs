namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Security.Permissions;
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.Controls.Display.Resources;

    partial class CalibrateGridResultsControl
    {
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label lblMaxErrorUnits;
        private System.Windows.Forms.Label lblAvgErrorUnits;
        private System.Windows.Forms.Label lblMaxError;
        private System.Windows.Forms.Label lblAvgError;
        private System.Windows.Forms.Label lblFeatureFound;
        private System.Windows.Forms.Label lblMaxErrorLabel;
        private System.Windows.Forms.Label lblAvgErrorLabel;
        private System.Windows.Forms.Label lblFeaturesFoundLabel;
        private System.Windows.Forms.Label lblResults;
        private System.Windows.Forms.Panel pnlCalibrating;
        private System.Windows.Forms.Label lblCalibrating;

        CalibrationDataList mDataList;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Panel pnlArea;

        protected override void Dispose( bool disposing )
        {
            if( disposing ) 
            {
                mDataList.Display = null;
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose (disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CalibrateGridResultsControl));
            this.lblMaxErrorUnits = new System.Windows.Forms.Label();
            this.lblAvgErrorUnits = new System.Windows.Forms.Label();
            this.lblMaxError = new System.Windows.Forms.Label();
            this.lblAvgError = new System.Windows.Forms.Label();
            this.lblFeatureFound = new System.Windows.Forms.Label();
            this.lblMaxErrorLabel = new System.Windows.Forms.Label();
            this.lblAvgErrorLabel = new System.Windows.Forms.Label();
            this.lblFeaturesFoundLabel = new System.Windows.Forms.Label();
            this.lblResults = new System.Windows.Forms.Label();
            this.pnlCalibrating = new System.Windows.Forms.Panel();
            this.lblCalibrating = new System.Windows.Forms.Label();
            this.mDataList = new CalibrationDataList();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlArea = new System.Windows.Forms.Panel();
            this.pnlCalibrating.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMaxErrorUnits
            // 
            resources.ApplyResources(this.lblMaxErrorUnits, "lblMaxErrorUnits");
            this.lblMaxErrorUnits.Name = "lblMaxErrorUnits";
            // 
            // lblAvgErrorUnits
            // 
            resources.ApplyResources(this.lblAvgErrorUnits, "lblAvgErrorUnits");
            this.lblAvgErrorUnits.Name = "lblAvgErrorUnits";
            // 
            // lblMaxError
            // 
            resources.ApplyResources(this.lblMaxError, "lblMaxError");
            this.lblMaxError.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMaxError.Name = "lblMaxError";
            // 
            // lblAvgError
            // 
            resources.ApplyResources(this.lblAvgError, "lblAvgError");
            this.lblAvgError.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAvgError.Name = "lblAvgError";
            // 
            // lblFeatureFound
            // 
            resources.ApplyResources(this.lblFeatureFound, "lblFeatureFound");
            this.lblFeatureFound.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFeatureFound.Name = "lblFeatureFound";
            // 
            // lblMaxErrorLabel
            // 
            resources.ApplyResources(this.lblMaxErrorLabel, "lblMaxErrorLabel");
            this.lblMaxErrorLabel.Name = "lblMaxErrorLabel";
            // 
            // lblAvgErrorLabel
            // 
            resources.ApplyResources(this.lblAvgErrorLabel, "lblAvgErrorLabel");
            this.lblAvgErrorLabel.Name = "lblAvgErrorLabel";
            // 
            // lblFeaturesFoundLabel
            // 
            resources.ApplyResources(this.lblFeaturesFoundLabel, "lblFeaturesFoundLabel");
            this.lblFeaturesFoundLabel.Name = "lblFeaturesFoundLabel";
            // 
            // lblResults
            // 
            resources.ApplyResources(this.lblResults, "lblResults");
            this.lblResults.Name = "lblResults";
            // 
            // pnlCalibrating
            // 
            resources.ApplyResources(this.pnlCalibrating, "pnlCalibrating");
            this.pnlCalibrating.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlCalibrating.Controls.Add(this.lblCalibrating);
            this.pnlCalibrating.Name = "pnlCalibrating";
            // 
            // lblCalibrating
            // 
            resources.ApplyResources(this.lblCalibrating, "lblCalibrating");
            this.lblCalibrating.Name = "lblCalibrating";
            // 
            // mDataList
            // 
            resources.ApplyResources(this.mDataList, "mDataList");
            this.mDataList.Name = "mDataList";
            this.mDataList.SelectedIndex = -1;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.mDataList, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblResults, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlCalibrating, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.pnlArea, 0, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.lblFeaturesFoundLabel, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblFeatureFound, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblAvgErrorLabel, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblAvgError, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblMaxErrorUnits, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.lblAvgErrorUnits, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblMaxError, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.lblMaxErrorLabel, 0, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // pnlArea
            // 
            resources.ApplyResources(this.pnlArea, "pnlArea");
            this.pnlArea.Name = "pnlArea";
            // 
            // CalibrateGridResultsControl
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "CalibrateGridResultsControl";
            resources.ApplyResources(this, "$this");
            this.pnlCalibrating.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
