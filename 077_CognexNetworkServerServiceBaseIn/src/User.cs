/*
 * Describes a server user account, including remote authentication names and lockout state, as a
 * serializable data contract. Clone builds an independent copy with each permission cloned,
 * whereas ShallowCopy shares the Permissions list. CompareTo sorts users by surname, given name
 * and login. ToString picks a display format by whether both names are present. IsDisabled decides
 * whether the account is still locked from AccountLocked, the stored lock time and a lockout
 * length in seconds.
 */
using Cognex.NetworkServer.ServiceBase.Internal.Interfaces;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cognex.NetworkServer.ServiceBase.Internal
{
    [DataContract]
    public class User : IHasCognexUID, IComparable, ICloneable<User>
    {
        [DataMember]
        public string Surname { get; set; }

        [DataMember]
        public string GivenName { get; set; }

        [DataMember]
        public string Login { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string RemoteAuthUser { get; set; }

        [DataMember]
        public string RemoteAuthDomain { get; set; }

        [DataMember]
        public bool RequirePasswordReset { get; set; }

        [DataMember]
        public bool AccountLocked { get; set; }

        [DataMember]
        public string AccountLockedTime { get; set; }

        [DataMember]
        public List<CognexPermission> Permissions { get; set; }

        public User()
        {
            Permissions = new List<CognexPermission>();
        }

        public bool IsDirty { get; set; }

        public User Clone()
        {
            var newUser = new User();
            newUser.AccountLocked = AccountLocked;
            newUser.AccountLockedTime = AccountLockedTime;
            newUser.CognexUID = CognexUID;
            newUser.GivenName = GivenName;
            newUser.IsDirty = IsDirty;
            newUser.Login = Login;
            newUser.Password = Password;
            newUser.Permissions = new List<CognexPermission>();
            foreach (var permission in Permissions)
            {
                newUser.Permissions.Add(permission.Clone());
            }

            newUser.RemoteAuthDomain = RemoteAuthDomain;
            newUser.RemoteAuthUser = RemoteAuthUser;
            newUser.RequirePasswordReset = RequirePasswordReset;
            newUser.Surname = Surname;
            return newUser;
        }

        #region IComparable implementation

        /// <summary>
        /// Uses the same ordering as LocalUser: Surname, then GivenName, then Login, with null
        /// sorting first; an argument of another type throws at the cast.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                return 1;
            }

            var cmp = (User)obj;

            var result = string.Compare(Surname, cmp.Surname);
            if (result == 0)
            {
                result = string.Compare(GivenName, cmp.GivenName);
                if (result == 0)
                {
                    result = string.Compare(Login, cmp.Login);
                }
            }

            return result;
        }

        [DataMember]
        public string CognexUID { get; set; }

        #endregion IComparable implementation

        #region ToString implementation

        #region Fields and constants

        private const string FullFormat = "{0}, {1} ({2})";
        private const string OnlyLoginFormat = "{0} {1} ({2})";

        #endregion

        public override string ToString()
        {
            var fmt = FullFormat;

            // If either name is null or empty, the comma format is dropped; for instance, a user
            // with only GivenName set prints a leading space, the given name and the login in
            // parentheses.
            if (string.IsNullOrEmpty(Surname) || string.IsNullOrEmpty(GivenName))
            {
                fmt = OnlyLoginFormat;
            }

            return string.Format(fmt, Surname, GivenName, Login);
        }

        #endregion

        /// <summary>
        /// Method creates a shallow copy of the object.
        /// </summary>
        /// <returns>The shallow copy.</returns>
        public User ShallowCopy()
        {
            return (User)MemberwiseClone();
        }

        public bool IsDisabled(int lockoutDuration)
        {
            if (AccountLocked == false)
            {
                return false;
            }

            // An empty lock time, or the fixed placeholder compared here, is handled before
            // parsing and counts as locked without limit.
            if (string.IsNullOrEmpty(AccountLockedTime) || AccountLockedTime.Equals("000001010000Z"))
            {
                return true;
            }

            // if lockout duration is not set means lockout is infinit
            if (lockoutDuration == 0)
            {
                return true;
            }

            // AccountLockedTime must match the exact pattern of fourteen digits followed by Z, or
            // ParseExact throws FormatException; the result is compared with UtcNow, so the stored
            // time is taken as UTC.
            var lockedTime = DateTime.ParseExact(AccountLockedTime, "yyyyMMddHHmmss'Z'", null);
            // lockoutDuration is in seconds: with 300 the account stays disabled until five
            // minutes after the lock time, and IsDisabled returns false from then on.
            var unlockTime = lockedTime + TimeSpan.FromSeconds(lockoutDuration);

            return unlockTime > DateTime.UtcNow;
        }
    }
}
