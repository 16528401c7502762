using Cognex.Utilities.Sdk.InSightController;
using Cognex.Utilities.Sdk.Internal;
using System.Runtime.Serialization;
using System.Security;

namespace Cognex.Utilities.Sdk.API.Rtx
{
    /// <summary>
    /// Represents an RTX user for the purpose of changing a user's password
    /// </summary>
    [DataContract(Name = "UserPasswordChange")]
    public class RtxUserPasswordChange
    {
        private SecureString oldPassword;

        private SecureString newPassword;

        /// <summary>
        /// The user is not a data member, so it is not serialized and stays null after
        /// deserialization.
        /// </summary>
        private readonly User user;

        /// <summary>
        /// Gets the local user's old password (the one to be changed)
        /// </summary>
        /// <remarks>The password is sent in cleartext</remarks>
        [DataMember(Name = "oldPassword")]
        public string OldPassword
        {
            // If the value was never set, for example by the default constructor, the field is
            // null and the outcome depends on ToInsecureString.
            get { return oldPassword.ToInsecureString(); }
            set
            {
                // Null is stored as an empty secure string, so clearing the value on the wire
                // sends "" rather than omitting the password.
                oldPassword = value == null ?
                    string.Empty.ToSecureString() :
                    value.ToSecureString();
            }
        }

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
                newPassword = value == null ?
                    string.Empty.ToSecureString() :
                    value.ToSecureString();
            }
        }

        /// <summary>
        /// Gets the <see cref="User"/> of which the password is changed
        /// </summary>
        public User User { get { return user; } }

        /// <summary>
        /// Default constructor
        /// </summary>
        public RtxUserPasswordChange()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public RtxUserPasswordChange(User user, SecureString oldPassword,
            SecureString newPassword)
        {
            this.user = user;
            // The caller's SecureString instances are stored by reference. Disposing them
            // afterwards affects what this object serializes.
            this.oldPassword = oldPassword;
            this.newPassword = newPassword;
        }
    }
}
