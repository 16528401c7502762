/*
 * Screen for viewing and editing one remote subnet definition: a name, an address, a mask, an
 * optional custom gateway and a search flag. The constructor loads the given SubnetDef into the
 * controls. Each edit button, and a click on its matching field, opens a dialog through the
 * container's edit service. An OK result writes the new text back and reruns UpdateControls, which
 * keeps the gateway controls and the OK button enabled or disabled to match the current values.
 * The Subnet property reads the controls back into a new SubnetDef.
 */
using System;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Net;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.VisionView;

namespace Cognex.Telvaren.PlugIn.Embedded.RemoteSubnet
{
    using Strings = Cognex.Telvaren.VisionView.Strings;
    public partial class RemoteSubnetDetailsScreen : TelvarenScreen
    {
        /// <summary>
        /// Only InitializeControls reads this definition. It is never updated; Subnet builds a
        /// fresh object instead.
        /// </summary>
        SubnetDef _subnet;
        TelvarenOKCancelPresenter _closePresenter;
        TelvarenGroupAlignmentPresenter _alignmentPresenter;
        /// <summary>
        /// Filled by the first successful lookup in EditService and reused after that; null until
        /// then.
        /// </summary>
        ITelvarenEditService _editService;

        /// <summary>
        /// Returns null to accept the text, or an error message to reject it. Empty text is
        /// accepted so the user can clear a field, but UpdateControls still keeps OK disabled while
        /// the address or mask is empty.
        /// </summary>
        static EditableStringValidator IP_Validator = (addrStr) => 
            (addrStr.Length == 0 || IsValidIPAddress(addrStr)) ? null : Strings.TextIsNotInIpAddressForm;

        /// <summary>
        /// InitializeComponent must run first because the presenters take btnOk, btnCancel and
        /// grpSettings. InitializeControls runs last to fill those controls and set their enabled
        /// state.
        /// </summary>
        public RemoteSubnetDetailsScreen(SubnetDef subnet)
        {
            _subnet = subnet;
            InitializeComponent();
            _closePresenter = new TelvarenOKCancelPresenter(this, btnOk, btnCancel);
            _alignmentPresenter = new TelvarenGroupAlignmentPresenter(this, grpSettings);
            InitializeControls();
        }

        /// <summary>
        /// Each read builds a new SubnetDef from the current control values, so edits made on this
        /// screen never reach the object passed to the constructor.
        /// </summary>
        public SubnetDef Subnet
        {
            get
            {
                return new SubnetDef(
                    this.txtName.Text,
                    this.txtIPAddress.Text,
                    this.txtSubnetMask.Text,
                    this.chkCustomGateway.Checked,
                    this.txtGatewayAddress.Text,
                    this.chkSearch.Checked);
            }
        }

        /// <summary>
        /// Below a height of 480, the legend starts at the bottom of the settings group and fills
        /// the rest of the screen. Example: Height 400 and grpSettings.Bottom 350 give legend Top
        /// 350 and Height 50. At 480 or more, nothing is moved here.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            // if there is not much screen room, scrunch the legend down to the bound of the bottom settings
            // group and expand it to the margin of the screen
            if (this.Height < 480)
            {
                this.lblLegend.Top = this.grpSettings.Bottom;
                this.lblLegend.Height = this.Height - this.lblLegend.Top;
                this.lblTitle.Width = this.Width - 100;
            }

            base.OnResize(e);
        }

