/*
 * Serializable user record with identity, remote-auth, lockout and permission fields, plus
 * ordering, display text, copying and a lockout check. Surname, then given name, then login drive
 * both ToString and CompareTo. Clone builds an independent copy with each permission cloned, while
 * ShallowCopy shares the permission list. IsDisabled combines the lock flag, the stored lock time
 * and a caller-supplied duration in seconds.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cognex.DirectoryServer.ServiceBase.Internal.Interfaces;

namespace Cognex.DirectoryServer.ServiceBase.Internal;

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
    public string CognexUID { get; set; }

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

    public override string ToString()
    {
        // Example: Surname Smith, GivenName Ann and Login asmith give Smith, Ann (asmith); with
        // GivenName empty the comma is dropped, giving Smith  (asmith) with two spaces.
        string format = "{0}, {1} ({2})";
        if (string.IsNullOrEmpty(Surname) || string.IsNullOrEmpty(GivenName))
        {
            format = "{0} {1} ({2})";
        }
        return string.Format(format, Surname, GivenName, Login);
    }

    public User ShallowCopy()
    {
        return (User)MemberwiseClone();
    }

    public int CompareTo(object obj)
    {
        if (obj == null)
            return 1;

        // A non-User argument throws InvalidCastException here; string.Compare is
        // culture-sensitive and orders null before any string.
        var other = (User)obj;

        int compareResult = string.Compare(Surname, other.Surname);
        if (compareResult == 0)
        {
            compareResult = string.Compare(GivenName, other.GivenName);
            if (compareResult == 0)
            {
                compareResult = string.Compare(Login, other.Login);
            }
        }

        return compareResult;
    }

    /// <summary>
    /// Not a DataMember, so it is never serialized.
    /// </summary>
    public bool IsDirty { get; set; }

    public User Clone()
    {
        var clone = new User
        {
            AccountLocked = this.AccountLocked,
            AccountLockedTime = this.AccountLockedTime,
            CognexUID = this.CognexUID,
            GivenName = this.GivenName,
            IsDirty = this.IsDirty,
            Login = this.Login,
            Password = this.Password,
            Permissions = new List<CognexPermission>(),
            RemoteAuthDomain = this.RemoteAuthDomain,
            RemoteAuthUser = this.RemoteAuthUser,
            RequirePasswordReset = this.RequirePasswordReset,
            Surname = this.Surname,
        };

        foreach (var p in this.Permissions)
        {
            clone.Permissions.Add(p.Clone());
        }

        return clone;
    }

    public bool IsDisabled(int lockoutDuration)
    {
        if (!AccountLocked)
        {
            return false;
        }

        if (string.IsNullOrEmpty(AccountLockedTime) || AccountLockedTime.Equals("000001010000Z"))
        {
            return true;
        }

        if (lockoutDuration == 0) //account locked forever.
        {
            return true;
        }

        // The parsed time has no Kind, so it is compared with UtcNow as if it were UTC. Example:
        // locked 200 seconds ago with a 300-second duration stays disabled; locked 400 seconds ago
        // returns false. A malformed time makes ParseExact throw.
        return DateTime.ParseExact(AccountLockedTime, @"yyyyMMddHHmmss\Z", null).Add(TimeSpan.FromSeconds(lockoutDuration)) > DateTime.UtcNow; 
    }
}
