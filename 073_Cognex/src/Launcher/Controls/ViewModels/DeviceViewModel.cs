/*
 * Wraps one DeviceModel snapshot for data binding. Most properties read straight through to the
 * current model, while Update swaps in a newer snapshot of the same device and raises change
 * notifications only for properties whose underlying values differ. A lock on _syncRoot guards the
 * model swap and the getters that combine several model fields, such as the StatusDescription
 * table. Besides the model's own operation status, the class derives a fallback status text from
 * the device state and current user, and it keeps an extra error message that clients can append.
 * Static helpers build a model from a discovery identity dictionary and map the device type flags
 * and application id to display category texts.
 */
using Cognex.CogNamer.Client.Attributes;
using Cognex.Extensions;
using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.Launcher.Controls.ViewModels.Common.Mvvm;
using Cognex.Launcher.Controls.ViewModels.Extensions;
using Cognex.Launcher.Controls.ViewModels.Properties;
using Cognex.Launcher.Sdk;
using Cognex.Launcher.Sdk.API;
using Cognex.Launcher.Sdk.Internal;
using Cognex.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Serialization;

namespace Cognex.Launcher.Controls.ViewModels
{
    /// <summary>
    /// Serves as the ViewModel of a single device in an MVVM pattern
    /// </summary>
    [Serializable]
    public class DeviceViewModel : BaseViewModel, IEqualityComparer<DeviceModel>, IEqualityComparer<DeviceViewModel>
    {
        /// <summary>
        /// Compared with the error code of each connected device in StatusDescription; on a match,
        /// that device's row shows its error message instead of its model and version.
        /// </summary>
        private const int WaitingOnProvisioningErrorCode = unchecked((int)0x80000005);
        /// <summary>
        /// Application id that GetDisplayType maps to the DataMan subtype.
        /// </summary>
        private const int DataManApplicationId = 64;

        /// <summary>
        /// Taken by Update, ClearStatus, ClearError, CreateModel and the multi-field getters so
        /// they do not interleave with a model swap; it is protected so derived classes can share
        /// the same lock.
        /// </summary>
        protected object _syncRoot = new object();
        /// <summary>
        /// Update replaces this reference with the incoming snapshot rather than copying fields
        /// into it; most properties dereference it without a null check.
        /// </summary>
        protected DeviceModel _model;
        /// <summary>
        /// Fallback status text that Status shows only when the model's OperationStatus is empty;
        /// Update writes it directly and queues the Status notification itself.
        /// </summary>
        private string _viewModelStatus;
        private bool _isOperationStarted;
        private bool _isOperationComplete;
        private DateTime _lastBootTime;
        /// <summary>
        /// Text added after the model's error message in ErrorMessage; only ClearError resets it.
        /// </summary>
        protected string _appendedErrorMessage;

        public CogNamerNetworkDeviceType CogNamerType => _model.CogNamerDeviceType;

        public string Id { get; private set; }

        public string HostName => _model.HostName;

        public string Model => _model.Model;

        public string MacId => _model.MacAddress;

        public string Address => _model.IPAddress?.ToString();

        public string SerialNumber => _model.SerialNumber;

        public string Version => _model.VersionString;

        /// <summary>
        /// Empty strings count as absent, so with OperationStatus "" and ViewModelStatus "" the
        /// result is null rather than "".
        /// </summary>
        public string Status => !string.IsNullOrEmpty(_model.OperationStatus) ? _model.OperationStatus : !string.IsNullOrEmpty(ViewModelStatus) ? ViewModelStatus : null;

        /// <summary>
        /// Unlike most members this checks _model for null, so it reads false before a model exists
        /// as well as for an offline device.
        /// </summary>
        public bool Discovered => _model != null && _model.CurrentState != DeviceModel.State.Offline;

        /// <summary>
        /// The setter also raises Status because Status reads this value.
        /// </summary>
        internal string ViewModelStatus
        {
            get => _viewModelStatus;
            set
            {
                SetField(ref _viewModelStatus, value, nameof(ViewModelStatus));
                this.FirePropertyChangedExplicit(nameof(Status));
            }
        }

