/*
 * Runs an identify action for one device. Initialization starts a background discovery that
 * resolves the device and sends the results to ResolveProgress. If the device resolves, the status
 * shows the LED-flashing text and the primary command runs, which leads to OperationImplementation
 * calling the network service's Identify. Otherwise a not-found message is shown and the command
 * is not run. DoReject shares the cancellation source with Identify.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Common;
using Cognex.Extensions;
using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.Launcher.Controls.ViewModels.Properties;
using Cognex.Launcher.Sdk;
using Cognex.Mvvm;

namespace Cognex.Launcher.Controls.ViewModels
{
    /// <summary> The identify view-model which is used for identifying is a device reachable. </summary>
    public class IdentifyViewModel : BaseSingleDeviceActionViewModel<DeviceViewModel>
    {
        public IdentifyViewModel(DeviceModel device, Cognex.CogNamer.Client.Attributes.CogNamerNetworkDeviceType type, OptionsViewModel options, Cognex.Launcher.Sdk.IFactory factory = null)
            : base(new DeviceViewModel(device), type, options, factory)
        {
        }

        public override string Heading => Resources.IdentifyDevice;

        /// <inheritdoc />
        public override async Task Initialize()
        {
            await base.Initialize();

            // This call is not awaited, so Initialize returns once base initialization finishes
            // while discovery keeps running.
            this.DiscoverDevices();
        }

        /// <summary> Discovers the device identity. </summary>
        private async void DiscoverDevices()
        {
            Message = Resources.DiscoveringDevices;

            // The busy indicator ends when this block exits, so it covers resolving only and not
            // the identify command started below.
            using (OperationsInProgressIndicator.CreateOperation())
            {
                var resolvedDevices = await this.ResolveDevices(
                    new[] { this.Device.CreateModel() },
                    new Progress<List<DeviceModel>>(this.ResolveProgress));

                // if found any matching device, we should resolve it, because identifying is done by other connection type then resolving
                if (resolvedDevices.Any())
                {
                    Message = string.Format(Resources.DevicesLedsAreFlashingFormatString, this.Device.HostName);

                    // The final matches go through the same handler as the interim progress
                    // reports.
                    this.ResolveProgress(resolvedDevices);
                }
                else
                {
                    Message = string.Format(Resources._0WasNotFoundPleaseCheckYourNetworkConnection, this.Device.HostName);
                    this.DevicesNotFound = true;
                }
            }

            // The command re-checks whether it can run now that a device has resolved. It is then
            // invoked without awaiting its result.
            if (!this.DevicesNotFound)
            {
                ((BaseDelegateCommand)this.PrimaryOperationCommand).RaiseCanExecuteChanged();

                // trigger resolve op
                this.PrimaryOperationCommand.Invoke().IgnoreResult();
            }
        }

        /// <inheritdoc />
        protected override async Task OperationImplementation(INetworkService service)
        {
            await this.GetNetworkService().Identify(this.Device.CreateModel(), this._cancelSrc.Token);
        }

        /// <inheritdoc />
        protected override async Task DoReject()
        {
            // Cancelling the shared token stops an Identify call that is still running before the
            // action completes.
            this._cancelSrc.Cancel();
            base.Complete(true);
            await Task.CompletedTask;
        }
    }
}
