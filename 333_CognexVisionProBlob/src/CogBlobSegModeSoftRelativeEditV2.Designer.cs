namespace Cognex.VisionPro.Blob
{
    partial class CogBlobSegModeSoftRelativeEditV2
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
            this.numSoftnessLbl = new System.Windows.Forms.Label();
            this.numSoftRelativeThresholdHighLbl = new System.Windows.Forms.Label();
            this.numSoftness = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numSoftRelativeThresholdHigh = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numSoftRelativeThresholdLowLbl = new System.Windows.Forms.Label();
            this.cboPolarityLbl = new System.Windows.Forms.Label();
            this.numSoftRelativeThresholdLow = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.cboPolarity = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.numTailHighLbl = new System.Windows.Forms.Label();
            this.numTailLowLbl = new System.Windows.Forms.Label();
            this.numTailHigh = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numTailLow = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // numSoftnessLbl
            // 
            this.numSoftnessLbl.AutoSize = true;
            this.numSoftnessLbl.Location = new System.Drawing.Point(13, 154);
            this.numSoftnessLbl.Name = "numSoftnessLbl";
            this.numSoftnessLbl.Size = new System.Drawing.Size(58, 13);
            this.numSoftnessLbl.TabIndex = 38;
            this.numSoftnessLbl.Text = "~Softness:";
            // 
            // numSoftRelativeThresholdHighLbl
            // 
            this.numSoftRelativeThresholdHighLbl.AutoSize = true;
            this.numSoftRelativeThresholdHighLbl.Location = new System.Drawing.Point(13, 75);
            this.numSoftRelativeThresholdHighLbl.Name = "numSoftRelativeThresholdHighLbl";
            this.numSoftRelativeThresholdHighLbl.Size = new System.Drawing.Size(89, 13);
            this.numSoftRelativeThresholdHighLbl.TabIndex = 37;
            this.numSoftRelativeThresholdHighLbl.Text = "~High Threshold:";
            // 
            // numSoftness
            // 
            this.mElectricProvider.SetElectric(this.numSoftness, true);
            this.numSoftness.Location = new System.Drawing.Point(177, 152);
            this.numSoftness.Maximum = 254;
            this.numSoftness.Minimum = 0;
            this.numSoftness.Name = "numSoftness";
            this.mPropertyProvider.SetPath(this.numSoftness, "Softness");
            this.numSoftness.Size = new System.Drawing.Size(48, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numSoftness, Cognex.VisionPro.CogSubjectInUseModeConstants.InUse);
            this.numSoftness.TabIndex = 34;
            // 
            // numSoftRelativeThresholdHigh
            // 
            this.mElectricProvider.SetElectric(this.numSoftRelativeThresholdHigh, true);
            this.numSoftRelativeThresholdHigh.Location = new System.Drawing.Point(177, 73);
            this.numSoftRelativeThresholdHigh.Maximum = 100;
            this.numSoftRelativeThresholdHigh.Minimum = 0;
            this.numSoftRelativeThresholdHigh.Name = "numSoftRelativeThresholdHigh";
            this.mPropertyProvider.SetPath(this.numSoftRelativeThresholdHigh, "SoftRelativeThresholdHigh");
            this.numSoftRelativeThresholdHigh.Size = new System.Drawing.Size(48, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numSoftRelativeThresholdHigh, Cognex.VisionPro.CogSubjectInUseModeConstants.InUse);
            this.numSoftRelativeThresholdHigh.TabIndex = 33;
            // 
            // numSoftRelativeThresholdLowLbl
            // 
            this.numSoftRelativeThresholdLowLbl.AutoSize = true;
            this.numSoftRelativeThresholdLowLbl.Location = new System.Drawing.Point(13, 49);
            this.numSoftRelativeThresholdLowLbl.Name = "numSoftRelativeThresholdLowLbl";
            this.numSoftRelativeThresholdLowLbl.Size = new System.Drawing.Size(87, 13);
            this.numSoftRelativeThresholdLowLbl.TabIndex = 36;
            this.numSoftRelativeThresholdLowLbl.Text = "~Low Threshold:";
            // 
            // cboPolarityLbl
            // 
            this.cboPolarityLbl.AutoSize = true;
            this.cboPolarityLbl.Location = new System.Drawing.Point(13, 6);
            this.cboPolarityLbl.Name = "cboPolarityLbl";
            this.cboPolarityLbl.Size = new System.Drawing.Size(51, 13);
            this.cboPolarityLbl.TabIndex = 35;
            this.cboPolarityLbl.Text = "~Polarity:";
            // 
            // numSoftRelativeThresholdLow
            // 
            this.mElectricProvider.SetElectric(this.numSoftRelativeThresholdLow, true);
            this.numSoftRelativeThresholdLow.Location = new System.Drawing.Point(177, 47);
            this.numSoftRelativeThresholdLow.Maximum = 100;
            this.numSoftRelativeThresholdLow.Minimum = 0;
            this.numSoftRelativeThresholdLow.Name = "numSoftRelativeThresholdLow";
            this.mPropertyProvider.SetPath(this.numSoftRelativeThresholdLow, "SoftRelativeThresholdLow");
            this.numSoftRelativeThresholdLow.Size = new System.Drawing.Size(48, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numSoftRelativeThresholdLow, Cognex.VisionPro.CogSubjectInUseModeConstants.InUse);
            this.numSoftRelativeThresholdLow.TabIndex = 32;
            // 
            // cboPolarity
            // 
            this.mElectricProvider.SetElectric(this.cboPolarity, true);
            this.cboPolarity.FormattingEnabled = true;
            this.cboPolarity.Location = new System.Drawing.Point(16, 20);
            this.cboPolarity.Name = "cboPolarity";
            this.mPropertyProvider.SetPath(this.cboPolarity, "Polarity");
            this.cboPolarity.Size = new System.Drawing.Size(209, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboPolarity, Cognex.VisionPro.CogSubjectInUseModeConstants.InUse);
            this.cboPolarity.TabIndex = 31;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(224, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(15, 13);
            this.label3.TabIndex = 41;
            this.label3.Text = "%";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(224, 75);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(15, 13);
            this.label1.TabIndex = 39;
            this.label1.Text = "%";
            // 
            // numTailHighLbl
            // 
            this.numTailHighLbl.AutoSize = true;
            this.numTailHighLbl.Location = new System.Drawing.Point(13, 129);
            this.numTailHighLbl.Name = "numTailHighLbl";
            this.numTailHighLbl.Size = new System.Drawing.Size(59, 13);
            this.numTailHighLbl.TabIndex = 47;
            this.numTailHighLbl.Text = "~High Tail:";
            // 
            // numTailLowLbl
            // 
            this.numTailLowLbl.AutoSize = true;
            this.numTailLowLbl.Location = new System.Drawing.Point(13, 103);
            this.numTailLowLbl.Name = "numTailLowLbl";
            this.numTailLowLbl.Size = new System.Drawing.Size(57, 13);
            this.numTailLowLbl.TabIndex = 46;
            this.numTailLowLbl.Text = "~Low Tail:";
            // 
            // numTailHigh
            // 
            this.mElectricProvider.SetElectric(this.numTailHigh, true);
            this.numTailHigh.Location = new System.Drawing.Point(177, 125);
            this.numTailHigh.Maximum = 100;
            this.numTailHigh.Minimum = 0;
            this.numTailHigh.Name = "numTailHigh";
            this.mPropertyProvider.SetPath(this.numTailHigh, "TailHigh");
            this.numTailHigh.Size = new System.Drawing.Size(48, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numTailHigh, Cognex.VisionPro.CogSubjectInUseModeConstants.InUse);
            this.numTailHigh.TabIndex = 43;
            // 
            // numTailLow
            // 
            this.mElectricProvider.SetElectric(this.numTailLow, true);
            this.numTailLow.Location = new System.Drawing.Point(177, 99);
            this.numTailLow.Maximum = 100;
            this.numTailLow.Minimum = 0;
            this.numTailLow.Name = "numTailLow";
            this.mPropertyProvider.SetPath(this.numTailLow, "TailLow");
            this.numTailLow.Size = new System.Drawing.Size(48, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numTailLow, Cognex.VisionPro.CogSubjectInUseModeConstants.InUse);
            this.numTailLow.TabIndex = 42;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(224, 129);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(15, 13);
            this.label4.TabIndex = 45;
            this.label4.Text = "%";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(224, 103);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(15, 13);
            this.label5.TabIndex = 44;
            this.label5.Text = "%";
            // 
            // CogBlobSegModeSoftRelativeEditV2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.numTailHighLbl);
            this.Controls.Add(this.numTailLowLbl);
            this.Controls.Add(this.numTailHigh);
            this.Controls.Add(this.numTailLow);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.numSoftnessLbl);
            this.Controls.Add(this.numSoftRelativeThresholdHighLbl);
            this.Controls.Add(this.numSoftness);
            this.Controls.Add(this.numSoftRelativeThresholdHigh);
            this.Controls.Add(this.numSoftRelativeThresholdLowLbl);
            this.Controls.Add(this.numSoftRelativeThresholdLow);
            this.Controls.Add(this.cboPolarity);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboPolarityLbl);
            this.Name = "CogBlobSegModeSoftRelativeEditV2";
            this.Size = new System.Drawing.Size(248, 197);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label numSoftnessLbl;
        private System.Windows.Forms.Label numSoftRelativeThresholdHighLbl;
        private VisionPro.Implementation.CogNumericUpDown numSoftness;
        private VisionPro.Implementation.CogNumericUpDown numSoftRelativeThresholdHigh;
        private System.Windows.Forms.Label numSoftRelativeThresholdLowLbl;
        private System.Windows.Forms.Label cboPolarityLbl;
        private VisionPro.Implementation.CogNumericUpDown numSoftRelativeThresholdLow;
        private System.Windows.Forms.ComboBox cboPolarity;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label numTailHighLbl;
        private System.Windows.Forms.Label numTailLowLbl;
        private VisionPro.Implementation.CogNumericUpDown numTailHigh;
        private VisionPro.Implementation.CogNumericUpDown numTailLow;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
    }
}
