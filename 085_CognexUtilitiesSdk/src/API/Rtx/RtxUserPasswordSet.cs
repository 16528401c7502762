using Cognex.Utilities.Sdk.InSightController;
using Cognex.Utilities.Sdk.Internal;
using System.Runtime.Serialization;
using System.Security;

namespace Cognex.Utilities.Sdk.API.Rtx
{
    /// <summary>
    /// Represents an RTX user for the purpose of setting a user's password
    /// </summary>
    [DataContract(Name = "UserPasswordChange")]
    public class RtxUserPasswordSet
    {
        private SecureString newPassword;

        private readonly User user;

        /// <summary>
        /// Gets the local user's new password
        /// </summary>
        /// <remarks>The password is sent in cleartext</remarks>
        [DataMember(Name = "newPassword")]
        public string NewPassword
        {
            get { return newPassword.ToInsecureString(); }
            set
            {
                // Null becomes an empty secure string, so the serialized password is "" rather
                // than missing.
                newPassword = value == null ?
                    string.Empty.ToSecureString() :
                    value.ToSecureString();
            }
        }

        /// <summary>
        /// Gets the <see cref="User"/> of which the password is set
        /// </summary>
        public User User { get { return user; } }

        /// <summary>
        /// Default constructor
        /// </summary>
        public RtxUserPasswordSet()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public RtxUserPasswordSet(User user, SecureString newPassword)
        {
            this.user = user;
            // The caller's SecureString instance is stored by reference. Disposing it afterwards
            // affects what this object serializes.
            this.newPassword = newPassword;
        }
    }
}
