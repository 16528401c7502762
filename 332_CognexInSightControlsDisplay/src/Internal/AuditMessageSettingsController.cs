/*
 * Moves audit message settings between a SolmetorSettings object and an IAuditMessageView.
 * Assigning Settings pushes the six stored values into the view. Reading Settings pulls the view's
 * current values back into the same object before returning it, so between those two calls the
 * view holds the live values. The view reports changes to the enable checkbox through
 * OnEnableAuditMessageCheckChanged. A static property reads from the application configuration
 * whether the settings should be shown at all.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    using System;
    using System.Configuration;

    using Cognex.InSight.Sensor;

    /// <summary>
    /// Controller for the audit message settings control
    /// </summary>
    public class AuditMessageSettingsController
    {
        /// <summary>
        /// Fixed at construction; every Settings read and write touches it.
        /// </summary>
        private readonly IAuditMessageView mView;

        /// <summary>
        /// The object last assigned through Settings; reads update it in place rather than creating
        /// a copy.
        /// </summary>
        private SolmetorSettings mSettings;

        /// <summary>
        /// Gets a value indicating whether the audit message settings are visible, as set in the application settings.
        /// </summary>
        public static bool AuditMessageVisibleAppSetting
        {
            get
            {
                // Defaults to false, so a missing or empty setting hides the audit message
                // settings.
                bool result = false;
                string visiblestring = ConfigurationManager.AppSettings["AuditMessageVisible"];
                if (!string.IsNullOrEmpty(visiblestring))
                {
                    try
                    {
                        // Convert.ToBoolean accepts "true" or "false" in any letter case with
                        // surrounding spaces; a value such as "yes" throws FormatException and is
                        // treated as false.
                        result = Convert.ToBoolean(visiblestring);
                    }
                    catch (Exception)
                    {
                        result = false;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Create an audit message controller
        /// </summary>
        /// <param name="view">The view to display the audit message settings in.</param>
        public AuditMessageSettingsController(IAuditMessageView view)
        {
            this.mView = view;
        }

        /// <summary>
        /// Gets or sets the settings.
        /// </summary>
        public SolmetorSettings Settings
        {
            get
            {
                // With no settings assigned, nothing is copied and null is returned.
                if (this.mSettings != null)
                {
                    this.mSettings.AuditMessageSettings.IPAddress = this.mView.IPAddress;
                    this.mSettings.AuditMessageSettings.Port = this.mView.Port;
                    this.mSettings.AuditMessageSettings.Enabled = this.mView.AuditMessageEnabled;
                    this.mSettings.AuditMessageSettings.LogEventsEnabled = this.mView.EventsEnabled;
                    this.mSettings.AuditMessageSettings.LogTagsEnabled = this.mView.TagsEnabled;
                    this.mSettings.AuditMessageSettings.LogSystemChangesEnabled = this.mView.SystemChangesEnabled;
                }

                return this.mSettings;
            }

            set
            {
                this.mSettings = value;
                if (this.mSettings != null)
                {
                    this.mView.IPAddress = this.mSettings.AuditMessageSettings.IPAddress;
                    this.mView.Port = this.mSettings.AuditMessageSettings.Port;
                    // Goes through AuditMessageEnabled, which in the control also enables or
                    // disables the dependent inputs.
                    this.mView.AuditMessageEnabled = this.mSettings.AuditMessageSettings.Enabled;
                    this.mView.EventsEnabled = this.mSettings.AuditMessageSettings.LogEventsEnabled;
                    this.mView.TagsEnabled = this.mSettings.AuditMessageSettings.LogTagsEnabled;
                    this.mView.SystemChangesEnabled = this.mSettings.AuditMessageSettings.LogSystemChangesEnabled;
                }
            }
        }

        public void OnEnableAuditMessageCheckChanged(bool enableAuditMessage)
        {
            // Sending the checkbox state back through the view property lets the view update the
            // controls that depend on it.
            this.mView.AuditMessageEnabled = enableAuditMessage;
        }
    }
}
