namespace Cognex.InSight.EZBuilderView.Controls
{
    public partial class SolmetorLitePatternTimeoutControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private SolmetorEditIntControl ctlTimeout;
        private SolmetorLitePatternManualTimeoutControl btnManualTimeout;

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.btnManualTimeout = new SolmetorLitePatternManualTimeoutControl();
            this.ctlTimeout = new SolmetorEditIntControl();
            this.tlpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.btnManualTimeout, 0, 0);
            this.tlpMain.Controls.Add(this.ctlTimeout, 1, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 1;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(88, 24);
            this.tlpMain.TabIndex = 0;
            // 
            // btnManualTimeout
            // 
            this.btnManualTimeout.AutoSize = true;
            this.btnManualTimeout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnManualTimeout.Location = new System.Drawing.Point(0, 0);
            this.btnManualTimeout.Margin = new System.Windows.Forms.Padding(0);
            this.btnManualTimeout.Name = "btnManualTimeout";
            this.btnManualTimeout.Size = new System.Drawing.Size(24, 24);
            this.btnManualTimeout.TabIndex = 0;
            // 
            // ctlTimeout
            // 
            this.ctlTimeout.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ctlTimeout.Location = new System.Drawing.Point(27, 3);
            this.ctlTimeout.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.ctlTimeout.Name = "ctlTimeout";
            this.ctlTimeout.Size = new System.Drawing.Size(61, 20);
            this.ctlTimeout.TabIndex = 1;
            // 
            // SolmetorLitePatternTimeoutControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.Name = "SolmetorLitePatternTimeoutControl";
            this.Size = new System.Drawing.Size(88, 24);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
