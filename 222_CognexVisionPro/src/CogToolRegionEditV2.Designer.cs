using Cognex.VisionPro;
namespace Cognex.VisionPro {
    /// <summary>
    /// A common graphical user interface for a region.
    /// </summary>
    public partial class CogToolRegionEditV2 {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;
        private Cognex.VisionPro.CogRegionEditV2 mCogRegionEditV2;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			mCogRegionEditV2 = new CogRegionEditV2();
			SuspendLayout();
			// 
			// mCogRegionEditV2
			// 
			mCogRegionEditV2.AllowedShapes = CogRegionEditAllowedShapeConstants.All;
			mCogRegionEditV2.Location = new System.Drawing.Point(0, 0);
            mCogRegionEditV2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			mCogRegionEditV2.MaximumSize = new System.Drawing.Size(224, 268);
			mCogRegionEditV2.MinimumSize = new System.Drawing.Size(224, 268);
			mCogRegionEditV2.Name = "mCogRegionEditV2";
			mCogRegionEditV2.Size = new System.Drawing.Size(224, 268);
			mCogRegionEditV2.TabIndex = 0;
			mCogRegionEditV2.SubjectChanged += mCogRegionEditV2_SubjectChanged;
            // 
            // CogToolRegionEditV2
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(mCogRegionEditV2);
            Name = "CogToolRegionEditV2"; 
            Size = new System.Drawing.Size(224, 268);
            ResumeLayout(false);
		}



    }
}
