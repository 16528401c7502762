using System.Runtime.Serialization;

namespace Cognex.DirectoryServer.ServiceBase.Internal;

/// <summary>
/// Data contract for a device group; groups form a tree through ParentCognexUID.
/// </summary>
[DataContract]
public class CognexDeviceGroup
{
    [DataMember]
    public string Name { get; set; }

    [DataMember]
    public string CognexUID { get; set; }

    [DataMember]
    public string ParentCognexUID { get; set; }
}
