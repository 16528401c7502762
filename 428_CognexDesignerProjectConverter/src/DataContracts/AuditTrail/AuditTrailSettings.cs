/*
 * Holds audit trail settings as a data contract whose Order values fix the serialization order of
 * the enabled flag and three strings.
 */
namespace Cognex.Designer.ProjectConverter.DataContracts.AuditTrail
{
    using System.Runtime.Serialization;

    [DataContract]
    public class AuditTrailSettings
    {
        [DataMember(Order = 1)]
        public bool Enabled { get; set; }

        [DataMember(Order = 2)]
        public string SelectedUsernameTag { get; set; }

        [DataMember(Order = 3)]
        public string DestinationTable { get; set; }

        [DataMember(Order = 4)]
        public string MessageFormat { get; set; }
    }
}
