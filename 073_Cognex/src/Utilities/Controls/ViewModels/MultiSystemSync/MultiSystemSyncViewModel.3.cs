/*
 * Backs an editor for one device's multi-system sync group settings: group name, parent or child
 * role, parent identity, and a child list that can grow to four entries through adding. Initialize
 * creates the sync service object and downloads the current configuration, which
 * UpdateViewFromConfig copies into the bindable properties. Saving reads those properties back
 * into a fresh device configuration on the service object and sends it through the sync
 * controller. It completes only if the controller reported no error. Each status is shown in both
 * the progress indicator and OperationStatus, with errors and warnings given a prefix.
 */
using Cognex.Extensions;
using Cognex.Mvvm;
using Cognex.Utilities.Controls.ViewModels.Properties;
using Cognex.Utilities.Sdk.InSightController;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Cognex.Utilities.Controls.ViewModels.MultiSystemSync
{
    public partial class MultiSystemSyncViewModel : BaseSingleDeviceActionViewModel<MultiSystemSyncControllerViewModel>
    {
        #region private fields
        /// <summary>
        /// Upper bound used by CanAddChild: adding is allowed while the list holds fewer than this
        /// many entries, so with 3 rows one more can be added and with 4 none.
        /// </summary>
        private const int MaxDevicesNum = 4;

        private SyncGroupDevice _selectedChildDevice;
        private string _groupName;
        private SyncGroupRole _syncGroupRole;
        private string _healthStatus;
        private string _parentName;
        private string _parentMacAddress;
        private string _operationStatus;
        /// <summary>
        /// Created in Initialize and reused by each save, which replaces its DeviceConfig before
        /// sending; a save attempted before Initialize throws inside the save's try block and is
        /// reported as an error.
        /// </summary>
        private MultiSystemSyncService _deviceCfg;
        /// <summary>
        /// Result of the most recent save, read by DownloadSetAndSaveOperationAndComplete to decide
        /// whether to close.
        /// </summary>
        private bool _saveSucceeded;
        #endregion

        #region public delegate commands
        public AsyncDelegateCommand GetMultiSystemSyncConfigCommand { get; }
        public AsyncDelegateCommand SetMultiSystemSyncConfigCommand { get; }
        public AsyncDelegateCommand SaveAndExitCommand { get; }
        public DelegateCommand CancelAndExitCommand { get; }
        public DelegateCommand AddChildDeviceCommand { get; }
        public DelegateCommand RemoveChildDeviceCommand { get; }
        #endregion

        #region public properties
        public SyncGroupDevice SelectedChildDevice
        {
            get { return _selectedChildDevice; }

            set
            {
                // Removal availability depends on the selection; both commands are re-queried only
                // when SetField reports an actual change.
                if (SetField(ref _selectedChildDevice, value))
                {
                    AddChildDeviceCommand.RaiseCanExecuteChanged();
                    RemoveChildDeviceCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public string GroupName
        {
            get 
            { 
                return _groupName; 
            }
            set 
            {
                if (_groupName != value)
                {
                    // Null is stored as an empty string, but the inequality check runs on the raw
                    // value, so assigning null when the field holds "A" stores "".
                    SetField(ref _groupName, value ?? string.Empty);
                }             
            }
        }

        /// <summary>
        /// Boolean view of SyncGroupRole: true maps to Parent and false to Child, and reads are
        /// derived from the role, so there is no backing field.
        /// </summary>
        public bool IsParent
        {
            get => SyncGroupRole == SyncGroupRole.Parent;
            set => SyncGroupRole = value ? SyncGroupRole.Parent : SyncGroupRole.Child;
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
            get
            {
                return _parentName;
            }
            set
            {
                SetField(ref _parentName, value);
            }
        }

        public string ParentMacAddress
        {
            get
            { 
                return _parentMacAddress; 
            }
            set
            {
                SetField(ref _parentMacAddress, value);
            }
        }

        public SyncGroupRole SyncGroupRole
        {
            get
            {
                return _syncGroupRole;
            }
            set
            {
                if (_syncGroupRole != value)
                {
                    SetField(ref _syncGroupRole, value);
                    // IsParent has no field of its own, so its change notification is raised here
                    // whenever the role changes, whichever property the view set.
                    FirePropertyChangedExplicit(nameof(IsParent));
                }
            }
        }

        public string OperationStatus
        {
            get { return _operationStatus; }
            set
            {
                if (_operationStatus != value)
                {
                    SetField(ref _operationStatus, value);
                }
                else
                {
                    return;
                }
            }
        }

        public override string Heading { get; } = Resources.MultiSystemSyncText;

        public ObservableCollection<SyncGroupDevice> ChildrenCollection { get; } = new ObservableCollection<SyncGroupDevice>();

        public InSightController.LastOperationStatus LastStatus
        {
            get => GetBaggedField<InSightController.LastOperationStatus>();
            set => SetBaggedField(value, true);
        }
        #endregion

        #region private properties
        /// <summary>
        /// Turns a controller status into display text through GetLogMessage before showing it.
        /// </summary>
        private void SetOperationsInProgressIndicatorMessage(InSightController.LastOperationStatus status) => SetOperationsInProgressIndicatorMessage(GetLogMessage(status));

        /// <summary>
        /// Keeps the progress indicator message and OperationStatus in step; an empty string clears
        /// both.
        /// </summary>
        private void SetOperationsInProgressIndicatorMessage(string message)
        {
            OperationsInProgressIndicator.LatestMessage = message;
            OperationStatus = message;
        }

        /// <summary>
        /// Success, hint, info and progress statuses, and any unlisted type, pass through as raw
        /// text; a Warning whose Status is "x" returns WarningPrefixFormatMessage formatted with
        /// "x".
        /// </summary>
        private string GetLogMessage(InSightController.LastOperationStatus status)
        {
            switch (status.Type)
            {
                case InSightController.StatusType.Success:
                case InSightController.StatusType.RecoveryHint:
                case InSightController.StatusType.Info:
                case InSightController.StatusType.Progress:
                    return status.Status;
                case InSightController.StatusType.Error:
                    // Error statuses get the error prefix.
                    return string.Format(Resources.ErrorPrefixFormatMessage, status.Status);
                case InSightController.StatusType.Warning:
                    // Warning statuses get the warning prefix.
                    return string.Format(Resources.WarningPrefixFormatMessage, status.Status);
                default:
                    return status.Status;
            }
        }
        #endregion

        #region Public members

        /// <summary>
        /// Base initialization runs first, and the service object is created before the download so
        /// later saves have somewhere to put the configuration.
        /// </summary>
        public override async Task Initialize()
        {
            await base.Initialize();
           
            _deviceCfg = new MultiSystemSyncService();

            await GetMultiSystemSyncConfigOperationAsync();
        }

        private void AddChildDeviceExecute() 
        {
            // Each new row is built from two empty strings for the user to fill in.
            ChildrenCollection.Add(new SyncGroupDevice(string.Empty, string.Empty));        
        }

        private void RemoveChildDeviceExecute()
        {
            // CanRemoveChild keeps this from running without a selection or on the last remaining
            // row.
            ChildrenCollection.Remove(SelectedChildDevice);
        }

        private bool CanRemoveChild()
        {
            // Requiring more than one entry keeps the list from being emptied here: with 2 rows
            // one may go, with 1 none.
            return ChildrenCollection.Count > 1 && SelectedChildDevice != null;
        }

        private bool CanAddChild()
        {
            return ChildrenCollection.Count < MaxDevicesNum;
        }

        private void UpdateViewFromConfig(InSightControllerMultiSystemSyncData data) 
        {
            var cfg = data.MultiSystemSyncConfigData.DeviceConfig;

            IsParent = cfg.IsParent;
            // Clearing first makes the download replace rows from earlier loads instead of
            // appending; AddRange does not apply the MaxDevicesNum cap.
            ChildrenCollection.Clear();

            ChildrenCollection.AddRange(cfg.ChildList);

            // Without a parent in the download, the previous ParentName and ParentMacAddress stay
            // unchanged.
            if (cfg.ParentDevice != null)
            {
                ParentName = cfg.ParentDevice.Name;
                ParentMacAddress = cfg.ParentDevice.MacAddress;
            }

            GroupName = cfg.GroupName;

            // A missing health status is shown as an empty string.
            HealthStatus = data.MultiSystemSyncConfigData.HealthStatus ?? string.Empty;
        }

        private async Task DownloadSetAndSaveOperationAndComplete()
        {
            await SetMultiSystenSyncConfigOperationAsync();
            // Complete(true) runs only when the save succeeded; on failure the reported status
            // stays visible.
            if (_saveSucceeded)
            {
                Complete(true);
            }
        }

        /// <summary>
        /// Completes with true at once, sending nothing to the device.
        /// </summary>
        private void SetMultiSystemSyncConfigAndComplete() 
        {
            Complete(true);
        }

        private async Task GetMultiSystemSyncConfigOperationAsync()
        {
            try
            {
                SetOperationsInProgressIndicatorMessage(Resources.DownloadingMultiSyncConfigurationMessage);
                var config = await GetMultiSystemConfig();
                // A result carrying an error is reported and the view keeps its current values;
                // only an error-free result is applied, after which the message is cleared.
                if (config.Status.Error != null)
                {
                    SetOperationsInProgressIndicatorMessage(config.Status);
                }
                else
                {
                    UpdateViewFromConfig(config);
                    SetOperationsInProgressIndicatorMessage(string.Empty);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the download become an Error status, so GetLogMessage adds the
                // error prefix.
                SetOperationsInProgressIndicatorMessage(new InSightController.LastOperationStatus { Error = ex, Status = Resources.CouldNotLoadMultiSyncConfiguration, Type = InSightController.StatusType.Error });
            }
        }

        private async Task SetMultiSystenSyncConfigOperationAsync()
        {
            SetOperationsInProgressIndicatorMessage(Resources.SyncingMultiSyncConfigurationMessage);
            // Reset before sending so a success from an earlier attempt cannot let a later failed
            // save close the view.
            _saveSucceeded = false;

            try
            {
                // A fresh config is built from the current properties on each save, so nothing
                // from a previous save carries over.
                _deviceCfg.DeviceConfig = new SyncGroupDeviceConfig();
                _deviceCfg.DeviceConfig.GroupName = GroupName;
                _deviceCfg.DeviceConfig.IsParent = SyncGroupRole == SyncGroupRole.Parent ? true : false;
                // Copied into a new list so later edits to ChildrenCollection leave the sent list
                // unchanged; the device objects themselves are shared.
                _deviceCfg.DeviceConfig.ChildList = new List<SyncGroupDevice>(ChildrenCollection);
                // The parent entry is sent whatever the role, holding the parent values the view
                // currently has.
                var parentDevice = new SyncGroupDevice();
                parentDevice.Name = ParentName;
                parentDevice.MacAddress = ParentMacAddress;
                _deviceCfg.DeviceConfig.ParentDevice = parentDevice;
                var result = await SetMultiSystemSyncConfig();
                // Only an error-free result sets _saveSucceeded; the in-progress message is left
                // as it is on success.
                if (result.Status.Error != null)
                {
                    SetOperationsInProgressIndicatorMessage(result.Status);
                }
                else
                {
                    _saveSucceeded = true;
                }
            }
            catch (Exception ex)
            {
                SetOperationsInProgressIndicatorMessage(new InSightController.LastOperationStatus { Error = ex, Status = Resources.CouldNotLoadMultiSyncConfiguration, Type = InSightController.StatusType.Error });
            }
        }

        public async Task<InSightControllerMultiSystemSyncData> GetMultiSystemConfig()
        {
            // The controller call takes an array of devices, so this device's data goes in a
            // one-element array and First takes its single result; the shared cancellation token
            // lets the call be cancelled.
            var results = await ThreadingTaskExtensions.WhenAll(_syncController.GetMultiSystemSyncConfig(new InSightControllerMultiSystemSyncData[] { Device.MultiSystemSyncControllerData }, _cancelSrc.Token));
            return results.First();
        }

        private async Task<InSightControllerMultiSystemSyncData> SetMultiSystemSyncConfig()
        {
            // Same one-device batch pattern as GetMultiSystemConfig, also passing the service
            // object whose DeviceConfig the save just filled in.
            var results = await ThreadingTaskExtensions.WhenAll(_syncController.SetMultiSystemSyncConfig(new InSightControllerMultiSystemSyncData[] { Device.MultiSystemSyncControllerData }, _deviceCfg, _cancelSrc.Token));
            return results.First();
        }

        #endregion

    }
}
