/*
 * Provides the command that opens the modal network management window. On each open, the adapter
 * list is rebuilt from the adapter source, each adapter wrapped together with the profile store
 * and configurator, and the window binds to this view model. Once the dialog closes, target
 * management is reset. The command's can-execute check reads a flag that is set while adapters are
 * listed.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using Cognex.Explorer.Common;
using Cognex.Explorer.Internal;
using Cognex.Explorer.NetworkInterface;
using Cognex.Explorer.Utilities;
using Cognex.Explorer.Views;

namespace Cognex.Explorer.ViewModels.Network
{
    internal class NetworkManagementViewModel : ViewModelBase, INetworkManagementViewModel
    {
        private readonly INetworkAdapters _networkAdapters;
        private readonly INetworkProfileStore _networkSettingsStore;
        private readonly INetworkConfigurator _networkConfigurator;
        private readonly ITargetManagement _targetManagement;
        /// <summary>
        /// Becomes true once at least one adapter has been listed, and gates OpenNetworkSettings
        /// through NetworkManagementCanOpenClicked.
        /// </summary>
        private bool _hasProfiles;
        private readonly ICommand _openNetworkSettings;
        private readonly ObservableCollection<NetworkAdapterViewModel> _networkAdapterList;

        public ICommand OpenNetworkSettings => _openNetworkSettings;

        public ObservableCollection<NetworkAdapterViewModel> NetworkAdapters => _networkAdapterList;

        private void UpdateNetworkAdapters()
        {
            // Clearing first means each open shows only the adapters reported now, with fresh view
            // models, instead of appending to the previous list.
            NetworkAdapters.Clear();
            foreach (var adapter in _networkAdapters.GetAdapters())
            {
                NetworkAdapters.Add(new NetworkAdapterViewModel(adapter, _networkSettingsStore, _networkConfigurator));
                _hasProfiles = true;
            }
        }

        private void NetworkManagementOpenClicked(object obj)
        {
            UpdateNetworkAdapters();

            var networkManagementWindow = new NetworkManagementWindow
            {
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                DataContext = this
            };
            try
            {
                // ShowDialog blocks until the window closes, so the reset below runs only after
                // the user is done with it.
                networkManagementWindow.ShowDialog();
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.ToString());
                MessageBox.Show(exception.Message, "Network Management", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            // Runs whether the dialog closed normally or threw, because the exception is caught
            // above.
            _targetManagement.Reset();
        }

        private bool NetworkManagementCanOpenClicked(object obj) => _hasProfiles;
    }
}
