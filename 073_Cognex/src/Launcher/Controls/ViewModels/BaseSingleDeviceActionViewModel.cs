/*
 * Wraps a single device view model for an action on one device: it checks its MacId on start,
 * gates the primary operation on a user-change flag, and resolves the device through discovery.
 * Initialize runs the base setup and then checks MacId. An empty MacId broadcasts an error and
 * completes the action as failed. CanDoOperation needs both the user-change flag and the base
 * checks. ResolveDevice sends a one-item list built from Device.CreateModel to ResolveDevices.
 * Progress reports and the final response both pass through ResolveProgress to update Device.
 */
using Cognex.CogNamer.Client;
using Cognex.CogNamer.Client.Attributes;
using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.Launcher.Sdk;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using IFactory = Cognex.Launcher.Sdk.IFactory;

namespace Cognex.Launcher.Controls.ViewModels
{
	public abstract class BaseSingleDeviceActionViewModel<TViewModel> : BaseActionViewModel where TViewModel : DeviceViewModel
	{
		public TViewModel Device { get; protected set; }

		private bool _userHasMadeChange;
		public bool UserHasMadeChange
		{
			get
			{
				return _userHasMadeChange;
			}
			protected set
			{
				// SetField returns true only when the value changed; the command then re-queries
				// CanDoOperation, which reads this flag.
				if (SetField(ref _userHasMadeChange, value, nameof(UserHasMadeChange)))
				{
					PrimaryOperationCommand.RaiseCanExecuteChanged();
				}
			}
		}

		protected BaseSingleDeviceActionViewModel(TViewModel device,
		                                          CogNamerNetworkDeviceType type,
		                                          OptionsViewModel options,
		                                          IFactory factory = null)
				: base(type, options, factory)
		{
			Device = device;
		}

		public override Task Initialize()
		{
			base.Initialize();

			// Let's validate our TargetDevice before proceeding...
			try
			{
				// A null Device throws here as well, and that exception is caught and reported the
				// same way.
				if (string.IsNullOrEmpty(Device.MacId))
				{
					// choke and error out
					throw new ArgumentException(ResourceAccess.Strings.ErrorA001);
				}
			}
			catch (Exception ex)
			{
				Broadcast(new ErrorMessageViewModel
				{
					Exception = ex,
					Heading = Heading
				});
				this.Complete(false);
			}

			return Task.CompletedTask;
		}

		protected async Task WarnMisconfiguredNotSupportedForOperation()
		{
			await WarnMisconfiguredNotSupportedForOperation(new List<DeviceModel>() { Device.CreateModel()	}).ConfigureAwait(false);
		}

		protected override bool CanDoOperation()
		{
			// With no user change this is false even when every base check passes.
			return UserHasMadeChange &&
						 base.CanDoOperation();
		}

		/// <summary>
		/// The base checks alone: the operation may start on the device whether or not the user has
		/// changed anything.
		/// </summary>
		protected bool OperationCanStartOnDevice()
		{
			return base.CanDoOperation();
		}

		protected void ResolveProgress(List<DeviceModel> devicesFound)
		{
			foreach (var foundDevice in devicesFound)
			{
				// Stops at the first found model the device accepts, so later matches never
				// overwrite it.
				if (Device.Update(foundDevice)) return;
			}
		}

		protected async Task<DeviceModel> ResolveDevice()
		{
			DeviceModel resolveDevice = null;
			var response = await ResolveDevices(new List<DeviceModel>() { Device.CreateModel() }, new Progress<List<DeviceModel>>(ResolveProgress)).ConfigureAwait(false);
			// Progress<T> may deliver reports asynchronously, so the final response is applied
			// here directly as well.
			ResolveProgress(response);
			// Null when discovery returned an empty list.
			resolveDevice = response.FirstOrDefault();
			return resolveDevice;
		}
	}
}
