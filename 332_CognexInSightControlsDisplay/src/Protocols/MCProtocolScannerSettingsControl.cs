/*
 * Edits the MC Protocol scanner connection fields (IP address, port, timeout, poll interval, plus
 * an optional remote-station network number, PC number and destination module) and acts as the
 * view for an MCProtocolScannerSettingsController, which holds the InSight, the settings,
 * validation messages, the dirty flag and the connection status. The int, bool and enum properties
 * convert between control values and plain types and are read and written through the view
 * interface. UI events go to the controller first, and then the controller's error message for
 * that field is shown through the ErrorProvider. UpdateEnables, UpdateConnectionStatus and
 * SetBusyEnables set enable states and status text, and the last two marshal themselves onto the
 * UI thread. Commit and Test Connect both raise Committing before handing off to the controller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net;

using Cognex.Explorer;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Edit;
using Cognex.InSight.Controls.Display.Protocols;
using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.Controls.Display.Protocols
{
    /// <summary>
    /// This class displays MC Protocol scanner settings.
    /// </summary>
    [ToolboxItem(false)]
    public class MCProtocolScannerSettingsControl : UserControl, IMCProtocolScannerSettingsView, IEasyBuilderProtocolControl
    {
        /// <summary>
        /// Created in the constructor and never replaced, so every forwarding property and handler
        /// below assumes it is non-null.
        /// </summary>
        private MCProtocolScannerSettingsController mController;

        /// <summary>
        /// Container for components in this control.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Holds the network number, PC number and destination module fields, so enabling or
        /// disabling this panel switches all three together.
        /// </summary>
        private Panel pnlConnectToRemoteStation;
        private Label lblNetworkNum;
        private NumericUpDown numNetworkNum;
        private Label lblPCNum;
        /// <summary>
        /// Shown in hexadecimal with a range of 0 to 255; the value read back is still a plain
        /// integer.
        /// </summary>
        private NumericUpDown numPCNumber;
        private Label labelHexPCNum;
        private Label lblDestModule;
        private ComboBox cboDestinationModule;
        private Label lblConnectToRemoteStation;
        private CheckBox chkConnectToRemoteStation;
        private Button btnReset;
        private Label lblHex;
        private Button btnTestConnect;
        private Label lblConnectionStatus;
        private NumericUpDown numPollInterval;
        private Label lblPollInterval;
        /// <summary>
        /// Shown in hexadecimal with a range of 0 to 65535; its ValueChanged event is wired to
        /// txtPort_TextChanged, so every value change re-runs port validation.
        /// </summary>
        private NumericUpDown numPort;
        private IPAddressControl ipIPAddress;
        private NumericUpDown numTimeout;
        private Label lblTimeout;
        private Label lblPort;
        private Label lblIPAddress;
        /// <summary>
        /// Holds one independent error message per control, so clearing the IP field's message
        /// leaves the port field's message in place.
        /// </summary>
        private ErrorProvider errStatus;

        /// <summary>
        /// Raised when the reset button is clicked.
        /// </summary>
        [Category("Action")]
        [Description("Raised when the reset button is clicked.")]
        public event EventHandler Reset;

        /// <summary>
        /// Raised when the ok, apply, or OnCommit buttons are clicked.
        /// </summary>
        [Category("Action")]
        [Description("Raised when the ok, apply, or OnCommit buttons are clicked.")]
        public event EventHandler Committing;

        /// <summary>
        /// Raised when the OK button has to be enabled or disabled.
        /// </summary>
        [Category("State")]
        [Description("Raised when the OK button has to be enabled or disabled.")]
        public event CancelEventHandler EnableChanged;

        #region "Construction"
        /// <summary>
        /// Default constructor.
        /// </summary>
        public MCProtocolScannerSettingsControl()
        {
            //
            //  Required for Windows.Forms Class Composition Designer support
            //

            InitializeComponent();
            // Runs after InitializeComponent so that every child control exists before the
            // controller is handed this view.
            mController = new MCProtocolScannerSettingsController(this);
        }

        #endregion

        #region "Properties"
        /// <summary>
        /// Gets or sets the current InSight.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSight InSight
        {
            // The control stores no InSight of its own; both accessors go straight to the
            // controller.
            get { return mController.InSight; }
            set { mController.InSight = value; }
        }

        /// <summary>
        /// Gets or sets the MC Protocol settings.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MCProtocolScannerSettings Settings
        {
            // Like InSight, settings are kept only by the controller.
            get { return mController.Settings; }
            set { mController.Settings = value; }
        }

        /// <summary>
        /// Commit pending changes.
        /// </summary>
        public void Commit()
        {
            // Committing is raised before the controller commits, so subscribers run while the
            // controller has not yet applied the pending values.
            if (Committing != null)
                Committing(this, EventArgs.Empty);

            mController.OnCommit();
        }

        /// <summary>
        /// Gets or sets the IP address of this InSight.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IPAddress IPAddress
        {
            get { return ipIPAddress.IPAddress; }
            set
            {
                // Assigns only when the address actually differs. Null to null is skipped, a
                // non-null value replacing null is assigned, and null replacing an address is
                // assigned because Equals(null) returns false.
                if ((ipIPAddress.IPAddress == null && value != null) ||
                     (ipIPAddress.IPAddress != null && !ipIPAddress.IPAddress.Equals(value)))
                {
                    ipIPAddress.IPAddress = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the MC protocol port of this InSight.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Port
        {
            // NumericUpDown holds a decimal; Convert.ToInt32 gives back the integer the control
            // was limited to.
            get { return Convert.ToInt32(numPort.Value); }
            set
            {
                // Skipping an equal value avoids raising ValueChanged and re-validating the port;
                // a value outside 0 to 65535 makes NumericUpDown throw instead of clamping.
                if (numPort.Value != value) numPort.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the MC protocol timeout of this InSight.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Timeout
        {
            get { return Convert.ToInt32(numTimeout.Value); }
            set
            {
                // The designer limits this field to 5 through 30000 (default 1000), and
                // out-of-range assignments throw rather than clamp.
                if (numTimeout.Value != value) numTimeout.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the poll interval for this InSight.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PollInterval
        {
            get { return Convert.ToInt32(numPollInterval.Value); }
            set
            {
                // Same 5 to 30000 range and 1000 default as the timeout field.
                if (numPollInterval.Value != value) numPollInterval.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the network number to be used for connecting to remote station
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int NetworkNumber
        {
            // The field's range is 0 to 239, so any assigned value must fall inside it.
            get { return (int)(numNetworkNum.Value); }
            set
            {
                if (numNetworkNum.Value != value) numNetworkNum.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the PC Number to be used for connecting to remote station
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PCNumber
        {
            // The range is 0 to 255 and the default is 255; the hexadecimal display does not
            // change the stored integer.
            get { return (int)(numPCNumber.Value); }
            set
            {
                if (numPCNumber.Value != value) numPCNumber.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the destination module to be used for connecting to remote station
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MCProtocolScannerDestinationModuleType DestinationModule
        {
            get
            {
                // When nothing is selected, SelectedIndex is -1, which matches no case in
                // GetDestModule and so reads back as LocalStation.
                return GetDestModule(cboDestinationModule.SelectedIndex);
            }

            set
            {
                try
                {
                    // An enum value without a case yields -1, and assigning -1 clears the combo's
                    // selection. The catch resets the selection to the first item only if the
                    // assignment itself throws, for example with an index beyond the item count.
                    int index = GetDestModuleIndex(value);
                    if (cboDestinationModule.SelectedIndex != index)
                    {
                        cboDestinationModule.SelectedIndex = index;
                    }
                }
                catch
                {
                    cboDestinationModule.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to enable "Connect to remote station" checkbox.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ConnectToRemoteStation
        {
            get { return chkConnectToRemoteStation.Checked; }
            set
            {
                // Changing Checked raises CheckedChanged, which enables or disables the
                // remote-station panel and notifies the controller.
                chkConnectToRemoteStation.Checked = value;
            }
        }

        private void UpdateConnectToRemoteStation()
        {
            // The panel follows the checkbox whatever the offline state; the individual fields
            // inside it still carry their own Enabled flags from UpdateEnables or SetBusyEnables.
            pnlConnectToRemoteStation.Enabled = chkConnectToRemoteStation.Checked;
        }

        /// <summary>
        /// Returns the correct destination module based on index in cboBox
        /// </summary>
        /// <param name="index"></param>
        /// <returns>Returns the corresponding MCProtocolScannerDestinationModuleType for the cboBox index</returns>
        private MCProtocolScannerDestinationModuleType GetDestModule(int index)
        {
            MCProtocolScannerDestinationModuleType destination = MCProtocolScannerDestinationModuleType.LocalStation;
            // The case numbers must stay in the same order as the nine combo items added in
            // InitializeComponent; any other index falls through to LocalStation.
            switch (index)
            {
                    case 0:
                        destination = MCProtocolScannerDestinationModuleType.LocalStation;
                        break;

                    case 1:
                        destination = MCProtocolScannerDestinationModuleType.ControlSystemCPU;
                        break;

                    case 2:
                        destination = MCProtocolScannerDestinationModuleType.StandbySystemCPU;
                        break;

                    case 3:
                        destination = MCProtocolScannerDestinationModuleType.SystemACPU;
                        break;

                    case 4:
                        destination = MCProtocolScannerDestinationModuleType.SystemBCPU;
                        break;

                    case 5:
                        destination = MCProtocolScannerDestinationModuleType.CPU1;
                        break;

                    case 6:
                        destination = MCProtocolScannerDestinationModuleType.CPU2;
                        break;

                    case 7:
                        destination = MCProtocolScannerDestinationModuleType.CPU3;
                        break;

                    case 8:
                        destination = MCProtocolScannerDestinationModuleType.CPU4;
                        break;
            }

            return destination;
        }

        /// <summary>
        /// Returns the corresponding cboBox index based on the MCProtocolScannerDestinationModuleType
        /// </summary>
        /// <param name="destModule"></param>
        /// <returns>Returns the corresponding cBoxIndex for the MCProtocolScannerDestinationModuleType</returns>
        private int GetDestModuleIndex(MCProtocolScannerDestinationModuleType destModule)
        {
            // Exact inverse of GetDestModule, for example CPU3 gives 7 and 7 gives CPU3. An enum
            // value not listed leaves -1.
            int index = -1;
            switch (destModule)
            {
                case MCProtocolScannerDestinationModuleType.LocalStation:
                    index = 0;
                    break;

                case MCProtocolScannerDestinationModuleType.ControlSystemCPU:
                    index = 1;
                    break;

                case MCProtocolScannerDestinationModuleType.StandbySystemCPU:
                    index = 2;
                    break;

                case MCProtocolScannerDestinationModuleType.SystemACPU:
                    index = 3;
                    break;

                case MCProtocolScannerDestinationModuleType.SystemBCPU:
                    index = 4;
                    break;

                case MCProtocolScannerDestinationModuleType.CPU1:
                    index = 5;
                    break;

                case MCProtocolScannerDestinationModuleType.CPU2:
                    index = 6;
                    break;

                case MCProtocolScannerDestinationModuleType.CPU3:
                    index = 7;
                    break;

                case MCProtocolScannerDestinationModuleType.CPU4:
                    index = 8;
                    break;
            }

            return index;
        }
        #endregion

        /// <summary>
        /// Update the enable / disable states of controls on the control.
        /// </summary>
        /// <param name="offline">True if currently offline; otherwise, false.</param>
        /// <param name="validIp">True if the IP address in the control is valid; otherwise, false.</param>
        public void UpdateEnables(bool offline, bool validIp)
        {
            // Allow changing stuff only when offline.
            ipIPAddress.Enabled = offline;
            // Every editable field and the reset button follow the offline flag alone.
            numPort.Enabled = offline;
            numTimeout.Enabled = offline;
            numPollInterval.Enabled = offline;
            numNetworkNum.Enabled = offline;
            numPCNumber.Enabled = offline;
            cboDestinationModule.Enabled = offline;
            btnReset.Enabled = offline;
            chkConnectToRemoteStation.Enabled = offline;

            // Test connection can be allowed only
            // - when offline
            // - IP address is valid
            // - device is enabled
            btnTestConnect.Enabled = offline && validIp && mController.ProtocolEnabled;

            // Errors are shown again after re-enabling, so each field shows its current message.
            if (ipIPAddress.Enabled && mController.IPAddressErrorMessage != string.Empty)
            {
                // Display error message again.
                errStatus.SetError(ipIPAddress, mController.IPAddressErrorMessage);
            }

            // Mirrors the IP check above so the port field's warning icon reappears after the
            // field is re-enabled.
            if (numPort.Enabled && mController.PortErrorMessage != string.Empty)
            {
                // Display error message again.
                errStatus.SetError(numPort, mController.PortErrorMessage);
            }

            // Update remote station enables
            UpdateConnectionStatus(mController.ConnectionStatusString);
            // Runs last so the remote-station panel's Enabled state matches the checkbox after the
            // other enables are set.
            UpdateConnectToRemoteStation();
        }

        #region "Events"
        private void ipIPAddress_TextChanged(object sender, EventArgs e)
        {
            // The controller must validate first, because the error message read next is the one
            // it has just produced.
            mController.OnIPAddressChanged();

            if (mController.IPAddressErrorMessage != string.Empty)
            {
                errStatus.SetError(ipIPAddress, mController.IPAddressErrorMessage);
            }
            else
            {
                // Only the IP field's error is removed; the port field keeps its own.
                errStatus.SetError(ipIPAddress, string.Empty);
            }
        }

        private void ipIPAddress_Leave(object sender, EventArgs e)
        {
            // Focus leaving the address box is passed on so the controller can act on the finished
            // entry rather than on each keystroke.
            mController.OnIPAddressLeave();
        }

        private void txtPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Hands the key event to the controller, which may mark it handled to block the
            // character.
            mController.OnPortKeyPress(e);
        }

        private void txtPort_TextChanged(object sender, EventArgs e)
        {
            // Wired to numPort.ValueChanged, so this runs on spinner clicks, typed values and
            // programmatic assignments through Port.
            mController.OnPortChanged();

            if (mController.PortErrorMessage != string.Empty)
            {
                errStatus.SetError(numPort, mController.PortErrorMessage);
            }
            else
            {
                errStatus.SetError(numPort, string.Empty);
            }
        }

        /// <summary>
        /// Raises Committing before TryConnect so that owners can apply current values before the
        /// connection is tried; unlike Commit, the controller's OnCommit is not called here.
        /// </summary>
        private void btnTestConnect_Click(object sender, EventArgs e)
        {
            if (Committing != null)
                Committing(this, EventArgs.Empty);

            mController.TryConnect();
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // The controller resets first, so Reset subscribers see the values after the reset.
            mController.Reset();
            if (Reset != null)
                Reset(this, EventArgs.Empty);
        }

        private void chkConnectToRemoteStation_CheckedChanged(object sender, EventArgs e)
        {
            // The panel is updated before the controller is told, so the remote-station fields are
            // already enabled or disabled when the controller reacts.
            UpdateConnectToRemoteStation();
            mController.UpdateConnectToRemoteStation();
        }
        #endregion

        #region "Connection Status"
        /// <summary>
        /// Updates the connection status text.
        /// </summary>
        /// <param name="p"></param>
        public void UpdateConnectionStatus(string p)
        {
            // Status updates can arrive from a non-UI thread; Invoke blocks the caller until this
            // method runs again on the UI thread.
            if (InvokeRequired)
            {
                UpdateConnectionStatusDelegate cb = new UpdateConnectionStatusDelegate(UpdateConnectionStatus);
                Invoke(cb, new object[] {p});
            }
            else
            {
                string status = p;
                // Null or empty text falls back to the controller's own status string, so the
                // label is never set from an empty argument.
                if (String.IsNullOrEmpty(p))
                {
                    status = mController.ConnectionStatusString;
                }

                lblConnectionStatus.Text = status;
            }
        }

        /// <summary>
        /// Matches UpdateConnectionStatus so that it can be passed to Invoke.
        /// </summary>
        private delegate void UpdateConnectionStatusDelegate(string status);
        #endregion

        #region "Busy"
        /// <summary>
        /// Sets the Busy state for all components in the control
        /// </summary>
        /// <param name="enabled">enabled state</param>
        public void SetBusyEnables(bool enabled)
        {
            // Marshals to the UI thread like UpdateConnectionStatus, since busy state is toggled
            // around connection attempts.
            if (InvokeRequired)
            {
                SetEnablesDelegate cb = new SetEnablesDelegate(SetBusyEnables);
                Invoke(cb, new object[] { enabled });
            }
            else
            {
                // Unlike UpdateEnables, this sets every field and button, including Test Connect,
                // from the one flag, with no check of the offline state, IP validity or whether
                // the protocol is enabled.
                ipIPAddress.Enabled = enabled;
                numPort.Enabled = enabled;
                numPollInterval.Enabled = enabled;
                numTimeout.Enabled = enabled;
                numPCNumber.Enabled = enabled;
                numNetworkNum.Enabled = enabled;
                cboDestinationModule.Enabled = enabled;
                btnTestConnect.Enabled = enabled;
                chkConnectToRemoteStation.Enabled = enabled;
                btnReset.Enabled = enabled;

                // The wait cursor is shown only while the control is disabled.
                if (enabled)
                    Cursor = Cursors.Default;
                else
                    Cursor = Cursors.WaitCursor;

                // Notify owner to enable or disable Exit button.
                if (EnableChanged != null)
                {
                    // The enabled flag travels in the Cancel property of CancelEventArgs, so
                    // handlers must read e.Cancel as "enabled", not as a request to cancel.
                    EnableChanged(this, new CancelEventArgs(enabled));
                }
            }
        }

        /// <summary>
        /// Matches SetBusyEnables for Invoke.
        /// </summary>
        private delegate void SetEnablesDelegate(bool enabled);
        #endregion

        #region IEasyBuilderProtocolControl Members
        /// <summary>
        /// Read-only; the dirty flag is tracked entirely by the controller.
        /// </summary>
        public bool Dirty
        {
            get { return mController.Dirty; }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which holds the ErrorProvider created with it in
            // InitializeComponent.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MCProtocolScannerSettingsControl));
            this.pnlConnectToRemoteStation = new System.Windows.Forms.Panel();
            this.lblNetworkNum = new System.Windows.Forms.Label();
            this.numNetworkNum = new System.Windows.Forms.NumericUpDown();
            this.lblPCNum = new System.Windows.Forms.Label();
            this.numPCNumber = new System.Windows.Forms.NumericUpDown();
            this.labelHexPCNum = new System.Windows.Forms.Label();
            this.lblDestModule = new System.Windows.Forms.Label();
            this.cboDestinationModule = new System.Windows.Forms.ComboBox();
            this.lblConnectToRemoteStation = new System.Windows.Forms.Label();
            this.chkConnectToRemoteStation = new System.Windows.Forms.CheckBox();
            this.btnReset = new System.Windows.Forms.Button();
            this.lblHex = new System.Windows.Forms.Label();
            this.btnTestConnect = new System.Windows.Forms.Button();
            this.lblConnectionStatus = new System.Windows.Forms.Label();
            this.numPollInterval = new System.Windows.Forms.NumericUpDown();
            this.lblPollInterval = new System.Windows.Forms.Label();
            this.numPort = new System.Windows.Forms.NumericUpDown();
            this.numTimeout = new System.Windows.Forms.NumericUpDown();
            this.lblTimeout = new System.Windows.Forms.Label();
            this.lblPort = new System.Windows.Forms.Label();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.errStatus = new System.Windows.Forms.ErrorProvider(this.components);
            this.ipIPAddress = new Cognex.InSight.Controls.Edit.IPAddressControl();
            this.pnlConnectToRemoteStation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numNetworkNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPCNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPollInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlConnectToRemoteStation
            // 
            this.pnlConnectToRemoteStation.Controls.Add(this.lblNetworkNum);
            this.pnlConnectToRemoteStation.Controls.Add(this.numNetworkNum);
            this.pnlConnectToRemoteStation.Controls.Add(this.lblPCNum);
            this.pnlConnectToRemoteStation.Controls.Add(this.numPCNumber);
            this.pnlConnectToRemoteStation.Controls.Add(this.labelHexPCNum);
            this.pnlConnectToRemoteStation.Controls.Add(this.lblDestModule);
            this.pnlConnectToRemoteStation.Controls.Add(this.cboDestinationModule);
            resources.ApplyResources(this.pnlConnectToRemoteStation, "pnlConnectToRemoteStation");
            this.pnlConnectToRemoteStation.Name = "pnlConnectToRemoteStation";
            // 
            // lblNetworkNum
            // 
            this.lblNetworkNum.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblNetworkNum, "lblNetworkNum");
            this.lblNetworkNum.Name = "lblNetworkNum";
            // 
            // numNetworkNum
            // 
            resources.ApplyResources(this.numNetworkNum, "numNetworkNum");
            this.numNetworkNum.Maximum = new decimal(new int[] {
            239,
            0,
            0,
            0});
            this.numNetworkNum.Name = "numNetworkNum";
            // 
            // lblPCNum
            // 
            this.lblPCNum.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblPCNum, "lblPCNum");
            this.lblPCNum.Name = "lblPCNum";
            // 
            // numPCNumber
            // 
            this.numPCNumber.Hexadecimal = true;
            resources.ApplyResources(this.numPCNumber, "numPCNumber");
            this.numPCNumber.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numPCNumber.Name = "numPCNumber";
            this.numPCNumber.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
            // 
            // labelHexPCNum
            // 
            this.labelHexPCNum.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelHexPCNum, "labelHexPCNum");
            this.labelHexPCNum.Name = "labelHexPCNum";
            // 
            // lblDestModule
            // 
            this.lblDestModule.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblDestModule, "lblDestModule");
            this.lblDestModule.Name = "lblDestModule";
            // 
            // cboDestinationModule
            // 
            this.cboDestinationModule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDestinationModule.Items.AddRange(new object[] {
            resources.GetString("cboDestinationModule.Items"),
            resources.GetString("cboDestinationModule.Items1"),
            resources.GetString("cboDestinationModule.Items2"),
            resources.GetString("cboDestinationModule.Items3"),
            resources.GetString("cboDestinationModule.Items4"),
            resources.GetString("cboDestinationModule.Items5"),
            resources.GetString("cboDestinationModule.Items6"),
            resources.GetString("cboDestinationModule.Items7"),
            resources.GetString("cboDestinationModule.Items8")});
            resources.ApplyResources(this.cboDestinationModule, "cboDestinationModule");
            this.cboDestinationModule.Name = "cboDestinationModule";
            // 
            // lblConnectToRemoteStation
            // 
            this.lblConnectToRemoteStation.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblConnectToRemoteStation, "lblConnectToRemoteStation");
            this.lblConnectToRemoteStation.Name = "lblConnectToRemoteStation";
            // 
            // chkConnectToRemoteStation
            // 
            resources.ApplyResources(this.chkConnectToRemoteStation, "chkConnectToRemoteStation");
            this.chkConnectToRemoteStation.Name = "chkConnectToRemoteStation";
            this.chkConnectToRemoteStation.UseVisualStyleBackColor = true;
            this.chkConnectToRemoteStation.CheckedChanged += new System.EventHandler(this.chkConnectToRemoteStation_CheckedChanged);
            // 
            // btnReset
            // 
            this.btnReset.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnReset, "btnReset");
            this.btnReset.Name = "btnReset";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // lblHex
            // 
            this.lblHex.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblHex, "lblHex");
            this.lblHex.Name = "lblHex";
            // 
            // btnTestConnect
            // 
            this.btnTestConnect.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnTestConnect, "btnTestConnect");
            this.btnTestConnect.Name = "btnTestConnect";
            this.btnTestConnect.Click += new System.EventHandler(this.btnTestConnect_Click);
            // 
            // lblConnectionStatus
            // 
            this.lblConnectionStatus.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblConnectionStatus, "lblConnectionStatus");
            this.lblConnectionStatus.Name = "lblConnectionStatus";
            // 
            // numPollInterval
            // 
            resources.ApplyResources(this.numPollInterval, "numPollInterval");
            this.numPollInterval.Maximum = new decimal(new int[] {
            30000,
            0,
            0,
            0});
            this.numPollInterval.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numPollInterval.Name = "numPollInterval";
            this.numPollInterval.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // lblPollInterval
            // 
            this.lblPollInterval.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblPollInterval, "lblPollInterval");
            this.lblPollInterval.Name = "lblPollInterval";
            // 
            // numPort
            // 
            this.numPort.Hexadecimal = true;
            resources.ApplyResources(this.numPort, "numPort");
            this.numPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numPort.Name = "numPort";
            this.numPort.Value = new decimal(new int[] {
            12288,
            0,
            0,
            0});
            this.numPort.ValueChanged += new System.EventHandler(this.txtPort_TextChanged);
            // 
            // numTimeout
            // 
            resources.ApplyResources(this.numTimeout, "numTimeout");
            this.numTimeout.Maximum = new decimal(new int[] {
            30000,
            0,
            0,
            0});
            this.numTimeout.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numTimeout.Name = "numTimeout";
            this.numTimeout.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // lblTimeout
            // 
            this.lblTimeout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblTimeout, "lblTimeout");
            this.lblTimeout.Name = "lblTimeout";
            // 
            // lblPort
            // 
            this.lblPort.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblPort, "lblPort");
            this.lblPort.Name = "lblPort";
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblIPAddress, "lblIPAddress");
            this.lblIPAddress.Name = "lblIPAddress";
            // 
            // errStatus
            // 
            this.errStatus.ContainerControl = this;
            // 
            // ipIPAddress
            // 
            this.ipIPAddress.EnableHostIPRanges = false;
            resources.ApplyResources(this.ipIPAddress, "ipIPAddress");
            this.ipIPAddress.IPAddress = null;
            this.ipIPAddress.Name = "ipIPAddress";
            this.ipIPAddress.TextChanged += new System.EventHandler(this.ipIPAddress_TextChanged);
            this.ipIPAddress.Leave += new System.EventHandler(this.ipIPAddress_Leave);
            // 
            // MCProtocolScannerSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlConnectToRemoteStation);
            this.Controls.Add(this.lblConnectToRemoteStation);
            this.Controls.Add(this.chkConnectToRemoteStation);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.lblHex);
            this.Controls.Add(this.btnTestConnect);
            this.Controls.Add(this.lblConnectionStatus);
            this.Controls.Add(this.numPollInterval);
            this.Controls.Add(this.lblPollInterval);
            this.Controls.Add(this.numPort);
            this.Controls.Add(this.ipIPAddress);
            this.Controls.Add(this.numTimeout);
            this.Controls.Add(this.lblTimeout);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.lblIPAddress);
            this.Name = "MCProtocolScannerSettingsControl";
            this.pnlConnectToRemoteStation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numNetworkNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPCNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPollInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errStatus)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
