using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Cognex.InSight.UserAccess.Internal
{
    /// <summary>
    /// A user of the network server, as the user settings show and edit it.
    /// </summary>
    [ComVisible(false)]
    public class UserProxy
    {
        /// <summary>
        /// Gets or sets the unique identifier.
        /// </summary>
        public string UID { get; set; }

        /// <summary>
        /// Gets or sets the login name.
        /// </summary>
        public string Login { get; set; }

        /// <summary>
        /// Gets or sets the given name.
        /// </summary>
        public string GivenName { get; set; }

        /// <summary>
        /// Gets or sets the surname.
        /// </summary>
        public string Surname { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets whether the user must change the password at the next login.
        /// </summary>
        public bool RequirePasswordReset { get; set; }

        /// <summary>
        /// Gets or sets whether the user is authenticated by a remote directory.
        /// </summary>
        public bool RemoteAuthEnabled { get; set; }

        /// <summary>
        /// Gets or sets the user's permissions.
        /// </summary>
        public List<PermissionProxy> Permissions { get; set; }
    }
}
