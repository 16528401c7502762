namespace Cognex.VisionPro.Blob
{
    partial class CogBlobSegmentationParamsEditV2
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
            this.cboSegmentationMode = new System.Windows.Forms.ComboBox();
            this.cboSegmentationModeLbl = new System.Windows.Forms.Label();
            this.cogBlobSegModeContainerEditV21 = new Cognex.VisionPro.Blob.CogBlobSegModeContainerEditV2();
            this.SuspendLayout();
            // 
            // cboSegmentationMode
            // 
            this.mElectricProvider.SetElectric(this.cboSegmentationMode, true);
            this.cboSegmentationMode.FormattingEnabled = true;
            this.cboSegmentationMode.Location = new System.Drawing.Point(16, 12);
            this.cboSegmentationMode.Name = "cboSegmentationMode";
            this.mPropertyProvider.SetPath(this.cboSegmentationMode, "Mode");
            this.cboSegmentationMode.Size = new System.Drawing.Size(209, 21);
            this.cboSegmentationMode.TabIndex = 0;
            // 
            // cboSegmentationModeLbl
            // 
            this.cboSegmentationModeLbl.AutoSize = true;
            this.cboSegmentationModeLbl.Location = new System.Drawing.Point(13, 0);
            this.cboSegmentationModeLbl.Name = "cboSegmentationModeLbl";
            this.cboSegmentationModeLbl.Size = new System.Drawing.Size(44, 13);
            this.cboSegmentationModeLbl.TabIndex = 1;
            this.cboSegmentationModeLbl.Text = "~Mode:";
            // 
            // cogBlobSegModeContainerEditV21
            // 
            this.cogBlobSegModeContainerEditV21.Location = new System.Drawing.Point(0, 34);
            this.cogBlobSegModeContainerEditV21.Name = "cogBlobSegModeContainerEditV21";
            this.cogBlobSegModeContainerEditV21.ShowToolTips = true;
            this.cogBlobSegModeContainerEditV21.Size = new System.Drawing.Size(245, 192);
            this.cogBlobSegModeContainerEditV21.TabIndex = 2;
            // 
            // CogBlobSegmentationParamsEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cogBlobSegModeContainerEditV21);
            this.Controls.Add(this.cboSegmentationMode);
            this.Controls.Add(this.cboSegmentationModeLbl);
            this.Name = "CogBlobSegmentationParamsEditV2";
            this.Size = new System.Drawing.Size(248, 254);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cboSegmentationMode;
        private System.Windows.Forms.Label cboSegmentationModeLbl;
        private Cognex.VisionPro.Blob.CogBlobSegModeContainerEditV2 cogBlobSegModeContainerEditV21;
    }
}
