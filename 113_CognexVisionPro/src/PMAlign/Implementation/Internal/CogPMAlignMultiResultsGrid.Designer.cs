#region Using directives

using System.ComponentModel;

#endregion

namespace Cognex.VisionPro.PMAlign.Implementation.Internal
{
    /// <summary>
    /// This is the results display user control.
    /// </summary>
    partial class CogPMAlignMultiResultsGrid
    {
        #region Private member variables

        private System.ComponentModel.IContainer components;

        // Our user controls and other helper members
        private System.Windows.Forms.Label lblNumResults;
        private System.Windows.Forms.DataGridView grdResults;

        #endregion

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblNumResults = new System.Windows.Forms.Label();
            this.grdResults = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.grdResults)).BeginInit();
            this.SuspendLayout();
            // 
            // lblNumResults
            // 
            this.lblNumResults.AutoSize = true;
            this.lblNumResults.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNumResults.Location = new System.Drawing.Point(0, 0);
            this.lblNumResults.Name = "lblNumResults";
            this.lblNumResults.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblNumResults.Size = new System.Drawing.Size(66, 18);
            this.lblNumResults.TabIndex = 8;
            this.lblNumResults.Text = "~{0} Results";
            // 
            // grdResults
            // 
            this.grdResults.AllowUserToAddRows = false;
            this.grdResults.AllowUserToDeleteRows = false;
            this.grdResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdResults.Location = new System.Drawing.Point(0, 18);
            this.grdResults.Name = "grdResults";
            this.grdResults.ReadOnly = true;
            this.grdResults.Size = new System.Drawing.Size(561, 174);
            this.grdResults.TabIndex = 9;
            // 
            // CogPMAlignMultiResultsGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdResults);
            this.Controls.Add(this.lblNumResults);
            this.Name = "CogPMAlignMultiResultsGrid";
            this.Size = new System.Drawing.Size(561, 192);
            ((System.ComponentModel.ISupportInitialize)(this.grdResults)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
