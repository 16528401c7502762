/*
 * Loads one device's multi-system sync configuration into bindable properties and a child-device
 * collection, lets the user edit it, and writes it back to the device. Initialize creates the
 * service and runs GetConfig, which fetches the data through the controller and copies it into the
 * view through SetMultiSystemConfigView. SetConfig goes the other way: it builds a fresh
 * SyncGroupDeviceConfig on the service from the current property values and sends it. Progress,
 * success and failure messages all pass through FormatPrefixStatus, which updates both the
 * progress indicator and OperationStatus.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Extensions;
using Cognex.Foundations.Mvvm.Common;
using Cognex.Mvvm;
using Cognex.Utilities.Sdk;
using Cognex.Utilities.Sdk.InSightController;
using Cognex.Utilities.Controls.ViewModels.Properties;
using static Cognex.Utilities.Sdk.LauncherControllerHelpers;

namespace Cognex.Utilities.Controls.ViewModels.MultiSystemSync
{
    /// <summary>
    /// ViewModel to handle the multiSystemSync config read and write.
    /// </summary>
    public partial class MultiSystemSyncViewModel : BaseSingleDeviceActionViewModel<MultiSystemSyncControllerViewModel>
    {
        private SyncGroupDevice _selectedChildDevice;
        private string _groupName;
        private string _healthStatus;
        private string _parentName;
        private string _parentMacAddress;
        private SyncGroupRole _syncGroupRole;
        private string _operationStatus;
        /// <summary>
        /// Created in Initialize before the first load; SetConfig replaces its DeviceConfig on
        /// every save and SetMultiSystemConfig passes it to the controller, so it must exist before
        /// a save runs.
        /// </summary>
        private MultiSystemSyncService _deviceConfigService;

        public AsyncDelegateCommand GetMultiSystemSyncConfigCommand { get; }
        public AsyncDelegateCommand SetMultiSystemSyncConfigCommand { get; }
        public AsyncDelegateCommand SaveAndExitCommand { get; }
        public DelegateCommand CancelAndExitCommand { get; }
        public DelegateCommand AddChildDeviceCommand { get; }
        public DelegateCommand RemoveChildDeviceCommand { get; }

        /// <summary>
        /// Gets or sets the SelectedChildDevice.
        /// </summary>
        public SyncGroupDevice SelectedChildDevice
        {
            get => _selectedChildDevice;
            set
            {
                // SetField returning false means the value did not change, so the commands are not
                // asked to re-evaluate.
                if (!SetField(ref _selectedChildDevice, value))
                {
                    return;
                }

                // Inform the commands that the CanExecute state is going to be changed.
                AddChildDeviceCommand.RaiseCanExecuteChanged();
                // Both commands are refreshed because CanRemoveChildDevice reads
                // SelectedChildDevice.
                RemoveChildDeviceCommand.RaiseCanExecuteChanged();
            }
        }

        public string GroupName
        {
            get => _groupName;
            set
            {
                if (_groupName != value)
                {
                    // A null value is stored as an empty string; for example, setting null while
                    // the name is "A" stores "".
                    SetField(ref _groupName, value ?? string.Empty);
                }
            }
        }

        /// <summary>
        /// IsParent has no field of its own and is derived from SyncGroupRole; setting false maps
        /// to Child, and any role other than Parent reads as false.
        /// </summary>
        public bool IsParent
        {
            get => SyncGroupRole == SyncGroupRole.Parent;
            set => SyncGroupRole = value ? SyncGroupRole.Parent : SyncGroupRole.Child;
        }

        public string HealthStatus
        {
            get => _healthStatus;
            set => SetField(ref _healthStatus, value);
        }

        public string ParentName
        {
            get => _parentName;
            set => SetField(ref _parentName, value);
        }

        public string ParentMacAddress
        {
            get => _parentMacAddress;
            set => SetField(ref _parentMacAddress, value);
        }

        public SyncGroupRole SyncGroupRole
        {
            get => _syncGroupRole;
            set
            {
                // An unchanged role returns early, skipping both SetField and the explicit
                // notification below.
                if (_syncGroupRole == value)
                {
                    return;
                }

                SetField(ref _syncGroupRole, value);

                // Inform the UI about the change so that the booleanToVisibility can be evaluated.
                FirePropertyChangedExplicit(nameof(SyncGroupRole));
            }
        }

        #region Overrides of BaseSingleDeviceActionViewModel<MultiSystemSyncControllerViewModel>

        /// <inheritdoc-via cref="BaseSingleDeviceActionViewModel{TDeviceAction}.Initialize()" />
        public override async Task Initialize()
        {
            // The order matters: base initialization first, then the service, then the load;
            // Initialize finishes only after the load attempt ends, whether it loaded data or
            // reported an error.
            await base.Initialize();
            _deviceConfigService = new MultiSystemSyncService();
            await GetConfig();
        }

        public string OperationStatus
        {
            get => _operationStatus;
            set
            {
                if (_operationStatus != value)
                {
                    SetField(ref _operationStatus, value);
                }
            }
        }

        /// <inheritdoc-via cref="CompletableViewModel.Heading"/>
        public override string Heading => Resources.MultiSystemSyncTitle;

        public ObservableCollection<SyncGroupDevice> ChildrenCollection { get; } = new ObservableCollection<SyncGroupDevice>();

        private void DisplayStatus(InSightController.LastOperationStatus operationStatus)
        {
            // The status is turned into display text by formatPrefix and then shown in both status
            // outputs.
            this.FormatPrefixStatus(formatPrefix(operationStatus));
        }

        private void FormatPrefixStatus(string statusPrefix)
        {
            // The same text goes to the shared progress indicator and to the bindable
            // OperationStatus.
            OperationsInProgressIndicator.LatestMessage = statusPrefix;
            OperationStatus = statusPrefix;
        }

        private string formatPrefix(InSightController.LastOperationStatus operationStatus)
        {
            // Error and ConnectionLost get the error prefix format, Warning and AnalyzingImage get
            // the warning prefix format, and every other type shows the raw Status text.
            switch (operationStatus.Type)
            {
                case InSightController.StatusType.Error:
                case InSightController.StatusType.ConnectionLost:
                    return string.Format(Resources.ErrorPrefixFormatMessage, operationStatus.Status);
                case InSightController.StatusType.Warning:
                case InSightController.StatusType.AnalyzingImage:
                    return string.Format(Resources.WarningPrefixFormatMessage, operationStatus.Status);
                default:
                    return operationStatus.Status;
            }
        }

        public InSightController.LastOperationStatus LastStatus
        {
            // Stored in the base class's property bag rather than in a backing field of this
            // class.
            get => GetBaggedField<InSightController.LastOperationStatus>();
            set => SetBaggedField(value, true);
        }

        #endregion Overrides of BaseSingleDeviceActionViewModel<MultiSystemSyncControllerViewModel>

        #region CommandMethods

        /// <summary>
        /// Method to add an empty child device in the sync group.
        /// Presently a maximum of 4 children are permitted.
        /// </summary>
        private void AddChildDevice()
        {
            // The new entry uses the default name and MAC address resources as placeholder values;
            // CanAddChildDevice keeps the count at four or fewer.
            ChildrenCollection.Add(new SyncGroupDevice(Resources.DefaultChildDeviceName, Resources.DefaultMacAddress));
        }

        /// <summary>
        /// Method to remove the selected child device from the collection.
        /// </summary>
        private void RemoveChildDevice()
        {
            ChildrenCollection.Remove(SelectedChildDevice);
        }

        /// <summary>
        /// Method to determine if the device has the rights to be removed from the sync group.
        /// </summary>
        /// <returns>true if there is an existing slave child device to remove. Prevents deletion of the only child device in the
        /// list.</returns>
        private bool CanRemoveChildDevice()
        {
            // With exactly one child, the count check fails even when it is selected, so the list
            // can never be emptied through this command.
            return SelectedChildDevice != null && ChildrenCollection.Count > 1;
        }

        /// <summary>
        /// Method to determine if another childDevice can be added in the sync group. Will only return true if
        /// this sync group has less than 4 child devices.
        /// </summary>
        /// <returns>A bool value to indicate if a sync device can be added.</returns>
        private bool CanAddChildDevice()
        {
            // With three children this returns true and one more may be added; with four it
            // returns false.
            return ChildrenCollection.Count < 4; // Will not allow adding more than 4 child devices.
        }

        /// <summary>
        /// Method to set the MultiSystemSyncConfiguration device data received from the controller, to the config view.
        /// </summary>
        private void SetMultiSystemConfigView(InSightControllerMultiSystemSyncData multiSystemSyncData)
        {
            // Cleared first so entries from an earlier load or unsaved edits do not mix with the
            // device's list.
            ChildrenCollection.Clear();
            var syncGroupDeviceConfig = multiSystemSyncData.MultiSystemSyncConfigData.DeviceConfig;

            // When the data has no parent device, ParentName and ParentMacAddress keep whatever
            // values they already held.
            if(syncGroupDeviceConfig.ParentDevice != null)
            {
                ParentName = syncGroupDeviceConfig.ParentDevice.Name;
                ParentMacAddress = syncGroupDeviceConfig.ParentDevice.MacAddress;
            }
            // Setting IsParent goes through SyncGroupRole, so the role change and its explicit
            // notification both happen here.
            IsParent = syncGroupDeviceConfig.IsParent;
            GroupName = syncGroupDeviceConfig.GroupName;
            ChildrenCollection.AddRange(syncGroupDeviceConfig.ChildList);
            // A null health status is shown as an empty string.
            HealthStatus = multiSystemSyncData.MultiSystemSyncConfigData.HealthStatus ?? string.Empty;
        }

        private async Task<bool> SetConfig()
        {
            // The in-progress message is shown before the try block, so it is visible even if
            // building the config throws.
            FormatPrefixStatus(Resources.SettingMultiSyncConfiguration);
            try
            {
                // A new config object is created on every save, so no values from a previous save
                // carry over.
                _deviceConfigService.DeviceConfig = new SyncGroupDeviceConfig();
                var multiSystemDeviceConfig = _deviceConfigService.DeviceConfig;

                multiSystemDeviceConfig.GroupName = GroupName;
                multiSystemDeviceConfig.IsParent = SyncGroupRole == SyncGroupRole.Parent;
                // The children are copied into a new list, so adding or removing entries in
                // ChildrenCollection afterwards does not change the list held by the service.
                multiSystemDeviceConfig.ChildList = new List<SyncGroupDevice>(ChildrenCollection);

                // The parent entry is built from the current fields whatever the role, so a parent
                // device still sends the ParentName and ParentMacAddress values.
                var parentDevice = new SyncGroupDevice {Name = ParentName, MacAddress = ParentMacAddress };
                multiSystemDeviceConfig.ParentDevice = parentDevice;

                var multiSystemSyncData = await SetMultiSystemConfig();
                // Only a non-null Error counts as failure; a status carrying a warning type but no
                // Error object is treated as success.
                if (multiSystemSyncData.Status.Error != null)
                {
                    DisplayStatus(multiSystemSyncData.Status);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception is turned into an error status shown to the user, so the caller
                // only sees false.
                DisplayStatus(new InSightController.LastOperationStatus
                {
                    Type = InSightController.StatusType.Error,
                    Status = Resources.CouldNotLoadMultiSyncConfiguration,
                    Error = ex
                });
                return false;
            }

            // True is reached only when no exception occurred and the returned status had no
            // Error.
            return true;
        }

        private async Task GetConfig()
        {
            try
            {
                FormatPrefixStatus(Resources.GettingMultiSyncConfiguration);
                var multiSystemSyncData = await GetMultiSystemConfig();
                // On an error status the view keeps its current values and only the error message
                // is shown.
                if (multiSystemSyncData.Status.Error != null)
                {
                    DisplayStatus(multiSystemSyncData.Status);
                    return;
                }

                SetMultiSystemConfigView(multiSystemSyncData);
                // This success message replaces the in-progress message set at the start of
                // GetConfig.
                FormatPrefixStatus("Multi-system sync configuration loaded.");
            }
            catch (Exception ex)
            {
                DisplayStatus(new InSightController.LastOperationStatus
                {
                    Type = InSightController.StatusType.Error,
                    Status = Resources.CouldNotLoadMultiSyncConfiguration,
                    Error = ex
                });
            }
        }

        private async Task SaveAndExit()
        {
            // SetConfig reports its own failures; the screen closes only after a successful save,
            // so a reported failure stays visible.
            if (await SetConfig())
            {
                Complete(true);
            }
        }

        private void CancelAndExit()
        {
            // Closes the screen without calling SetConfig, so edits made in the view are not sent
            // to the device.
            Complete(true);
        }

        private async Task<InSightControllerMultiSystemSyncData> SetMultiSystemConfig()
        {
            // Only this device's controller data is passed, wrapped in a one-element array,
            // together with the configuration held by the service and the cancellation token.
            var multiSyncData = await ThreadingTaskExtensions.WhenAll(_multiSystemSyncController.SetMultiSystemSyncConfig(
                new[] { Device.MultiSystemSyncControllerData }, _deviceConfigService, _cancelSrc.Token));

            // With a single device passed in, the first element of the awaited results is the one
            // used.
            return multiSyncData.First();
        }

        public async Task<InSightControllerMultiSystemSyncData> GetMultiSystemConfig()
        {
            // Mirrors SetMultiSystemConfig without a configuration argument; GetConfig relies on
            // the Status of the returned data to decide whether to fill the view.
            var multiSyncData = await ThreadingTaskExtensions.WhenAll(_multiSystemSyncController.GetMultiSystemSyncConfig(
                new[] { Device.MultiSystemSyncControllerData }, _cancelSrc.Token));

            return multiSyncData.First();
        }
        #endregion
    }
}
