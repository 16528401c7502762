/*
 * Holds one process-wide list of custom privileges, filled by the FENVAVEL sync, which replaces
 * the whole list through Privileges. Every read and write takes the same lock, reads return
 * copies, and lookups match UIDs through CustomPrivilegeIDComparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.Controls.UserAccess
{
    /// <summary>
    /// Used to cache custom priveleges that are first read when the custom privileges are synced with FENVAVEL, these will be used to validate job file privileges on load.
    /// </summary>
    public static class CustomPrivilegesCache
    {
        private static readonly object syncRoot = new object();
        private static readonly List<SolmetorPrivilege> privileges = new List<SolmetorPrivilege>();

        public static bool IsEmpty
        {
            get
            {
                lock (syncRoot)
                    return privileges.Count == 0;
            }
        }

        public static IEnumerable<SolmetorPrivilege> Privileges
        {
            get
            {
                // ToArray hands back a snapshot, so callers can enumerate it outside the lock
                // while other threads change the list.
                lock (syncRoot)
                    return privileges.ToArray();
            }
            set
            {
                // Clear and AddRange run under one lock, so readers never see a half-replaced
                // list; a null value empties the cache and then throws.
                lock (syncRoot)
                {
                    privileges.Clear();
                    privileges.AddRange(value);
                }
            }
        }

        /// <summary>
        /// Returns null when no UID matches, and throws InvalidOperationException when two entries
        /// match.
        /// </summary>
        public static SolmetorPrivilege GetPrivilege(string uid)
        {
            lock (syncRoot)
                return privileges.SingleOrDefault(p => CustomPrivilegeIDComparison.Equals(p.UID, uid));
        }

        public static bool Exists(string uid)
        {
            lock (syncRoot)
                return privileges.Any(p => CustomPrivilegeIDComparison.Equals(p.UID, uid));
        }

        /// <summary>
        /// No duplicate check is made here, so the same UID can be added twice.
        /// </summary>
        public static void Add(SolmetorPrivilege value)
        {
            lock (syncRoot)
                privileges.Add(value);
        }

        public static void AddRange(IEnumerable<SolmetorPrivilege> values)
        {
            lock (syncRoot)
                privileges.AddRange(values);
        }
    }
}
