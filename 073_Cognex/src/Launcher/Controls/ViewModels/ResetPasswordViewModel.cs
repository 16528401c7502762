using Cognex.Extensions;
using Cognex.Launcher.Controls.ViewModels.Properties;
using Cognex.Launcher.Sdk;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Cognex.Launcher.Controls.ViewModels
{
    /// <summary>
    /// Resets the administrator password of the selected devices (written from its window and the action factory,
    /// after its sibling ResetToFactoryDefaultsViewModel): finds the devices, then sends each found one the reset.
    /// </summary>
    public class ResetPasswordViewModel : BaseMultiDeviceActionViewModel<DeviceViewModel>
    {
        public ResetPasswordViewModel(IEnumerable<DeviceModel> devices, Cognex.CogNamer.Client.Attributes.CogNamerNetworkDeviceType type, OptionsViewModel options, Cognex.Launcher.Sdk.IFactory factory = null)
            : base(devices.Select(device => new DeviceViewModel(device)), type, options, factory)
        {
        }

        public override string Heading => ViewModelSpecialStrings.ResetPassword;

        public override async Task Initialize()
        {
            await base.Initialize();
            PrepareDevices();
        }

        private async void PrepareDevices()
        {
            Message = Resources.DiscoveringDevices;
            using (OperationsInProgressIndicator.CreateOperation())
            {
                Devices.ForEach(device => device.ViewModelStatus = Resources.SearchingForDevice);
                var models = await ResolveDevices(Devices.Select(device => device.CreateModel()), new Progress<List<DeviceModel>>(ResolveProgress));
                ResolveProgress(models);
                if (models.Any())
                {
                    Message = ViewModelSpecialStrings.ResetPasswordOfTheseDevices;
                    if (models.Any(device => device.OperationError != null))
                    {
                        Message = string.Concat(Message, Resources.SomeOfTheSelectedDevicesWereNotFoundOrErrors);
                        DevicesNotFound = true;
                    }
                }
                else
                {
                    Message = Resources.NoneOfTheSelectedDevicesWhereFoundPleaseCheck;
                    DevicesNotFound = true;
                }
            }
            PrimaryOperationCommand.RaiseCanExecuteChanged();
        }

        protected override bool CanDoOperation()
        {
            return Devices.Any(device => !device.HasError) && base.CanDoOperation();
        }

        protected override async Task OperationImplementation(INetworkService service)
        {
            Message = Resources.Resetting;
            Devices.ForEach(device => device.OperationStarted = true);
            var resets = Devices.Select(device => device.CreateModel()).Where(model => model.OperationError == null)
                .Select(model => Task.Run(() => service.ResetPassword(model, new Progress<DeviceModel>(UpdateDeviceViewModel), _cancelSrc.Token, false)))
                .ToList();
            while (resets.Any())
            {
                var done = await Task.WhenAny(resets);
                resets.Remove(done);
                UpdateDeviceViewModel(done.Result);
            }
            RefreshRequired = true;
            Message = Devices.Any(device => device.HasError) ? Resources.GenericMultiDeviceFailure : Resources.ResetCompleted;
        }

        private void UpdateDeviceViewModel(DeviceModel model)
        {
            foreach (var device in Devices)
            {
                if (device.Update(model))
                    break;
            }
        }
    }
}
