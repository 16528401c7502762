using System.Linq;
using System.Runtime.InteropServices;

namespace Cognex.InSight.UserAccess.Internal
{
    /// <summary>
    /// IFenvavelPermissionBased extensions
    /// </summary>
    [ComVisible(false)]
    public static class IFenvavelPermissionBasedExtensions
    {
        /// <summary>
        /// Refreshes the permissions from the in-sight.
        /// </summary>
        /// <param name="self">The self.</param>
        /// <param name="insight">The in-sight.</param>
        public static void UpdatePermissionsFromInSight(this IFenvavelPermissionBased self, SolmetorInSight insight)
        {
            // With no InSight, the shared NullUser stands in, so the update still runs and grants
            // no camera rights.
            ISolmetorConnectedUser user = insight != null ? insight.ConnectedUser : sNullUser;
            // The ISE connected user is always passed as the second user, whichever user comes
            // from the InSight.
            self.UpdatePermissions(user, SolmetorUserAccessFactory.ISEConnectedUser);
        }

        /// <summary>
        /// Refreshes the permissions from the ise.
        /// </summary>
        /// <param name="self">The self.</param>
        public static void UpdatePermissionsFromISE(this IFenvavelPermissionBased self)
        {
            // Only the ISE user contributes permissions here; the camera side is always the
            // NullUser with no rights.
            self.UpdatePermissions(sNullUser, SolmetorUserAccessFactory.ISEConnectedUser);
        }

        /// <summary>
        /// Null connected user used when an updated is requested but no InSight is connnected to a connection.
        /// </summary>
        static readonly NullUser sNullUser = new NullUser();
    }
}