        public bool OperationStarted
        {
            get => _isOperationStarted;
            set => SetField(ref _isOperationStarted, value, nameof(OperationStarted));
        }

        public bool OperationComplete
        {
            get => _isOperationComplete;
            set => SetField(ref _isOperationComplete, value, nameof(OperationComplete));
        }

        public DateTime LastBootTime
        {
            get => _lastBootTime;
            set => SetField(ref _lastBootTime, value, nameof(LastBootTime));
        }

        public bool FirmwareUpdateSupported => _model.UpgradeSupported;

        public bool BackupRestoreSupported => _model.BackupRestoreSupported;

        public int Progress => _model.OperationProgress;

        public bool HasError => _model.OperationError != null;

        public bool HasCancelError => _model.OperationError.IsTaskCancelError();

        /// <summary>
        /// True only when the operation error is an SdkException whose ErrorCode is 3; other
        /// exception types give false.
        /// </summary>
        public bool HasAuthorizationError => _model.OperationError != null && (_model.OperationError as SdkException)?.ErrorCode == 3;

        /// <summary>
        /// Any usage other than None counts, including monitoring and maintenance.
        /// </summary>
        public bool HasConnection => _model.CurrentUserUse != DeviceModel.UsageType.None;

        public bool HasProgrammingConnection => _model.CurrentUserUse == DeviceModel.UsageType.Modification;

        public bool InFailSafe => _model.InFailSafeMode;

        public bool OperationAuthorized => _model.OperationAuthorized ;

        /// <summary>
        /// A state missing from StateValues, such as Offline, falls back to the Unknown entry's
        /// display text.
        /// </summary>
        public string CurrentState => FindStateValue(_model.CurrentState).DisplayValue;

        /// <summary>
        /// A non-blank state string from the model wins; otherwise the localized state name from
        /// StateValues is used.
        /// </summary>
        public string CurrentStateString => string.IsNullOrWhiteSpace(_model.CurrentStateString) ? CurrentState : _model.CurrentStateString;

        public string DeviceCategory { get; private set; }

        public string DeviceSubCategory { get; private set; }

        public string AttachedDeviceCategory { get; private set; }

        public string StatusCategory => _model.CurrentState.ToString();

        /// <summary>
        /// Maps each listed state to its localized display text; FindStateValue relies on the
        /// Unknown entry as its fallback.
        /// </summary>
        public LocalizedEnumValueCollection<DeviceModel.State> StateValues { get; } = new LocalizedEnumValueCollection<DeviceModel.State>
        {
            { DeviceModel.State.Available, Sdk.Properties.Resources.Available },
            { DeviceModel.State.Booting, Sdk.Properties.Resources.Booting },
            { DeviceModel.State.Missing, Sdk.Properties.Resources.Missing },
            { DeviceModel.State.Faulted, Sdk.Properties.Resources.Faulted },
            { DeviceModel.State.Maintenance, Sdk.Properties.Resources.Maintenance },
            { DeviceModel.State.Misconfigured, Sdk.Properties.Resources.Misconfigured },
            { DeviceModel.State.Program, Sdk.Properties.Resources.Program },
            { DeviceModel.State.Run, Sdk.Properties.Resources.Run },
            { DeviceModel.State.Unknown, Sdk.Properties.Resources.Unknown },
        };

        private LocalizedEnumValue<DeviceModel.State> FindStateValue(DeviceModel.State state)
        {
            // If the Unknown entry were removed too, the result would be null and CurrentState
            // would throw on DisplayValue.
            return StateValues.FindOrNull(state) ?? StateValues.FindOrNull(DeviceModel.State.Unknown);
        }

