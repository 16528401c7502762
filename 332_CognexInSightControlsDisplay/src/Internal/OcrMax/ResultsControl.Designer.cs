namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    partial class ResultsControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultsControl));
            this.lblStatus = new System.Windows.Forms.Label();
            this.txtStatus = new System.Windows.Forms.TextBox();
            this.listCharResults = new Cognex.InSight.Controls.UI.GridView();
            this.lblCharResults = new System.Windows.Forms.Label();
            this.groupOverall = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableMain = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.listCharResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listCharResults.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupOverall)).BeginInit();
            this.groupOverall.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // txtStatus
            // 
            resources.ApplyResources(this.txtStatus, "txtStatus");
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            // 
            // listCharResults
            // 
            resources.ApplyResources(this.listCharResults, "listCharResults");
            this.listCharResults.MasterTemplate.AllowCellContextMenu = false;
            this.listCharResults.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.listCharResults.Name = "listCharResults";
            this.listCharResults.ShowCellToolTips = false;
            // 
            // lblCharResults
            // 
            resources.ApplyResources(this.lblCharResults, "lblCharResults");
            this.lblCharResults.Name = "lblCharResults";
            // 
            // groupOverall
            // 
            this.groupOverall.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.groupOverall.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.groupOverall, "groupOverall");
            this.groupOverall.Name = "groupOverall";
            // 
            // 
            // 
            this.groupOverall.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("groupOverall.RootElement.Padding")));
            this.groupOverall.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblStatus, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtStatus, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableMain
            // 
            resources.ApplyResources(this.tableMain, "tableMain");
            this.tableMain.Controls.Add(this.listCharResults, 0, 2);
            this.tableMain.Controls.Add(this.groupOverall, 0, 0);
            this.tableMain.Controls.Add(this.lblCharResults, 0, 1);
            this.tableMain.Name = "tableMain";
            // 
            // ResultsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableMain);
            this.Name = "ResultsControl";
            ((System.ComponentModel.ISupportInitialize)(this.listCharResults.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listCharResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupOverall)).EndInit();
            this.groupOverall.ResumeLayout(false);
            this.groupOverall.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableMain.ResumeLayout(false);
            this.tableMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.TextBox txtStatus;
        private Controls.UI.GridView listCharResults;
        private System.Windows.Forms.Label lblCharResults;
        private Controls.UI.GroupBox groupOverall;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableMain;
    }
}
