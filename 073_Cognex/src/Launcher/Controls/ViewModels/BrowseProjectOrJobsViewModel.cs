using Cognex.Extensions;
using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.Launcher.Controls.ViewModels.Extensions;
using Cognex.Launcher.Sdk;
using Cognex.Launcher.Sdk.InSightController;
using Cognex.Mvvm;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Cognex.Launcher.Controls.ViewModels
{
    public class BrowseProjectOrJobsViewModel : BaseSingleDeviceActionViewModel<DeviceViewModel>,
        INotifyDataErrorInfo
    {
        #region Private fields

        private InSightController _controller;
        private IStartupStateServiceForInSightController _service;
        private bool _loggedIn = false;
        private List<ProjectOrJobViewModel> _allProjects = new List<ProjectOrJobViewModel>();

        /// <summary>
        /// Sensor's configured startup project. The path separator is '/', no
        /// matter what platform we are running.
        /// </summary>
        private string _startupProjectPath;
        /// <summary>
        /// Sensor's current project.
        /// </summary>
        private string _currentProjectPath;

        private readonly string _noStartupProject = Properties.Resources.No_Startup_Project;
        private readonly string _heading = Properties.Resources.Directory;
        private readonly ObservableCollection<string> _directories = new ObservableCollection<string>();
        private string _selectedDirectory;
        private readonly ObservableCollection<ProjectOrJobViewModel> _projects = new ObservableCollection<ProjectOrJobViewModel>();
        private ProjectOrJobViewModel _selectedProject;

        private bool _allowLocalFiles;
        private bool _loggingIn;
        private bool _okToAccept;
        private string _progressStatus;
        private readonly Dictionary<string, ICollection<string>> _errors = new Dictionary<string, ICollection<string>>();
        #endregion

        /// <summary>
        /// Browses the projects of <paramref name="device"/>. A controller that the caller has
        /// logged into already is used as it is (no second login, no logout here); the path the
        /// caller holds as the startup project is marked until the device's own is read.
        /// </summary>
        public BrowseProjectOrJobsViewModel(DeviceModel device, InSightController loggedInController, string startupProjectPath,
            CogNamer.Client.Attributes.CogNamerNetworkDeviceType type, OptionsViewModel options, IFactory factory = null)
            : base(new DeviceViewModel(device), type, options, factory)
        {
            _controller = loggedInController;
            _startupProjectPath = startupProjectPath;
        }

        #region Public properties
        public override string Heading => _heading;

        /// <summary>
        /// List of directories for combo box. This is a list of strings because we don't really want to manage it. The user needs
        /// to be able to add new directories and later select them.
        /// </summary>
        public ObservableCollection<string> Directories => _directories;

        /// <summary>
        /// Property to track which directory the user has selected
        /// </summary>
        public string SelectedDirectory
        {
            get => _selectedDirectory;
            set
            {
                if (SetField(ref _selectedDirectory, value))
                {
                    ShowSelectedDirectory();
                }
            }
        }

        /// <summary>
        /// List of projects and jobs to display to the user.
        /// </summary>
        public ObservableCollection<ProjectOrJobViewModel> Projects => _projects;

        /// <summary>
        /// A pointer to the currently selected project so we can
        /// add the filter on and off and still keep track of what was selected.
        /// </summary>
        public ProjectOrJobViewModel SelectedProject
        {
            get => _selectedProject;
            set => SetField(ref _selectedProject, value);
        }

        public bool AllowLocalFiles
        {
            get => _allowLocalFiles;
            set => SetField(ref _allowLocalFiles, value);
        }

        public bool LoggingIn
        {
            get => _loggingIn;
            private set => SetField(ref _loggingIn, value);
        }

        public bool OKToAccept
        {
            get => _okToAccept;
            set => SetField(ref _okToAccept, value);
        }

        public string ProgressStatus
        {
            get => _progressStatus;
            set => SetField(ref _progressStatus, value);
        }

        public AsyncDelegateCommand BrowseForDirectoryCommand { get; private set; }
        #endregion

        #region Private properties
        /// <summary>
        /// The single service object is cast to each interface it is used through. If it doesn't
        /// implement one of them, the cast throws InvalidCastException.
        /// </summary>
        private IStateServiceForInSightController StateService => (IStateServiceForInSightController)(object)_service;
        private IStartupStateServiceForInSightController StartupStateService => _service;
        private IFileSystemService FileSystemService => (IFileSystemService)(object)_service;
        #endregion

        /// <summary>
        /// IXW Sensors, DataMan 8.4 and newer, support subdirectories, so we need to show directories.
        /// We may not support browsing directories for some Sensor and for job files.
        /// </summary>
        public override async Task Initialize()
        {
            /* This overriding Initialize method runs before the base method
             * so we can indicate to the user that the Sensor is being resolved. */
            Message = Properties.Resources.Initializing;

            await base.Initialize();

            StartLoadingProjects();
        }

        private void StartLoadingProjects()
        {
            // Runs without awaiting so Initialize returns while devices are resolved and projects
            // load in the background.
            LoadProjects().IgnoreResult();
        }

        private async Task LoadProjects()
        {
            using (OperationsInProgressIndicator.CreateOperation())
            {
                var sensors = await ResolveDevices(new List<DeviceModel>() { Device.CreateModel() },
                    new Progress<List<DeviceModel>>(ResolveProgress));

                // No device resolved means no controller can be built, so the action ends
                // unsuccessfully here.
                if (!sensors.Any())
                {
                    await Broadcast(new InformationalMessageViewModel()
                    {
                        Message = Properties.Resources.DeviceWasntFoundPleaseCheckYourNetwork,
                        Heading = Heading
                    });
                    Complete(false);
                    return;
                }

                ResolveProgress(sensors);

                // Get the service now that the base class has a cancellation token
                _service = (IStartupStateServiceForInSightController)((IFactoryForInSightController)_factory).CreateStartupStateServiceForInSightController();

                /* Special case of requiring sensor authentication. If logging in throws an exception
                 * indicating we can't talk to the sensor due to incorrect credentials, then prompt
                 * for them and log in again */
                if (_controller == null)
                {
                    InSightController controller;

                    controller = new InSightController();
                    controller.Device = sensors.First();

                    LoggingIn = true;

                    // Retries the login until it succeeds, fails with an error, or the user
                    // declines to enter new credentials. Declining ends the loop without an error
                    // message.
                    while (true)
                    {
                        _controller = await ((ILoginServiceForInSightController)StateService).Login(controller,
                            InSightController.UserClass.Full,
                            UserCredentials,
                            new Progress<InSightController>(OnControllerProgress),
                            _cancelSrc.Token);

                        if (_controller.Status.Type >= InSightController.StatusType.Success)
                        {
                            _loggedIn = true;
                            break;
                        }
                        else if (_controller.Status.Error != null)
                        {
                            await Broadcast(new ErrorMessageViewModel()
                            {
                                Message = Properties.Resources.ErrorLoggingIn,
                                Exception = _controller.Status.Error
                                        ?? new SdkException(SdkException.Common.DeviceNotResponding, Properties.Resources.NoConfigurationWasReturned),
                                Heading = Heading
                            });
                            Complete(false);
                            break;
                        }
                        else if (await PromptForCredentials(Properties.Resources.TheCurrentUserCredentialsInvalidForUpdatingThe, Device))
                            continue; /* Try with the new credentials */
                        else
                            break; /* Allow operation to be canceled without an error */
                    };

                    if (!_loggedIn)
                    {
                        LoggingIn = false;

                        // An error has already ended the action above; a declined prompt ends it here.
                        if (_controller.Status.Error == null)
                            Complete(false);

                        return;
                    }
                }

                // Reset even when the login block was skipped because a controller already
                // existed.
                LoggingIn = false;

                /* Use the initial authentication to get the state of the Sensor,
                 * which holds its current project. */
                var state = (await Task.WhenAll(StateService.ReadState(new List<InSightControllerState> {
                    new InSightControllerState() { Device = _controller.Device } }, UserCredentials,
                    new Progress<InSightController>(OnControllerProgress), _cancelSrc.Token, false))).FirstOrDefault();

                if (state == null || state.Status.Error != null)
                {
                    // A cancelled read closes the action silently. Any other failure, or no state
                    // at all, is reported first.
                    if (state == null || !state.Status.Error.IsTaskCancelError())
                    {
                        await Broadcast(new InformationalMessageViewModel()
                        {
                            Message = Properties.Resources.ErrorReadingTheProjects,
                            Heading = Heading
                        });
                    }
                    Complete(false);
                    return;
                }

                /* Use the standard project folder as the base directory.
                 * For a current project, use its parent. */
                _currentProjectPath = string.IsNullOrWhiteSpace(state.CurrentProjectPath) ? _noStartupProject : state.CurrentProjectPath;
                var baseDirectory = FileSystemService.StandardProjectFolder;
                if (!string.IsNullOrWhiteSpace(_currentProjectPath) && _currentProjectPath.Contains(FileSystemPath.DefaultDirectorySeperator))
                {
                    try
                    {
                        // Splits on '/' and drops the last segment, then rejoins with a leading
                        // separator. For example, "/a/b/proj" becomes the parts "a" and "b", which
                        // are joined as "a/b" and then given a leading separator to make "/a/b".
                        // For a single-segment path like "/proj", nothing is left to join and
                        // Aggregate throws. The empty catch then leaves baseDirectory as the
                        // standard project folder.
                        var parts = _currentProjectPath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).DropLast(1);
                        baseDirectory = parts.Aggregate((o, n) => o + FileSystemPath.DefaultDirectorySeperator + n).Insert(0, FileSystemPath.DefaultDirectorySeperator);
                    }
                    catch { }
                }
                Directories.Add(baseDirectory);
                // Setting the property triggers ShowSelectedDirectory. At this point no projects
                // are loaded yet, so this only clears the list. Projects are added as
                // OnProjectFound reports them.
                SelectedDirectory = baseDirectory;

                /* Get the path to the startup project */
                var startupState = (await Task.WhenAll(StartupStateService.ReadStartupState(new List<InSightControllerStartupState> {
                    new InSightControllerStartupState() { Device = _controller.Device } }, UserCredentials,
                    new Progress<InSightController>(OnControllerProgress), _cancelSrc.Token))).FirstOrDefault();

                if (startupState == null || startupState.Status.Error != null)
                {
                    // Same rule as the state read: cancellation gives no message, and other
                    // failures are reported before completing.
                    if (startupState == null || !startupState.Status.Error.IsTaskCancelError())
                    {
                        await Broadcast(new InformationalMessageViewModel()
                        {
                            Message = Properties.Resources.ErrorReadingTheProjects,
                            Heading = Heading
                        });
                    }
                    Complete(false);
                    return;
                }

                // A startup project given as an absolute URI is not a device path, so the standard
                // project folder stands in for it. That keeps the later path comparison working on
                // file-style paths only.
                _startupProjectPath = Uri.IsWellFormedUriString(startupState.StartupProject, UriKind.Absolute)
                    ? FileSystemService.StandardProjectFolder : startupState.StartupProject;

                /* Get the list of projects and jobs, and their states, for this device */
                foreach (var file in await FileSystemService.GetProjects(_controller.Device,
                    UserCredentials, new Progress<DeviceFile>(OnProjectFound), _cancelSrc.Token))
                {
                    // Files reported through progress are passed here a second time. The Update
                    // check in OnProjectFound keeps them from appearing twice.
                    OnProjectFound(file);
                }
            }

            // SelectedProject may have been set during loading, so the command's enabled state is
            // re-evaluated once loading ends.
            PrimaryOperationCommand.RaiseCanExecuteChanged();
        }

        public override async Task CleanUp()
        {
            /* Cleanup is called when the user exits the UI or cancels it, so we need to log out
            * from the sensor we logged into if communication was successful. */
            if (_loggedIn && _controller != null)
            {
                // Logout runs only after a successful login, and it runs before the service is
                // disposed, because logging out goes through that service.
                await ((ILoginServiceForInSightController)StateService).Logout(_controller, new Progress<InSightController>(OnControllerProgress),
                    _cancelSrc.Token);
                _controller = null;
            }

            if (_service != null)
            {
                ((IDisposable)StateService).Dispose();
                // Clearing the fields keeps a second CleanUp from logging out or disposing again.
                _service = null;
            }

            await base.CleanUp();
        }

        /// <summary>
        /// Nothing is sent to the device. Accepting just completes successfully, and the choice is
        /// read from SelectedProject.
        /// </summary>
        protected override Task OperationImplementation(INetworkService service)
        {
            Complete(true);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Accept is enabled only once a project is selected, either by the user or by the
        /// startup-project match.
        /// </summary>
        protected override bool CanDoOperation() => SelectedProject != null;

        private void ShowSelectedDirectory()
        {
            Projects.Clear();
            // Directory matching is an exact, case-sensitive string comparison against
            // ParentDirectory.
            foreach (var project in _allProjects.Where(p => p.ParentDirectory == SelectedDirectory))
            {
                Projects.Add(project);
            }
        }

        private Task BrowseForDirectory()
        {
            return Task.CompletedTask;
        }

        private void OnProjectFound(DeviceFile file)
        {
            // Entries that are not projects are ignored.
            if (!file.IsProject)
                return;

            var found = false;

            // Update returns true when the file belongs to an existing entry. Such a file only
            // refreshes that entry and never adds a duplicate, because the same files can arrive
            // both through progress and through the final result.
            foreach (var project in _allProjects)
            {
                if (project.Update(file, null, null))
                {
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                // New entries get their startup and current state from the paths read earlier.
                // Existing entries updated above are passed null for these.
                var project = new ProjectOrJobViewModel(file, false, false);
                project.UpdateState(_startupProjectPath, _currentProjectPath);
                _allProjects.Add(project);
            }

            /* Update directory combo for any new directories */
            var directories = _allProjects.Select(proj => proj.ParentDirectory).Where(s => !string.IsNullOrWhiteSpace(s)).Distinct();
            // Except keeps each directory in the combo box only once, however many projects share
            // it.
            Directories.AddRange(directories.Except(Directories));

            // Only projects in the selected directory that aren't already listed are added, so
            // repeated calls don't duplicate rows.
            Projects.AddRange(_allProjects.Where(p => p.ParentDirectory == _selectedDirectory).Except(Projects));

            // Preselects the startup project by comparing normalized full paths with trailing
            // separators trimmed and case ignored. "/a/b/" and "/A/B" therefore match. This runs
            // for every file found, so the selection is set as soon as the startup project shows
            // up. It is also reassigned on each later file, and becomes null if no match is found.
            if (!string.IsNullOrWhiteSpace(_startupProjectPath))
                SelectedProject = _allProjects.FirstOrDefault(proj => string.Compare(
                    Path.GetFullPath(proj.Path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar),
                    Path.GetFullPath(_startupProjectPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar),
                    StringComparison.InvariantCultureIgnoreCase) == 0);
        }

        /// <summary>
        /// Shows the error message when there is one, otherwise the status text.
        /// </summary>
        private void OnControllerProgress(InSightController controller) =>
            ProgressStatus = controller.Status.Error != null ? controller.Status.Error.Message : controller.Status.Status;

        #region INotifyDataErrorInfo Handling

        /// <summary>
        /// Event signalling that data has errors
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// Raises the <see cref="ErrorsChanged"/> event if there are subscribers
        /// </summary>
        /// <param name="propertyName">Name of the property notifying errors</param>
        private void OnErrorsChanged(string propertyName)
        {
            if (ErrorsChanged != null)
                ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Retrieves errors for a specified property or for the entire entity.
        /// </summary>
        /// <param name="propertyName">Name of property for which to retrieve errors. To retrieve entity-level validation errors, value can be null or string.Empty.</param>
        /// <returns>List of validation errors for the property or entity.</returns>
        public IEnumerable GetErrors(string propertyName)
        {
            // Null or empty names, and properties with no recorded errors, return null rather than
            // an empty list.
            if (string.IsNullOrEmpty(propertyName) || !_errors.ContainsKey(propertyName))
                return null;

            return _errors[propertyName];
        }

        /// <summary>
        /// Return true if there are errors in data
        /// Satisfies <see cref="INotifyDataErrorInfo.HasErrors"/>
        /// </summary>
        public bool HasErrors => _errors.Count > 0;
        #endregion
    }
}
