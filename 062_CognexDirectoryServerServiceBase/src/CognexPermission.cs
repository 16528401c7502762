using System.Runtime.Serialization;
using Cognex.DirectoryServer.ServiceBase.Internal.Interfaces;

namespace Cognex.DirectoryServer.ServiceBase.Internal;

/// <summary>
/// Data contract for a permission: the user level (UserLevelRef) a user holds on an entity
/// (EntityRef, a device or device group).
/// </summary>
[DataContract]
public class CognexPermission : ICloneable<CognexPermission>
{
    [DataMember]
    public string CognexUID { get; set; }

    [DataMember]
    public string EntityRef { get; set; }

    [DataMember]
    public string UserLevelRef { get; set; }

    public CognexPermission Clone()
    {
        return new CognexPermission() { CognexUID = CognexUID, EntityRef = EntityRef, UserLevelRef = UserLevelRef };
    }
}
