// Written for this project: no part holds SolmetorPrivilege.Clone, which the user access settings call to keep an
// untouched copy of the privileges they load.
using System.Collections.Generic;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.Controls.Display.UserAccessSettings
{
    internal static class SolmetorPrivilegeExtensions
    {
        /// <summary>
        /// A copy of the privilege with its own name and description tables, so that editing one
        /// leaves the other as it was.
        /// </summary>
        public static SolmetorPrivilege Clone(this SolmetorPrivilege privilege)
        {
            return new SolmetorPrivilege(privilege.UID,
                new Dictionary<string, string>(privilege.PrivilegeNames),
                new Dictionary<string, string>(privilege.PrivilegeDescriptions)) { Added = privilege.Added };
        }
    }
}
