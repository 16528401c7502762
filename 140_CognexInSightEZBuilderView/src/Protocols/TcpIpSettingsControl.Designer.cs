using Cognex.Explorer.InSight.EZBuilderView.Internal;

namespace Cognex.InSight.EZBuilderView.Protocols
{ 
    partial class TcpIpSettingsControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(
                typeof(TcpIpSettingsControl));

            this.cboTcpPacketType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.txtTcpHostName = new System.Windows.Forms.TextBox();
            this.lblTcpTerminatorPacketType = new DevComponents.DotNetBar.LabelX();
            this.lblIpAddress = new DevComponents.DotNetBar.LabelX();
            this.updPort = new System.Windows.Forms.NumericUpDown();
            this.lblPort = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.updPort)).BeginInit();
            this.SuspendLayout();
            // 
            // cboTcpPacketType
            // 
            this.cboTcpPacketType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboTcpPacketType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTcpPacketType.Items.AddRange(new object[] {
            resources.GetString("cboTcpPacketType.Items"),
            resources.GetString("cboTcpPacketType.Items1"),
            resources.GetString("cboTcpPacketType.Items2"),
            resources.GetString("cboTcpPacketType.Items3")});
            resources.ApplyResources(this.cboTcpPacketType, "cboTcpPacketType");
            this.cboTcpPacketType.Name = "cboTcpPacketType";
            this.cboTcpPacketType.SelectedIndexChanged += new System.EventHandler(this.cboTcpPacketType_SelectedIndexChanged);
            // 
            // txtTcpHostName
            // 
            resources.ApplyResources(this.txtTcpHostName, "txtTcpHostName");
            this.txtTcpHostName.Name = "txtTcpHostName";
            this.txtTcpHostName.TextChanged += new System.EventHandler(this.txtTcpHostName_TextChanged);
            // 
            // lblTcpTerminatorPacketType
            // 
            this.lblTcpTerminatorPacketType.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblTcpTerminatorPacketType, "lblTcpTerminatorPacketType");
            this.lblTcpTerminatorPacketType.Name = "lblTcpTerminatorPacketType";
            this.lblTcpTerminatorPacketType.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblIpAddress
            // 
            this.lblIpAddress.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblIpAddress, "lblIpAddress");
            this.lblIpAddress.Name = "lblIpAddress";
            this.lblIpAddress.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // updPort
            // 
            resources.ApplyResources(this.updPort, "updPort");
            this.updPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.updPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updPort.Name = "updPort";
            this.updPort.Value = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.updPort.ValueChanged += new System.EventHandler(this.updPort_ValueChanged);
            this.updPort.Leave += new System.EventHandler(this.updPort_Leave);
            // 
            // lblPort
            // 
            this.lblPort.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblPort, "lblPort");
            this.lblPort.Name = "lblPort";
            this.lblPort.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // TcpIpSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboTcpPacketType);
            this.Controls.Add(this.txtTcpHostName);
            this.Controls.Add(this.lblTcpTerminatorPacketType);
            this.Controls.Add(this.lblIpAddress);
            this.Controls.Add(this.updPort);
            this.Controls.Add(this.lblPort);
            this.Name = "TcpIpSettingsControl";
            ((System.ComponentModel.ISupportInitialize)(this.updPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private DevComponents.DotNetBar.Controls.ComboBoxEx cboTcpPacketType;
        private System.Windows.Forms.TextBox txtTcpHostName;
        private DevComponents.DotNetBar.LabelX lblTcpTerminatorPacketType;
        private DevComponents.DotNetBar.LabelX lblIpAddress;
        private System.Windows.Forms.NumericUpDown updPort;
        private DevComponents.DotNetBar.LabelX lblPort;
    }
}
