using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cognex.DirectoryServer.ServiceBase.Internal;

/// <summary>
/// Data contract for a privilege as the directory service stores it. The tree is flat here: each
/// privilege names its parent by ParentCognexUID. PrivilegeNames and PrivilegeDescriptions hold
/// "language=text" entries.
/// </summary>
[DataContract]
public class CognexPrivilege
{
    [DataMember]
    public string CognexUID { get; set; }

    [DataMember]
    public string Name { get; set; }

    [DataMember]
    public string ParentCognexUID { get; set; }

    [DataMember]
    public int Flags { get; set; }

    [DataMember]
    public List<string> PrivilegeNames { get; set; }

    [DataMember]
    public List<string> PrivilegeDescriptions { get; set; }
}
