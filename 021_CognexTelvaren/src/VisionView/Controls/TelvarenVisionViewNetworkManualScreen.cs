/*
 * Shows a network interface's static settings (address, subnet mask, default gateway, primary DNS
 * and domain name) and lets the user change them. Assigning NetworkInterface fills the read-only
 * labels. Each edit button, or a click on its label, opens a text entry screen whose OK result is
 * written back to the label and rechecked. The OK button's handler parses the labels back into
 * addresses on the same interface object. The handlers read _networkInterface, so the property
 * must be set before the screen is used. The OK button stays disabled until the required fields
 * pass VerifyIPFields.
 */
using System;
using System.Net;
using System.Collections.Generic;

using Cognex.Telvaren;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Net;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.VisionView.Controls
{
    /// <summary>
    /// Class for screen that allows user to enter
    /// static network configuration information.
    /// </summary>
    internal partial class TelvarenVisionViewNetworkManualScreen : TelvarenScreen
    {
        /// <summary>
        /// Stays null until the NetworkInterface property is assigned, and the OK handler writes
        /// the edited values straight back into it.
        /// </summary>
        private TelvarenLocalNetworkInterface _networkInterface = null;
        public TelvarenLocalNetworkInterface NetworkInterface
        {
            get { return _networkInterface; }
            set
            {
                // Assigning the same instance again does not reload the labels, so edits already
                // made on screen are kept.
                if (!ReferenceEquals(_networkInterface, value))
                {
                    _networkInterface = value;
                    SetControlValues();
                }
            }
        }
        /// <summary>
        /// Copies the interface values into the labels and then re-evaluates the OK button, because
        /// loaded values may be incomplete, for example a blank subnet mask.
        /// </summary>
        private void SetControlValues()
        {
            txtDefaultGateway.Text = ExtractAddressString(_networkInterface.DefaultGateway);
            txtIPAddress.Text = ExtractAddressString(_networkInterface.Address);
            txtSubnetMask.Text = ExtractAddressString(_networkInterface.SubnetMask);
            txtPrimaryDNS.Text = ExtractAddressString(_networkInterface.PrimaryDNS);
            txtDomainName.Text = _networkInterface.DomainName;
            VerifyIPFields();
        }

        private string ExtractAddressString(IPAddress ip)
        {
            string result = string.Empty;
            if (null != ip)
                result = ip.ToString();
            if ("0.0.0.0" == result)
                result = string.Empty;
            return result;
        }

        /// <summary>
        /// Created in the constructor and held for the screen's lifetime. The OK/Cancel presenter
        /// is handed btnOk, btnCancel and btnOk_Click, with null for the cancel handler.
        /// </summary>
        TelvarenOKCancelPresenter _closePresenter = null;
        TelvarenGroupAlignmentPresenter _alignmentPresenter = null;

        /// <summary>
        /// CTOR.  Sets up close presenter.
        /// </summary>
        public TelvarenVisionViewNetworkManualScreen()
        {
            InitializeComponent();
            // All labels are still empty at this point, so this call leaves OK disabled until an
            // address and a subnet mask are present.
            VerifyIPFields();

            _closePresenter =
                new TelvarenOKCancelPresenter(this, btnOk, btnCancel, btnOk_Click, null);

            _alignmentPresenter = new TelvarenGroupAlignmentPresenter(this, grpSettings);
        }

        private List<string> _errors = new List<string>();

        /// <summary>
        /// Validator for all of the IP Address string for this screen.
        /// either "", or a valid IP address is ok.
        /// Return null if valid, error messge otherwise.
        /// </summary>
        EditableStringValidator IP_Validator = new EditableStringValidator(
            delegate(string addrStr)
            {
                // An empty string is accepted so that optional fields such as the gateway or DNS
                // can be cleared. Any other text must match the same IPTest pattern that
                // VerifyIPFields uses.
                if (0 == addrStr.Length || TelvarenLocalNetworkInterface.IPTest.Match(addrStr).Success)
                    return null;
                return Strings.TextIsNotInIpAddressForm;
            });

        /// <summary>
        /// Verify that the IP address fields have valid content.  Activate/Deactivate
        /// OK button depending upon result.
        /// </summary>
        private void VerifyIPFields()
        {
            if (string.IsNullOrEmpty(txtIPAddress.Text) ||
                string.IsNullOrEmpty(txtSubnetMask.Text) ||
                !TelvarenLocalNetworkInterface.IPTest.Match(txtIPAddress.Text).Success ||
                !TelvarenLocalNetworkInterface.IPTest.Match(txtSubnetMask.Text).Success
                )
            {
                btnOk.Enabled = false;
            }
            else if (!string.IsNullOrEmpty(txtDefaultGateway.Text) &&
                    !TelvarenLocalNetworkInterface.IPTest.Match(txtDefaultGateway.Text).Success
                )
            {
                btnOk.Enabled = false;
            }
            else if( !string.IsNullOrEmpty( txtPrimaryDNS.Text) &&
                     !TelvarenLocalNetworkInterface.IPTest.Match(txtPrimaryDNS.Text).Success
                   )
            {
                btnOk.Enabled = false;
            }
            else if (!string.IsNullOrEmpty(txtDomainName.Text) &&
                     !TelvarenLocalNetworkInterface.DomainTest.Match(txtDomainName.Text).Success
                   )
            {
                btnOk.Enabled = false;
            }
            else
            {
                btnOk.Enabled = true;
            }
        }

        /// <summary>
        /// Click on OK button.  Save network values.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                _networkInterface.Address = StringToIPAddress(txtIPAddress.Text);
                _networkInterface.SubnetMask = StringToIPAddress(txtSubnetMask.Text);
                _networkInterface.DefaultGateway = StringToIPAddress(txtDefaultGateway.Text);
                _networkInterface.PrimaryDNS = StringToIPAddress(txtPrimaryDNS.Text);
                _networkInterface.DomainName = txtDomainName.Text;

            }
            catch (Exception exc)
            {
                // The exception is logged and not rethrown, so the click handler returns normally.
                TelvarenApplication.LogCriticalException("btnOk_Click", exc);
            }
        }


        /// <summary>
        /// Click on button to edit the IP address.
        /// </summary>
        private void btnEditIPAddress_Click(object sender, EventArgs e)
        {
            try
            {
                TelvarenTextEntryScreen.Show(ScreenContainer,
                                        Strings.EnterTheStaticIpAddressForThisDevice,
                                        txtIPAddress.Text, false, 15,
                                        IP_Validator, delegate(TelvarenDialogResult rslt, string text)
                                        {
                                            if (TelvarenDialogResult.OK == rslt)
                                            {
                                                txtIPAddress.Text = text;
                                                VerifyIPFields();
                                            }
                                        });
            }
            catch (Exception exc)
            {
                TelvarenApplication.LogCriticalException("btnEditIPAddress_Click", exc);
            }
        }

        /// <summary>
        /// Click on button to edit the subnet mask.
        /// </summary>
        private void btnEditSubnetMask_Click(object sender, EventArgs e)
        {
            try
            {
                // Follows the same pattern as the address editor. The mask is a required field in
                // VerifyIPFields, even though IP_Validator lets the entry screen return it blank.
                TelvarenTextEntryScreen.Show(ScreenContainer,
                                        Strings.EnterTheSubnetMask,
                                        txtSubnetMask.Text, false, 15,
                                        IP_Validator, delegate(TelvarenDialogResult rslt, string text)
                                        {
                                            if (TelvarenDialogResult.OK == rslt)
                                            {
                                                txtSubnetMask.Text = text;
                                                VerifyIPFields();
                                            }
                                        });
            }
            catch (Exception exc)
            {
                TelvarenApplication.LogCriticalException("btnEditSubnetMask_Click", exc);
            }
        }

        /// <summary>
        /// Click on button to edit the Default Gateway.
        /// </summary>
        private void btnEditDefaultGateway_Click(object sender, EventArgs e)
        {
            try
            {
                // The gateway may be cleared to blank here because IP_Validator accepts "". On
                // save it is then stored as 0.0.0.0.
                TelvarenTextEntryScreen.Show(ScreenContainer,
                                        Strings.EnterTheIpAddressOfTheDefaultGateway,
                                        txtDefaultGateway.Text, false, 15,
                                        IP_Validator, delegate(TelvarenDialogResult rslt, string text)
                                        {
                                            if (TelvarenDialogResult.OK == rslt)
                                            {
                                                txtDefaultGateway.Text = text;
                                                VerifyIPFields();
                                            }
                                        });
            }
            catch (Exception exc)
            {
                TelvarenApplication.LogCriticalException("btnEditDefaultGateway_Click", exc);
            }
        }

        /// <summary>
        /// Click on button to edit the Primary DNS.
        /// </summary>
        private void btnEditPrimaryDNS_Click(object sender, EventArgs e)
        {
            try
            {
                // Like the gateway, the primary DNS is optional, and a blank entry is saved as
                // 0.0.0.0.
                TelvarenTextEntryScreen.Show(ScreenContainer,
                                        Strings.EnterTheIpAddressOfThePrimaryDnsServer,
                                        txtPrimaryDNS.Text, false, 15,
                                        IP_Validator, delegate(TelvarenDialogResult rslt, string text)
                                        {
                                            if (TelvarenDialogResult.OK == rslt)
                                            {
                                                txtPrimaryDNS.Text = text;
                                                VerifyIPFields();
                                            }
                                        });
            }
            catch (Exception exc)
            {
                TelvarenApplication.LogCriticalException("btnEditPrimaryDNS_Click", exc);
            }
        }

        /// <summary>
        /// Click on button to edit the Alternate DNS.
        /// </summary>
        private void btnEditAlternateDNS_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Convert a string to an IP address
        /// </summary>
        /// <param name="txt">string to be converted</param>
        /// <returns>An IP address, or 0.0.0.0 if the string cannot be parsed</returns>
        private IPAddress StringToIPAddress(string txt)
        {
            try
            {
                return IPAddress.Parse(txt);
            }
            catch
            {    
            }
            return IPAddress.Parse("0.0.0.0");
        }

        /// <summary>
        /// Click on button to edit the domain name
        /// </summary>
        private void btnEditDomainName_Click(object sender, EventArgs e)
        {
            try
            {
                // The domain name is given no validator and a maximum length of 256. Any text is
                // accepted into the label, and a bad name is caught only afterwards, when
                // VerifyIPFields checks it against DomainTest and disables OK.
                TelvarenTextEntryScreen.Show(ScreenContainer,
                                        Strings.EnterTheDNSDomainName,
                                        txtDomainName.Text, false,256,null,
                                        delegate(TelvarenDialogResult rslt, string text)
                                        {
                                            if (TelvarenDialogResult.OK == rslt)
                                            {
                                                txtDomainName.Text = text;
                                                VerifyIPFields();
                                            }
                                        });
            }
            catch (Exception exc)
            {
                TelvarenApplication.LogCriticalException("btnEditDomainName_Click", exc);
            }
        }

    }
}
