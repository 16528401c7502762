/*
 * Reads a user's permission entries from an LDAP directory through a FenvavelAccess controller and
 * turns them into user levels. Each lookup builds a filter and runs a one-level search under the
 * user's DN, in either the network users OU or the local users OU. Every returned entry becomes a
 * FenvavelPermission, and its level reference is then resolved by a second search on the UID
 * attribute through the controller. Product lookups prefer the first matching entity in an ordered
 * list, while device lookups use permissions fetched beforehand and walk up the device's parent
 * groups. Values placed in filters and DNs are escaped first, and the class keeps no state of its
 * own.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.Protocols;
using System.Text;

namespace Cognex.InSight.UserAccess.Internal
{
    class FenvavelConnectedUserController
    {
        #region constructor methods
        #endregion constructor methods
        #region public methods
        /// <summary>
        /// The product's own permission is preferred over the one on the product directory. Returns
        /// null when the user has a permission on neither; otherwise it returns whatever the level
        /// search yields for the referenced ID.
        /// </summary>
        internal FenvavelUserLevel GetProductLevel(FenvavelAccess controller, string product, string username)
        {
            FenvavelPermission perm = GetPermissionByClosestEntityID(controller, username, new List<string>() { product, FenvavelAccess.ProductDirectoryID });
            return perm == null ? null : GetUserLevelByID(controller, perm.UserLevelRef);
        }

        /// <summary>
        /// Works only on the permissions passed in, such as the list from GetPermissions, so no
        /// permission search is sent. A permission on the device itself wins; otherwise the nearest
        /// ancestor group with a permission decides. For example, device D in group G1 inside G2,
        /// with a permission only on G2, returns G2's level. UIDs are compared here with ordinal,
        /// case-sensitive equality.
        /// </summary>
        internal FenvavelUserLevel GetDeviceLevel(FenvavelAccess controller, FenvavelDevice dev, List<FenvavelPermission> permissions)
        {
            FenvavelPermission perm = permissions.Find(p =>
                p.EntityRef == dev.UID);

            if (perm != null)
            {
                return GetUserLevelByID(controller, perm.UserLevelRef);
            }

            // The as cast ends the walk at the top of the tree or at any parent that is not a
            // FenvavelDeviceGroup; the parent chain must not loop, or the walk never ends.
            FenvavelDeviceGroup parentGroup = dev.ParentGroup as FenvavelDeviceGroup;
            while (parentGroup != null)
            {
                FenvavelPermission grpPerm = permissions.Find(p =>
                    p.EntityRef == parentGroup.UID);

                if (grpPerm != null)
                {
                    return GetUserLevelByID(controller, grpPerm.UserLevelRef);
                }
                parentGroup = parentGroup.ParentGroup as FenvavelDeviceGroup;
            }
            return null;
        }

        /// <summary>
        /// The filter is a presence test, "&lt;UID attribute&gt;=*", so every direct child of the
        /// user's entry that carries a UID is returned.
        /// </summary>
        internal List<FenvavelPermission> GetPermissions(FenvavelAccess controller, string username)
        {
            string filter = string.Format("{0}=*", FenvavelAccess.CognexUID);
            return SearchPermissions(controller, filter, username, GetUserDN(username));
        }
        #endregion public methods
        #region protected methods
        /// <summary>
        /// Builds one OR filter for all candidates so a single search covers them. For example, {
        /// "P1", dir } becomes
        /// "(|(cognexPermissionEntityRef=P1)(cognexPermissionEntityRef=&lt;dir&gt;))".
        /// </summary>
        protected FenvavelPermission GetPermissionByClosestEntityID(FenvavelAccess controller, string userLogin, List<string> mostToLeastEntity)
        {
            StringBuilder filter = new StringBuilder("(|");

            mostToLeastEntity.ForEach(s => filter.AppendFormat("({0}={1})", "cognexPermissionEntityRef", EscapeFilterValue(s)));
            filter.Append(")");

            // Several entities can match; the first one in the list is the closest.
            List<FenvavelPermission> permissions = SearchPermissions(controller, filter.ToString(), userLogin, GetUserDN(userLogin));
            // The search returns entries in the server's order, so this loop reapplies the list's
            // order; matching ignores case.
            foreach (string entity in mostToLeastEntity)
            {
                FenvavelPermission perm = permissions.Find(p => string.Equals(p.EntityRef, entity, StringComparison.OrdinalIgnoreCase));
                if (perm != null)
                {
                    return perm;
                }
            }
            return null;
        }

        /// <summary>
        /// Looks up the one permission whose UID equals the escaped value; returns null when none
        /// matches.
        /// </summary>
        protected FenvavelPermission GetPermissionByCognexUID(FenvavelAccess controller, string userLogin, string uid)
        {
            string filter = string.Format("{0}={1}", FenvavelAccess.CognexUID, EscapeFilterValue(uid));

            return SearchSinglePermission(controller, filter, userLogin);
        }

        /// <summary>
        /// Zero results give null, exactly one result is returned, and more than one throws a plain
        /// Exception, so callers rely on the filter identifying a single entry.
        /// </summary>
        protected FenvavelPermission SearchSinglePermission(FenvavelAccess controller, string filter, string userLogin)
        {
            List<FenvavelPermission> permissions = SearchPermissions(controller, filter, userLogin, GetUserDN(userLogin));

            if (permissions.Count == 0)
            {
                return null;
            }

            if (permissions.Count > 1)
            {
                throw new Exception("Too many results!");
            }

            return permissions[0];
        }

        /// <summary>
        /// The "*" attribute list asks for all user attributes. OneLevel scope returns only direct
        /// children of baseDN, not the base entry or anything deeper. One permission is produced
        /// per entry, in result order, with no filtering of incomplete entries.
        /// </summary>
        internal List<FenvavelPermission> SearchPermissions(FenvavelAccess controller, string filter, string userLogin, string baseDN)
        {
            string[] attributes = new string[] { "*" };

            ISearchRequest request = new DirectoryServicesLdapSearchRequest(
                baseDN,
                filter,
                System.DirectoryServices.Protocols.SearchScope.OneLevel,
                attributes);

            FenvavelAccess.SearchResults results = controller.SendSearchRequest(request);
            List<FenvavelPermission> retVal = new List<FenvavelPermission>();

            foreach (SearchResultEntry entry in results.Entries)
            {
                retVal.Add(LDAPEntryToPermission(controller, entry));
            }

            return retVal;
        }

        /// <summary>
        /// Builds the DN of the user's entry under the users OU and escapes the login. For example,
        /// login "a,b" becomes "a\,b", so the comma is not read as a separator.
        /// </summary>
        internal string GetUserDN(string userLogin)
        {
            return string.Format("{0}={1},{2},{3}", FenvavelAccess.UserLogin, EscapeDnValue(userLogin),FenvavelAccess.UsersOU, FenvavelAccess.TopLevel);
        }

		/// <summary>
		/// Takes the first value of each of the three attributes; a field stays null when
		/// GetAttributeFirstValue returns null for it.
		/// </summary>
		protected FenvavelPermission LDAPEntryToPermission(FenvavelAccess controller, SearchResultEntry entry)
        {
            string entityRet = null;
            string userLvlRet = null;
            string cognexUIDRet = null;

            string userLvl =
                controller.GetAttributeFirstValue(entry.Attributes[FenvavelAccess.UserPermissionUserLevelRef]);
            if (userLvl != null)
            {
                userLvlRet = userLvl;
            }

            string entity =
                controller.GetAttributeFirstValue(entry.Attributes[FenvavelAccess.UserPermissionDeviceRef]);
            if (entity != null)
            {
                entityRet = entity;
            }

            string cognexUID =
                controller.GetAttributeFirstValue(entry.Attributes[FenvavelAccess.CognexUID]);
            if (cognexUID != null)
            {
                cognexUIDRet = cognexUID;
            }

            return new FenvavelPermission()
                {
                    EntityRef = entityRet,
                    UserLevelRef = userLvlRet,
                    CognexUID = cognexUIDRet
                };
        }

        /// <summary>
        /// Same shape as GetUserDN but under the local users OU; it is static, so it can be called
        /// without an instance.
        /// </summary>
        internal static string GetLocalUserDN(string userLogin)
        {
            return string.Format("{0}={1},{2},{3}", FenvavelAccess.UserLogin, EscapeDnValue(userLogin), FenvavelAccess.LocalUsersOU, FenvavelAccess.TopLevel);
        }

        /// <summary>
        /// Same presence search as GetPermissions, rooted at the local user's entry.
        /// </summary>
        internal List<FenvavelPermission> GetLocalPermissions(FenvavelAccess controller, string username)
        {
            string filter = string.Format("{0}=*", FenvavelAccess.CognexUID);
            return SearchPermissions(controller, filter, username, GetLocalUserDN(username));
        }

        /// <summary>
        /// A level is found by its UID attribute matching the permission's level reference; the
        /// controller decides what happens on zero or several matches.
        /// </summary>
        internal FenvavelUserLevel GetUserLevelByID(FenvavelAccess controller, string id)
        {
            string filter = string.Format("{0}={1}", FenvavelAccess.CognexUID, EscapeFilterValue(id));
            return controller.SearchSingleUserLevel(filter);
        }
        #endregion protected methods
        #region private methods
        /// <summary>
        /// Replaces each character that has meaning in a filter with a backslash and its two hex
        /// digits, e.g. "a*(b)" becomes "a\2a\28b\29". Each character is visited once, so an
        /// inserted backslash is not escaped again. Null and empty input are returned unchanged.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            StringBuilder escaped = new StringBuilder(value.Length);
            foreach (char ch in value)
            {
                switch (ch)
                {
                    case '\\': escaped.Append("\\5c"); break;
                    case '*': escaped.Append("\\2a"); break;
                    case '(': escaped.Append("\\28"); break;
                    case ')': escaped.Append("\\29"); break;
                    case '\0': escaped.Append("\\00"); break;
                    default: escaped.Append(ch); break;
                }
            }
            return escaped.ToString();
        }

        /// <summary>
        /// Puts a backslash before each DN special character in the list, e.g. "x=y;z" becomes
        /// "x\=y\;z". Null and empty input are returned unchanged.
        /// </summary>
        private static string EscapeDnValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            StringBuilder escaped = new StringBuilder(value.Length);
            foreach (char ch in value)
            {
                if (",+\"\\<>;=".IndexOf(ch) >= 0)
                {
                    escaped.Append('\\');
                }
                escaped.Append(ch);
            }
            return escaped.ToString();
        }
        #endregion private methods
    }
}
