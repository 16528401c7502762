/*
 * Builds the menu of actions offered for a Starfish controller by overriding two base-class hooks.
 * One hook is for a device that is not faulted and one is for a faulted device. The non-faulted
 * set starts from a fixed list of utility and base-class actions. A camera configuration entry is
 * appended for sales models, and then base helpers extend the list in place. The faulted set is a
 * shorter fixed list that leads with firmware update, marked as the default action.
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
	/// Contains a collection of actions for a Starfish controller
	/// </summary>
	public class StarfishActionProvider : BaseInSightViDiActionProvider
	{
		/// <summary>
		/// Creates an instance of the StarfishActionProvider class
		/// </summary>
		/// <param name="utilityActions">Actions for the utility process.</param>
		/// <param name="featureLocator">Object used to locate controller features.</param>
		public StarfishActionProvider(UtilityActions utilityActions, IEntryPointLocator featureLocator, DeviceModel device)
			: base(utilityActions, featureLocator, device)
		{ }

		/// <summary>
		/// Every call creates new action instances, so callers never share action objects across
		/// calls; fixed entries come first in initializer order.
		/// </summary>
		protected override IEnumerable<ITargetAction> GetNonFaultedActions()
        {
			var list = new List<ITargetAction>
			{
				// Globals
				UtilityActions.CreateFirmwareUpdateAction(),
				UtilityActions.CreateRestartAction(),
				UtilityActions.CreateBackupAction(),
				UtilityActions.CreateRestoreAction(),
				UtilityActions.CreateUserSettingsAction(),
				CreateLaunchWebHmiAction(),
				UtilityActions.CreateFactoryProtocolAction(),
				UtilityActions.CreateStopProjectAction(),
				CreateFileManagementAction(),
				// CE Specific
				UtilityActions.CreateStartupSettingsAction(),
				UtilityActions.CreateFieldLicenseUpgradeAction(),
				UtilityActions.CreateNetworkSettingsAction(),
				UtilityActions.CreateTimeSettingsAction(),
				UtilityActions.CreatePasswordResetAction(),
				UtilityActions.CreateFactoryResetAction(),
				UtilityActions.CreateReportProblemAction(),
				UtilityActions.CreateIdentifyAction()
			};

			// Only sales models get the camera configuration entry, placed after all fixed
			// entries.
			if (Device.IsSalesModel())
			{
				list.Add(UtilityActions.CreateConfigureCamerasAction());
			}

			// These helpers run last and receive the list itself, so anything they add follows the
			// fixed and sales-model entries.
			TryAddConnectActionTo(list);
			AddConfigureSecureConnectionAction(list);

			return list;
		}

		protected override IEnumerable<ITargetAction> GetFaultedActions()
		{
			// Held in a local so its default flag can be set before it goes into the list.
			var firmwareUpdateAction = UtilityActions.CreateFirmwareUpdateAction();
			// Within this faulted set, firmware update is the only action flagged as default.
			firmwareUpdateAction.IsDefault = true;

			return new List<ITargetAction>
			{
				firmwareUpdateAction,
				UtilityActions.CreateRestartAction(),
				UtilityActions.CreateNetworkSettingsAction(),
				UtilityActions.CreatePasswordResetAction(),
				UtilityActions.CreateFactoryResetAction(),
				UtilityActions.CreateFieldLicenseUpgradeAction(),
				UtilityActions.CreateIdentifyAction()
			};
		}
	}
}
