/*
 * Supplies the actions for emulated devices of the Starfish kind through two overrides of the base
 * provider. The non-faulted case returns a full menu of utility actions, with connect and reset
 * actions added afterwards. The faulted case returns a short recovery menu of restart and password
 * reset.
 */
namespace Cognex.Designer.Controller.Shell
{
    using System.Collections.Generic;

    using Cognex.Designer.Controller.Shell.Internal;
    using Cognex.Designer.Controller.Utilities;
    using Cognex.Explorer.Common;
    using Cognex.Explorer.Common.Actions;
    using Cognex.Utilities.Sdk;

    public class StarfishEmulatorActionProvider : BaseInSightViDiActionProvider
    {
        public StarfishEmulatorActionProvider(UtilityActions utilityActions, IEntryPointLocator featureLocator, DeviceModel device)
            : base(utilityActions, featureLocator, device)
        {
        }

        protected override IEnumerable<ITargetAction> GetNonFaultedActions()
        {
            // The restart action is kept in a local so the same instance can be passed to
            // TryAddConnectActionTo after the list is built.
            var restartAction = this.UtilityActions.CreateRestartAction();

            var actions = new List<ITargetAction>
            {
                restartAction,
                this.UtilityActions.CreateBackupAction(),
                this.UtilityActions.CreateRestoreAction(),
                this.UtilityActions.CreateUserSettingsAction(),
                this.CreateLaunchWebHmiAction(),
                this.UtilityActions.CreateFactoryProtocolAction(),
                this.UtilityActions.CreateStopProjectAction(),
                this.CreateFileManagementAction(),
                this.UtilityActions.CreateStartupSettingsAction()
            };

            // Connect and reset actions are added after the nine fixed entries, so they come after
            // them in the returned list.
            this.TryAddConnectActionTo(actions, restartAction);
            this.AddResetActions(actions);

            return actions;
        }

        protected override IEnumerable<ITargetAction> GetFaultedActions()
        {
            var restartAction = this.UtilityActions.CreateRestartAction();
            // When faulted, restart is marked as the default action, and only it and password
            // reset are offered.
            restartAction.IsDefault = true;

            return new List<ITargetAction>
            {
                restartAction,
                this.UtilityActions.CreatePasswordResetAction()
            };
        }
    }
}
