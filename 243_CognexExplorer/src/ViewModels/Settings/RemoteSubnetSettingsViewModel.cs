/*
 * Backs a settings page that lists remote subnets, lets the user add, edit and remove them through
 * a modal dialog, and writes them to the settings store. The list is loaded from the store on
 * first read of RemoteSubnets, with each stored record turned into a dialog view model. Save turns
 * the view models back into records and then resets target management, while Cancel drops unsaved
 * changes by reloading from the store. Adding and editing both open ManageRemoteSubnetView and
 * change the list only when its OK event fires. The selected entry is what edit and remove act on.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cognex.Explorer.CogNamer;
using Cognex.Explorer.Internal;
using Cognex.Explorer.Internal.TypeExtensions;
using Cognex.Explorer.Properties;
using Cognex.Explorer.Utilities;
using Cognex.Explorer.Views.Settings;

namespace Cognex.Explorer.ViewModels.Settings
{
    internal class RemoteSubnetSettingsViewModel : ViewModelBase, IRemoteSubnetSettingsViewModel, ISettingsViewModel
    {
        readonly ITargetManagement _targetManagement;

        readonly ISettingsStore _settingsStore;
        /// <summary>
        /// Stays null until RemoteSubnets is first read, and is replaced as a whole by Cancel.
        /// </summary>
        ObservableCollection<IManageRemoteSubnetViewModel> _remoteSubnets;
        IManageRemoteSubnetViewModel _currentRemoteSubnet;
        ICommand _addRemoteSubnetCommand;
        ICommand _editSelectedRemoteSubnetCommand;
        ICommand _removeSelectedRemoteSubnetCommand;

        public ICommand AddRemoteSubnetCommand => _addRemoteSubnetCommand ??
                                                  (_addRemoteSubnetCommand =
                                                      new RelayCommand<object>(x =>
                                                          ShowRemoteSubnetDialog(x)));

        public IManageRemoteSubnetViewModel CurrentRemoteSubnet
        {
            get => _currentRemoteSubnet;
            set
            {
                // RemoteSubnetIsSelected is derived from the selection, so its change is raised
                // only when the selection really changed.
                if (_currentRemoteSubnet != value)
                    if (RaiseAndSetIfChanged(ref _currentRemoteSubnet, value)) RaisePropertyChanged(() => RemoteSubnetIsSelected);
            }
        }

        public string DisplayName => Cognex.Explorer.Properties.Strings.NetworkSettingsView_Header;

        public ICommand EditSelectedRemoteSubnetCommand => _editSelectedRemoteSubnetCommand ??
                                                           (_editSelectedRemoteSubnetCommand =
                                                               new RelayCommand<object>(x =>
                                                                   EditRemoteSubnetDialog(x)));

        public bool RemoteSubnetIsSelected => _currentRemoteSubnet != null;

        public ObservableCollection<IManageRemoteSubnetViewModel> RemoteSubnets
        {
            // Loads from the store lazily on first access, so the store is not queried until the
            // list is bound or saved.
            get => _remoteSubnets ?? (_remoteSubnets = LoadRemoteSubnets());
            set
            {
                RaiseAndSetIfChanged(ref _remoteSubnets, value);
            }
        }

        /// <summary>
        /// The command parameter is ignored; removal always targets the current selection.
        /// </summary>
        public ICommand RemoveSelectedRemoteSubnetCommand => _removeSelectedRemoteSubnetCommand ??
                                                             (_removeSelectedRemoteSubnetCommand =
                                                                 new RelayCommand<IManageRemoteSubnetViewModel>(x =>
                                                                     RemoveCurrentRemoteSubnet()));

        void UpdateRemoteSubnet(object sender, RoutedEventArgs e)
        {
            IManageRemoteSubnetViewModel remoteSubnetViewModel = (sender as ManageRemoteSubnetView)?.DataContext as IManageRemoteSubnetViewModel;
            // The dialog edited the list's own instance in place. Removing and re-adding it raises
            // collection change notifications so the list redraws, which moves the entry to the
            // end.
            if (remoteSubnetViewModel != null && RemoteSubnets.Contains(remoteSubnetViewModel))
            {
                RemoteSubnets.Remove(remoteSubnetViewModel);
                RemoteSubnets.Add(remoteSubnetViewModel);
            }
            (sender as ManageRemoteSubnetView)?.Close();
        }

        void NewRemoteSubnet(object sender, RoutedEventArgs e)
        {
            IManageRemoteSubnetViewModel remoteSubnetViewModel = (sender as ManageRemoteSubnetView)?.DataContext as IManageRemoteSubnetViewModel;
            if (remoteSubnetViewModel != null)
            {
                // A new entry joins the list only on OK; if the dialog closes any other way, its
                // fresh view model is simply dropped.
                RemoteSubnets.Add(remoteSubnetViewModel);
            }
            (sender as ManageRemoteSubnetView)?.Close();
        }

        void ShowRemoteSubnetDialog(object current)
        {
            // A new subnet starts with the default string in every text field and is active.
            var dialog = new ManageRemoteSubnetView
            {
                DataContext = new ManageRemoteSubnetViewModel
                {
                    Address = Strings.Default,
                    Mask = Strings.Default,
                    Name = Strings.Default,
                    IsActive = true
                }
            };
            dialog.OkButtonClicked += NewRemoteSubnet;
            dialog.ShowDialog();
        }

        void EditRemoteSubnetDialog(object current)
        {
            // The dialog is bound to the selected instance itself, not to a copy.
            var dialog = new ManageRemoteSubnetView {DataContext = CurrentRemoteSubnet};
            dialog.OkButtonClicked += UpdateRemoteSubnet;
            dialog.ShowDialog();
        }

        void RemoveCurrentRemoteSubnet()
        {
            // Does nothing when no entry is selected.
            if (_currentRemoteSubnet != null) RemoteSubnets.Remove(_currentRemoteSubnet);
        }

        public void Save()
        {
            // Select is deferred, so the records are built only when SaveRemoteSubnets enumerates
            // them.
            IEnumerable<RemoteSubnet> remoteSubnets = RemoteSubnets.Select(p => new RemoteSubnet
            {
                IPAddressJsonProperty = p.Address,
                IsActive = p.IsActive,
                MaskJsonProperty = p.Mask,
                Name = p.Name
            });
            _settingsStore.SaveRemoteSubnets(remoteSubnets);
            // Reset runs only after the new subnet list has been handed to the store.
            _targetManagement.Reset();
        }

        public void Cancel()
        {
            // Assigning new instances through the setter raises a property change, so bindings
            // switch to the reloaded list and unsaved additions, removals and edits are lost.
            RemoteSubnets = LoadRemoteSubnets();
        }

        private ObservableCollection<IManageRemoteSubnetViewModel> LoadRemoteSubnets()
        {
            var rSubnet = this._settingsStore.GetRemoteSubnets();
            var remoteSubnets = new ObservableCollection<IManageRemoteSubnetViewModel>();
            // A null result from the store yields an empty list rather than null.
            if (rSubnet != null)
            {
                IEnumerable<ManageRemoteSubnetViewModel> remoteSubnetViewModels = rSubnet.Select(p => new ManageRemoteSubnetViewModel
                {
                    Address = p.IPAddressJsonProperty,
                    IsActive = p.IsActive,
                    Mask = p.MaskJsonProperty,
                    Name = p.Name
                });
                remoteSubnets.AddRange(remoteSubnetViewModels);
            }
            return remoteSubnets;
        }
    }
}
