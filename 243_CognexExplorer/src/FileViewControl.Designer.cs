using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.FileBrowsing;
using Cognex.InSight.Controls.Internal;
using Cognex.Explorer.Resources;

namespace Cognex.Explorer
{
    public sealed partial class FileViewControl
    {
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            this.lstFiles = new FileListView();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstFiles
            // 
            this.lstFiles.CancelEnabled = true;
            this.lstFiles.CancelText = "Cancel";
            this.lstFiles.JobEncryption = Cognex.InSight.Internal.SolmetorInSightJobEncryption.None;
            this.lstFiles.Location = new System.Drawing.Point(3, 38);
            this.lstFiles.Name = "lstFiles";
            this.lstFiles.OpenEnabled = true;
            this.lstFiles.OpenText = "Open";
            this.lstFiles.ShowJobEncryption = false;
            this.lstFiles.Size = new System.Drawing.Size(325, 179);
            this.lstFiles.TabIndex = 1;
            this.lstFiles.CreateReportClick += new System.EventHandler(this.mnuCreateReport_Activate);
            this.lstFiles.BackupClick += new System.EventHandler(this.mnuBackup_Activate);
            this.lstFiles.RestoreClick += new System.EventHandler(this.mnuRestore_Activate);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lstFiles, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(331, 220);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.SystemColors.Window;
            this.flowLayoutPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(325, 29);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // FileViewControl
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FileViewControl";
            this.Size = new System.Drawing.Size(331, 220);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FileViewControl_HelpRequested);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private FileListView lstFiles;
        private TableLayoutPanel tableLayoutPanel1;
        private FlowLayoutPanel flowLayoutPanel1;

        private ISolmetorExplorer mExplorer;
        private ExplorerOptions mOptions;

        #endregion
    }
}
