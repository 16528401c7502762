namespace Cognex.VisionPro3D
{
	partial class Cog3DRangeImageCrossSectionIntersectLineLineEditV2
	{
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
      this.cboLineSegment1 = new System.Windows.Forms.ComboBox();
      this.lblLineSegment1 = new System.Windows.Forms.Label();
      this.lblLineSegment2 = new System.Windows.Forms.Label();
      this.cboLineSegment2 = new System.Windows.Forms.ComboBox();
      this.numYMax = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.numYMin = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.numXMax = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.numXMin = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.chkYEnable = new System.Windows.Forms.CheckBox();
      this.chkXEnable = new System.Windows.Forms.CheckBox();
      this.lblMax = new System.Windows.Forms.Label();
      this.lblMin = new System.Windows.Forms.Label();
      this.grpTolerances = new System.Windows.Forms.GroupBox();      
      this.grpTolerances.SuspendLayout();
      this.SuspendLayout();
      // 
      // cboLineSegment1
      // 
      this.cboLineSegment1.FormattingEnabled = true;
      this.cboLineSegment1.Location = new System.Drawing.Point(12, 20);
      this.cboLineSegment1.Name = "cboLineSegment1";
      this.cboLineSegment1.Size = new System.Drawing.Size(195, 21);
      this.cboLineSegment1.TabIndex = 13;
      this.cboLineSegment1.SelectedIndexChanged += new System.EventHandler(this.cboPointOperators1_SelectedIndexChanged);
      // 
      // lblLineSegment1
      // 
      this.lblLineSegment1.AutoSize = true;
      this.lblLineSegment1.Location = new System.Drawing.Point(9, 4);
      this.lblLineSegment1.Name = "lblLineSegment1";
      this.lblLineSegment1.Size = new System.Drawing.Size(160, 13);
      this.lblLineSegment1.TabIndex = 14;
      this.lblLineSegment1.Text = "~LineSegment1 Operator Name:";
      // 
      // lblLineSegment2
      // 
      this.lblLineSegment2.AutoSize = true;
      this.lblLineSegment2.Location = new System.Drawing.Point(261, 4);
      this.lblLineSegment2.Name = "lblLineSegment2";
      this.lblLineSegment2.Size = new System.Drawing.Size(160, 13);
      this.lblLineSegment2.TabIndex = 15;
      this.lblLineSegment2.Text = "~LineSegment2 Operator Name:";
      // 
      // cboLineSegment2
      // 
      this.cboLineSegment2.FormattingEnabled = true;
      this.cboLineSegment2.Location = new System.Drawing.Point(264, 20);
      this.cboLineSegment2.Name = "cboLineSegment2";
      this.cboLineSegment2.Size = new System.Drawing.Size(195, 21);
      this.cboLineSegment2.TabIndex = 16;
      this.cboLineSegment2.SelectedIndexChanged += new System.EventHandler(this.cboPointOperators2_SelectedIndexChanged);
      // 
      // numYMax
      // 
      this.mElectricProvider.SetElectric(this.numYMax, true);
      this.numYMax.Location = new System.Drawing.Point(150, 47);
      this.numYMax.Name = "numYMax";
      this.mPropertyProvider.SetPath(this.numYMax, "YTolerance.Max");
      this.numYMax.Size = new System.Drawing.Size(62, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numYMax, Cognex.VisionPro.CogSubjectInUseModeConstants.UseWhenSubjectInUseIsTrue);
      this.numYMax.TabIndex = 43;
      // 
      // numYMin
      // 
      this.mElectricProvider.SetElectric(this.numYMin, true);
      this.numYMin.Location = new System.Drawing.Point(72, 47);
      this.numYMin.Name = "numYMin";
      this.mPropertyProvider.SetPath(this.numYMin, "YTolerance.Min");
      this.numYMin.Size = new System.Drawing.Size(62, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numYMin, Cognex.VisionPro.CogSubjectInUseModeConstants.UseWhenSubjectInUseIsTrue);
      this.numYMin.TabIndex = 42;
      // 
      // numXMax
      // 
      this.mElectricProvider.SetElectric(this.numXMax, true);
      this.numXMax.Location = new System.Drawing.Point(150, 27);
      this.numXMax.Name = "numXMax";
      this.mPropertyProvider.SetPath(this.numXMax, "XTolerance.Max");
      this.numXMax.Size = new System.Drawing.Size(62, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numXMax, Cognex.VisionPro.CogSubjectInUseModeConstants.UseWhenSubjectInUseIsTrue);
      this.numXMax.TabIndex = 41;
      // 
      // numXMin
      // 
      this.mElectricProvider.SetElectric(this.numXMin, true);
      this.numXMin.Location = new System.Drawing.Point(72, 27);
      this.numXMin.Name = "numXMin";
      this.mPropertyProvider.SetPath(this.numXMin, "XTolerance.Min");
      this.numXMin.Size = new System.Drawing.Size(62, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numXMin, Cognex.VisionPro.CogSubjectInUseModeConstants.UseWhenSubjectInUseIsTrue);
      this.numXMin.TabIndex = 40;
      // 
      // chkYEnable
      // 
      this.chkYEnable.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkYEnable, true);
      this.chkYEnable.Location = new System.Drawing.Point(6, 47);
      this.chkYEnable.Name = "chkYEnable";
      this.mPropertyProvider.SetPath(this.chkYEnable, "YTolerance.Enabled");
      this.chkYEnable.Size = new System.Drawing.Size(40, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkYEnable, Cognex.VisionPro.CogSubjectInUseModeConstants.UseWhenSubjectInUseIsTrue);
      this.chkYEnable.TabIndex = 39;
      this.chkYEnable.Text = "~Y";
      this.chkYEnable.UseVisualStyleBackColor = true;
      // 
      // chkXEnable
      // 
      this.chkXEnable.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkXEnable, true);
      this.chkXEnable.Location = new System.Drawing.Point(6, 27);
      this.chkXEnable.Name = "chkXEnable";
      this.mPropertyProvider.SetPath(this.chkXEnable, "XTolerance.Enabled");
      this.chkXEnable.Size = new System.Drawing.Size(40, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkXEnable, Cognex.VisionPro.CogSubjectInUseModeConstants.UseWhenSubjectInUseIsTrue);
      this.chkXEnable.TabIndex = 38;
      this.chkXEnable.Text = "~X";
      this.chkXEnable.UseVisualStyleBackColor = true;
      // 
      // lblMax
      // 
      this.lblMax.AutoSize = true;
      this.lblMax.Location = new System.Drawing.Point(150, 11);
      this.lblMax.Name = "lblMax";
      this.lblMax.Size = new System.Drawing.Size(34, 13);
      this.lblMax.TabIndex = 37;
      this.lblMax.Text = "~Max";
      // 
      // lblMin
      // 
      this.lblMin.AutoSize = true;
      this.lblMin.Location = new System.Drawing.Point(75, 11);
      this.lblMin.Name = "lblMin";
      this.lblMin.Size = new System.Drawing.Size(31, 13);
      this.lblMin.TabIndex = 36;
      this.lblMin.Text = "~Min";
      // 
      // grpTolerances
      // 
      this.grpTolerances.Controls.Add(this.lblMax);
      this.grpTolerances.Controls.Add(this.numYMax);
      this.grpTolerances.Controls.Add(this.numYMin);
      this.grpTolerances.Controls.Add(this.lblMin);
      this.grpTolerances.Controls.Add(this.chkXEnable);
      this.grpTolerances.Controls.Add(this.chkYEnable);
      this.grpTolerances.Controls.Add(this.numXMax);
      this.grpTolerances.Controls.Add(this.numXMin);
      this.grpTolerances.Location = new System.Drawing.Point(12, 79);
      this.grpTolerances.Name = "grpTolerances";
      this.grpTolerances.Size = new System.Drawing.Size(221, 78);
      this.grpTolerances.TabIndex = 44;
      this.grpTolerances.TabStop = false;
      this.grpTolerances.Text = "~Tolerances";      
      // 
      // Cog3DRangeImageCrossSectionIntersectLineLineEditV2
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.grpTolerances);
      this.Controls.Add(this.cboLineSegment2);
      this.Controls.Add(this.lblLineSegment2);
      this.Controls.Add(this.lblLineSegment1);
      this.Controls.Add(this.cboLineSegment1);
      this.Name = "Cog3DRangeImageCrossSectionIntersectLineLineEditV2";
      this.Size = new System.Drawing.Size(472, 277);
      this.grpTolerances.ResumeLayout(false);
      this.grpTolerances.PerformLayout();
      this.ResumeLayout(false);     
      this.PerformLayout();	
		}

		#endregion

    private System.Windows.Forms.ComboBox cboLineSegment1;
    private System.Windows.Forms.Label lblLineSegment1;
    private System.Windows.Forms.Label lblLineSegment2;
    private System.Windows.Forms.ComboBox cboLineSegment2;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numYMax;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numYMin;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numXMax;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numXMin;
    private System.Windows.Forms.CheckBox chkYEnable;
    private System.Windows.Forms.CheckBox chkXEnable;
    private System.Windows.Forms.Label lblMax;
    private System.Windows.Forms.Label lblMin;
    private System.Windows.Forms.GroupBox grpTolerances;
	}
}
