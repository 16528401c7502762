using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Cognex.Launcher.Sdk;
using Cognex.Mvvm;

namespace Cognex.Utilities.Controls.ViewModels
{
    /// <summary>
    /// The devices the application can switch to, as the app switcher window lists them in its grid.
    /// Accepting completes it with the selected device; rejecting completes it without one.
    /// </summary>
    public class AppSwitcherViewModel : StandaloneViewModel
    {
        private DeviceModel _selectedDevice;

        public AppSwitcherViewModel(IEnumerable<DeviceModel> devices)
        {
            Devices = new ObservableCollection<DeviceModel>(devices ?? new DeviceModel[0]);
            AcceptCommand = new DelegateCommand(() => Complete(true), () => SelectedDevice != null);
        }

        public ObservableCollection<DeviceModel> Devices { get; }

        public DeviceModel SelectedDevice
        {
            get => _selectedDevice;
            set
            {
                if (SetField(ref _selectedDevice, value))
                    AcceptCommand.RaiseCanExecuteChanged();
            }
        }

        public DelegateCommand AcceptCommand { get; }

        protected override Task DoReject()
        {
            SelectedDevice = null;
            Complete(false);
            return Task.CompletedTask;
        }
    }
}
