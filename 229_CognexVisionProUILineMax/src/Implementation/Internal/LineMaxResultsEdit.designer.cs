using System.Diagnostics.CodeAnalysis;

namespace Cognex.VisionProUI.LineMax.Implementation.Internal
{
    partial class LineMaxResultsEdit
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label _numResultsControl;
        private System.Windows.Forms.DataGridView _resultsGrid;

        #region InitializeComponent

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this._numResultsControl = new System.Windows.Forms.Label();
            this._resultsGrid = new System.Windows.Forms.DataGridView();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._resultsGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this._numResultsControl);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(490, 25);
            this.panel1.TabIndex = 0;
            // 
            // _numResultsControl
            // 
            this._numResultsControl.AutoSize = true;
            this._numResultsControl.Dock = System.Windows.Forms.DockStyle.Top;
            this._numResultsControl.Location = new System.Drawing.Point(0, 0);
            this._numResultsControl.Name = "_numResultsControl";
            this._numResultsControl.Padding = new System.Windows.Forms.Padding(0, 6, 0, 6);
            this._numResultsControl.Size = new System.Drawing.Size(58, 25);
            this._numResultsControl.TabIndex = 0;
            this._numResultsControl.Text = "~0 Results";
            // 
            // _resultsGrid
            // 
            this._resultsGrid.AllowUserToAddRows = false;
            this._resultsGrid.AllowUserToDeleteRows = false;
            this._resultsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._resultsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._resultsGrid.Location = new System.Drawing.Point(0, 25);
            this._resultsGrid.Name = "_resultsGrid";
            this._resultsGrid.ReadOnly = true;
            this._resultsGrid.Size = new System.Drawing.Size(490, 236);
            this._resultsGrid.TabIndex = 1;
            // 
            // LineMaxResultsEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._resultsGrid);
            this.Controls.Add(this.panel1);
            this.Name = "LineMaxResultsEdit";
            this.Size = new System.Drawing.Size(490, 261);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._resultsGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
