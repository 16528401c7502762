using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Cognex.InSight.UserAccess.Internal
{
    /// <summary>
    /// The data of a user-defined privilege: its unique ID and its localized names and
    /// descriptions. Jobs carry these, and the network server keeps them.
    /// </summary>
    [DataContract(Name = "SolmetorPrivilege", Namespace = "http://cognex.insight.internal.useraccess")]
    [ComVisible(false)]
    public class SolmetorPrivilege : BasePrivilege
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SolmetorPrivilege"/> class.
        /// </summary>
        /// <param name="uid">The unique ID.</param>
        /// <param name="privilegeNames">The names by two-letter language.</param>
        /// <param name="privilegeDescriptions">The descriptions by two-letter language.</param>
        public SolmetorPrivilege(string uid, Dictionary<string, string> privilegeNames, Dictionary<string, string> privilegeDescriptions)
        {
            UID = uid;
            PrivilegeNames = privilegeNames ?? new Dictionary<string, string>();
            PrivilegeDescriptions = privilegeDescriptions ?? new Dictionary<string, string>();
        }

        /// <summary>
        /// Gets the unique ID.
        /// </summary>
        [DataMember]
        public string UID { get; private set; }

        /// <summary>
        /// Gets or sets whether the privilege has been added to the server.
        /// </summary>
        public bool Added { get; set; }

        /// <summary>
        /// The name is the unique ID.
        /// </summary>
        public override string Name
        {
            get { return UID; }
        }

        /// <summary>
        /// Equal when the IDs match (see <see cref="CustomPrivilegeIDComparison"/>) and the names and
        /// descriptions are the same.
        /// </summary>
        public override bool Equals(object obj)
        {
            SolmetorPrivilege other = obj as SolmetorPrivilege;
            if ((object)other == null)
            {
                return false;
            }
            return CustomPrivilegeIDComparison.Equals(UID, other.UID) &&
                AreEqual(PrivilegeNames, other.PrivilegeNames) &&
                AreEqual(PrivilegeDescriptions, other.PrivilegeDescriptions);
        }

        public override int GetHashCode()
        {
            return StringComparer.CurrentCultureIgnoreCase.GetHashCode(UID ?? string.Empty);
        }
    }
}
