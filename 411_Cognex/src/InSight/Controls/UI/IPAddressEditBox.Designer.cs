namespace Cognex.InSight.Controls.UI {
    partial class IPAddressEditBox {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.radLabel1 = new Cognex.InSight.Controls.UI.Label();
            this.radLabel2 = new Cognex.InSight.Controls.UI.Label();
            this.radLabel3 = new Cognex.InSight.Controls.UI.Label();
            this.txtIp1 = new Cognex.InSight.Controls.UI.TextBox();
            this.txtIp2 = new Cognex.InSight.Controls.UI.TextBox();
            this.txtIp3 = new Cognex.InSight.Controls.UI.TextBox();
            this.txtIp4 = new Cognex.InSight.Controls.UI.TextBox();
            this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIp1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIp2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIp3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIp4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).BeginInit();
            this.radPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.SystemColors.Window;
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Controls.Add(this.radLabel1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.radLabel2, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.radLabel3, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtIp1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtIp2, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtIp3, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtIp4, 6, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(163, 18);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // radLabel1
            // 
            this.radLabel1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.radLabel1.AutoSize = false;
            this.radLabel1.BackColor = System.Drawing.SystemColors.Window;
            this.radLabel1.Location = new System.Drawing.Point(37, 9);
            this.radLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(4, 9);
            this.radLabel1.TabIndex = 4;
            this.radLabel1.Text = ".";
            this.radLabel1.TextAlignment = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // radLabel2
            // 
            this.radLabel2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.radLabel2.AutoSize = false;
            this.radLabel2.BackColor = System.Drawing.SystemColors.Window;
            this.radLabel2.Location = new System.Drawing.Point(78, 9);
            this.radLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(4, 9);
            this.radLabel2.TabIndex = 5;
            this.radLabel2.Text = ".";
            this.radLabel2.TextAlignment = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // radLabel3
            // 
            this.radLabel3.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.radLabel3.AutoSize = false;
            this.radLabel3.BackColor = System.Drawing.SystemColors.Window;
            this.radLabel3.Location = new System.Drawing.Point(119, 9);
            this.radLabel3.Margin = new System.Windows.Forms.Padding(0);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(4, 9);
            this.radLabel3.TabIndex = 6;
            this.radLabel3.Text = ".";
            this.radLabel3.TextAlignment = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtIp1
            // 
            this.txtIp1.BackColor = System.Drawing.SystemColors.Window;
            this.txtIp1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtIp1.Location = new System.Drawing.Point(0, 0);
            this.txtIp1.Margin = new System.Windows.Forms.Padding(0);
            this.txtIp1.MaxLength = 3;
            this.txtIp1.Name = "txtIp1";
            this.txtIp1.Size = new System.Drawing.Size(37, 18);
            this.txtIp1.TabIndex = 7;
            this.txtIp1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtIp2
            // 
            this.txtIp2.BackColor = System.Drawing.SystemColors.Window;
            this.txtIp2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtIp2.Location = new System.Drawing.Point(41, 0);
            this.txtIp2.Margin = new System.Windows.Forms.Padding(0);
            this.txtIp2.MaxLength = 3;
            this.txtIp2.Name = "txtIp2";
            this.txtIp2.Size = new System.Drawing.Size(37, 18);
            this.txtIp2.TabIndex = 8;
            this.txtIp2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtIp3
            // 
            this.txtIp3.BackColor = System.Drawing.SystemColors.Window;
            this.txtIp3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtIp3.Location = new System.Drawing.Point(82, 0);
            this.txtIp3.Margin = new System.Windows.Forms.Padding(0);
            this.txtIp3.MaxLength = 3;
            this.txtIp3.Name = "txtIp3";
            this.txtIp3.Size = new System.Drawing.Size(37, 18);
            this.txtIp3.TabIndex = 9;
            this.txtIp3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtIp4
            // 
            this.txtIp4.BackColor = System.Drawing.SystemColors.Window;
            this.txtIp4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtIp4.Location = new System.Drawing.Point(123, 0);
            this.txtIp4.Margin = new System.Windows.Forms.Padding(0);
            this.txtIp4.MaxLength = 3;
            this.txtIp4.Name = "txtIp4";
            this.txtIp4.Size = new System.Drawing.Size(40, 18);
            this.txtIp4.TabIndex = 10;
            this.txtIp4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // radPanel1
            // 
            this.radPanel1.BackColor = System.Drawing.SystemColors.Window;
            this.radPanel1.Controls.Add(this.tableLayoutPanel1);
            this.radPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radPanel1.Location = new System.Drawing.Point(0, 0);
            this.radPanel1.Name = "radPanel1";
            this.radPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.radPanel1.RootElement.Padding = new System.Windows.Forms.Padding(1);
            this.radPanel1.Size = new System.Drawing.Size(165, 20);
            this.radPanel1.TabIndex = 1;
            // 
            // IPAddressEditBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radPanel1);
            this.Name = "IPAddressEditBox";
            this.Size = new System.Drawing.Size(165, 20);
            this.Load += new System.EventHandler(this.IPAddressEditBox_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIp1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIp2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIp3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIp4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).EndInit();
            this.radPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Telerik.WinControls.UI.RadPanel radPanel1;
        private Cognex.InSight.Controls.UI.Label radLabel1;
        private Cognex.InSight.Controls.UI.Label radLabel2;
        private Cognex.InSight.Controls.UI.Label radLabel3;
        private Cognex.InSight.Controls.UI.TextBox txtIp1;
        private Cognex.InSight.Controls.UI.TextBox txtIp2;
        private Cognex.InSight.Controls.UI.TextBox txtIp3;
        private Cognex.InSight.Controls.UI.TextBox txtIp4;
    }
}
