using Cognex.Utilities.Sdk.InSightController;
using Cognex.Utilities.Sdk.Internal;
using System.Runtime.Serialization;
using System.Security;

namespace Cognex.Utilities.Sdk.API.Rtx
{
    /// <summary>
    /// Represents an RTX user for the purpose of registration
    /// </summary>
    [DataContract(Name = "User")]
    public class RtxUserRegistration : RtxLocalUserInfo
    {
        private SecureString password;

        /// <summary>
        /// Gets the local user's password
        /// </summary>
        /// <remarks>
        /// The password is sent in cleartext, because password-based
        /// authentication is in use.  The password is NOT STORED in any
        /// locally persistent store.
        /// </remarks>
        [DataMember(Name = "password")]
        public string Password
        {
            // The password field is null on a default-constructed instance until Password is
            // assigned.
            get { return password.ToInsecureString(); }
            set
            {
                password = value == null ?
                    string.Empty.ToSecureString() :
                    value.ToSecureString();
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public RtxUserRegistration()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public RtxUserRegistration(User user)
            : base(user)
        {
            // This runs after the base constructor has set the name, enabled flag and permission.
            // The password goes through the setter, so null becomes an empty secure string.
            Password = user.Password;
        }
    }
}
