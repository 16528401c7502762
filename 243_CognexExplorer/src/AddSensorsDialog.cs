/*
 * Acts as the view for AddSensorsController, which is created in the constructor and owns the
 * dialog's logic. Each user action, whether a checkbox, radio button, text or IP box edit, list
 * selection or button click, is forwarded to the controller as an On... call. The controller in
 * turn reads and writes the controls through the IAddSensorsView and IEthernetSettingsView
 * members, which expose values, enabled state and per-field error text. Whether lights are
 * flashing is held only in sensorFlashTimer's Enabled flag. Toggling it also tells the controller
 * to start or stop, and closing the dialog disposes the controller and stops flashing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Framework;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Controls.UI.Internal;
using Telerik.WinControls.UI;

namespace Cognex.Explorer
{
    /// <summary>
    /// Dialog for adding new sensors.
    /// </summary>
    public class AddSensorsDialog : Dialog, IAddSensorsView, IEthernetSettingsView, IHaveLayoutConstraints
    {
        /// <summary>
        /// Created once in the constructor and disposed in OnClosed; every event handler below
        /// calls into it.
        /// </summary>
        private readonly AddSensorsController mController;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="explorer">Explorer hosting this dialog.</param>
        public AddSensorsDialog(ISolmetorExplorer explorer)
        {
            // Must run first, because each later line touches controls that only exist once this
            // returns.
            InitializeComponent();

            // Normalize the menu items in the context menu strip 
            contextMenuStrip1.NormalizeItems();

            // Assign the context menu strip 
            contextMenuManager.SetRadContextMenu(lstSensors.ListControl, contextMenuStrip1);
            // The list control and its searching panel get the same menu, so right-clicking works
            // whether the list or the search indicator is showing.
            contextMenuManager.SetRadContextMenu(lstSensors.SearchingPanel, contextMenuStrip1);

            // Create the controller
            mController = new AddSensorsController(this, explorer);

            // Initialize fields
            mController.Init();

            // Subscribe to text changed events so that as the user is editing the data we get notified.
            ipDnsServer.TextChanged += ipStaticDnsServer_TextChanged;
            // These three handlers are attached only after Init. Values the controller writes into
            // the DNS server, IP address and domain name boxes during Init therefore do not echo
            // back to it. Subnet mask, gateway and host name handlers are wired in
            // InitializeComponent, so their changes during Init do reach the controller.
            ipIPAddress.TextChanged += ipStaticIPAddress_TextChanged;
            txtDomainName.TextChanged += txtStaticDomainName_TextChanged;

            // cancel button should close the dialog
            this.CancelButton = btnClose;
        }

        /// <summary>
        /// Specify a list of sensors that should be excluded from showing in the dialog
        /// </summary>
        /// <param name="exclusionList"></param>
        public void Exclude(List<string> exclusionList)
        {
            mController.Exclude(exclusionList);
        }

        /// <summary>
        /// Specify whether the dialog is showing all sensors on the network or only sensors with a blank permanent host name
        /// </summary>
        /// <param name="showAll">true if dialog is showing all sensors</param>
        public void ShowAllSensors(bool showAll)
        {
            // Keeps the context-menu check mark in step with the radio buttons. For example,
            // checking rbShowAll raises rbShowAll_CheckedChanged, which calls here with true, so
            // the menu item shows checked.
            showAllSensorsToolStripMenuItem.IsChecked = showAll;

            mController.OnShowAllSensors(showAll);
        }

        protected override void OnClosed(EventArgs e)
        {
            mController.Dispose();

            // Setting false stops the timer, restores the flash button caption and calls the
            // controller's OnStopFlashing.
            IsFlashing = false;

            base.OnClosed(e);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            mController.OnAdd();
        }

        private void btnFlash_Click(object sender, EventArgs e)
        {
            // With no sensor selected the click does nothing, so flashing cannot start without a
            // target device.
            if (SelectedDevice != null)
            {
                IsFlashing = !IsFlashing;
            }
        }

        public ITelvarenSystemInformation SelectedDevice
        {
            get
            {
                // lstSensors has MultiSelect set to false, so there is at most one item; null is
                // returned when nothing is selected.
                var items = lstSensors.SelectedItems.ToArray();
                return items.Length > 0 ? items.First().System : null;
            }
        }

        bool IAddSensorsView.ResetPasswordChecked
        {
            get { return chkResetPassword.Checked; }
            set { chkResetPassword.Checked = value; }
        }

        bool IAddSensorsView.ResetChecked
        {
            get { return chkReset.Checked; }
            set { chkReset.Checked = value; }
        }

        bool IAddSensorsView.ResetEnabled
        {
            get { return chkReset.Enabled; }
            set { chkReset.Enabled = value; }
        }

        bool IAddSensorsView.ResetPasswordEnabled
        {
            get { return chkResetPassword.Enabled; }
            set { chkResetPassword.Enabled = value; }
        }

        protected override void Cleanup()
        {
            base.Cleanup();
            // Dispose also removes this handler; removing a delegate that is no longer attached
            // has no effect in C#, so running both is harmless.
            lstSensors.SelectedSensorsChanged -= lstSensors_SelectedSensorsChanged;
        }

        private void lstSensors_SelectedSensorsChanged(object sender, EventArgs e)
        {
            // The controller hears of the new selection first; stopping the flash afterwards then
            // calls OnStopFlashing, so flashing never carries over to the newly selected sensor.
            mController.OnSelectedDeviceChanged();

            // Stop flashing if different device selected.

            if (IsFlashing)
            {
                IsFlashing = false;
            }
        }


        private void chkReset_CheckedChanged(object sender, EventArgs e)
        {
            mController.OnResetCheckboxChanged(chkReset.Checked);
        }

        private void chkResetPassword_CheckedChanged(object sender, EventArgs e)
        {
            mController.OnResetPasswordCheckboxChanged(chkResetPassword.Checked);
        }

        private void rbDhcp_CheckedChanged(object sender, EventArgs e)
        {
            // rbStatic has no handler of its own, so the controller learns of the DHCP versus
            // static choice only through rbDhcp's checked state.
            mController.OnDhcpEnabledChanged(rbDhcp.Checked);
        }

        private void txtHostName_TextChanged(object sender, EventArgs e)
        {
            mController.OnHostNameChanged(txtHostName.Text);
        }

        private void txtStaticDomainName_TextChanged(object sender, EventArgs e)
        {
            mController.OnStaticDomainNameChanged(txtDomainName.Text);
        }

        private void ipStaticIPAddress_TextChanged(object sender, EventArgs e)
        {
            mController.OnStaticIPAddressChanged(ipIPAddress.IPAddress);
        }

        private void ipStaticSubnetMask_TextChanged(object sender, EventArgs e)
        {
            mController.OnStaticSubnetMaskChanged(ipSubnetMask.IPAddress);
        }

        private void ipStaticDefaultGateway_TextChanged(object sender, EventArgs e)
        {
            mController.OnStaticDefaultGatewayChanged(ipDefaultGateway.IPAddress);
        }

        private void ipStaticDnsServer_TextChanged(object sender, EventArgs e)
        {
            mController.OnStaticDnsServerChanged(ipDnsServer.IPAddress);
        }

        private void txtHostName_KeyDown(object sender, KeyEventArgs e)
        {
            // Host name input is filtered both for cut/copy/paste keys on KeyDown and for allowed
            // name characters on KeyPress.
            Cognex.InSight.Controls.Edit.CommonControlSupport.ValidateKeyDownForCutCopyPaste(sender, e);
        }

        private void txtHostName_KeyPress(object sender, KeyPressEventArgs e)
        {
            Cognex.InSight.Controls.Edit.CommonControlSupport.ValidateKeyPressForNameFields(e);
        }

        private void txtDomainName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The domain name box gets only the KeyPress character filter; its TextChanged is
            // wired in the constructor.
            Cognex.InSight.Controls.Edit.CommonControlSupport.ValidateKeyPressForNameFields(e);
        }

        Control IAddSensorsView.Control
        {
            // Gives the controller the dialog itself as the control to parent UI on.
            get { return this; }
        }

        void IAddSensorsView.Close()
        {
            Close();
        }

        Form IAddSensorsView.ParentForm
        {
            get { return ParentForm; }
        }

        #region IEthernetSettingsView Implementation

        bool IEthernetSettingsView.DhcpChecked
        {
            get { return rbDhcp.Checked; }
            set
            {
                // Both radios are set explicitly so they stay opposite when set from code; a
                // change to rbDhcp also raises rbDhcp_CheckedChanged and thus calls back into the
                // controller.
                rbDhcp.Checked = value;
                rbStatic.Checked = !value;
            }
        }

        bool IAddSensorsView.DhcpEnabled
        {
            get { return rbDhcp.Enabled; }
            set
            {
                // The two radios are always enabled or disabled together.
                rbDhcp.Enabled = value;
                rbStatic.Enabled = value;
            }
        }

        string IEthernetSettingsView.HostName
        {
            get { return txtHostName.Text; }
            set { txtHostName.Text = value; }
        }

        bool IAddSensorsView.HostNameEnabled
        {
            get { return txtHostName.Enabled; }
            set
            {
                // The label is dimmed along with its field so a disabled host name looks disabled.
                txtHostName.Enabled = value;
                lblHostName.Enabled = value;
            }
        }

        IPAddress IEthernetSettingsView.IPAddress
        {
            get { return ipIPAddress.IPAddress; }
            set { ipIPAddress.IPAddress = value; }
        }

        IPAddress IEthernetSettingsView.SubnetMask
        {
            get { return ipSubnetMask.IPAddress; }
            set { ipSubnetMask.IPAddress = value; }
        }

        IPAddress IEthernetSettingsView.DefaultGateway
        {
            get { return ipDefaultGateway.IPAddress; }
            set { ipDefaultGateway.IPAddress = value; }
        }

        IPAddress IEthernetSettingsView.DnsServer
        {
            get { return ipDnsServer.IPAddress; }
            set { ipDnsServer.IPAddress = value; }
        }

        string IEthernetSettingsView.DomainName
        {
            get { return txtDomainName.Text; }
            set { txtDomainName.Text = value; }
        }

        string IEthernetSettingsView.HostNameErrorInfo
        {
            // Error text is stored per control in errorProvider; by WinForms ErrorProvider
            // behaviour an empty string clears the icon beside the field.
            get { return errorProvider.GetError(txtHostName); }
            set { errorProvider.SetError(txtHostName, value); }
        }

        string IEthernetSettingsView.IPAddressErrorInfo
        {
            get { return errorProvider.GetError(ipIPAddress); }
            set { errorProvider.SetError(ipIPAddress, value); }
        }

        string IEthernetSettingsView.SubnetMaskErrorInfo
        {
            get { return errorProvider.GetError(ipSubnetMask); }
            set { errorProvider.SetError(ipSubnetMask, value); }
        }

        string IEthernetSettingsView.DefaultGatewayErrorInfo
        {
            get { return errorProvider.GetError(ipDefaultGateway); }
            set { errorProvider.SetError(ipDefaultGateway, value); }
        }

        string IEthernetSettingsView.DnsServerErrorInfo
        {
            get { return errorProvider.GetError(ipDnsServer); }
            set { errorProvider.SetError(ipDnsServer, value); }
        }

        string IEthernetSettingsView.DomainNameErrorInfo
        {
            get { return errorProvider.GetError(txtDomainName); }
            set { errorProvider.SetError(txtDomainName, value); }
        }

        bool IAddSensorsView.OKEnabled
        {
            // Write-only: the controller decides when the Add button may be pressed.
            set { btnAdd.Enabled = value; }
        }

        void IAddSensorsView.AddDeviceToList(ITelvarenSystemInformation device)
        {
            // The list contents are driven entirely by the controller through these three members.
            lstSensors.AddDevice(device);
        }

        void IAddSensorsView.RemoveDeviceFromList(ITelvarenSystemInformation device)
        {
            lstSensors.RemoveDevice(device);
        }

        void IAddSensorsView.ClearDeviceList()
        {
            lstSensors.RemoveAllDevices();
        }

        bool IEthernetSettingsView.StaticIpFieldsEnabled
        {
            // The getter samples only ipDnsServer as the state of the whole group. The setter
            // overlaps IPAddressEnabled on ipIPAddress and lblIpAddress, so whichever of the two
            // is set last decides those two controls.
            get { return ipDnsServer.Enabled; }
            set
            {
                ipDefaultGateway.Enabled = value;
                ipDnsServer.Enabled = value;
                ipIPAddress.Enabled = value;
                txtDomainName.Enabled = value;
                ipSubnetMask.Enabled = value;

                lblDefaultGateway.Enabled = value;
                lblDnsServer.Enabled = value;
                lblIpAddress.Enabled = value;
                lblDomainName.Enabled = value;
                lblSubnetMask.Enabled = value;
            }
        }

        bool IEthernetSettingsView.IPAddressEnabled
        {
            get { return ipIPAddress.Enabled; }
            set
            {
                // The copy-PC-settings button follows the IP address field, so it is usable only
                // when the address can be edited.
                ipIPAddress.Enabled = value;
                btnCopyPCNetworkSettings.Enabled = value;
                lblIpAddress.Enabled = value;
            }
        }

        #endregion IEthernetSettingsView Implementation 

        #region IView Handling

        SolmetorDialogResult IAddSensorsView.ShowMessageBox(string message, SolmetorMessageBoxIcons icon, SolmetorMessageBoxButtons buttons)
        {
            // The dialog's own Text is used as the message box caption.
            return SolmetorMessageBox.Show(this, message, Text, buttons, icon);
        }

        bool IAddSensorsView.FlashEnabled
        {
            get { return btnFlash.Enabled; }
            set { btnFlash.Enabled = value; }
        }

        #endregion

        #region IFlashing
        /// <summary>
        /// There is no separate flag: the timer running is the flashing state. The setter swaps the
        /// button caption and tells the controller to start or stop.
        /// </summary>
        private bool IsFlashing
        {
            get
            {
                return sensorFlashTimer.Enabled;
            }
            set
            {
                sensorFlashTimer.Enabled = value;
                btnFlash.Text = value ? Cognex.Explorer.Resources.Explorer.AddSensors_StopFlashing : Cognex.Explorer.Resources.Explorer.AddSensors_FlashLights;
                if (!value)
                {
                    mController.OnStopFlashing();
                }
                else
                {
                    mController.OnFlashSensor();
                }
                // Forces a repaint so the new caption shows at once.
                btnFlash.Invalidate();
            }
        }

        private void sensorFlashTimer_Tick(object sender, EventArgs e)
        {
            // Every 750 ms tick repaints the flash button while a sensor is selected; nothing else
            // happens on a tick.
            if (this.sensorFlashTimer.Enabled && SelectedDevice != null)
            {
                this.btnFlash.Invalidate();
            }

        }

        #endregion

        private void btnCopyPCNetworkSettings_Click(object sender, EventArgs e)
        {
            mController.CopyPcNetworkSettings();
            // After the controller fills the fields from the PC settings, focus is moved into the
            // IP address box.
            ipIPAddress.SetFocus(3);
        }

        private void showAllSensorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The item has CheckOnClick set, so its check state is read here as the new show-all
            // choice.
            bool showAll = showAllSensorsToolStripMenuItem.IsChecked;
            rbShowAll.Checked = showAll;
            // Changing the radios raises rbShowAll_CheckedChanged when its value actually changes,
            // which calls ShowAllSensors and so reaches the controller.
            rbShowNew.Checked = !showAll;
        }

        private void refreshListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same action as the Refresh button.
            mController.OnRefreshList();
        }

        public bool IndicateSearching
        {
            get { return lstSensors.IndicateSearching; }
            // Passed straight through to the list, which shows or hides its searching indicator.
            set { lstSensors.IndicateSearching = value; }
        }


        private void btnRefresh_Click(object sender, EventArgs e)
        {
            mController.OnRefreshList();
        }

        #region contextsensitivehelp
        private void AddSensorsDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Opens the help topic for this dialog when F1 help is requested.
            SolmetorHelpProvider.ShowHelp(hlpevent, Cognex.Explorer.Resources.Explorer.AddSensorsDialogHelpTopic);
        }
        #endregion contextsensitivehelp

        private void lstSensors_SizeChanged(object sender, EventArgs e)
        {
        }

        private void rbShowAll_CheckedChanged(object sender, EventArgs e)
        {
            // Only rbShowAll has a handler. Its CheckedChanged fires on both check and uncheck, so
            // selecting rbShowNew arrives here as false. rbShowNew starts checked, so no call is
            // made at startup.
            ShowAllSensors(rbShowAll.Checked);
        }

        #region IHaveLayoutConstraints Implementation

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            // Asks the hosting layout to let the dialog's buttons size themselves to their text.
            return new LayoutConstraints
            {
                ButtonsShouldAutosize = true,
            };
        }

        #endregion IHaveLayoutConstraints Implementation

        #region Windows Form Designer generated code

        /// <summary>
        /// Owns the error provider, timer, tooltip, context menu and menu manager, and is disposed
        /// in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Cognex.InSight.Controls.UI.CheckBox chkReset;
        private Cognex.InSight.Controls.UI.Button btnClose;
        private Cognex.InSight.Controls.UI.Button btnAdd;
        private Cognex.InSight.Controls.UI.Button btnFlash;
        private AddSensorsDeviceSelectControl lstSensors;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private Cognex.InSight.Controls.UI.TextBox txtHostName;
        private Cognex.Controls.Label lblHostName;
        private Cognex.Controls.Label lblSubnetMask;
        private Cognex.Controls.Label lblDomainName;
        private Cognex.Controls.Label lblDefaultGateway;
        private Cognex.InSight.Controls.UI.TextBox txtDomainName;
        private Cognex.InSight.Controls.UI.IPAddressEditBox ipDefaultGateway;
        private Cognex.InSight.Controls.UI.IPAddressEditBox ipSubnetMask;
        private Cognex.InSight.Controls.UI.IPAddressEditBox ipIPAddress;
        private Cognex.InSight.Controls.UI.IPAddressEditBox ipDnsServer;
        private Cognex.Controls.Label lblDnsServer;
        private Cognex.Controls.Label lblIpAddress;
        /// <summary>
        /// Its Enabled flag is the IsFlashing state; the interval is 750 ms.
        /// </summary>
        private System.Windows.Forms.Timer sensorFlashTimer;
        private Cognex.Controls.Label label1;
        private Cognex.InSight.Controls.UI.Button btnCopyPCNetworkSettings;
        private Cognex.InSight.Controls.UI.RadioButton rbDhcp;
        private Cognex.InSight.Controls.UI.RadioButton rbStatic;
        private System.Windows.Forms.ToolTip toolTip1;
        private Telerik.WinControls.UI.RadContextMenu contextMenuStrip1;
        private Cognex.InSight.Controls.UI.ContextMenuManager contextMenuManager;
        private Telerik.WinControls.UI.RadMenuItem showAllSensorsToolStripMenuItem;
        private Telerik.WinControls.UI.RadMenuItem refreshListToolStripMenuItem;
        private Cognex.InSight.Controls.UI.Button btnRefresh;
        private Cognex.InSight.Controls.UI.CheckBox chkResetPassword;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Cognex.InSight.Controls.UI.GroupBox grpUseDhcpServer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private Cognex.InSight.Controls.UI.RadioButton rbShowAll;
        private Cognex.InSight.Controls.UI.RadioButton rbShowNew;

        /// <summary>
        /// The selection handler is removed before the components are disposed, so the list cannot
        /// call back into a dialog that is being torn down.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                lstSensors.SelectedSensorsChanged -= lstSensors_SelectedSensorsChanged;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control between BeginInit/SuspendLayout and EndInit/ResumeLayout, so
        /// properties are applied without intermediate layout passes. Most captions, sizes and
        /// positions come from the resource file. Host name and domain name are limited to 63
        /// characters. The sensor list is single-select, and rbShowNew starts checked. Subnet mask
        /// and gateway TextChanged handlers are wired here, while the other IP handlers are wired
        /// in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddSensorsDialog));
            this.chkReset = new Cognex.InSight.Controls.UI.CheckBox();
            this.btnClose = new Cognex.InSight.Controls.UI.Button();
            this.btnAdd = new Cognex.InSight.Controls.UI.Button();
            this.btnFlash = new Cognex.InSight.Controls.UI.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.txtHostName = new Cognex.InSight.Controls.UI.TextBox();
            this.lblHostName = new Cognex.Controls.Label();
            this.label1 = new Cognex.Controls.Label();
            this.chkResetPassword = new Cognex.InSight.Controls.UI.CheckBox();
            this.rbStatic = new Cognex.InSight.Controls.UI.RadioButton();
            this.rbDhcp = new Cognex.InSight.Controls.UI.RadioButton();
            this.lblSubnetMask = new Cognex.Controls.Label();
            this.btnCopyPCNetworkSettings = new Cognex.InSight.Controls.UI.Button();
            this.lblDomainName = new Cognex.Controls.Label();
            this.lblDefaultGateway = new Cognex.Controls.Label();
            this.ipDnsServer = new Cognex.InSight.Controls.UI.IPAddressEditBox();
            this.ipIPAddress = new Cognex.InSight.Controls.UI.IPAddressEditBox();
            this.ipDefaultGateway = new Cognex.InSight.Controls.UI.IPAddressEditBox();
            this.ipSubnetMask = new Cognex.InSight.Controls.UI.IPAddressEditBox();
            this.txtDomainName = new Cognex.InSight.Controls.UI.TextBox();
            this.lblIpAddress = new Cognex.Controls.Label();
            this.lblDnsServer = new Cognex.Controls.Label();
            this.contextMenuStrip1 = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.showAllSensorsToolStripMenuItem = new Telerik.WinControls.UI.RadMenuItem();
            this.refreshListToolStripMenuItem = new Telerik.WinControls.UI.RadMenuItem();
            this.contextMenuManager = new Cognex.InSight.Controls.UI.ContextMenuManager(this.components);
            this.btnRefresh = new Cognex.InSight.Controls.UI.Button();
            this.sensorFlashTimer = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.grpUseDhcpServer = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.lstSensors = new AddSensorsDeviceSelectControl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.rbShowAll = new Cognex.InSight.Controls.UI.RadioButton();
            this.rbShowNew = new Cognex.InSight.Controls.UI.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.chkReset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFlash)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHostName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkResetPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbStatic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbDhcp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCopyPCNetworkSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomainName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpUseDhcpServer)).BeginInit();
            this.grpUseDhcpServer.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // chkReset
            // 
            resources.ApplyResources(this.chkReset, "chkReset");
            this.tableLayoutPanel2.SetColumnSpan(this.chkReset, 4);
            this.chkReset.Name = "chkReset";
            this.chkReset.RootElement.AccessibleDescription = resources.GetString("chkReset.RootElement.AccessibleDescription");
            this.chkReset.RootElement.AccessibleName = resources.GetString("chkReset.RootElement.AccessibleName");
            this.chkReset.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkReset.RootElement.Alignment")));
            this.chkReset.RootElement.AngleTransform = ((float)(resources.GetObject("chkReset.RootElement.AngleTransform")));
            this.chkReset.RootElement.FlipText = ((bool)(resources.GetObject("chkReset.RootElement.FlipText")));
            this.chkReset.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkReset.RootElement.Margin")));
            this.chkReset.RootElement.Text = resources.GetString("chkReset.RootElement.Text");
            this.chkReset.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkReset.RootElement.TextOrientation")));
            this.chkReset.CheckedChanged += new System.EventHandler(this.chkReset_CheckedChanged);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.RootElement.AccessibleDescription = resources.GetString("btnClose.RootElement.AccessibleDescription");
            this.btnClose.RootElement.AccessibleName = resources.GetString("btnClose.RootElement.AccessibleName");
            this.btnClose.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnClose.RootElement.Alignment")));
            this.btnClose.RootElement.AngleTransform = ((float)(resources.GetObject("btnClose.RootElement.AngleTransform")));
            this.btnClose.RootElement.FlipText = ((bool)(resources.GetObject("btnClose.RootElement.FlipText")));
            this.btnClose.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnClose.RootElement.Margin")));
            this.btnClose.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnClose.RootElement.Text = resources.GetString("btnClose.RootElement.Text");
            this.btnClose.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnClose.RootElement.TextOrientation")));
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.RootElement.AccessibleDescription = resources.GetString("btnAdd.RootElement.AccessibleDescription");
            this.btnAdd.RootElement.AccessibleName = resources.GetString("btnAdd.RootElement.AccessibleName");
            this.btnAdd.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnAdd.RootElement.Alignment")));
            this.btnAdd.RootElement.AngleTransform = ((float)(resources.GetObject("btnAdd.RootElement.AngleTransform")));
            this.btnAdd.RootElement.FlipText = ((bool)(resources.GetObject("btnAdd.RootElement.FlipText")));
            this.btnAdd.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnAdd.RootElement.Margin")));
            this.btnAdd.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnAdd.RootElement.Text = resources.GetString("btnAdd.RootElement.Text");
            this.btnAdd.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnAdd.RootElement.TextOrientation")));
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnFlash
            // 
            resources.ApplyResources(this.btnFlash, "btnFlash");
            this.btnFlash.Name = "btnFlash";
            this.btnFlash.RootElement.AccessibleDescription = resources.GetString("btnFlash.RootElement.AccessibleDescription");
            this.btnFlash.RootElement.AccessibleName = resources.GetString("btnFlash.RootElement.AccessibleName");
            this.btnFlash.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnFlash.RootElement.Alignment")));
            this.btnFlash.RootElement.AngleTransform = ((float)(resources.GetObject("btnFlash.RootElement.AngleTransform")));
            this.btnFlash.RootElement.FlipText = ((bool)(resources.GetObject("btnFlash.RootElement.FlipText")));
            this.btnFlash.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnFlash.RootElement.Margin")));
            this.btnFlash.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnFlash.RootElement.Text = resources.GetString("btnFlash.RootElement.Text");
            this.btnFlash.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnFlash.RootElement.TextOrientation")));
            this.btnFlash.Click += new System.EventHandler(this.btnFlash_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // txtHostName
            // 
            resources.ApplyResources(this.txtHostName, "txtHostName");
            this.txtHostName.MaxLength = 63;
            this.txtHostName.Name = "txtHostName";
            this.txtHostName.RootElement.AccessibleDescription = resources.GetString("txtHostName.RootElement.AccessibleDescription");
            this.txtHostName.RootElement.AccessibleName = resources.GetString("txtHostName.RootElement.AccessibleName");
            this.txtHostName.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("txtHostName.RootElement.Alignment")));
            this.txtHostName.RootElement.AngleTransform = ((float)(resources.GetObject("txtHostName.RootElement.AngleTransform")));
            this.txtHostName.RootElement.FlipText = ((bool)(resources.GetObject("txtHostName.RootElement.FlipText")));
            this.txtHostName.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("txtHostName.RootElement.Margin")));
            this.txtHostName.RootElement.Text = resources.GetString("txtHostName.RootElement.Text");
            this.txtHostName.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("txtHostName.RootElement.TextOrientation")));
            this.txtHostName.TextChanged += new System.EventHandler(this.txtHostName_TextChanged);
            this.txtHostName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHostName_KeyDown);
            this.txtHostName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHostName_KeyPress);
            // 
            // lblHostName
            // 
            resources.ApplyResources(this.lblHostName, "lblHostName");
            this.lblHostName.BackColor = System.Drawing.Color.Transparent;
            this.lblHostName.Name = "lblHostName";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.SetColumnSpan(this.label1, 2);
            this.label1.Name = "label1";
            // 
            // chkResetPassword
            // 
            resources.ApplyResources(this.chkResetPassword, "chkResetPassword");
            this.tableLayoutPanel2.SetColumnSpan(this.chkResetPassword, 4);
            this.chkResetPassword.Name = "chkResetPassword";
            this.chkResetPassword.RootElement.AccessibleDescription = resources.GetString("chkResetPassword.RootElement.AccessibleDescription");
            this.chkResetPassword.RootElement.AccessibleName = resources.GetString("chkResetPassword.RootElement.AccessibleName");
            this.chkResetPassword.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkResetPassword.RootElement.Alignment")));
            this.chkResetPassword.RootElement.AngleTransform = ((float)(resources.GetObject("chkResetPassword.RootElement.AngleTransform")));
            this.chkResetPassword.RootElement.FlipText = ((bool)(resources.GetObject("chkResetPassword.RootElement.FlipText")));
            this.chkResetPassword.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkResetPassword.RootElement.Margin")));
            this.chkResetPassword.RootElement.Text = resources.GetString("chkResetPassword.RootElement.Text");
            this.chkResetPassword.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkResetPassword.RootElement.TextOrientation")));
            this.chkResetPassword.CheckedChanged += new System.EventHandler(this.chkResetPassword_CheckedChanged);
            // 
            // rbStatic
            // 
            resources.ApplyResources(this.rbStatic, "rbStatic");
            this.rbStatic.Checked = false;
            this.tableLayoutPanel2.SetColumnSpan(this.rbStatic, 4);
            this.rbStatic.Name = "rbStatic";
            this.rbStatic.RootElement.AccessibleDescription = resources.GetString("rbStatic.RootElement.AccessibleDescription");
            this.rbStatic.RootElement.AccessibleName = resources.GetString("rbStatic.RootElement.AccessibleName");
            this.rbStatic.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("rbStatic.RootElement.Alignment")));
            this.rbStatic.RootElement.AngleTransform = ((float)(resources.GetObject("rbStatic.RootElement.AngleTransform")));
            this.rbStatic.RootElement.FlipText = ((bool)(resources.GetObject("rbStatic.RootElement.FlipText")));
            this.rbStatic.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("rbStatic.RootElement.Margin")));
            this.rbStatic.RootElement.Text = resources.GetString("rbStatic.RootElement.Text");
            this.rbStatic.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("rbStatic.RootElement.TextOrientation")));
            this.rbStatic.TabStop = true;
            this.toolTip1.SetToolTip(this.rbStatic, resources.GetString("rbStatic.ToolTip"));
            // 
            // rbDhcp
            // 
            resources.ApplyResources(this.rbDhcp, "rbDhcp");
            this.rbDhcp.Checked = false;
            this.tableLayoutPanel2.SetColumnSpan(this.rbDhcp, 4);
            this.rbDhcp.Name = "rbDhcp";
            this.rbDhcp.RootElement.AccessibleDescription = resources.GetString("rbDhcp.RootElement.AccessibleDescription");
            this.rbDhcp.RootElement.AccessibleName = resources.GetString("rbDhcp.RootElement.AccessibleName");
            this.rbDhcp.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("rbDhcp.RootElement.Alignment")));
            this.rbDhcp.RootElement.AngleTransform = ((float)(resources.GetObject("rbDhcp.RootElement.AngleTransform")));
            this.rbDhcp.RootElement.FlipText = ((bool)(resources.GetObject("rbDhcp.RootElement.FlipText")));
            this.rbDhcp.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("rbDhcp.RootElement.Margin")));
            this.rbDhcp.RootElement.Text = resources.GetString("rbDhcp.RootElement.Text");
            this.rbDhcp.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("rbDhcp.RootElement.TextOrientation")));
            this.rbDhcp.TabStop = true;
            this.toolTip1.SetToolTip(this.rbDhcp, resources.GetString("rbDhcp.ToolTip"));
            this.rbDhcp.CheckedChanged += new System.EventHandler(this.rbDhcp_CheckedChanged);
            // 
            // lblSubnetMask
            // 
            resources.ApplyResources(this.lblSubnetMask, "lblSubnetMask");
            this.lblSubnetMask.BackColor = System.Drawing.Color.Transparent;
            this.lblSubnetMask.Name = "lblSubnetMask";
            // 
            // btnCopyPCNetworkSettings
            // 
            resources.ApplyResources(this.btnCopyPCNetworkSettings, "btnCopyPCNetworkSettings");
            this.tableLayoutPanel4.SetColumnSpan(this.btnCopyPCNetworkSettings, 4);
            this.btnCopyPCNetworkSettings.Name = "btnCopyPCNetworkSettings";
            this.btnCopyPCNetworkSettings.RootElement.AccessibleDescription = resources.GetString("btnCopyPCNetworkSettings.RootElement.AccessibleDescription");
            this.btnCopyPCNetworkSettings.RootElement.AccessibleName = resources.GetString("btnCopyPCNetworkSettings.RootElement.AccessibleName");
            this.btnCopyPCNetworkSettings.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCopyPCNetworkSettings.RootElement.Alignment")));
            this.btnCopyPCNetworkSettings.RootElement.AngleTransform = ((float)(resources.GetObject("btnCopyPCNetworkSettings.RootElement.AngleTransform")));
            this.btnCopyPCNetworkSettings.RootElement.FlipText = ((bool)(resources.GetObject("btnCopyPCNetworkSettings.RootElement.FlipText")));
            this.btnCopyPCNetworkSettings.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnCopyPCNetworkSettings.RootElement.Margin")));
            this.btnCopyPCNetworkSettings.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnCopyPCNetworkSettings.RootElement.Text = resources.GetString("btnCopyPCNetworkSettings.RootElement.Text");
            this.btnCopyPCNetworkSettings.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnCopyPCNetworkSettings.RootElement.TextOrientation")));
            this.btnCopyPCNetworkSettings.Click += new System.EventHandler(this.btnCopyPCNetworkSettings_Click);
            // 
            // lblDomainName
            // 
            resources.ApplyResources(this.lblDomainName, "lblDomainName");
            this.lblDomainName.BackColor = System.Drawing.Color.Transparent;
            this.lblDomainName.Name = "lblDomainName";
            // 
            // lblDefaultGateway
            // 
            resources.ApplyResources(this.lblDefaultGateway, "lblDefaultGateway");
            this.lblDefaultGateway.BackColor = System.Drawing.Color.Transparent;
            this.lblDefaultGateway.Name = "lblDefaultGateway";
            // 
            // ipDnsServer
            // 
            this.ipDnsServer.BackColor = System.Drawing.Color.White;
            this.ipDnsServer.EnableHostIPRanges = false;
            resources.ApplyResources(this.ipDnsServer, "ipDnsServer");
            this.ipDnsServer.Name = "ipDnsServer";
            // 
            // ipIPAddress
            // 
            this.ipIPAddress.BackColor = System.Drawing.Color.White;
            this.ipIPAddress.EnableHostIPRanges = false;
            resources.ApplyResources(this.ipIPAddress, "ipIPAddress");
            this.ipIPAddress.Name = "ipIPAddress";
            // 
            // ipDefaultGateway
            // 
            resources.ApplyResources(this.ipDefaultGateway, "ipDefaultGateway");
            this.ipDefaultGateway.BackColor = System.Drawing.Color.White;
            this.ipDefaultGateway.EnableHostIPRanges = false;
            this.ipDefaultGateway.Name = "ipDefaultGateway";
            this.ipDefaultGateway.TextChanged += new System.EventHandler(this.ipStaticDefaultGateway_TextChanged);
            // 
            // ipSubnetMask
            // 
            resources.ApplyResources(this.ipSubnetMask, "ipSubnetMask");
            this.ipSubnetMask.BackColor = System.Drawing.Color.White;
            this.ipSubnetMask.EnableHostIPRanges = false;
            this.ipSubnetMask.Name = "ipSubnetMask";
            this.ipSubnetMask.TextChanged += new System.EventHandler(this.ipStaticSubnetMask_TextChanged);
            // 
            // txtDomainName
            // 
            resources.ApplyResources(this.txtDomainName, "txtDomainName");
            this.txtDomainName.MaxLength = 63;
            this.txtDomainName.Name = "txtDomainName";
            this.txtDomainName.RootElement.AccessibleDescription = resources.GetString("txtDomainName.RootElement.AccessibleDescription");
            this.txtDomainName.RootElement.AccessibleName = resources.GetString("txtDomainName.RootElement.AccessibleName");
            this.txtDomainName.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("txtDomainName.RootElement.Alignment")));
            this.txtDomainName.RootElement.AngleTransform = ((float)(resources.GetObject("txtDomainName.RootElement.AngleTransform")));
            this.txtDomainName.RootElement.FlipText = ((bool)(resources.GetObject("txtDomainName.RootElement.FlipText")));
            this.txtDomainName.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("txtDomainName.RootElement.Margin")));
            this.txtDomainName.RootElement.MinSize = new System.Drawing.Size(115, 20);
            this.txtDomainName.RootElement.Text = resources.GetString("txtDomainName.RootElement.Text");
            this.txtDomainName.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("txtDomainName.RootElement.TextOrientation")));
            this.txtDomainName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDomainName_KeyPress);
            // 
            // lblIpAddress
            // 
            resources.ApplyResources(this.lblIpAddress, "lblIpAddress");
            this.lblIpAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblIpAddress.Name = "lblIpAddress";
            // 
            // lblDnsServer
            // 
            resources.ApplyResources(this.lblDnsServer, "lblDnsServer");
            this.lblDnsServer.BackColor = System.Drawing.Color.Transparent;
            this.lblDnsServer.Name = "lblDnsServer";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.showAllSensorsToolStripMenuItem,
            this.refreshListToolStripMenuItem});
            // 
            // showAllSensorsToolStripMenuItem
            // 
            resources.ApplyResources(this.showAllSensorsToolStripMenuItem, "showAllSensorsToolStripMenuItem");
            this.showAllSensorsToolStripMenuItem.CheckOnClick = true;
            this.showAllSensorsToolStripMenuItem.Name = "showAllSensorsToolStripMenuItem";
            this.showAllSensorsToolStripMenuItem.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.showAllSensorsToolStripMenuItem.Click += new System.EventHandler(this.showAllSensorsToolStripMenuItem_Click);
            // 
            // refreshListToolStripMenuItem
            // 
            resources.ApplyResources(this.refreshListToolStripMenuItem, "refreshListToolStripMenuItem");
            this.refreshListToolStripMenuItem.Name = "refreshListToolStripMenuItem";
            this.refreshListToolStripMenuItem.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.refreshListToolStripMenuItem.Click += new System.EventHandler(this.refreshListToolStripMenuItem_Click);
            // 
            // btnRefresh
            // 
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.RootElement.AccessibleDescription = resources.GetString("btnRefresh.RootElement.AccessibleDescription");
            this.btnRefresh.RootElement.AccessibleName = resources.GetString("btnRefresh.RootElement.AccessibleName");
            this.btnRefresh.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnRefresh.RootElement.Alignment")));
            this.btnRefresh.RootElement.AngleTransform = ((float)(resources.GetObject("btnRefresh.RootElement.AngleTransform")));
            this.btnRefresh.RootElement.FlipText = ((bool)(resources.GetObject("btnRefresh.RootElement.FlipText")));
            this.btnRefresh.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnRefresh.RootElement.Margin")));
            this.btnRefresh.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnRefresh.RootElement.Text = resources.GetString("btnRefresh.RootElement.Text");
            this.btnRefresh.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnRefresh.RootElement.TextOrientation")));
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // sensorFlashTimer
            // 
            this.sensorFlashTimer.Interval = 750;
            this.sensorFlashTimer.Tick += new System.EventHandler(this.sensorFlashTimer_Tick);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lstSensors, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.chkResetPassword, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.chkReset, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.lblHostName, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.rbStatic, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtHostName, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.rbDhcp, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.grpUseDhcpServer, 0, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // grpUseDhcpServer
            // 
            this.grpUseDhcpServer.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.tableLayoutPanel2.SetColumnSpan(this.grpUseDhcpServer, 4);
            this.grpUseDhcpServer.Controls.Add(this.tableLayoutPanel4);
            resources.ApplyResources(this.grpUseDhcpServer, "grpUseDhcpServer");
            this.grpUseDhcpServer.Name = "grpUseDhcpServer";
            this.grpUseDhcpServer.RootElement.AccessibleDescription = resources.GetString("grpUseDhcpServer.RootElement.AccessibleDescription");
            this.grpUseDhcpServer.RootElement.AccessibleName = resources.GetString("grpUseDhcpServer.RootElement.AccessibleName");
            this.grpUseDhcpServer.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("grpUseDhcpServer.RootElement.Alignment")));
            this.grpUseDhcpServer.RootElement.AngleTransform = ((float)(resources.GetObject("grpUseDhcpServer.RootElement.AngleTransform")));
            this.grpUseDhcpServer.RootElement.FlipText = ((bool)(resources.GetObject("grpUseDhcpServer.RootElement.FlipText")));
            this.grpUseDhcpServer.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("grpUseDhcpServer.RootElement.Margin")));
            this.grpUseDhcpServer.RootElement.Text = resources.GetString("grpUseDhcpServer.RootElement.Text");
            this.grpUseDhcpServer.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("grpUseDhcpServer.RootElement.TextOrientation")));
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.btnCopyPCNetworkSettings, 0, 5);
            this.tableLayoutPanel4.Controls.Add(this.ipDnsServer, 2, 3);
            this.tableLayoutPanel4.Controls.Add(this.txtDomainName, 2, 4);
            this.tableLayoutPanel4.Controls.Add(this.lblDomainName, 0, 4);
            this.tableLayoutPanel4.Controls.Add(this.lblSubnetMask, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.ipIPAddress, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblDefaultGateway, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.ipDefaultGateway, 2, 2);
            this.tableLayoutPanel4.Controls.Add(this.ipSubnetMask, 2, 1);
            this.tableLayoutPanel4.Controls.Add(this.lblIpAddress, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblDnsServer, 0, 3);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // lstSensors
            // 
            resources.ApplyResources(this.lstSensors, "lstSensors");
            this.lstSensors.MultiSelect = false;
            this.lstSensors.Name = "lstSensors";
            this.lstSensors.SelectedSensorsChanged += new System.EventHandler(this.lstSensors_SelectedSensorsChanged);
            this.lstSensors.SizeChanged += new System.EventHandler(this.lstSensors_SizeChanged);
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel3, 2);
            this.tableLayoutPanel3.Controls.Add(this.btnAdd, 5, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnClose, 6, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnFlash, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnRefresh, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.rbShowAll, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.rbShowNew, 3, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // rbShowAll
            // 
            resources.ApplyResources(this.rbShowAll, "rbShowAll");
            this.rbShowAll.Name = "rbShowAll";
            this.rbShowAll.TabStop = true;
            this.rbShowAll.CheckedChanged += new System.EventHandler(this.rbShowAll_CheckedChanged);
            // 
            // rbShowNew
            // 
            resources.ApplyResources(this.rbShowNew, "rbShowNew");
            this.rbShowNew.Checked = true;
            this.rbShowNew.Name = "rbShowNew";
            this.rbShowNew.TabStop = true;
            // 
            // AddSensorsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddSensorsDialog";
            this.RootElement.AccessibleDescription = resources.GetString("AddSensorsDialog.RootElement.AccessibleDescription");
            this.RootElement.AccessibleName = resources.GetString("AddSensorsDialog.RootElement.AccessibleName");
            this.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("AddSensorsDialog.RootElement.Alignment")));
            this.RootElement.AngleTransform = ((float)(resources.GetObject("AddSensorsDialog.RootElement.AngleTransform")));
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.FlipText = ((bool)(resources.GetObject("AddSensorsDialog.RootElement.FlipText")));
            this.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("AddSensorsDialog.RootElement.Margin")));
            this.RootElement.Text = resources.GetString("AddSensorsDialog.RootElement.Text");
            this.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("AddSensorsDialog.RootElement.TextOrientation")));
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.AddSensorsDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.chkReset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFlash)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHostName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkResetPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbStatic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbDhcp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCopyPCNetworkSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomainName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpUseDhcpServer)).EndInit();
            this.grpUseDhcpServer.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
