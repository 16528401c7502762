/*
 * Backs the emulator general settings view: each offline key assignment is validated, refreshing
 * the error and IsValidKey together, and saving writes a changed key to the security key and then
 * to the registry, showing any reported failure in a message box.
 */
using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using Cognex.Explorer.Internal;

namespace Cognex.Explorer.ViewModels.Emulators
{
    internal class EmulatorGeneralSettingsViewModel : ViewModelBase
    {
        private readonly SecurityKey _securityKey;
        private readonly string _storedKey;
        private string _offlineKey;
        private string _offlineReference;
        private ICommand _saveCommand;
        private ICommand _navigateToPageCommand;

        public string OfflineKey
        {
            get => _offlineKey;
            set
            {
                RaiseAndSetIfChanged(ref _offlineKey, value);
                // Validation follows storing, so an invalid key is still kept; only the error
                // marks it.
                SetError(() => OfflineKey, _securityKey.IsValidKey(value) ? null : Strings.EmulatorSettings_InvalidKey);
                // IsValidKey is computed, so bindings need this notice to refresh.
                OnPropertyChanged("IsValidKey");
            }
        }

        public string OfflineReference
        {
            get => _offlineReference;
            set => RaiseAndSetIfChanged(ref _offlineReference, value);
        }

        public ICommand SaveCommand => _saveCommand ?? (_saveCommand = new RelayCommand<object>(Save));

        public ICommand NavigateToPageCommand => _navigateToPageCommand ?? (_navigateToPageCommand = new RelayCommand<object>(NavigateToPage));

        private static void NavigateToPage(object obj)
        {
            System.Diagnostics.Process.Start("https://support.example/");
        }

        public bool IsValidKey => _securityKey.IsValidKey(OfflineKey);

        private void Save(object obj)
        {
            // An unchanged key skips both SetKey and the registry write.
            if (_storedKey == OfflineKey)
            {
                return;
            }
            _securityKey.SetKey(OfflineKey);
            try
            {
                // A failure with a null error passes silently; otherwise the error is wrapped and
                // shown by the catch below.
                if (!_securityKey.SaveToRegistry(out var error) && error != null) throw new ApplicationException(error.Message, error);
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Strings.ConfigurationError, MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
    }
}
