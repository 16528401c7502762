namespace Cognex.Designer.AuditTrail
{
    using System.Runtime.Serialization;

    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.AuditTrail.Properties;

    /// <summary>
    /// The AuditTrail settings.
    /// </summary>
    [DataContract(Name = "AuditTrailSettings")]
    public class AuditTrailSettings : IProjectSetting
    {
        /// <summary>
        /// The name of the generic serialization group.
        /// </summary>
        public static readonly string Key = Resources.AuditTrail;
        private bool enableAuditTrail;
        private string selectedUsername;
        private string destinationTable;
        private string messageFormat;

        /// <summary>
        /// Initializes a new instance of the <see cref="AuditTrailSettings"/> class.
        /// </summary>
        public AuditTrailSettings()
        {
            // Starts as an empty string so StartTracking never assigns a null user tag address.
            // DestinationTable and MessageFormat stay null until set.
            this.SelectedUsernameTag = string.Empty;
        }

        /// <summary>
        /// Gets or sets a boolean value indicating whether the AuditTrail is enabled.
        /// </summary>
        [DataMember]
        public bool Enabled
        {
            // Serialized as a data member, so the on/off choice is saved with the project and read
            // again on load.
            get { return this.enableAuditTrail; }
            set { this.enableAuditTrail = value; }
        }

        /// <summary>
        /// Gets or sets the SelectedUsernameTag indicating what UserName tag is used by the AuditTrail.
        /// </summary>
        [DataMember]
        public string SelectedUsernameTag
        {
            get { return this.selectedUsername; }
            set { this.selectedUsername = value; }
        }

        /// <summary>
        /// Gets or sets the DestinationTable indicating the name of the audit trail log table.
        /// </summary>
        [DataMember]
        public string DestinationTable
        {
            get { return this.destinationTable; }
            set { this.destinationTable = value; }
        }

        /// <summary>
        /// Gets or sets the MessageFormat used by the AuditTrail.
        /// </summary>
        [DataMember]
        public string MessageFormat
        {
            get { return this.messageFormat; }
            set { this.messageFormat = value; }
        }


        /// <summary>Gets the entity name for this setting.</summary>
        public string Name
        {
            // The setting is named by a localized resource, so the name returned may differ by UI
            // culture.
            get { return Key; }
        }

        /// <summary>Gets the required feature type of this setting.</summary>
        public string RequiredFeature
        {
            // Null means no feature is required, so this setting is available in every project.
            get { return null; }
        }
    }
}
