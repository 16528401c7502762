using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Security;
using System.Threading.Tasks;
using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.Launcher.Controls.ViewModels.Extensions;
using Cognex.Launcher.Controls.ViewModels.Properties;
using Cognex.Launcher.Sdk;
using Cognex.Launcher.Sdk.InSightController;
using Cognex.Mvvm;

namespace Cognex.Launcher.Controls.ViewModels
{
    /// <summary>
    /// An action for configuring an InSight sensor's startup configuration settings.
    /// </summary>
    /// <remarks>
    /// This action is limited to BUT expected to work for all InSight controllers or later (all of which implement
    /// <see cref="IStartupStateServiceForInSightController"/>).
    /// </remarks>
    public class StartupConfigurationViewModel : BaseControllerConfigurationViewModel, INotifyDataErrorInfo
    {
        #region Fields

        /// <summary>
        /// The controller's current startup state.
        /// </summary>
        private InSightControllerStartupState _controller;

        /// <summary>
        /// The service for reading and writing a controller's startup configuration settings.
        /// </summary>
        private IStartupStateServiceForInSightController _service;

        /// <summary>
        /// Set while settings are being loaded or validated.
        /// </summary>
        private bool _isUpdating;

        /// <summary>
        /// Set when another validation was requested while one was running.
        /// </summary>
        private bool _validationPending;

        private readonly string _projectsFolder;
        private readonly string _usbProjectsFolder;
        private readonly string _sdCardProjectsFolder;
        private readonly string _heading;

        /// <summary>
        /// The startup project path.
        /// </summary>
        private string _startupProjectPath;

        /// <summary>
        /// The automatically run in run mode flag.
        /// </summary>
        private bool _autoRunInRunMode;

        /// <summary>
        /// The remote server flag.
        /// </summary>
        private bool _remoteServerEnabled;

        /// <summary>
        /// The remote server address.
        /// </summary>
        private string _remoteServer;

        /// <summary>
        /// The user credential used to connect to the remote server.
        /// </summary>
        private NetworkCredential _remoteServerCredentials;

        /// <summary>
        /// The enable remote control.
        /// </summary>
        private bool _enableRemoteControl;

        /// <summary>
        /// The enable browse
        /// </summary>
        private bool _enableBrowse;

        /// <summary>
        /// The validation state of the startup project path.
        /// </summary>
        private CurrentValidationState _validationState;

        /// <summary>
        /// Backing store for the <see cref="ValidateCommand"/> property.
        /// </summary>
        private readonly AsyncDelegateCommand _validateCommand;

        /// <summary>
        /// Backing store for the <see cref="SelectProjectCommand"/> property.
        /// </summary>
        private AsyncDelegateCommand _selectProjectCommand;

        /// <summary>
        /// Store for errors on this view model
        /// </summary>
        private readonly Dictionary<string, ICollection<string>> _Errors = new Dictionary<string, ICollection<string>>();

        /// <summary>
        /// Fires when a property as an error
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        #endregion

        /// <summary>
        /// The controller's startup service also browses its files, so the project folders that a
        /// startup project must lie in are the ones that service names.
        /// </summary>
        public StartupConfigurationViewModel(DeviceModel device, CogNamer.Client.Attributes.CogNamerNetworkDeviceType type, OptionsViewModel options, IFactoryForInSightController factory)
            : base(device, type, options, factory)
        {
            _service = factory.CreateStartupStateServiceForInSightController();
            var fileSystem = (IFileSystemService)_service;
            _projectsFolder = fileSystem.StandardProjectFolder;
            _usbProjectsFolder = fileSystem.UsbProjectFolder;
            _sdCardProjectsFolder = fileSystem.SdCardProjectFolder;
            _heading = Resources.StartupProject;
            _validateCommand = new AsyncDelegateCommand(OnValidateCommandAsync);
            SelectProjectCommand = new AsyncDelegateCommand(OnSelectProjectCommandAsync);
        }

