using System.Threading.Tasks;
using Cognex.CogNamer.Client;
using Cognex.Mvvm;
using Cognex.SupportUtility.Services;

namespace Cognex.SupportUtility.ViewModels
{
    /// <summary>
    /// The device the report is about. A designated device (host name or IP address) is resolved on the
    /// network; InitializationComplete is done once that lookup has ended.
    /// </summary>
    public class SelectDeviceViewModel : CompletableViewModel
    {
        public SelectDeviceViewModel(IMessageProvider messageProvider, string designatedDevice)
        {
            InitializationComplete = designatedDevice == null ? Task.CompletedTask : Task.Run(() =>
            {
                var device = System.Net.IPAddress.TryParse(designatedDevice, out var address)
                    ? CogNamerListener.ResolveDevice(address)
                    : CogNamerListener.ResolveDevice(designatedDevice);
                if (device == null)
                    messageProvider.ShowError("Select device", $"Device `{designatedDevice}` was not found");
                else
                    SelectedDevice = new DeviceViewModel(device);
            });
        }

        public Task InitializationComplete { get; }

        public DeviceViewModel SelectedDevice
        {
            get => GetBaggedField<DeviceViewModel>();
            set => SetBaggedField(value);
        }
    }
}
