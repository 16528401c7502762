/*
 * A configuration screen that reads one device's multi-system sync settings when it initializes,
 * lets the user edit the role, group name, parent identity and a child list of one to four
 * entries, and writes them back on save. GetConfig and SetConfig both reach the controller through
 * the single-device wrappers at the end of the class. The results are reported through
 * SetOperationStatus, which updates both the progress indicator and OperationStatus. IsParent has
 * no storage of its own and is derived from SyncGroupRole. SaveAndExit completes the screen only
 * when the send succeeds.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Threading.Tasks;
using Cognex.Extensions;
using Cognex.Mvvm;
using Cognex.Utilities.Controls.ViewModels.Controls;
using Cognex.Utilities.Controls.ViewModels.Controls.Interfaces;
using Cognex.Utilities.Controls.ViewModels.Device;
using Cognex.Utilities.Controls.ViewModels.Device.Controller;
using Cognex.Utilities.Controls.ViewModels.Extensions;
using Cognex.Utilities.Controls.ViewModels.Properties;
using Cognex.Utilities.Sdk.InSightController;

namespace Cognex.Utilities.Controls.ViewModels.MultiSystemSync
{
    public partial class MultiSystemSyncViewModel : BaseSingleDeviceActionViewModel<MultiSystemSyncControllerViewModel>

    {
        public AsyncDelegateCommand GetMultiSystemSyncConfigCommand { get; }
        public AsyncDelegateCommand SetMultiSystemSyncConfigCommand { get; }
        public AsyncDelegateCommand SaveAndExitCommand { get; }
        public DelegateCommand CancelAndExitCommand { get; }
        public DelegateCommand AddChildDeviceCommand { get; }
        public DelegateCommand RemoveChildDeviceCommand { get; }
        public SyncGroupDevice SelectedChildDevice
        {
            get => _selectedChildDevice;
            set
            {
                // SetField returns false when the value is unchanged, so the command states are
                // re-evaluated only on a real selection change.
                if (!SetField(ref _selectedChildDevice, value))
                {
                    return;
                }
                AddChildDeviceCommand.RaiseCanExecuteChanged();
                RemoveChildDeviceCommand.RaiseCanExecuteChanged();
            }
        }

        public string GroupName
        {
            get => _groupName;
            set
            {
                if (_groupName == value)
                {
                    return;
                }

                // A null assignment is stored as an empty string, so bindings and SetConfig never
                // read a null group name.
                SetField(ref _groupName, value ?? string.Empty);
            }
        }

        public bool IsParent
        {
            get => SyncGroupRole == SyncGroupRole.Parent;
            set
            {
                // This compares the requested value with the current role, so setting true while
                // already Parent does nothing.
                if (value == (SyncGroupRole == SyncGroupRole.Parent))
                {
                    return;
                }

                // False always maps to Child, so the two-way bool can only toggle between these
                // two roles.
                SyncGroupRole = value ? SyncGroupRole.Parent : SyncGroupRole.Child;
            }
        }

        public string HealthStatus
        {
            get => _healthStatus;
            set
            {
                SetField(ref _healthStatus, value);
            }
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
                if (_syncGroupRole == value)
                {
                    return;
                }

                SetField(ref _syncGroupRole, value);
                // IsParent is computed from this field, so its change must be raised by hand or
                // bound controls would not refresh.
                FirePropertyChangedExplicit(nameof(IsParent));
            }
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            // GetConfig does not use this service; SetConfig writes the outgoing DeviceConfig into
            // it.
            MultiSystemSyncService = new MultiSystemSyncService();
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

        public override string Heading => Resources.MultiSystemSyncHeading;

        public ObservableCollection<SyncGroupDevice> ChildrenCollection => _childrenCollection;

        private void HandleOperationStatus(InSightController.LastOperationStatus lastOperationStatus)
        {
            SetOperationStatus(BuildStatusMessage(lastOperationStatus));
        }

        private void SetOperationStatus(string status)
        {
            // Both the shared progress indicator and the bound OperationStatus property get the
            // same text, so the two displays stay in step.
            OperationsInProgressIndicator.LatestMessage = status;
            OperationStatus = status;
        }

        private string BuildStatusMessage(InSightController.LastOperationStatus lastOperationStatus)
        {
            // Fatal and Error use the error prefix format, and Warning and Timeout use the warning
            // prefix format. Any other type, such as a plain informational status, is shown as the
            // raw status text.
            switch (lastOperationStatus.Type)
            {
                case InSightController.StatusType.Fatal:
                case InSightController.StatusType.Error:
                    return string.Format(CultureInfo.CurrentCulture, Resources.ErrorPrefixFormatMessage,
                        lastOperationStatus.Status);
                case InSightController.StatusType.Warning:
                case InSightController.StatusType.Timeout:
                    return string.Format(CultureInfo.CurrentCulture, Resources.WarningPrefixFormatMessage,
                        lastOperationStatus.Status);
                default:
                    return lastOperationStatus.Status;
            }
        }
        
        public InSightController.LastOperationStatus LastStatus

        {
            get => GetBaggedField<InSightController.LastOperationStatus>();
            set => SetBaggedField(value, true);
        }

        private void AddChildDevice()
        {
            // Each added entry starts with placeholder name and address text that the user is
            // expected to overwrite.
            ChildrenCollection.Add(new SyncGroupDevice("New Device", "XX:XX:XX:XX:XX:XX"));
        }

        private void RemoveChildDevice() => ChildrenCollection.Remove(SelectedChildDevice);

        private bool RemoveChildDeviceCanExecute()
        {
            //Do not allow for the last child device to be removed
            if (ChildrenCollection.Count <= 1)
            {
                return false;
            }

            return SelectedChildDevice is not null;
        }

        /// <summary>
        /// This caps the list at four children: with four entries the add command is disabled.
        /// </summary>
        private bool AddChildDeviceCanExecute() => ChildrenCollection.Count < 4;

        private void UpdateUiWithConfiguration(InSightControllerMultiSystemSyncData configuration)
        {
            var config = configuration.MultiSystemSyncConfigData.DeviceConfig;

            // The role is set before the other fields, so IsParent and SyncGroupRole notifications
            // fire first.
            IsParent = config.IsParent;

            // Clearing before AddRange makes the collection mirror the device's list exactly
            // instead of appending to earlier entries.
            ChildrenCollection.Clear();
            ChildrenCollection.AddRange(config.ChildList);

            // When the device reports no parent, ParentName and ParentMacAddress keep whatever
            // values they held before.
            if (config.ParentDevice is not null)
            {
                ParentName = config.ParentDevice.Name;
                ParentMacAddress = config.ParentDevice.MacAddress;
            }

            GroupName = config.GroupName;

            HealthStatus = configuration.MultiSystemSyncConfigData.HealthStatus ?? string.Empty;
        }

        private async Task GetConfig()
        {
            try
            {
                SetOperationStatus("Loading multi-system sync configuration...");

                var configuration = await GetMultiSystemConfig();

                // A non-null Error in the returned status means the read failed. In that case the
                // UI fields are left untouched and only the status is shown.
                if (configuration.Status.Error != null)
                {
                    HandleOperationStatus(configuration.Status);
                }
                else
                {
                    UpdateUiWithConfiguration(configuration);
                    SetOperationStatus(Resources.MultiSyncConfigurationReceived);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are turned into an Error-type status, so the failure is shown with
                // the error prefix and not thrown to the caller.
                HandleOperationStatus(new InSightController.LastOperationStatus
                {
                    Error = ex, Status = Resources.CouldNotLoadMultiSyncConfiguration,
                    Type = InSightController.StatusType.Error
                });
            }
        }

        private async Task<bool> SetConfig()
        {
            SetOperationStatus(Resources.MultiSyncConfigurationSent);

            try
            {
                // A new DeviceConfig is built on every send, so no values from an earlier send
                // carry over.
                MultiSystemSyncService.DeviceConfig = new SyncGroupDeviceConfig();
                MultiSystemSyncService.DeviceConfig.GroupName = GroupName;

                MultiSystemSyncService.DeviceConfig.IsParent = SyncGroupRole == SyncGroupRole.Parent;

                // Copying into a new List means edits made in the UI after this point do not
                // change the list being sent.
                MultiSystemSyncService.DeviceConfig.ChildList = new List<SyncGroupDevice>(ChildrenCollection);

                // A parent entry is always sent from the current ParentName and ParentMacAddress,
                // whichever role is selected.
                var parentDevice = new SyncGroupDevice();
            
                parentDevice.Name = ParentName;
                parentDevice.MacAddress = ParentMacAddress;

                MultiSystemSyncService.DeviceConfig.ParentDevice = parentDevice;

                var result = await SetMultiSystemSyncConfig();
                if (result.Status.Error != null)
                {
                    HandleOperationStatus(result.Status);
                    // Returning false keeps SaveAndExit from completing, so the reported error
                    // stays on screen.
                    return false;
                }
            }
            catch (Exception ex)
            {
                HandleOperationStatus(new InSightController.LastOperationStatus
                {
                    Error = ex, Status = Resources.CouldNotLoadMultiSyncConfiguration,
                    Type = InSightController.StatusType.Error
                });
                return false;
            }

            return true;
        }

        /// <summary>
        /// The screen completes only after the send succeeded; SetConfig reports its own failures,
        /// which stay visible.
        /// </summary>
        private async Task SaveAndExit()
        {
            if (await SetConfig())
            {
                Complete(true);
            }
        }

        private void CancelAndExit()
        {
            // This completes the screen without calling SetConfig, so unsaved edits are never sent
            // to the device.
            Complete(true);
        }

        private Task<InSightControllerMultiSystemSyncData> SetMultiSystemSyncConfig()
        {
            // The single device's data is wrapped in a one-element array for the multi-device API.
            // The returned tasks are awaited together with WhenAll, and First takes the result for
            // this device.
            async Task<InSightControllerMultiSystemSyncData>
                SendMultiSystemSyncConfiguration() => System.Linq.Enumerable.First(await
                    _multiSystemSync.SetMultiSystemSyncConfig(new InSightControllerMultiSystemSyncData[] {
                        Device.MultiSystemSyncControllerData
                    }, MultiSystemSyncService, _cancelSrc.Token).WhenAll());

            return SendMultiSystemSyncConfiguration();
        }

        public Task<InSightControllerMultiSystemSyncData> GetMultiSystemConfig()
        {
            // This follows the same one-element pattern as SetMultiSystemSyncConfig but passes no
            // service, because a read sends no configuration. It shares the same cancellation
            // token.
            async Task<InSightControllerMultiSystemSyncData>
                MultiSystemSyncConfigurations() => System.Linq.Enumerable.First(await
                    _multiSystemSync.GetMultiSystemSyncConfig(new InSightControllerMultiSystemSyncData[] {
                        Device.MultiSystemSyncControllerData
                    }, _cancelSrc.Token).WhenAll());

            return MultiSystemSyncConfigurations();
        }
    }
}