        public override async Task Initialize()
        {
            await base.Initialize();

            // Not awaited, so Initialize returns while the device is still being read and the
            // screen stays responsive. Errors are handled inside the async void method.
            this.ReadStartupSettingsAsync();
        }

        /// <summary>
        /// Reads the startup settings from the device and updates the UI with the results.
        /// </summary>
        private async void ReadStartupSettingsAsync()
        {
            this.Message = Resources.DiscoveringDevice;
            var succeeded = false;

            using (this.OperationsInProgressIndicator.CreateOperation())
            {
                await this.BaseInitialization();

                // Stops early if the user cancelled during connection, without reading settings.
                if (_cancelSrc.IsCancellationRequested)
                {
                    this.Complete(false);
                    return;
                }

                this.Message = Resources.ReadingDeviceStartupSettings;

                var settings = await this._service.ReadStartupState(
                    new List<InSightControllerStartupState>
                    {
                        new InSightControllerStartupState { Device = this._loggedInController.Device }
                    },
                    this.UserCredentials,
                    new Progress<InSightController>(m_StartupController_StartupStateChanged),
                    _cancelSrc.Token).ResultOfFirstAsync();

                if (settings != null && settings.Status.Error == null)
                {
                    _controller = settings;

                    if (!_cancelSrc.IsCancellationRequested && _controller != null)
                    {
                        // Validation requests raised by the property setters during loading are
                        // deferred by this flag until the loaded values are all in place.
                        _isUpdating = true;
                        this.AutomaticallyStartInRunMode = _controller.AutomaticallyStartInRunMode;
                        this.EnableBrowse = true;
                        this.EnableRemote = _controller.SupportsStartupRemoteProject;

                        if (EnableRemote)
                        {
                            // A new credential is built from the device's user name and password,
                            // so edits to Username and Password change this copy rather than the
                            // state read from the device.
                            _remoteServerCredentials = new NetworkCredential(
                                _controller.RemoteProjectServerCredential.UserName,
                                _controller.RemoteProjectServerCredential.SecurePassword);
                            // The credential is replaced without a setter, so bindings to Username
                            // and Password are notified explicitly.
                            this.FirePropertyChangedExplicit(nameof(Username));
                            this.FirePropertyChangedExplicit(nameof(Password));
                            // Set before the path so that the path setter takes the remote branch
                            // and keeps the path without changing its separators.
                            this.RemoteServerEnabled = _controller.IsRemoteProject;
                        }

                        this.StartupProjectPath = _controller.StartupProject;
                        // Reset after all loaded values are set, so loading is not reported as a
                        // change made by the user.
                        this.UserHasMadeChange = false;
                        _isUpdating = false;
                        succeeded = true;
                    }
                }

                if (!succeeded)
                {
                    // Cancellation is expected when the user closes the screen, so no error is
                    // shown for it.
                    if (!_cancelSrc.IsCancellationRequested && (settings == null || !ExceptionUtils.IsTaskCancelError(settings.Status.Error)))
                    {
                        var message = new InformationalMessageViewModel
                        {
                            Message = String.Format(Resources.ErrorReadingTheStartupConfigurationOf0, this.Device.HostName),
                            Heading = this.Heading
                        };
                        await this.Broadcast(message);
                    }

                    this.Complete(false);
                }
            }

            // Runs even after a failure or cancellation; validation of an empty state then works
            // on defaults, because BuildUpdatedControllerSettings returns an empty state when
            // nothing was read.
            await this.OnValidateCommandAsync();

            this.Message = String.Format(Resources.ConfigureTheStartupSettingsFor0, this.Device.HostName);
        }

