using Cognex.Extensions;
using Cognex.Foundations.Mvvm.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Cognex.CogNamer.Client;
using Cognex.Utilities.Controls.ViewModels.Properties;
using Cognex.Utilities.Sdk.InSightController;
using Cognex.Mvvm;
using System.Linq;

namespace Cognex.Utilities.Controls.ViewModels.MultiSystemSync
{
    public partial class MultiSystemSyncViewModel : BaseSingleDeviceActionViewModel<MultiSystemSyncControllerViewModel>
    {
        private SyncGroupDevice _selectedChildDevice;
        private string _groupName;
        private string _healthStatus;
        private string _parentName;
        private string _parentMacAddress;
        private SyncGroupRole _syncGroupRole;
        private string operationStatus;
        private MultiSystemSyncService MultiSyncData;

        /// <summary>
        /// Gets the command to retrieve the current multisystem sync data from both the chained displays and
        /// from the device (tethered view).
        /// </summary>
        public AsyncDelegateCommand GetMultiSystemSyncConfigCommand { get; }

        /// <summary>
        /// Gets the command to set the current multisystem syntc data to both the chained displays and
        /// to the device (tethered view).
        /// </summary>
        public AsyncDelegateCommand SetMultiSystemSyncConfigCommand { get; }

        /// <summary>
        /// Gets the command to execute when this user presses the Save and Exit button.
        /// </summary>
        public AsyncDelegateCommand SaveAndExitCommand { get; }

        /// <summary>
        /// Gets the command to execute when this user presses the Cancel and Exit button.
        /// </summary>
        public DelegateCommand CancelAndExitCommand { get; }

        /// <summary>
        /// Gets the command to execute when this user presses the Add Child button.
        /// </summary>
        public DelegateCommand AddChildDeviceCommand { get; }

        /// <summary>
        /// Gets the command to execute when this user presses the Remove Child button.
        /// </summary>
        public DelegateCommand RemoveChildDeviceCommand { get; }

