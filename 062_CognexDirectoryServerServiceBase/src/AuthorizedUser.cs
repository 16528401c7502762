/*
 * Decides whether a user holds a privilege, accepting either the privilege itself or any ancestor
 * along its Parent chain; a null Privileges list always denies.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cognex.DirectoryServer.ServiceBase.Internal
{
    [DataContract]
    public class AuthorizedUser
    {
        [DataMember]
        public string UserName { get; set; }
        [DataMember]
        public int LoginTimeout { get; set; }
        [DataMember]
        public List<string> Privileges { get; set; }
        [DataMember]
        public bool ChangePasswordOnNextLogon { get; set; }

        public bool HasPrivilege(FENVAVELPrivilege requiredPrivilege)
        {
            return Privileges != null && CheckParentPrivileges(requiredPrivilege);
        }

        /// <summary>
        /// Compares names exactly and case-sensitively. If Edit has parent Admin, a user listing
        /// only Admin passes: Edit fails, then the recursive call matches Admin. Recursion stops at
        /// a privilege whose Parent is null.
        /// </summary>
        private bool CheckParentPrivileges(FENVAVELPrivilege requiredPrivilege)
        {
            bool hasPrivilege = false;
            foreach (var privilege in Privileges)
            {
                hasPrivilege |= string.Equals(requiredPrivilege.Name, privilege);
            }
            if (!hasPrivilege && requiredPrivilege.Parent != null)
            {
                hasPrivilege |= CheckParentPrivileges(requiredPrivilege.Parent);
            }
            return hasPrivilege;
        }
    }
}
