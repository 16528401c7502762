namespace Cognex.VisionPro.Comm.Implementation.Internal
{
    partial class CogCommCardsEthernetEdit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogCommCardsEthernetEdit));
            this.cogCommCardSelector2 = new CogCommCardEthernetSelector();
            this.cogCommCardEdit1 = new CogCommCardEthernetEdit();
            this.SuspendLayout();
            // 
            // cogCommCardSelector2
            // 
            this.cogCommCardSelector2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cogCommCardSelector2.Location = new System.Drawing.Point(3, 3);
            this.cogCommCardSelector2.Name = "cogCommCardSelector2";
            this.cogCommCardSelector2.Size = new System.Drawing.Size(317, 31);
            this.cogCommCardSelector2.TabIndex = 1;
            this.cogCommCardSelector2.SelectedItemChanged += new System.EventHandler(this.cogCommCardSelector2_SelectedCardChanged);
            // 
            // cogCommCardEdit1
            // 
            this.cogCommCardEdit1.Location = new System.Drawing.Point(15, 31);
            this.cogCommCardEdit1.Name = "cogCommCardEdit1";
            this.cogCommCardEdit1.Size = new System.Drawing.Size(291, 369);
            this.cogCommCardEdit1.Subject = null;
            this.cogCommCardEdit1.TabIndex = 2;
            // 
            // CogCommCardsEthernetEdit
            // 
            this.Controls.Add(this.cogCommCardEdit1);
            this.Controls.Add(this.cogCommCardSelector2);
            this.Name = "CogCommCardsEdit";
            this.Size = new System.Drawing.Size(320, 406);
            this.Load += new System.EventHandler(this.CogCommCardsEdit_Load);
            this.ResumeLayout(false);
        }

        private CogCommCardEthernetEdit cogCommCardEdit1;
        private CogCommCardEthernetSelector cogCommCardSelector2;
    }
}
