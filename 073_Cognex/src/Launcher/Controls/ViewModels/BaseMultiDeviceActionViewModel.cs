/*
 * Keeps a list of device view models for an action that runs on several devices, checks them when
 * the action starts, and feeds discovery results back to them. The constructor copies the given
 * devices into Devices. Initialize runs the base setup first. If any device has no MacId, it
 * broadcasts an error and ends the action as failed. ResolveProgress matches each found device
 * model against Devices in order.
 */
using Cognex.CogNamer.Client;
using Cognex.CogNamer.Client.Attributes;
using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.Extensions;
using Cognex.Launcher.Controls.ViewModels.Extensions;
using Cognex.Launcher.Sdk;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

using IFactory = Cognex.Launcher.Sdk.IFactory;

namespace Cognex.Launcher.Controls.ViewModels
{
	public abstract class BaseMultiDeviceActionViewModel<TViewModel> : BaseActionViewModel where TViewModel : DeviceViewModel
	{
		public ObservableCollection<TViewModel> Devices { get; } = new ObservableCollection<TViewModel>();

		protected BaseMultiDeviceActionViewModel(IEnumerable<TViewModel> devices,
		                                         CogNamerNetworkDeviceType type, 
		                                         OptionsViewModel options,
		                                         IFactory factory = null) 
			  : base(type, options, factory)
		{
			Devices.AddRange(devices);
		}

		public override Task Initialize()
		{
			base.Initialize();
			// Let's validate our TargetDevice before proceeding...
			try
			{
				// One device with a null or empty MacId fails the whole action; the exception only
				// exists to reach the catch below.
				if (Devices.Any(dev => string.IsNullOrEmpty(dev.MacId)))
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
				// Initialize still returns a completed task after this, so its result says nothing
				// about success.
				this.Complete(false);
			}
			return Task.CompletedTask;
		}

		protected void ResolveProgress(List<DeviceModel> devicesFound)
		{
			foreach (var foundDevice in devicesFound)
			{
				foreach (var device in Devices)
				{
					// Each found model updates at most one device, because the inner loop stops at
					// the first device whose Update returns true.
					if (device.Update(foundDevice)) break;
				}
			}
		}
	}
}
