/*
 * Serializable user level with a name, login timeout, identifier and two lists of privilege names.
 * ShallowCopy shares both lists, while DeepCopy and Clone copy them; DeepCopy keeps IsDirty, and
 * Clone leaves it false.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using Cognex.DirectoryServer.ServiceBase.Internal.Interfaces;

namespace Cognex.DirectoryServer.ServiceBase.Internal;

[DataContract]
public class UserLevel : IHasCognexUID, ICloneable<UserLevel>
{
    [DataMember]
    public string Name { get; set; }

    [DataMember]
    public int LoginTimeout { get; set; }

    [DataMember]
    public string CognexUID { get; set; }

    [DataMember]
    public List<string> PrivilegesVisible { get; set; }

    [DataMember]
    public List<string> PrivilegesModify { get; set; }

    public UserLevel()
    {
        PrivilegesVisible = new List<string>();
        PrivilegesModify = new List<string>();
    }

    public UserLevel ShallowCopy()
    {
        return (UserLevel)this.MemberwiseClone();
    }

    public UserLevel DeepCopy()
    {
        // Copying the string lists is enough for independence because the strings themselves are
        // immutable.
        var other = (UserLevel)this.MemberwiseClone();
        other.PrivilegesModify = new List<string>(PrivilegesModify);
        other.PrivilegesVisible = new List<string>(PrivilegesVisible);
        return other;
    }

    /// <summary>
    /// Not a DataMember, so it is left out of serialization.
    /// </summary>
    public bool IsDirty { get; set; }

    /// <summary>
    /// Built from scratch rather than with MemberwiseClone, so any member not listed, such as
    /// IsDirty, keeps its default.
    /// </summary>
    public UserLevel Clone()
    {
        return new UserLevel
        {
            LoginTimeout = this.LoginTimeout,
            CognexUID = this.CognexUID,
            Name = this.Name,
            PrivilegesModify = new List<string>(PrivilegesModify),
            PrivilegesVisible = new List<string>(PrivilegesVisible)
        };
    }
}
