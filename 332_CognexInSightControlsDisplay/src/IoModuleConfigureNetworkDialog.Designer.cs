using System;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Controls.Edit;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Controls.Display.Resources;
using System.ComponentModel;

#nullable disable annotations

namespace Cognex.InSight.Controls.Display
{
	internal class IoModuleConfigureNetworkDialog : Dialog, IIoModuleConfigureNetworkView, IRequestResize
	{
		public IoModuleConfigureNetworkDialog()
		{
			this.InitializeComponent();
			this.mController = new IoModuleConfigureNetworkController(this);
			base.AutoResizeIfChildRequests = true;
		}

		private void IoModuleConfigureNetworkDialog_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (mController != null)
			{
				this.mController.Dispose();
			}
		}

		protected virtual void OnDataValidChange(ControlDataValidEventArgs e)
		{
			this.pnlOkayCancel.OkEnabled = e.ControlDataIsValid;
		}

		public Cognex.Telvaren.Net.Implementation.TelvarenEthernetSettings Subject
		{
			get
			{
				return this.mController.Subject;
			}
			set
			{
				this.mController.Subject = value;
			}
		}

		private void ChkUseDhcpServerCheckedChanged(object sender, EventArgs e)
		{
			this.mController.OnDhcpEnabledChanged(((Telerik.WinControls.UI.RadCheckBox)this.chkUseDhcpServer).Checked);
		}

		private void TxtHostNameTextChanged(object sender, EventArgs e)
		{
			this.mController.OnHostNameChanged(this.txtHostName.Text);
		}

		private void TxtStaticDomainNameTextChanged(object sender, EventArgs e)
		{
			this.mController.OnStaticDomainNameChanged(this.txtStaticDomainName.Text);
		}

		private void IpStaticIpAddressTextChanged(object sender, EventArgs e)
		{
			this.mController.OnStaticIPAddressChanged(this.ipStaticIPAddress.IPAddress);
		}

		private void IpStaticSubnetMaskTextChanged(object sender, EventArgs e)
		{
			this.mController.OnStaticSubnetMaskChanged(this.ipStaticSubnetMask.IPAddress);
		}

		private void IpStaticDefaultGatewayTextChanged(object sender, EventArgs e)
		{
			this.mController.OnStaticDefaultGatewayChanged(this.ipStaticDefaultGateway.IPAddress);
		}

		private void IpStaticDnsServerTextChanged(object sender, EventArgs e)
		{
			this.mController.OnStaticDnsServerChanged(this.ipStaticDnsServer.IPAddress);
		}

		private void TextBoxKeyDown(object sender, KeyEventArgs e)
		{
			CommonControlSupport.ValidateKeyDownForCutCopyPaste(sender, e);
		}

