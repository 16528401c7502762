using System.Net;
using System.Threading.Tasks;
using Cognex.Mvvm;

namespace Cognex.Utilities.Controls.ViewModels
{
    /// <summary>
    /// The audit log settings of a device as the audit log window edits them: whether entries are
    /// forwarded, and the address and port of the server they go to. Accepting needs a valid
    /// address and a port from 1 to 65535 while forwarding is on.
    /// </summary>
    public class AuditLogViewModel : StandaloneViewModel
    {
        private bool _isForwardingEnabled;
        private string _address = string.Empty;
        private int _port;

        public AuditLogViewModel()
        {
            AcceptCommand = new DelegateCommand(() => Complete(true), () => IsValid);
        }

        public bool IsForwardingEnabled { get => _isForwardingEnabled; set => Set(ref _isForwardingEnabled, value); }
        public string Address { get => _address; set => Set(ref _address, (value ?? string.Empty).Trim()); }
        public int Port { get => _port; set => Set(ref _port, value); }

        public bool IsValid =>
            !IsForwardingEnabled || (IPAddress.TryParse(Address, out _) && Port >= IPEndPoint.MinPort + 1 && Port <= IPEndPoint.MaxPort);

        public DelegateCommand AcceptCommand { get; }

        private void Set<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string name = "")
        {
            if (SetField(ref field, value, name))
            {
                FirePropertyChanged(nameof(IsValid));
                AcceptCommand?.RaiseCanExecuteChanged();
            }
        }

        protected override Task DoReject()
        {
            Complete(false);
            return Task.CompletedTask;
        }
    }
}
