/*
 * Holds the audit trail options saved with the project as a data contract: the enabled flag, the
 * user name tag address, the destination table name and a message format, with Name taken from a
 * localized resource string.
 */
using System.Runtime.Serialization;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.AuditTrail
{
  [DataContract(Name = "AuditTrailSettings")]
  public class AuditTrailSettings : IProjectSetting
  {
    public static readonly string Key = Properties.Resources.AuditTrail;

    private bool enabled;
    private string selectedUserNameTag;
    private string destinationTable;
    private string messageFormat;

    /// <summary>
    /// Only SelectedUsernameTag gets a starting value; DestinationTable and MessageFormat stay null
    /// until set.
    /// </summary>
    public AuditTrailSettings() => this.SelectedUsernameTag = string.Empty;

    [DataMember]
    public bool Enabled
    {
      get => this.enabled;
      set => this.enabled = value;
    }

    [DataMember]
    public string SelectedUsernameTag
    {
      get => this.selectedUserNameTag;
      set => this.selectedUserNameTag = value;
    }

    [DataMember]
    public string DestinationTable
    {
      get => this.destinationTable;
      set => this.destinationTable = value;
    }

    [DataMember]
    public string MessageFormat
    {
      get => this.messageFormat;
      set => this.messageFormat = value;
    }

    public string Name => AuditTrailSettings.Key;

    public string RequiredFeature => (string) null;
  }
}
