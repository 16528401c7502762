/*
 * A Windows Forms dialog for editing one sensor's connection (static IP address or DNS name), OPC
 * sensor name and logon credentials, acting as a passive view for EditSensorDialogController.
 * Every text or check change is forwarded to the controller, which writes back through the
 * property setters: error texts, enabled states and field values. On closing, the dialog saves its
 * position and size, turns the result into Cancel when the controller reports no change, and calls
 * the controller's OnOK when the result is OK. On load, a saved location is restored.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Data;
using System.Net;
using System.Windows.Forms;
using Cognex.InSight.Opc.Controls;
using Cognex.InSight.Opc.Controls.Internal;

using Cognex.InSight.Opc.Server;

namespace Cognex.InSight.Opc.Controls
{
    /// <summary>
    /// Summary description for EditSensorDialog.
    /// </summary>
    public class EditSensorDialog : System.Windows.Forms.Form, IEditSensorDialogView
    {
        /// <summary>
        /// Set only by the public constructor; the event handlers and the Subject property all go
        /// through it.
        /// </summary>
        private readonly IEditSensorDialogController _Controller;
        private OkCancelPanel ctlOkCancelPanel;
        private System.Windows.Forms.GroupBox grpConnection;
        private System.Windows.Forms.TextBox txtSensorName;
        private System.Windows.Forms.Label lblSensorName;
        private System.Windows.Forms.GroupBox grpOpc;
        private System.Windows.Forms.GroupBox grpLogon;
        private System.Windows.Forms.TextBox txtVerifyPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblVerifyPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblUserName;
        private IPAddressControl ctlIpAddress;
        private System.Windows.Forms.Label lblIpAddress;
        private System.Windows.Forms.Label lblDnsName;
        private System.Windows.Forms.CheckBox chkStaticIP;
        private System.Windows.Forms.TextBox txtDnsName;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.ToolTip toolTip;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Builds the controls without a controller; the public constructor chains here, so the
        /// controls exist before the controller is given this view.
        /// </summary>
        internal EditSensorDialog()
        {
            InitializeComponent();
        }

        public EditSensorDialog(OpcServerConfiguration serverConfig)
            : this()
        {
            // The controller receives the fully built view, so it can read and write the fields
            // straight away.
            this._Controller = new EditSensorDialogController(this, serverConfig);
        }

        ///////////////////////////////////////////////////////////
        #region Event Handlers

        // The Form.Closing event is called when the dialog is
        // closing down, by both OK and Cancel buttons, as well as
        // when the user clicks the X in the top-right corner.

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // get the final form settings and save them in options
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // This check runs before base.OnClosing raises the Closing event. It therefore
                // sees the result set by the button, before EditSensorDialog_Closing can change it
                // to Cancel.
                this._Controller.OnOK();
            }

            // call base implementation
            base.OnClosing(e);
        }


        #endregion // Event Handling

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Properties

        /// <summary>
        /// Browsable(false) and EditorBrowsable(Never) keep this property out of the designer's
        /// property grid and IntelliSense; the same pair is used on the other view properties.
        /// </summary>
        [System.ComponentModel.Browsable(false),
         EditorBrowsable(EditorBrowsableState.Never)]
        public OpcInSightConfig Subject
        {
            get { return _Controller.Subject; }
            set { _Controller.Subject = value; }
        }

        public bool OKEnabled
        {
            // AcceptButton must already hold a Control-derived button, or the cast fails.
            set { ((System.Windows.Forms.Control)this.AcceptButton).Enabled = value; }
        }

        [System.ComponentModel.Browsable(false),
         EditorBrowsable(EditorBrowsableState.Never)]
        public string UserNameErrorInfo
        {
            // Passing an empty string clears the error icon beside the field; any other text shows
            // the icon with that text as its tip. The other ErrorInfo setters behave the same way.
            set { this.errorProvider.SetError(this.txtUserName, value); }
        }

        [System.ComponentModel.Browsable(false),
         EditorBrowsable(EditorBrowsableState.Never)]
        public string PasswordErrorInfo
        {
            set { this.errorProvider.SetError(this.txtPassword, value); }
        }

        [System.ComponentModel.Browsable(false),
         EditorBrowsable(EditorBrowsableState.Never)]
        public string SensorNameErrorInfo
        {
            set { this.errorProvider.SetError(this.txtSensorName, value); }
        }

        [System.ComponentModel.Browsable(false),
         EditorBrowsable(EditorBrowsableState.Never)]
        public string DnsNameErrorInfo
        {
            set { this.errorProvider.SetError(this.txtDnsName, value); }
        }

        [System.ComponentModel.Browsable(false),
         EditorBrowsable(EditorBrowsableState.Never)]
        public string IPAddressErrorInfo
        {
            set { this.errorProvider.SetError(this.ctlIpAddress, value); }
        }

        [System.ComponentModel.Browsable(false),
         EditorBrowsable(EditorBrowsableState.Never)]
        public string VerifyPasswordErrorInfo
        {
            set { this.errorProvider.SetError(this.txtVerifyPassword, value); }
        }

        [System.ComponentModel.Browsable(false),
         EditorBrowsable(EditorBrowsableState.Never)]
        public bool StaticIPEnabled
        {
            // Only enables or disables the address control; the checkbox state is handled
            // separately through StaticIPChecked.
            set { this.ctlIpAddress.Enabled = value; }
        }

        [System.ComponentModel.Browsable(false),
         EditorBrowsable(EditorBrowsableState.Never)]
        public bool StaticIPChecked
        {
            get { return this.chkStaticIP.Checked; }
            // When the value actually changes, CheckedChanged fires, so setting this calls back
            // into the controller's OnStaticIPCheckChanged.
            set { this.chkStaticIP.Checked = value; }
        }

        [System.ComponentModel.Browsable(false),
         EditorBrowsable(EditorBrowsableState.Never)]
        public bool DnsNameEnabled
        {
            set { this.txtDnsName.Enabled = value; }
        }

        [System.ComponentModel.Browsable(false),
         EditorBrowsable(EditorBrowsableState.Never)]
        public string UserName
        {
            get { return this.txtUserName.Text; }
            // Setting the text raises TextChanged, so the controller is notified of values it
            // writes itself; the other text setters do the same.
            set { this.txtUserName.Text = value; }
        }

        [System.ComponentModel.Browsable(false),
         EditorBrowsable(EditorBrowsableState.Never)]
        public string Password
        {
            get { return this.txtPassword.Text; }
            set { this.txtPassword.Text = value; }
        }

        [System.ComponentModel.Browsable(false),
         EditorBrowsable(EditorBrowsableState.Never)]
        public string VerifyPassword
        {
            get { return this.txtVerifyPassword.Text; }
            set { this.txtVerifyPassword.Text = value; }
        }

        [System.ComponentModel.Browsable(false),
         EditorBrowsable(EditorBrowsableState.Never)]
        public string SensorName
        {
            get { return this.txtSensorName.Text; }
            set { this.txtSensorName.Text = value; }
        }

        [System.ComponentModel.Browsable(false),
         EditorBrowsable(EditorBrowsableState.Never)]
        public System.Net.IPAddress IPAddress
        {
            get { return this.ctlIpAddress.IPAddress; }
            set { this.ctlIpAddress.IPAddress = value; }
        }

        [System.ComponentModel.Browsable(false),
         EditorBrowsable(EditorBrowsableState.Never)]
        public string DnsName
        {
            get { return this.txtDnsName.Text; }
            set { this.txtDnsName.Text = value; }
        }

        #endregion // Properties

        #region WinForms generated code

        /// <summary>
        /// Each event handler is attached only after its control's initial values are assigned.
        /// Because of this, the starting Checked = true, the resource texts and the null IP address
        /// do not reach the still-unset controller.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditSensorDialog));
            this.ctlOkCancelPanel = new global::Cognex.InSight.Opc.Controls.OkCancelPanel();
            this.grpConnection = new System.Windows.Forms.GroupBox();
            this.chkStaticIP = new System.Windows.Forms.CheckBox();
            this.lblDnsName = new System.Windows.Forms.Label();
            this.lblIpAddress = new System.Windows.Forms.Label();
            this.txtDnsName = new System.Windows.Forms.TextBox();
            this.ctlIpAddress = new global::Cognex.InSight.Opc.Controls.IPAddressControl();
            this.txtSensorName = new System.Windows.Forms.TextBox();
            this.lblSensorName = new System.Windows.Forms.Label();
            this.grpOpc = new System.Windows.Forms.GroupBox();
            this.grpLogon = new System.Windows.Forms.GroupBox();
            this.txtVerifyPassword = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblVerifyPassword = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.grpConnection.SuspendLayout();
            this.grpOpc.SuspendLayout();
            this.grpLogon.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctlOkCancelPanel
            // 
            this.ctlOkCancelPanel.AccessibleDescription = resources.GetString("ctlOkCancelPanel.AccessibleDescription");
            this.ctlOkCancelPanel.AccessibleName = resources.GetString("ctlOkCancelPanel.AccessibleName");
            this.ctlOkCancelPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ctlOkCancelPanel.Anchor")));
            this.ctlOkCancelPanel.AutoScroll = ((bool)(resources.GetObject("ctlOkCancelPanel.AutoScroll")));
            this.ctlOkCancelPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("ctlOkCancelPanel.AutoScrollMargin")));
            this.ctlOkCancelPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("ctlOkCancelPanel.AutoScrollMinSize")));
            this.ctlOkCancelPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ctlOkCancelPanel.BackgroundImage")));
            this.ctlOkCancelPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ctlOkCancelPanel.Dock")));
            this.ctlOkCancelPanel.Enabled = ((bool)(resources.GetObject("ctlOkCancelPanel.Enabled")));
            this.errorProvider.SetError(this.ctlOkCancelPanel, resources.GetString("ctlOkCancelPanel.Error"));
            this.ctlOkCancelPanel.Font = ((System.Drawing.Font)(resources.GetObject("ctlOkCancelPanel.Font")));
            this.errorProvider.SetIconAlignment(this.ctlOkCancelPanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ctlOkCancelPanel.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ctlOkCancelPanel, ((int)(resources.GetObject("ctlOkCancelPanel.IconPadding"))));
            this.ctlOkCancelPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ctlOkCancelPanel.ImeMode")));
            this.ctlOkCancelPanel.Location = ((System.Drawing.Point)(resources.GetObject("ctlOkCancelPanel.Location")));
            this.ctlOkCancelPanel.Name = "ctlOkCancelPanel";
            this.ctlOkCancelPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ctlOkCancelPanel.RightToLeft")));
            this.ctlOkCancelPanel.Size = ((System.Drawing.Size)(resources.GetObject("ctlOkCancelPanel.Size")));
            this.ctlOkCancelPanel.TabIndex = ((int)(resources.GetObject("ctlOkCancelPanel.TabIndex")));
            this.toolTip.SetToolTip(this.ctlOkCancelPanel, resources.GetString("ctlOkCancelPanel.ToolTip"));
            this.ctlOkCancelPanel.Visible = ((bool)(resources.GetObject("ctlOkCancelPanel.Visible")));
            // 
            // grpConnection
            // 
            this.grpConnection.AccessibleDescription = resources.GetString("grpConnection.AccessibleDescription");
            this.grpConnection.AccessibleName = resources.GetString("grpConnection.AccessibleName");
            this.grpConnection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpConnection.Anchor")));
            this.grpConnection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpConnection.BackgroundImage")));
            this.grpConnection.Controls.Add(this.chkStaticIP);
            this.grpConnection.Controls.Add(this.lblDnsName);
            this.grpConnection.Controls.Add(this.lblIpAddress);
            this.grpConnection.Controls.Add(this.txtDnsName);
            this.grpConnection.Controls.Add(this.ctlIpAddress);
            this.grpConnection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpConnection.Dock")));
            this.grpConnection.Enabled = ((bool)(resources.GetObject("grpConnection.Enabled")));
            this.errorProvider.SetError(this.grpConnection, resources.GetString("grpConnection.Error"));
            this.grpConnection.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpConnection.Font = ((System.Drawing.Font)(resources.GetObject("grpConnection.Font")));
            this.errorProvider.SetIconAlignment(this.grpConnection, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpConnection.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.grpConnection, ((int)(resources.GetObject("grpConnection.IconPadding"))));
            this.grpConnection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpConnection.ImeMode")));
            this.grpConnection.Location = ((System.Drawing.Point)(resources.GetObject("grpConnection.Location")));
            this.grpConnection.Name = "grpConnection";
            this.grpConnection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpConnection.RightToLeft")));
            this.grpConnection.Size = ((System.Drawing.Size)(resources.GetObject("grpConnection.Size")));
            this.grpConnection.TabIndex = ((int)(resources.GetObject("grpConnection.TabIndex")));
            this.grpConnection.TabStop = false;
            this.grpConnection.Text = resources.GetString("grpConnection.Text");
            this.toolTip.SetToolTip(this.grpConnection, resources.GetString("grpConnection.ToolTip"));
            this.grpConnection.Visible = ((bool)(resources.GetObject("grpConnection.Visible")));
            // 
            // chkStaticIP
            // 
            this.chkStaticIP.AccessibleDescription = resources.GetString("chkStaticIP.AccessibleDescription");
            this.chkStaticIP.AccessibleName = resources.GetString("chkStaticIP.AccessibleName");
            this.chkStaticIP.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkStaticIP.Anchor")));
            this.chkStaticIP.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkStaticIP.Appearance")));
            this.chkStaticIP.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkStaticIP.BackgroundImage")));
            this.chkStaticIP.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkStaticIP.CheckAlign")));
            this.chkStaticIP.Checked = true;
            this.chkStaticIP.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStaticIP.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkStaticIP.Dock")));
            this.chkStaticIP.Enabled = ((bool)(resources.GetObject("chkStaticIP.Enabled")));
            this.errorProvider.SetError(this.chkStaticIP, resources.GetString("chkStaticIP.Error"));
            this.chkStaticIP.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkStaticIP.FlatStyle")));
            this.chkStaticIP.Font = ((System.Drawing.Font)(resources.GetObject("chkStaticIP.Font")));
            this.errorProvider.SetIconAlignment(this.chkStaticIP, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkStaticIP.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkStaticIP, ((int)(resources.GetObject("chkStaticIP.IconPadding"))));
            this.chkStaticIP.Image = ((System.Drawing.Image)(resources.GetObject("chkStaticIP.Image")));
            this.chkStaticIP.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkStaticIP.ImageAlign")));
            this.chkStaticIP.ImageIndex = ((int)(resources.GetObject("chkStaticIP.ImageIndex")));
            this.chkStaticIP.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkStaticIP.ImeMode")));
            this.chkStaticIP.Location = ((System.Drawing.Point)(resources.GetObject("chkStaticIP.Location")));
            this.chkStaticIP.Name = "chkStaticIP";
            this.chkStaticIP.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkStaticIP.RightToLeft")));
            this.chkStaticIP.Size = ((System.Drawing.Size)(resources.GetObject("chkStaticIP.Size")));
            this.chkStaticIP.TabIndex = ((int)(resources.GetObject("chkStaticIP.TabIndex")));
            this.chkStaticIP.Text = resources.GetString("chkStaticIP.Text");
            this.chkStaticIP.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkStaticIP.TextAlign")));
            this.toolTip.SetToolTip(this.chkStaticIP, resources.GetString("chkStaticIP.ToolTip"));
            this.chkStaticIP.Visible = ((bool)(resources.GetObject("chkStaticIP.Visible")));
            this.chkStaticIP.CheckedChanged += new System.EventHandler(this.chkStaticIP_CheckChanged);
            // 
            // lblDnsName
            // 
            this.lblDnsName.AccessibleDescription = resources.GetString("lblDnsName.AccessibleDescription");
            this.lblDnsName.AccessibleName = resources.GetString("lblDnsName.AccessibleName");
            this.lblDnsName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDnsName.Anchor")));
            this.lblDnsName.AutoSize = ((bool)(resources.GetObject("lblDnsName.AutoSize")));
            this.lblDnsName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDnsName.Dock")));
            this.lblDnsName.Enabled = ((bool)(resources.GetObject("lblDnsName.Enabled")));
            this.errorProvider.SetError(this.lblDnsName, resources.GetString("lblDnsName.Error"));
            this.lblDnsName.Font = ((System.Drawing.Font)(resources.GetObject("lblDnsName.Font")));
            this.errorProvider.SetIconAlignment(this.lblDnsName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblDnsName.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblDnsName, ((int)(resources.GetObject("lblDnsName.IconPadding"))));
            this.lblDnsName.Image = ((System.Drawing.Image)(resources.GetObject("lblDnsName.Image")));
            this.lblDnsName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDnsName.ImageAlign")));
            this.lblDnsName.ImageIndex = ((int)(resources.GetObject("lblDnsName.ImageIndex")));
            this.lblDnsName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDnsName.ImeMode")));
            this.lblDnsName.Location = ((System.Drawing.Point)(resources.GetObject("lblDnsName.Location")));
            this.lblDnsName.Name = "lblDnsName";
            this.lblDnsName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDnsName.RightToLeft")));
            this.lblDnsName.Size = ((System.Drawing.Size)(resources.GetObject("lblDnsName.Size")));
            this.lblDnsName.TabIndex = ((int)(resources.GetObject("lblDnsName.TabIndex")));
            this.lblDnsName.Text = resources.GetString("lblDnsName.Text");
            this.lblDnsName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDnsName.TextAlign")));
            this.toolTip.SetToolTip(this.lblDnsName, resources.GetString("lblDnsName.ToolTip"));
            this.lblDnsName.Visible = ((bool)(resources.GetObject("lblDnsName.Visible")));
            // 
            // lblIpAddress
            // 
            this.lblIpAddress.AccessibleDescription = resources.GetString("lblIpAddress.AccessibleDescription");
            this.lblIpAddress.AccessibleName = resources.GetString("lblIpAddress.AccessibleName");
            this.lblIpAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblIpAddress.Anchor")));
            this.lblIpAddress.AutoSize = ((bool)(resources.GetObject("lblIpAddress.AutoSize")));
            this.lblIpAddress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblIpAddress.Dock")));
            this.lblIpAddress.Enabled = ((bool)(resources.GetObject("lblIpAddress.Enabled")));
            this.errorProvider.SetError(this.lblIpAddress, resources.GetString("lblIpAddress.Error"));
            this.lblIpAddress.Font = ((System.Drawing.Font)(resources.GetObject("lblIpAddress.Font")));
            this.errorProvider.SetIconAlignment(this.lblIpAddress, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblIpAddress.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblIpAddress, ((int)(resources.GetObject("lblIpAddress.IconPadding"))));
            this.lblIpAddress.Image = ((System.Drawing.Image)(resources.GetObject("lblIpAddress.Image")));
            this.lblIpAddress.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblIpAddress.ImageAlign")));
            this.lblIpAddress.ImageIndex = ((int)(resources.GetObject("lblIpAddress.ImageIndex")));
            this.lblIpAddress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblIpAddress.ImeMode")));
            this.lblIpAddress.Location = ((System.Drawing.Point)(resources.GetObject("lblIpAddress.Location")));
            this.lblIpAddress.Name = "lblIpAddress";
            this.lblIpAddress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblIpAddress.RightToLeft")));
            this.lblIpAddress.Size = ((System.Drawing.Size)(resources.GetObject("lblIpAddress.Size")));
            this.lblIpAddress.TabIndex = ((int)(resources.GetObject("lblIpAddress.TabIndex")));
            this.lblIpAddress.Text = resources.GetString("lblIpAddress.Text");
            this.lblIpAddress.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblIpAddress.TextAlign")));
            this.toolTip.SetToolTip(this.lblIpAddress, resources.GetString("lblIpAddress.ToolTip"));
            this.lblIpAddress.Visible = ((bool)(resources.GetObject("lblIpAddress.Visible")));
            // 
            // txtDnsName
            // 
            this.txtDnsName.AccessibleDescription = resources.GetString("txtDnsName.AccessibleDescription");
            this.txtDnsName.AccessibleName = resources.GetString("txtDnsName.AccessibleName");
            this.txtDnsName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtDnsName.Anchor")));
            this.txtDnsName.AutoSize = ((bool)(resources.GetObject("txtDnsName.AutoSize")));
            this.txtDnsName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtDnsName.BackgroundImage")));
            this.txtDnsName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtDnsName.Dock")));
            this.txtDnsName.Enabled = ((bool)(resources.GetObject("txtDnsName.Enabled")));
            this.errorProvider.SetError(this.txtDnsName, resources.GetString("txtDnsName.Error"));
            this.txtDnsName.Font = ((System.Drawing.Font)(resources.GetObject("txtDnsName.Font")));
            this.errorProvider.SetIconAlignment(this.txtDnsName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtDnsName.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtDnsName, ((int)(resources.GetObject("txtDnsName.IconPadding"))));
            this.txtDnsName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtDnsName.ImeMode")));
            this.txtDnsName.Location = ((System.Drawing.Point)(resources.GetObject("txtDnsName.Location")));
            this.txtDnsName.MaxLength = ((int)(resources.GetObject("txtDnsName.MaxLength")));
            this.txtDnsName.Multiline = ((bool)(resources.GetObject("txtDnsName.Multiline")));
            this.txtDnsName.Name = "txtDnsName";
            this.txtDnsName.PasswordChar = ((char)(resources.GetObject("txtDnsName.PasswordChar")));
            this.txtDnsName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtDnsName.RightToLeft")));
            this.txtDnsName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtDnsName.ScrollBars")));
            this.txtDnsName.Size = ((System.Drawing.Size)(resources.GetObject("txtDnsName.Size")));
            this.txtDnsName.TabIndex = ((int)(resources.GetObject("txtDnsName.TabIndex")));
            this.txtDnsName.Text = resources.GetString("txtDnsName.Text");
            this.txtDnsName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtDnsName.TextAlign")));
            this.toolTip.SetToolTip(this.txtDnsName, resources.GetString("txtDnsName.ToolTip"));
            this.txtDnsName.Visible = ((bool)(resources.GetObject("txtDnsName.Visible")));
            this.txtDnsName.WordWrap = ((bool)(resources.GetObject("txtDnsName.WordWrap")));
            this.txtDnsName.TextChanged += new System.EventHandler(this.txtDnsName_TextChanged);
            // 
            // ctlIpAddress
            // 
            this.ctlIpAddress.AccessibleDescription = resources.GetString("ctlIpAddress.AccessibleDescription");
            this.ctlIpAddress.AccessibleName = resources.GetString("ctlIpAddress.AccessibleName");
            this.ctlIpAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ctlIpAddress.Anchor")));
            this.ctlIpAddress.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ctlIpAddress.BackgroundImage")));
            this.ctlIpAddress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ctlIpAddress.Dock")));
            this.ctlIpAddress.Enabled = ((bool)(resources.GetObject("ctlIpAddress.Enabled")));
            this.ctlIpAddress.EnableHostIPRanges = false;
            this.errorProvider.SetError(this.ctlIpAddress, resources.GetString("ctlIpAddress.Error"));
            this.ctlIpAddress.Font = ((System.Drawing.Font)(resources.GetObject("ctlIpAddress.Font")));
            this.errorProvider.SetIconAlignment(this.ctlIpAddress, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ctlIpAddress.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ctlIpAddress, ((int)(resources.GetObject("ctlIpAddress.IconPadding"))));
            this.ctlIpAddress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ctlIpAddress.ImeMode")));
            this.ctlIpAddress.IPAddress = null;
            this.ctlIpAddress.Location = ((System.Drawing.Point)(resources.GetObject("ctlIpAddress.Location")));
            this.ctlIpAddress.Name = "ctlIpAddress";
            this.ctlIpAddress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ctlIpAddress.RightToLeft")));
            this.ctlIpAddress.Size = ((System.Drawing.Size)(resources.GetObject("ctlIpAddress.Size")));
            this.ctlIpAddress.TabIndex = ((int)(resources.GetObject("ctlIpAddress.TabIndex")));
            this.ctlIpAddress.Text = resources.GetString("ctlIpAddress.Text");
            this.toolTip.SetToolTip(this.ctlIpAddress, resources.GetString("ctlIpAddress.ToolTip"));
            this.ctlIpAddress.Visible = ((bool)(resources.GetObject("ctlIpAddress.Visible")));
            this.ctlIpAddress.TextChanged += new System.EventHandler(this.ctlIpAddress_TextChanged);
            // 
            // txtSensorName
            // 
            this.txtSensorName.AccessibleDescription = resources.GetString("txtSensorName.AccessibleDescription");
            this.txtSensorName.AccessibleName = resources.GetString("txtSensorName.AccessibleName");
            this.txtSensorName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtSensorName.Anchor")));
            this.txtSensorName.AutoSize = ((bool)(resources.GetObject("txtSensorName.AutoSize")));
            this.txtSensorName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtSensorName.BackgroundImage")));
            this.txtSensorName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtSensorName.Dock")));
            this.txtSensorName.Enabled = ((bool)(resources.GetObject("txtSensorName.Enabled")));
            this.errorProvider.SetError(this.txtSensorName, resources.GetString("txtSensorName.Error"));
            this.txtSensorName.Font = ((System.Drawing.Font)(resources.GetObject("txtSensorName.Font")));
            this.errorProvider.SetIconAlignment(this.txtSensorName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtSensorName.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtSensorName, ((int)(resources.GetObject("txtSensorName.IconPadding"))));
            this.txtSensorName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtSensorName.ImeMode")));
            this.txtSensorName.Location = ((System.Drawing.Point)(resources.GetObject("txtSensorName.Location")));
            this.txtSensorName.MaxLength = ((int)(resources.GetObject("txtSensorName.MaxLength")));
            this.txtSensorName.Multiline = ((bool)(resources.GetObject("txtSensorName.Multiline")));
            this.txtSensorName.Name = "txtSensorName";
            this.txtSensorName.PasswordChar = ((char)(resources.GetObject("txtSensorName.PasswordChar")));
            this.txtSensorName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtSensorName.RightToLeft")));
            this.txtSensorName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtSensorName.ScrollBars")));
            this.txtSensorName.Size = ((System.Drawing.Size)(resources.GetObject("txtSensorName.Size")));
            this.txtSensorName.TabIndex = ((int)(resources.GetObject("txtSensorName.TabIndex")));
            this.txtSensorName.Text = resources.GetString("txtSensorName.Text");
            this.txtSensorName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtSensorName.TextAlign")));
            this.toolTip.SetToolTip(this.txtSensorName, resources.GetString("txtSensorName.ToolTip"));
            this.txtSensorName.Visible = ((bool)(resources.GetObject("txtSensorName.Visible")));
            this.txtSensorName.WordWrap = ((bool)(resources.GetObject("txtSensorName.WordWrap")));
            this.txtSensorName.TextChanged += new System.EventHandler(this.txtSensorName_TextChanged);
            // 
            // lblSensorName
            // 
            this.lblSensorName.AccessibleDescription = resources.GetString("lblSensorName.AccessibleDescription");
            this.lblSensorName.AccessibleName = resources.GetString("lblSensorName.AccessibleName");
            this.lblSensorName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSensorName.Anchor")));
            this.lblSensorName.AutoSize = ((bool)(resources.GetObject("lblSensorName.AutoSize")));
            this.lblSensorName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSensorName.Dock")));
            this.lblSensorName.Enabled = ((bool)(resources.GetObject("lblSensorName.Enabled")));
            this.errorProvider.SetError(this.lblSensorName, resources.GetString("lblSensorName.Error"));
            this.lblSensorName.Font = ((System.Drawing.Font)(resources.GetObject("lblSensorName.Font")));
            this.errorProvider.SetIconAlignment(this.lblSensorName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblSensorName.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblSensorName, ((int)(resources.GetObject("lblSensorName.IconPadding"))));
            this.lblSensorName.Image = ((System.Drawing.Image)(resources.GetObject("lblSensorName.Image")));
            this.lblSensorName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSensorName.ImageAlign")));
            this.lblSensorName.ImageIndex = ((int)(resources.GetObject("lblSensorName.ImageIndex")));
            this.lblSensorName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSensorName.ImeMode")));
            this.lblSensorName.Location = ((System.Drawing.Point)(resources.GetObject("lblSensorName.Location")));
            this.lblSensorName.Name = "lblSensorName";
            this.lblSensorName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSensorName.RightToLeft")));
            this.lblSensorName.Size = ((System.Drawing.Size)(resources.GetObject("lblSensorName.Size")));
            this.lblSensorName.TabIndex = ((int)(resources.GetObject("lblSensorName.TabIndex")));
            this.lblSensorName.Text = resources.GetString("lblSensorName.Text");
            this.lblSensorName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSensorName.TextAlign")));
            this.toolTip.SetToolTip(this.lblSensorName, resources.GetString("lblSensorName.ToolTip"));
            this.lblSensorName.Visible = ((bool)(resources.GetObject("lblSensorName.Visible")));
            // 
            // grpOpc
            // 
            this.grpOpc.AccessibleDescription = resources.GetString("grpOpc.AccessibleDescription");
            this.grpOpc.AccessibleName = resources.GetString("grpOpc.AccessibleName");
            this.grpOpc.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpOpc.Anchor")));
            this.grpOpc.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpOpc.BackgroundImage")));
            this.grpOpc.Controls.Add(this.lblSensorName);
            this.grpOpc.Controls.Add(this.txtSensorName);
            this.grpOpc.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpOpc.Dock")));
            this.grpOpc.Enabled = ((bool)(resources.GetObject("grpOpc.Enabled")));
            this.errorProvider.SetError(this.grpOpc, resources.GetString("grpOpc.Error"));
            this.grpOpc.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpOpc.Font = ((System.Drawing.Font)(resources.GetObject("grpOpc.Font")));
            this.errorProvider.SetIconAlignment(this.grpOpc, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpOpc.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.grpOpc, ((int)(resources.GetObject("grpOpc.IconPadding"))));
            this.grpOpc.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpOpc.ImeMode")));
            this.grpOpc.Location = ((System.Drawing.Point)(resources.GetObject("grpOpc.Location")));
            this.grpOpc.Name = "grpOpc";
            this.grpOpc.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpOpc.RightToLeft")));
            this.grpOpc.Size = ((System.Drawing.Size)(resources.GetObject("grpOpc.Size")));
            this.grpOpc.TabIndex = ((int)(resources.GetObject("grpOpc.TabIndex")));
            this.grpOpc.TabStop = false;
            this.grpOpc.Text = resources.GetString("grpOpc.Text");
            this.toolTip.SetToolTip(this.grpOpc, resources.GetString("grpOpc.ToolTip"));
            this.grpOpc.Visible = ((bool)(resources.GetObject("grpOpc.Visible")));
            // 
            // grpLogon
            // 
            this.grpLogon.AccessibleDescription = resources.GetString("grpLogon.AccessibleDescription");
            this.grpLogon.AccessibleName = resources.GetString("grpLogon.AccessibleName");
            this.grpLogon.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpLogon.Anchor")));
            this.grpLogon.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpLogon.BackgroundImage")));
            this.grpLogon.Controls.Add(this.txtVerifyPassword);
            this.grpLogon.Controls.Add(this.txtPassword);
            this.grpLogon.Controls.Add(this.txtUserName);
            this.grpLogon.Controls.Add(this.lblVerifyPassword);
            this.grpLogon.Controls.Add(this.lblPassword);
            this.grpLogon.Controls.Add(this.lblUserName);
            this.grpLogon.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpLogon.Dock")));
            this.grpLogon.Enabled = ((bool)(resources.GetObject("grpLogon.Enabled")));
            this.errorProvider.SetError(this.grpLogon, resources.GetString("grpLogon.Error"));
            this.grpLogon.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpLogon.Font = ((System.Drawing.Font)(resources.GetObject("grpLogon.Font")));
            this.errorProvider.SetIconAlignment(this.grpLogon, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpLogon.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.grpLogon, ((int)(resources.GetObject("grpLogon.IconPadding"))));
            this.grpLogon.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpLogon.ImeMode")));
            this.grpLogon.Location = ((System.Drawing.Point)(resources.GetObject("grpLogon.Location")));
            this.grpLogon.Name = "grpLogon";
            this.grpLogon.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpLogon.RightToLeft")));
            this.grpLogon.Size = ((System.Drawing.Size)(resources.GetObject("grpLogon.Size")));
            this.grpLogon.TabIndex = ((int)(resources.GetObject("grpLogon.TabIndex")));
            this.grpLogon.TabStop = false;
            this.grpLogon.Text = resources.GetString("grpLogon.Text");
            this.toolTip.SetToolTip(this.grpLogon, resources.GetString("grpLogon.ToolTip"));
            this.grpLogon.Visible = ((bool)(resources.GetObject("grpLogon.Visible")));
            // 
            // txtVerifyPassword
            // 
            this.txtVerifyPassword.AccessibleDescription = resources.GetString("txtVerifyPassword.AccessibleDescription");
            this.txtVerifyPassword.AccessibleName = resources.GetString("txtVerifyPassword.AccessibleName");
            this.txtVerifyPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtVerifyPassword.Anchor")));
            this.txtVerifyPassword.AutoSize = ((bool)(resources.GetObject("txtVerifyPassword.AutoSize")));
            this.txtVerifyPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtVerifyPassword.BackgroundImage")));
            this.txtVerifyPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtVerifyPassword.Dock")));
            this.txtVerifyPassword.Enabled = ((bool)(resources.GetObject("txtVerifyPassword.Enabled")));
            this.errorProvider.SetError(this.txtVerifyPassword, resources.GetString("txtVerifyPassword.Error"));
            this.txtVerifyPassword.Font = ((System.Drawing.Font)(resources.GetObject("txtVerifyPassword.Font")));
            this.errorProvider.SetIconAlignment(this.txtVerifyPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtVerifyPassword.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtVerifyPassword, ((int)(resources.GetObject("txtVerifyPassword.IconPadding"))));
            this.txtVerifyPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtVerifyPassword.ImeMode")));
            this.txtVerifyPassword.Location = ((System.Drawing.Point)(resources.GetObject("txtVerifyPassword.Location")));
            this.txtVerifyPassword.MaxLength = ((int)(resources.GetObject("txtVerifyPassword.MaxLength")));
            this.txtVerifyPassword.Multiline = ((bool)(resources.GetObject("txtVerifyPassword.Multiline")));
            this.txtVerifyPassword.Name = "txtVerifyPassword";
            this.txtVerifyPassword.PasswordChar = ((char)(resources.GetObject("txtVerifyPassword.PasswordChar")));
            this.txtVerifyPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtVerifyPassword.RightToLeft")));
            this.txtVerifyPassword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtVerifyPassword.ScrollBars")));
            this.txtVerifyPassword.Size = ((System.Drawing.Size)(resources.GetObject("txtVerifyPassword.Size")));
            this.txtVerifyPassword.TabIndex = ((int)(resources.GetObject("txtVerifyPassword.TabIndex")));
            this.txtVerifyPassword.Text = resources.GetString("txtVerifyPassword.Text");
            this.txtVerifyPassword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtVerifyPassword.TextAlign")));
            this.toolTip.SetToolTip(this.txtVerifyPassword, resources.GetString("txtVerifyPassword.ToolTip"));
            this.txtVerifyPassword.Visible = ((bool)(resources.GetObject("txtVerifyPassword.Visible")));
            this.txtVerifyPassword.WordWrap = ((bool)(resources.GetObject("txtVerifyPassword.WordWrap")));
            this.txtVerifyPassword.TextChanged += new System.EventHandler(this.txtVerifyPassword_TextChanged);
            // 
            // txtPassword
            // 
            this.txtPassword.AccessibleDescription = resources.GetString("txtPassword.AccessibleDescription");
            this.txtPassword.AccessibleName = resources.GetString("txtPassword.AccessibleName");
            this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtPassword.Anchor")));
            this.txtPassword.AutoSize = ((bool)(resources.GetObject("txtPassword.AutoSize")));
            this.txtPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtPassword.BackgroundImage")));
            this.txtPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtPassword.Dock")));
            this.txtPassword.Enabled = ((bool)(resources.GetObject("txtPassword.Enabled")));
            this.errorProvider.SetError(this.txtPassword, resources.GetString("txtPassword.Error"));
            this.txtPassword.Font = ((System.Drawing.Font)(resources.GetObject("txtPassword.Font")));
            this.errorProvider.SetIconAlignment(this.txtPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtPassword.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtPassword, ((int)(resources.GetObject("txtPassword.IconPadding"))));
            this.txtPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtPassword.ImeMode")));
            this.txtPassword.Location = ((System.Drawing.Point)(resources.GetObject("txtPassword.Location")));
            this.txtPassword.MaxLength = ((int)(resources.GetObject("txtPassword.MaxLength")));
            this.txtPassword.Multiline = ((bool)(resources.GetObject("txtPassword.Multiline")));
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = ((char)(resources.GetObject("txtPassword.PasswordChar")));
            this.txtPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtPassword.RightToLeft")));
            this.txtPassword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtPassword.ScrollBars")));
            this.txtPassword.Size = ((System.Drawing.Size)(resources.GetObject("txtPassword.Size")));
            this.txtPassword.TabIndex = ((int)(resources.GetObject("txtPassword.TabIndex")));
            this.txtPassword.Text = resources.GetString("txtPassword.Text");
            this.txtPassword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtPassword.TextAlign")));
            this.toolTip.SetToolTip(this.txtPassword, resources.GetString("txtPassword.ToolTip"));
            this.txtPassword.Visible = ((bool)(resources.GetObject("txtPassword.Visible")));
            this.txtPassword.WordWrap = ((bool)(resources.GetObject("txtPassword.WordWrap")));
            this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
            // 
            // txtUserName
            // 
            this.txtUserName.AccessibleDescription = resources.GetString("txtUserName.AccessibleDescription");
            this.txtUserName.AccessibleName = resources.GetString("txtUserName.AccessibleName");
            this.txtUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtUserName.Anchor")));
            this.txtUserName.AutoSize = ((bool)(resources.GetObject("txtUserName.AutoSize")));
            this.txtUserName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtUserName.BackgroundImage")));
            this.txtUserName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtUserName.Dock")));
            this.txtUserName.Enabled = ((bool)(resources.GetObject("txtUserName.Enabled")));
            this.errorProvider.SetError(this.txtUserName, resources.GetString("txtUserName.Error"));
            this.txtUserName.Font = ((System.Drawing.Font)(resources.GetObject("txtUserName.Font")));
            this.errorProvider.SetIconAlignment(this.txtUserName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtUserName.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtUserName, ((int)(resources.GetObject("txtUserName.IconPadding"))));
            this.txtUserName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtUserName.ImeMode")));
            this.txtUserName.Location = ((System.Drawing.Point)(resources.GetObject("txtUserName.Location")));
            this.txtUserName.MaxLength = ((int)(resources.GetObject("txtUserName.MaxLength")));
            this.txtUserName.Multiline = ((bool)(resources.GetObject("txtUserName.Multiline")));
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.PasswordChar = ((char)(resources.GetObject("txtUserName.PasswordChar")));
            this.txtUserName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtUserName.RightToLeft")));
            this.txtUserName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtUserName.ScrollBars")));
            this.txtUserName.Size = ((System.Drawing.Size)(resources.GetObject("txtUserName.Size")));
            this.txtUserName.TabIndex = ((int)(resources.GetObject("txtUserName.TabIndex")));
            this.txtUserName.Text = resources.GetString("txtUserName.Text");
            this.txtUserName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtUserName.TextAlign")));
            this.toolTip.SetToolTip(this.txtUserName, resources.GetString("txtUserName.ToolTip"));
            this.txtUserName.Visible = ((bool)(resources.GetObject("txtUserName.Visible")));
            this.txtUserName.WordWrap = ((bool)(resources.GetObject("txtUserName.WordWrap")));
            this.txtUserName.TextChanged += new System.EventHandler(this.txtUserName_TextChanged);
            // 
            // lblVerifyPassword
            // 
            this.lblVerifyPassword.AccessibleDescription = resources.GetString("lblVerifyPassword.AccessibleDescription");
            this.lblVerifyPassword.AccessibleName = resources.GetString("lblVerifyPassword.AccessibleName");
            this.lblVerifyPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblVerifyPassword.Anchor")));
            this.lblVerifyPassword.AutoSize = ((bool)(resources.GetObject("lblVerifyPassword.AutoSize")));
            this.lblVerifyPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblVerifyPassword.Dock")));
            this.lblVerifyPassword.Enabled = ((bool)(resources.GetObject("lblVerifyPassword.Enabled")));
            this.errorProvider.SetError(this.lblVerifyPassword, resources.GetString("lblVerifyPassword.Error"));
            this.lblVerifyPassword.Font = ((System.Drawing.Font)(resources.GetObject("lblVerifyPassword.Font")));
            this.errorProvider.SetIconAlignment(this.lblVerifyPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblVerifyPassword.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblVerifyPassword, ((int)(resources.GetObject("lblVerifyPassword.IconPadding"))));
            this.lblVerifyPassword.Image = ((System.Drawing.Image)(resources.GetObject("lblVerifyPassword.Image")));
            this.lblVerifyPassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblVerifyPassword.ImageAlign")));
            this.lblVerifyPassword.ImageIndex = ((int)(resources.GetObject("lblVerifyPassword.ImageIndex")));
            this.lblVerifyPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblVerifyPassword.ImeMode")));
            this.lblVerifyPassword.Location = ((System.Drawing.Point)(resources.GetObject("lblVerifyPassword.Location")));
            this.lblVerifyPassword.Name = "lblVerifyPassword";
            this.lblVerifyPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblVerifyPassword.RightToLeft")));
            this.lblVerifyPassword.Size = ((System.Drawing.Size)(resources.GetObject("lblVerifyPassword.Size")));
            this.lblVerifyPassword.TabIndex = ((int)(resources.GetObject("lblVerifyPassword.TabIndex")));
            this.lblVerifyPassword.Text = resources.GetString("lblVerifyPassword.Text");
            this.lblVerifyPassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblVerifyPassword.TextAlign")));
            this.toolTip.SetToolTip(this.lblVerifyPassword, resources.GetString("lblVerifyPassword.ToolTip"));
            this.lblVerifyPassword.Visible = ((bool)(resources.GetObject("lblVerifyPassword.Visible")));
            // 
            // lblPassword
            // 
            this.lblPassword.AccessibleDescription = resources.GetString("lblPassword.AccessibleDescription");
            this.lblPassword.AccessibleName = resources.GetString("lblPassword.AccessibleName");
            this.lblPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPassword.Anchor")));
            this.lblPassword.AutoSize = ((bool)(resources.GetObject("lblPassword.AutoSize")));
            this.lblPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPassword.Dock")));
            this.lblPassword.Enabled = ((bool)(resources.GetObject("lblPassword.Enabled")));
            this.errorProvider.SetError(this.lblPassword, resources.GetString("lblPassword.Error"));
            this.lblPassword.Font = ((System.Drawing.Font)(resources.GetObject("lblPassword.Font")));
            this.errorProvider.SetIconAlignment(this.lblPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblPassword.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblPassword, ((int)(resources.GetObject("lblPassword.IconPadding"))));
            this.lblPassword.Image = ((System.Drawing.Image)(resources.GetObject("lblPassword.Image")));
            this.lblPassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPassword.ImageAlign")));
            this.lblPassword.ImageIndex = ((int)(resources.GetObject("lblPassword.ImageIndex")));
            this.lblPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPassword.ImeMode")));
            this.lblPassword.Location = ((System.Drawing.Point)(resources.GetObject("lblPassword.Location")));
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPassword.RightToLeft")));
            this.lblPassword.Size = ((System.Drawing.Size)(resources.GetObject("lblPassword.Size")));
            this.lblPassword.TabIndex = ((int)(resources.GetObject("lblPassword.TabIndex")));
            this.lblPassword.Text = resources.GetString("lblPassword.Text");
            this.lblPassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPassword.TextAlign")));
            this.toolTip.SetToolTip(this.lblPassword, resources.GetString("lblPassword.ToolTip"));
            this.lblPassword.Visible = ((bool)(resources.GetObject("lblPassword.Visible")));
            // 
            // lblUserName
            // 
            this.lblUserName.AccessibleDescription = resources.GetString("lblUserName.AccessibleDescription");
            this.lblUserName.AccessibleName = resources.GetString("lblUserName.AccessibleName");
            this.lblUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblUserName.Anchor")));
            this.lblUserName.AutoSize = ((bool)(resources.GetObject("lblUserName.AutoSize")));
            this.lblUserName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblUserName.Dock")));
            this.lblUserName.Enabled = ((bool)(resources.GetObject("lblUserName.Enabled")));
            this.errorProvider.SetError(this.lblUserName, resources.GetString("lblUserName.Error"));
            this.lblUserName.Font = ((System.Drawing.Font)(resources.GetObject("lblUserName.Font")));
            this.errorProvider.SetIconAlignment(this.lblUserName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblUserName.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblUserName, ((int)(resources.GetObject("lblUserName.IconPadding"))));
            this.lblUserName.Image = ((System.Drawing.Image)(resources.GetObject("lblUserName.Image")));
            this.lblUserName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUserName.ImageAlign")));
            this.lblUserName.ImageIndex = ((int)(resources.GetObject("lblUserName.ImageIndex")));
            this.lblUserName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblUserName.ImeMode")));
            this.lblUserName.Location = ((System.Drawing.Point)(resources.GetObject("lblUserName.Location")));
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblUserName.RightToLeft")));
            this.lblUserName.Size = ((System.Drawing.Size)(resources.GetObject("lblUserName.Size")));
            this.lblUserName.TabIndex = ((int)(resources.GetObject("lblUserName.TabIndex")));
            this.lblUserName.Text = resources.GetString("lblUserName.Text");
            this.lblUserName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUserName.TextAlign")));
            this.toolTip.SetToolTip(this.lblUserName, resources.GetString("lblUserName.ToolTip"));
            this.lblUserName.Visible = ((bool)(resources.GetObject("lblUserName.Visible")));
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            this.errorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider.Icon")));
            // 
            // EditSensorDialog
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.grpLogon);
            this.Controls.Add(this.grpOpc);
            this.Controls.Add(this.grpConnection);
            this.Controls.Add(this.ctlOkCancelPanel);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "EditSensorDialog";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Closing += new System.ComponentModel.CancelEventHandler(this.EditSensorDialog_Closing);
            this.Load += new System.EventHandler(this.EditSensorDialog_Load);
            this.grpConnection.ResumeLayout(false);
            this.grpOpc.ResumeLayout(false);
            this.grpLogon.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private void txtVerifyPassword_TextChanged(object sender, EventArgs e)
        {
            // Like the other handlers below, this passes the control's current value, so the
            // controller always works with what is on screen.
            this._Controller.OnVerifyPasswordChanged(this.txtVerifyPassword.Text);
        }

        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            this._Controller.OnPasswordChanged(this.txtPassword.Text);
        }

        private void txtSensorName_TextChanged(object sender, EventArgs e)
        {
            this._Controller.OnSensorNameChanged(this.txtSensorName.Text);
        }

        private void chkStaticIP_CheckChanged(object sender, EventArgs e)
        {
            this._Controller.OnStaticIPCheckChanged(this.chkStaticIP.Checked);
        }

        private void txtUserName_TextChanged(object sender, EventArgs e)
        {
            this._Controller.OnUserNameChanged(this.txtUserName.Text);
        }

        private void txtDnsName_TextChanged(object sender, EventArgs e)
        {
            this._Controller.OnDnsNameChanged(this.txtDnsName.Text);
        }

        private void ctlIpAddress_TextChanged(object sender, EventArgs e)
        {
            // Passes the parsed address from the control rather than its raw text.
            this._Controller.OnIPAddressChanged(this.ctlIpAddress.IPAddress);
        }

        /// <summary>
        /// Runs as the Closing event raised by base.OnClosing, which is after the OK check in
        /// OnClosing. The settings are saved on every close, whether by OK, Cancel or the window's
        /// close box. The window state is always stored as Normal.
        /// </summary>
        private void EditSensorDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Remember position and size...
            RuntimeController.Options.EditSensorDialogSettings = new DialogSettings(FormWindowState.Normal, this.Location, this.ClientSize);

            // If no data has changed, return Cancel as the final dialog result...
            if (this._Controller.HasDataChanged == false)
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void EditSensorDialog_Load(object sender, System.EventArgs e)
        {
            DialogSettings settings = RuntimeController.Options.EditSensorDialogSettings;
            // With no saved settings, the dialog is centred on its parent instead.
            if (settings == null)
            {
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                return;
            }

            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            // Only the saved location is applied here; the stored ClientSize is not read back by
            // this method.
            this.Location = settings.Location;
        }
    }
}
