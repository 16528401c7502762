#pragma warning disable 1591

namespace Cognex.VisionPro.QuickBuild
{
  partial class Cog1394BusConfigChangeTracker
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
      this.clearButton = new System.Windows.Forms.Button();
      this.busLogDataGrid = new System.Windows.Forms.DataGridView();
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      ((System.ComponentModel.ISupportInitialize)(this.busLogDataGrid)).BeginInit();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.SuspendLayout();
      // 
      // clearButton
      // 
      this.clearButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
      this.clearButton.Location = new System.Drawing.Point(16, 19);
      this.clearButton.Name = "clearButton";
      this.clearButton.Size = new System.Drawing.Size(86, 32);
      this.clearButton.TabIndex = 4;
      this.clearButton.Text = "Clear";
      this.clearButton.UseVisualStyleBackColor = true;
      this.clearButton.Click += new System.EventHandler(this.ClearButton_Click);
      // 
      // busLogDataGrid
      // 
      this.busLogDataGrid.AllowUserToAddRows = false;
      this.busLogDataGrid.AllowUserToDeleteRows = false;
      this.busLogDataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
      this.busLogDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.busLogDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.busLogDataGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
      this.busLogDataGrid.Location = new System.Drawing.Point(0, 0);
      this.busLogDataGrid.Name = "busLogDataGrid";
      this.busLogDataGrid.Size = new System.Drawing.Size(775, 594);
      this.busLogDataGrid.TabIndex = 6;
      // 
      // splitContainer1
      // 
      this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer1.Location = new System.Drawing.Point(0, 0);
      this.splitContainer1.Name = "splitContainer1";
      // 
      // splitContainer1.Panel1
      // 
      this.splitContainer1.Panel1.Controls.Add(this.busLogDataGrid);
      // 
      // splitContainer1.Panel2
      // 
      this.splitContainer1.Panel2.Controls.Add(this.clearButton);
      this.splitContainer1.Panel2MinSize = 110;
      this.splitContainer1.Size = new System.Drawing.Size(898, 594);
      this.splitContainer1.SplitterDistance = 775;
      this.splitContainer1.TabIndex = 7;
      // 
      // Cog1394BusConfigChangeTracker
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.splitContainer1);
      this.Name = "Cog1394BusConfigChangeTracker";
      this.Size = new System.Drawing.Size(898, 594);
      ((System.ComponentModel.ISupportInitialize)(this.busLogDataGrid)).EndInit();
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel2.ResumeLayout(false);
      this.splitContainer1.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion
    private System.Windows.Forms.Button clearButton;
    private System.Windows.Forms.DataGridView busLogDataGrid;
    private System.Windows.Forms.SplitContainer splitContainer1;
  }
}
#pragma warning restore 1591
