/*
 * Implements a Windows Forms control that shows one card's Ethernet port and lets the user edit
 * the configuration the card keeps across restarts. Assigning Subject runs InitialSetup, which
 * drops any earlier port, creates port 0 from the card's EthernetPortAccess, subscribes to its
 * Changed and InterfaceUp events and fills the card info, status and both settings sections. Two
 * settings objects are held: the active ones, read only while the interface is up, and the
 * persisted ones, which both fill the editable boxes and receive the user's edits. Each edit is
 * compared against the persisted values to enable or disable Apply and Cancel together. Apply
 * validates and copies the fields, writes them to the card while the interface is down, brings it
 * back up and rereads everything. Nearly every method first marshals itself onto the UI thread
 * through Invoke when InvokeRequired is true.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Net;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.Comm;
using Cognex.VisionPro.Comm.Implementation;
using Cognex.VisionPro.Comm.Implementation.Internal;

#endregion

namespace Cognex.VisionPro.Comm.Implementation.Internal
{
    /// <summary>
    /// Editor control for a single card; it does nothing with the card until Subject is assigned.
    /// </summary>
    [ToolboxItem(true)]
    public class CogCommCardEthernetEdit : UserControl
    {
        /// <summary>
        /// Card being edited; changed only through Subject, whose setter rebuilds all port state.
        /// </summary>
        private CogCommCard mSubject;
        /// <summary>
        /// Port created from the card's EthernetPortAccess; it is null when there is no card or no
        /// access, and while it is set the two port event handlers are attached to it.
        /// </summary>
        private CogEthernetPort mEthPort;
        /// <summary>
        /// Settings the port is running with; null while the interface is down, which blanks the
        /// active section.
        /// </summary>
        private CogEthernetPortSettings mEthPortSettingsCurrent;
        /// <summary>
        /// Persisted settings read from the card. They are the baseline every edit is compared
        /// with, and also the object Apply copies edits into before writing it back.
        /// </summary>
        private CogEthernetPortSettings mEthPortSettingsFlash;

        /// <summary>
        /// Designer container that owns the tooltip component; disposed in Dispose.
        /// </summary>
        private IContainer components;
        private GroupBox grpConfiguration;
        private TextBox txtHostNameNC;
        private Label lblHostnameNC;
        private TextBox txtSubnetNC;
        private TextBox txtIPAddrNC;
        private Label lblSubnetNC;
        private Label lblIpAddrNC;
        private GroupBox grpSettings;
        private Label lblHostnameCS;
        private GroupBox grpNetworkStatus;
        private TextBox txtLinkStatus;
        private TextBox txtInterfaceStatus;
        private Label lblLinkStatus;
        private Label lblInterfaceStatus;
        private TextBox txtSubnetCS;
        private TextBox txtIPAddrCS;
        private TextBox txtHostnameCS;
        private TextBox txtDomainNameCS;
        private Label lblSubnetCS;
        private Label lblIPAddrCS;
        private Label lblDomainNameCS;
        private GroupBox grpCardInfo;
        private TextBox txtFirmwareVersion;
        private Label lblFirmware;
        private TextBox txtMACAddr;
        private Label lblMACAddr;
        private RadioButton rbtnStatic;
        private RadioButton rbtnDHCP;
        private GroupBox groupBox1;
        private Button btnCancel;
        private Button btnApply;
        private TextBox txtSerialNum;
        private TextBox txtCardName;
        private Label lblSerialNum;
        private Label lblCardName;
        private ToolTip toolTipEthConfCard;
        private Label lblGatewayNC;
        private TextBox txtGatewayNC;
        private Label lblGatewaySC;
        private TextBox txtGatewayCS;

        /// <summary>
        /// Until Subject is set, the designer defaults apply: the editable boxes are read-only and
        /// the radio buttons and both buttons are disabled.
        /// </summary>
        public CogCommCardEthernetEdit()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Setting a different card, or null, resets the control for it. Assigning the same
        /// reference again does not refresh anything.
        /// </summary>
        public CogCommCard Subject
        {
            get
            {
                return mSubject;
            }
            set
            {
                // Plain reference comparison, so a refresh needs a different object or null
                // followed by the card.
                if (mSubject != value)
                {
                    mSubject = value;
                    this.InitialSetup();
                }
            }
        }

        #region "  Private Functions    "
        /// <summary>
        /// Port events may arrive off the UI thread; Invoke reruns this handler synchronously on
        /// the UI thread before any control is touched. A Changed event rereads both settings
        /// objects and redraws the sections.
        /// </summary>
        private void EthernetPortEventHandler(object sender, CogChangedEventArgs e)
        {
            if(this.InvokeRequired)
            {
                this.Invoke(new Action<object, CogChangedEventArgs>(EthernetPortEventHandler), new object[] { sender, e });
            }
            else
            {
                if (sender is CogEthernetPort)
                {
                    UpdateSettingsAndGUI();
                }
            }
        }

        /// <summary>
        /// Status values are read from mEthPort rather than from the event arguments, then both
        /// settings objects are reread, since the active settings can only be read once the
        /// interface is up.
        /// </summary>
        private void EthernetPortInterfaceUpEventHandler(object sender, CogEthernetPortInterfaceUpEventArgs e)
        {
            if(this.InvokeRequired)
            {
                this.Invoke(new Action<object, CogEthernetPortInterfaceUpEventArgs>(EthernetPortInterfaceUpEventHandler), new object[] { sender, e });
            }
            else
            {
                if (sender is CogEthernetPort)
                {
                    UpdateNetworkStatus(mEthPort.IsInterfaceUp, mEthPort.IsLinkUp);
                    UpdateSettingsAndGUI();
                }
            }
        }

        // Radio button change event, detect DHCP and switch between DHCP and Static
        private void rbtnDHCP_CheckedChanged(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<object, EventArgs>(rbtnDHCP_CheckedChanged), new object[] { sender, e });
            }
            else
            {
                // Both radio buttons are wired to this handler, so one switch of mode raises it
                // twice: once for the button that is unchecked and once for the one that is
                // checked.
                if (sender is RadioButton)
                {
                    rbtnDHCPCheckedChanged();
                }
            }
        }

        /// <summary>
        /// Apply work is done in btnApplyClick; this only routes the click there on the UI thread.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<object, EventArgs>(btnApply_Click), new object[] { sender, e });
            }
            else
            {
                btnApplyClick();
            }
        }

        /// <summary>
        /// Cancel work is done in btnCancelClick after marshaling.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<object, EventArgs>(btnCancel_Click), new object[] { sender, e });
            }
            else
            {
                btnCancelClick();
            }
        }

        /// <summary>
        /// Host name edits use a comparer that looks only at the host name.
        /// </summary>
        private void txtHostNameNC_TxtChanged(object sender, EventArgs e)
        {
            if(this.InvokeRequired)
            {
                this.Invoke(new Action<object, EventArgs>(txtHostNameNC_TxtChanged), new object[] { sender, e });
            }
            else
            {
                UpdateuiOnUserHostNameModifications(sender);
            }
        }

        /// <summary>
        /// The IP, subnet and gateway boxes all route to the same comparer, which decides on all
        /// three addresses and the host name together.
        /// </summary>
        private void txtIPAddrNC_TxtChanged(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<object, EventArgs>(txtIPAddrNC_TxtChanged), new object[] { sender, e });
            }
            else
            {
                UpdateUIOnUserIPAddModifications(sender);
            }
        }

        private void txtSubnetNC_TxtChanged(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<object, EventArgs>(txtSubnetNC_TxtChanged), new object[] { sender, e });
            }
            else
            {
                UpdateUIOnUserIPAddModifications(sender);
            }
        }

        private void txtGatewayNC_TxtChanged(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<object, EventArgs>(txtGatewayNC_TxtChanged), new object[] { sender, e });
            }
            else
            {
                UpdateUIOnUserIPAddModifications(sender);
            }
        }

        /// <summary>
        /// Rebuilds the control for the current mSubject. Everything is locked first and unlocked
        /// only once a port exists, so a card without Ethernet access leaves the control read-only.
        /// </summary>
        private void InitialSetup()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Action(() => InitialSetup()));
            }
            else
            {
                var ethernetPortAccess = (CogEthernetPortAccess)null;

                BlockUserAccessToModifications();
                rbtnStatic.Enabled = false;
                rbtnDHCP.Enabled = false;

                // The handlers are detached from the old port before the reference is dropped, so
                // an earlier card's events stop refreshing this control.
                if (mEthPort != null)
                {
                    mEthPort.Changed -= new CogChangedEventHandler(EthernetPortEventHandler);
                    mEthPort.InterfaceUp -= new CogEthernetPortInterfaceUpEventHandler(EthernetPortInterfaceUpEventHandler);
                }
                mEthPort = null;
                mEthPortSettingsCurrent = null;
                mEthPortSettingsFlash = null;

                // With a null subject nothing else runs, and the text from the previous card stays
                // on screen but cannot be edited.
                if (mSubject != null)
                {
                    ethernetPortAccess = mSubject.EthernetPortAccess;
                }

                if (ethernetPortAccess != null)
                {
                    mEthPort = ethernetPortAccess.CreateEthernetPort(0); //Always only port 0 on Nios
                }

                // Restore state of controls based on card state
                if (ethernetPortAccess != null && mEthPort != null)
                {
                    // Allow user to enter new Network Configuration
                    txtHostNameNC.ReadOnly = false;
                    txtHostNameNC.ReadOnly = false;
                    txtIPAddrNC.ReadOnly = false;
                    txtSubnetNC.ReadOnly = false;
                    txtGatewayNC.ReadOnly = false;
                    rbtnStatic.Enabled = true;
                    rbtnDHCP.Enabled = true;

                    // Subscriptions are added only after the null checks above, which is what lets
                    // the handlers use mEthPort without checking it.
                    mEthPort.Changed += new CogChangedEventHandler(EthernetPortEventHandler);
                    mEthPort.InterfaceUp += new CogEthernetPortInterfaceUpEventHandler(EthernetPortInterfaceUpEventHandler);

                    // Update card info
                    UpdateCardInfo();

                    // Display network status
                    UpdateNetworkStatus(mEthPort.IsInterfaceUp, mEthPort.IsLinkUp);

                    // Read current settings and update settings and GUI
                    UpdateSettingsAndGUI();
                }
            }
        }

        // Updates the Active Network Settings section of GUI
        private void UpdateCardSettingsSection(string hostname, string domainName, string ipAddress, string subnetMask, string defaultGateway)
        {
            // Fills the read-only active section and refreshes the status boxes. It does nothing
            // once the port is gone.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string, string, string, string, string>(UpdateCardSettingsSection), new object[] { hostname, domainName, ipAddress, subnetMask, defaultGateway });
            }
            else
            {
                if (mEthPort != null)
                {
                    txtHostnameCS.Text = hostname;
                    txtDomainNameCS.Text = domainName;
                    txtIPAddrCS.Text = ipAddress;
                    txtSubnetCS.Text = subnetMask;
                    txtGatewayCS.Text = defaultGateway;

                    UpdateNetworkStatus(mEthPort.IsInterfaceUp, mEthPort.IsLinkUp);
                }
            }
        }

        // Updates the Network Settings section of GUI and check rbtnDHCP based on portIsStatic
        private void UpdateFlashSettingsSection(string hostname, int isDHCPortStatic, string ipAddress, string subnetMask, string defaultGateway)
        {
            // The int selects the mode: 1 checks DHCP, 0 checks Static, and any other value leaves
            // the radio buttons alone. Each Text assignment below raises TextChanged, which runs
            // the comparers against mEthPortSettingsFlash.
            if(this.InvokeRequired)
            {
                this.Invoke(new Action<string, int, string, string, string>(UpdateFlashSettingsSection), new object[] { hostname, isDHCPortStatic, ipAddress, subnetMask, defaultGateway });
            }
            else
            {
                txtHostNameNC.Text = hostname;

                if (isDHCPortStatic == 1) //dhcp
                {
                    // Changing Checked raises CheckedChanged on both radio buttons, which runs
                    // rbtnDHCPCheckedChanged with the newly read flash settings.
                    rbtnDHCP.Checked = true;
                }
                else if (isDHCPortStatic == 0) //static
                {
                    rbtnStatic.Checked = true;

                    // UpdateSettingsAndGUI calls StaticState right after this method, and that
                    // call makes these boxes writable again for static mode.
                    ReadOnlyIPAddrTxtBoxes(true);
                }

                txtIPAddrNC.Text = ipAddress;
                txtSubnetNC.Text = subnetMask;
                txtGatewayNC.Text = defaultGateway;
            }
        }

        /// <summary>
        /// Uses mEthPort.MacAddress without a null check, so it relies on InitialSetup calling it
        /// only after the port has been created.
        /// </summary>
        private void UpdateCardInfo()
        {
            if(this.InvokeRequired)
            {
                this.Invoke(new System.Action(() => UpdateCardInfo()));
            }
            else
            {
                if (mSubject != null)
                {
                    txtFirmwareVersion.Text = mSubject.FirmwareVersion.ToString();
                    txtCardName.Text = mSubject.Name;
                    txtSerialNum.Text = mSubject.SerialNumber;
                    txtMACAddr.Text = mEthPort.MacAddress;
                }
            }
        }

        //update status boxes
        private void UpdateNetworkStatus(bool isIntfUp, bool isLinkUp)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool, bool>(UpdateNetworkStatus), new object[] { isIntfUp, isLinkUp });
            }
            else
            {
                if (mEthPort != null)
                {
                    // IsUp turns each flag into "Up" or "Down", and the background shows the same
                    // state as green or pink.
                    txtInterfaceStatus.Text = IsUp(isIntfUp);

                    if (isIntfUp == true)
                    {
                        txtInterfaceStatus.BackColor = Color.LightGreen;
                    }
                    else
                    {
                        txtInterfaceStatus.BackColor = Color.LightPink;
                    }

                    txtLinkStatus.Text = IsUp(isLinkUp);

                    if (isLinkUp == true)
                    {
                        txtLinkStatus.BackColor = Color.LightGreen;
                    }
                    else
                    {
                        txtLinkStatus.BackColor = Color.LightPink;
                    }
                }
            }
        }

        /// <summary>
        /// Only the host name is compared here. Typing it back to the persisted value disables both
        /// buttons even if an address box still differs from the card.
        /// </summary>
        private void UpdateuiOnUserHostNameModifications(object sender)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<object>(UpdateuiOnUserHostNameModifications), new object[] { sender });
            }
            else
            {
                if (sender is TextBox && mEthPortSettingsFlash != null)
                {
                    String strHostName = ((TextBox)sender).Text;

                    // String.Equals is an ordinal, case-sensitive comparison, so "Cam1" against a
                    // stored "cam1" counts as a change and enables the buttons.
                    if (strHostName.Equals(mEthPortSettingsFlash.HostName) == true)
                    {
                        EnableDisableBtns(false);
                    }
                    else
                    {
                        EnableDisableBtns(true);
                    }
                }
            }
        }

        /// <summary>
        /// All three address boxes and the host name are compared with the persisted settings, so
        /// the buttons reflect the whole form and not just the box that fired.
        /// </summary>
        private void UpdateUIOnUserIPAddModifications(object sender)
        {
            if(this.InvokeRequired)
            {
                this.Invoke(new Action<object>(UpdateUIOnUserIPAddModifications), new object[] { sender });
            }
            else
            {
                if (sender is TextBox && mEthPortSettingsFlash != null)
                {
                    String strIPAddrNew = "";
                    String strIPAddOld = "";
                    String strSubNetNew = "";
                    String strSubNetOld = "";
                    String strGatewayNew = "";
                    String strGatewayOld = "";

                    // The dispatch uses each box's designer Name, so renaming a control means
                    // updating these strings. Every case collects the same three pairs, only in a
                    // different order.
                    switch (((TextBox)sender).Name)
                    {
                        case "txtIPAddrNC":
                            {
                                strIPAddrNew = ((TextBox)sender).Text;
                                strIPAddOld = mEthPortSettingsFlash.IPAddress.ToString();

                                strSubNetNew = txtSubnetNC.Text;
                                strSubNetOld = mEthPortSettingsFlash.SubnetMask.ToString();

                                strGatewayNew = txtGatewayNC.Text;
                                strGatewayOld = mEthPortSettingsFlash.DefaultGateway.ToString();
                                break;
                            }
                        case "txtSubnetNC":
                            {
                                strSubNetNew = ((TextBox)sender).Text;
                                strSubNetOld = mEthPortSettingsFlash.SubnetMask.ToString();

                                strIPAddrNew = txtIPAddrNC.Text;
                                strIPAddOld = mEthPortSettingsFlash.IPAddress.ToString();

                                strGatewayNew = txtGatewayNC.Text;
                                strGatewayOld = mEthPortSettingsFlash.DefaultGateway.ToString();
                                break;
                            }
                        case "txtGatewayNC":
                            {
                                strGatewayNew = ((TextBox)sender).Text;
                                strGatewayOld = mEthPortSettingsFlash.DefaultGateway.ToString();

                                strIPAddrNew = txtIPAddrNC.Text;
                                strIPAddOld = mEthPortSettingsFlash.IPAddress.ToString();

                                strSubNetNew = txtSubnetNC.Text;
                                strSubNetOld = mEthPortSettingsFlash.SubnetMask.ToString();
                                break;
                            }
                        // For an unknown sender all six strings stay "", so only a host name
                        // difference can enable the buttons.
                        default:
                            ErrMsgDisplay("Text Box sender Error!", "Text box behavior not implemented.");
                            break;

                    }

                    // A difference in any one of the three fields or the hostname enables both Apply and Cancel.
                    if ((ValidateIPAddressChange(strIPAddrNew, strIPAddOld) == true) ||
                        (ValidateIPAddressChange(strSubNetNew, strSubNetOld) == true) ||
                        (ValidateIPAddressChange(strGatewayNew, strGatewayOld) == true) ||
                        txtHostNameNC.Text.Equals(mEthPortSettingsFlash.HostName) == false)
                    {
                        EnableDisableBtns(true);
                    }
                    else
                    {
                        EnableDisableBtns(false);
                    }
                }
            }
        }

        //Updates IP address settings GUI
        private void UpdateSettingsAndGUI()
        {
            // Rereads the card and redraws both settings sections. The event handlers and Apply
            // call it to resynchronise the form with the card.
            if(this.InvokeRequired)
            {
                this.Invoke(new System.Action(() => UpdateSettingsAndGUI())); 
            }
            else
            {
                // The read comes first because refilling the boxes fires TextChanged and
                // CheckedChanged handlers, and those compare against mEthPortSettingsFlash.
                ReadFlashAndActiveSettings();

                if (mEthPortSettingsCurrent != null)
                {
                    UpdateCardSettingsSection(mEthPortSettingsCurrent.HostName, mEthPortSettingsCurrent.DomainName, mEthPortSettingsCurrent.IPAddress.ToString(), mEthPortSettingsCurrent.SubnetMask.ToString(), mEthPortSettingsCurrent.DefaultGateway.ToString());
                }
                else //no ethernet connection yet
                {
                    // An interface that is down has no active settings, so the section is blanked
                    // rather than left showing old values.
                    UpdateCardSettingsSection("", "", "", "", "");
                }

                if (mEthPortSettingsFlash != null)
                {
                    UpdateFlashSettingsSection(mEthPortSettingsFlash.HostName, mEthPortSettingsFlash.DHCPEnable ? 1 : 0, mEthPortSettingsFlash.IPAddress.ToString(), mEthPortSettingsFlash.SubnetMask.ToString(), mEthPortSettingsFlash.DefaultGateway.ToString());

                    // Both DHCPState and StaticState end by disabling Apply and Cancel. This
                    // cancels out whatever the TextChanged handlers enabled while the boxes were
                    // being refilled.
                    if (mEthPortSettingsFlash.DHCPEnable)
                    {
                        DHCPState();
                    }
                    else
                    {
                        StaticState();
                    }
                }
            }
        }

        /// <summary>
        /// Copies one box into the in-memory persisted settings, and nothing reaches the card until
        /// WriteSettings. IPAddress.Parse throws FormatException on text it cannot parse, so
        /// btnApplyClick calls this only after ValidateIPAddressValue has accepted the same text.
        /// </summary>
        private void SetIpAddrValues(object sender)
        {
            if(this.InvokeRequired)
            {
                this.Invoke(new Action<object>(SetIpAddrValues), new object[] { sender });
            }
            else
            {
                if (sender is TextBox && mEthPortSettingsFlash != null)
                {
                    switch (((TextBox)sender).Name)
                    {
                        case "txtIPAddrNC":
                            mEthPortSettingsFlash.IPAddress = IPAddress.Parse(((TextBox)sender).Text);
                            break;

                        case "txtSubnetNC":
                            mEthPortSettingsFlash.SubnetMask = IPAddress.Parse(((TextBox)sender).Text);
                            break;

                        case "txtGatewayNC":
                            mEthPortSettingsFlash.DefaultGateway = IPAddress.Parse(((TextBox)sender).Text);
                            break;

                        default:
                            ErrMsgDisplay("Text Box sender Error!", "Text box behavior not implemented.");
                            break;
                    }

                }
            }
        }

        //set hostname in existing settings
        private void SetHostNameValue(object sender)
        {
            // Copies the host name box into the in-memory settings; any sender other than
            // txtHostNameNC only shows an error box.
            if(this.InvokeRequired)
            {
                this.Invoke(new Action<object>(SetHostNameValue), new object[] { sender });
            }
            else
            {
                if (sender is TextBox && mEthPortSettingsFlash != null)
                {
                    switch (((TextBox)sender).Name)
                    {
                        case "txtHostNameNC":
                            mEthPortSettingsFlash.HostName = ((TextBox)sender).Text;
                            break;

                        default:
                            ErrMsgDisplay("Text Box sender Error!", "Text box behavior not implemented.");
                            break;
                    }

                }
            }
        }

        /// <summary>
        /// Apply and Cancel are always enabled or disabled as a pair.
        /// </summary>
        private void EnableDisableBtns(bool isEnabled)
        {
            if(this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(EnableDisableBtns), new object[] { isEnabled });
            }
            else
            {
                btnApply.Enabled = isEnabled;
                btnCancel.Enabled = isEnabled;
            }
        }

        /// <summary>
        /// true makes the IP, subnet and gateway boxes read-only and false makes them editable; the
        /// host name box is not affected.
        /// </summary>
        private void ReadOnlyIPAddrTxtBoxes(bool isEnabled)
        {
            if(this.InvokeRequired)
            {
                this.Invoke(new System.Action(() => ReadOnlyIPAddrTxtBoxes(isEnabled)));
            }
            else
            {
                txtIPAddrNC.ReadOnly = isEnabled;
                txtSubnetNC.ReadOnly = isEnabled;
                txtGatewayNC.ReadOnly = isEnabled;
            }
        }

        //reads the active and persisted settings from the card
        private void ReadFlashAndActiveSettings()
        {
            //read active settings from the port:
            if (mEthPort.IsInterfaceUp == true)
            {
                // Active settings are read only while the interface is up and are otherwise set to
                // null. There is no Invoke guard or null check on mEthPort, so this relies on
                // UpdateSettingsAndGUI having marshaled and having a port.
                mEthPortSettingsCurrent = mEthPort.ReadActiveSettings();
            }
            else
            {
                mEthPortSettingsCurrent = null;
            }

            //read settings from the card:
            mEthPortSettingsFlash = mEthPort.ReadSettings();
        }

        //generic errpr msg Display
        private void ErrMsgDisplay(String errCaption, String msg)
        {
            // Shows a modal error box that blocks the calling UI thread until it is dismissed.
            MessageBox.Show(msg, errCaption, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Locks the four editable boxes and both buttons. The radio buttons are enabled and
        /// disabled separately by InitialSetup.
        /// </summary>
        private void BlockUserAccessToModifications()
        {
            if(this.InvokeRequired)
            {
                this.Invoke(new System.Action(() => BlockUserAccessToModifications()));
            }
            else
            {
                txtHostNameNC.ReadOnly = true;
                txtIPAddrNC.ReadOnly = true; //block access to IP, SubnetMask, and Gateway
                txtSubnetNC.ReadOnly = true;
                txtGatewayNC.ReadOnly = true;
                btnApply.Enabled = false; //disable save at start, done after user options
                btnCancel.Enabled = false;
            }
        }

        //handles check event when radio button rbtnDHCP change
        private void rbtnDHCPCheckedChanged()
        {
            if(this.InvokeRequired)
            {
                this.Invoke(new System.Action(() => rbtnDHCPCheckedChanged() ));
            }
            else
            {
                // Compares the chosen mode with the persisted mode. A mode that differs uses one
                // of the Switch methods and returns; a matching mode resets the boxes and then
                // rechecks every field for other edits.
                if (mEthPortSettingsFlash != null)
                {
                    //static->dhcp
                    if (rbtnDHCP.Checked == true && mEthPortSettingsFlash.DHCPEnable == false)
                    {
                        // The early return is needed because the Switch methods set the button
                        // state themselves and the check below would override it.
                        SwitchFromStaticToDHCP();//change properties
                        return;
                    }
                    //dhcp->static
                    else if (rbtnDHCP.Checked == false && mEthPortSettingsFlash.DHCPEnable == true)
                    {
                        SwitchFromDHCPToStatic();//change properties
                        return;
                    }
                    //dhcp
                    else if (rbtnDHCP.Checked == true && mEthPortSettingsFlash.DHCPEnable == true)
                    {
                        // DHCPState disables both buttons, and the comparison below enables them
                        // again if an address or the host name still differs.
                        DHCPState();
                    }
                    //static
                    else if (rbtnDHCP.Checked == false && mEthPortSettingsFlash.DHCPEnable == false)
                    {
                        StaticState();
                    }


                    // As an example, choosing DHCP again on a DHCP card while the host name box
                    // reads "cam2" against a stored "cam1" enables both buttons.
                    if ((ValidateIPAddressChange(txtIPAddrNC.Text, mEthPortSettingsFlash.IPAddress.ToString()) == true) ||
                        (ValidateIPAddressChange(txtSubnetNC.Text, mEthPortSettingsFlash.SubnetMask.ToString()) == true) ||
                       (ValidateIPAddressChange(txtGatewayNC.Text, mEthPortSettingsFlash.DefaultGateway.ToString()) == true) ||
                        txtHostNameNC.Text.Equals(mEthPortSettingsFlash.HostName) == false)
                    {
                        EnableDisableBtns(true);
                    }
                    else
                    {
                        EnableDisableBtns(false);
                    }
                }
            }
        }

        /// <summary>
        /// Apply is all or nothing per field: the three addresses are validated in order, and the
        /// first invalid one shows an error and stops, so nothing is written to the card.
        /// </summary>
        private void btnApplyClick()
        {
            if(this.InvokeRequired)
            {
                this.Invoke(new System.Action(() => btnApplyClick()));
            }
            else
            {
                // Each address is copied into mEthPortSettingsFlash as soon as it passes. When a
                // later field fails, the earlier copies stay in that object but the card is left
                // unchanged.
                bool blnIsIpAddValid = ValidateIPAddressValue(txtIPAddrNC.Text);

                if (blnIsIpAddValid == true)
                {
                    SetIpAddrValues(txtIPAddrNC);
                    blnIsIpAddValid = ValidateIPAddressValue(txtSubnetNC.Text);

                    if (blnIsIpAddValid == true)
                    {
                        SetIpAddrValues(txtSubnetNC);
                        blnIsIpAddValid = ValidateIPAddressValue(txtGatewayNC.Text);

                        if (blnIsIpAddValid == true)
                        {
                            SetIpAddrValues(txtGatewayNC);
                            bool blnIsIpbroadcastadded = false;
                            //execeptions may occur, another user holds access
                            try
                            {
                                // Exceptions from the host name copy are only reported, and the
                                // write to the card still goes ahead.
                                SetHostNameValue(txtHostNameNC);
                            }
                            catch (InvalidOperationException excep)
                            {
                                ErrMsgDisplay("Error", excep.Message);
                            }
                            catch (Exception excep)
                            {
                                ErrMsgDisplay("Error", excep.Message);
                            }


                            //store settings to card:
                            if (mEthPortSettingsFlash != null)
                            {
                                // The mode is taken from the radio button at the moment Apply is
                                // pressed, not from any earlier state.
                                mEthPortSettingsFlash.DHCPEnable = rbtnDHCP.Checked;

                                if (mEthPort != null)
                                {
                                    //bring the interface down before settings:
                                    if (mEthPort.IsInterfaceUp == true)
                                    {
                                        // The interface is brought down only when it is up, ahead
                                        // of writing the new settings.
                                        mEthPort.BringInterfaceDownAsync();
                                    }

                                    //may register another Denial of Access from being called
                                    try
                                    {
                                        // Write failures are shown to the user, but the interface
                                        // is still brought back up and the form is still reread.
                                        mEthPort.WriteSettings(mEthPortSettingsFlash);
                                    }
                                    catch (InvalidOperationException excep)
                                    {
                                        ErrMsgDisplay("Error", excep.Message);
                                    }
                                    catch (Exception excep)
                                    {
                                        ErrMsgDisplay("Error", excep.Message);
                                    }

                                    //bring the link and connection back up again:
                                    var task = mEthPort.BringInterfaceUpAsync();

                                    //move-on if interface takes too long to come up:
                                    blnIsIpbroadcastadded = (task.Wait(3000) != true);

                                    //switch states
                                    if (rbtnDHCP.Checked == true)
                                    {
                                        // Before this point Wait(3000) returns false if the
                                        // interface has not come up within 3 seconds. In that case
                                        // blnIsIpbroadcastadded becomes true and the code carries
                                        // on regardless. This call then sets the editable state of
                                        // the boxes for the applied mode.
                                        SwitchFromStaticToDHCP();
                                    }
                                    else
                                    {
                                        // Static mode makes the address boxes editable again after
                                        // the write.
                                        SwitchFromDHCPToStatic();
                                    }

                                    //save button off again
                                    EnableDisableBtns(false);

                                    //update:
                                    UpdateSettingsAndGUI();
                                }
                            }
                        }
                    }
                }
            }
        }

        //replaces settings with the settings on the card
        private void btnCancelClick()
        {
            // Restores the form from mEthPortSettingsFlash rather than rereading the card, then
            // locks or unlocks the boxes for the restored mode.
            if(this.InvokeRequired)
            {
                this.Invoke(new System.Action(() => btnCancelClick()));
            }
            else
            {
                if (mEthPortSettingsFlash != null)
                {
                    // Both radio buttons are set explicitly. Each assignment raises
                    // CheckedChanged, and so do the Text assignments below, so the comparers run
                    // during the restore until the final disable.
                    rbtnDHCP.Checked = mEthPortSettingsFlash.DHCPEnable;
                    rbtnStatic.Checked = !mEthPortSettingsFlash.DHCPEnable;
                    txtHostNameNC.Text = mEthPortSettingsFlash.HostName;
                    txtIPAddrNC.Text = mEthPortSettingsFlash.IPAddress.ToString();
                    txtSubnetNC.Text = mEthPortSettingsFlash.SubnetMask.ToString();
                    txtGatewayNC.Text = mEthPortSettingsFlash.DefaultGateway.ToString();

                    //switch states
                    if (rbtnDHCP.Checked == true)
                    {
                        SwitchFromStaticToDHCP();
                    }
                    else
                    {
                        SwitchFromDHCPToStatic();
                    }

                    //disable save buttons, settings restored
                    EnableDisableBtns(false);
                }
            }
        }

        /// <summary>
        /// Turns a status flag into the text shown in the network status boxes.
        /// </summary>
        private String IsUp(bool input)
        {
            if (input == false)
            {
                return "Down";
            }
            else
            {
                return "Up";
            }
        }

        /// <summary>
        /// Null or empty text is rejected before the helper is called. On failure this method shows
        /// the error box itself, so callers only need to stop.
        /// </summary>
        private bool ValidateIPAddressValue(String ipAdd)
        {
            bool blnRet = false;
            if ((String.IsNullOrEmpty(ipAdd) == false) && (IPAddressHelper.IsValidIPAddress(ipAdd) == true))
            {
                blnRet = true;
            }
            else
            {
                ErrMsgDisplay("Error IPAddress Format", "The IPAddress entered contains invalid characters or is missing.");
            }

            return blnRet;
        }

        private bool ValidateIPAddressChange(String ipAddNew, String ipAddOld)
        {
            bool blnRet = false;

            if (ipAddNew.Equals(ipAddOld) == false)
            {
                blnRet = true;
            }

            return blnRet;
        }

        //static->dhcp
        private void SwitchFromStaticToDHCP()
        {
            // Locks the address boxes for DHCP, then enables the buttons only if an address or the
            // mode differs from the persisted settings. The host name is not part of this
            // comparison.
            if(this.InvokeRequired)
            {
                this.Invoke(new System.Action(() => SwitchFromStaticToDHCP()));
            }
            else
            {
                ReadOnlyIPAddrTxtBoxes(true);

                if (mEthPortSettingsFlash != null)
                {
                    //user changed back to original settings
                    if (txtIPAddrNC.Text.Equals(mEthPortSettingsFlash.IPAddress.ToString()) &&
                        txtSubnetNC.Text.Equals(mEthPortSettingsFlash.SubnetMask.ToString()) &&
                        txtGatewayNC.Text.Equals(mEthPortSettingsFlash.DefaultGateway.ToString()) &&
                        rbtnDHCP.Checked == mEthPortSettingsFlash.DHCPEnable)
                    {
                        EnableDisableBtns(false);
                    }
                    else //enable save and cancel
                    {
                        EnableDisableBtns(true);
                    }
                }
            }
        }

        //dhcp->static
        private void SwitchFromDHCPToStatic()
        {
            // Same comparison as SwitchFromStaticToDHCP, but it unlocks the address boxes so
            // static values can be typed.
            if(this.InvokeRequired)
            {
                this.Invoke(new System.Action(() => SwitchFromDHCPToStatic()));
            }
            else
            {
                ReadOnlyIPAddrTxtBoxes(false);

                if (mEthPortSettingsFlash != null)
                {
                    //user changed back to original settings
                    if (txtIPAddrNC.Text.Equals(mEthPortSettingsFlash.IPAddress.ToString()) &&
                        txtSubnetNC.Text.Equals(mEthPortSettingsFlash.SubnetMask.ToString()) &&
                        txtGatewayNC.Text.Equals(mEthPortSettingsFlash.DefaultGateway.ToString()) &&
                        rbtnDHCP.Checked == mEthPortSettingsFlash.DHCPEnable)
                    {
                        EnableDisableBtns(false);
                    }
                    else //enable save and cancel
                    {
                        EnableDisableBtns(true);
                    }
                }
            }
        }

        //Read settings in ReadOnly mode
        private void DHCPState()
        {
            // Steady DHCP state: the addresses come from the network, so the boxes are read-only
            // and there is nothing to apply.
            if(this.InvokeRequired)
            {
                this.Invoke(new System.Action(() => DHCPState()));
            }
            else
            {
                ReadOnlyIPAddrTxtBoxes(true);
                EnableDisableBtns(false);
            }
        }

        //Read settings in rw mode
        private void StaticState()
        {
            // Steady static state: the boxes are editable and both buttons start disabled until
            // something differs.
            if(this.InvokeRequired)
            {
                this.Invoke(new System.Action(() => StaticState()));
            }
            else
            {
                ReadOnlyIPAddrTxtBoxes(false);
                EnableDisableBtns(false);
            }
        }
        #endregion

        /// <summary>
        /// The port handlers are detached so that a port outliving this control no longer calls
        /// back into it after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && mEthPort != null)
            {
                mEthPort.Changed -= new CogChangedEventHandler(EthernetPortEventHandler);
                mEthPort.InterfaceUp -= new CogEthernetPortInterfaceUpEventHandler(EthernetPortInterfaceUpEventHandler);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the layout. Both radio buttons share one CheckedChanged handler, and the four
        /// editable boxes are wired to their TextChanged handlers. The control starts with DHCP
        /// checked, the editable boxes read-only, and the radio buttons and both buttons disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.grpConfiguration = new GroupBox();
            this.rbtnStatic = new RadioButton();
            this.groupBox1 = new GroupBox();
            this.txtIPAddrNC = new TextBox();
            this.lblIpAddrNC = new Label();
            this.txtSubnetNC = new TextBox();
            this.lblSubnetNC = new Label();
            this.rbtnDHCP = new RadioButton();
            this.btnCancel = new Button();
            this.btnApply = new Button();
            this.txtHostNameNC = new TextBox();
            this.lblHostnameNC = new Label();
            this.grpSettings = new GroupBox();
            this.grpNetworkStatus = new GroupBox();
            this.txtLinkStatus = new TextBox();
            this.txtInterfaceStatus = new TextBox();
            this.lblLinkStatus = new Label();
            this.lblInterfaceStatus = new Label();
            this.txtSubnetCS = new TextBox();
            this.txtIPAddrCS = new TextBox();
            this.txtHostnameCS = new TextBox();
            this.txtDomainNameCS = new TextBox();
            this.lblSubnetCS = new Label();
            this.lblIPAddrCS = new Label();
            this.lblDomainNameCS = new Label();
            this.lblHostnameCS = new Label();
            this.grpCardInfo = new GroupBox();
            this.txtSerialNum = new TextBox();
            this.txtCardName = new TextBox();
            this.lblSerialNum = new Label();
            this.lblCardName = new Label();
            this.txtMACAddr = new TextBox();
            this.lblMACAddr = new Label();
            this.txtFirmwareVersion = new TextBox();
            this.lblFirmware = new Label();
            this.toolTipEthConfCard = new ToolTip(this.components);
            this.txtGatewayCS = new TextBox();
            this.lblGatewaySC = new Label();
            this.txtGatewayNC = new TextBox();
            this.lblGatewayNC = new Label();
            this.grpConfiguration.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.grpSettings.SuspendLayout();
            this.grpNetworkStatus.SuspendLayout();
            this.grpCardInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpConfiguration
            // 
            this.grpConfiguration.Controls.Add(this.rbtnStatic);
            this.grpConfiguration.Controls.Add(this.groupBox1);
            this.grpConfiguration.Controls.Add(this.rbtnDHCP);
            this.grpConfiguration.Controls.Add(this.btnCancel);
            this.grpConfiguration.Controls.Add(this.btnApply);
            this.grpConfiguration.Controls.Add(this.txtHostNameNC);
            this.grpConfiguration.Controls.Add(this.lblHostnameNC);
            this.grpConfiguration.Location = new Point(3, 3);
            this.grpConfiguration.Name = "grpConfiguration";
            this.grpConfiguration.Size = new Size(405, 190);
            this.grpConfiguration.TabIndex = 0;
            this.grpConfiguration.TabStop = false;
            this.grpConfiguration.Text = "Persisted Network Configuration";
            // 
            // rbtnStatic
            // 
            this.rbtnStatic.AutoSize = true;
            this.rbtnStatic.Enabled = false;
            this.rbtnStatic.Location = new Point(10, 53);
            this.rbtnStatic.Name = "rbtnStatic";
            this.rbtnStatic.Size = new Size(52, 17);
            this.rbtnStatic.TabIndex = 12;
            this.rbtnStatic.Text = "Static";
            this.toolTipEthConfCard.SetToolTip(this.rbtnStatic, "Use Static Mode");
            this.rbtnStatic.UseVisualStyleBackColor = true;
            this.rbtnStatic.CheckedChanged += new EventHandler(this.rbtnDHCP_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblGatewayNC);
            this.groupBox1.Controls.Add(this.txtGatewayNC);
            this.groupBox1.Controls.Add(this.txtIPAddrNC);
            this.groupBox1.Controls.Add(this.lblIpAddrNC);
            this.groupBox1.Controls.Add(this.txtSubnetNC);
            this.groupBox1.Controls.Add(this.lblSubnetNC);
            this.groupBox1.Location = new Point(5, 54);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(394, 99);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            // 
            // txtIPAddrNC
            // 
            this.txtIPAddrNC.Location = new Point(226, 19);
            this.txtIPAddrNC.Name = "txtIPAddrNC";
            this.txtIPAddrNC.ReadOnly = true;
            this.txtIPAddrNC.Size = new Size(162, 20);
            this.txtIPAddrNC.TabIndex = 7;
            this.txtIPAddrNC.TextAlign = HorizontalAlignment.Center;
            this.toolTipEthConfCard.SetToolTip(this.txtIPAddrNC, "Enter a valid IP Address");
            this.txtIPAddrNC.TextChanged += new EventHandler(this.txtIPAddrNC_TxtChanged);
            // 
            // lblIpAddrNC
            // 
            this.lblIpAddrNC.AutoSize = true;
            this.lblIpAddrNC.Location = new Point(37, 23);
            this.lblIpAddrNC.Name = "lblIpAddrNC";
            this.lblIpAddrNC.Size = new Size(61, 13);
            this.lblIpAddrNC.TabIndex = 4;
            this.lblIpAddrNC.Text = "IP Address:";
            // 
            // txtSubnetNC
            // 
            this.txtSubnetNC.Location = new Point(226, 45);
            this.txtSubnetNC.Name = "txtSubnetNC";
            this.txtSubnetNC.ReadOnly = true;
            this.txtSubnetNC.Size = new Size(162, 20);
            this.txtSubnetNC.TabIndex = 8;
            this.txtSubnetNC.TextAlign = HorizontalAlignment.Center;
            this.toolTipEthConfCard.SetToolTip(this.txtSubnetNC, "Enter a valid Subnet Mask");
            this.txtSubnetNC.TextChanged += new EventHandler(this.txtSubnetNC_TxtChanged);
            // 
            // lblSubnetNC
            // 
            this.lblSubnetNC.AutoSize = true;
            this.lblSubnetNC.Location = new Point(37, 49);
            this.lblSubnetNC.Name = "lblSubnetNC";
            this.lblSubnetNC.Size = new Size(73, 13);
            this.lblSubnetNC.TabIndex = 5;
            this.lblSubnetNC.Text = "Subnet Mask:";
            // 
            // rbtnDHCP
            // 
            this.rbtnDHCP.AutoSize = true;
            this.rbtnDHCP.Checked = true;
            this.rbtnDHCP.Enabled = false;
            this.rbtnDHCP.Location = new Point(10, 35);
            this.rbtnDHCP.Name = "rbtnDHCP";
            this.rbtnDHCP.Size = new Size(55, 17);
            this.rbtnDHCP.TabIndex = 11;
            this.rbtnDHCP.TabStop = true;
            this.rbtnDHCP.Text = "DHCP";
            this.toolTipEthConfCard.SetToolTip(this.rbtnDHCP, "Use DHCP Mode");
            this.rbtnDHCP.UseVisualStyleBackColor = true;
            this.rbtnDHCP.CheckedChanged += new EventHandler(this.rbtnDHCP_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Enabled = false;
            this.btnCancel.Location = new Point(237, 159);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.toolTipEthConfCard.SetToolTip(this.btnCancel, "Cancel changes");
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnApply
            // 
            this.btnApply.Enabled = false;
            this.btnApply.Location = new Point(52, 159);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new Size(75, 23);
            this.btnApply.TabIndex = 9;
            this.btnApply.Text = "Apply";
            this.toolTipEthConfCard.SetToolTip(this.btnApply, "Apply changes");
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new EventHandler(this.btnApply_Click);
            // 
            // txtHostNameNC
            // 
            this.txtHostNameNC.Location = new Point(231, 17);
            this.txtHostNameNC.Name = "txtHostNameNC";
            this.txtHostNameNC.ReadOnly = true;
            this.txtHostNameNC.Size = new Size(162, 20);
            this.txtHostNameNC.TabIndex = 1;
            this.txtHostNameNC.TextAlign = HorizontalAlignment.Center;
            this.toolTipEthConfCard.SetToolTip(this.txtHostNameNC, "Enter HostName");
            this.txtHostNameNC.TextChanged += new EventHandler(this.txtHostNameNC_TxtChanged);
            // 
            // lblHostnameNC
            // 
            this.lblHostnameNC.AutoSize = true;
            this.lblHostnameNC.Location = new Point(7, 20);
            this.lblHostnameNC.Name = "lblHostnameNC";
            this.lblHostnameNC.Size = new Size(55, 13);
            this.lblHostnameNC.TabIndex = 0;
            this.lblHostnameNC.Text = "Hostname";
            // 
            // grpSettings
            // 
            this.grpSettings.Controls.Add(this.lblGatewaySC);
            this.grpSettings.Controls.Add(this.txtGatewayCS);
            this.grpSettings.Controls.Add(this.grpNetworkStatus);
            this.grpSettings.Controls.Add(this.txtSubnetCS);
            this.grpSettings.Controls.Add(this.txtIPAddrCS);
            this.grpSettings.Controls.Add(this.txtHostnameCS);
            this.grpSettings.Controls.Add(this.txtDomainNameCS);
            this.grpSettings.Controls.Add(this.lblSubnetCS);
            this.grpSettings.Controls.Add(this.lblIPAddrCS);
            this.grpSettings.Controls.Add(this.lblDomainNameCS);
            this.grpSettings.Controls.Add(this.lblHostnameCS);
            this.grpSettings.Location = new Point(3, 195);
            this.grpSettings.Name = "grpSettings";
            this.grpSettings.Size = new Size(405, 222);
            this.grpSettings.TabIndex = 1;
            this.grpSettings.TabStop = false;
            this.grpSettings.Text = "Active Card Settings";
            // 
            // grpNetworkStatus
            // 
            this.grpNetworkStatus.Controls.Add(this.txtLinkStatus);
            this.grpNetworkStatus.Controls.Add(this.txtInterfaceStatus);
            this.grpNetworkStatus.Controls.Add(this.lblLinkStatus);
            this.grpNetworkStatus.Controls.Add(this.lblInterfaceStatus);
            this.grpNetworkStatus.Location = new Point(6, 145);
            this.grpNetworkStatus.Name = "grpNetworkStatus";
            this.grpNetworkStatus.Size = new Size(393, 67);
            this.grpNetworkStatus.TabIndex = 8;
            this.grpNetworkStatus.TabStop = false;
            this.grpNetworkStatus.Text = "Network Status";
            // 
            // txtLinkStatus
            // 
            this.txtLinkStatus.Location = new Point(225, 39);
            this.txtLinkStatus.Name = "txtLinkStatus";
            this.txtLinkStatus.ReadOnly = true;
            this.txtLinkStatus.Size = new Size(162, 20);
            this.txtLinkStatus.TabIndex = 3;
            this.txtLinkStatus.TextAlign = HorizontalAlignment.Center;
            this.toolTipEthConfCard.SetToolTip(this.txtLinkStatus, "Link Status");
            // 
            // txtInterfaceStatus
            // 
            this.txtInterfaceStatus.Location = new Point(225, 13);
            this.txtInterfaceStatus.Name = "txtInterfaceStatus";
            this.txtInterfaceStatus.ReadOnly = true;
            this.txtInterfaceStatus.Size = new Size(162, 20);
            this.txtInterfaceStatus.TabIndex = 2;
            this.txtInterfaceStatus.TextAlign = HorizontalAlignment.Center;
            this.toolTipEthConfCard.SetToolTip(this.txtInterfaceStatus, "Interface Status");
            // 
            // lblLinkStatus
            // 
            this.lblLinkStatus.AutoSize = true;
            this.lblLinkStatus.Location = new Point(36, 43);
            this.lblLinkStatus.Name = "lblLinkStatus";
            this.lblLinkStatus.Size = new Size(60, 13);
            this.lblLinkStatus.TabIndex = 1;
            this.lblLinkStatus.Text = "Link Status";
            // 
            // lblInterfaceStatus
            // 
            this.lblInterfaceStatus.AutoSize = true;
            this.lblInterfaceStatus.Location = new Point(36, 20);
            this.lblInterfaceStatus.Name = "lblInterfaceStatus";
            this.lblInterfaceStatus.Size = new Size(82, 13);
            this.lblInterfaceStatus.TabIndex = 0;
            this.lblInterfaceStatus.Text = "Interface Status";
            // 
            // txtSubnetCS
            // 
            this.txtSubnetCS.Location = new Point(231, 93);
            this.txtSubnetCS.Name = "txtSubnetCS";
            this.txtSubnetCS.ReadOnly = true;
            this.txtSubnetCS.Size = new Size(162, 20);
            this.txtSubnetCS.TabIndex = 7;
            this.txtSubnetCS.TextAlign = HorizontalAlignment.Center;
            this.toolTipEthConfCard.SetToolTip(this.txtSubnetCS, "Active Subnet Mask");
            // 
            // txtIPAddrCS
            // 
            this.txtIPAddrCS.Location = new Point(231, 67);
            this.txtIPAddrCS.Name = "txtIPAddrCS";
            this.txtIPAddrCS.ReadOnly = true;
            this.txtIPAddrCS.Size = new Size(162, 20);
            this.txtIPAddrCS.TabIndex = 6;
            this.txtIPAddrCS.TextAlign = HorizontalAlignment.Center;
            this.toolTipEthConfCard.SetToolTip(this.txtIPAddrCS, "Active IP Address");
            // 
            // txtHostnameCS
            // 
            this.txtHostnameCS.Location = new Point(231, 15);
            this.txtHostnameCS.Name = "txtHostnameCS";
            this.txtHostnameCS.ReadOnly = true;
            this.txtHostnameCS.Size = new Size(162, 20);
            this.txtHostnameCS.TabIndex = 5;
            this.txtHostnameCS.TextAlign = HorizontalAlignment.Center;
            this.toolTipEthConfCard.SetToolTip(this.txtHostnameCS, "Active HostName");
            // 
            // txtDomainNameCS
            // 
            this.txtDomainNameCS.Location = new Point(231, 41);
            this.txtDomainNameCS.Name = "txtDomainNameCS";
            this.txtDomainNameCS.ReadOnly = true;
            this.txtDomainNameCS.Size = new Size(162, 20);
            this.txtDomainNameCS.TabIndex = 4;
            this.txtDomainNameCS.TextAlign = HorizontalAlignment.Center;
            this.toolTipEthConfCard.SetToolTip(this.txtDomainNameCS, "Active Domain Name");
            // 
            // lblSubnetCS
            // 
            this.lblSubnetCS.AutoSize = true;
            this.lblSubnetCS.Location = new Point(42, 97);
            this.lblSubnetCS.Name = "lblSubnetCS";
            this.lblSubnetCS.Size = new Size(73, 13);
            this.lblSubnetCS.TabIndex = 3;
            this.lblSubnetCS.Text = "Subnet Mask:";
            // 
            // lblIPAddrCS
            // 
            this.lblIPAddrCS.AutoSize = true;
            this.lblIPAddrCS.Location = new Point(42, 71);
            this.lblIPAddrCS.Name = "lblIPAddrCS";
            this.lblIPAddrCS.Size = new Size(61, 13);
            this.lblIPAddrCS.TabIndex = 2;
            this.lblIPAddrCS.Text = "IP Address:";
            // 
            // lblDomainNameCS
            // 
            this.lblDomainNameCS.AutoSize = true;
            this.lblDomainNameCS.Location = new Point(42, 45);
            this.lblDomainNameCS.Name = "lblDomainNameCS";
            this.lblDomainNameCS.Size = new Size(77, 13);
            this.lblDomainNameCS.TabIndex = 1;
            this.lblDomainNameCS.Text = "Domain Name:";
            // 
            // lblHostnameCS
            // 
            this.lblHostnameCS.AutoSize = true;
            this.lblHostnameCS.Location = new Point(42, 19);
            this.lblHostnameCS.Name = "lblHostnameCS";
            this.lblHostnameCS.Size = new Size(58, 13);
            this.lblHostnameCS.TabIndex = 0;
            this.lblHostnameCS.Text = "Hostname:";
            // 
            // grpCardInfo
            // 
            this.grpCardInfo.Controls.Add(this.txtSerialNum);
            this.grpCardInfo.Controls.Add(this.txtCardName);
            this.grpCardInfo.Controls.Add(this.lblSerialNum);
            this.grpCardInfo.Controls.Add(this.lblCardName);
            this.grpCardInfo.Controls.Add(this.txtMACAddr);
            this.grpCardInfo.Controls.Add(this.lblMACAddr);
            this.grpCardInfo.Controls.Add(this.txtFirmwareVersion);
            this.grpCardInfo.Controls.Add(this.lblFirmware);
            this.grpCardInfo.Location = new Point(3, 420);
            this.grpCardInfo.Name = "grpCardInfo";
            this.grpCardInfo.Size = new Size(405, 118);
            this.grpCardInfo.TabIndex = 2;
            this.grpCardInfo.TabStop = false;
            this.grpCardInfo.Text = "Card Info";
            // 
            // txtSerialNum
            // 
            this.txtSerialNum.Location = new Point(232, 35);
            this.txtSerialNum.Name = "txtSerialNum";
            this.txtSerialNum.ReadOnly = true;
            this.txtSerialNum.Size = new Size(161, 20);
            this.txtSerialNum.TabIndex = 7;
            this.txtSerialNum.TextAlign = HorizontalAlignment.Center;
            this.toolTipEthConfCard.SetToolTip(this.txtSerialNum, "Serial Number of the card");
            // 
            // txtCardName
            // 
            this.txtCardName.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtCardName.Location = new Point(232, 11);
            this.txtCardName.Name = "txtCardName";
            this.txtCardName.ReadOnly = true;
            this.txtCardName.Size = new Size(161, 18);
            this.txtCardName.TabIndex = 6;
            this.txtCardName.TextAlign = HorizontalAlignment.Center;
            this.toolTipEthConfCard.SetToolTip(this.txtCardName, "Card Name");
            // 
            // lblSerialNum
            // 
            this.lblSerialNum.AutoSize = true;
            this.lblSerialNum.Location = new Point(42, 42);
            this.lblSerialNum.Name = "lblSerialNum";
            this.lblSerialNum.Size = new Size(61, 13);
            this.lblSerialNum.TabIndex = 5;
            this.lblSerialNum.Text = "Serial Num:";
            // 
            // lblCardName
            // 
            this.lblCardName.AutoSize = true;
            this.lblCardName.Location = new Point(42, 16);
            this.lblCardName.Name = "lblCardName";
            this.lblCardName.Size = new Size(60, 13);
            this.lblCardName.TabIndex = 4;
            this.lblCardName.Text = "Card Name";
            // 
            // txtMACAddr
            // 
            this.txtMACAddr.Location = new Point(232, 87);
            this.txtMACAddr.Name = "txtMACAddr";
            this.txtMACAddr.ReadOnly = true;
            this.txtMACAddr.Size = new Size(161, 20);
            this.txtMACAddr.TabIndex = 3;
            this.txtMACAddr.TextAlign = HorizontalAlignment.Center;
            this.toolTipEthConfCard.SetToolTip(this.txtMACAddr, "MAC Address of the card");
            // 
            // lblMACAddr
            // 
            this.lblMACAddr.AutoSize = true;
            this.lblMACAddr.Location = new Point(42, 95);
            this.lblMACAddr.Name = "lblMACAddr";
            this.lblMACAddr.Size = new Size(71, 13);
            this.lblMACAddr.TabIndex = 2;
            this.lblMACAddr.Text = "MAC Address";
            // 
            // txtFirmwareVersion
            // 
            this.txtFirmwareVersion.Location = new Point(232, 61);
            this.txtFirmwareVersion.Name = "txtFirmwareVersion";
            this.txtFirmwareVersion.ReadOnly = true;
            this.txtFirmwareVersion.Size = new Size(162, 20);
            this.txtFirmwareVersion.TabIndex = 1;
            this.txtFirmwareVersion.TextAlign = HorizontalAlignment.Center;
            this.toolTipEthConfCard.SetToolTip(this.txtFirmwareVersion, "Firmware version on the card");
            // 
            // lblFirmware
            // 
            this.lblFirmware.AutoSize = true;
            this.lblFirmware.Location = new Point(42, 68);
            this.lblFirmware.Name = "lblFirmware";
            this.lblFirmware.Size = new Size(87, 13);
            this.lblFirmware.TabIndex = 0;
            this.lblFirmware.Text = "Firmware Version";
            // 
            // txtGatewayCS
            // 
            this.txtGatewayCS.Location = new Point(231, 119);
            this.txtGatewayCS.Name = "txtGatewayCS";
            this.txtGatewayCS.ReadOnly = true;
            this.txtGatewayCS.Size = new Size(162, 20);
            this.txtGatewayCS.TabIndex = 9;
            this.txtGatewayCS.TextAlign = HorizontalAlignment.Center;
            this.toolTipEthConfCard.SetToolTip(this.txtGatewayCS, "Active Default Gateway");
            // 
            // lblGatewaySC
            // 
            this.lblGatewaySC.AutoSize = true;
            this.lblGatewaySC.Location = new Point(42, 123);
            this.lblGatewaySC.Name = "lblGatewaySC";
            this.lblGatewaySC.Size = new Size(89, 13);
            this.lblGatewaySC.TabIndex = 10;
            this.lblGatewaySC.Text = "Default Gateway:";
            // 
            // txtGatewayNC
            // 
            this.txtGatewayNC.Location = new Point(226, 71);
            this.txtGatewayNC.Name = "txtGatewayNC";
            this.txtGatewayNC.ReadOnly = true;
            this.txtGatewayNC.Size = new Size(162, 20);
            this.txtGatewayNC.TabIndex = 9;
            this.txtGatewayNC.TextAlign = HorizontalAlignment.Center;
            this.toolTipEthConfCard.SetToolTip(this.txtGatewayNC, "Enter a valid Default Gateway");
            this.txtGatewayNC.TextChanged += new EventHandler(this.txtGatewayNC_TxtChanged);
            // 
            // lblGatewayNC
            // 
            this.lblGatewayNC.AutoSize = true;
            this.lblGatewayNC.Location = new Point(37, 74);
            this.lblGatewayNC.Name = "lblGatewayNC";
            this.lblGatewayNC.Size = new Size(89, 13);
            this.lblGatewayNC.TabIndex = 10;
            this.lblGatewayNC.Text = "Default Gateway:";
            // 
            // CogCommCardEthernetEdit
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grpCardInfo);
            this.Controls.Add(this.grpSettings);
            this.Controls.Add(this.grpConfiguration);
            this.Name = "CogCommCardEthernetEdit";
            this.Size = new Size(411, 546);
            this.grpConfiguration.ResumeLayout(false);
            this.grpConfiguration.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grpSettings.ResumeLayout(false);
            this.grpSettings.PerformLayout();
            this.grpNetworkStatus.ResumeLayout(false);
            this.grpNetworkStatus.PerformLayout();
            this.grpCardInfo.ResumeLayout(false);
            this.grpCardInfo.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
