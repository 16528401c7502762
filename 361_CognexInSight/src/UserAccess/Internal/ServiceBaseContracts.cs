using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cognex.NetworkServer.ServiceBase.Internal
{
    /// <summary>
    /// Data contract for a privilege as the directory service stores it. The tree is flat here:
    /// each privilege names its parent by ParentCognexUID. PrivilegeNames and PrivilegeDescriptions
    /// hold "language=text" entries.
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

    /// <summary>
    /// Data contract for a permission: the user level (UserLevelRef) a user holds on an entity
    /// (EntityRef, a device or device group).
    /// </summary>
    [DataContract]
    public class CognexPermission
    {
        [DataMember]
        public string CognexUID { get; set; }

        [DataMember]
        public string EntityRef { get; set; }

        [DataMember]
        public string UserLevelRef { get; set; }

        /// <summary>A copy of the permission (what the network server's user copies call; as the directory server's has).</summary>
        public CognexPermission Clone()
        {
            return new CognexPermission() { CognexUID = CognexUID, EntityRef = EntityRef, UserLevelRef = UserLevelRef };
        }
    }
}
