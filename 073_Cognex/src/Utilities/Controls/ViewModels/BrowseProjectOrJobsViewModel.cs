namespace Cognex.Utilities.Controls.ViewModels
{
    #region Using Directives

    using Cognex.Extensions;
    using Cognex.Foundations.Mvvm.Common;
    using Cognex.Mvvm;
    using Cognex.Utilities.Controls.ViewModels.Extensions;
    using Cognex.Utilities.Sdk;
    using Cognex.Utilities.Sdk.InSightController;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;

    #endregion

    /// <summary> Handles the browsing Projects or Jobs action.  </summary>
    public partial class BrowseProjectOrJobsViewModel : BaseSingleDeviceActionViewModel<DeviceViewModel>, INotifyDataErrorInfo
    {
        /// <summary>   The separator used in the device's project paths. </summary>
        private const string PathSeparator = "/";

        /// <summary>   The lowest status type of a controller that is logged in. </summary>
        private const int LoggedInStatusType = 4;

        /// <summary>   Gets the heading. </summary>
        ///
        /// <value> The heading. </value>
        public override string Heading
        {
            get { return this._heading; }
        }

        /// <summary>   Gets the directories. </summary>
        ///
        /// <value> The directories. </value>
        public ObservableCollection<string> Directories
        {
            get
            {
                return _backingStoreDirectories;
            }
        }

        /// <summary>   Gets the selected directory. </summary>
        ///
        /// <value> The selected directory. </value>
        public string SelectedDirectory
        {
            get { return _backingStoreSelectedDirectory; }
            set
            {
                // Refilters the project list only when SetField reports a change.
                if (this.SetField(ref _backingStoreSelectedDirectory, value))
                {
                    this.OnSelectedDirectoryChanged();
                }
            }
        }

        /// <summary>   Gets the projects. </summary>
        ///
        /// <value> The projects. </value>
        public ObservableCollection<ProjectOrJobViewModel> Projects
        {
            get { return this._backingStoreProjects; }
        }

        /// <summary>   Gets the selected project. </summary>
        ///
        /// <value> The selected project. </value>
        public ProjectOrJobViewModel SelectedProject
        {
            get { return this._backingStoreSelectedProject; }
            set
            {
                this.SetField(
                    ref this._backingStoreSelectedProject,
                    value);
            }
        }

        /// <summary>   Gets or sets a value indicating whether [allow local files]. </summary>
        ///
        /// <value> True if [allow local files], false if not. </value>
        public bool AllowLocalFiles
        {
            get
            {
                return this._allowLocalFiles;
            }

            set
            {
                this.SetField(ref this._allowLocalFiles, value);
            }
        }

        /// <summary>   Gets or sets a value indicating whether [logging in]. </summary>
        ///
        /// <value> True if [logging in], false if not. </value>
        public bool LoggingIn
        {
            get
            {
                return this._loggingIn;
            }

            private set
            {
                this.SetField(ref this._loggingIn, value);
            }
        }

        /// <summary>   Gets or sets a value indicating whether [ok to accept]. </summary>
        ///
        /// <value> True if [ok to accept], false if not. </value>
        public bool OKToAccept
        {
            get
            {
                return this._okToAccept;
            }

            set
            {
                this.SetField(ref this._okToAccept, value);
            }
        }

        /// <summary>   Gets or sets the progress status. </summary>
        ///
        /// <value> The progress status. </value>
        public string ProgressStatus
        {
            get
            {
                return this._progressStatus;
            }

            set
            {
                this.SetField(ref this._progressStatus, value);
            }
        }

        /// <summary>   Gets the browse for directory command. </summary>
        ///
        /// <value> The browse for directory command. </value>
        public AsyncDelegateCommand BrowseForDirectoryCommand
        {
            get { return this._browseForDirectoryCommand; }
            private set { this._browseForDirectoryCommand = value; }
        }

        /// <summary>   Gets the state service. </summary>
        ///
        /// <value> The state service. </value>
        private IStateServiceForInSightController _stateService
        {
            // The startup service is cast to the state interface; the result is null until the
            // service is created during the fetch.
            get { return (IStateServiceForInSightController)this._startupStateServiceForInSightController; }
        }

        /// <summary>   Gets the state service. </summary>
        ///
        /// <value> The state service. </value>
        private IStartupStateServiceForInSightController _startupStateService
        {
            get { return this._startupStateServiceForInSightController; }
        }

        /// <summary>   Gets the file system service. </summary>
        ///
        /// <value> The file system service. </value>
        private IFileSystemService _fileSystemService
        {
            get
            {
                // Null until the fetch creates the startup service.
                var state = this._startupStateServiceForInSightController;
                if (state is null)
                {
                    return null;
                }

                return state.FileSystemService;
            }
        }

        /// <summary>
        /// When implemented in a derived class, this should do the work of initializing, including
        /// commands that need to be disabled while initialization is taking place.
        /// </summary>
        ///
        /// <returns>   An asynchronous result that never yields a value. </returns>
        public override async Task Initialize()
        {
            this.Message = Properties.Resources.Initializing;

            await base.Initialize();

            this.StartFetchingProjects();
        }

        /// <summary>   Starts fetching the projects without waiting for the result. </summary>
        private void StartFetchingProjects()
        {
            // Not awaited, so Initialize returns before the projects are loaded.
            this.FetchAllProjectsInBackgroundTask().IgnoreResult();
        }

        /// <summary>   Executes the cleanup asynchronously. </summary>
        ///
        /// <returns>   An asynchronous result that never yields a value. </returns>
        public override async Task CleanUp()
        {
            // Logs out only after a successful login while a controller is still held.
            if (this._loggedIn && this._inSightController is object)
            {
                await ((ILoginServiceForInSightController)this._stateService).Logout(
                    this._inSightController,
                    new Progress<InSightController>(this.OnProgressStatusChanged),
                    this._cancelSrc.Token);

                // Clearing the controller and the service makes a second CleanUp skip the logout.
                this._inSightController = null;
            }

            if (this._startupStateServiceForInSightController is object)
            {
                ((IDisposable)this._stateService).Dispose();

                this._startupStateServiceForInSightController = null;
            }

            await base.CleanUp();
        }

        /// <summary>   Executes the operation asynchronously. </summary>
        ///
        /// <param name="service">  The service. </param>
        ///
        /// <returns>   An asynchronous result that never yields a value. </returns>
        protected override Task OperationImplementation(INetworkService service)
        {
            // No device work happens here; the operation only reports success.
            this.Complete(true);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Determines whether the specified service is available for an operation.
        /// </summary>
        ///
        /// <returns>   True if we can do operation, false if not. </returns>
        protected override bool CanDoOperation()
        {
            // Enabled only while a project is selected.
            return this.SelectedProject is object;
        }

        /// <summary>   Executes the selected directory changed action. </summary>
        private void OnSelectedDirectoryChanged()
        {
            //// Clear our current collection
            this.Projects.Clear();

            // Trailing separators are removed before comparing, so "/a/b/" matches projects whose
            // ParentDirectory is "/a/b". A null selection matches only projects with a null
            // ParentDirectory.
            string selectedDirectory = this.SelectedDirectory?.TrimEnd('/');

            var candidateProjects =
                from proj in this._projectsCached
                where proj.ParentDirectory == selectedDirectory
                select proj;

            foreach (var i in candidateProjects)
            {
                this.Projects.Add(i);
            }
        }

        /// <summary>   Browses for a directory. </summary>
        ///
        /// <returns>   An asynchronous result that never yields a value. </returns>
        private Task BrowseForDirectory()
        {
            return Task.CompletedTask;
        }

        /// <summary>   Fetches all the relevant projects in the background task. </summary>
        ///
        /// <returns>   An asynchronous result that never yields a value. </returns>
        private async Task FetchAllProjectsInBackgroundTask()
        {
            // The operation indicator is disposed on every exit, including the early returns.
            using (this.OperationsInProgressIndicator.CreateOperation())
            {
                var model = this.Device.CreateModel();

                var devices =
                    await this.ResolveDevices(new List<DeviceModel> { model }, new Progress<List<DeviceModel>>(this.ResolveProgress));

                // No resolved device ends the action as failed with a network message.
                if (!devices.Any())
                {
                    await this.Broadcast(new InformationalMessageViewModel
                    {
                        Message = Properties.Resources.DeviceWasntFoundPleaseCheckYourNetwork,
                        Heading = this.Heading,
                    });

                    this.Complete(false);
                    return;
                }

                this.ResolveProgress(devices);

                // Created before login because the login and state services come from this object.
                this._startupStateServiceForInSightController = this._factory.CreateStartupService(model);

                // A controller already held is reused without logging in again.
                if (this._inSightController is null)
                {
                    // Only the first resolved device is used.
                    var controller = new InSightController { Device = devices.First() };

                    // Stays true for the whole login loop, including credential prompts, and is
                    // cleared below.
                    this.LoggingIn = true;

                    bool retry;

                    do
                    {
                        // Reset on each pass, so another login attempt happens only when the
                        // credentials prompt returns true.
                        retry = false;

                        this._inSightController =
                            await ((ILoginServiceForInSightController)this._stateService).Login(
                                controller,
                                InSightController.UserClass.Admin,
                                this.UserCredentials,
                                new Progress<InSightController>(this.OnProgressStatusChanged),
                                this._cancelSrc.Token);

                        // Any status type at or above LoggedInStatusType counts as logged in. A
                        // lower type with no error asks for new credentials; a lower type with an
                        // error is reported and ends the action.
                        if ((int)this._inSightController.Status.Type >= LoggedInStatusType)
                        {
                            this._loggedIn = true;
                        }
                        else if (this._inSightController.Status.Error is null)
                        {
                            retry = await this.PromptForCredentials(
                                        Properties.Resources.TheCurrentUserCredentialsInvalidForUpdatingThe,
                                        this.Device);
                        }
                        else
                        {
                            await this.Broadcast(new ErrorMessageViewModel
                            {
                                Heading = this.Heading,
                                Message = Properties.Resources.ErrorLoggingIn,
                                Exception = this._inSightController.Status.Error ??
                                            new SdkException(0, Properties.Resources.NoConfigurationWasReturned),
                            });

                            this.Complete(false);
                        }
                    }
                    while (retry);

                    if (!this._loggedIn)
                    {
                        this.LoggingIn = false;

                        // An error has already ended the action above; a declined prompt ends it here.
                        if (this._inSightController.Status.Error is null)
                        {
                            this.Complete(false);
                        }

                        return;
                    }
                }

                this.LoggingIn = false;

                // load the previous state of the target device to obtain things like the inspection path
                var previousState = (await Task.WhenAll(this._stateService.ReadState(
                                        new List<InSightControllerState> { new InSightControllerState { Device = this._inSightController.Device } },
                                        this.UserCredentials,
                                        new Progress<InSightController>(this.OnProgressStatusChanged),
                                        this._cancelSrc.Token,
                                        false))).FirstOrDefault();

                // A missing state or an error ends the action as failed. A cancellation error ends
                // it without a message.
                if (previousState is null || previousState.Status.Error is object)
                {
                    if (previousState is null || !ExceptionUtils.IsTaskCancelError(previousState.Status.Error))
                    {
                        await this.Broadcast(new InformationalMessageViewModel
                        {
                            Message = Properties.Resources.ErrorReadingTheJobs,
                            Heading = this.Heading,
                        });
                    }

                    this.Complete(false);
                    return;
                }

                // Falls back to the default path when the device reports no current project.
                this._currentProjectPath =
                    string.IsNullOrWhiteSpace(previousState.CurrentProjectPath)
                        ? this._defaultProjectPath
                        : previousState.CurrentProjectPath;

                string selectedDirectory = this._fileSystemService.StandardProjectFolder;

                // A path without a separator keeps the standard project folder.
                if (!string.IsNullOrWhiteSpace(this._currentProjectPath) &&
                    this._currentProjectPath.Contains(PathSeparator))
                {
                    try
                    {
                        // Split drops empty segments, and the last segment is removed, so "/a/b/p"
                        // gives "/a/b". A project at the root ("/p") leaves no segments, and
                        // Aggregate then throws InvalidOperationException, which the catch below
                        // absorbs.
                        selectedDirectory =
                            Collections.DropLast(
                                    this._currentProjectPath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries),
                                    1)
                                .Aggregate((o, n) => o + PathSeparator + n)
                                .Insert(0, PathSeparator);
                    }
                    catch
                    {
                        // the project lies in the root, so the standard folder is kept.
                    }
                }

                // The directory is added before it is selected, so the list always holds the
                // selection. Setting it fills Projects through OnSelectedDirectoryChanged.
                this.Directories.Add(selectedDirectory);
                this.SelectedDirectory = selectedDirectory;

                // load the startup state
                var startupState = (await Task.WhenAll(this._startupStateService.ReadStartupState(
                                        new List<InSightControllerStartupState> { new InSightControllerStartupState { Device = this._inSightController.Device } },
                                        this.UserCredentials,
                                        new Progress<InSightController>(this.OnProgressStatusChanged),
                                        this._cancelSrc.Token))).FirstOrDefault();

                // Same rule as for the previous state: failure ends the action, and only
                // non-cancellation failures are reported.
                if (startupState is null || startupState.Status.Error is object)
                {
                    if (startupState is null || !ExceptionUtils.IsTaskCancelError(startupState.Status.Error))
                    {
                        await this.Broadcast(new InformationalMessageViewModel
                        {
                            Message = Properties.Resources.ErrorReadingTheJobs,
                            Heading = this.Heading,
                        });
                    }

                    this.Complete(false);
                    return;
                }

                // A startup project given as a well-formed absolute URI is replaced by the
                // standard project folder.
                this._startupProjectPath = Uri.IsWellFormedUriString(startupState.StartupProject, UriKind.Absolute)
                                    ? this._fileSystemService.StandardProjectFolder
                                    : startupState.StartupProject;

                //// Grab the projects.
                var projects =
                    await this._fileSystemService.GetProjects(
                        this._inSightController.Device,
                        this.UserCredentials,
                        new Progress<DeviceFile>(this.OnProjectReceived),
                        this._cancelSrc.Token);

                foreach (var file in projects)
                {
                    this.OnProjectReceived(file);
                }

                // Rebuilds the visible list from the full cache once all files are processed.
                this.OnSelectedDirectoryChanged();
            }

            // Reached only when the fetch runs to the end; the early returns leave the method.
            // Lets the primary command re-check for a selected project.
            this.PrimaryOperationCommand.RaiseCanExecuteChanged();
        }

        /// <summary>   Executes the projects received action. </summary>
        ///
        /// <param name="file"> The file. </param>
        private void OnProjectReceived(DeviceFile file)
        {
            if (!file.IsProject)
            {
                return;
            }

            // Update is called on cached entries in order until one returns true. A new entry is
            // made only when none matches, so a file reported both through progress and in the
            // returned list is cached once.
            if (!this._projectsCached.Any(p => p.Update(file, null, null)))
            {
                // Create a new entry
                var model = new ProjectOrJobViewModel(file, false, false);
                // The startup and current paths are set before projects are fetched, so new
                // entries can be marked against both.
                model.UpdateState(this._startupProjectPath, this._currentProjectPath);

                this._projectsCached.Add(model);
            }

            // With multilevel directories, an empty parent path maps to the root separator.
            // Otherwise it stays empty and is left out of Directories.
            var parentDirectory =
                this._fileSystemService.AreMultilevelDirectoriesSupported
                    ? string.IsNullOrWhiteSpace(file.Parent.Path)
                          ? PathSeparator
                          : file.Parent.Path
                    : file.Parent.Path;

            if (!parentDirectory.IsNullOrWhiteSpace() &&
                !this.Directories.Contains(parentDirectory))
            {
                // Later directories go in sorted order.
                this.Directories.InsertSorted(parentDirectory);
            }

            // Shows only cached projects in the selected directory. Except keeps entries already
            // shown from being added twice.
            this.Projects.AddRange(
                this
                    ._projectsCached.Where(proj => proj.ParentDirectory == this.SelectedDirectory)
                    .Except(this.Projects));

            // Without a startup path nothing is preselected.
            if (string.IsNullOrWhiteSpace(this._startupProjectPath))
            {
                return;
            }

            // Both sides go through Path.GetFullPath, lose trailing separators and are compared
            // ignoring case, so "/a/p/" and "/A/p" match. With no match, SelectedProject becomes
            // null.
            this.SelectedProject =
                this
                    ._projectsCached.FirstOrDefault(
                        proj => string.Equals(
                            Path.GetFullPath(proj.Path).TrimEnd(
                                Path.DirectorySeparatorChar,
                                Path.AltDirectorySeparatorChar),
                            Path.GetFullPath(this._startupProjectPath).TrimEnd(
                                Path.DirectorySeparatorChar,
                                Path.AltDirectorySeparatorChar),
                            StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>   Executes the progress status changed action. </summary>
        ///
        /// <param name="controller">   The controller. </param>
        private void OnProgressStatusChanged(InSightController controller)
        {
            // An error message takes precedence over the status text.
            this.ProgressStatus =
                controller.Status.Error != null
                    ? controller.Status.Error.Message
                    : controller.Status.Status;
        }

        /// <summary>   Event queue for all listeners interested in ErrorsChanged events. </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>   Executes the errors changed action. </summary>
        ///
        /// <param name="propertyName"> Name of the property. </param>
        private void OnErrorsChanged(string propertyName)
        {
            this.ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }

        /// <summary>   Gets the errors. </summary>
        ///
        /// <param name="propertyName"> Name of the property. </param>
        ///
        /// <returns>   An enumerator that allows foreach to be used to process errors in this
        ///             collection.
        ///             Returns null if it does not exist, or if the list is empty. </returns>
        public IEnumerable GetErrors(string propertyName)
        {
            // Null or empty names and names without recorded errors return null.
            if (string.IsNullOrEmpty(propertyName) ||
                !this._errors.ContainsKey(propertyName))
            {
                return null;
            }

            return this._errors[propertyName];
        }

        /// <summary>   Gets a value indicating whether this object has errors. </summary>
        ///
        /// <value> True if this object has errors, false if not. </value>
        public bool HasErrors
        {
            // Counts properties with entries, so a property whose error list is empty still
            // counts.
            get { return this._errors.Count > 0; }
        }
    }
}
