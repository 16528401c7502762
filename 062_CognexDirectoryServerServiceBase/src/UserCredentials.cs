/*
 * Serializable login and password pair with a copy method; since both members are strings, Clone
 * yields a fully independent instance.
 */
using System;
using System.Runtime.Serialization;
using Cognex.DirectoryServer.ServiceBase.Internal.Interfaces;

namespace Cognex.DirectoryServer.ServiceBase.Internal;

[DataContract]
public class UserCredentials : ICloneable<UserCredentials>
{
    public UserCredentials(string login, string password)
    {
        this.Login = login;
        this.Password = password;
    }

    /// <summary>
    /// The parameterless form leaves both members null, for use with object initializers.
    /// </summary>
    public UserCredentials()
    {
    }

    [DataMember]
    public string Login { get; set; }

    [DataMember]
    public string Password { get; set; }

    public UserCredentials Clone()
    {
        return new UserCredentials
        {
            Login = this.Login,
            Password = this.Password,
        };
    }
}