        /// <summary>
        /// Lets the user browse the device for a startup project.
        /// </summary>
        private async Task<bool> OnSelectProjectCommandAsync()
        {
            var browser = new BrowseProjectOrJobsViewModel(
                this.Device.CreateModel(),
                this._loggedInController,
                IsStartupProjectPathValid() ? StartupProjectPath : _projectsFolder,
                this._deviceType,
                this._options);

            await browser.Initialize();
            browser.AllowLocalFiles = false;

            // Opens the browser in the folder that holds the current project, taking everything
            // before the last slash.
            if (!string.IsNullOrEmpty(StartupProjectPath) && StartupProjectPath.Contains('/'))
            {
                browser.SelectedDirectory = StartupProjectPath.Substring(0, StartupProjectPath.LastIndexOf('/'));
            }

            // Picks the first directory when no folder could be derived, so the browser never
            // opens with nothing selected.
            if (string.IsNullOrEmpty(browser.SelectedDirectory) && browser.Directories.Count > 0)
            {
                browser.SelectedDirectory = browser.Directories[0];
            }

            var result = await this.Broadcast(browser);

            // The path changes only when the dialog was accepted and the browse operation
            // completed. An accepted dialog with no project chosen clears the path.
            if (result && browser.PrimaryOperationStatus == SingleOperationStatus.OperationCompleted)
            {
                StartupProjectPath = browser.SelectedProject != null ? browser.SelectedProject.Path : string.Empty;
            }

            return result;
        }

        /// <summary>
        /// Validates all settings.
        /// </summary>
        private async Task OnValidateCommandAsync()
        {
            // Only one validation runs at a time. A request that arrives while loading or
            // validating is remembered and replayed once the current run finishes, so the last
            // change is always validated.
            if (_isUpdating)
            {
                _validationPending = true;
                return;
            }

            _isUpdating = true;

            var newSettings = this.BuildUpdatedControllerSettings();
            var previousMessage = this.Message;
            this.Message = Resources.ValidatingSettings;

            if (_controller?.SupportsValidate == true)
            {
                await this.ValidateOnDeviceAsync(newSettings);

                // A rejected configuration on the device completes the action, so the message and
                // the updating flag are left as they are and no further validation is attempted.
                if (this.Completed.IsCompleted)
                {
                    return;
                }
            }
            else
            {
                await this.ValidateLocallyAsync();
            }

            this.Message = previousMessage;
            _isUpdating = false;

            // The replay runs after _isUpdating is cleared; otherwise it would only set the
            // pending flag again and never validate.
            if (_validationPending)
            {
                _validationPending = false;
                await this.OnValidateCommandAsync();
            }

            // Set after any replay, so the state shown reflects the most recent validation.
            this.ValidationState = (HasErrors) ? CurrentValidationState.Errored : CurrentValidationState.Successful;
        }

        /// <summary>
        /// Saves the changes.
        /// </summary>
        /// <returns>
        /// A task that represents the operation.
        /// </returns>
        protected override async Task<SingleOperationStatus> OperationImplementationWithExplicitStatus(INetworkService service)
        {
            // Old errors are cleared before saving, so only errors from this attempt are shown.
            RemoveErrors(nameof(StartupProjectPath));
            RemoveErrors(nameof(Password));
            this.Message = Resources.SettingTheStartupConfiguration;
            var newSettings = this.BuildUpdatedControllerSettings();
            var controllers = await Task.WhenAll(_service.PutStartupState(new List<InSightControllerStartupState> { newSettings },
                                                             this.UserCredentials,
                                                             new Progress<InSightController>(m_StartupController_StartupStateChanged),
                                                             _cancelSrc.Token));
            // One state was sent, so the first result is the only one.
            var controller = controllers[0];

            if (controller.Status.Error == null)
            {
                this.Complete(true);
                return SingleOperationStatus.OperationCompleted;
            }

            this.ValidationState = CurrentValidationState.Errored;
            await this.ShowRejectedConfigurationMessage(controller);
            if (HasListedValidationResult(controller))
            {
                await this.ApplyValidationResultAsync(controller);
            }

            // Reports the save as not started so the action stays open for the user to correct the
            // settings.
            return SingleOperationStatus.OperationNotStarted;
        }

