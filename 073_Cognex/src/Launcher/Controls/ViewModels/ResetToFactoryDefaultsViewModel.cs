/*
 * Resets a group of devices to factory defaults. Initialize runs the base setup and then starts a
 * pass that is not awaited. That pass resolves the devices on the network, marks each one as ready
 * or in error, and asks for credentials. The primary operation starts one background factory reset
 * for each resolved device without an error. Each result is applied to the matching device view
 * model as that reset finishes, while Message and the per-device status strings report progress.
 */
using Cognex.Extensions;
using Cognex.Launcher.Controls.ViewModels.Properties;
using Cognex.Launcher.Sdk;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace Cognex.Launcher.Controls.ViewModels
{
    public class ResetToFactoryDefaultsViewModel : BaseMultiDeviceActionViewModel<DeviceViewModel>
    {
        public ResetToFactoryDefaultsViewModel(IEnumerable<DeviceModel> devices, Cognex.CogNamer.Client.Attributes.CogNamerNetworkDeviceType type, OptionsViewModel options, Cognex.Launcher.Sdk.IFactory factory = null)
            : base(devices.Select(device => new DeviceViewModel(device)), type, options, factory)
        {
        }

        /// <summary>
        /// Set by the credential prompt. When false, every reset is sent an empty NetworkCredential
        /// instead of UserCredentials.
        /// </summary>
        private bool _useCredentials;

        private readonly string _heading = Resources.ResetToFactoryDefault;
        public override string Heading => _heading;

        public override async Task Initialize()
        {
            await base.Initialize();

            // The method is async void, so Initialize returns before resolution finishes, and its
            // exceptions never reach the caller's await.
            PrepareDevicesForReset();
        }

        private async void PrepareDevicesForReset()
        {
            Message = Resources.DiscoveringDevices;

            using (OperationsInProgressIndicator.CreateOperation())
            {
                Devices.ForEach(device => device.ViewModelStatus = Resources.SearchingForDevice);

                var devModels = await ResolveDevices(Devices.Select(devVm => devVm.CreateModel()), new Progress<List<DeviceModel>>(this.ResolveProgress));
                if (devModels.Any())
                {
                    Message = Resources.ResetTheseDevicesToTheFactoryDefaults;
                    // One failed device is enough to extend the message and set DevicesNotFound,
                    // and that flag also keeps the final ready message from replacing this text.
                    if (devModels.Any(device => device.OperationError != null))
                    {
                        Message = string.Concat(Message, Resources.SomeOfTheSelectedDevicesWereNotFoundOrErrors);

                        Message = $"{Message}{Resources.TheseWillNotBeRestarted}";

                        DevicesNotFound = true;
                    }

                    Devices.ForEach(device =>
                    {
                        // Only devices still showing the searching status are moved to ready, so
                        // any status set by resolution progress is kept.
                        if (!device.HasError && device.ViewModelStatus == Resources.SearchingForDevice)
                            device.ViewModelStatus = Resources.ReadyToResetToFactoryDefaults;
                    });

                    ResolveProgress(devModels);

                    // This single answer decides, for every device, whether UserCredentials is
                    // sent.
                    _useCredentials =
                        await this.PromptForCredentials(Resources.ProvideCredentialsForFactoryReset,
                            Devices.First());
                }
                else
                {
                    Message = Resources.NoneOfTheSelectedDevicesWhereFoundPleaseCheck;
                    DevicesNotFound = true;
                }
            }

            if (!DevicesNotFound)
                Message = Resources.ReadyToResetTheDevicesToTheFactoryDefault;
            // Whether the command can run depends on device errors, which resolution has just
            // changed.
            PrimaryOperationCommand.RaiseCanExecuteChanged();
        }

        protected override bool CanDoOperation()
        {
            // Besides the base conditions, at least one device must be free of errors.
            return Devices.Any(dev => !dev.HasError) && base.CanDoOperation();
        }

        protected override async Task OperationImplementation(INetworkService service)
        {
            Message = Resources.Resetting;

            Devices.ForEach(device =>
            {
                device.OperationStarted = true;
            });

            var activeResetTasks = ResetDevices(service);

            // Results are handled in the order they finish. For example, with three resets where
            // the second finishes first, the second device is updated at once and the loop then
            // waits on the remaining two.
            while (activeResetTasks.Any())
            {
                var completedTask = await Task.WhenAny(activeResetTasks);
                activeResetTasks.Remove(completedTask);
                // Reading Result on a faulted task throws an AggregateException, which ends this
                // loop.
                UpdateDeviceViewModel(completedTask.Result);
            }

            Devices.ForEach(device =>
            {
                if (device.HasError == false)
                    device.ViewModelStatus = Resources.ResetToFactoryDefault;
            });
            RefreshRequired = true;

            Message = Devices.Any(device => device.HasError) == false ? Resources.ResetCompleted : Resources.GenericMultiDeviceFailure;
        }

        /// <summary>
        /// Models that already carry an OperationError get no task, so those devices are never
        /// reset.
        /// </summary>
        private List<Task<DeviceModel>> ResetDevices(INetworkService service) =>
            Devices.Select(devVm => devVm.CreateModel()).Where(dev => dev.OperationError == null).Select(device =>
                Task.Run(() => service.FactoryReset(device,
                    _useCredentials ? UserCredentials : new NetworkCredential(),
                    new Progress<DeviceModel>(this.UpdateDeviceViewModel),
                    _cancelSrc.Token, false))).ToList();

        private void UpdateDeviceViewModel(DeviceModel model)
        {
            // Update reports whether the device accepted the model, and the search stops at the
            // first device that does.
            foreach (var device in Devices)
            {
                if (device.Update(model))
                    break;
            }
        }

    }
}
