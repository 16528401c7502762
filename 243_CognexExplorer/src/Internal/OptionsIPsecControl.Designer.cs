namespace Cognex.Explorer.Internal {
    partial class OptionsIPsecControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsIPsecControl));
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.grpImport = new Cognex.Controls.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.btnBrowse = new Cognex.InSight.Controls.UI.Button();
            this.txtFileLocation = new Cognex.InSight.Controls.UI.TextBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.lblImportResults = new Cognex.InSight.Controls.UI.Label();
            this.btnImport = new Cognex.InSight.Controls.UI.Button();
            this.grpExport = new Cognex.Controls.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.btnExport = new Cognex.InSight.Controls.UI.Button();
            this.lblExportResults = new Cognex.InSight.Controls.UI.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.tableLayoutPanel2.SuspendLayout();
            this.grpImport.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnBrowse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFileLocation)).BeginInit();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblImportResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnImport)).BeginInit();
            this.grpExport.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblExportResults)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.grpImport, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.grpExport, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // grpImport
            // 
            this.grpImport.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpImport.Controls.Add(this.tableLayoutPanel4);
            resources.ApplyResources(this.grpImport, "grpImport");
            this.grpImport.Name = "grpImport";
            this.grpImport.TabStop = false;
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.btnBrowse, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.txtFileLocation, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel5, 0, 1);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.RootElement.MinSize = new System.Drawing.Size(24, 20);
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtFileLocation
            // 
            resources.ApplyResources(this.txtFileLocation, "txtFileLocation");
            this.txtFileLocation.Name = "txtFileLocation";
            this.txtFileLocation.TextChanged += new System.EventHandler(this.txtFileLocation_TextChanged);
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel4.SetColumnSpan(this.tableLayoutPanel5, 2);
            this.tableLayoutPanel5.Controls.Add(this.lblImportResults, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.btnImport, 0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // lblImportResults
            // 
            resources.ApplyResources(this.lblImportResults, "lblImportResults");
            this.lblImportResults.BackColor = System.Drawing.Color.Transparent;
            this.lblImportResults.Name = "lblImportResults";
            // 
            // btnImport
            // 
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.Name = "btnImport";
            this.btnImport.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // grpExport
            // 
            this.grpExport.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpExport.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.grpExport, "grpExport");
            this.grpExport.Name = "grpExport";
            this.grpExport.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.btnExport, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblExportResults, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // lblExportResults
            // 
            resources.ApplyResources(this.lblExportResults, "lblExportResults");
            this.lblExportResults.BackColor = System.Drawing.Color.Transparent;
            this.lblExportResults.Name = "lblExportResults";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // saveFileDialog1
            // 
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog1_FileOk);
            // 
            // OptionsIPsecControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel2);
            this.Name = "OptionsIPsecControl";
            this.tableLayoutPanel2.ResumeLayout(false);
            this.grpImport.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnBrowse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFileLocation)).EndInit();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblImportResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnImport)).EndInit();
            this.grpExport.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblExportResults)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Cognex.InSight.Controls.UI.Button btnImport;
        private Cognex.InSight.Controls.UI.Button btnBrowse;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private Cognex.Controls.GroupBox grpExport;
        private Cognex.InSight.Controls.UI.Button btnExport;
        private Cognex.Controls.GroupBox grpImport;
        private Cognex.InSight.Controls.UI.TextBox txtFileLocation;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private Cognex.InSight.Controls.UI.Label lblExportResults;
        private Cognex.InSight.Controls.UI.Label lblImportResults;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    }
}
