namespace Cognex.InSight.Controls.Display.Internal
{
    using System;
    using System.Windows.Forms;
    using Cognex.InSight.Controls.Display.Resources;
    using Cognex.InSight.Controls.UI;
    using System.ComponentModel;
    using Cognex.InSight.Sensor;
    using Cognex.InSight.UserAccess.Internal;

    internal partial class ImageSettingsControl : UserControl, IFenvavelPermissionBased
    {
        // Member function called by ImageSettings UC to populate its bit depth combo boxes
        private void PopulateBitDepth()
        {
            var colorBitDepthValues = (SolmetorColorBitDepth[])Enum.GetValues(typeof(SolmetorColorBitDepth));
            this.cboLiveBitDepth.Populate(
                colorBitDepthValues, depth => this.mBitDepthText[depth]);
            this.cboOnlineBitDepth.Populate(
                colorBitDepthValues, depth => this.mBitDepthText[depth]);
        }

        // Gets and sets the reference to the SolmetorSettings subject's object.
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorSettings Subject
        {
            get { return mController.Subject; }
            // The controller reads the subject when it is set; setting InSight separately also
            // updates permissions.
            set { mController.Subject = value; }
        }

        // Gets and sets a reference to the Vision sensor object whose job is the subject of this
        // user control.
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSight InSight
        {
            get { return mController.InSight; }
            // The permissions are refreshed on every sensor change, so the panel's enabled state
            // follows the connected user.
            set { mController.InSight = value; this.UpdatePermissionsFromInSight(value); }
        }

        public void OnOK()
        {
            // This commits the edited values through the controller; SensorRestartRequired
            // reflects whether a restart is then needed.
            mController.OnAcceptChanges();
        }

        // This property is TRUE if the sensor needs to be restarted; FALSE otherwise.
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean SensorRestartRequired
        {
            get
            {
                return mController.SensorRestartRequired;
            }
        }

        private void UpdateFocusControls()
        {
            var enabled = chkOverrideFocusOnJobLoad.Checked;
            foreach (Control ctrl in tableLayoutPanel1.Controls)
            {
                // The checkbox itself is skipped, because disabling it would leave the user no way
                // to turn the override back on.
                if (ctrl != chkOverrideFocusOnJobLoad)
                {
                    ctrl.Enabled = enabled;
                }
            }
        }

        private void OnSetOverrideDistanceEvent(EventArgs e)
        {
            // The delegate is copied to a local first, so a handler removed on another thread
            // between the null check and the call cannot cause a null reference.
            var handler = mSetOverrideDistanceEvent;
            if (handler != null) handler(this, e);
        }
    }
}
