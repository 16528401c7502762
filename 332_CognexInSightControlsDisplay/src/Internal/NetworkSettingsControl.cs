using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Cognex.InSight.Sensor;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The network settings dialog's panel: the view of a NetworkSettingsController, which fills it
    /// from the sensor settings, checks each edit and writes the entries back (ApplyChanges).
    /// </summary>
    public class NetworkSettingsControl : UserControl, INetworkSettingsView
    {
        private readonly NetworkSettingsController mController;
        private readonly ErrorProvider mErrors = new ErrorProvider();
        private readonly TableLayoutPanel mLayout = new TableLayoutPanel();
        private readonly TextBox txtHostName = new TextBox();
        private readonly CheckBox chkDhcp = new CheckBox();
        private readonly NumericUpDown numDhcpTimeout = new NumericUpDown();
        private readonly TextBox txtIPAddress = new TextBox();
        private readonly TextBox txtSubnetMask = new TextBox();
        private readonly TextBox txtDefaultGateway = new TextBox();
        private readonly TextBox txtDnsServer = new TextBox();
        private readonly TextBox txtDomainName = new TextBox();
        private readonly Label lblDhcpIPAddress = new Label();
        private readonly Label lblDhcpSubnetMask = new Label();
        private readonly Label lblDhcpDefaultGateway = new Label();
        private readonly Label lblDhcpDnsServer = new Label();
        private readonly Label lblDhcpDomainName = new Label();
        private readonly NumericUpDown numTelnetPort = new NumericUpDown();
        private readonly ComboBox cboProtocolService = new ComboBox();
        private readonly FlowLayoutPanel pnlInclusiveServices = new FlowLayoutPanel();
        private readonly ComboBox cboWatchdogAction = new ComboBox();
        private readonly NumericUpDown numModbusMaxConnections = new NumericUpDown();
        private readonly NumericUpDown numModbusIdleTimeout = new NumericUpDown();
        private readonly ComboBox cboLinkMode = new ComboBox();
        private readonly Label lblLinkModeWarning = new Label();
        private readonly Label lblCurrentLinkMode = new Label();
        private readonly CheckBox chkIPsec = new CheckBox();
        private readonly ComboBox cboRobotProtocol = new ComboBox();
        private readonly Label lblPowerlinkError = new Label();
        private readonly Label lblIQSensorSolution = new Label();
        private readonly List<Control> mDhcpRows = new List<Control>();
        private readonly List<Control> mWatchdogRows = new List<Control>();
        private FenvavelHostNameChange mHostNameChangeManager;
        private bool mOKEnabled;

        public NetworkSettingsControl()
        {
            mLayout.ColumnCount = 2;
            mLayout.AutoSize = true;
            mLayout.Dock = DockStyle.Fill;
            chkDhcp.Text = "DHCP";
            chkIPsec.Text = "IPsec";
            numTelnetPort.Maximum = ushort.MaxValue;
            numDhcpTimeout.Minimum = 5;
            numDhcpTimeout.Maximum = 180;
            foreach (ComboBox combo in new[] { cboProtocolService, cboWatchdogAction, cboLinkMode, cboRobotProtocol })
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
            cboWatchdogAction.Items.AddRange(new object[] { SolmetorEipWatchdogTimeoutActions.TransitionToTimedOut, SolmetorEipWatchdogTimeoutActions.AutoDelete });
            cboRobotProtocol.Items.AddRange(Enum.GetValues(typeof(SolmetorRobotNetworkProtocol)).Cast<object>().ToArray());
            AddRow("Host Name", txtHostName);
            AddRow(string.Empty, chkDhcp);
            mDhcpRows.Add(AddRow("DHCP Timeout", numDhcpTimeout));
            AddRow("IP Address", txtIPAddress);
            AddRow("Subnet Mask", txtSubnetMask);
            AddRow("Default Gateway", txtDefaultGateway);
            AddRow("DNS Server", txtDnsServer);
            AddRow("Domain Name", txtDomainName);
            mDhcpRows.Add(AddRow("DHCP IP Address", lblDhcpIPAddress));
            mDhcpRows.Add(AddRow("DHCP Subnet Mask", lblDhcpSubnetMask));
            mDhcpRows.Add(AddRow("DHCP Default Gateway", lblDhcpDefaultGateway));
            mDhcpRows.Add(AddRow("DHCP DNS Server", lblDhcpDnsServer));
            mDhcpRows.Add(AddRow("DHCP Domain Name", lblDhcpDomainName));
            AddRow("Telnet Port", numTelnetPort);
            AddRow("Industrial Protocol", cboProtocolService);
            AddRow(string.Empty, pnlInclusiveServices);
            mWatchdogRows.Add(AddRow("EtherNet/IP Watchdog", cboWatchdogAction));
            AddRow("Modbus Max Connections", numModbusMaxConnections);
            AddRow("Modbus Idle Timeout", numModbusIdleTimeout);
            AddRow("Link Mode", cboLinkMode);
            AddRow(string.Empty, lblLinkModeWarning);
            AddRow(string.Empty, lblCurrentLinkMode);
            AddRow(string.Empty, chkIPsec);
            AddRow("Robot Protocol", cboRobotProtocol);
            AddRow(string.Empty, lblPowerlinkError);
            AddRow(string.Empty, lblIQSensorSolution);
            lblIQSensorSolution.Visible = false;
            mErrors.ContainerControl = this;
            Controls.Add(mLayout);
            AutoSize = true;

            mController = new NetworkSettingsController(this);
            EventHandler changed = delegate { if (mController.Subject != null) mController.OnSettingsChanged(); };
            foreach (Control c in new Control[] { txtHostName, txtIPAddress, txtSubnetMask, txtDefaultGateway, txtDnsServer, txtDomainName })
                c.TextChanged += changed;
            chkDhcp.CheckedChanged += changed;
            numTelnetPort.ValueChanged += changed;
            cboProtocolService.SelectedIndexChanged += changed;
            cboLinkMode.SelectedIndexChanged += changed;
        }

        /// <summary>Adds a labelled row; returns the label, which goes hidden and shown with the editor.</summary>
        private Control AddRow(string text, Control editor)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            editor.Tag = label;
            mLayout.Controls.Add(label);
            mLayout.Controls.Add(editor);
            return editor;
        }

        private static void SetRowVisible(Control editor, bool visible)
        {
            editor.Visible = visible;
            ((Control)editor.Tag).Visible = visible;
        }

        private static IPAddress Parse(string text)
        {
            IPAddress address;
            return IPAddress.TryParse(text, out address) ? address : null;
        }

        private static string Format(IPAddress address)
        {
            return address == null ? string.Empty : address.ToString();
        }

        private static int Clamp(NumericUpDown num, int value)
        {
            return (int)Math.Max(num.Minimum, Math.Min(num.Maximum, value));
        }

        public NetworkSettingsController Controller
        {
            get { return mController; }
        }

        /// <summary>Writes the entries into the settings (see NetworkSettingsController.ApplyChanges).</summary>
        public void ApplyChanges()
        {
            mController.ApplyChanges();
        }

        public FenvavelHostNameChange HostNameChangeManager
        {
            get { return mHostNameChangeManager; }
            set { mHostNameChangeManager = value; }
        }

        public bool OKEnabled
        {
            get { return mOKEnabled; }
            set
            {
                mOKEnabled = value;
                if (OKEnabledChanged != null)
                    OKEnabledChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler OKEnabledChanged;

        public string HostName { get { return txtHostName.Text; } set { txtHostName.Text = value; } }
        public bool DhcpEnabled { get { return chkDhcp.Checked; } set { chkDhcp.Checked = value; } }
        public int ModbusMaxConnections { get { return (int)numModbusMaxConnections.Value; } set { numModbusMaxConnections.Value = Clamp(numModbusMaxConnections, value); } }
        public int ModbusMaxConnectionsMin { get { return (int)numModbusMaxConnections.Minimum; } set { numModbusMaxConnections.Minimum = value; } }
        public int ModbusMaxConnectionsMax { get { return (int)numModbusMaxConnections.Maximum; } set { numModbusMaxConnections.Maximum = value; } }
        public int ModbusIdleTimeout { get { return (int)numModbusIdleTimeout.Value; } set { numModbusIdleTimeout.Value = Clamp(numModbusIdleTimeout, value); } }
        public int ModbusIdleTimeoutMin { get { return (int)numModbusIdleTimeout.Minimum; } set { numModbusIdleTimeout.Minimum = value; } }
        public int ModbusIdleTimeoutMax { get { return (int)numModbusIdleTimeout.Maximum; } set { numModbusIdleTimeout.Maximum = value; } }
        public bool IsModbusSelected { get { return (ProtocolService & SolmetorProtocolServices.Modbus) != 0; } }
        public bool ModbusSettingsEnabled
        {
            get { return numModbusMaxConnections.Enabled; }
            set { numModbusMaxConnections.Enabled = value; numModbusIdleTimeout.Enabled = value; }
        }

        public IPAddress StaticIPAddress { get { return Parse(txtIPAddress.Text); } set { txtIPAddress.Text = Format(value); } }
        public IPAddress StaticSubnetMask { get { return Parse(txtSubnetMask.Text); } set { txtSubnetMask.Text = Format(value); } }
        public IPAddress StaticDefaultGateway { get { return Parse(txtDefaultGateway.Text); } set { txtDefaultGateway.Text = Format(value); } }
        public IPAddress StaticDnsServer { get { return Parse(txtDnsServer.Text); } set { txtDnsServer.Text = Format(value); } }
        public string StaticDomainName { get { return txtDomainName.Text; } set { txtDomainName.Text = value; } }

        public IPAddress DhcpIPAddress { get { return Parse(lblDhcpIPAddress.Text); } set { lblDhcpIPAddress.Text = Format(value); } }
        public IPAddress DhcpSubnetMask { get { return Parse(lblDhcpSubnetMask.Text); } set { lblDhcpSubnetMask.Text = Format(value); } }
        public IPAddress DhcpDefaultGateway { get { return Parse(lblDhcpDefaultGateway.Text); } set { lblDhcpDefaultGateway.Text = Format(value); } }
        public IPAddress DhcpDnsServer { get { return Parse(lblDhcpDnsServer.Text); } set { lblDhcpDnsServer.Text = Format(value); } }
        public string DhcpDomainName { get { return lblDhcpDomainName.Text; } set { lblDhcpDomainName.Text = value; } }
        public bool DhcpTimeoutEnabled { get { return numDhcpTimeout.Enabled; } set { numDhcpTimeout.Enabled = value; } }
        public int DhcpTimeout { get { return (int)numDhcpTimeout.Value; } set { numDhcpTimeout.Value = Clamp(numDhcpTimeout, value); } }

        /// <summary>With DHCP on, the static entries give way to what the DHCP server assigned.</summary>
        public bool DhcpSettingsVisible
        {
            set
            {
                foreach (Control row in mDhcpRows)
                    SetRowVisible(row, value);
                foreach (Control c in new Control[] { txtIPAddress, txtSubnetMask, txtDefaultGateway, txtDnsServer, txtDomainName })
                    c.Enabled = !value;
            }
        }

        public SolmetorEipWatchdogTimeoutActions EipWatchdogTimeoutAction
        {
            get { return cboWatchdogAction.SelectedItem is SolmetorEipWatchdogTimeoutActions action ? action : SolmetorEipWatchdogTimeoutActions.Unknown; }
            set { cboWatchdogAction.SelectedItem = value; }
        }
        public bool EipWatchdogTimeoutActionEnabled { get { return cboWatchdogAction.Enabled; } set { cboWatchdogAction.Enabled = value; } }
        public bool EipWatchdogTimeoutVisible
        {
            get { return cboWatchdogAction.Visible; }
            set { foreach (Control row in mWatchdogRows) SetRowVisible(row, value); }
        }

        /// <summary>The exclusive service chosen in the list together with the inclusive services checked.</summary>
        public SolmetorProtocolServices ProtocolService
        {
            get
            {
                SolmetorProtocolServices value = cboProtocolService.SelectedItem is SolmetorProtocolServices s ? s : SolmetorProtocolServices.None;
                foreach (CheckBox box in pnlInclusiveServices.Controls.OfType<CheckBox>())
                    if (box.Checked)
                        value |= (SolmetorProtocolServices)box.Tag;
                return value;
            }
            set
            {
                SolmetorProtocolServices exclusive = cboProtocolService.Items.OfType<SolmetorProtocolServices>()
                    .FirstOrDefault(s => s != SolmetorProtocolServices.None && (value & s) == s);
                cboProtocolService.SelectedItem = exclusive;
                foreach (CheckBox box in pnlInclusiveServices.Controls.OfType<CheckBox>())
                    box.Checked = (value & (SolmetorProtocolServices)box.Tag) != 0;
            }
        }

        public void UpdateProtocolServices(SolmetorProtocolServicesInfo info)
        {
            cboProtocolService.Items.Clear();
            cboProtocolService.Items.Add(SolmetorProtocolServices.None);
            cboProtocolService.Items.AddRange(info.Exclusive.Cast<object>().ToArray());
            pnlInclusiveServices.Controls.Clear();
            foreach (SolmetorProtocolServices service in info.Inclusive)
            {
                CheckBox box = new CheckBox();
                box.Text = service.ToString();
                box.Tag = service;
                box.AutoSize = true;
                box.CheckedChanged += delegate { if (mController.Subject != null) mController.OnSettingsChanged(); };
                pnlInclusiveServices.Controls.Add(box);
            }
        }

        public bool ProtocolServiceEnabled
        {
            get { return cboProtocolService.Enabled; }
            set { cboProtocolService.Enabled = value; pnlInclusiveServices.Enabled = value; }
        }
        public int TelnetPort { get { return (int)numTelnetPort.Value; } set { numTelnetPort.Value = Clamp(numTelnetPort, value); } }
        public bool TelnetPortEnabled { get { return numTelnetPort.Enabled; } set { numTelnetPort.Enabled = value; } }
        public bool EntireControlEnabled { get { return mLayout.Enabled; } set { mLayout.Enabled = value; } }

        public string HostNameErrorInfo { get { return mErrors.GetError(txtHostName); } set { mErrors.SetError(txtHostName, value); } }
        public string StaticIPAddressErrorInfo { get { return mErrors.GetError(txtIPAddress); } set { mErrors.SetError(txtIPAddress, value); } }
        public string StaticSubnetMaskErrorInfo { get { return mErrors.GetError(txtSubnetMask); } set { mErrors.SetError(txtSubnetMask, value); } }
        public string StaticDefaultGatewayErrorInfo { get { return mErrors.GetError(txtDefaultGateway); } set { mErrors.SetError(txtDefaultGateway, value); } }
        public string StaticDnsServerErrorInfo { get { return mErrors.GetError(txtDnsServer); } set { mErrors.SetError(txtDnsServer, value); } }
        public string StaticDomainNameErrorInfo { get { return mErrors.GetError(txtDomainName); } set { mErrors.SetError(txtDomainName, value); } }
        public string TelnetPortErrorInfo { get { return mErrors.GetError(numTelnetPort); } set { mErrors.SetError(numTelnetPort, value); } }

        public bool IPsecEnabled { get { return chkIPsec.Checked; } set { chkIPsec.Checked = value; } }
        public string PowerlinkErrorInfo { get { return lblPowerlinkError.Text; } set { lblPowerlinkError.Text = value; } }
        public bool IQSensorSolutionVisible { get { return lblIQSensorSolution.Visible; } set { lblIQSensorSolution.Visible = value; } }

        public NetworkSettingsLinkModeOption LinkMode { get { return cboLinkMode.SelectedItem as NetworkSettingsLinkModeOption; } }
        public bool LinkModeEnabled { get { return cboLinkMode.Enabled; } set { cboLinkMode.Enabled = value; } }
        public string LinkModeWarning { get { return lblLinkModeWarning.Text; } set { lblLinkModeWarning.Text = value; } }
        public string CurrentLinkMode { set { lblCurrentLinkMode.Text = value; } }
        public bool CurrentLinkModeVisible { set { lblCurrentLinkMode.Visible = value; } }

        public void SetLinkModeOptions(IEnumerable<NetworkSettingsLinkModeOption> options, NetworkSettingsLinkModeOption current)
        {
            cboLinkMode.Items.Clear();
            cboLinkMode.Items.AddRange(options.Cast<object>().ToArray());
            cboLinkMode.SelectedItem = current;
        }

        public bool IsRobotProtocolSupported
        {
            get { return cboRobotProtocol.Visible; }
            set { SetRowVisible(cboRobotProtocol, value); }
        }
        public SolmetorRobotNetworkProtocol RobotProtocol
        {
            get { return cboRobotProtocol.SelectedItem is SolmetorRobotNetworkProtocol p ? p : SolmetorRobotNetworkProtocol.None; }
            set { cboRobotProtocol.SelectedItem = value; }
        }
    }
}
