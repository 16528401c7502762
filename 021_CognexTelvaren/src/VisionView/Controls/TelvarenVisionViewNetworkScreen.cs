/*
 * Shows and edits the device name, DHCP-or-manual addressing and current IP address of the primary
 * network interface, plus one checkbox per plug-in action registered for network control. The
 * constructor builds the plug-in checkbox groups from hidden designer templates, pins OK to the
 * end of the multiplexing panel and then gets the platform services. Assigning NetworkInterface
 * runs SetControlValues, which fills the controls, disables editing in report-only mode and calls
 * VerifyIPFields. VerifyIPFields writes the DHCP and AutoDNS flags back to the interface and
 * enables OK only for valid data. Device-name and manual-address edits happen on child screens
 * shown through ScreenContainer, and their OK callbacks run validation again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Net;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.PlugIn;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.VisionView.Controls
{
    internal partial class TelvarenVisionViewNetworkScreen : TelvarenScreen
    {
        /// <summary>
        /// Interface being edited; it stays null when no network service exists, and VerifyIPFields
        /// does nothing while it is null.
        /// </summary>
        TelvarenLocalNetworkInterface _networkInterface;
        /// <summary>
        /// When this is null, SetControlValues takes the IP text from the interface's AddressString
        /// instead of the service.
        /// </summary>
        INetworkService _networkService;

        TelvarenOKCancelPresenter _closePresenter;
        /// <summary>
        /// Filled by CreateActionCheckbox; each checkbox's Tag holds its ITelvarenPlugInAction, and
        /// chkPlugIn_Click and SetControlValues rely on that.
        /// </summary>
        List<TelvarenCheckBox> _pluginCheckBoxes = new List<TelvarenCheckBox>();
        List<string> _errors = new List<string>();
        TelvarenGroupAlignmentPresenter _alignmentPresenter;

        private bool _reportOnly;

        public TelvarenVisionViewNetworkScreen()
        {
            InitializeComponent();

            // Runs after InitializeComponent because it clones designer templates, and before
            // Arrange so the new plug-in groups are laid out with the rest.
            AddPlugInControlCheckboxes();

            // this forces the ok button to appear at the end of the list-- even if it is disabled
            mcp_controls.LockControlOrder(mcp_controls.CreateMoreButton(btnOk));
            mcp_controls.Arrange();

            _closePresenter = new TelvarenOKCancelPresenter(this, btnOk, btnCancel,
                true /*esc also triggers cancel */);

            // Report-only mode is chosen once, here: if no network control service or no network
            // service exists, every editing control is disabled in SetControlValues.
            _reportOnly = TelvarenPlatformServices.GetService<INetworkControlService>() == null;
            _networkService = TelvarenPlatformServices.GetService<INetworkService>();


            // Goes through the property, so SetControlValues runs as soon as the new interface
            // differs from the null field.
            if (_networkService != null)
                NetworkInterface = _networkService.CreatePrimaryNetworkInterface();
            else
            {
                // No interface is assigned here, so SetControlValues is called directly to disable
                // the editing controls; its interface branch and VerifyIPFields both skip.
                _reportOnly = true;
                SetControlValues();
            }

            _alignmentPresenter = new TelvarenGroupAlignmentPresenter(this, grpNetwork, false,true);

            // just a template
            btnPlugInOptionsTemplate.Active = false;
            grpPlugInTemplate.Active = false;
        }

        public TelvarenLocalNetworkInterface NetworkInterface
        {
            get { return _networkInterface; }
            set
            {
                // Assigning the same value again does not refresh the controls.
                if (_networkInterface != value)
                {
                    _networkInterface = value;
                    SetControlValues();
                }
            }
        }

        private void SetControlValues()
        {
            if (IsDisposed)
                return;

            if (_networkInterface != null)
            {
                txtDeviceName.Text = _networkInterface.DeviceName;
                // Value 1 is the DHCP choice and 0 the manual one, matching the Value of the two
                // designer selection options.
                selAutoIP.SelectedValue = _networkInterface.DHCP ? 1 : 0;
                
                // get IP from the hardware state, not the interface
                txtIPAddress.Text = _networkService != null
                    ? _networkService.GetCurrentIPString()
                    : _networkInterface.AddressString;
            }
            if (_reportOnly)
            {
                // Report-only state: the device-name button and label click, the DHCP selector and
                // the manual-settings button are all switched off.
                btnEditDeviceName.Active = false;
                txtDeviceName.Click -= btnEditDeviceName_Click;
                selAutoIP.Enabled = false;
                btnEditManualSettings.Active = false;
                lblLegend.Active = false;

                lblDeviceName.Image = null;
            }
            else
            {
                // Removing before adding leaves exactly one handler, even though the designer
                // already subscribes it and this method runs again after each name edit.
                txtDeviceName.Click -= btnEditDeviceName_Click;
                txtDeviceName.Click += btnEditDeviceName_Click;
            }

            VerifyIPFields();
            // Pushes each plug-in checkbox's state into its action's Show flag.
            foreach (var chk in _pluginCheckBoxes)
            {
                if ((chk.Tag as ITelvarenPlugInAction) != null)
                    (chk.Tag as ITelvarenPlugInAction).Show = chk.Checked;
            }
        }

        private void VerifyIPFields()
        {
            if (IsDisposed || _networkInterface == null)
                return;

            bool dataValid = true;


            // Automatic addressing needs no address checks, so manual editing is disabled.
            if (selAutoIP.SelectedValue == 1)
            {
                btnEditManualSettings.Enabled = false;

                // just make sure that the editable fields are correct
                NetworkInterface.DHCP = true;
                NetworkInterface.AutoDNS = true;
            }
            else
            {
                btnEditManualSettings.Enabled = true;
                // Address and subnet mask are required and must match IPTest; gateway and both DNS
                // entries may instead be null or 0.0.0.0.
                dataValid &= NetworkInterface.Address != null && TelvarenLocalNetworkInterface.IPTest.Match(NetworkInterface.Address.ToString()).Success;
                dataValid &= NetworkInterface.SubnetMask != null && TelvarenLocalNetworkInterface.IPTest.Match(NetworkInterface.SubnetMask.ToString()).Success;
                dataValid &= NetworkInterface.DefaultGateway == null || NetworkInterface.DefaultGateway.ToString() == "0.0.0.0" || TelvarenLocalNetworkInterface.IPTest.Match(NetworkInterface.DefaultGateway.ToString()).Success;
                dataValid &= NetworkInterface.PrimaryDNS == null || NetworkInterface.PrimaryDNS.ToString() == "0.0.0.0" || TelvarenLocalNetworkInterface.IPTest.Match(NetworkInterface.PrimaryDNS.ToString()).Success;
                dataValid &= NetworkInterface.AlternateDNS == null || NetworkInterface.AlternateDNS.ToString() == "0.0.0.0" || TelvarenLocalNetworkInterface.IPTest.Match(NetworkInterface.AlternateDNS.ToString()).Success;
                btnOk.Enabled = dataValid;
                NetworkInterface.DHCP = false;
                NetworkInterface.AutoDNS = false;
            }

            // Example: manual mode with a valid address and mask but an empty device name gives
            // dataValid false, so OK is disabled.
            dataValid &= !string.IsNullOrEmpty(txtDeviceName.Text);
            // In report-only mode OK is enabled whatever the field values are.
            btnOk.Enabled = dataValid || _reportOnly;
        }

        /// <summary>
        /// Exceptions from the event handlers in this class are logged rather than left to escape
        /// into the UI event loop.
        /// </summary>
        private void selAutoIP_Changed(object sender, EventArgs e)
        {
            try
            {
                VerifyIPFields();
            }
            catch(Exception ex)
            {
                TelvarenApplication.LogCriticalException("selAutoIP_Changed", ex);
            }
        }

        private void btnManualSettings_Click(object sender, EventArgs e)
        {
            try
            {
                TelvarenVisionViewNetworkManualScreen manualScreen = new TelvarenVisionViewNetworkManualScreen();
                // The manual screen is handed _networkInterface; on OK only VerifyIPFields runs
                // again, so the IP label text is not refreshed by this callback.
                manualScreen.NetworkInterface = _networkInterface;

                ScreenContainer.ShowScreen(manualScreen,
                    delegate(TelvarenDialogResult result)
                    {
                        if (result == TelvarenDialogResult.DialogResultOK)
                            VerifyIPFields();
                    });
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnManualSettings_Click", ex);
            }
        }

        private void btnEditDeviceName_Click(object sender, EventArgs e)
        {
            try
            {
                // The prompt starts from the current label text; a cancelled entry leaves the
                // interface and controls unchanged.
                TelvarenTextEntryScreen.Show(ScreenContainer, 
                    Strings.EnterTheNetworkNameForThisVisionviewSystem, 
                    txtDeviceName.Text, 
                    false, 
                    63,
                    null, 
                    delegate (TelvarenDialogResult rslt, string name) 
                    { 
                        if (rslt == TelvarenDialogResult.DialogResultOK) 
                        {
                            // Writes the name into the interface first so SetControlValues
                            // redisplays it and VerifyIPFields checks it.
                            _networkInterface.DeviceName = name;
                            SetControlValues();
                        }
                    });
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnEditDeviceName_Click", ex);
            }
        }

        private void AddPlugInControlCheckboxes()
        {
            // With no plug-in manager the list stays empty and no plug-in groups are added.
            _pluginCheckBoxes.Clear();

            ITelvarenPlugInManager manager = TelvarenApplication.GetPlugInManager();

            if (manager == null)
                return;

            // EndUpdate sits in finally so the update is ended even if fetching the actions
            // throws.
            BeginUpdate();

            try
            {
                ITelvarenPlugInAction[] actions = manager.GetPlugInActions(TelvarenPlugInUsage.NetworkControl);

                foreach (ITelvarenPlugInAction action in actions)
                {
                    mcp_controls.Controls.Add(CreateActionCheckbox(action));
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Wraps a clone of the template checkbox in a group the size of the template group;
        /// actions that support setup also get a cloned options button.
        /// </summary>
        private TelvarenControl CreateActionCheckbox(ITelvarenPlugInAction action)
        {
            TelvarenCheckBox chk = new TelvarenCheckBox(chkPlugInTemplate);
            chk.Checked = action.Show;
            chk.Text = action.Label;
            chk.Tag = action;
            chk.Enabled = true;
            chk.Visible = true;
            _pluginCheckBoxes.Add(chk);

            TelvarenGroupBox grp = new TelvarenGroupBox();
            grp.SuspendLayout();

            grp.Size = grpPlugInTemplate.Size;
            grp.Anchor = grpPlugInTemplate.Anchor;
            grp.Controls.Add(chk);

            // Without setup the group has an empty border and background and holds only the
            // checkbox.
            if (!action.SupportsSetup)
            {
                // just fill the checkbox and not much else
                grp.Border = TelvarenBorder.CreateEmpty();
                grp.BackColor = TelvarenColors.Empty;
                grp.Controls.Add(chk);
                chk.Click += chkPlugIn_Click;
            }
            else
            {
                // use the template for the group borders
                grp.Border = grpPlugInTemplate.Border;
                grp.BackColor = grpPlugInTemplate.BackColor;

                // clone the options button
                int yMargin = Math.Max(0, (grp.Height - btnPlugInOptionsTemplate.Height) / 2);
                // Narrows the checkbox by the button width plus the margin so the button placed at
                // the right edge does not overlap it.
                chk.Width -= (btnPlugInOptionsTemplate.Width + yMargin);
                chk.Click += chkPlugIn_Click;
                chk.Location = chkPlugInTemplate.Location;


                TelvarenButton btn = new TelvarenButton(btnPlugInOptionsTemplate);
                btn.Click += btnPlugInOptions_Click;
                btn.Active = btn.Visible = true;
                // The options button is usable only while the action is shown; SetOptionsEnable
                // keeps this in step with later checkbox changes.
                btn.Enabled = action.Show;
                btn.Text = btnPlugInOptionsTemplate.Text;
                btn.Tag = action;
                if (action.Icon != null)
                {
                    // Merges the action's icon into the button image taken from the template.
                    btn.TelvarenButtonImage = TelvarenImage.CreateCombinedImage(action.Icon, btn.TelvarenButtonImage);
                }

                grp.Controls.Add(btn);
                btn.Location = new Point(grp.Width - btn.Width - yMargin, yMargin);
            }

            grp.ResumeLayout();
            return grp;
        }

        /// <summary>
        /// Applies the new state to the action, then reloads every checkbox from its own action's
        /// Show, because setting one action can change others.
        /// </summary>
        private void chkPlugIn_Click(object sender, EventArgs e)
        {
            TelvarenCheckBox chk = sender as TelvarenCheckBox;

            if (chk == null)
                return;

            ITelvarenPlugInAction action = chk.Tag as ITelvarenPlugInAction;

            if (action == null)
                return;

            // Skips clicks that do not change the action's state.
            if (chk.Checked == action.Show)
                return;

            SetOptionsEnable(chk);

            action.Show = chk.Checked;

            // update the options for radio groups
            foreach (TelvarenCheckBox otherChk in _pluginCheckBoxes)
            {
                if (otherChk == null || otherChk.IsDisposed)
                    continue;

                ITelvarenPlugInAction otherAction = otherChk.Tag as ITelvarenPlugInAction;

                if (otherAction == null)
                    continue;

                otherChk.Checked = otherAction.Show;

                SetOptionsEnable(otherChk);
            }
        }

        /// <summary>
        /// Each options button carries its action in Tag, and Setup receives the screen container.
        /// </summary>
        void btnPlugInOptions_Click(object sender, EventArgs e)
        {
            if (sender is TelvarenButton)
            {
                ITelvarenPlugInAction action = (sender as TelvarenControl).Tag as ITelvarenPlugInAction;

                if (action != null)
                    action.Setup(ScreenContainer);
            }
        }

        /// <summary>
        /// Finds the first panel group holding the checkbox and sets the first button in it to the
        /// checkbox state; checkboxes without a sibling button are left unchanged.
        /// </summary>
        private void SetOptionsEnable(TelvarenCheckBox checkBox)
        {
            foreach(Control ctl in mcp_controls.Controls)
            {
                if (ctl is TelvarenGroupBox && ctl.Controls.Contains(checkBox))
                {
                    foreach (Control interior in ctl.Controls)
                    {
                        if (interior is TelvarenButton)
                        {
                            interior.Enabled = checkBox.Checked;
                            break;
                        }
                    }
                    break;
                }
            }
        }
    }
}
