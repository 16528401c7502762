namespace Cognex.VisionPro.Comm.Implementation.Internal
{
    partial class CogCommCardEthernetSelector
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
            this.lblSelectCard = new System.Windows.Forms.Label();
            this.cmbCards = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblSelectCard
            // 
            this.lblSelectCard.AutoSize = true;
            this.lblSelectCard.Location = new System.Drawing.Point(5, 6);
            this.lblSelectCard.Name = "lblSelectCard";
            this.lblSelectCard.Size = new System.Drawing.Size(86, 13);
            this.lblSelectCard.TabIndex = 4;
            this.lblSelectCard.Text = "~Select IO Card:";
            // 
            // cmbCards
            // 
            this.cmbCards.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbCards.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCards.FormattingEnabled = true;
            this.cmbCards.Location = new System.Drawing.Point(111, 3);
            this.cmbCards.Name = "cmbCards";
            this.cmbCards.Size = new System.Drawing.Size(241, 21);
            this.cmbCards.TabIndex = 3;
            this.cmbCards.SelectedIndexChanged += new System.EventHandler(this.cmbCards_SelectedIndexChanged);
            // 
            // CogCommCardEthernetSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblSelectCard);
            this.Controls.Add(this.cmbCards);
            this.Name = "CogCommCardSelector";
            this.Size = new System.Drawing.Size(359, 31);
            this.Load += new System.EventHandler(this.CogCommCardSelector_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblSelectCard;
        private System.Windows.Forms.ComboBox cmbCards;
    }
}
