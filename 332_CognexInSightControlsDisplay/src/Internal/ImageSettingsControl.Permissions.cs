/*
 * Enables or disables the whole control by whether the sensor user has modify permission for
 * "IS.CFG"; the explorer user is not consulted.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    using Cognex.InSight.UserAccess;
    using Cognex.InSight.UserAccess.Internal;

    internal partial class ImageSettingsControl : IFenvavelPermissionBased
    {
        public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            this.Enabled = inSightUser.HasModifyPermission("IS.CFG");
        }
    }
}