        public string ConnectionStatus
        {
            get
            {
                // A merely discovered device only reports someone else's connection, an authorized
                // one reports connected or not connected, and any other scope shows nothing.
                switch (_model.NetworkScope)
                {
                    case DeviceModel.Scope.Discovered:
                        return HasConnection ? Resources.HasOtherConnection : string.Empty;
                    case DeviceModel.Scope.Authorized:
                        return HasConnection ? Resources.IsConnected : Resources.NotConnected;
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Builds new view models on every enumeration, each wrapping one connected device model
        /// with its MAC address as Id; null when the model has no connected-device list.
        /// </summary>
        public IEnumerable<DeviceViewModel> ConnectedDevices => _model.ConnectedDevices?.Select(device => new DeviceViewModel(device));

        public int ApplicationId => _model.ApplicationId;

        /// <summary>
        /// Formats the host name followed by the MAC address in parentheses.
        /// </summary>
        public string Label => string.Format(@"{0} ({1})", HostName, MacId);

        public bool EditorAvailable
        {
            get
            {
                lock (_syncRoot)
                {
                    // Only the Program and Run states allow the editor.
                    return _model.CurrentState == DeviceModel.State.Program || _model.CurrentState == DeviceModel.State.Run;
                }
            }
        }

        /// <summary>
        /// Write-only; setting it raises Status and ErrorMessage so bound views re-read the
        /// combined text.
        /// </summary>
        public string AppendedErrorMessage
        {
            set
            {
                _appendedErrorMessage = value;
                this.FirePropertyChangedExplicit(nameof(Status));
                this.FirePropertyChangedExplicit(nameof(ErrorMessage));
            }
        }

        public string ErrorMessage
        {
            get
            {
                var combinedMessage = _model.OperationErrorMessage;

                if (!string.IsNullOrEmpty(_appendedErrorMessage))
                {
                    // A newline is inserted only when the model message is non-blank: "A" plus "B"
                    // gives "A", newline, "B", while a null model message gives just "B".
                    combinedMessage += String.IsNullOrWhiteSpace(combinedMessage) ? string.Empty : Environment.NewLine;
                    combinedMessage += _appendedErrorMessage;
                }

                return combinedMessage;
            }
        }

        public string LicensedFeaturesString { get; private set; }

        /// <summary>
        /// Returns the model's list object itself, so the caller sees whatever the model holds,
        /// including null after ClearError.
        /// </summary>
        public ICollection<Exception> Errors => _model.OperationErrorList;

        public IEnumerable<DeviceId> DuplicateDevices => _model.DuplicateDevices;

        /// <summary>
        /// Excluded from XML serialization; the table is rebuilt from the model on every read.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, string> StatusDescription
        {
            get
            {
                var returnDict = new Dictionary<string, string>();

                lock (_syncRoot)
                {
                    // These four rows are always present; the remaining rows depend on which model
                    // fields are filled.
                    returnDict.Add(Resources.IPAddress, _model.IPAddress?.ToString());
                    returnDict.Add(Resources.MacId, _model.MacAddress);
                    returnDict.Add(Resources.Version, _model.VersionString);
                    returnDict.Add(Resources.CurrentState, CurrentStateString);

                    if (!string.IsNullOrWhiteSpace(_model.SerialNumber))
                    {
                        returnDict.Add(Resources.SerialNumber, _model.SerialNumber);
                    }
                    if (!string.IsNullOrWhiteSpace(_model.Model))
                    {
                        returnDict.Add(Resources.Model, _model.Model);
                    }
                    if (_model.Capabilties != null && _model.Capabilties.Any())
                    {
                        // Each capability key is looked up as a resource name, and only keys with
                        // localized text get a row, labelled with that text and showing the
                        // value's ToString.
                        foreach (string key in _model.Capabilties.Keys)
                        {
                            var resourceKey = Resources.ResourceManager.GetString(key);
                            if (!string.IsNullOrWhiteSpace(resourceKey))
                            {
                                returnDict.Add(resourceKey, _model.Capabilties[key].ToString());
                            }
                        }
                    }
                    // User and location are shown only as a pair; if either is blank, neither row
                    // appears.
                    if (!string.IsNullOrWhiteSpace(_model.User) && !string.IsNullOrWhiteSpace(_model.UserLocation))
                    {
                        returnDict.Add(Resources.User, _model.User);
                        returnDict.Add(Resources.UserLocation, _model.UserLocation);
                    }
                    // At most one user-action row is added, chosen by the current usage; any usage
                    // not matched here adds no row.
                    if (HasConnection)
                    {
                        if (_model.CurrentUserUse == DeviceModel.UsageType.Modification)
                        {
                            returnDict.Add(Resources.UserAction, Resources.UserIsMakingChanges);
                        }
                        if (_model.CurrentUserUse == DeviceModel.UsageType.Monitor)
                        {
                            returnDict.Add(Resources.UserAction, Resources.UserIsMonitoring);
                        }
                        if (_model.CurrentUserUse == DeviceModel.UsageType.Maintenance)
                        {
                            returnDict.Add(Resources.UserAction, Resources.MaintenanceIsOccuring);
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(_model.CurrentlyRunningProjectOrJob))
                    {
                        returnDict.Add(Resources.CurrentProject, _model.CurrentlyRunningProjectOrJob);
                    }
                    if (!string.IsNullOrWhiteSpace(_model.StartupProjectOrJob))
                    {
                        returnDict.Add(Resources.StartupProject, _model.StartupProjectOrJob);
                    }
                    if (_model.ConnectedDevices != null && _model.ConnectedDevices.Any())
                    {
                        // The count row comes first, followed by one row per connected device.
                        returnDict.Add(Resources.AttachedDevices, _model.ConnectedDevices.Count().ToString());
                        foreach (var device in _model.ConnectedDevices)
                        {
                            string message;
                            if ((device.OperationError as SdkException)?.ErrorCode == WaitingOnProvisioningErrorCode)
                            {
                                message = String.Format(Resources.ErrorPrefixFormatMessage, (device.OperationError as SdkException).Message);
                            }
                            else
                            {
                                message = String.Format(Resources.ConnectDeviceModelVersion, device.Model, device.VersionString);
                            }

                            var deviceName = String.Format(Resources.ConnectedDeviceHostName, device.HostName);
                            // Uses the indexer rather than Add, so two connected devices with the
                            // same host name leave only the last one's row instead of throwing.
                            returnDict[deviceName] = message;
                        }
                    }
                    else
                    {
                        // With no connected devices, states where the device cannot report
                        // attachments show NotAvailable, and any other state, such as Run or
                        // Program, shows None.
                        returnDict.Add(Resources.AttachedDevices,
                                       (_model.CurrentState == DeviceModel.State.Misconfigured || _model.CurrentState == DeviceModel.State.Offline ||
                                        _model.CurrentState == DeviceModel.State.Faulted || _model.CurrentState == DeviceModel.State.Missing ||
                                        _model.CurrentState == DeviceModel.State.Maintenance || _model.CurrentState == DeviceModel.State.Unknown)
                                           ? Resources.NotAvailable
                                           : Resources.None);
                    }
                }

                return returnDict;
            }
        }

        /// <summary>
        /// Builds a minimal model from a discovery identity: host name from key "H", IP address
        /// from key "I" and MAC address from key "M", with the state string set to Unknown.
        /// </summary>
        public static DeviceModel GetDeviceModel(Dictionary<string, object> identity, CogNamerNetworkDeviceType type)
        {
            try
            {
                var deviceModel = new DeviceModel()
                {
                    HostName = identity["H"].ToString(),
                    IPAddress = IPAddress.Parse(identity["I"].ToString()),
                    MacAddress = identity["M"].ToString(),
                    CogNamerDeviceType = type,
                    CurrentStateString = Resources.Unknown
                };

                return deviceModel;
            }
            catch (Exception e)
            {
                // A missing key, a null value or an unparsable IP address does not throw out of
                // this method; it returns a placeholder model that carries the failure wrapped in
                // an SdkException with code 0.
                return new DeviceModel()
                {
                    CurrentStateString = Resources.InvalidInformation,
                    OperationError = new SdkException(0, Resources.InvalidInputToCreate, e)
                };
            }
        }

        /// <summary>
        /// Constructs an existing device with a given model
        /// </summary>
        /// <param name="model"></param>
        /// <param name="requestedApiVersion"></param>
        /// <param name="id"></param>
        public DeviceViewModel(DeviceModel model, string requestedApiVersion = null, string id = null)
        {
            _model = model;
            // Update receives the same object as _model, so the MAC check passes and the display
            // categories are computed; the field comparisons see identical values and queue little
            // beyond the category notifications.
            Update(_model);
            // Without an explicit id, the model's MAC address string becomes the Id.
            Id = id ?? model.MacAddress;

            // Applied after Update, so a null or empty value leaves the model's existing requested
            // version untouched.
            if (!string.IsNullOrEmpty(requestedApiVersion)) { _model.RequestedApiVersion = requestedApiVersion; }
        }

        /// <summary>
        /// Constructs an existing device with a given device selection string
        /// </summary>
        /// <param name="identifyingString"></param>
        /// <param name="requestedApiVersion"></param>
        public DeviceViewModel(string identifyingString, string requestedApiVersion = null)
        {
            // The Id keeps the raw selection string. Update is not called here, so the categories
            // stay empty until the first accepted Update.
            Id = identifyingString;
            // Address, host name and MAC id come from the parsed selection string; an unparsable
            // string throws instead of producing an empty model.
            if (ResolveDevice.TryParse(identifyingString, out var result))
            {
                _model = new DeviceModel()
                {
                    IPAddress = result.Address,
                    HostName = result.HostName,
                    MacAddressLong = result.MacId.ToLong(),
                    RequestedApiVersion = requestedApiVersion
                };
            }
            else
            {
                throw new SdkException(0, Resources.NotASupportedDevice);
            }
        }

        /// <summary>
        /// Clears the operation status unless an error is present
        /// </summary>
        public virtual void ClearStatus()
        {
            // An operation status that accompanies an error is kept, so the error context stays
            // visible until ClearError runs.
            if (HasError == false)
            {
                lock (_syncRoot)
                {
                    _model.OperationStatus = null;
                }
                // Raised outside the lock so handlers do not run while _syncRoot is held.
                this.FirePropertyChangedExplicit(nameof(Status));
            }
        }

        /// <summary>
        /// Tests if the device associated with this DeviceViewModel was discovered through
        /// the IP address specified
        /// </summary>
        /// <param name="address">IP Address to check against</param>
        /// <returns>If the model was discovered through the device</returns>
        public bool WasDiscoveredThrough(IPAddress address)
        {
            // A model with no recorded discovery address never matches, including when address is
            // null.
            if (_model.DiscoveredThroughIPAddress?.Equals(address) ?? false)
                return true;
            return false;
        }

        /// <summary>
        /// Clears any returned error.
        /// </summary>
        public virtual void ClearError()
        {
            // Resets the model's status and error fields together with the appended message in one
            // locked step, so a concurrent reader never sees only part of them cleared.
            lock (_syncRoot)
            {
                _model.OperationStatus = null;
                _model.OperationError = null;
                _model.OperationErrorList = null;
                _appendedErrorMessage = null;
            }
            // Every property that reads the cleared fields is raised so bound views drop stale
            // error indicators.
            this.FirePropertyChangedExplicit(nameof(Status));
            this.FirePropertyChangedExplicit(nameof(HasCancelError));
            this.FirePropertyChangedExplicit(nameof(ErrorMessage));
            this.FirePropertyChangedExplicit(nameof(HasError));
            this.FirePropertyChangedExplicit(nameof(Errors));
            this.FirePropertyChangedExplicit(nameof(HasAuthorizationError));
            this.FirePropertyChangedExplicit(nameof(OperationAuthorized));
        }

        /// <summary>
        /// Updates the viewmodel with the data given in the model
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual bool Update(DeviceModel model)
        {
            var changed = false;
            var propertyChanges = new List<string>();

            lock (_syncRoot)
            {
                // Only accept data of the same device
                if ((_model.MacAddressLong != 0 || model.MacAddress != _model.MacAddress) && model.MacAddressLong != _model.MacAddressLong)
                {
                    return changed;
                }

                // Keep the previous model to compare against
                DeviceModel previous = _model;
                // From here on the new snapshot is live; previous is used only to decide which
                // notifications to raise.
                _model = model;
                changed = true;

                // Categories are computed once, on the first accepted update; later changes to the
                // device type or application id do not recompute them.
                if (string.IsNullOrEmpty(DeviceCategory))
                {
                    GetDisplayType(this, out string type, out string subType, out string attachedType);
                    DeviceCategory = type;
                    DeviceSubCategory = subType;
                    AttachedDeviceCategory = attachedType;

                    propertyChanges.Add(nameof(DeviceCategory));
                    propertyChanges.Add(nameof(DeviceSubCategory));
                    if (!string.IsNullOrEmpty(AttachedDeviceCategory))
                    {
                        propertyChanges.Add(nameof(AttachedDeviceCategory));
                    }
                    propertyChanges.Add(nameof(DeviceCategory));
                    propertyChanges.Add(nameof(ConnectedDevices));
                }

                // Each block compares one group of fields between the old and new snapshot and
                // queues the names of the view-model properties that depend on them.
                if (previous.OperationProgress != _model.OperationProgress)
                {
                    propertyChanges.Add(nameof(Progress));
                }

                if (previous.OperationErrorMessage != _model.OperationErrorMessage)
                {
                    propertyChanges.Add(nameof(HasError));
                    propertyChanges.Add(nameof(ErrorMessage));
                    propertyChanges.Add(nameof(HasAuthorizationError));
                }

                if (previous.OperationStatus != _model.OperationStatus)
                {
                    propertyChanges.Add(nameof(Status));
                }

                if (_model.OperationErrorList != null)
                {
                    // Errors are compared by Message as sets in both directions plus a length
                    // check, so [A, B] against [B, A] raises nothing. A new list of null raises
                    // nothing even if the old list had entries.
                    if (previous.OperationErrorList == null ||
                        _model.OperationErrorList.Length != previous.OperationErrorList.Length ||
                        _model.OperationErrorList.Except(previous.OperationErrorList, new PropertyComparer<Exception>(nameof(Exception.Message))).Any() ||
                        previous.OperationErrorList.Except(_model.OperationErrorList, new PropertyComparer<Exception>(nameof(Exception.Message))).Any())
                    {
                        propertyChanges.Add(nameof(Errors));
                    }
                }

                if (previous.OperationAuthorized != _model.OperationAuthorized)
                {
                    propertyChanges.Add(nameof(OperationAuthorized));
                }

                if (!previous.Capabilties.DictionaryEqual(_model.Capabilties))
                {
                    // One "key: value" line per capability, separated by newlines; null when the
                    // model has no capabilities.
                    LicensedFeaturesString = _model?.Capabilties != null
                                                 ? string.Join(Environment.NewLine, _model.Capabilties.Select(s => string.Format("{0}: {1}", s.Key, s.Value)))
                                                 : null;
                    propertyChanges.Add(nameof(LicensedFeaturesString));
                }

                if (previous.InFailSafeMode != _model.InFailSafeMode)
                {
                    propertyChanges.Add(nameof(InFailSafe));
                }

                // StatusDescription is raised as well because the connected-device rows and other
                // labels come from the model.
                if (previous.HostName != _model.HostName)
                {
                    propertyChanges.Add(nameof(HostName));
                    propertyChanges.Add(nameof(StatusDescription));
                }

                // A change in any field that feeds StatusDescription or the derived status text
                // refreshes the whole group of properties.
                if (previous.CurrentState != _model.CurrentState || previous.CurrentStateString != _model.CurrentStateString ||
                    previous.SerialNumber != _model.SerialNumber || previous.User != _model.User || previous.UserLocation != _model.UserLocation ||
                    previous.CurrentUserUse != _model.CurrentUserUse ||
                    previous.InFailSafeMode != _model.InFailSafeMode || previous.CurrentlyRunningProjectOrJob != _model.CurrentlyRunningProjectOrJob ||
                    previous.ConnectedDevices?.Count() != _model.ConnectedDevices?.Count() ||
                    previous.Capabilties?.Count != _model.Capabilties?.Count)
                {
                    propertyChanges.Add(nameof(StatusDescription));
                    propertyChanges.Add(nameof(HasCancelError));
                    propertyChanges.Add(nameof(ConnectedDevices));
                    propertyChanges.Add(nameof(HasConnection));
                    propertyChanges.Add(nameof(HasProgrammingConnection));

                    // With a user present, the fallback status names who is editing, or who is
                    // viewing, with placeholders for a blank user or location.
                    if (!string.IsNullOrEmpty(_model.User))
                    {
                        if (_model.CurrentUserUse == DeviceModel.UsageType.Modification)
                        {
                            _viewModelStatus = string.Format(Resources.Warning0From1IsCurrentlyEditingTheProject, _model.User, _model.UserLocation);
                        }
                        else
                        {
                            _viewModelStatus = string.Format(Resources._0From1IsCurrentlyViewingTheStatus,
                                                             !string.IsNullOrWhiteSpace(_model.User) ? _model.User : Sdk.Properties.Resources.UnknownUser,
                                                             !string.IsNullOrWhiteSpace(_model.UserLocation) ? _model.UserLocation : Sdk.Properties.Resources.UnknownLocation);
                        }
                        propertyChanges.Add(nameof(Status));
                    }

                    // The state checks below run after the user message and overwrite it: a device
                    // in Run with a user editing ends with the run-state warning as its fallback
                    // status.
                    if (_model.CurrentState == DeviceModel.State.Run)
                    {
                        if (string.IsNullOrWhiteSpace(_model.CurrentlyRunningProjectOrJob))
                        {
                            _viewModelStatus = Resources.WarningRunState;
                        }
                        else
                        {
                            _viewModelStatus = string.Format(Resources.WarningRunStateCurrentJob, _model.CurrentlyRunningProjectOrJob);
                        }
                        propertyChanges.Add(nameof(Status));
                    }
                    else if (_model.CurrentState != DeviceModel.State.Program && _model.CurrentState != DeviceModel.State.Available)
                    {
                        _viewModelStatus = string.Format(Resources.WarningNotInExpectedState, CurrentState);
                        propertyChanges.Add(nameof(Status));
                    }
                }

                if (previous.Model != _model.Model)
                {
                    propertyChanges.Add(nameof(Model));
                }

                if (previous.Version != _model.Version || previous.VersionString != _model.VersionString)
                {
                    propertyChanges.Add(nameof(Version));
                }

                // Distinct drops names queued more than once. Notifications fire while _syncRoot
                // is held; a handler on the same thread can still read the locked getters because
                // C# lock is reentrant.
                propertyChanges.Distinct().ForEach(NotifyPropertyChanged);
            }

            // True whenever the MAC check passes, even if no field differed and no notification
            // was raised.
            return changed;
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            this.FirePropertyChangedExplicit(propertyName);
        }

        public DeviceModel CreateModel()
        {
            // The snapshot is built under the lock so it cannot mix fields from two models during
            // a concurrent Update.
            lock (_syncRoot) { return new DeviceModel(_model); }
        }

        /// <summary>
        /// Both comparer pairs treat devices as equal when their long MAC values match and hash on
        /// that value alone; the comparer instance's own model is not involved.
        /// </summary>
        public bool Equals(DeviceModel x, DeviceModel y) { return x.MacAddressLong == y.MacAddressLong; }

        public int GetHashCode(DeviceModel obj) { return obj.MacAddressLong.GetHashCode(); }

        public bool Equals(DeviceViewModel x, DeviceViewModel y) { return x._model.MacAddressLong == y._model.MacAddressLong; }

        public int GetHashCode(DeviceViewModel obj) { return obj._model.MacAddressLong.GetHashCode(); }

        #region Helpers
        // The device kinds below are named as the device type enum of another version names them; a kind that this
        // version's enum does not name matches no device.
        private static bool IsKind(CogNamerNetworkDeviceType type, string kind)
            => Enum.TryParse(kind, out CogNamerNetworkDeviceType value) && type == value;

        /// <summary>
        /// Flag test, so a type value combining several kinds matches each kind it contains; IsKind
        /// above requires exact equality.
        /// </summary>
        private static bool HasKind(CogNamerNetworkDeviceType type, string kind)
            => Enum.TryParse(kind, out CogNamerNetworkDeviceType value) && type.HasFlag(value);

        /// <summary>
        /// Families are tried in a fixed order (DataMan, In_Sight, VisionSystem, Reader, Gateway)
        /// and the first match wins, so a type carrying several family flags gets the earliest one.
        /// attachedType stays empty unless a branch sets it.
        /// </summary>
        public static void GetDisplayType(DeviceViewModel device, out string type, out string subType, out string attachedType)
        {
            attachedType = string.Empty;

            // Scanners
            if (HasKind(device.CogNamerType, "DataMan"))
            {
                type = Resources.Scanner;

                // Application id 64 gives the DataMan subtype, 0 gives General, and any other id
                // gives NotApplicable with no attached type.
                if (device.ApplicationId == DataManApplicationId)
                {
                    subType = Resources.DataMan;
                    attachedType = Resources.NA;
                }
                else if (device.ApplicationId == 0)
                {
                    subType = Resources.General;
                    attachedType = Resources._NA;
                }
                else
                {
                    subType = Resources.NotApplicable;
                }
                return;
            }

            // Vision sensors
            if (HasKind(device.CogNamerType, "In_Sight"))
            {
                type = Resources.InSight;

                var kind = device.CogNamerType;
                // Subtypes use exact matches, so a type value that combines In_Sight with other
                // flags matches none of them and falls through to NotApplicable.
                if (IsKind(kind, "In_SightSensor"))
                    subType = Resources.Sensor;
                else if (IsKind(kind, "T") || IsKind(kind, "Tc") || IsKind(kind, "In_SightTerminal"))
                    subType = Resources.Terminal;
                else if (IsKind(kind, "H"))
                    subType = Resources.HMI;
                else if (IsKind(kind, "In_SightExplorer") || IsKind(kind, "In_SightExplorerPlus"))
                    subType = Resources.Explorer;
                else if (IsKind(kind, "In_SightCompact"))
                    subType = Resources.Compact;
                else if (IsKind(kind, "Headquarters"))
                    subType = Resources.Corporate;
                else
                    subType = Resources.NotApplicable;
                return;
            }

            if (HasKind(device.CogNamerType, "VisionSystem"))
            {
                type = Resources.VisionSystem;
                subType = Resources.NotApplicable;
                return;
            }

            if (HasKind(device.CogNamerType, "Reader"))
            {
                type = Resources.Reader;
                subType = Resources.NotApplicable;
                return;
            }

            if (HasKind(device.CogNamerType, "Gateway"))
            {
                type = Resources.Gateway;
                subType = Resources.NotApplicable;
                // Gateway is the only family outside scanners that sets an attached-device
                // category.
                attachedType = Resources._NA;
                return;
            }

            // Anything else that is not categorized
            type = Resources.NotApplicable;
            // A type carrying none of the checked family flags gets NotApplicable for both
            // category and subcategory.
            subType = Resources.NotApplicable;
        }

        #endregion
    }
}