        /// <summary>
        /// Builds the startup state to send to the controller from the current settings.
        /// </summary>
        private InSightControllerStartupState BuildUpdatedControllerSettings()
        {
            // Before settings are read, an empty state is returned instead of a partial one.
            if (_controller == null || _loggedInController == null)
            {
                return new InSightControllerStartupState();
            }

            var settings = new InSightControllerStartupState
            {
                Device = _loggedInController.Device,
                AutomaticallyStartInRunMode = AutomaticallyStartInRunMode
            };
            settings.StartupProject = StartupProjectPath;
            settings.IsRemoteProject = RemoteServerEnabled;
            settings.RemoteProjectServerCredential = _remoteServerCredentials;
            settings.SupportsStartupRemoteProject = _controller.SupportsStartupRemoteProject;
            settings.SupportsValidate = _controller.SupportsValidate;
            return settings;
        }

        #region Properties

        /// <summary>
        /// Gets the action's overall title.
        /// </summary>
        public override string Heading { get { return _heading; } }

        /// <summary>
        /// Gets or sets the path to the startup project folder.
        /// </summary>
        public string StartupProjectPath
        {
            // Whitespace-only or null values are shown as an empty string, so callers never see
            // null.
            get { return string.IsNullOrWhiteSpace(_startupProjectPath) ? string.Empty : _startupProjectPath; }
            set
            {
                // Remote paths are stored as typed. Local device paths go through
                // SetLocalStartupProjectPath, which converts backslashes to forward slashes.
                if (RemoteServerEnabled)
                {
                    if (this.SetField(ref _startupProjectPath, string.IsNullOrWhiteSpace(value) ? string.Empty : value, nameof(this.StartupProjectPath)))
                    {
                        this.OnSettingChanged();
                    }
                }
                else
                {
                    this.SetLocalStartupProjectPath(value);
                }
            }
        }

