using System.Threading.Tasks;
using Cognex.Mvvm;

namespace Cognex.Utilities.Controls.ViewModels
{
    /// <summary>
    /// Takes a new IP licence key for one device: the window shows the device's serial number and
    /// host name and lets the user type the key. Accepting (only with a key typed) completes it
    /// with the trimmed key in <see cref="NewIpLicense"/>.
    /// </summary>
    public class IpLicensingViewModel : StandaloneViewModel
    {
        private string _newIpLicense = string.Empty;

        public IpLicensingViewModel(string serialNumber, string hostName)
        {
            SerialNumber = serialNumber;
            HostName = hostName;
            AcceptCommand = new DelegateCommand(() => Complete(true), () => HasLicense);
        }

        public string SerialNumber { get; }

        public string HostName { get; }

        public string NewIpLicense
        {
            get => _newIpLicense;
            set
            {
                if (SetField(ref _newIpLicense, (value ?? string.Empty).Trim()))
                {
                    FirePropertyChanged(nameof(HasLicense));
                    AcceptCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public bool HasLicense => NewIpLicense.Length > 0;

        public DelegateCommand AcceptCommand { get; }

        protected override Task DoReject()
        {
            Complete(false);
            return Task.CompletedTask;
        }
    }
}
