/*
 * Identifies a single device: it first resolves the device on the network, then, if it was found,
 * runs the primary operation by itself, which asks the network service to identify the device. The
 * shared cancellation source links the identify call to rejection, so rejecting stops a pending
 * identify and completes the action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Extensions;
using Cognex.Mvvm;
using Cognex.Utilities.Controls.ViewModels.Properties;
using Cognex.Utilities.Sdk;

namespace Cognex.Utilities.Controls.ViewModels
{
    public class IdentifyViewModel : BaseSingleDeviceActionViewModel<DeviceViewModel>
    {
        public async override Task Initialize()
        {
            await base.Initialize();

            // Not awaited, so Initialize returns while discovery is still running.
            DevicesInProgress();
        }

        private async void DevicesInProgress()
        {
            Message = (string)Resources.DiscoveringDevices;

            using (var service = this.OperationsInProgressIndicator.CreateOperation())
            {
                var newDeviceModels = await ResolveDevices(new[] { Device.CreateModel() },
                    new Progress<List<DeviceModel>>(ResolveProgress));

                // An empty result sets DevicesNotFound, which later stops the primary operation
                // from running.
                if (!newDeviceModels.Any())
                {
                    Message = string.Format(Resources._0WasNotFoundPleaseCheckYourNetworkConnection,
                        Device.HostName);
                    DevicesNotFound = true;
                }

                else
                {
                    Message = string.Format(Resources.DevicesLedsAreFlashingFormatString, Device.HostName);
                    ResolveProgress(newDeviceModels);
                }
            }

            if (!DevicesNotFound)
            {
                // Command state is refreshed before invoking, so the command reflects the finished
                // discovery.
                PrimaryOperationCommand.RaiseCanExecuteChanged();
                // Started without waiting for its result.
                PrimaryOperationCommand.Invoke().IgnoreResult();
            }
        }

        protected async override Task OperationImplementation(INetworkService service)
        {
            await GetNetworkService().Identify(Device.CreateModel(), _cancelSrc.Token);
        }
        
        /// <summary>
        /// Cancels execution of this action
        /// </summary>
        protected async override Task DoReject()
        {
            // Cancels the token passed to Identify.
            _cancelSrc.Cancel();
            Complete(true);
            await Task.CompletedTask;
        }
        
        public override string Heading => Resources.DevicesBrowserViewModelIdentifyDevice;
    }
}
