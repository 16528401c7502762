/*
 * Builds the actions offered for a Windows controller, both when healthy and when faulted. The
 * restart action is created first and kept in a local. The same instance sits in the list and is
 * also handed to the connect helper. Reset actions come from a base helper in both sets, so the
 * two share that logic.
 */
using Cognex.Designer.Controller.Shell.Internal;
using Cognex.Designer.Controller.Utilities;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.Actions;
using Cognex.Utilities.Sdk;
using System.Collections.Generic;

namespace Cognex.Designer.Controller.Shell
{
	/// <summary>
	/// Contains a collection of actions for a Windows (VM) controller
	/// </summary>
	public class SwcActionProvider : BaseInSightViDiActionProvider
	{
		/// <summary>
		/// Creates an instance of the SwcActionProvider class
		/// </summary>
		/// <param name="utilityActions">Actions for the utility process.</param>
		/// <param name="featureLocator">Object used to locate controller features.</param>
		public SwcActionProvider(UtilityActions utilityActions, IEntryPointLocator featureLocator, DeviceModel device)
			: base(utilityActions, featureLocator, device)
		{ }

		protected override IEnumerable<ITargetAction> GetNonFaultedActions()
		{
			// Kept separately because this exact instance is passed to the connect helper below.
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
					CreateFileManagementAction(),
					UtilityActions.CreateConfigureGigECamerasAction(),
					UtilityActions.CreateReportProblemAction()
				};

			// Startup settings are offered only when the target is local.
			if (Device.IsTargetLocal())
			{
				list.Add(UtilityActions.CreateStartupSettingsAction());
			}

			TryAddConnectActionTo(list, restartAction);
			AddResetActions(list);
			AddConfigureSecureConnectionAction(list);
			return list;

		}

		/// <summary>
		/// The faulted set is a default restart followed by the reset actions, returned as an array
		/// copy rather than the list.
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
