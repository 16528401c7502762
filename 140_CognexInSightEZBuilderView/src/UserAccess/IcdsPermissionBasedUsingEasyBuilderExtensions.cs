/*
 * Keeps a permission-based object in step with an EasyBuilderSystem. The first extension moves its
 * InSightChanged subscription from the old system to the new one. It then refreshes permissions
 * through the second extension, which reads the system's InSight instance.
 */
namespace Cognex.InSight.EZBuilderView.UserAccess
{
    #region Using References
    using global::Cognex.InSight.Controls.Display.EZBuilder;
    using global::Cognex.InSight.UserAccess;
    using global::Cognex.InSight.UserAccess.Internal;
    using global::Cognex.InSight.Controls.Display;
    using System;
    using System.Linq;
    #endregion

    internal static class IcdsPermissionBasedUsingEasyBuilderExtensions
    {
        #region Extensions

        // Moves the instance's permission update handler from the old EasyBuilderSystem's InSightChanged
        // event to the new one, and finally updates permissions.
        public static void RegisterPermissionsUpdateOnInsightChange(
            this IFenvavelPermissionBasedUsingEasyBuilder self,
            EasyBuilderSystem oldEasyBuilder,
            EasyBuilderSystem newEasyBuilder)
        {
            if (oldEasyBuilder != null)
            {
                // Detaching first stops a replaced system's InSight changes from still reaching
                // this instance.
                oldEasyBuilder.InSightChanged -= self.UpdatePermissionsOnInsightChange;
            }

            if (newEasyBuilder != null)
            {
                newEasyBuilder.InSightChanged += self.UpdatePermissionsOnInsightChange;
                // The subscription reacts only to later InSight changes, so the current InSight is
                // applied here at once.
                self.UpdatePermissionFromEasyBuilderSystem(newEasyBuilder);
            }
        }

        // Updates the instance's permissions, using the EasyBuilderSystem's InSight instance.
        public static void UpdatePermissionFromEasyBuilderSystem(
            this IFenvavelPermissionBased self,
            EasyBuilderSystem easySystem)
        {
            if (easySystem != null)
            {
                // Any exception from the update is swallowed, so a failed refresh never reaches
                // callers such as the registration above.
                try
                {
                    self.UpdatePermissionsFromInSight(easySystem.InSight);
                }
                catch(Exception)
                {
                }
            }
        }
        #endregion
    }
}