        /// <summary>
        /// The name has no validator, so any text is accepted. With no edit service, the click does
        /// nothing. An exception raised while starting the edit is traced and not rethrown.
        /// </summary>
        private void btnEditName_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.EditService != null)
                {
                    var name = new TelvarenEditableString(null, this.txtName.Text, this.txtName.Text,
                        Strings.EnterAUserFriendlyNameToIdentifyThisSubnet, -1, (char)0, null);
                    // The callback runs when the dialog closes. Only an Ok result copies the
                    // value, so Cancel leaves the field as it was.
                    this.EditService.BeginEdit(name, TelvarenDialogResult.Ok | TelvarenDialogResult.Cancel, null,
                        (result) =>
                        {
                            if (result == TelvarenDialogResult.Ok)
                            {
                                this.txtName.Text = name.Value;
                                this.UpdateControls();
                            }
                        });
                }
            }
            catch (Exception err)
            {
                TelvarenTrace.TraceError("btnEditName_Click failed: " + err.Message);
            }
        }

        /// <summary>
        /// Same flow as the name edit, but IP_Validator makes the dialog reject non-empty text that
        /// fails the IP test.
        /// </summary>
        private void btnEditIPAddress_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.EditService != null)
                {
                    var ipad = new TelvarenEditableString(null, this.txtIPAddress.Text, this.txtIPAddress.Text,
                        Strings.EnterTheIPAddressOfANodeOnTheRemoteSubnet, -1, (char)0, IP_Validator);
                    this.EditService.BeginEdit(ipad, TelvarenDialogResult.Ok | TelvarenDialogResult.Cancel, null,
                        (result) =>
                        {
                            if (result == TelvarenDialogResult.Ok)
                            {
                                this.txtIPAddress.Text = ipad.Value;
                                this.UpdateControls();
                            }
                        });
                }
            }
            catch (Exception err)
            {
                TelvarenTrace.TraceError("btnEditIPAddress_Click failed: " + err.Message);
            }
        }

        /// <summary>
        /// The mask is checked against the same IP pattern as addresses.
        /// </summary>
        private void btnEditSubnetMask_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.EditService != null)
                {
                    var mask = new TelvarenEditableString(null, this.txtSubnetMask.Text, this.txtSubnetMask.Text,
                        Strings.EnterTheSubnetMaskOfTheRemoteSubnet, -1, (char)0, IP_Validator);
                    this.EditService.BeginEdit(mask, TelvarenDialogResult.Ok | TelvarenDialogResult.Cancel, null,
                        (result) =>
                        {
                            if (result == TelvarenDialogResult.Ok)
                            {
                                this.txtSubnetMask.Text = mask.Value;
                                this.UpdateControls();
                            }
                        });
                }
            }
            catch (Exception err)
            {
                TelvarenTrace.TraceError("btnEditSubnetMask_Click failed: " + err.Message);
            }
        }

        /// <summary>
        /// UpdateControls disables this button and the gateway field while custom gateway is
        /// unchecked, so this edit is only offered when a gateway is in use.
        /// </summary>
        private void btnEditGatewayAddress_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.EditService != null)
                {
                    var gate = new TelvarenEditableString(null, this.txtGatewayAddress.Text, this.txtGatewayAddress.Text,
                        Strings.EnterTheIPAddressOfTheCustomGatewayToTheRemoteSubnet, -1, (char)0, IP_Validator);
                    this.EditService.BeginEdit(gate, TelvarenDialogResult.Ok | TelvarenDialogResult.Cancel, null,
                        (result) =>
                        {
                            if (result == TelvarenDialogResult.Ok)
                            {
                                this.txtGatewayAddress.Text = gate.Value;
                                this.UpdateControls();
                            }
                        });
                }
            }
            catch (Exception err)
            {
                TelvarenTrace.TraceError("btnEditGatewayAddress_Click failed: " + err.Message);
            }
        }

        /// <summary>
        /// Toggling custom gateway recomputes both the gateway controls' state and whether OK is
        /// allowed.
        /// </summary>
        private void chkCustomGateway_CheckStateChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// If the lookup throws or finds no service, the field stays null, so the next access tries
        /// again.
        /// </summary>
        ITelvarenEditService EditService
        {
            get
            {
                if (_editService == null)
                {
                    try
                    {
                        _editService = this.ScreenContainer.GetService(typeof(ITelvarenEditService)) as ITelvarenEditService;
                    }
                    catch (Exception e)
                    {
                        TelvarenTrace.TraceError("Unable to get edit service: " + e.Message);
                        _editService = null;
                    }
                }
                return _editService;
            }
        }

        /// <summary>
        /// The finally block makes EndUpdate run even if setting a control throws. The
        /// UpdateControls call after it computes the enabled state once every field has been
        /// loaded.
        /// </summary>
        void InitializeControls()
        {
            try
            {
                this.BeginUpdate();

                this.txtName.Text = _subnet.Label;
                this.txtIPAddress.Text = _subnet.SubnetAddress;
                this.txtSubnetMask.Text = _subnet.SubnetMask;
                this.txtGatewayAddress.Text = _subnet.GatewayAddress;
                this.chkCustomGateway.Checked = _subnet.CustomGateway;
                this.chkSearch.Checked = _subnet.Search;
            }
            finally
            {
                this.EndUpdate();
            }

            UpdateControls();
        }

        void UpdateControls() 
        {
            bool enableGateway = this.chkCustomGateway.Checked;

            this.lblGatewayAddress.Enabled = enableGateway;
            // While enabled, the gateway label shows the same image as the IP label; when
            // disabled, it shows none.
            this.lblGatewayAddress.Image = enableGateway ? this.lblIPAddress.Image : null;
            this.txtGatewayAddress.Enabled = enableGateway;
            this.btnEditGatewayAddress.Enabled = enableGateway;

            bool enableOk =
                IsValidIPAddress(txtIPAddress.Text)
                && IsValidIPAddress(txtSubnetMask.Text)
                && (!chkCustomGateway.Checked || IsValidIPAddress(txtGatewayAddress.Text));

            btnOk.Enabled = enableOk;
        }

        /// <summary>
        /// Empty text is rejected before the shared IPTest pattern is tried.
        /// </summary>
        static bool IsValidIPAddress(string addrStr) 
        {
            return (addrStr.Length > 0
                && TelvarenLocalNetworkInterface.IPTest.Match(addrStr).Success);
        }
    }
}
