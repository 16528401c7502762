using System;
using System.Windows.Forms;
using Cognex.VisionPro;


namespace Cognex.VisionPro.QuickBuild
{
    public class SplashPanel : UserControl
    {
        public SplashPanel(bool useWaitCursor = true)
        {
            InitializeComponent();
            // This must follow InitializeComponent, which creates the labels and sets placeholder
            // text that would otherwise remain.
            lblVersion.Text = "Version " + CogMisc.VisionProReleaseNumber();
            lblCopyRight.Text = "Copyright \u00a9 " + CogMisc.VisionProCopyright();
            // InitializeComponent already sets this to true, so passing false is what clears it
            // here.
            pbBackgroundImage.UseWaitCursor = useWaitCursor;
            lblQuickBuild.UseWaitCursor = useWaitCursor;
            lblVisionPro.UseWaitCursor = useWaitCursor;
            lblVersion.UseWaitCursor = useWaitCursor;
            lblCopyRight.UseWaitCursor = useWaitCursor;
            lblCopyrightNotice.UseWaitCursor = useWaitCursor;
        }

        protected override void Dispose(bool disposing)
        {
            // The shown code never assigns components, so this null check stops Dispose from
            // throwing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lblQuickBuild = new Cognex.VisionPro.Implementation.CogSimpleLabel();
            lblVisionPro = new Cognex.VisionPro.Implementation.CogSimpleLabel();
            lblVersion = new Cognex.VisionPro.Implementation.CogSimpleLabel();
            lblCopyRight = new Cognex.VisionPro.Implementation.CogSimpleLabel();
            lblCopyrightNotice = new Cognex.VisionPro.Implementation.CogSimpleLabel();
            pbBackgroundImage = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)pbBackgroundImage).BeginInit();
            SuspendLayout();

            lblQuickBuild.BackColor = System.Drawing.Color.Black;
            lblQuickBuild.Font = new System.Drawing.Font("Arial", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblQuickBuild.ForeColor = System.Drawing.Color.FromArgb(246, 246, 246);
            lblQuickBuild.Location = new System.Drawing.Point(13, 117);
            lblQuickBuild.Name = "lblQuickBuild";
            lblQuickBuild.Size = new System.Drawing.Size(400, 50);
            lblQuickBuild.TabIndex = 0;
            lblQuickBuild.Text = "QuickBuild ™";
            lblQuickBuild.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            lblVisionPro.BackColor = System.Drawing.Color.Black;
            lblVisionPro.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            lblVisionPro.ForeColor = System.Drawing.Color.FromArgb(246, 246, 246);
            lblVisionPro.Location = new System.Drawing.Point(30, 177);
            lblVisionPro.Name = "lblVisionPro";
            lblVisionPro.Size = new System.Drawing.Size(200, 22);
            lblVisionPro.TabIndex = 0;
            lblVisionPro.Text = "VisionPro ® Core";
            lblVisionPro.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            lblVersion.BackColor = System.Drawing.Color.Black;
            lblVersion.Font = new System.Drawing.Font("Arial", 10F);
            lblVersion.ForeColor = System.Drawing.Color.FromArgb(213, 213, 213);
            lblVersion.Location = new System.Drawing.Point(30, 230);
            lblVersion.Margin = new Padding(0);
            lblVersion.Name = "lblVersion";
            lblVersion.Size = new System.Drawing.Size(200, 20);
            lblVersion.TabIndex = 3;
            lblVersion.Text = "VisionPro 25.X.X";
            lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            lblCopyRight.BackColor = System.Drawing.Color.Black;
            lblCopyRight.Font = new System.Drawing.Font("Arial", 6.25F);
            lblCopyRight.ForeColor = System.Drawing.Color.FromArgb(213, 213, 213);
            lblCopyRight.Location = new System.Drawing.Point(30, 250);
            lblCopyRight.Margin = new Padding(0);
            lblCopyRight.Name = "lblCopyRight";
            lblCopyRight.Size = new System.Drawing.Size(200, 16);
            lblCopyRight.TabIndex = 2;
            lblCopyRight.Text = "Copyright ©  2001 - 20XX";
            lblCopyRight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            lblCopyrightNotice.BackColor = System.Drawing.Color.Black;
            lblCopyrightNotice.Font = new System.Drawing.Font("Arial", 6.25F);
            lblCopyrightNotice.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            lblCopyrightNotice.Location = new System.Drawing.Point(30, 266);
            lblCopyrightNotice.Margin = new Padding(0);
            lblCopyrightNotice.Name = "lblCopyrightNotice";
            lblCopyrightNotice.Size = new System.Drawing.Size(476, 24);
            lblCopyrightNotice.TabIndex = 1;
            lblCopyrightNotice.Text = "VisionPro is a registered trademark, and QuickBuild is a trademark, of Cognex Corporation.\r\nProtected by one or more U.S Patents listed at www.vendor.example, with other U.S. and foreign patents pending";
            lblCopyrightNotice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            pbBackgroundImage.BackgroundImageLayout = ImageLayout.None;
            pbBackgroundImage.Image = Properties.Resources.Splash;
            pbBackgroundImage.Location = new System.Drawing.Point(0, 0);
            pbBackgroundImage.Margin = new Padding(0);
            pbBackgroundImage.Name = "pbBackgroundImage";
            pbBackgroundImage.Size = new System.Drawing.Size(507, 291);
            pbBackgroundImage.TabIndex = 4;
            pbBackgroundImage.TabStop = false;
            pbBackgroundImage.UseWaitCursor = true;

            this.BackColor = System.Drawing.Color.Black;
            Controls.Add(lblQuickBuild);
            Controls.Add(lblVisionPro);
            Controls.Add(lblCopyrightNotice);
            Controls.Add(lblCopyRight);
            Controls.Add(lblVersion);
            Controls.Add(pbBackgroundImage);
            ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            Margin = new Padding(0);
            Name = "SplashPanel";
            Size = new System.Drawing.Size(507, 291);
            ((System.ComponentModel.ISupportInitialize)pbBackgroundImage).EndInit();
            ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components; 
        private PictureBox pbBackgroundImage;
        private Cognex.VisionPro.Implementation.CogSimpleLabel lblQuickBuild;
        private Cognex.VisionPro.Implementation.CogSimpleLabel lblVisionPro;
        private Cognex.VisionPro.Implementation.CogSimpleLabel lblCopyRight;
        private Cognex.VisionPro.Implementation.CogSimpleLabel lblVersion;
        private Cognex.VisionPro.Implementation.CogSimpleLabel lblCopyrightNotice;
    }
}