        /// <summary>
        /// Sets a startup project path on the device, using forward slashes as separators.
        /// </summary>
        /// <param name="value">The new path.</param>
        private void SetLocalStartupProjectPath(string value)
        {
            // Device paths use forward slashes; the folder checks and the slash counts in
            // IsStartupProjectPathValid depend on this.
            value = value?.Replace('\\', '/');

            // Compared after conversion, so typing a backslash form of the same path is not
            // treated as a change.
            if (value != _startupProjectPath)
            {
                this.SetFieldExplicit(ref _startupProjectPath, string.IsNullOrWhiteSpace(value) ? string.Empty : value, nameof(this.StartupProjectPath));
                this.OnSettingChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the controller should start in run mode
        /// automatically.
        /// </summary>
        public bool AutomaticallyStartInRunMode
        {
            get { return _autoRunInRunMode; }
            set
            {
                if (this._autoRunInRunMode != value)
                {
                    this.SetField(ref _autoRunInRunMode, value, nameof(this.AutomaticallyStartInRunMode));
                    this.OnSettingChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [remote server enabled].
        /// </summary>
        public bool RemoteServerEnabled
        {
            get { return _remoteServerEnabled; }
            set
            {
                if (this.SetField(ref _remoteServerEnabled, value, nameof(this.RemoteServerEnabled)))
                {
                    // Browsing the device only makes sense for local projects.
                    this.EnableBrowse = !RemoteServerEnabled;

                    if (!RemoteServerEnabled)
                    {
                        // Turning remote off runs the existing path through local normalisation so
                        // that it meets the device path rules.
                        this.SetLocalStartupProjectPath(StartupProjectPath);
                    }

                    this.OnSettingChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the remote server.
        /// </summary>
        public string RemoteServer
        {
            get { return _remoteServer; }
            set
            {
                if (this.SetField(ref _remoteServer, value, nameof(this.RemoteServer)))
                {
                    this.OnSettingChanged();
                }
            }
        }

        /// <summary>
        /// Gets username from the remote credentials.
        /// </summary>
        public string Username
        {
            // Throws if the credentials were never loaded, which only happens when the device
            // supports remote projects.
            get { return _remoteServerCredentials.UserName; }
            set
            {
                _remoteServerCredentials.UserName = value;
                this.OnSettingChanged();
            }
        }

        /// <summary>
        /// Gets password from the remote credentials.
        /// </summary>
        public SecureString Password
        {
            get { return _remoteServerCredentials.SecurePassword; }
            set
            {
                _remoteServerCredentials.SecurePassword = value;
                this.OnSettingChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether remote control is enabled.
        /// </summary>
        public bool EnableRemote
        {
            get { return _enableRemoteControl; }
            set { this.SetField(ref _enableRemoteControl, value, nameof(this.EnableRemote)); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether browse is available.
        /// </summary>
        public bool EnableBrowse
        {
            get { return _enableBrowse; }
            set { this.SetField(ref _enableBrowse, value, nameof(this.EnableBrowse)); }
        }

        /// <summary>
        /// Gets the validation state of the startup project path.
        /// </summary>
        public CurrentValidationState ValidationState
        {
            get { return _validationState; }
            private set { this.SetField(ref _validationState, value, nameof(this.ValidationState)); }
        }

        /// <summary>
        /// Gets the command to validate the startup configuration.
        /// </summary>
        public AsyncDelegateCommand ValidateCommand { get { return _validateCommand; } }

        /// <summary>
        /// Gets the command to select a project.
        /// </summary>
        public AsyncDelegateCommand SelectProjectCommand { get { return _selectProjectCommand; } private set { _selectProjectCommand = value; } }

        /// <summary>
        /// Gets the login service.
        /// </summary>
        protected override ILoginServiceForInSightController LoginService { get { return _service; } }

        /// <summary>
        /// Gets the file system service.
        /// </summary>
        protected IFileSystemService FileSystemService { get { return (IFileSystemService)_service; } }

        #endregion

        #region Method
        /// <summary>
        /// Handles change to the startup controller.
        /// </summary>
        /// <param name="obj">Object that has changed.</param>
        private void m_StartupController_StartupStateChanged(InSightController obj)
        {
            this.ProgressStatus =
                obj.Status.Error != null ?
                obj.Status.Error.Message :
                obj.Status.Status;
        }

        /// <summary>
        /// Checks the startup project path locally and whether the device's file system can be browsed.
        /// </summary>
        private async Task ValidateLocallyAsync()
        {
            // An empty path is allowed unless run mode is on, since run mode needs a project to
            // load.
            if (string.IsNullOrEmpty(StartupProjectPath))
            {
                if (AutomaticallyStartInRunMode)
                {
                    SetErrors(nameof(StartupProjectPath), Resources.AProjectIsRequiredToStartInRunMode);
                }
                else
                {
                    RemoveErrors(nameof(StartupProjectPath));
                }
            }
            else if (!IsStartupProjectPathValid())
            {
                SetErrors(nameof(StartupProjectPath), string.Concat(Resources.TheStartupProjectMustBeLocatedInProjects,
                                                                    Environment.NewLine,
                                                                    Resources.OrInTheProjectsFolderOnTheRemovableMedia));
            }
            else if (StartupProjectPath.Contains("../") || StartupProjectPath.Contains("./"))
            {
                SetErrors(nameof(StartupProjectPath), Resources.RelativePathsAreNotAllowedForTheStartupProject);
            }
            else
            {
                RemoveErrors(nameof(StartupProjectPath));
            }

            var fileSystem = (IFileSystemService)((IFactoryForInSightController)this._factory).CreateFileSystemForInSightController();

            // Waits 2000 on the device check; browsing is turned off and marked unavailable when
            // the device's file system cannot be reached.
            if (await fileSystem.IsOnline(this.Device.CreateModel(), 2000))
            {
                RemoveErrors(nameof(EnableBrowse));
                this.EnableBrowse = true;
            }
            else
            {
                SetErrors(nameof(EnableBrowse), Resources.NotAvailable);
                this.EnableBrowse = false;
            }
        }

        /// <summary>
        /// Asks the controller to validate the given settings.
        /// </summary>
        /// <param name="newSettings">The settings to validate.</param>
        private async Task ValidateOnDeviceAsync(InSightControllerStartupState newSettings)
        {
            // Path and password errors are cleared first, so a result that sets neither leaves no
            // stale error behind.
            RemoveErrors(nameof(StartupProjectPath));
            RemoveErrors(nameof(Password));

            using (this.OperationsInProgressIndicator.CreateOperation())
            {
                var state = await this._service.ValidateStartupState(
                    new List<InSightControllerStartupState> { newSettings },
                    this.UserCredentials,
                    new Progress<InSightController>(m_StartupController_StartupStateChanged),
                    _cancelSrc.Token).ResultOfFirstAsync();

                await this.ApplyValidationResultAsync(state);
            }
        }

        /// <summary>
        /// Maps the controller's validation result onto the errors of this view model.
        /// </summary>
        /// <param name="state">The state returned by the controller.</param>
        private async Task ApplyValidationResultAsync(InSightControllerStartupState state)
        {
            if (state.Status.Error == null)
            {
                RemoveErrors(nameof(StartupProjectPath));
                RemoveErrors(nameof(Password));
                return;
            }

            switch (state.ValidationError?.ValidationResult)
            {
                case InSightControllerStartupSettingsValidationErrors.ServerUnreachable:
                case InSightControllerStartupSettingsValidationErrors.NotAValidRemoteProject:
                case InSightControllerStartupSettingsValidationErrors.InvalidParameter:
                case InSightControllerStartupSettingsValidationErrors.NotAValidLocalProject:
                case InSightControllerStartupSettingsValidationErrors.InvalidConfiguration:
                    RemoveErrors(nameof(Password));
                    SetErrors(nameof(StartupProjectPath), state.ValidationError.GetErrorMessage());
                    break;
                // Login failures are reported against the path while any password error is kept,
                // because a login failure does not tell which field is at fault.
                case InSightControllerStartupSettingsValidationErrors.NetworkTimeout:
                    SetErrors(nameof(StartupProjectPath), state.ValidationError.GetErrorMessage());
                    break;
                // Only a credential error is shown against the password, and any path error is
                // cleared.
                case InSightControllerStartupSettingsValidationErrors.InvalidUserCredentials:
                    RemoveErrors(nameof(StartupProjectPath));
                    SetErrors(nameof(Password), state.ValidationError.GetErrorMessage());
                    break;
                case InSightControllerStartupSettingsValidationErrors.ApiNotSupported:
                    // The device does not support validation, so later runs fall back to local
                    // checks. Setting the pending flag makes the caller repeat validation straight
                    // away, this time locally.
                    this._controller.SupportsValidate = false;
                    this._validationPending = true;
                    break;
                // Any result not listed, including a null validation error, ends the action and
                // shows the device's rejection.
                default:
                    this.Complete(false);
                    await this.ShowRejectedConfigurationMessage(state);
                    break;
            }
        }

        /// <summary>
        /// Tells the user that the device rejected the startup configuration.
        /// </summary>
        /// <param name="state">The state returned by the controller.</param>
        private Task ShowRejectedConfigurationMessage(InSightControllerStartupState state)
        {
            var message = new ErrorMessageViewModel();
            // Falls back from the validation message to the device error to a generic text, so the
            // user always sees a message.
            message.Message = state.ValidationError?.GetErrorMessage()
                              ?? state.Device.OperationErrorMessage
                              ?? Resources.TheDeviceRejectedThisStartupConfiguration;
            message.Heading = this.Heading;
            return this.Broadcast(message);
        }

        /// <summary>
        /// Whether the state carries a validation result that is mapped onto a field.
        /// </summary>
        /// <param name="state">The state returned by the controller.</param>
        private static bool HasListedValidationResult(InSightControllerStartupState state)
        {
            switch (state.ValidationError?.ValidationResult)
            {
                case InSightControllerStartupSettingsValidationErrors.ServerUnreachable:
                case InSightControllerStartupSettingsValidationErrors.NotAValidRemoteProject:
                case InSightControllerStartupSettingsValidationErrors.InvalidParameter:
                case InSightControllerStartupSettingsValidationErrors.NotAValidLocalProject:
                case InSightControllerStartupSettingsValidationErrors.InvalidConfiguration:
                case InSightControllerStartupSettingsValidationErrors.NetworkTimeout:
                case InSightControllerStartupSettingsValidationErrors.InvalidUserCredentials:
                case InSightControllerStartupSettingsValidationErrors.ApiNotSupported:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Checks that the startup project lies directly in the projects folder or in the projects
        /// folder of the removable media.
        /// </summary>
        private bool IsStartupProjectPathValid()
        {
            // An absolute URI (for example a remote server address) never counts as a path on the
            // device, so it fails before the prefix checks.
            if (Uri.IsWellFormedUriString(StartupProjectPath, UriKind.Absolute))
            {
                return false;
            }

            // Trailing slashes are trimmed so that "folder/" and "folder" give the same slash
            // count.
            var path = StartupProjectPath.TrimEnd(new char[] { '/' });

            if (path.StartsWith(_projectsFolder))
            {
                // A path directly under the projects folder has exactly two slashes once trailing
                // slashes are trimmed; anything deeper or shallower is rejected. This only holds
                // if _projectsFolder itself contributes a fixed number of slashes, so changing
                // that folder's format changes the accepted depth.
                return path.Count(c => c == '/') == 2;
            }

            if (path.StartsWith(_usbProjectsFolder) || path.StartsWith(_sdCardProjectsFolder))
            {
                // Removable media add one more level, so a project directly in their projects
                // folder has three slashes after trimming.
                return path.Count(c => c == '/') == 3;
            }

            return false;
        }

        /// <summary>
        /// Removes an error for the specified property and addes a new error for the specified property
        /// </summary>
        /// <param name="name"></param>
        /// <param name="validationError"></param>
        private void SetErrors(string name, string validationError)
        {
            if (_Errors.ContainsKey(name))
            {
                // Keeps one error per property. A repeated identical message raises no event, and
                // a null message leaves the existing error in place.
                if (validationError == null || _Errors[name].First() == validationError)
                {
                    return;
                }

                _Errors.Remove(name);
                _Errors.Add(name, new Collection<string> { validationError });
            }
            else
            {
                _Errors.Add(name, new Collection<string> { validationError });
            }

            OnErrorsChanged(name);
        }

        /// <summary>
        /// Removes an error for a specific property
        /// </summary>
        /// <param name="name"></param>
        private void RemoveErrors(string name)
        {
            if (_Errors.ContainsKey(name))
            {
                _Errors.Remove(name);
                OnErrorsChanged(name);
            }
        }

        /// <summary>
        /// Marks the settings as changed and no longer validated.
        /// </summary>
        private void OnSettingChanged()
        {
            // Any edit invalidates the previous result until validation runs again.
            this.UserHasMadeChange = true;
            this.ValidationState = CurrentValidationState.Unvalidated;
        }

        /// <summary>
        /// Raises <see cref="ErrorsChanged"/> for a specific property.
        /// </summary>
        /// <param name="name"></param>
        private void OnErrorsChanged(string name)
        {
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(name));
        }

        /// <summary>
        /// Gets errors for a specific property
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public System.Collections.IEnumerable GetErrors(string propertyName)
        {
            // Null means no errors, as INotifyDataErrorInfo allows; an empty name (errors for the
            // whole object) never has entries here.
            if (string.IsNullOrEmpty(propertyName) || !_Errors.ContainsKey(propertyName))
            {
                return null;
            }

            return _Errors[propertyName];
        }

        /// <summary>
        /// Whether or not there are errors to display
        /// </summary>
        public bool HasErrors => _Errors.Count > 0;

        #endregion
    }
}
