namespace Cognex.Designer.AuditTrail
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Cognex.Designer.Core.Tags.Internal.Extensions;

    using Database;
    using Core.ObjectModel.Internal;
    using Core.Internal;
    using Core;
    using Core.Tags;
    using Core.Project;
    using Diagnostics.Logging;
    using Designer.Core.Tags.Internal;

    using TagAuditTrail;
    using AuditTrailTagField;

    /// <summary>
    /// The Audit Trail service.
    /// </summary>
    [Layer(ApplicationLayer.Application, -500000)]
    [TypeName("AuditTrailService")]
    public class AuditTrailService : ProjectComponentContainerService, IProjectSettingHost
    {
        /// <summary>
        /// The <see cref="AuditTrailService"/> <see cref="System.Runtime.Serialization.DataContractAttribute.Name"/>.
        /// </summary>
        public const string DisplayName = "System.AuditTrail";

        private readonly Reference<ITableProxy> tableProxyReference;
        private readonly Reference<ITag> usernameTagReference;
        private readonly List<TagValueAuditor> trackers;
        private readonly ITelemetryService telemetryService;

        private static readonly ILogger logger = LogManager.GetLogger(typeof(AuditTrailService).FullName);

        private bool enabled;
        private IMemoryTag[] cachedTags;

        /// <summary>
        /// Initializes a new instance of the <see cref="AuditTrailService"/> class.
        /// </summary>
        /// <param name="projectSource">The project source.</param>
        /// <param name="projectOverrideConfiguration">The project override configuration.</param>
        /// <param name="runtime">The runtime.</param>
        /// <param name="register">The <see cref="IRegister"/>.</param>
        public AuditTrailService(IProjectSource projectSource, IProjectOverrideConfiguration projectOverrideConfiguration, IRuntime runtime, IRegister register)
            : base(projectSource, projectOverrideConfiguration)
        {
            this.telemetryService = TelemetryServiceManager.GetInstance();
            runtime.Started += this.OnRTRuntimeStateChanged;
            this.tableProxyReference = new Reference<ITableProxy>(register);
            this.trackers = new List<TagValueAuditor>();
            runtime.Stopped += (sender, args) => this.StopTracking();
            this.usernameTagReference = new Reference<ITag>(register);
        }

        /// <summary>
        /// Gets or sets the selected table.
        /// </summary>
        public string SelectedTable
        {
            get { return this.tableProxyReference.Address; }
            set { this.tableProxyReference.Address = value; }
        }

        /// <summary>
        /// Gets or sets the selected user tag.
        /// </summary>
        public string SelectedUserTag
        {
            get { return this.usernameTagReference.Address; }
            set { this.usernameTagReference.Address = value; }
        }

        /// <summary>
        /// Gets or sets the Audit Trail service settings.
        /// </summary>
        [Saved]
        public AuditTrailSettings Settings { get; set; }

        #region IProjectSettingHost Members
        /// <summary>
        /// Returns the <see cref="AuditTrailService.Settings"/>.
        /// </summary>
        /// <returns>The AuditTrail service's settings.</returns>
        public IProjectSetting GetSetting()
        {
            return this.Settings;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Logs the message to the database.
        /// </summary>
        /// <param name="message">An additional information line to be used eg. 1 was initially set to true.</param>
        /// <param name="action">The name of the tag, or object whose action is to be audited.</param>
        [Published]
        public void Log(string message, string action)
        {
            // Writes nothing unless tracking last started with Settings.Enabled and valid settings
            // and the table address resolved. A disabled service therefore drops calls silently
            // instead of throwing.
            if (this.enabled && this.tableProxyReference.IsConnected)
            {
                string name = String.Empty;
                // Without a connected user tag, the row gets an empty user name rather than being
                // skipped. The cast relies on ValidateParameters having required a string tag
                // before tracking starts.
                if (this.usernameTagReference.IsConnected) name = (string)this.usernameTagReference.Source.GetValue();
                // Argument order must match the column checks in ValidateParameters: DateTime,
                // user, action, message. Local time is used, not UTC.
                this.tableProxyReference.Source.Append(DateTime.Now, name, action, message);
            }
        }
        #endregion

        /// <summary>Gets the name of this service.</summary>
        /// <returns>The name of this service.</returns>
        protected override string GetServiceName()
        {
            return DisplayName;
        }

        /// <summary>Called after this service is started.</summary>
        protected override void OnStart()
        {
            base.OnStart();

            // A project saved without these settings loads with null here. The defaults keep
            // auditing off because Enabled is false.
            if (this.Settings == null) this.Settings = new AuditTrailSettings();

            // Telemetry values must be strings, so the bool is sent as "True" or "False".
            if (this.telemetryService.Enabled)
            {
                // Using strings for the parameters here since they need to be strings when being sent down to telemetry.
                this.telemetryService.Track(this.ServiceName + ".Start", new Dictionary<string, string>() { { "Enabled", this.Settings.Enabled.ToString() } }, null);
            }
        }

        /// <summary>Called after this service is stopped.</summary>
        protected override void OnStop()
        {
            logger.Trace("AuditTrail shutdown. DataLogs will still write to the target tables even after shutdown to ensure accuracy in the audited data.");
        }

        /// <summary>
        /// Runtime start uses this handler; runtime stop only stops tracking. Whether tracking starts
        /// depends only on the service's Enabled state at that moment.
        /// </summary>
        private void OnRTRuntimeStateChanged(object sender, EventArgs args)
        {
            this.StopTracking();
            if (this.Enabled)
            {
                this.StartTracking();
            }
            else
            {
                this.StopTracking();
            }
        }

        /// <summary>
        /// Stops the tracking.
        /// </summary>
        private void StopTracking()
        {
            // Each auditor is stopped before the list is cleared, so none keeps writing after
            // being dropped.
            foreach (var tracker in this.trackers)
            {
                tracker.Stop();
            }
            this.trackers.Clear();
        }

        /// <summary>
        /// Starts the tracking.
        /// </summary>
        private void StartTracking()
        {
            // The addresses must be set before ValidateParameters, because it checks IsConnected
            // on them. For example, DestinationTable "Audit" gives ".\Tables\Audit". A null name
            // gives ".\Tables\", which is expected not to connect.
            this.SelectedTable = ".\\Tables\\" + this.Settings.DestinationTable;
            this.SelectedUserTag = this.Settings.SelectedUsernameTag;
            // This is copied even when false, so Log stops writing as soon as tracking restarts
            // with auditing turned off.
            this.enabled = this.Settings.Enabled;
            if (this.Settings.Enabled)
            {
                if (this.ValidateParameters(out string info))
                {
                    // The tag array is kept in a field so the set used to build the auditors stays
                    // available after this call.
                    this.cachedTags = TagExtender.GetTagsWithExtension(new AllTagsExtension());
                    var tags = this.cachedTags;

                    for (int i = 0; i < tags.Length; i++)
                    {
                        var tag = tags[i];
                        // A missing or non-bool extension value fails the pattern and counts as
                        // not audited. Only an explicit true adds an auditor.
                        if (tag.GetExtension(AllTagsExtension.extensionField) is bool isAudited && isAudited)
                        {
                            this.trackers.Add(new TagValueAuditor(tag as ITag, this));
                        }
                    }

                    // All auditors are created before any is started, so no change is recorded for
                    // a partly built list.
                    foreach (var tracker in this.trackers)
                    {
                        tracker.Start();
                    }
                }
                else
                {
                    this.enabled = false;
                    logger.Info(info);
                }
            }
        }

        /// <summary>
        /// Validates the input parameters
        /// </summary>
        /// <param name="reason">The reason the parameters are invalid.</param>
        /// <returns>True if valid. False if not valid.</returns>
        private bool ValidateParameters(out string reason)
        {
            reason = String.Empty;

            // The service is disabled.
            if (!this.Enabled)
            {
                return false;
            }

            // No DestinationTable selected
            if (!this.tableProxyReference.IsConnected)
            {
                reason = Properties.Resources.NoValidTableSelected;
                return false;
            }

            // No UsernameTag selected
            if (!this.usernameTagReference.IsConnected)
            {
                reason = Properties.Resources.NoValidUserTagSelected;
                return false;
            }

            // Invalid UsernameTag type.
            if (!(this.usernameTagReference.Source.DataType == typeof(string)))
            {
                reason = Properties.Resources.NoValidUserTagSelected;
                return false;
            }

            // Invalid Table format.
            if (this.tableProxyReference.Source.DataColumns.Count != 4)
            {
                reason = Properties.Resources.SelectedTableMustHave4ColumnstimestampUser;
                return false;
            }

            // Invalid Table format.
            if (!(this.tableProxyReference.Source.DataColumns[0].DataType == typeof(DateTime)))
            {
                reason = Properties.Resources.SelectedTableMustHave4ColumnstimestampUser;
                return false;
            }

            // Invalid Table format.
            if (!(this.tableProxyReference.Source.DataColumns[1].DataType == typeof(string)))
            {
                reason = Properties.Resources.SelectedTableMustHave4ColumnstimestampUser;
                return false;
            }

            // Invalid Table format.
            if (!(this.tableProxyReference.Source.DataColumns[2].DataType == typeof(string)))
            {
                reason = Properties.Resources.SelectedTableMustHave4ColumnstimestampUser;
                return false;
            }

            // Invalid Table format.
            if (!(this.tableProxyReference.Source.DataColumns[3].DataType == typeof(string)))
            {
                reason = Properties.Resources.SelectedTableMustHave4ColumnstimestampUser;
                return false;
            }

            return true;
        }
    }
}
