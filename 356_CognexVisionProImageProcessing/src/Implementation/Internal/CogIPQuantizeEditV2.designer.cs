namespace Cognex.VisionPro.ImageProcessing.Implementation.Internal
{
	partial class CogIPQuantizeEditV2
		: Cognex.VisionPro.CogEditControlBaseV2
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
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
            this.grpQuantizationLevels = new System.Windows.Forms.GroupBox();
            this.radQuantizeLevel6 = new System.Windows.Forms.RadioButton();
            this.radQuantizeLevel5 = new System.Windows.Forms.RadioButton();
            this.radQuantizeLevel4 = new System.Windows.Forms.RadioButton();
            this.radQuantizeLevel3 = new System.Windows.Forms.RadioButton();
            this.radQuantizeLevel2 = new System.Windows.Forms.RadioButton();
            this.radQuantizeLevel1 = new System.Windows.Forms.RadioButton();
            this.radQuantizeLevel = new System.Windows.Forms.RadioButton();
            this.grpQuantizationLevels.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpQuantizationLevels
            // 
            this.grpQuantizationLevels.Controls.Add(this.radQuantizeLevel6);
            this.grpQuantizationLevels.Controls.Add(this.radQuantizeLevel5);
            this.grpQuantizationLevels.Controls.Add(this.radQuantizeLevel4);
            this.grpQuantizationLevels.Controls.Add(this.radQuantizeLevel3);
            this.grpQuantizationLevels.Controls.Add(this.radQuantizeLevel2);
            this.grpQuantizationLevels.Controls.Add(this.radQuantizeLevel1);
            this.grpQuantizationLevels.Controls.Add(this.radQuantizeLevel);
            this.grpQuantizationLevels.Location = new System.Drawing.Point(8, 8);
            this.grpQuantizationLevels.Name = "grpQuantizationLevels";
            this.grpQuantizationLevels.Size = new System.Drawing.Size(305, 148);
            this.grpQuantizationLevels.TabIndex = 0;
            this.grpQuantizationLevels.TabStop = false;
            this.grpQuantizationLevels.Text = "~Number of Quantization Levels";
            // 
            // radQuantizeLevel6
            // 
            this.radQuantizeLevel6.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radQuantizeLevel6, true);
            this.mElectricProvider.SetElectricIconHidden(this.radQuantizeLevel6, true);
            this.radQuantizeLevel6.Location = new System.Drawing.Point(17, 118);
            this.radQuantizeLevel6.Name = "radQuantizeLevel6";
            this.mPropertyProvider.SetPath(this.radQuantizeLevel6, "Levels");
            this.radQuantizeLevel6.Size = new System.Drawing.Size(50, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radQuantizeLevel6, Cognex.VisionPro.CogSubjectInUseModeConstants.InputImageDomainOnly);
            this.radQuantizeLevel6.TabIndex = 0;
            this.radQuantizeLevel6.Text = "~128";
            this.radQuantizeLevel6.UseVisualStyleBackColor = true;
            this.mPropertyProvider.SetValue(this.radQuantizeLevel6, 6);
            // 
            // radQuantizeLevel5
            // 
            this.radQuantizeLevel5.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radQuantizeLevel5, true);
            this.mElectricProvider.SetElectricIconHidden(this.radQuantizeLevel5, true);
            this.radQuantizeLevel5.Location = new System.Drawing.Point(17, 102);
            this.radQuantizeLevel5.Name = "radQuantizeLevel5";
            this.mPropertyProvider.SetPath(this.radQuantizeLevel5, "Levels");
            this.radQuantizeLevel5.Size = new System.Drawing.Size(44, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radQuantizeLevel5, Cognex.VisionPro.CogSubjectInUseModeConstants.InputImageDomainOnly);
            this.radQuantizeLevel5.TabIndex = 0;
            this.radQuantizeLevel5.Text = "~64";
            this.radQuantizeLevel5.UseVisualStyleBackColor = true;
            this.mPropertyProvider.SetValue(this.radQuantizeLevel5, 5);
            // 
            // radQuantizeLevel4
            // 
            this.radQuantizeLevel4.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radQuantizeLevel4, true);
            this.mElectricProvider.SetElectricIconHidden(this.radQuantizeLevel4, true);
            this.radQuantizeLevel4.Location = new System.Drawing.Point(17, 86);
            this.radQuantizeLevel4.Name = "radQuantizeLevel4";
            this.mPropertyProvider.SetPath(this.radQuantizeLevel4, "Levels");
            this.radQuantizeLevel4.Size = new System.Drawing.Size(44, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radQuantizeLevel4, Cognex.VisionPro.CogSubjectInUseModeConstants.InputImageDomainOnly);
            this.radQuantizeLevel4.TabIndex = 0;
            this.radQuantizeLevel4.Text = "~32";
            this.radQuantizeLevel4.UseVisualStyleBackColor = true;
            this.mPropertyProvider.SetValue(this.radQuantizeLevel4, 4);
            // 
            // radQuantizeLevel3
            // 
            this.radQuantizeLevel3.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radQuantizeLevel3, true);
            this.mElectricProvider.SetElectricIconHidden(this.radQuantizeLevel3, true);
            this.radQuantizeLevel3.Location = new System.Drawing.Point(17, 70);
            this.radQuantizeLevel3.Name = "radQuantizeLevel3";
            this.mPropertyProvider.SetPath(this.radQuantizeLevel3, "Levels");
            this.radQuantizeLevel3.Size = new System.Drawing.Size(44, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radQuantizeLevel3, Cognex.VisionPro.CogSubjectInUseModeConstants.InputImageDomainOnly);
            this.radQuantizeLevel3.TabIndex = 0;
            this.radQuantizeLevel3.Text = "~16";
            this.radQuantizeLevel3.UseVisualStyleBackColor = true;
            this.mPropertyProvider.SetValue(this.radQuantizeLevel3, 3);
            // 
            // radQuantizeLevel2
            // 
            this.radQuantizeLevel2.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radQuantizeLevel2, true);
            this.mElectricProvider.SetElectricIconHidden(this.radQuantizeLevel2, true);
            this.radQuantizeLevel2.Location = new System.Drawing.Point(17, 54);
            this.radQuantizeLevel2.Name = "radQuantizeLevel2";
            this.mPropertyProvider.SetPath(this.radQuantizeLevel2, "Levels");
            this.radQuantizeLevel2.Size = new System.Drawing.Size(38, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radQuantizeLevel2, Cognex.VisionPro.CogSubjectInUseModeConstants.InputImageDomainOnly);
            this.radQuantizeLevel2.TabIndex = 0;
            this.radQuantizeLevel2.Text = "~8";
            this.radQuantizeLevel2.UseVisualStyleBackColor = true;
            this.mPropertyProvider.SetValue(this.radQuantizeLevel2, 2);
            // 
            // radQuantizeLevel1
            // 
            this.radQuantizeLevel1.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radQuantizeLevel1, true);
            this.mElectricProvider.SetElectricIconHidden(this.radQuantizeLevel1, true);
            this.radQuantizeLevel1.Location = new System.Drawing.Point(17, 38);
            this.radQuantizeLevel1.Name = "radQuantizeLevel1";
            this.mPropertyProvider.SetPath(this.radQuantizeLevel1, "Levels");
            this.radQuantizeLevel1.Size = new System.Drawing.Size(38, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radQuantizeLevel1, Cognex.VisionPro.CogSubjectInUseModeConstants.InputImageDomainOnly);
            this.radQuantizeLevel1.TabIndex = 0;
            this.radQuantizeLevel1.Text = "~4";
            this.radQuantizeLevel1.UseVisualStyleBackColor = true;
            this.mPropertyProvider.SetValue(this.radQuantizeLevel1, 1);
            // 
            // radQuantizeLevel
            // 
            this.radQuantizeLevel.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radQuantizeLevel, true);
            this.radQuantizeLevel.Location = new System.Drawing.Point(17, 22);
            this.radQuantizeLevel.Name = "radQuantizeLevel";
            this.mPropertyProvider.SetPath(this.radQuantizeLevel, "Levels");
            this.radQuantizeLevel.Size = new System.Drawing.Size(38, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radQuantizeLevel, Cognex.VisionPro.CogSubjectInUseModeConstants.InputImageDomainOnly);
            this.radQuantizeLevel.TabIndex = 0;
            this.radQuantizeLevel.Text = "~2";
            this.radQuantizeLevel.UseVisualStyleBackColor = true;
            // 
            // CogIPQuantizeEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpQuantizationLevels);
            this.Name = "CogIPQuantizeEditV2";
            this.Size = new System.Drawing.Size(472, 184);
            this.grpQuantizationLevels.ResumeLayout(false);
            this.grpQuantizationLevels.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.RadioButton radQuantizeLevel6;
		private System.Windows.Forms.RadioButton radQuantizeLevel5;
		private System.Windows.Forms.RadioButton radQuantizeLevel4;
		private System.Windows.Forms.RadioButton radQuantizeLevel3;
		private System.Windows.Forms.RadioButton radQuantizeLevel2;
		private System.Windows.Forms.RadioButton radQuantizeLevel1;
		private System.Windows.Forms.RadioButton radQuantizeLevel;
		private System.Windows.Forms.GroupBox grpQuantizationLevels;

	}
}
