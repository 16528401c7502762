using System.Runtime.Serialization;

namespace Cognex.DirectoryServer.ServiceBase.Internal;

/// <summary>
/// Data contract for a device registered with the directory service; ParentCognexUID names the
/// device group that holds it.
/// </summary>
[DataContract]
public class CognexDevice
{
    [DataMember]
    public string Name { get; set; }

    [DataMember]
    public string ProductType { get; set; }

    [DataMember]
    public string CognexUID { get; set; }

    [DataMember]
    public string PhysicalAddress { get; set; }

    [DataMember]
    public string ParentCognexUID { get; set; }

    [DataMember]
    public string IpAddress { get; set; }
}
