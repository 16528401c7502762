using System;
using System.Threading.Tasks;
using Cognex.Mvvm;

namespace Cognex.Utilities.Controls.ViewModels
{
    /// <summary>
    /// The network share (SMB) a device writes to, as the SMB window edits it: whether it is on,
    /// the share's UNC path and the account. Accepting needs a UNC path (\\server\share) while the
    /// share is on.
    /// </summary>
    public class ConfigureSmbViewModel : StandaloneViewModel
    {
        private bool _isEnabled;
        private string _sharePath = string.Empty;
        private string _userName = string.Empty;
        private string _password = string.Empty;

        public ConfigureSmbViewModel()
        {
            AcceptCommand = new DelegateCommand(() => Complete(true), () => IsValid);
        }

        public bool IsEnabled { get => _isEnabled; set => Set(ref _isEnabled, value); }
        public string SharePath { get => _sharePath; set => Set(ref _sharePath, (value ?? string.Empty).Trim()); }
        public string UserName { get => _userName; set => Set(ref _userName, value ?? string.Empty); }
        public string Password { get => _password; set => Set(ref _password, value ?? string.Empty); }

        public bool IsValid => !IsEnabled || IsUncPath(SharePath);

        public DelegateCommand AcceptCommand { get; }

        private static bool IsUncPath(string path) =>
            Uri.TryCreate(path, UriKind.Absolute, out var uri) && uri.IsUnc && uri.Segments.Length > 1;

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
