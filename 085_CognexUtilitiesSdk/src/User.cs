using System;
using System.Runtime.Serialization;
using System.Security;
using Cognex.Utilities.Sdk.Internal;

namespace Cognex.Utilities.Sdk
{
    /// <summary>
    /// A user of a device: name, password (held as a SecureString), comment and access level.
    /// </summary>
    [DataContract(Name = "User")]
    public class User
    {
        private string _username;
        private SecureString _password;
        private string _comment;

        [DataMember]
        public string Username
        {
            get { return _username; }
            set { _username = value ?? string.Empty; }
        }

        [DataMember]
        public string Password
        {
            get { return _password.ToInsecureString(); }
            set { _password = (value ?? string.Empty).ToSecureString(); }
        }

        [DataMember]
        public string Comment
        {
            get { return _comment; }
            set { _comment = value ?? string.Empty; }
        }

        /// <summary>The user's <see cref="InSightController.InSightController.UserClass"/> as an int.</summary>
        [DataMember]
        public int AccessLevel { get; set; }

        public User()
        {
            Username = string.Empty;
            Password = string.Empty;
            Comment = string.Empty;
        }

        public User(string username, SecureString password, string comment, int accessLevel)
        {
            Username = username;
            _password = password;
            Comment = comment;
            AccessLevel = accessLevel;
        }

        public InSightController.InSightController.UserClass ToUserLevel()
        {
            return (InSightController.InSightController.UserClass)AccessLevel;
        }
    }
}
