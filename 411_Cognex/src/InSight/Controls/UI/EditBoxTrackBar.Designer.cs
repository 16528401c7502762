namespace Cognex.InSight.Controls.UI
{
    partial class EditBoxTrackBar
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.trackBarElement = new Telerik.WinControls.UI.RadTrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarElement)).BeginInit();
            this.SuspendLayout();
            // 
            // trackBarElement
            // 
            this.trackBarElement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trackBarElement.Location = new System.Drawing.Point(0, 0);
            this.trackBarElement.Name = "trackBarElement";
            this.trackBarElement.Size = new System.Drawing.Size(150, 37);
            this.trackBarElement.TabIndex = 0;
            // 
            // EditBoxTrackBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.trackBarElement);
            this.Name = "EditBoxTrackBar";
            this.Size = new System.Drawing.Size(150, 37);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarElement)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Telerik.WinControls.UI.RadTrackBar trackBarElement;
    }
}
