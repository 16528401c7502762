/*
 * Edits the address settings of one network adapter, then applies them or stores them as a named
 * profile. The adapter supplies the read-only name, description and MAC address, while the IP
 * address, subnet mask, profile name and the DHCP and save flags are plain fields. The save
 * command may write a profile to the store, then marks the edit as saved and closes the window
 * passed to it. ApplySettings pushes either DHCP or the static address to the configurator, and
 * LoadProfile fills the fields from a stored profile for the same adapter.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using Cognex.Explorer.Internal;
using Cognex.Explorer.NetworkInterface;
using Cognex.Explorer.Utilities;

namespace Cognex.Explorer.ViewModels.Network
{
    internal class AdapterConfigurationViewModel : ViewModelBase
    {
        private readonly INetworkAdapter adapter;
        private ICommand onSaveCommand;
        private readonly INetworkProfileStore profileStore;
        private readonly INetworkConfigurator networkConfigurator;
        private string newIpAddress;
        private string newSubnetMask;
        private string profileName;
        private bool saveAsProfile;
        private bool isDhcpEnabled;
        /// <summary>
        /// Always false here, since the field is readonly and set nowhere else; a derived class can
        /// change the answer only by overriding IsSaveProfileAllowed.
        /// </summary>
        private readonly bool isSaveProfileAllowed = false;
        private bool isSaved;

        /// <summary>
        /// Settings of one adapter; a profile saved from them goes to the profile store and is applied
        /// through the configurator (NetworkAdapterViewModel makes one for each stored profile).
        /// </summary>
        public AdapterConfigurationViewModel(INetworkAdapter adapter, INetworkProfileStore profileStore, INetworkConfigurator networkConfigurator)
        {
            this.adapter = adapter;
            this.profileStore = profileStore;
            this.networkConfigurator = networkConfigurator;
        }

        /// <summary>
        /// A copy to edit in the settings window (NetworkAdapterSettingsWindow keeps the original).
        /// </summary>
        public AdapterConfigurationViewModel(AdapterConfigurationViewModel viewModel)
            : this(viewModel.adapter, viewModel.profileStore, viewModel.networkConfigurator)
        {
            // The chained constructor gives the copy the same adapter, store and configurator as
            // the source, and only the editable values are copied here. isSaved is not copied, so
            // the copy starts unsaved until its own save command runs.
            newIpAddress = viewModel.newIpAddress;
            newSubnetMask = viewModel.newSubnetMask;
            profileName = viewModel.profileName;
            saveAsProfile = viewModel.saveAsProfile;
            isDhcpEnabled = viewModel.isDhcpEnabled;
        }

        public string DeviceName
        {
            get
            {
                return adapter.AdapterName;
            }        
        }

        public string Device
        {
            get
            {
                return adapter.Description;
            }
            
        }

        public string MacAddress
        {
            get
            {
                return adapter.MacAddress;

            }
           
        }

        public string NewIpAddress
        {
            get { return newIpAddress; }
            set
            {
                newIpAddress = value;
            }
        }

        public string NewSubnetMask
        {
            get { return newSubnetMask; }
            set
            {
                newSubnetMask = value;
            }
        }

        public string ProfileName
        {
            get { return profileName; }
            set
            {
                profileName = value;
            }
        }

        public bool SaveAsProfile
        {
            get { return saveAsProfile; }
            set
            {
                saveAsProfile = value;
            }
        }

        public bool IsDhcpEnabled
        {
            get { return isDhcpEnabled; }
            set
            {
                isDhcpEnabled = value;
            }
        }

        public virtual bool IsSaveProfileAllowed
        {
            get { return isSaveProfileAllowed; }
        }

        public ICommand OnSaveCommand
        {
            get
            {
                // The command is created on first use and cached, so every read returns the same
                // instance.
                return onSaveCommand ?? (onSaveCommand = new RelayCommand<Window>(
                    window =>
                    {
                        // A profile is written only when the save flag is set, a store exists and
                        // IsSaveProfileAllowed is true. With the base value of false, nothing is
                        // stored, but the edit is still marked saved and the window is still
                        // closed.
                        if (SaveAsProfile)
                        {
                            if (profileStore != null && IsSaveProfileAllowed)
                            {
                                // The profile takes this adapter and the current name and address
                                // fields. The DHCP flag is not set on it here.
                                var newProfile = new NetworkProfile(this.adapter, this.ProfileName);
                                newProfile.IPAddress = this.NewIpAddress;
                                newProfile.SubnetMask = this.NewSubnetMask;
                                profileStore.SaveProfile(newProfile);
                            }
                        }
                        IsSaved = true;
                        // The window comes from the command parameter. With a null parameter this
                        // call throws after IsSaved is already true.
                        window.Close();
                    }));
            }
        }

        /// <summary>
        /// Only the save command sets this, always to true, and nothing sets it back to false.
        /// </summary>
        internal bool IsSaved { get => isSaved; private set => isSaved = value; }

        public void ApplySettings()
        {
            // When DHCP is on, NewIpAddress and NewSubnetMask are not used at all.
            if (IsDhcpEnabled)
            {
                networkConfigurator.SetDhcp(adapter);
            }
            else
            {
                networkConfigurator.SetStaticAddress(adapter, NewIpAddress, NewSubnetMask);
            }
        }

        public void LoadProfile(NetworkProfile descriptor)
        {
            // A profile belongs to one adapter by MAC address. On a mismatch this throws before
            // any field changes, so the values stay as they were. Loading never touches
            // IsDhcpEnabled or SaveAsProfile.
            if (descriptor.MacAddress != adapter.MacAddress)
            {
                throw new ApplicationException("Cannot load the selected profile for this adapter; mismatch in mac address");
            }

            NewIpAddress = descriptor.IPAddress;
            NewSubnetMask = descriptor.SubnetMask;
            ProfileName = descriptor.ProfileName;
        }
    }
}
