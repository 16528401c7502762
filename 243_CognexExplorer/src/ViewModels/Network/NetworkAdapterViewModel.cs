/*
 * Presents one network adapter's read-only details and lets the user pick automatic (DHCP)
 * settings, fixed custom settings or a stored profile, then apply that choice. At construction,
 * stored profiles are loaded by filtering the profile store on this adapter's MAC address, and the
 * starting setting type comes from whether DHCP is enabled on the adapter. Picking the
 * stored-profile type while no profiles exist opens the custom settings dialog modally. If that
 * dialog saves a profile, the result is added and selected; otherwise the type is rolled back to
 * the prior value. Applying dispatches to the DHCP, custom or selected profile view model and then
 * clears the dirty flag.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cognex.Explorer.Internal;
using Cognex.Explorer.NetworkInterface;
using Cognex.Explorer.Utilities;
using Cognex.Explorer.Views;

namespace Cognex.Explorer.ViewModels.Network
{
    internal class NetworkAdapterViewModel : ViewModelBase
    {
        /// <summary>
        /// Profiles listed for this adapter. Entries come from the store for a matching MAC address
        /// and from dialogs that save a profile; RemoveProfile takes them out again.
        /// </summary>
        private readonly ObservableCollection<AdapterConfigurationViewModel> availableProfiles = new ObservableCollection<AdapterConfigurationViewModel>();

        private readonly INetworkAdapter networkAdapter;

        private readonly INetworkProfileStore networkProfileStore;
        private readonly INetworkConfigurator networkConfigurator;

        private CustomAdapterConfigurationProfileViewModel customProfile;
        private DHCPAdapterConfigurationProfileViewModel dhcpProfile;

        private AdapterConfigurationViewModel selectedProfile;

        /// <summary>
        /// Holds the setting type in force before the latest set of NetworkAdapterSettingTypeValue.
        /// dialog_Closed uses it to undo a switch to SavedProfile when the dialog closes without
        /// producing a profile.
        /// </summary>
        private NetworkAdapterSettingType priorNetworkAdapterSettings;
        private NetworkAdapterSettingType networkAdapterSettings;

        private bool networkAdapterSettingsAreDirty;

        /// <summary>
        /// True only while RemoveProfile runs, so a SelectedProfile change raised while the list
        /// empties does not open the custom dialog.
        /// </summary>
        private bool currentlyDeleting;

        /// <summary>
        /// One adapter of the network settings window (NetworkManagementViewModel lists them): its
        /// automatic and fixed settings, its stored profiles, and the setting type it has now.
        /// </summary>
        public NetworkAdapterViewModel(INetworkAdapter networkAdapter, INetworkProfileStore networkProfileStore, INetworkConfigurator networkConfigurator)
        {
            this.networkAdapter = networkAdapter;
            this.networkProfileStore = networkProfileStore;
            this.networkConfigurator = networkConfigurator;
            customProfile = new CustomAdapterConfigurationProfileViewModel(networkAdapter, networkProfileStore, networkConfigurator);
            dhcpProfile = new DHCPAdapterConfigurationProfileViewModel(networkAdapter, networkProfileStore, networkConfigurator);
            applyConfigurationCommand = new RelayCommand<object>(Apply);
            createNewConfigurationCommand = new RelayCommand<object>(AddNewConfiguration);
            deleteProfileCommand = new RelayCommand<AdapterConfigurationViewModel>(RemoveProfile);
            modifyProfileCommand = new RelayCommand<AdapterConfigurationViewModel>(EditProfile);
            // Profiles are loaded first, and AutoDetect writes the backing field directly, so the
            // initial setting type neither marks the adapter dirty nor opens a dialog.
            LoadNetworkProfileList();
            AutoDetect();
        }

        public string AdapterName
        {
            get
            {
                return networkAdapter.AdapterName;
            }
        }

        public string AdapterAddress
        {
            get
            {
                return networkAdapter.Address.ToString();
            }
        }

        public string AdapterSubnetMask
        {
            get
            {
                return networkAdapter.SubnetMask.ToString();
            }
        }

        public string AdapterMacAddress
        {
            get
            {
                return networkAdapter.MacAddress;
            }
        }

        public string AdapterDHCPstatus
        {
            get
            {
                return networkAdapter.DHCPEnabled
                    ? Strings.Enabled
                    : Strings.Disabled;
            }
        }

        public IEnumerable<AdapterConfigurationViewModel> AvailableProfiles
        {
            get { return availableProfiles; }
        }

        public ICommand CreateNewConfigurationCommand              { get { return createNewConfigurationCommand; } }
        public ICommand ApplyConfigurationCommand   { get { return applyConfigurationCommand; } }
        public ICommand DeleteProfile                   { get { return deleteProfileCommand; } }
        public ICommand ModifyProfile           { get { return modifyProfileCommand; } }



        /// <summary>
        /// Example: going from Dhcp to SavedProfile with zero profiles stores Dhcp as prior and
        /// opens the dialog. If no profile is saved, dialog_Closed sets Dhcp back through this
        /// setter, which records SavedProfile as prior.
        /// </summary>
        public NetworkAdapterSettingType NetworkAdapterSettingTypeValue
        {
            get
            {
                return networkAdapterSettings;
            }
            set
            {
                // Set on every assignment, even when the new value equals the current one.
                NetworkAdapterSettingsDirty = true;
                priorNetworkAdapterSettings = networkAdapterSettings;
                networkAdapterSettings = value;
                if (networkAdapterSettings == NetworkAdapterSettingType.SavedProfile)
                {
                    if (availableProfiles.Count == 0)
                    {
                        ConfigureCustomNetworkSettings();
                    }
                }
                OnPropertyChanged();
            }
        }
        public AdapterConfigurationViewModel SelectedProfile
        {
            get
            {
                return selectedProfile;
            }
            set
            {
                // Marks the adapter dirty even when the selection is cleared to null.
                NetworkAdapterSettingsDirty = true;
                selectedProfile = value;

                // The deletion guard keeps RemoveProfile from opening the dialog when the list it
                // just emptied pushes a new selection.
                if (NetworkAdapterSettingTypeValue == NetworkAdapterSettingType.SavedProfile && availableProfiles.Count == 0 && !currentlyDeleting)
                {
                    ConfigureCustomNetworkSettings();
                }

                OnPropertyChanged();
            }
        }


        public bool NetworkAdapterSettingsDirty
        {
            get { return networkAdapterSettingsAreDirty; }
            set
            {
                networkAdapterSettingsAreDirty = value;
                OnPropertyChanged();
            }
        }

        #region Commands
        readonly ICommand applyConfigurationCommand;
        readonly ICommand createNewConfigurationCommand;
        readonly ICommand deleteProfileCommand;
        readonly ICommand modifyProfileCommand;
        #endregion

        #region Private Methods
        /// <summary>
        /// ShowDialog returns only after the window closes, so dialog_Closed runs synchronously
        /// here with the finished dialog as sender.
        /// </summary>
        private void ConfigureCustomNetworkSettings()
        {
            var dialog = ShowCustomNetworkSettingsDialog(customProfile);
            dialog_Closed(dialog, EventArgs.Empty);
        }


        void Apply(object obj)
        {
            SubmitNetworkSettings();
        }

        void dialog_Closed(object sender, EventArgs e)
        {
            var dialog = sender as NetworkAdapterSettingsWindow;
            if (dialog == null)
                return;

            dialog.Closed -= new EventHandler(dialog_Closed);

            // The cast requires ResultViewModel to be an AdapterConfigurationViewModel; any other
            // type throws InvalidCastException.
            var dialogViewModel = (AdapterConfigurationViewModel)dialog.ResultViewModel;

            // Only a result that is both marked save-as-profile and actually saved becomes a list
            // entry. Because the list is no longer empty, the SelectedProfile setter will not
            // reopen the dialog.
            if (dialogViewModel.SaveAsProfile && dialogViewModel.IsSaved)
            {
                availableProfiles.Add(dialogViewModel);
                SelectedProfile = dialogViewModel;
                return;
            }

            // The dialog produced no profile and the list is still empty, so SavedProfile cannot
            // be honoured and the previous type is restored.
            if (availableProfiles.Count == 0 && NetworkAdapterSettingTypeValue == NetworkAdapterSettingType.SavedProfile)
                NetworkAdapterSettingTypeValue = priorNetworkAdapterSettings;
        }
        #endregion

        private void SubmitNetworkSettings()
        {
            // With SavedProfile but no selection or no profiles, nothing is applied, yet the dirty
            // flag is still cleared below.
            switch (NetworkAdapterSettingTypeValue)
            {
                case NetworkAdapterSettingType.Dhcp:
                    dhcpProfile.ApplySettings();
                    break;
                case NetworkAdapterSettingType.Custom:
                    customProfile.ApplySettings();
                    break;
                case NetworkAdapterSettingType.SavedProfile:
                    if (availableProfiles.Count > 0 && selectedProfile != null)
                        selectedProfile.ApplySettings();
                    break;
            }
            NetworkAdapterSettingsDirty = false;
        }
        void AddNewConfiguration(object obj)
        {
            ConfigureCustomNetworkSettings();
        }

        private void RemoveProfile(AdapterConfigurationViewModel profile)
        {
            currentlyDeleting = true;

            try
            {
                // now get it out of the profile store
                this.availableProfiles.Remove(profile);
                networkProfileStore.Remove(profile.ProfileName);
                // Deleting the last profile while SavedProfile is active falls back to Custom
                // through the property. This marks the adapter dirty without opening the dialog,
                // because the dialog branch only handles SavedProfile.
                if (networkAdapterSettings == NetworkAdapterSettingType.SavedProfile && availableProfiles.Count == 0)
                {
                    NetworkAdapterSettingTypeValue = NetworkAdapterSettingType.Custom;
                }
            }
            finally
            {
                currentlyDeleting = false;
            }
        }
        private void LoadNetworkProfileList()
        {
            IEnumerable<NetworkProfile> profiles = networkProfileStore.GetProfiles();

            // Matching is plain string equality on the MAC address, so a profile stored with
            // different case or separators is not listed.
            foreach (var profile in profiles.Where(profile => profile.MacAddress == AdapterMacAddress))
            {
                AddProfileFromDatabase(profile);
            }
        }

        void AddProfileFromDatabase(NetworkProfile profile)
        {
            AdapterConfigurationViewModel viewModel;
            viewModel = new AdapterConfigurationViewModel(networkAdapter, networkProfileStore, networkConfigurator);
            viewModel.LoadProfile(profile);
            availableProfiles.Add(viewModel);
        }

        private void AutoDetect()
        {
            // Writes the field rather than the property, so no dirty flag, prior value or change
            // notification is produced.
            networkAdapterSettings = networkAdapter.DHCPEnabled ? NetworkAdapterSettingType.Dhcp : NetworkAdapterSettingType.Custom;
        }
        private Window ShowCustomNetworkSettingsDialog(AdapterConfigurationViewModel adapterViewModel)
        {
            // Owning the dialog by the main window keeps it centred over that window while it is
            // modal.
            var w = new NetworkAdapterSettingsWindow(adapterViewModel)
            {
                Owner=Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };


            w.ShowDialog();
            return w;
        }

        private void networkAdapterSettingsDialog_Closed(object sender, EventArgs e)
        {
            var w = sender as NetworkAdapterSettingsWindow;
            // An edit dialog closed without saving leaves the list untouched.
            if (w == null || !w.ResultViewModel.IsSaved)
                return;

            w.Closed -= networkAdapterSettingsDialog_Closed;

            // Once saved, the edited entry is replaced by the dialog's result, which is appended
            // at the end rather than put back at its old index.
            var idx = availableProfiles.IndexOf((AdapterConfigurationViewModel)w.OriginalViewModel);

            // The edited original must still be in the list; otherwise IndexOf gives -1 and
            // RemoveAt throws ArgumentOutOfRangeException.
            availableProfiles.RemoveAt(idx);
            availableProfiles.Add((AdapterConfigurationViewModel)w.ResultViewModel);
        }
        /// <summary>
        /// Uses the same synchronous show-then-handle pattern as ConfigureCustomNetworkSettings. It
        /// does not change the selection or the dirty flag itself.
        /// </summary>
        private void EditProfile(AdapterConfigurationViewModel viewModel)
        {
            var dialog = ShowCustomNetworkSettingsDialog(viewModel);
            networkAdapterSettingsDialog_Closed(dialog, EventArgs.Empty);
        }
    }
}
