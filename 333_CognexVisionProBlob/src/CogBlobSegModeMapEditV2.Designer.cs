namespace Cognex.VisionPro.Blob
{
    partial class CogBlobSegModeMapEditV2
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SaveFileDialog mSaveFileDialog;
        private System.Windows.Forms.OpenFileDialog mOpenFileDialog;
        private System.Windows.Forms.Label lblNumScalingValue;
        private Cognex.VisionPro.Implementation.CogNumericUpDown nudScalingValue;
        private System.Windows.Forms.GroupBox grpMap;
        private System.Windows.Forms.Button btnDefault8;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.Label lblSizedFor;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnDefault16;
        private System.Windows.Forms.Button btnLoad;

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
            this.lblNumScalingValue = new System.Windows.Forms.Label();
            this.nudScalingValue = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.grpMap = new System.Windows.Forms.GroupBox();
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDefault16 = new System.Windows.Forms.Button();
            this.btnDefault8 = new System.Windows.Forms.Button();
            this.lblSize = new System.Windows.Forms.Label();
            this.lblSizedFor = new System.Windows.Forms.Label();
            this.grpMap.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblNumScalingValue
            // 
            this.lblNumScalingValue.AutoSize = true;
            this.lblNumScalingValue.Location = new System.Drawing.Point(18, 153);
            this.lblNumScalingValue.Name = "lblNumScalingValue";
            this.lblNumScalingValue.Size = new System.Drawing.Size(82, 13);
            this.lblNumScalingValue.TabIndex = 1;
            this.lblNumScalingValue.Text = "~Scaling Value:";
            // 
            // nudScalingValue
            // 
            this.nudScalingValue.BackColor = System.Drawing.SystemColors.Window;
            this.mElectricProvider.SetElectric(this.nudScalingValue, true);
            this.nudScalingValue.Location = new System.Drawing.Point(160, 146);
            this.nudScalingValue.Maximum = 255D;
            this.nudScalingValue.Minimum = 1D;
            this.nudScalingValue.Name = "nudScalingValue";
            this.mPropertyProvider.SetPath(this.nudScalingValue, "ScalingValue");
            this.nudScalingValue.Size = new System.Drawing.Size(62, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.nudScalingValue, Cognex.VisionPro.CogSubjectInUseModeConstants.ReadOnly);
            this.nudScalingValue.TabIndex = 2;
            this.nudScalingValue.Value = 1D;
            // 
            // grpMap
            // 
            this.grpMap.Controls.Add(this.btnLoad);
            this.grpMap.Controls.Add(this.btnSave);
            this.grpMap.Controls.Add(this.btnDefault16);
            this.grpMap.Controls.Add(this.btnDefault8);
            this.grpMap.Controls.Add(this.lblSize);
            this.grpMap.Controls.Add(this.lblSizedFor);
            this.grpMap.Location = new System.Drawing.Point(8, 10);
            this.grpMap.Name = "grpMap";
            this.grpMap.Size = new System.Drawing.Size(230, 130);
            this.grpMap.TabIndex = 3;
            this.grpMap.TabStop = false;
            this.grpMap.Text = "~Map";
            // 
            // btnLoad
            // 
            this.mElectricProvider.SetElectric(this.btnLoad, true);
            this.btnLoad.Location = new System.Drawing.Point(125, 85);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(96, 30);
            this.btnLoad.TabIndex = 5;
            this.btnLoad.Text = "~Load";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(13, 85);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(96, 30);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "~Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDefault16
            // 
            this.mElectricProvider.SetElectric(this.btnDefault16, true);
            this.btnDefault16.Location = new System.Drawing.Point(125, 45);
            this.btnDefault16.Name = "btnDefault16";
            this.btnDefault16.Size = new System.Drawing.Size(96, 30);
            this.btnDefault16.TabIndex = 3;
            this.btnDefault16.Text = "~Default 16";
            this.btnDefault16.UseVisualStyleBackColor = true;
            this.btnDefault16.Click += new System.EventHandler(this.btnDefault16_Click);
            // 
            // btnDefault8
            // 
            this.mElectricProvider.SetElectric(this.btnDefault8, true);
            this.btnDefault8.Location = new System.Drawing.Point(13, 45);
            this.btnDefault8.Name = "btnDefault8";
            this.btnDefault8.Size = new System.Drawing.Size(96, 30);
            this.btnDefault8.TabIndex = 2;
            this.btnDefault8.Text = "~Default 8";
            this.btnDefault8.UseVisualStyleBackColor = true;
            this.btnDefault8.Click += new System.EventHandler(this.btnDefault8_Click);
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.Location = new System.Drawing.Point(80, 22);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(13, 13);
            this.lblSize.TabIndex = 1;
            this.lblSize.Text = "8";
            // 
            // lblSizedFor
            // 
            this.lblSizedFor.AutoSize = true;
            this.lblSizedFor.Location = new System.Drawing.Point(13, 22);
            this.lblSizedFor.Name = "lblSizedFor";
            this.lblSizedFor.Size = new System.Drawing.Size(61, 13);
            this.lblSizedFor.TabIndex = 0;
            this.lblSizedFor.Text = "~Sized For:";
            // 
            // CogBlobSegModeMapEditV2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grpMap);
            this.Controls.Add(this.nudScalingValue);
            this.Controls.Add(this.lblNumScalingValue);
            this.Name = "CogBlobSegModeMapEditV2";
            this.grpMap.ResumeLayout(false);
            this.grpMap.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
