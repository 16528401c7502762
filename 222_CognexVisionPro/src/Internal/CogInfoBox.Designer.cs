namespace Cognex.VisionPro.Internal
{
    partial class CogInfoBox
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel pnlInfoBox;
        private System.Windows.Forms.Button btnExpand;
        private System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.Label lblTextExtentCalculator;
        private System.Windows.Forms.ToolTip mToolTip;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogInfoBox));
            this.pnlInfoBox = new System.Windows.Forms.TableLayoutPanel();
            this.btnExpand = new System.Windows.Forms.Button();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.lblTextExtentCalculator = new System.Windows.Forms.Label();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlInfoBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInfoBox
            // 
            this.pnlInfoBox.ColumnCount = 2;
            this.pnlInfoBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlInfoBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlInfoBox.Controls.Add(this.btnExpand, 1, 0);
            this.pnlInfoBox.Controls.Add(this.txtInfo, 0, 0);
            this.pnlInfoBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInfoBox.Location = new System.Drawing.Point(0, 0);
            this.pnlInfoBox.Name = "pnlInfoBox";
            this.pnlInfoBox.RowCount = 2;
            this.pnlInfoBox.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlInfoBox.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlInfoBox.Size = new System.Drawing.Size(216, 134);
            this.pnlInfoBox.TabIndex = 4;
            // 
            // btnExpand
            // 
            this.btnExpand.Image = ((System.Drawing.Image)(resources.GetObject("btnExpand.Image")));
            this.btnExpand.Location = new System.Drawing.Point(195, 0);
            this.btnExpand.Margin = new System.Windows.Forms.Padding(0);
            this.btnExpand.Name = "btnExpand";
            this.btnExpand.Size = new System.Drawing.Size(21, 20);
            this.btnExpand.TabIndex = 5;
            this.btnExpand.UseVisualStyleBackColor = true;
            this.btnExpand.Visible = false;
            this.btnExpand.Click += new System.EventHandler(this.btnExpand_Click);
            // 
            // txtInfo
            // 
            this.txtInfo.BackColor = System.Drawing.SystemColors.Window;
            this.txtInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInfo.Location = new System.Drawing.Point(0, 0);
            this.txtInfo.Margin = new System.Windows.Forms.Padding(0);
            this.txtInfo.MinimumSize = new System.Drawing.Size(4, 20);
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            this.txtInfo.Size = new System.Drawing.Size(195, 20);
            this.txtInfo.TabIndex = 4;
            // 
            // lblTextExtentCalculator
            // 
            this.lblTextExtentCalculator.AutoSize = true;
            this.lblTextExtentCalculator.Location = new System.Drawing.Point(108, 61);
            this.lblTextExtentCalculator.Name = "lblTextExtentCalculator";
            this.lblTextExtentCalculator.Size = new System.Drawing.Size(0, 13);
            this.lblTextExtentCalculator.TabIndex = 5;
            this.lblTextExtentCalculator.Visible = false;
            // 
            // CogInfoBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.lblTextExtentCalculator);
            this.Controls.Add(this.pnlInfoBox);
            this.Name = "CogInfoBox";
            this.Size = new System.Drawing.Size(216, 134);
            this.pnlInfoBox.ResumeLayout(false);
            this.pnlInfoBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
