using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.AuditTrail
{
    /// <summary>
    /// Class which holds configuration settings for AuditTrail
    /// </summary>
    [DataContract]
    public class AuditTrailSettings
    {
        /// <summary>
        /// Private field that stores the audit trail enabled state.
        /// </summary>
        private bool enabled;

        /// <summary>
        /// Gets or sets a value indicating whether audit trail is enabled.
        /// </summary>
        [DataMember(Order = 1)]
        public bool Enabled
        {
            // Whether audit trail entries are recorded.
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// Private backing field to store selected Username tag
        /// </summary>
        private string selectedUsernameTag;

        /// <summary>
        /// Gets or sets the selected Username tag.
        /// </summary>
        [DataMember(Order = 2)]
        public string SelectedUsernameTag
        {
            // The tag whose value is recorded as the user name.
            get { return selectedUsernameTag; }
            set { selectedUsernameTag = value; }
        }

        /// <summary>
        /// Private backing field to store destination table
        /// </summary>
        private string destinationTable;

        /// <summary>
        /// Gets or sets the destination table.
        /// </summary>
        [DataMember(Order = 3)]
        public string DestinationTable
        {
            // The database table that receives the audit trail entries.
            get { return destinationTable; }
            set { destinationTable = value; }
        }

        /// <summary>
        /// Private backing field to store message format
        /// </summary>
        private string messageFormat;

        /// <summary>
        /// Gets or sets the message format
        /// </summary>
        [DataMember(Order = 4)]
        public string MessageFormat
        {
            // The format applied to each audit trail message.
            get { return messageFormat; }
            set { messageFormat = value; }
        }

    }
}
