/*
 * Hosts an EthernetIPSettingsControl above an OK/Cancel panel and forwards the inspection,
 * settings and PnG checkbox visibility straight to it. Pressing OK commits through the control,
 * and the control's CanAcceptChanged event decides whether OK is enabled.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Cognex.InSight.Controls.Edit;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Ethenet IP settings dialog.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1036:OverrideMethodsOnComparableTypes",
        Justification = "Not Applicable to MFC code conversion.")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
        Justification = "Not Applicable to MFC code conversion.")]
    internal partial class EthernetIPSettingsDialog : Cognex.InSight.Controls.UI.Dialog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EthernetIPSettingsDialog"/> class.
        /// </summary>
        public EthernetIPSettingsDialog(UserDataCacheBypassViewModel bypass)
        {
            this.InitializeComponent();
            // Subscribed right after InitializeComponent, because eipSettingsControl exists only
            // from then on; the handler keeps the OK button in step with the control's validity.
            eipSettingsControl.CanAcceptChanged += new Cognex.InSight.Controls.Edit.ControlDataValidEventHandler(this.eipSettingsControl_CanAcceptChanged);

            // The bypass view model is bound to the control's inherited checkbox; passing null
            // leaves the checkbox unbound.
            eipSettingsControl.UserBypass = bypass;
        }

        public Cognex.InSight.SolmetorInSight InSight
        {
            get { return this.eipSettingsControl.InSight; }
            set { this.eipSettingsControl.InSight = value; }
        }
        public SolmetorEIPSettings Settings
        {
            get { return this.eipSettingsControl.Settings; }
            set { this.eipSettingsControl.Settings = value; }
        }

        public void EnablePnG5605ModeCheckbox(bool value)
        {
            this.eipSettingsControl.EnablePnG5605ModeCheckbox(value);
        }

        protected override void HandleOkayPressed(CancelEventArgs e)
        {
            // Hands the commit to the control, which calls its controller's OnCommit; the cancel
            // arguments are left untouched.
            this.eipSettingsControl.OnOK();
        }
        private void eipSettingsControl_CanAcceptChanged(object sender, ControlDataValidEventArgs e)
        {
            this.okayCancelPanel.OkayEnabled = e.ControlDataIsValid;
        }
    }
}
