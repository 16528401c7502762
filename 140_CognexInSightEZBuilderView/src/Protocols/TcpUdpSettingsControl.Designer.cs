namespace Cognex.InSight.EZBuilderView.Protocols
{
	partial class TcpUdpSettingsControl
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
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TcpUdpSettingsControl));
			this.cboTcpPacketType = new Cognex.InSight.Controls.UI.DropDownList();
			this.txtHostName = new Cognex.InSight.Controls.UI.TextBox();
			this.lblTcpTerminatorPacketType = new Cognex.InSight.Controls.UI.Label();
			this.lblIpAddress = new Cognex.InSight.Controls.UI.Label();
			this.numPort = new Cognex.InSight.Controls.UI.NumericEdit();
			this.lblPort = new Cognex.InSight.Controls.UI.Label();
			this.numTimeout = new Cognex.InSight.Controls.UI.NumericEdit();
			this.lblTimeout = new Cognex.InSight.Controls.UI.Label();
			this.epHostName = new System.Windows.Forms.ErrorProvider(this.components);
			this.lblError = new Cognex.InSight.Controls.UI.Label();
			this.cboUdpMode = new Cognex.InSight.Controls.UI.DropDownList();
			this.lblUdpMode = new Cognex.InSight.Controls.UI.Label();
			this.lblStatusMessage = new Cognex.InSight.Controls.UI.Label();
			this.epPort = new System.Windows.Forms.ErrorProvider(this.components);
			this.lblms = new Cognex.InSight.Controls.UI.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.cboTcpPacketType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtHostName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblTcpTerminatorPacketType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblIpAddress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numPort)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblPort)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numTimeout)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblTimeout)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.epHostName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblError)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboUdpMode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblUdpMode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblStatusMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.epPort)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblms)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cboTcpPacketType
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.cboTcpPacketType, 3);
			this.cboTcpPacketType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			resources.ApplyResources(this.cboTcpPacketType, "cboTcpPacketType");
			this.cboTcpPacketType.Name = "cboTcpPacketType";
			this.cboTcpPacketType.RootElement.MinSize = new System.Drawing.Size(60, 20);
			// 
			// txtHostName
			// 
			resources.ApplyResources(this.txtHostName, "txtHostName");
			this.tableLayoutPanel1.SetColumnSpan(this.txtHostName, 3);
			this.txtHostName.MaxLength = 63;
			this.txtHostName.Name = "txtHostName";
			this.txtHostName.TextChanged += new System.EventHandler(this.txtHostName_TextChanged);
			this.txtHostName.Leave += new System.EventHandler(this.txtHostName_Leave);
			// 
			// lblTcpTerminatorPacketType
			// 
			resources.ApplyResources(this.lblTcpTerminatorPacketType, "lblTcpTerminatorPacketType");
			this.lblTcpTerminatorPacketType.BackColor = System.Drawing.Color.Transparent;
			this.lblTcpTerminatorPacketType.Name = "lblTcpTerminatorPacketType";
			// 
			// lblIpAddress
			// 
			resources.ApplyResources(this.lblIpAddress, "lblIpAddress");
			this.lblIpAddress.BackColor = System.Drawing.Color.Transparent;
			this.lblIpAddress.Name = "lblIpAddress";
			// 
			// numPort
			// 
			resources.ApplyResources(this.numPort, "numPort");
			this.numPort.AutoCommitOnTextChanged = false;
			this.tableLayoutPanel1.SetColumnSpan(this.numPort, 3);
			this.numPort.Maximum = new decimal(new int[] {
			65535,
			0,
			0,
			0});
			this.numPort.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numPort.Name = "numPort";
			this.numPort.TabStop = false;
			this.numPort.Value = new decimal(new int[] {
			3000,
			0,
			0,
			0});
			this.numPort.ValueChanged += new System.EventHandler(this.updPort_ValueChanged);
			this.numPort.Leave += new System.EventHandler(this.updPort_Leave);
			// 
			// lblPort
			// 
			resources.ApplyResources(this.lblPort, "lblPort");
			this.lblPort.BackColor = System.Drawing.Color.Transparent;
			this.lblPort.Name = "lblPort";
			// 
			// numTimeout
			// 
			this.numTimeout.AutoCommitOnTextChanged = false;
			resources.ApplyResources(this.numTimeout, "numTimeout");
			this.numTimeout.Maximum = new decimal(new int[] {
			15000,
			0,
			0,
			0});
			this.numTimeout.Minimum = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.numTimeout.Name = "numTimeout";
			this.numTimeout.TabStop = false;
			this.numTimeout.Value = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.numTimeout.ValueChanged += new System.EventHandler(this.numTimeout_ValueChanged);
			// 
			// lblTimeout
			// 
			resources.ApplyResources(this.lblTimeout, "lblTimeout");
			this.lblTimeout.BackColor = System.Drawing.Color.Transparent;
			this.lblTimeout.Name = "lblTimeout";
			// 
			// epHostName
			// 
			this.epHostName.ContainerControl = this;
			// 
			// lblError
			// 
			this.lblError.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.lblError, "lblError");
			this.lblError.Name = "lblError";
			// 
			// cboUdpMode
			// 
			resources.ApplyResources(this.cboUdpMode, "cboUdpMode");
			this.tableLayoutPanel1.SetColumnSpan(this.cboUdpMode, 3);
			this.cboUdpMode.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cboUdpMode.Name = "cboUdpMode";
			this.cboUdpMode.RootElement.MinSize = new System.Drawing.Size(60, 20);
			// 
			// lblUdpMode
			// 
			resources.ApplyResources(this.lblUdpMode, "lblUdpMode");
			this.lblUdpMode.BackColor = System.Drawing.Color.Transparent;
			this.lblUdpMode.Name = "lblUdpMode";
			// 
			// lblStatusMessage
			// 
			this.lblStatusMessage.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel1.SetColumnSpan(this.lblStatusMessage, 4);
			resources.ApplyResources(this.lblStatusMessage, "lblStatusMessage");
			this.lblStatusMessage.Name = "lblStatusMessage";
			// 
			// epPort
			// 
			this.epPort.ContainerControl = this;
			// 
			// lblms
			// 
			resources.ApplyResources(this.lblms, "lblms");
			this.lblms.BackColor = System.Drawing.Color.Transparent;
			this.lblms.Name = "lblms";
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.lblUdpMode, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.lblTcpTerminatorPacketType, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.lblms, 3, 3);
			this.tableLayoutPanel1.Controls.Add(this.cboTcpPacketType, 2, 4);
			this.tableLayoutPanel1.Controls.Add(this.cboUdpMode, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.lblTimeout, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.lblIpAddress, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.numTimeout, 2, 3);
			this.tableLayoutPanel1.Controls.Add(this.txtHostName, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.lblPort, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.numPort, 2, 2);
			this.tableLayoutPanel1.Controls.Add(this.lblStatusMessage, 1, 5);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// TcpUdpSettingsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.lblError);
			this.Name = "TcpUdpSettingsControl";
			((System.ComponentModel.ISupportInitialize)(this.cboTcpPacketType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtHostName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblTcpTerminatorPacketType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblIpAddress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numPort)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblPort)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numTimeout)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblTimeout)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.epHostName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblError)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboUdpMode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblUdpMode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblStatusMessage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.epPort)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblms)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private Cognex.InSight.Controls.UI.DropDownList cboTcpPacketType;
		private Cognex.InSight.Controls.UI.TextBox txtHostName;
		private Cognex.InSight.Controls.UI.Label lblTcpTerminatorPacketType;
		private Cognex.InSight.Controls.UI.Label lblIpAddress;
		private Cognex.InSight.Controls.UI.NumericEdit numPort;
		private Cognex.InSight.Controls.UI.Label lblPort;
		private Cognex.InSight.Controls.UI.NumericEdit numTimeout;
		private Cognex.InSight.Controls.UI.Label lblTimeout;
		private System.Windows.Forms.ErrorProvider epHostName;
		private Cognex.InSight.Controls.UI.Label lblError;
		private Cognex.InSight.Controls.UI.DropDownList cboUdpMode;
		private Cognex.InSight.Controls.UI.Label lblUdpMode;
		private Cognex.InSight.Controls.UI.Label lblStatusMessage;
		private System.Windows.Forms.ErrorProvider epPort;
		private Cognex.InSight.Controls.UI.Label lblms;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
	}
}
