/*
 * Shows live status for a set of devices. Initialize starts discovery, which resolves the devices,
 * copies the results onto the matching view models and hands each device resolved without an error
 * to a periodic scan service; scan progress then flows back through UpdateDevice. The operation
 * and reject paths both end in FinishOperation. While work is still running, FinishOperation
 * cancels it, disposes the scan service and nulls the shared field, which is why discovery calls
 * it null-conditionally.
 */
using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.Launcher.Controls.ViewModels.Properties;
using Cognex.Launcher.Sdk;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Cognex.Launcher.Controls.ViewModels
{
	public class DeviceStatusViewModel : BaseMultiDeviceActionViewModel<DeviceViewModel>
	{
		private ScanService _scanSrc;
		private readonly string _initialHeading;
		private string _errorToolTip;

		public DeviceStatusViewModel(IEnumerable<DeviceModel> devices, Cognex.CogNamer.Client.Attributes.CogNamerNetworkDeviceType type, OptionsViewModel options, Cognex.Launcher.Sdk.IFactory factory = null)
			: base(devices.Select(device => new DeviceViewModel(device)), type, options, factory)
		{
			_initialHeading = ViewModelSpecialStrings.DeviceStatus;
			// Scan results are reported through a Progress wrapper around UpdateDevice, so each
			// result is applied to the device list as it arrives.
			_scanSrc = new ScanService(GetNetworkService(), new Progress<DeviceModel>(UpdateDevice), ViewModelSpecialStrings.ScanInterval, UserCredentials);
		}

		public override string Heading => _initialHeading;

		public string ErrorToolTip
		{
			get => _errorToolTip;
			set => SetField(ref _errorToolTip, value);
		}

		public override async Task Initialize()
		{
			await base.Initialize();
			StartDiscovery();
		}

		/// <summary>
		/// Being async void, this lets Initialize return as soon as discovery starts rather than
		/// when it finishes.
		/// </summary>
		private async void StartDiscovery()
		{
			Message = Resources.DiscoveringDevices;
			using (OperationsInProgressIndicator.CreateOperation())
			{
				var devs = await ResolveDevices(Devices.Select(dev => dev.CreateModel()), new Progress<List<DeviceModel>>(UpdateDevices));
				if (devs.Any())
				{
					Message = Resources.ReadingDeviceInformation;
					// A single failed device is enough to set DevicesNotFound, which later appends
					// the warning to the scanning message.
					if (devs.Any(device => device.OperationError != null))
					{
						DevicesNotFound = true;
					}
					UpdateDevices(devs);
					Message = Resources.ScanningDevices;
					foreach (var dev in devs)
					{
						UpdateDevice(dev);
						if (dev.OperationError is null)
						{
							// Null once a reject has stopped the scan while discovery ran.
							_scanSrc?.AddDevice(dev);
						}
					}

					if (DevicesNotFound)
					{
						Message += Resources.SomeOfTheSelectedDevicesWereNotFoundOrErrors;
					}
				}
				else
				{
					Message = Resources.NoneOfTheSelectedDevicesWhereFoundPleaseCheck;
					DevicesNotFound = true;
				}
			}
		}

		protected override async Task OperationImplementation(INetworkService service)
		{
			await FinishOperation();
		}

		protected override async Task DoReject()
		{
			await FinishOperation();
		}

		/// <summary>
		/// While work is running, it is cancelled, waited for, and completed with false; otherwise
		/// the step completes with true. The primary operation that finishes is no such work.
		/// </summary>
		private async Task FinishOperation()
		{
			// Busy work is cancelled only when the primary operation is not the thing running.
			if (OperationsInProgressIndicator.IsBusy && PrimaryOperationStatus != SingleOperationStatus.OperatingRunning)
			{
				_cancelSrc.Cancel();
				_scanSrc?.Dispose();
				_scanSrc = null;
				await OperationsInProgressIndicator.WaitForComplete();
				Complete(false);
			}
			else
			{
				Complete(true);
			}
		}

		/// <summary>
		/// Each reported model updates at most one view model, the first whose Update accepts it; a
		/// model no view model accepts is dropped.
		/// </summary>
		private void UpdateDevices(List<DeviceModel> list)
		{
			foreach (var device in list)
			{
				foreach (var dev in Devices)
				{
					if (dev.Update(device))
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Stops at the first view model that accepts the model, so any later view model that could
		/// also match is left unchanged.
		/// </summary>
		private void UpdateDevice(DeviceModel device)
		{
			foreach (var dev in Devices)
			{
				if (dev.Update(device))
				{
					return;
				}
			}
		}
	}
}
