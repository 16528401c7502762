using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using System.Security;
using Cognex.Launcher.Sdk.Internal;
using Cognex.Launcher.Sdk.InSightController;

namespace Cognex.Launcher.Sdk
{
    /// <summary>
    /// Username and Comment setters turn null into an empty string, and the Password setter turns
    /// null into an empty SecureString, so none of these properties returns null once set through
    /// its setter.
    /// </summary>
    [DataContract(Name = "User")]
    public class User
    {
        private string _username;
        private SecureString _password;
        private string _comment;
        private int _accessLevel;

        /// <summary>
        /// The username associated with the user.
        /// </summary>
        [DataMember]
        public String Username
        {
            get { return _username; }
            set { _username = value ?? String.Empty; }
        }

        /// <summary>
        /// The password associated with the user.
        /// </summary>
        [DataMember]
        public String Password
        {
            // The password is held as a SecureString and is only converted back to a plain string
            // when this getter is read.
            get { return _password.ToInsecureString(); }
            set { _password = value == null ? String.Empty.ToSecureString() : value.ToSecureString(); }
        }

        /// <summary>
        /// A comment associated with the user.
        /// </summary>
        [DataMember]
        public String Comment
        {
            get { return _comment; }
            set { _comment = value ?? String.Empty; }
        }

        /// <summary>
        /// Gets or sets the access level.
        /// </summary>
        /// <value>
        /// The access level.
        /// </value>
        [DataMember]
        public int AccessLevel
        {
            get { return _accessLevel; }
            set { _accessLevel = value; }
        }

        public User()
        {
            Username = String.Empty;
            Password = String.Empty;
            Comment = String.Empty;
            AccessLevel = 0;
        }

        public User(string username, SecureString password, string comment, int accessLevel)
        {
            Username = username;
            // The SecureString is stored by reference, so later changes to the caller's instance
            // show up in this user.
            _password = password;
            Comment = comment;
            AccessLevel = accessLevel;
        }

        public User(User toCopy)
        {
            Username = toCopy.Username;
            // Both users end up sharing one SecureString instance rather than each holding its
            // own.
            _password = toCopy._password;
            Comment = toCopy.Comment;
            AccessLevel = toCopy.AccessLevel;
        }

        /// <summary>
        /// Converts an access level to a UserClass enum value.
        /// </summary>
        /// <returns>an appropriate UserClass object</returns>
        public InSightController.InSightController.UserClass ToUserLevel()
        {
            // A straight cast: an access level with no matching UserClass member still converts,
            // giving an unnamed enum value.
            return (InSightController.InSightController.UserClass)AccessLevel;
        }

        /// <summary>
        /// Converts the user to a string
        /// </summary>
        public override string ToString()
        {
            // Password.Any() is true only when the password has at least one character, so the
            // password text itself never appears in the output.
            return String.Format("{0} {1} {2} Has password: {3}", Username, AccessLevel, Comment,
                Password.Any());
        }
    }
}
