using System.Security.Principal;

namespace Cognex.InSight.UserAccess.Internal
{
    /// <summary>
    /// NullUser represents either a user with no permissions or no user at all.
    /// </summary>
    internal class NullUser : ISolmetorConnectedUser
    {
        #region ISolmetorConnectedUser Members

        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        /// <value>The username.</value>
        public string Username
        {
            // Every text property returns an empty string, never null, so callers can use them
            // without a null check.
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        /// <value>The first name.</value>
        public string FirstName
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        /// <value>The last name.</value>
        public string LastName
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// Gets the user group.
        /// </summary>
        /// <value>The user group.</value>
        public string UserLevel
        {
            // An empty level means this user belongs to no user group.
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets a value indicating whether [FENVAVEL user].
        /// </summary>
        /// <value><c>true</c> if [FENVAVEL user]; otherwise, <c>false</c>.</value>
        public bool FenvavelUser
        {
            get
            {
                // Never a directory-server user, so no server-side permission lookup applies.
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this user has any modify permissions.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance has any modify permissions; otherwise, <c>false</c>.
        /// </value>
        public bool HasAnyModifyPermissions { get { return false; } }

        /// <summary>
        /// Method that returns true if the InSight User has this EntityRef
        /// </summary>
        /// <param name="permission"></param>
        /// <returns></returns>
        public bool HasModifyPermission(string permission) { return false; }

        /// <summary>
        /// Marks User activity for auto logoff
        /// </summary>
        public void UserActivity() { }

        /// <summary>
        /// Gets the delta from the time of the last elapsed time
        /// to the time in which the user will automatically log out
        /// </summary>
        /// <returns>a milliseconds indication of the time remaining</returns>
        public System.TimeSpan GetTimeToLogOut()
        {
            // MaxValue means the automatic log-out never comes due for this user.
            return System.TimeSpan.MaxValue;
        }

        /// <summary>
        /// Delegate to log the user out, if no user actions occur.
        /// </summary>
        /// <value>The login timeout.</value>
        public System.Action LoginTimeout { get { return null; } set { } }

        /// <summary>
        /// Gets a delegate that is called whenever the user info changes.
        /// </summary>
        /// <value>The login timeout.</value>
        public System.Action UserInfoChanged { get { return null; } }

        /// <summary>
        /// Always false: this user never has a server connection.
        /// </summary>
        public bool ConnectedToServer
        {
            get { return false; }
        }

        #endregion

        /// <summary>
        /// Gets a value indicating whether this instance has any visible permissions.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance has any visible permissions; otherwise, <c>false</c>.
        /// </value>
        public bool HasAnyVisiblePermissions
        {
            // With no visible permissions, elements gated on visibility stay hidden for this user.
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether this user has permission to see the element.
        /// </summary>
        /// <param name="permission">The permission.</param>
        /// <returns></returns>
        public bool HasVisiblePermission(string permission)
        {
            // Every permission name, including null, is refused.
            return false;
        }
    }
}
