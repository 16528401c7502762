namespace Cognex.VisionPro3D
{
	partial class Cog3DRangeImageCrossSectionLineSegmentPointPointEditV2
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
      this.cboPoint1 = new System.Windows.Forms.ComboBox();
      this.lblPoint1 = new System.Windows.Forms.Label();
      this.lblPoint2 = new System.Windows.Forms.Label();
      this.cboPoint2 = new System.Windows.Forms.ComboBox();
      this.grpTolerances = new System.Windows.Forms.GroupBox();
      this.lblMax = new System.Windows.Forms.Label();
      this.btnAngleMax = new Cognex.VisionPro.Implementation.CogDegRadButton();
      this.lblMin = new System.Windows.Forms.Label();
      this.btnAngleMin = new Cognex.VisionPro.Implementation.CogDegRadButton();
      this.chkAngleEnable = new System.Windows.Forms.CheckBox();
      this.numAngleMax = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.numAngleMin = new Cognex.VisionPro.Implementation.CogNumericUpDown();      
      this.grpTolerances.SuspendLayout();
      this.SuspendLayout();
      // 
      // cboPoint1
      // 
      this.cboPoint1.FormattingEnabled = true;
      this.cboPoint1.Location = new System.Drawing.Point(12, 20);
      this.cboPoint1.Name = "cboPoint1";
      this.cboPoint1.Size = new System.Drawing.Size(195, 21);
      this.cboPoint1.TabIndex = 13;
      this.cboPoint1.SelectedIndexChanged += new System.EventHandler(this.cboPointOperators1_SelectedIndexChanged);
      // 
      // lblPoint1
      // 
      this.lblPoint1.AutoSize = true;
      this.lblPoint1.Location = new System.Drawing.Point(9, 4);
      this.lblPoint1.Name = "lblPoint1";
      this.lblPoint1.Size = new System.Drawing.Size(122, 13);
      this.lblPoint1.TabIndex = 14;
      this.lblPoint1.Text = "~Point1 Operator Name:";
      // 
      // lblPoint2
      // 
      this.lblPoint2.AutoSize = true;
      this.lblPoint2.Location = new System.Drawing.Point(261, 4);
      this.lblPoint2.Name = "lblPoint2";
      this.lblPoint2.Size = new System.Drawing.Size(122, 13);
      this.lblPoint2.TabIndex = 15;
      this.lblPoint2.Text = "~Point2 Operator Name:";
      // 
      // cboPoint2
      // 
      this.cboPoint2.FormattingEnabled = true;
      this.cboPoint2.Location = new System.Drawing.Point(264, 20);
      this.cboPoint2.Name = "cboPoint2";
      this.cboPoint2.Size = new System.Drawing.Size(195, 21);
      this.cboPoint2.TabIndex = 16;
      this.cboPoint2.SelectedIndexChanged += new System.EventHandler(this.cboPointOperators2_SelectedIndexChanged);
      // 
      // grpTolerances
      // 
      this.grpTolerances.Controls.Add(this.lblMax);
      this.grpTolerances.Controls.Add(this.btnAngleMax);
      this.grpTolerances.Controls.Add(this.lblMin);
      this.grpTolerances.Controls.Add(this.btnAngleMin);
      this.grpTolerances.Controls.Add(this.chkAngleEnable);
      this.grpTolerances.Controls.Add(this.numAngleMax);
      this.grpTolerances.Controls.Add(this.numAngleMin);      
      this.grpTolerances.Location = new System.Drawing.Point(12, 92);
      this.grpTolerances.Name = "grpTolerances";
      this.grpTolerances.Size = new System.Drawing.Size(217, 84);
      this.grpTolerances.TabIndex = 45;
      this.grpTolerances.TabStop = false;
      this.grpTolerances.Text = "~Tolerances";
      // 
      // lblMax
      // 
      this.lblMax.AutoSize = true;
      this.lblMax.Location = new System.Drawing.Point(150, 11);
      this.lblMax.Name = "lblMax";
      this.lblMax.Size = new System.Drawing.Size(34, 13);
      this.lblMax.TabIndex = 29;
      this.lblMax.Text = "~Max";
      // 
      // btnAngleMax
      // 
      this.btnAngleMax.Location = new System.Drawing.Point(150, 49);
      this.btnAngleMax.Name = "btnAngleMax";
      this.btnAngleMax.Size = new System.Drawing.Size(37, 23);
      this.btnAngleMax.TabIndex = 31;
      this.btnAngleMax.UseVisualStyleBackColor = true;
      // 
      // lblMin
      // 
      this.lblMin.AutoSize = true;
      this.lblMin.Location = new System.Drawing.Point(75, 11);
      this.lblMin.Name = "lblMin";
      this.lblMin.Size = new System.Drawing.Size(31, 13);
      this.lblMin.TabIndex = 28;
      this.lblMin.Text = "~Min";
      // 
      // btnAngleMin
      // 
      this.btnAngleMin.Location = new System.Drawing.Point(72, 49);
      this.btnAngleMin.Name = "btnAngleMin";
      this.btnAngleMin.Size = new System.Drawing.Size(37, 23);
      this.btnAngleMin.TabIndex = 30;
      this.btnAngleMin.UseVisualStyleBackColor = true;
      // 
      // chkAngleEnable
      // 
      this.chkAngleEnable.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkAngleEnable, true);
      this.chkAngleEnable.Location = new System.Drawing.Point(7, 30);
      this.chkAngleEnable.Name = "chkAngleEnable";
      this.mPropertyProvider.SetPath(this.chkAngleEnable, "AngleTolerance.Enabled");
      this.chkAngleEnable.Size = new System.Drawing.Size(60, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkAngleEnable, Cognex.VisionPro.CogSubjectInUseModeConstants.UseWhenSubjectInUseIsTrue);
      this.chkAngleEnable.TabIndex = 25;
      this.chkAngleEnable.Text = "~Angle";
      this.chkAngleEnable.UseVisualStyleBackColor = true;
      // 
      // numAngleMax
      // 
      this.mElectricProvider.SetElectric(this.numAngleMax, true);
      this.numAngleMax.Location = new System.Drawing.Point(150, 27);
      this.numAngleMax.Name = "numAngleMax";
      this.mPropertyProvider.SetPath(this.numAngleMax, "AngleTolerance.Max");
      this.numAngleMax.Size = new System.Drawing.Size(58, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numAngleMax, Cognex.VisionPro.CogSubjectInUseModeConstants.UseWhenSubjectInUseIsTrue);
      this.numAngleMax.TabIndex = 27;
      // 
      // numAngleMin
      // 
      this.mElectricProvider.SetElectric(this.numAngleMin, true);
      this.numAngleMin.Location = new System.Drawing.Point(72, 27);
      this.numAngleMin.Name = "numAngleMin";
      this.mPropertyProvider.SetPath(this.numAngleMin, "AngleTolerance.Min");
      this.numAngleMin.Size = new System.Drawing.Size(62, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numAngleMin, Cognex.VisionPro.CogSubjectInUseModeConstants.UseWhenSubjectInUseIsTrue);
      this.numAngleMin.TabIndex = 26;
      // 
      // Cog3DRangeImageCrossSectionLineSegmentPointPointEditV2
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.grpTolerances);
      this.Controls.Add(this.cboPoint2);
      this.Controls.Add(this.lblPoint2);
      this.Controls.Add(this.lblPoint1);
      this.Controls.Add(this.cboPoint1);
      this.Name = "Cog3DRangeImageCrossSectionLineSegmentPointPointEditV2";
      this.Size = new System.Drawing.Size(472, 277);
      this.grpTolerances.ResumeLayout(false);
      this.grpTolerances.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
		}

		#endregion

    private System.Windows.Forms.ComboBox cboPoint1;
    private System.Windows.Forms.Label lblPoint1;
    private System.Windows.Forms.Label lblPoint2;
    private System.Windows.Forms.ComboBox cboPoint2;
    private System.Windows.Forms.GroupBox grpTolerances;
    private System.Windows.Forms.Label lblMax;
    private Cognex.VisionPro.Implementation.CogDegRadButton btnAngleMax;
    private System.Windows.Forms.Label lblMin;
    private Cognex.VisionPro.Implementation.CogDegRadButton btnAngleMin;
    private System.Windows.Forms.CheckBox chkAngleEnable;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numAngleMax;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numAngleMin;    
	}
}
