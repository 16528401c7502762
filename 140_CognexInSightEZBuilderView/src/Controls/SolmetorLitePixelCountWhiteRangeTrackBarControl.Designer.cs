namespace Cognex.InSight.EZBuilderView.Controls
{
    public partial class SolmetorLitePixelCountWhiteRangeTrackBarControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            this.Name = "SolmetorLiteIntGradientRangeTrackBar";
            this.Size = new System.Drawing.Size(150, 21);
            this.ResumeLayout(false);
        }
    }
}
