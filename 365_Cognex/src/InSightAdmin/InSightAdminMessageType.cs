using System.Runtime.Serialization;

namespace InSightAdmin
{
    /// <summary>
    /// What an InSightAdminMessage asks of the admin utility (the commands the explorer sends through the pipe) or
    /// answers (Success, Error).
    /// </summary>
    [DataContract(Namespace = "http://www.cognex.com/insightadmin", Name = "InSightAdminMessageType")]
    public enum InSightAdminMessageType
    {
        [EnumMember]
        Success,
        [EnumMember]
        Error,
        [EnumMember]
        Exit,
        [EnumMember]
        UpdateStartAtWindowsLogon,
        [EnumMember]
        SaveSecurityKey,
        [EnumMember]
        ExecuteSystemCommand,
        [EnumMember]
        UpdateIPForwardTable,
        [EnumMember]
        UpdateEmulatorSettingsFile
    }
}