        /// <summary>
        /// Gets or sets the device that is currently selected within the ChildrenCollection list.
        /// </summary>
        public SyncGroupDevice SelectedChildDevice
        {
            get => _selectedChildDevice;
            set
            {
                if (SetField(ref _selectedChildDevice, value))
                {
                    // Both commands depend on the selection state, so a new selection must
                    // re-evaluate their enabled state.
                    AddChildDeviceCommand.RaiseCanExecuteChanged();
                    RemoveChildDeviceCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the group name for this multisystem sync group.
        /// </summary>
        public string GroupName
        {
            get { return _groupName; }
            set
            {
                if (_groupName == value) return;
                // Null is stored as an empty string. A null assigned while the field already holds
                // an empty string still goes through SetField, which then finds no change.
                SetField(ref _groupName, value ?? string.Empty);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not this device is the parent of the sync
        /// group.
        /// </summary>
        public bool IsParent
        {
            get { return SyncGroupRole == SyncGroupRole.Parent; }
            set
            {
                // Setting false always makes the device a child; there is no third state.
                SyncGroupRole = value
                    ? SyncGroupRole.Parent
                    : SyncGroupRole.Child;
            }
        }


        /// <summary>
        /// Gets or sets the health status of this device within the sync group.
        /// </summary>
        public string HealthStatus
        {
            get { return _healthStatus; }
            set { SetField(ref _healthStatus, value); }
        }

        /// <summary>
        /// Gets or sets the name of the parent device in the sync group.
        /// </summary>
        public string ParentName
        {
            get { return _parentName; }
            set { SetField(ref _parentName, value); }
        }

        /// <summary>
        /// Gets or sets the MAC address of the parent device in the sync group.
        /// </summary>
        public string ParentMacAddress
        {
            get { return _parentMacAddress; }
            set { SetField(ref _parentMacAddress, value); }
        }

        /// <summary>
        /// Gets or sets the role of this sync group device (either parent or child).
        /// </summary>
        public SyncGroupRole SyncGroupRole
        {
            get { return _syncGroupRole; }
            set
            {
                // The early return makes sure the IsParent notification is raised only when the
                // role actually changes.
                if (_syncGroupRole == value) return;
                SetField(ref _syncGroupRole, value);
                // IsParent is derived from SyncGroupRole, so its change has to be raised by hand
                // here.
                FirePropertyChangedExplicit(nameof(IsParent));
            }
        }

        /// <summary>
        /// Initializes the view model and loads the current multisystem sync configuration from the device.
        /// </summary>
        public override async Task Initialize()
        {
            await base.Initialize();
            // The service object has to exist before the load, because later saves write their
            // config into it.
            MultiSyncData = new MultiSystemSyncService();
            await OnGetMultiSystemSyncConfigCommandAsync();
        }

        /// <summary>
        /// Uniquely identifying string for this BaseViewModel instance.
        /// </summary>
        public override string Heading => nameof(MultiSystemSyncViewModel);

        /// <summary>
        /// Gets the multisystem children collection.
        /// </summary>
        public ObservableCollection<SyncGroupDevice> ChildrenCollection { get; }

        public string OperationStatus
        {
            get { return operationStatus; }
            set
            {
                if (operationStatus != value)
                {
                    SetField(ref operationStatus, value);
                }
            }
        }

        private void HandleLastOperationStatus(InSightController.LastOperationStatus lastOperationStatus)
        {
            UpdateStatus(CreateOperationStatus(lastOperationStatus));
        }

        private void UpdateStatus(string stringStatus)
        {
            // The same text goes both to the shared progress indicator and to the bound
            // OperationStatus property.
            OperationsInProgressIndicator.LatestMessage = stringStatus;
            OperationStatus = stringStatus;
        }

        /// <summary>
        /// Gets or sets details about the last operation status.
        /// </summary>
        public InSightController.LastOperationStatus LastStatus
        {
            get { return GetBaggedField<InSightController.LastOperationStatus>(nameof(LastStatus)); }
            set
            {
                SetBaggedField(value, true);
            }
        }

        private string CreateOperationStatus(InSightController.LastOperationStatus lastOperationStatus)
        {
            // Handle error status
            if (lastOperationStatus.Type == InSightController.StatusType.Warning
                || lastOperationStatus.Type == InSightController.StatusType.Error)
            {
                return string.Format(Resources.ErrorPrefixFormatMessage, lastOperationStatus.Status);
            }
            if (lastOperationStatus.Type == InSightController.StatusType.AlertError
                || lastOperationStatus.Type == InSightController.StatusType.AlertWarning)
            {
                return string.Format(Resources.WarningPrefixFormatMessage, lastOperationStatus.Status);
            }

            // Any other type shows the status text unchanged, without a prefix.
            return lastOperationStatus.Status;
        }

        /// <summary>
        /// Adds a new child device to the list to be watched by the parent device in the sync group. This new list of devices will
        /// not be sent to the parent device until an Apply or OK is pressed.
        /// </summary>
        private void OnAddChildDeviceCommand()
        {
            // The new child starts with empty name and MAC values and is sent as such unless the
            // user fills it in before saving.
            ChildrenCollection.Add(new SyncGroupDevice("", ""));
        }

        /// <summary>
        /// Removes child device from the list of chilren devices on this controller.
        /// </summary>
        private void OnRemoveChildDeviceCommand()
        {
            ChildrenCollection.Remove(SelectedChildDevice);
        }

        /// <summary>
        /// Determines whether or not the RemoveChildCommand can be executed.
        /// </summary>
        /// <returns>
        /// True if the command can be executed.  False if the command cannot be executed.
        /// </returns>
        private bool CanRemoveChildCommand()
        {
            // Removal stays disabled while only one child is listed, so the editable list never
            // drops below one entry through this command.
            return ChildrenCollection.Count > 1 && SelectedChildDevice != null;
        }

        /// <summary>
        /// Determines whether or not the AddChildCommand can be executed.
        /// </summary>
        /// <returns>
        /// True if the command can be executed.  False if the command cannot be executed.
        /// </returns>
        private bool CanAddChildCommand()
        {
            // The list holds at most four children; add is disabled once four are present. The
            // limit is only checked here, so a device that reports more than four still loads them
            // all.
            return ChildrenCollection.Count < 4;
        }

        /// <summary>
        /// Copies the configuration and the child list from the data retrieved from the device.
        /// </summary>
        /// <param name="multiSystemData">The device data from which the config and child list should be copied</param>
        private void OnGetMultiSystemSyncConfigCommand(InSightControllerMultiSystemSyncData multiSystemData)
        {
            var multiSyncConfig = multiSystemData.MultiSystemSyncConfigData.DeviceConfig;

            IsParent = multiSyncConfig.IsParent;
            GroupName = multiSyncConfig.GroupName;
            // With no parent device reported, ParentName and ParentMacAddress keep the values they
            // already held rather than being cleared.
            if (multiSyncConfig.ParentDevice != null)
            {
                ParentName = multiSyncConfig.ParentDevice.Name;
                ParentMacAddress = multiSyncConfig.ParentDevice.MacAddress;
            }
            // The list is cleared first so that reloading replaces the children instead of adding
            // to them.
            ChildrenCollection.Clear();
            ChildrenCollection.AddRange(multiSyncConfig.ChildList);
            // A missing health status becomes an empty string, so bindings never receive null.
            HealthStatus = multiSystemData.MultiSystemSyncConfigData.HealthStatus ?? string.Empty;
        }


        private async Task OnGetMultiSystemSyncConfigCommandAsync()
        {
            try
            {
                // The old message is cleared first so a stale result is not shown while the
                // request is running.
                UpdateStatus(string.Empty);
                var multiSyncChartConfig = await GetMultiSystemConfig();

                // A status that carries an error stops the copy, so the fields keep their previous
                // values and only the error is shown.
                if (multiSyncChartConfig.Status.Error != null)
                {
                    HandleLastOperationStatus(multiSyncChartConfig.Status);
                    return;
                }
                OnGetMultiSystemSyncConfigCommand(multiSyncChartConfig);
                UpdateStatus(Resources.RetrievedDeviceConfig);
            }
            catch (Exception ex)
            {
                HandleLastOperationStatus(new InSightController.LastOperationStatus()
                {
                    Error = ex,
                    Status = Resources.CouldNotLoadMultiSyncConfiguration,
                    Type = InSightController.StatusType.Error
                });
            }
        }

        private async Task OnSaveAndExitCommandAsync()
        {
            // The view closes only when the save succeeds; OnSetMultiSystemSyncConfigAsync reports
            // its errors as a status message, which stays visible.
            if (await OnSetMultiSystemSyncConfigAsync())
            {
                Complete(true);
            }
        }

        private void OnCancelAndExitCommand()
        {
            Complete(true);
        }

        private async Task<InSightControllerMultiSystemSyncData> OnSetMultiSyncDataAsync()
        {
            // The service takes an array of devices; only this view's device is passed, so the
            // first result is the one for it.
            var settings = await Task.WhenAll(_controllerService.SetMultiSystemSyncConfig(new[] { Device.MultiSystemSyncControllerData }, MultiSyncData, _cancelSrc.Token));
            var setSetting = settings.First();
            return setSetting;
        }

        #region Device communication

        /// <summary>
        /// Asynchronously retrieves the local device's current multisync config data.
        /// </summary>
        /// <returns>The local device's current multisync config data.</returns>
        public async Task<InSightControllerMultiSystemSyncData> GetMultiSystemConfig()
        {
            // Only one device is queried, so the first entry of the results is this device's
            // config.
            var multiSyncConfigs = await Task.WhenAll(_controllerService.GetMultiSystemSyncConfig(new[] { Device.MultiSystemSyncControllerData }, _cancelSrc.Token));
            var multiSyncConfig = multiSyncConfigs.First();
            return multiSyncConfig;
        }

        /// <summary>
        /// Asynchronously sets the tethered device's multisystem sync settings to the current
        /// values being managed by this view model.
        /// </summary>
        private async Task<bool> OnSetMultiSystemSyncConfigAsync()
        {
            UpdateStatus(string.Empty);
            try
            {
                // A fresh config object is built on every save, so no value from an earlier save
                // carries over. The child list is copied, which means later edits to
                // ChildrenCollection do not change the data that was sent.
                MultiSyncData.DeviceConfig = new SyncGroupDeviceConfig();
                MultiSyncData.DeviceConfig.GroupName = GroupName;
                // A parent device entry is always sent, even when the device is a parent itself;
                // its name and MAC may be null if the loaded config had no parent.
                MultiSyncData.DeviceConfig.ParentDevice = new SyncGroupDevice();
                MultiSyncData.DeviceConfig.ParentDevice.Name = ParentName;
                MultiSyncData.DeviceConfig.ParentDevice.MacAddress = ParentMacAddress;
                MultiSyncData.DeviceConfig.IsParent = SyncGroupRole == SyncGroupRole.Parent;
                MultiSyncData.DeviceConfig.ChildList = new List<SyncGroupDevice>(ChildrenCollection);
                var result = await OnSetMultiSyncDataAsync();
                if (result.Status.Error != null)
                {
                    HandleLastOperationStatus(result.Status);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // A failed save reuses the load-failure message text, so the user sees the same
                // wording for both directions.
                HandleLastOperationStatus(new InSightController.LastOperationStatus()
                {
                    Error = ex,
                    Status = Resources.CouldNotLoadMultiSyncConfiguration,
                    Type = InSightController.StatusType.Error
                });
                return false;
            }

            return true;
        }

        #endregion
    }
}
