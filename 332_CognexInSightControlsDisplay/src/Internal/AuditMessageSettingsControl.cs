/*
 * Hosts the audit message settings editor: a checkbox that turns the feature on, an IP address
 * box, a port field and three message-type checkboxes. Each IAuditMessageView property reads or
 * writes one of these controls directly. An AuditMessageSettingsController built in the
 * constructor moves values between the controls and a SolmetorSettings object. A click on the
 * enable checkbox goes to the controller, which writes AuditMessageEnabled back to this view so
 * the dependent controls are enabled or disabled to match.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using Cognex.InSight.UserAccess;
    using Cognex.InSight.UserAccess.Internal;

    [ToolboxItem(false)]
    public partial class AuditMessageSettingsControl : UserControl, IAuditMessageView, IFenvavelPermissionBased
    {
        /// <summary>
        /// Created once per control; it holds the SolmetorSettings object, and every Settings read
        /// and write goes through it.
        /// </summary>
        private readonly AuditMessageSettingsController mController;

        public AuditMessageSettingsControl()
        {
            // InitializeComponent runs first so the child controls exist before any controller
            // call reaches them through the view properties.
            this.InitializeComponent();
            this.mController = new AuditMessageSettingsController(this);
        }

        #region IAuditMessageView Implementation

        /// <summary>
        /// Gets or sets the settings to bind this view to.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Cognex.InSight.Sensor.SolmetorSettings Settings
        {
            get
            {
                // The controller copies the current control values into the stored settings before
                // returning them, so a read reflects unsaved edits; it returns null if no settings
                // were assigned.
                return this.mController.Settings;
            }

            set
            {
                // Assigning loads the audit message values into the controls; null is stored but
                // leaves the controls unchanged.
                this.mController.Settings = value;
            }
        }

        /// <summary>
        /// Gets or sets the listener IP address.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string IPAddress
        {
            get
            {
                return this.tbServerIPAddress.Text;
            }

            set
            {
                this.tbServerIPAddress.Text = value;
            }
        }
        /// <summary>
        /// Gets or sets the listener port.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Port
        {
            get
            {
                // The field holds a decimal; the cast to int drops any fraction.
                return (int)this.updServerPort.Value;
            }

            set
            {
                // The value goes to SolmetorMath.Clamp with the field's Minimum and Maximum, which
                // InitializeComponent sets to 1 and 65535, before it is assigned.
                this.updServerPort.Value = SolmetorMath.Clamp((decimal)value, this.updServerPort.Minimum, this.updServerPort.Maximum);
            }
        }

        /// <summary>
        /// Gets or sets the enable state.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AuditMessageEnabled
        {
            get
            {
                return this.chkEnableAuditTrail.Checked;
            }

            set
            {
                // Setting Checked can raise CheckedChanged, whose handler calls the controller,
                // which sets this property again with the same value.
                this.chkEnableAuditTrail.Checked = value;
                // Enables or disables the panel holding the address, port and message-type
                // controls so they follow the checkbox; the IP box is also set on its own.
                this.tpnlAuditMessageSettings.Enabled = value;
                this.tbServerIPAddress.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the events enabled state.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EventsEnabled
        {
            get
            {
                return this.chkEventsEnabled.Checked;
            }

            set
            {
                this.chkEventsEnabled.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the tags enabled state.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool TagsEnabled
        {
            get
            {
                return this.chkTagsEnabled.Checked;
            }

            set
            {
                this.chkTagsEnabled.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the system changes enabled state.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SystemChangesEnabled
        {
            get
            {
                return this.chkSystemChangesEnabled.Checked;
            }
            set
            {
                this.chkSystemChangesEnabled.Checked = value;
            }
        }

        #endregion

        #region event handlers
        private void chkEnableAuditTrail_CheckedChanged(object sender, EventArgs e)
        {
            // Routes the user's toggle through the controller instead of updating the panel here.
            this.mController.OnEnableAuditMessageCheckChanged(this.chkEnableAuditTrail.Checked);
        }
        private void grpAuditTrail_EnabledChanged(object sender, EventArgs e)
        {
            // Keeps the IP box's own Enabled flag in step with the outer group box whenever the
            // group box's Enabled state changes, for example when UpdatePermissions disables this
            // whole control.
            this.tbServerIPAddress.Enabled = this.grpAuditMessage.Enabled;
        }
        #endregion

        #region IFenvavelPermissionBased Implementation

        /// <summary>
        /// Updates the permissions.
        /// </summary>
        /// <param name="inSightUser">The in sight user.</param>
        /// <param name="explorerUser">The explorer user.</param>
        public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            // The whole control is enabled only when inSightUser reports modify permission for
            // "IS.CFG"; otherwise every child is disabled with it.
            this.Enabled = inSightUser.HasModifyPermission("IS.CFG");
        }

        #endregion
    }
}
