using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using System.Windows.Forms.Integration;

namespace Cognex.VisionPro3D
{
    /// <summary>Surface for presenting 3-D point cloud and range image data.</summary>
    /// <remarks>
    /// You use this class instead of the Cog3DDisplay WPF control when you are 
    /// developing a Windows Forms 2.0 application, and the definition and use of the two 
    /// classes largely parallels each other. See the 
    /// <i>VisionPro 3-D Vision Tool Guide</i> for more information.
    /// </remarks>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(Cog3DDisplayHost), "Cog3DDisplayHost.bmp")]
    public class Cog3DDisplayHost : UserControl
    {
        private Cognex.VisionPro.ICogChangedEvent CogChangedEvent;
        /// <summary>Host for the Cog3DDisplay WPF control.</summary>
        /// <remarks>
        /// You use this class instead of the Cog3DDisplay WPF control when you are 
        /// developing a Windows Forms 2.0 application, and the definition and use of the two 
        /// classes largely parallels each other. See the <i>VisionPro 3-D Vision 
        /// Tool Guide</i> for more information.
        /// </remarks>
        public Cog3DDisplayHost()
        {
            InitializeComponent();
        }
        /// <summary>The WPF control displayed in the Windows Forms host</summary>
        public Cognex.VisionPro3D.Cog3DDisplay HostedDisplay
        {
            // Returns the same Cog3DDisplay instance that InitializeComponent set as the
            // ElementHost child, so settings made on it show in this control.
            get { return mCog3DDisplay; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Docks the ElementHost to fill this control and makes the WPF display its child. Layout
        /// is suspended while sizes are set, so it runs once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.mCog3DDisplayElementHost = new System.Windows.Forms.Integration.ElementHost();
            this.mCog3DDisplay = new Cognex.VisionPro3D.Cog3DDisplay();

            this.SuspendLayout();
            // 
            // mCog3DDisplayElementHost
            // 
            this.mCog3DDisplayElementHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mCog3DDisplayElementHost.Location = new System.Drawing.Point(0, 0);
            this.mCog3DDisplayElementHost.Name = "mCog3DDisplayElementHost";
            this.mCog3DDisplayElementHost.Size = new System.Drawing.Size(425, 357);
            this.mCog3DDisplayElementHost.TabIndex = 0;
            this.mCog3DDisplayElementHost.Text = "mCog3DDisplayElementHost";
            this.mCog3DDisplayElementHost.Child = this.mCog3DDisplay;
            // 
            // Cog3DDisplayHost
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mCog3DDisplayElementHost);
            this.Name = "Cog3DDisplayHost";
            this.Size = new System.Drawing.Size(425, 357);
            this.ResumeLayout(false);
        }

        private ElementHost mCog3DDisplayElementHost;
        private Cog3DDisplay mCog3DDisplay;
        private System.ComponentModel.IContainer components;
    }
}