		private void NameTextBoxKeyPress(object sender, KeyPressEventArgs e)
		{
			CommonControlSupport.ValidateKeyPressForNameFields(e);
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool DhcpChecked
		{
			get
			{
				return ((Telerik.WinControls.UI.RadCheckBox)this.chkUseDhcpServer).Checked;
			}
			set
			{
				((Telerik.WinControls.UI.RadCheckBox)this.chkUseDhcpServer).Checked = value;
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string HostName
		{
			get
			{
				return this.txtHostName.Text;
			}
			set
			{
				this.txtHostName.Text = value;
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Net.IPAddress IPAddress
		{
			get
			{
				return this.ipStaticIPAddress.IPAddress;
			}
			set
			{
				this.ipStaticIPAddress.IPAddress = value;
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Net.IPAddress SubnetMask
		{
			get
			{
				return this.ipStaticSubnetMask.IPAddress;
			}
			set
			{
				this.ipStaticSubnetMask.IPAddress = value;
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Net.IPAddress DefaultGateway
		{
			get
			{
				return this.ipStaticDefaultGateway.IPAddress;
			}
			set
			{
				this.ipStaticDefaultGateway.IPAddress = value;
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Net.IPAddress DnsServer
		{
			get
			{
				return this.ipStaticDnsServer.IPAddress;
			}
			set
			{
				this.ipStaticDnsServer.IPAddress = value;
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string DomainName
		{
			get
			{
				return this.txtStaticDomainName.Text;
			}
			set
			{
				this.txtStaticDomainName.Text = value;
			}
		}

		bool IIoModuleConfigureNetworkView.StaticIpFieldsEnabled
		{
			get
			{
				return this.pnlStaticIpFields.Enabled;
			}
			set
			{
				this.pnlStaticIpFields.Enabled = value;
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int DhcpTimeout
		{
			get
			{
				return (int)this.updDhcpTimeout.Value;
			}
			set
			{
				this.updDhcpTimeout.Value = value;
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string HostNameErrorInfo
		{
			get
			{
				return this.errorProvider.GetError(this.txtHostName);
			}
			set
			{
				this.errorProvider.SetError(this.txtHostName, value);
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string IPAddressErrorInfo
		{
			get
			{
				return this.errorProvider.GetError(this.ipStaticIPAddress);
			}
			set
			{
				this.errorProvider.SetError(this.ipStaticIPAddress, value);
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SubnetMaskErrorInfo
		{
			get
			{
				return this.errorProvider.GetError(this.ipStaticSubnetMask);
			}
			set
			{
				this.errorProvider.SetError(this.ipStaticSubnetMask, value);
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string DefaultGatewayErrorInfo
		{
			get
			{
				return this.errorProvider.GetError(this.ipStaticDefaultGateway);
			}
			set
			{
				this.errorProvider.SetError(this.ipStaticDefaultGateway, value);
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string DnsServerErrorInfo
		{
			get
			{
				return this.errorProvider.GetError(this.ipStaticDnsServer);
			}
			set
			{
				this.errorProvider.SetError(this.ipStaticDnsServer, value);
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string DomainNameErrorInfo
		{
			get
			{
				return this.errorProvider.GetError(this.txtStaticDomainName);
			}
			set
			{
				this.errorProvider.SetError(this.txtStaticDomainName, value);
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool OKEnabled
		{
			set
			{
				ControlDataValidEventArgs e = new ControlDataValidEventArgs(value);
				this.OnDataValidChange(e);
			}
		}

		private void IoModuleConfigureNetworkDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			SolmetorHelpProvider.ShowHelp(hlpevent, InSightDisplay.IoModuleConfigureNetworkDialogHelpTopic);
		}

		ResizeRequest IRequestResize.GetResizeRequest()
		{
			// The resize request we generate here will take the size difference between the table
			// layout panel that houses our controls and the size it would need to be in order to
			// accommodate the preferred size of the controls.
			return ResizeRequest.RequestWidthChange(this.pnlStaticIpFields.PreferredSize - this.pnlStaticIpFields.Size, false);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cognex.InSight.Controls.Display.IoModuleConfigureNetworkDialog));
			this.lblHostName = new System.Windows.Forms.Label();
			this.txtHostName = new System.Windows.Forms.TextBox();
			this.grpUseDhcpServer = new Cognex.InSight.Controls.UI.GroupBox();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.pnlStaticIpFields = new System.Windows.Forms.TableLayoutPanel();
			this.updDhcpTimeout = new Cognex.InSight.Controls.UI.NumericEdit();
			this.lblIpAddress = new System.Windows.Forms.Label();
			this.txtStaticDomainName = new System.Windows.Forms.TextBox();
			this.ipStaticDnsServer = new Cognex.InSight.Controls.UI.IPAddressEditBox();
			this.lblDhcpTimeout = new System.Windows.Forms.Label();
			this.ipStaticDefaultGateway = new Cognex.InSight.Controls.UI.IPAddressEditBox();
			this.lblSubnetMask = new System.Windows.Forms.Label();
			this.ipStaticSubnetMask = new Cognex.InSight.Controls.UI.IPAddressEditBox();
			this.lblDefaultGateway = new System.Windows.Forms.Label();
			this.ipStaticIPAddress = new Cognex.InSight.Controls.UI.IPAddressEditBox();
			this.lblDnsServer = new System.Windows.Forms.Label();
			this.lblDomainName = new System.Windows.Forms.Label();
			this.chkUseDhcpServer = new Cognex.InSight.Controls.UI.CheckBox();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.pnlOkayCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
			this.grpUseDhcpServer.BeginInit();
			this.grpUseDhcpServer.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.pnlStaticIpFields.SuspendLayout();
			this.updDhcpTimeout.BeginInit();
			this.chkUseDhcpServer.BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			//
			// lblHostName
			//
			resources.ApplyResources(this.lblHostName, "lblHostName");
			this.lblHostName.Name = "lblHostName";
			//
			// txtHostName
			//
			resources.ApplyResources(this.txtHostName, "txtHostName");
			this.txtHostName.Name = "txtHostName";
			this.txtHostName.TextChanged += new System.EventHandler(this.TxtHostNameTextChanged);
			this.txtHostName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxKeyDown);
			this.txtHostName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NameTextBoxKeyPress);
			//
			// grpUseDhcpServer
			//
			this.grpUseDhcpServer.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.tableLayoutPanel1.SetColumnSpan(this.grpUseDhcpServer, 3);
			this.grpUseDhcpServer.Controls.Add(this.tableLayoutPanel3);
			resources.ApplyResources(this.grpUseDhcpServer, "grpUseDhcpServer");
			this.grpUseDhcpServer.Name = "grpUseDhcpServer";
			this.grpUseDhcpServer.TabStop = false;
			//
			// tableLayoutPanel3
			//
			resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.Controls.Add(this.pnlStaticIpFields, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this.chkUseDhcpServer, 0, 0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			//
			// pnlStaticIpFields
			//
			resources.ApplyResources(this.pnlStaticIpFields, "pnlStaticIpFields");
			this.pnlStaticIpFields.Controls.Add(this.updDhcpTimeout, 1, 5);
			this.pnlStaticIpFields.Controls.Add(this.lblIpAddress, 0, 0);
			this.pnlStaticIpFields.Controls.Add(this.txtStaticDomainName, 1, 4);
			this.pnlStaticIpFields.Controls.Add(this.ipStaticDnsServer, 1, 3);
			this.pnlStaticIpFields.Controls.Add(this.lblDhcpTimeout, 0, 5);
			this.pnlStaticIpFields.Controls.Add(this.ipStaticDefaultGateway, 1, 2);
			this.pnlStaticIpFields.Controls.Add(this.lblSubnetMask, 0, 1);
			this.pnlStaticIpFields.Controls.Add(this.ipStaticSubnetMask, 1, 1);
			this.pnlStaticIpFields.Controls.Add(this.lblDefaultGateway, 0, 2);
			this.pnlStaticIpFields.Controls.Add(this.ipStaticIPAddress, 1, 0);
			this.pnlStaticIpFields.Controls.Add(this.lblDnsServer, 0, 3);
			this.pnlStaticIpFields.Controls.Add(this.lblDomainName, 0, 4);
			this.pnlStaticIpFields.Name = "pnlStaticIpFields";
			//
			// updDhcpTimeout
			//
			resources.ApplyResources(this.updDhcpTimeout, "updDhcpTimeout");
			((Telerik.WinControls.UI.RadSpinEditor)(this.updDhcpTimeout)).Maximum = new decimal(new int[] { 180, 0, 0, 0});
			((Telerik.WinControls.UI.RadSpinEditor)(this.updDhcpTimeout)).Minimum = new decimal(new int[] { 5, 0, 0, 0});
			((Telerik.WinControls.UI.RadSpinEditor)(this.updDhcpTimeout)).Name = "updDhcpTimeout";
			this.updDhcpTimeout.TabStop = false;
			this.updDhcpTimeout.Value = new decimal(new int[] { 5, 0, 0, 0});
			//
			// lblIpAddress
			//
			resources.ApplyResources(this.lblIpAddress, "lblIpAddress");
			this.lblIpAddress.Name = "lblIpAddress";
			//
			// txtStaticDomainName
			//
			resources.ApplyResources(this.txtStaticDomainName, "txtStaticDomainName");
			this.txtStaticDomainName.Name = "txtStaticDomainName";
			this.txtStaticDomainName.TextChanged += new System.EventHandler(this.TxtStaticDomainNameTextChanged);
			//
			// ipStaticDnsServer
			//
			resources.ApplyResources(this.ipStaticDnsServer, "ipStaticDnsServer");
			this.ipStaticDnsServer.BackColor = System.Drawing.Color.White;
			this.ipStaticDnsServer.EnableHostIPRanges = false;
			this.ipStaticDnsServer.Name = "ipStaticDnsServer";
			this.ipStaticDnsServer.TextChanged += new System.EventHandler(this.IpStaticDnsServerTextChanged);
			//
			// lblDhcpTimeout
			//
			resources.ApplyResources(this.lblDhcpTimeout, "lblDhcpTimeout");
			this.lblDhcpTimeout.Name = "lblDhcpTimeout";
			//
			// ipStaticDefaultGateway
			//
			resources.ApplyResources(this.ipStaticDefaultGateway, "ipStaticDefaultGateway");
			this.ipStaticDefaultGateway.BackColor = System.Drawing.Color.White;
			this.ipStaticDefaultGateway.EnableHostIPRanges = false;
			this.ipStaticDefaultGateway.Name = "ipStaticDefaultGateway";
			this.ipStaticDefaultGateway.TextChanged += new System.EventHandler(this.IpStaticDefaultGatewayTextChanged);
			//
			// lblSubnetMask
			//
			resources.ApplyResources(this.lblSubnetMask, "lblSubnetMask");
			this.lblSubnetMask.Name = "lblSubnetMask";
			//
			// ipStaticSubnetMask
			//
			resources.ApplyResources(this.ipStaticSubnetMask, "ipStaticSubnetMask");
			this.ipStaticSubnetMask.BackColor = System.Drawing.Color.White;
			this.ipStaticSubnetMask.EnableHostIPRanges = false;
			this.ipStaticSubnetMask.Name = "ipStaticSubnetMask";
			this.ipStaticSubnetMask.TextChanged += new System.EventHandler(this.IpStaticSubnetMaskTextChanged);
			//
			// lblDefaultGateway
			//
			resources.ApplyResources(this.lblDefaultGateway, "lblDefaultGateway");
			this.lblDefaultGateway.Name = "lblDefaultGateway";
			//
			// ipStaticIPAddress
			//
			resources.ApplyResources(this.ipStaticIPAddress, "ipStaticIPAddress");
			this.ipStaticIPAddress.BackColor = System.Drawing.Color.White;
			this.ipStaticIPAddress.EnableHostIPRanges = false;
			this.ipStaticIPAddress.Name = "ipStaticIPAddress";
			this.ipStaticIPAddress.TextChanged += new System.EventHandler(this.IpStaticIpAddressTextChanged);
			//
			// lblDnsServer
			//
			resources.ApplyResources(this.lblDnsServer, "lblDnsServer");
			this.lblDnsServer.Name = "lblDnsServer";
			//
			// lblDomainName
			//
			resources.ApplyResources(this.lblDomainName, "lblDomainName");
			this.lblDomainName.Name = "lblDomainName";
			//
			// chkUseDhcpServer
			//
			resources.ApplyResources(this.chkUseDhcpServer, "chkUseDhcpServer");
			this.chkUseDhcpServer.Name = "chkUseDhcpServer";
			this.chkUseDhcpServer.CheckedChanged += new System.EventHandler(this.ChkUseDhcpServerCheckedChanged);
			//
			// errorProvider
			//
			this.errorProvider.ContainerControl = this;
			//
			// tableLayoutPanel1
			//
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.grpUseDhcpServer, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.lblHostName, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.txtHostName, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.pnlOkayCancel, 0, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			//
			// pnlOkayCancel
			//
			resources.ApplyResources(this.pnlOkayCancel, "pnlOkayCancel");
			this.tableLayoutPanel1.SetColumnSpan(this.pnlOkayCancel, 3);
			this.pnlOkayCancel.Name = "pnlOkayCancel";
			this.pnlOkayCancel.OkayErrorProviderMessage = "";
			this.pnlOkayCancel.OkayWarningProviderMessage = "";
			this.pnlOkayCancel.OkErrorProviderMessage = "";
			//
			// IoModuleConfigureNetworkDialog
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "IoModuleConfigureNetworkDialog";
			this.RootElement.AccessibleDescription = resources.GetString("IoModuleConfigureNetworkDialog.RootElement.AccessibleDescription");
			this.RootElement.AccessibleName = resources.GetString("IoModuleConfigureNetworkDialog.RootElement.AccessibleName");
			this.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("IoModuleConfigureNetworkDialog.RootElement.Alignment")));
			this.RootElement.AngleTransform = ((float)(resources.GetObject("IoModuleConfigureNetworkDialog.RootElement.AngleTransform")));
			this.RootElement.ApplyShapeToControl = true;
			this.RootElement.FlipText = ((bool)(resources.GetObject("IoModuleConfigureNetworkDialog.RootElement.FlipText")));
			this.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("IoModuleConfigureNetworkDialog.RootElement.Margin")));
			this.RootElement.Text = resources.GetString("IoModuleConfigureNetworkDialog.RootElement.Text");
			this.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("IoModuleConfigureNetworkDialog.RootElement.TextOrientation")));
			this.FormClosed += new FormClosedEventHandler(IoModuleConfigureNetworkDialog_FormClosed);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.IoModuleConfigureNetworkDialog_HelpRequested);
			this.grpUseDhcpServer.EndInit();
			this.grpUseDhcpServer.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.pnlStaticIpFields.ResumeLayout(false);
			this.pnlStaticIpFields.PerformLayout();
			this.updDhcpTimeout.EndInit();
			this.chkUseDhcpServer.EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}

		#region Form Locals

		private readonly IoModuleConfigureNetworkController mController;

		#endregion

		#region Form Control Locals

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblHostName;
		private System.Windows.Forms.TextBox txtHostName;
		private Cognex.InSight.Controls.UI.GroupBox grpUseDhcpServer;
		private NumericEdit updDhcpTimeout;
		private System.Windows.Forms.Label lblDhcpTimeout;
		private IPAddressEditBox ipStaticDnsServer;
		private IPAddressEditBox ipStaticDefaultGateway;
		private IPAddressEditBox ipStaticSubnetMask;
		private IPAddressEditBox ipStaticIPAddress;
		private System.Windows.Forms.Label lblDomainName;
		private System.Windows.Forms.TextBox txtStaticDomainName;
		private System.Windows.Forms.Label lblDnsServer;
		private System.Windows.Forms.Label lblDefaultGateway;
		private System.Windows.Forms.Label lblSubnetMask;
		private System.Windows.Forms.Label lblIpAddress;
		private Cognex.InSight.Controls.UI.CheckBox chkUseDhcpServer;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private TableLayoutPanel tableLayoutPanel1;
		private OkayCancelPanel pnlOkayCancel;
		private TableLayoutPanel pnlStaticIpFields;
		private TableLayoutPanel tableLayoutPanel3;
		#endregion
	}
}
