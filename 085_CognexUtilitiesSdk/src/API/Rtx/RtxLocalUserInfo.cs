using Cognex.Utilities.Sdk.InSightController;
using System;
using System.Runtime.Serialization;

namespace Cognex.Utilities.Sdk.API.Rtx
{
    /// <summary>
    /// Represents a local (In-Sight) user within the Rtx context
    /// </summary>
    [DataContract(Name = "User")]
    public class RtxLocalUserInfo
    {
        private string username;

        private bool enabled;

        private string[] permissions;

        /// <summary>
        /// Gets the local user's name (login)
        /// </summary>
        [DataMember(Name = "name")]
        public string Username
        {
            get { return username; }
            // Null is stored as an empty string, so the getter never returns null once the setter
            // has run. A default-constructed instance still holds null until the setter is called.
            set { username = value ?? String.Empty; }
        }

        /// <summary>
        /// Gets a value indicating whether the local user account is enabled.
        /// </summary>
        [DataMember(Name = "enabled")]
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// Gets an array of permissions associated with the local user
        /// account.
        /// </summary>
        [DataMember(Name = "permissions")]
        public string[] Permissions
        {
            get { return permissions; }
            // Null is replaced with an empty array so that AsUser can enumerate without a null
            // check. The field stays null until the setter is called; AsUser treats a null field
            // as no permissions.
            set { permissions = value ?? new string[0]; }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public RtxLocalUserInfo()
        {
            // Accounts are enabled by default, including when the data contract serializer builds
            // the object without running this constructor.
            enabled = true;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public RtxLocalUserInfo(User user)
        {
            enabled = true;
            Username = user.Username;
            Enabled = true;
            // A single permission is sent per user, derived from its user class.
            Permissions = new string[]
            {
                RtxAccessLevelMapping.ConvertUserClassToRtxAccessLevel(
                    user.ToUserLevel())
            };
        }

        /// <summary>
        /// Converts this instance to a <see cref="User"/>
        /// </summary>
        public User AsUser()
        {
            // The local user's access level is the 'highest' of all of
            // its permissions (access levels)
            InSightController.InSightController.UserClass userClass =
                InSightController.InSightController.UserClass.None;
            foreach (string permission in Permissions ?? new string[0])
            {
                InSightController.InSightController.UserClass permissionUserClass =
                    RtxAccessLevelMapping.ConvertRtxAccessLevelToUserClass(
                        permission);
                // A lower enum value counts as a higher privilege here, so the smallest value
                // wins. This assumes Full < Protected < Locked < None in the enum ordering.
                // Unknown names map to None and can never lower the result.
                if (permissionUserClass < userClass)
                {
                    userClass = permissionUserClass;
                }
            }

            // Return a new User instance with an empty password (none stored
            // locally in this context)
            return new User(Username, new System.Security.SecureString(), "",
                (int)userClass);
        }
    }
}
