namespace Cognex.VisionPro.Comm.Implementation.Internal
{
    partial class CogProfinetConfigurator
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.chkStationName = new System.Windows.Forms.CheckBox();
            this.grpStationName = new System.Windows.Forms.GroupBox();
            this.txtStationName = new System.Windows.Forms.TextBox();
            this.lblStationName = new System.Windows.Forms.Label();
            this.btnCancelProfinet = new System.Windows.Forms.Button();
            this.btnApplyProfinet = new System.Windows.Forms.Button();
            this.toolTipProfinet = new System.Windows.Forms.ToolTip(this.components);
            this.groupPresistedProfinetConfig = new System.Windows.Forms.GroupBox();
            this.grpStationName.SuspendLayout();
            this.groupPresistedProfinetConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkStationName
            // 
            this.chkStationName.AutoSize = true;
            this.chkStationName.Enabled = false;
            this.chkStationName.Location = new System.Drawing.Point(6, 0);
            this.chkStationName.Name = "chkStationName";
            this.chkStationName.Size = new System.Drawing.Size(112, 17);
            this.chkStationName.TabIndex = 0;
            this.chkStationName.Text = "Use Station Name";
            this.toolTipProfinet.SetToolTip(this.chkStationName, "Use/Don\'t use station name");
            this.chkStationName.UseVisualStyleBackColor = true;
            this.chkStationName.CheckedChanged += new System.EventHandler(this.chkStationName_CheckedChanged);
            // 
            // grpStationName
            // 
            this.grpStationName.Controls.Add(this.txtStationName);
            this.grpStationName.Controls.Add(this.lblStationName);
            this.grpStationName.Controls.Add(this.btnCancelProfinet);
            this.grpStationName.Controls.Add(this.btnApplyProfinet);
            this.grpStationName.Controls.Add(this.chkStationName);
            this.grpStationName.Location = new System.Drawing.Point(6, 19);
            this.grpStationName.Name = "grpStationName";
            this.grpStationName.Size = new System.Drawing.Size(393, 100);
            this.grpStationName.TabIndex = 1;
            this.grpStationName.TabStop = false;
            // 
            // txtStationName
            // 
            this.txtStationName.Location = new System.Drawing.Point(235, 25);
            this.txtStationName.Name = "txtStationName";
            this.txtStationName.ReadOnly = true;
            this.txtStationName.Size = new System.Drawing.Size(152, 20);
            this.txtStationName.TabIndex = 14;
            this.toolTipProfinet.SetToolTip(this.txtStationName, "Enter Station Name");
            this.txtStationName.TextChanged += new System.EventHandler(this.txtStationName_TextChanged);
            // 
            // lblStationName
            // 
            this.lblStationName.AutoSize = true;
            this.lblStationName.Location = new System.Drawing.Point(6, 32);
            this.lblStationName.Name = "lblStationName";
            this.lblStationName.Size = new System.Drawing.Size(71, 13);
            this.lblStationName.TabIndex = 13;
            this.lblStationName.Text = "Station Name";
            // 
            // btnCancelProfinet
            // 
            this.btnCancelProfinet.Enabled = false;
            this.btnCancelProfinet.Location = new System.Drawing.Point(235, 71);
            this.btnCancelProfinet.Name = "btnCancelProfinet";
            this.btnCancelProfinet.Size = new System.Drawing.Size(75, 23);
            this.btnCancelProfinet.TabIndex = 12;
            this.btnCancelProfinet.Text = "Cancel";
            this.toolTipProfinet.SetToolTip(this.btnCancelProfinet, "Cancel Changes");
            this.btnCancelProfinet.UseVisualStyleBackColor = true;
            this.btnCancelProfinet.Click += new System.EventHandler(this.btnCancelProfinet_Click);
            // 
            // btnApplyProfinet
            // 
            this.btnApplyProfinet.Enabled = false;
            this.btnApplyProfinet.Location = new System.Drawing.Point(61, 71);
            this.btnApplyProfinet.Name = "btnApplyProfinet";
            this.btnApplyProfinet.Size = new System.Drawing.Size(75, 23);
            this.btnApplyProfinet.TabIndex = 11;
            this.btnApplyProfinet.Text = "Apply";
            this.toolTipProfinet.SetToolTip(this.btnApplyProfinet, "Apply Changes");
            this.btnApplyProfinet.UseVisualStyleBackColor = true;
            this.btnApplyProfinet.Click += new System.EventHandler(this.btnApplyProfinet_Click);
            // 
            // groupPresistedProfinetConfig
            // 
            this.groupPresistedProfinetConfig.Controls.Add(this.grpStationName);
            this.groupPresistedProfinetConfig.Location = new System.Drawing.Point(3, 10);
            this.groupPresistedProfinetConfig.Name = "groupPresistedProfinetConfig";
            this.groupPresistedProfinetConfig.Size = new System.Drawing.Size(405, 125);
            this.groupPresistedProfinetConfig.TabIndex = 2;
            this.groupPresistedProfinetConfig.TabStop = false;
            this.groupPresistedProfinetConfig.Text = "Persisted PROFINET configuration";
            // 
            // CogProfinetConfigurator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupPresistedProfinetConfig);
            this.Name = "CogProfinetConfigurator";
            this.Size = new System.Drawing.Size(411, 546);
            this.grpStationName.ResumeLayout(false);
            this.grpStationName.PerformLayout();
            this.groupPresistedProfinetConfig.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox chkStationName;
        private System.Windows.Forms.GroupBox grpStationName;
        private System.Windows.Forms.TextBox txtStationName;
        private System.Windows.Forms.Label lblStationName;
        private System.Windows.Forms.Button btnCancelProfinet;

        private System.Windows.Forms.Button btnApplyProfinet;
        private System.Windows.Forms.ToolTip toolTipProfinet;
        private System.Windows.Forms.GroupBox groupPresistedProfinetConfig;
    }
}
