using Cognex.Designer.Controller.Shell.Internal;
using Cognex.Designer.Controller.Utilities;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.Actions;
using Cognex.Utilities.Sdk;
using System.Collections.Generic;

namespace Cognex.Designer.Controller.Shell
{
	/// <summary>
	/// Contains a collection of actions for an emulated Windows (VM) controller
	/// </summary>
	public class SwcEmulatorActionProvider : BaseInSightViDiActionProvider
	{
		/// <summary>
		/// Creates an instance of the SwcEmulatorActionProvider class
		/// </summary>
		/// <param name="utilityActions">Actions for the utility process.</param>
		/// <param name="featureLocator">Object used to locate controller features.</param>
		public SwcEmulatorActionProvider(UtilityActions utilityActions, IEntryPointLocator featureLocator, DeviceModel device)
			: base(utilityActions, featureLocator, device)
		{ }

		/// <summary>
		/// Same as the software controller menu but without GigE camera setup, problem reporting or
		/// secure connection, since the target is emulated.
		/// </summary>
		protected override IEnumerable<ITargetAction> GetNonFaultedActions()
		{
			// Held in a local so the connect step can reference the restart instance already in
			// the list.
			var restartAction = UtilityActions.CreateRestartAction();
			var list = new List<ITargetAction>
				{
					restartAction,
					UtilityActions.CreateBackupAction(),
					UtilityActions.CreateRestoreAction(),
					UtilityActions.CreateUserSettingsAction(),
					UtilityActions.CreateFactoryProtocolAction(),
					UtilityActions.CreateStopProjectAction(),
					CreateLaunchWebHmiAction(),
					CreateFileManagementAction()
				};

			// Startup settings are offered only for an emulator running on the local machine.
			if (Device.IsTargetLocal())
			{
				list.Add(UtilityActions.CreateStartupSettingsAction());
			}

			TryAddConnectActionTo(list, restartAction);
			AddResetActions(list);
			return list;

		}

		/// <summary>
		/// Faulted emulators get restart as the default plus the reset actions, and nothing else.
		/// </summary>
		protected override IEnumerable<ITargetAction> GetFaultedActions()
		{
			var restartAction = UtilityActions.CreateRestartAction();
			restartAction.IsDefault = true;
			var list = new List<ITargetAction>
			{
				restartAction
			};

			AddResetActions(list);
			return list.ToArray();
		}
	}
}
