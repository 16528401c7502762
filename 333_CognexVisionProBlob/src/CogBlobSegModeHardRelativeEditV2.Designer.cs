namespace Cognex.VisionPro.Blob
{
    partial class CogBlobSegModeHardRelativeEditV2
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label numHardRelativeThresholdLbl;
        private System.Windows.Forms.Label cboPolarityLbl;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numHardRelativeThreshold;
        private System.Windows.Forms.ComboBox cboPolarity;
        private System.Windows.Forms.Label numTailHighLbl;
        private System.Windows.Forms.Label numTailLowLbl;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numTailHigh;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numTailLow;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Designer generated code
        
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.numHardRelativeThresholdLbl = new System.Windows.Forms.Label();
            this.cboPolarityLbl = new System.Windows.Forms.Label();
            this.numHardRelativeThreshold = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.cboPolarity = new System.Windows.Forms.ComboBox();
            this.numTailHighLbl = new System.Windows.Forms.Label();
            this.numTailLowLbl = new System.Windows.Forms.Label();
            this.numTailHigh = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numTailLow = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // numHardRelativeThresholdLbl
            // 
            this.numHardRelativeThresholdLbl.AutoSize = true;
            this.numHardRelativeThresholdLbl.Location = new System.Drawing.Point(13, 49);
            this.numHardRelativeThresholdLbl.Name = "numHardRelativeThresholdLbl";
            this.numHardRelativeThresholdLbl.Size = new System.Drawing.Size(64, 13);
            this.numHardRelativeThresholdLbl.TabIndex = 7;
            this.numHardRelativeThresholdLbl.Text = "~Threshold:";
            // 
            // cboPolarityLbl
            // 
            this.cboPolarityLbl.AutoSize = true;
            this.cboPolarityLbl.Location = new System.Drawing.Point(13, 6);
            this.cboPolarityLbl.Name = "cboPolarityLbl";
            this.cboPolarityLbl.Size = new System.Drawing.Size(51, 13);
            this.cboPolarityLbl.TabIndex = 6;
            this.cboPolarityLbl.Text = "~Polarity:";
            // 
            // numHardRelativeThreshold
            // 
            this.mElectricProvider.SetElectric(this.numHardRelativeThreshold, true);
            this.numHardRelativeThreshold.Location = new System.Drawing.Point(177, 47);
            this.numHardRelativeThreshold.Maximum = 100D;
            this.numHardRelativeThreshold.Minimum = 0D;
            this.numHardRelativeThreshold.Name = "numHardRelativeThreshold";
            this.mPropertyProvider.SetPath(this.numHardRelativeThreshold, "HardRelativeThreshold");
            this.numHardRelativeThreshold.Size = new System.Drawing.Size(48, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numHardRelativeThreshold, Cognex.VisionPro.CogSubjectInUseModeConstants.ReadOnly);
            this.numHardRelativeThreshold.TabIndex = 5;
            // 
            // cboPolarity
            // 
            this.mElectricProvider.SetElectric(this.cboPolarity, true);
            this.cboPolarity.FormattingEnabled = true;
            this.cboPolarity.Location = new System.Drawing.Point(16, 20);
            this.cboPolarity.Name = "cboPolarity";
            this.mPropertyProvider.SetPath(this.cboPolarity, "Polarity");
            this.cboPolarity.Size = new System.Drawing.Size(209, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboPolarity, Cognex.VisionPro.CogSubjectInUseModeConstants.ReadOnly);
            this.cboPolarity.TabIndex = 4;
            // 
            // numTailHighLbl
            // 
            this.numTailHighLbl.AutoSize = true;
            this.numTailHighLbl.Location = new System.Drawing.Point(13, 101);
            this.numTailHighLbl.Name = "numTailHighLbl";
            this.numTailHighLbl.Size = new System.Drawing.Size(59, 13);
            this.numTailHighLbl.TabIndex = 19;
            this.numTailHighLbl.Text = "~High Tail:";
            // 
            // numTailLowLbl
            // 
            this.numTailLowLbl.AutoSize = true;
            this.numTailLowLbl.Location = new System.Drawing.Point(13, 75);
            this.numTailLowLbl.Name = "numTailLowLbl";
            this.numTailLowLbl.Size = new System.Drawing.Size(57, 13);
            this.numTailLowLbl.TabIndex = 18;
            this.numTailLowLbl.Text = "~Low Tail:";
            // 
            // numTailHigh
            // 
            this.mElectricProvider.SetElectric(this.numTailHigh, true);
            this.numTailHigh.Location = new System.Drawing.Point(177, 99);
            this.numTailHigh.Maximum = 100D;
            this.numTailHigh.Minimum = 0D;
            this.numTailHigh.Name = "numTailHigh";
            this.mPropertyProvider.SetPath(this.numTailHigh, "TailHigh");
            this.numTailHigh.Size = new System.Drawing.Size(48, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numTailHigh, Cognex.VisionPro.CogSubjectInUseModeConstants.ReadOnly);
            this.numTailHigh.TabIndex = 15;
            // 
            // numTailLow
            // 
            this.mElectricProvider.SetElectric(this.numTailLow, true);
            this.numTailLow.Location = new System.Drawing.Point(177, 73);
            this.numTailLow.Maximum = 100D;
            this.numTailLow.Minimum = 0D;
            this.numTailLow.Name = "numTailLow";
            this.mPropertyProvider.SetPath(this.numTailLow, "TailLow");
            this.numTailLow.Size = new System.Drawing.Size(48, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numTailLow, Cognex.VisionPro.CogSubjectInUseModeConstants.ReadOnly);
            this.numTailLow.TabIndex = 14;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(224, 101);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(15, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "%";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(224, 75);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(15, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "%";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(224, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(15, 13);
            this.label3.TabIndex = 20;
            this.label3.Text = "%";
            // 
            // CogBlobSegModeHardRelativeEditV2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.numTailHighLbl);
            this.Controls.Add(this.numTailLowLbl);
            this.Controls.Add(this.numTailHigh);
            this.Controls.Add(this.numTailLow);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numHardRelativeThresholdLbl);
            this.Controls.Add(this.numHardRelativeThreshold);
            this.Controls.Add(this.cboPolarity);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cboPolarityLbl);
            this.Name = "CogBlobSegModeHardRelativeEditV2";
            this.Size = new System.Drawing.Size(269, 155);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
