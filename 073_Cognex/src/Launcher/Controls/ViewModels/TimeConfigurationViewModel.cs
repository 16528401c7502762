/*
 * Loads a device's time settings, lets the user choose automatic or manual time configuration, a
 * time zone and an ordered SNTP server list, and writes the choice back to the device. Initialize
 * starts an unawaited load that logs in, reads the settings, fills the sorted time zone lists and
 * the SNTP collection, and then re-enables the primary command. The SNTP add, edit, update,
 * cancel, remove and move commands share the selected server, the edit buffer, the edit index and
 * the editing flag; each state change re-raises the enabled state of all of them. New or edited
 * server names are resolved through DNS first, and a failure is reported through
 * INotifyDataErrorInfo unless the user chooses to keep the entry. OperationImplementation builds
 * one settings object from the current selections and sends it through the same service used for
 * login.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.Launcher.Controls.ViewModels.Common.Mvvm;
using Cognex.Launcher.Controls.ViewModels.Extensions;
using Cognex.Launcher.Sdk;
using Cognex.Launcher.Sdk.InSightController;
using Cognex.Mvvm;

namespace Cognex.Launcher.Controls.ViewModels
{
    public class TimeConfigurationViewModel :
        BaseControllerConfigurationViewModel,
        INotifyDataErrorInfo
    {
        /// <summary>
        /// The heading shows the device host name, and the time configuration service comes from
        /// the factory, so every read, write and login goes through that one service.
        /// </summary>
        public TimeConfigurationViewModel(DeviceModel device, Cognex.CogNamer.Client.Attributes.CogNamerNetworkDeviceType type, OptionsViewModel options, IFactoryForInSightController factory)
            : base(device, type, options, factory)
        {
            _heading = string.Format(Properties.Resources.ConfigureTheTimeSettingsFor0, device.HostName);
            _timeConfigurationService = factory.CreateTimeConfigurationServiceForInSightController();
        }

        private InSightControllerTimeSettings _timeSettings;
        private List<string> _allTimeZones;
        private List<string> _filteredTimeZones;
        private readonly ITimeConfigurationServiceForInSightController _timeConfigurationService;
        /// <summary>
        /// Position in SntpServers of the entry being edited; it is set when an edit starts and
        /// reset to -1 when the edit ends.
        /// </summary>
        private int _editingSntpServerIndex;
        private readonly string _heading;
        private bool _showFilteredTimeZoneList;
        private IEnumerable<string> _availableTimezones;
        private bool _canFilterTimeZones;
        private string _controllerTime;
        private LocalizedEnumValue<InSightControllerTimeSettings.TimeConfigurationType> _selectedConfiguration;
        private ObservableCollection<string> _sntpServers;
        private bool _isEditingSntpEntry;
        private string _editingSntpServer;
        private string _selectedSntpServer;
        private string _selectedTimeZone;
        /// <summary>
        /// Validation messages keyed by property name; only EditingSntpServer is ever stored here.
        /// </summary>
        private readonly Dictionary<string, ICollection<string>> _errors = new Dictionary<string, ICollection<string>>();

        /// <summary>
        /// The time zone load is an async void call and is not awaited, so Initialize returns
        /// before the device settings have arrived.
        /// </summary>
        public override async Task Initialize()
        {
            await base.Initialize();

            UpdateAvailableTimeZoneList();
        }

        /// <summary>
        /// The whole read runs inside one progress-indicator operation, and Message reports each
        /// stage. Any early exit calls Complete(false).
        /// </summary>
        private async void UpdateAvailableTimeZoneList()
        {
            var isLoaded = false;
            InSightControllerTimeSettings result;

            Message = Properties.Resources.DiscoveringDevice;
            using (OperationsInProgressIndicator.CreateOperation())
            {
                await BaseInitialization();

                if (_cancelSrc.IsCancellationRequested)
                {
                    Complete(false);
                    return;
                }

                Message = Properties.Resources.ReadingDeviceTimeSettings;
                // Sends one settings request for the logged-in device, and the results are
                // gathered with Task.WhenAll; status updates are routed to ProgressStatus.
                var timezoneLists = await Task.WhenAll(_timeConfigurationService.ReadTimeConfiguration(
                    new[] { new InSightControllerTimeSettings { Device = _loggedInController.Device } },
                    new Progress<InSightController>(InSightController_StatusChanged),
                    _cancelSrc.Token));

                result = timezoneLists.FirstOrDefault();

                // A null result or one carrying an error leaves isLoaded false, so the failure
                // branch below runs.
                if (result is object && result.Status.Error == null)
                {
                    _timeSettings = timezoneLists.FirstOrDefault();

                    if (!_cancelSrc.IsCancellationRequested && _timeSettings != null)
                    {
                        // The device reports its current time in UTC, and it is shown in the
                        // device's own Olson zone; for example 12:00 UTC shown for Europe/Berlin
                        // in winter becomes 13:00, formatted with the culture's short date and
                        // time pattern.
                        var olsenTz = _timeSettings.TimeZone.OlsonTimeZoneToTimeZoneInfo();
                        ControllerTime = TimeZoneInfo
                            .ConvertTimeFromUtc(_timeSettings.CurrentTime, olsenTz)
                            .ToString("g");

                        SelectedTimeZone = _timeSettings.TimeZone;

                        // Falls back to Automatic when the device reports a configuration that is
                        // not one of the two offered values.
                        SelectedConfiguration = FindConfigurationValue(_timeSettings);

                        // Each zone is split at the first slash into a region key and the rest,
                        // sorted by region and then by the rest, and joined again;
                        // "America/Argentina/Salta" becomes ("America", "Argentina/Salta"). A name
                        // without a slash, such as "UTC", gets a null remainder and sorts ahead of
                        // any slashed names with the same key.
                        _allTimeZones = _timeSettings.TimeZones
                            .Select((s) =>
                            {
                                var split = s.Split('/');
                                return split.Length > 1 ? new KeyValuePair<string, string>(split[0], s.Replace(split[0] + "/", string.Empty)) : new KeyValuePair<string, string>(split[0], null);
                            })
                            .OrderBy((g) => g.Key).ThenBy((g) => g.Value)
                            .Select((t) => t.Value != null ? $"{t.Key}/{t.Value}" : $"{t.Key}")
                            .ToList();

                        _filteredTimeZones = _timeSettings.TimeZonesFiltered
                            .Select((s) =>
                            {
                                var split = s.Split('/');
                                return split.Length > 1 ? new KeyValuePair<string, string>(split[0], s.Replace(split[0] + "/", string.Empty)) : new KeyValuePair<string, string>(split[0], null);
                            })
                            .OrderBy((g) => g.Key).ThenBy((g) => g.Value)
                            .Select((t) => t.Value != null ? $"{t.Key}/{t.Value}" : $"{t.Key}")
                            .ToList();

                        // Opens on the filtered list only when it already contains the device's
                        // current zone; otherwise the full list is shown so the current selection
                        // stays visible. Filtering is allowed in both cases.
                        if (_filteredTimeZones.Exists((s) => _selectedTimeZone == s))
                        {
                            ShowFilteredTimeZoneList = true;
                            CanFilterTimeZones = true;
                        }
                        else
                        {
                            ShowFilteredTimeZoneList = false;
                            CanFilterTimeZones = true;
                        }

                        AvailableTimezones = new ObservableCollection<string>(ShowFilteredTimeZoneList ? _filteredTimeZones : _allTimeZones);

                        SntpServers = new ObservableCollection<string>(_timeSettings.SntpServers);

                        isLoaded = true;
                    }
                }

                if (!isLoaded)
                {
                    // An error is shown unless the failure came from cancellation, either as a
                    // task-cancel error or as no error with cancellation requested; a missing
                    // result always shows the error.
                    if (result is null || !(ExceptionUtils.IsTaskCancelError(result.Status.Error) || (result.Status.Error == null && _cancelSrc.IsCancellationRequested)))
                    {
                        // Create an error message
                        await Broadcast(new ErrorMessageViewModel { Message = string.Format(Properties.Resources.ErrorReadingTheTimeConfigurationOf0, Device.HostName), Heading = Heading });
                    }

                    Complete(false);
                    return;
                }
            }

            // After a successful load the heading text is restored, any edit state is cleared, and
            // the primary command re-evaluates whether it can run.
            Message = string.Format(Properties.Resources.ConfigureTheTimeSettingsFor0, Device.HostName);
            IsEditingSntpEntry = false;
            PrimaryOperationCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Wraps the single settings object in a list and returns the first task the service
        /// produces, so the caller awaits just this device's result.
        /// </summary>
        private Task<InSightControllerTimeSettings> SetTimeConfiguration(InSightControllerTimeSettings timeSettings)
        {
            return _timeConfigurationService.SetTimeConfiguration(
                new List<InSightControllerTimeSettings> { timeSettings },
                UserCredentials,
                new Progress<InSightController>(InSightController_StatusChanged),
                _cancelSrc.Token).First();
        }

        /// <summary>
        /// Adding needs non-blank text in the edit box, manual mode, and no edit in progress.
        /// </summary>
        private bool CanAddSntpServer()
        {
            return !string.IsNullOrWhiteSpace(EditingSntpServer)
                && CanDoOperation()
                && ShowManualConfiguration
                && !IsEditingSntpEntry;
        }

        /// <summary>
        /// The entry is added only after Validate accepts it, either because DNS resolved it or
        /// because the user confirmed an unreachable server. The box is then cleared and the change
        /// is flagged.
        /// </summary>
        private async Task AddSntpConfig()
        {
            if (await Validate())
            {
                SntpServers.Add(EditingSntpServer);
                EditingSntpServer = string.Empty;
                UpdateSntpServerCommands();
                UpdateTimeConfigurationCommand();
            }
        }

        private bool CanRemoveSntpServer()
        {
            return CanDoOperation()
                && !string.IsNullOrWhiteSpace(SelectedSntpServer)
                && ShowManualConfiguration
                && !IsEditingSntpEntry
                && SntpServers.Any();
        }

        private void RemoveSntpConfig()
        {
            SntpServers.Remove(SelectedSntpServer);
            UpdateSntpServerCommands();
        }

        private bool CanEditSntpServer()
        {
            return CanDoOperation() 
                && ShowManualConfiguration 
                && !IsEditingSntpEntry 
                && !string.IsNullOrWhiteSpace(SelectedSntpServer);
        }

        /// <summary>
        /// IndexOf returns the first match, so with duplicate names the first occurrence is the one
        /// edited and later replaced.
        /// </summary>
        private void SetPropertyIsEditingSntpEntry()
        {
            _editingSntpServerIndex = SntpServers.IndexOf(SelectedSntpServer);
            EditingSntpServer = SntpServers[_editingSntpServerIndex];
            IsEditingSntpEntry = true;
        }

        private bool CanDoEditOrAddSntpOperation()
        {
            return CanDoOperation() 
                && ShowManualConfiguration 
                && IsEditingSntpEntry;
        }

        private void CancelEditSntpServer()
        {
            CancelEditingSntpConfig();
        }

        private bool CanUpdateSntpServer()
        {
            return CanDoOperation()
                && ShowManualConfiguration
                && IsEditingSntpEntry;
        }

        /// <summary>
        /// Writes the validated text back at the remembered index, so the entry keeps its place in
        /// the ordered list.
        /// </summary>
        private async Task UpdateSntpConfig()
        {
            if (await Validate())
            {
                SntpServers[_editingSntpServerIndex] = EditingSntpServer;
                CancelEditingSntpConfig();
                UpdateSntpServerCommands();
                UpdateTimeConfigurationCommand();
            }
        }

        /// <summary>
        /// The reselection must read the index before it is reset to -1. After an update it selects
        /// the new value, and after a cancel it selects the unchanged original.
        /// </summary>
        private void CancelEditingSntpConfig()
        {
            EditingSntpServer = null;
            // Reset the SelectedSntpServer
            SelectedSntpServer = SntpServers[_editingSntpServerIndex];
            _editingSntpServerIndex = -1;
            IsEditingSntpEntry = false;
        }

        /// <summary>
        /// Every SNTP command depends on shared state such as selection, editing and mode, so all
        /// of them are re-queried together whenever any of that state changes.
        /// </summary>
        private void UpdateSntpServerCommands()
        {
            AddSntpServerCommand.RaiseCanExecuteChanged();
            EditSntpServerCommand.RaiseCanExecuteChanged();
            EditCancelSntpServerCommand.RaiseCanExecuteChanged();
            UpdateSntpServerCommand.RaiseCanExecuteChanged();
            RemoveSntpServerCommand.RaiseCanExecuteChanged();
            MoveDownSntpServerCommand.RaiseCanExecuteChanged();
            MoveUpSntpServerCommand.RaiseCanExecuteChanged();
        }

        private bool CanMoveUpSntpServer()
        {
            return CanDoOperation()
               && ShowManualConfiguration
               && SntpServers.Any()
               && !IsEditingSntpEntry
               && SelectedSntpServer != null;
        }

        /// <summary>
        /// Moves the selection one place earlier: with [a, b, c] and c selected, c is removed,
        /// giving [a, b], and inserted at index 1, giving [a, c, b]. The first entry is left as it
        /// is.
        /// </summary>
        private void MoveUpSntpConfig()
        {
            if (SelectedSntpServer == null)
                return;

            var removeIndex = SntpServers.IndexOf(SelectedSntpServer);
            if (removeIndex == 0)
                return;

            var serverToRemove = SelectedSntpServer;
            SntpServers.Remove(serverToRemove);
            SntpServers.Insert(removeIndex - 1, serverToRemove);
            // Reselects the moved entry so the selection follows it after the remove and insert.
            SelectedSntpServer = serverToRemove;
            UpdateTimeConfigurationCommand();
        }

        private bool CanMoveDownSntpServer()
        {
            return CanDoOperation()
                && ShowManualConfiguration
                && SntpServers.Any()
                && !IsEditingSntpEntry
                && SelectedSntpServer != null;
        }

        /// <summary>
        /// Mirrors MoveUpSntpConfig; the last entry, where the index equals Count - 1, is left as
        /// it is.
        /// </summary>
        private void MoveDownSntpConfig()
        {
            if (SelectedSntpServer == null)
                return;

            var removeIndex = SntpServers.IndexOf(SelectedSntpServer);
            if (removeIndex >= SntpServers.Count - 1)
                return;

            var serverToRemove = SelectedSntpServer;
            SntpServers.Remove(serverToRemove);
            SntpServers.Insert(removeIndex + 1, serverToRemove);
            SelectedSntpServer = serverToRemove;
            UpdateTimeConfigurationCommand();
        }

        private void InSightController_StatusChanged(InSightController controller)
        {
            // Shows the error message when the status carries one, otherwise the plain status
            // text.
            ProgressStatus = controller.Status.Error != null ? controller.Status.Error.Message : controller.Status.Status;
        }

        /// <summary>
        /// Any edit to the time configuration only sets the user-change flag kept by the base view
        /// model.
        /// </summary>
        private void UpdateTimeConfigurationCommand()
        {
            UserHasMadeChange = true;
        }

        public override string Heading => _heading;

        public AsyncDelegateCommand AddSntpServerCommand { get; }
        public DelegateCommand RemoveSntpServerCommand { get; }
        public DelegateCommand EditSntpServerCommand { get; }
        public AsyncDelegateCommand UpdateSntpServerCommand { get; }
        public DelegateCommand EditCancelSntpServerCommand { get; }
        public DelegateCommand MoveUpSntpServerCommand { get; }
        public DelegateCommand MoveDownSntpServerCommand { get; }

        /// <summary>
        /// Switching lists first makes sure the filtered list contains the current zone, appending
        /// it if missing, so the selection is not lost when the filtered view is shown. This
        /// expects the filtered list to have been built by the load.
        /// </summary>
        public bool ShowFilteredTimeZoneList
        {
            get => _showFilteredTimeZoneList;
            set
            {
                SetField(ref _showFilteredTimeZoneList, value, nameof(ShowFilteredTimeZoneList));
                if (!_filteredTimeZones.Exists((s) => _selectedTimeZone == s))
                {
                    _filteredTimeZones.Add(_selectedTimeZone);
                }

                // A new collection is built on every toggle, so the bound list is replaced rather
                // than changed in place.
                AvailableTimezones = new ObservableCollection<string>(ShowFilteredTimeZoneList ? _filteredTimeZones : _allTimeZones);
            }
        }

        public System.Collections.Generic.IEnumerable<string> AvailableTimezones
        {
            get => _availableTimezones;
            private set => SetField(ref _availableTimezones, value);
        }

        /// <summary>
        /// Derived from SelectedConfiguration, so it raises no notification of its own; the
        /// SelectedConfiguration setter raises it.
        /// </summary>
        public bool ShowManualConfiguration => SelectedConfiguration?.EnumValue == InSightControllerTimeSettings.TimeConfigurationType.Manual;

        public bool CanFilterTimeZones
        {
            get => _canFilterTimeZones;
            private set => SetField(ref _canFilterTimeZones, value, nameof(CanFilterTimeZones));
        }

        public string ControllerTime
        {
            get => _controllerTime;
            private set => SetField(ref _controllerTime, value, nameof(ControllerTime));
        }

        /// <summary>
        /// The two choices offered to the user, Automatic and Manual, each paired with a localized
        /// label.
        /// </summary>
        private readonly LocalizedEnumValueCollection<InSightControllerTimeSettings.TimeConfigurationType> _availableTypeConfigurationValues =
            new LocalizedEnumValueCollection<InSightControllerTimeSettings.TimeConfigurationType>(
                new LocalizedEnumValue<InSightControllerTimeSettings.TimeConfigurationType>(
                    Properties.Resources.Automatic,
                    InSightControllerTimeSettings.TimeConfigurationType.Automatic),

                new LocalizedEnumValue<InSightControllerTimeSettings.TimeConfigurationType>(
                    Properties.Resources.Manual,
                    InSightControllerTimeSettings.TimeConfigurationType.Manual)
            );

        public LocalizedEnumValueCollection<InSightControllerTimeSettings.TimeConfigurationType> AvailableTypeConfigurationValues => _availableTypeConfigurationValues;

        public LocalizedEnumValue<InSightControllerTimeSettings.TimeConfigurationType> SelectedConfiguration
        {
            get => _selectedConfiguration;
            // Changing the mode marks a user change, refreshes ShowManualConfiguration, and
            // re-evaluates the SNTP commands, which are all limited to manual mode.
            set
            {
                SetField(ref _selectedConfiguration, value);
                UpdateTimeConfigurationCommand();
                FirePropertyChangedExplicit(nameof(ShowManualConfiguration));
                UpdateSntpServerCommands();
            }
        }

        public ObservableCollection<string> SntpServers
        {
            get => _sntpServers;
            private set => SetField(ref _sntpServers, value);
        }

        /// <summary>
        /// Entering or leaving edit mode changes which SNTP commands are allowed, so all of them
        /// are refreshed.
        /// </summary>
        public bool IsEditingSntpEntry
        {
            get => _isEditingSntpEntry;
            set
            {
                SetField(ref _isEditingSntpEntry, value, nameof(IsEditingSntpEntry));
                UpdateSntpServerCommands();
            }
        }

        public string EditingSntpServer
        {
            get => _editingSntpServer;
            set
            {
                // forces the UI command to update IsEnabled status
                if (SetField(ref _editingSntpServer, value))
                    AddSntpServerCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// The SNTP commands depend on the selection, so they are refreshed on every change.
        /// </summary>
        public string SelectedSntpServer
        {
            get => _selectedSntpServer;
            set
            {
                SetField(ref _selectedSntpServer, value, nameof(SelectedSntpServer));
                UpdateSntpServerCommands();
            }
        }

        /// <summary>
        /// A new zone counts as a user change, so the primary operation is enabled.
        /// </summary>
        public string SelectedTimeZone
        {
            get => _selectedTimeZone;
            set
            {
                SetField(ref _selectedTimeZone, value, nameof(SelectedTimeZone));
                UpdateTimeConfigurationCommand();
            }
        }

        /// <summary>
        /// The base class logs in through this property, which makes the time configuration service
        /// also serve as the login service.
        /// </summary>
        protected override ILoginServiceForInSightController LoginService => _timeConfigurationService;

        /// <summary>
        /// In manual mode the edited SNTP list is sent. In automatic mode the list read from the
        /// device is sent back unchanged, so manual edits are dropped when Automatic is chosen.
        /// </summary>
        protected override async Task OperationImplementation(INetworkService service)
        {
            var timeConfig = new InSightControllerTimeSettings
            {
                Configuration = SelectedConfiguration.EnumValue,
                TimeZone = SelectedTimeZone,
                Device = Device.CreateModel()
            };

            if (timeConfig.Configuration == InSightControllerTimeSettings.TimeConfigurationType.Manual)
            {
                timeConfig.SntpServers = SntpServers.ToList();
            }
            else
            {
                timeConfig.SntpServers = _timeSettings.SntpServers;
            }

            var result = await SetTimeConfiguration(timeConfig);

            // A rejected write is reported to the user with the device's exception attached.
            if (result.Status.Error != null)
            {
                // Create an error message
                await Broadcast(new ErrorMessageViewModel
                {
                    Message = Properties.Resources.TheDeviceRejectedThisTimeConfiguration,
                    Exception = result.Status.Error,
                    Heading = Heading
                });
            }
            // The operation completes as done whether or not the device accepted the settings.
            Complete(true);
        }

        /// <summary>
        /// Errors from any earlier check are cleared first, and ErrorsChanged is raised for
        /// EditingSntpServer whatever the outcome, so the field's error display always refreshes.
        /// </summary>
        private async Task<bool> Validate()
        {
            bool isValid;

            using (OperationsInProgressIndicator.CreateOperation())
            {
                _errors.Clear();

                var error = await CheckServer(EditingSntpServer);
                isValid = error == null;

                if (!isValid)
                {
                    _errors.Add(nameof(EditingSntpServer), new List<string> { error });

                    // An unreachable or invalid server can still be accepted: answering yes in the
                    // prompt marks it valid and removes the recorded error.
                    if (await Broadcast(new YesNoPromptViewModel { Heading = Heading, Message = string.Format(Properties.Resources.TheServer0CannotBeReachedWouldYouLikeToAddIt, EditingSntpServer) }))
                    {
                        isValid = true;
                        ClearErrors();
                    }
                }

                OnErrorsChanged(nameof(EditingSntpServer));
            }

            return isValid;
        }

        // Returns an error message when the server cannot be resolved, otherwise null
        private static async Task<string> CheckServer(string serverName)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(serverName))
                {
                    throw new Exception();
                }

                await Dns.GetHostEntryAsync(serverName);

                return null;
            }
            catch (SocketException)
            {
                return Properties.Resources.SntpServerNotReachable;
            }
            catch (Exception)
            {
                return Properties.Resources.InvalidSntpServerAddress;
            }
        }

        private void ClearErrors()
        {
            _errors.Clear();
            OnErrorsChanged(nameof(EditingSntpServer));
        }

        /// <summary>
        /// Going by its use with the null-coalescing operator, FindOrNull yields null for a value
        /// that is not in the collection, and Automatic is then used instead.
        /// </summary>
        private LocalizedEnumValue<InSightControllerTimeSettings.TimeConfigurationType> FindConfigurationValue(InSightControllerTimeSettings timeSettings)
        {
            return AvailableTypeConfigurationValues.FindOrNull(timeSettings.Configuration) ?? AvailableTypeConfigurationValues.FindOrNull(InSightControllerTimeSettings.TimeConfigurationType.Automatic);
        }

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        private void OnErrorsChanged(string propertyName)
        {
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns null for a null or empty name or for a property with no recorded errors,
        /// otherwise the stored list of messages.
        /// </summary>
        public System.Collections.IEnumerable GetErrors(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName) || !_errors.ContainsKey(propertyName))
                return null;

            return _errors[propertyName];
        }

        /// <summary>
        /// True while Validate has recorded a failure that the user has not overridden.
        /// </summary>
        public bool HasErrors => _errors.Count > 0;
    }
}
