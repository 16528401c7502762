using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Project;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Remote.Editor.Properties;
using Cognex.Designer.Remote.FileSystem;
using Cognex.Designer.Remote.Internal;
using Cognex.Diagnostics;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Remote.Editor.Projects.ViewModels
{
    using Resources = Cognex.Designer.Remote.Editor.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Defines the view model of the controller data tree.
    /// </summary>
    public class FileSystemViewModel : NotifyObject
    {
        private readonly ControllerInfo _controllerInfo;

        private ProjectRootViewModel[] _userRootFolders;
        protected NetworkCredential _credentials;
        private readonly bool _rootOnly;
        private bool _hasConnectionError;
        private string _errorMessage;
        private readonly IRemoteConnectionServiceController _connection;
        private IEnumerable<ProjectRootViewModel> _rootFolders;
        private readonly ICommand _retryCommand;
        private bool _authenticated;

        /// <summary>
        /// Constructor method for the class.
        /// </summary>
        /// <param name="info">The connection point information.</param>
        /// <param name="connection">The controller's connection object.</param>
        /// <param name="rootFolders">The root folders to show in the viewer.</param>
        /// <param name="credentials">Optional credentials.</param>
        /// <param name="rootOnly">Load only the root folders without any children.</param>
        public FileSystemViewModel(ControllerInfo info, IRemoteConnectionServiceController connection,
            ProjectRootViewModel[] rootFolders, NetworkCredential credentials, bool rootOnly = false)
        {
            _controllerInfo = info;
            _connection = connection;
            _userRootFolders = rootFolders;
            _credentials = credentials;
            _rootOnly = rootOnly;

            _retryCommand = new RelayCommand(OnRetry);
            // Connecting runs on a thread-pool thread so the constructor returns at once;
            // RootFolders stays null until the first load finishes, which SelectedProject
            // tolerates through its null checks.
            Task.Run(new Func<Task>(TryConnect));
        }

        /// <summary>
        /// Gets the name of the contoller.
        /// </summary>
        public string ControllerName => _controllerInfo.Name;

        /// <summary>
        /// Gets the controller's reference.
        /// </summary>
        public IRemoteConnectionServiceController Connection => _connection;

        /// <summary>
        /// Gets the currently selected project.
        /// </summary>
        public ProjectViewModel SelectedProject => RootFolders?.FirstOrDefault(f => f.SelectedProject != null)?.SelectedProject;

        /// <summary>
        /// Gets whether the file system is connected to a device.
        /// </summary>
        public bool IsConnected => Connection.IsConnected;

        /// <summary>
        /// Gets or sets the root folders that are displayed.
        /// </summary>
        public IEnumerable<ProjectRootViewModel> RootFolders
        {
            get => _rootFolders;
            set
            {
                _rootFolders = value;
                OnPropertyChanged(nameof(RootFolders));
            }
        }

        /// <summary>
        /// Gets the default connection.
        /// </summary>
        protected IRemoteConnection DefaultConnection => ((IRemoteConnectionService)Connection).GetDefaultConnection();

        /// <summary>
        /// Gets the command to retry the connection.
        /// </summary>
        public ICommand Retry
        {
            get => _retryCommand;
        }

        /// <summary>
        /// Gets whether the file system has acquired credentials.
        /// </summary>
        public bool Authenticated
        {
            get => _authenticated;
            private set { _authenticated = value; }
        }

        /// <summary>
        /// Gets whether the file system is experiencing a connection error.
        /// </summary>
        public bool HasConnectionError
        {
            get => _hasConnectionError;
            private set
            {
                _hasConnectionError = value;
                OnPropertyChanged(nameof(HasConnectionError));
            }
        }

        /// <summary>
        /// Gets the connection error message (if any).
        /// </summary>
        public string ErrorMessage
        {
            get => _errorMessage;
            set
            {
                _errorMessage = value;
                OnPropertyChanged(nameof(ErrorMessage));
            }
        }

        /// <summary>
        /// Event fired when the file system has detected changes to the device and requires
        /// other file systems to be refreshed.
        /// </summary>
        public event EventHandler<Uri> RefreshOtherFileSystem;

        /// <summary>
        /// Refreshes the display.
        /// </summary>
        public async Task Refresh()
        {
            await LoadContents();
        }

        /// <summary>
        /// Downloads the given path to the local machine.
        /// </summary>
        /// <param name="source">The remote path.</param>
        /// <param name="destination">The local path.</param>
        public void DownloadTree(Uri source, string destination)
        {
            // Downloads always build controller info from the source URI, so any host can be read
            // from, while uploads, existence checks and directory creation always use this view
            // model's own controller and only take the local path from the URI.
            var controller = new ControllerInfo(source);
            var fs = new ControllerFileSystem(controller, GetCredentials(source));
            fs.DownloadTree(new ControllerFile(controller, source.LocalPath), destination);
        }

        /// <summary>
        /// Uploads the given local path to the controller.
        /// </summary>
        /// <param name="source">The local path.</param>
        /// <param name="destination">The remote path.</param>
        public void UploadTree(string source, Uri destination)
        {
            var fs = new ControllerFileSystem(_controllerInfo, GetCredentials(destination));
            fs.UploadTree(source, new ControllerFile(_controllerInfo, destination.LocalPath));
        }

        /// <summary>
        /// Deletes the file/folder at the given location.
        /// </summary>
        /// <param name="path">The location to delete.</param>
        public bool Delete(Uri path)
        {
            // Deleting may target a different controller than this one; the address is compared
            // with the URI host to decide whether to reuse this controller's info.
            ControllerInfo target = _controllerInfo.Address == path.Host ? _controllerInfo : new ControllerInfo(path);
            ControllerFileSystem fs = new ControllerFileSystem(target, GetCredentials(path));
            return fs.Delete(new ControllerFile(target, path.LocalPath));
        }

        /// <summary>
        /// Determines if an item exists.
        /// </summary>
        /// <param name="path">The path to check.</param>
        public bool Exists(Uri path)
        {
            ControllerFileSystem fs = new ControllerFileSystem(_controllerInfo, GetCredentials(path));

            var file = new ControllerFile(_controllerInfo, path.LocalPath);
            // Resolve fills in the file's state on the controller; Exists is read only after that
            // call.
            fs.Resolve(file);
            return file.Exists;
        }

        /// <summary>
        /// Creates an item on the local controller.
        /// </summary>
        public void MakeDirectory(Uri destination)
        {
            ControllerFileSystem fs = new ControllerFileSystem(_controllerInfo, GetCredentials(destination));
            fs.MakeDirectory(new ControllerFile(_controllerInfo, destination.LocalPath));
        }

        /// <summary>
        /// Copies a file to the local controller.
        /// </summary>
        public void UploadFile(string localPath, Uri destination)
        {
            ControllerFileSystem fs = new ControllerFileSystem(_controllerInfo, GetCredentials(destination));
            fs.Upload(localPath, new ControllerFile(_controllerInfo, destination.LocalPath));
        }

        /// <summary>
        /// Gets the most appropriate credentials to use.
        /// </summary>
        /// <returns>A valid set of credentials if available. Null otherwise.</returns>
        private NetworkCredential GetCredentials(Uri uri)
        {
            NetworkCredential networkCredential;
            UriBuilder uriBuilder = new UriBuilder(uri);

            // Credentials written in the URI take priority; only when the URI carries no user name
            // are the stored user credentials used.
            if (string.IsNullOrWhiteSpace(uriBuilder.UserName))
            {
                IUserCredentialStorage credentials = Locator.Current.GetInstance<IUserCredentialStorage>();
                networkCredential = (NetworkCredential)credentials.Load();
            }
            else
            {
                networkCredential = new NetworkCredential(uriBuilder.UserName,
                    !string.IsNullOrWhiteSpace(uriBuilder.Password) ? uriBuilder.Password : string.Empty);
            }

            return networkCredential;
        }

        /// <summary>
        /// Called when another file system has been refreshed.
        /// </summary>
        /// <param name="src">The source path for the refresh.</param>
        internal void OnRefreshOtherFileSystem(Uri src)
        {
            RefreshOtherFileSystem?.Invoke(this, src);
        }

        /// <summary>
        /// Creates a view-model of the specified type.
        /// </summary>
        /// <param name="parent">The parent root folder.</param>
        /// <param name="itemName">The name of the item.</param>
        /// <param name="dateModified">The last modified date.</param>
        protected virtual ControllerItemViewModel CreateItemViewModel(ProjectRootViewModel parent, string itemName, string dateModified)
        {
            // The item's LocalPath is the bare item name, while FullPath is the absolute URI built
            // from the parent root's path.
            return new ProjectViewModel
            {
                DisplayName = itemName,
                DateModified = dateModified,
                LocalPath = itemName,
                Parent = parent,
                FileSystem = this,
                FullPath = CreateFullPath($"{parent.LocalPath}/{itemName}")
            };
        }

        /// <summary>
        /// Attempts to connect to the device and load the contents of the root folders.
        /// </summary>
        protected async Task LoadContents()
        {
            List<ProjectRootViewModel> rootFolders = new List<ProjectRootViewModel>();
            // Each root is handled inside its own try, so a failure on one root only drops that
            // root's projects, or the root itself, and the rest still load.
            foreach (var rootFolder in _userRootFolders)
            {
                try
                {
                    // Make sure the root folder exists on the device.
                    if (!await EnsureRootFolderExists(rootFolder)) continue;

                    var viewModelFolder = new ProjectRootViewModel { DisplayName = rootFolder.DisplayName, LocalPath = rootFolder.LocalPath};
                    viewModelFolder.FullPath = CreateFullPath(rootFolder.LocalPath);
                    viewModelFolder.FileSystem = this;
                    rootFolders.Add(viewModelFolder);

                    // If "root-only" option is enabled, then move on.
                    if (_rootOnly) continue;

                    // Fill with model contents.
                    foreach (var item in (await DefaultConnection.ListDirectory(viewModelFolder.LocalPath)).OrderBy(i => i))
                    {
                        // A listed entry counts as a project only if it holds a sub-folder of the
                        // same name, so "Root/Foo" is a project when "Root/Foo/Foo" exists; the
                        // stats are read from that inner folder.
                        var folder = $"{viewModelFolder.LocalPath}/{item}/{item}";

                        // Determine if this is a project folder
                        if (!await DefaultConnection.FolderExists(folder))
                            continue;
                        
                        DateTime lastModified = DateTime.MinValue;
                        try
                        {
                            // The returned attribute is cast straight to DateTime, so a value of
                            // any other type throws and lands in the catch below, leaving
                            // DateTime.MinValue as the shown date.
                            lastModified = (DateTime)await DefaultConnection.ReadStatsAttribute(folder, "m_time");
                        }
                        catch (Exception)
                        {
                            // "m_time" could not be found.
                        }

                        // Subclasses may override CreateItemViewModel and return null to skip an
                        // item; such items are never added to the root.
                        var model = (ControllerItemViewModel)CreateItemViewModel(viewModelFolder, item, lastModified.ToString());
                        if (model != null)
                        {
                            viewModelFolder.Projects.Add(model);
                        }
                    }
                }
                catch (Exception exception)
                {
                    Console.WriteLine(exception);
                }
            }

            // RootFolders is replaced by a new list in one assignment, so one change notification
            // covers the whole reload and bindings never see a half-filled collection.
            RootFolders = rootFolders;
        }

        /// <summary>
        /// Attempts to create a root folder if it doesn't exist.
        /// </summary>
        /// <param name="rootFolder">The root folder to check.</param>
        /// <returns>True if the folder exists or was created; false otherwise.</returns>
        private async Task<bool> EnsureRootFolderExists(ProjectRootViewModel rootFolder)
        {
            bool exists = false;
            try
            {
                // A failing existence check is treated like a missing folder, and creation is
                // attempted anyway.
                exists = await DefaultConnection.FolderExists(rootFolder.LocalPath);
                if (exists)
                {
                    return true;
                }
            }
            catch (Exception) { }

            try
            {
                // Creation errors are swallowed, so false here means only that neither the check
                // nor the creation succeeded; the cause is not reported.
                await DefaultConnection.CreateDirectory(rootFolder.LocalPath);
                exists = true;
            }
            catch (Exception) { }

            return exists;
        }

        /// <summary>
        /// Updates the 'HasConnectionError' and 'ErrorMessage' properties to indicate the current status of the connection.
        /// </summary>
        private void UpdateConnectionStatus()
        {
            // A missing connection is reported before any login problem, because logging in is
            // meaningless without one.
            if (!IsConnected)
            {
                ErrorMessage = Resources.NotConnectedToTheController;
                HasConnectionError = true;
            }
            else if (!Authenticated)
            {
                ErrorMessage = Resources.UnableToLoginWithTheCurrentCredentials;
                HasConnectionError = true;
            }
            else
            {
                HasConnectionError = false;
            }
        }

        /// <summary>
        /// Attempts to resolve credentials to logon on with.
        /// </summary>
        private async Task Login(NetworkCredential credentials)
        {
            try
            {
                var result = await ((IRemoteConnectionService) Connection).GetDefaultConnection()
                    .AttemptLogin(credentials.UserName, credentials.Password);

                // Only a login result of zero counts as success; any other code leaves
                // Authenticated false and triggers the credentials error message.
                Authenticated = result == 0;
                UpdateConnectionStatus();
                if (Authenticated)
                {
                    // Credentials are stored after a successful login (and kept when the login
                    // call throws, below), so later full paths built by CreateFullPath embed them.
                    _credentials = credentials;
                    await LoadContents();
                }
            }
            catch (Exception)
            {
                // When the login call throws, the given credentials are kept for the next attempt;
                // only when none were given do they fall back to an "Administrator" account with
                // an empty password. The error status is refreshed on this path.
                Authenticated = false;
                _credentials = credentials ?? new NetworkCredential("Administrator", "");
                UpdateConnectionStatus();
            }
        }

        /// <summary>
        /// Performs the connection.
        /// </summary>
        /// <param name="obj">(unused)</param>
        protected void OnRetry(object obj)
        {
            // The continuation runs after the connect attempt whether it succeeded or failed, and
            // decides from Authenticated alone whether to ask the user for credentials.
            TryConnect().ContinueWith(new Action<Task>(OnRetryCompleted));
        }

        private void OnRetryCompleted(Task task)
        {
            // Not logged in; bring up login dialog.
            if (!Authenticated)
            {
                // The continuation runs off the UI thread, so the login dialog is marshalled to
                // the application dispatcher before being shown.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(ShowLoginDialog));
            }
        }

        private void ShowLoginDialog()
        {
            // Create the dialog
            var dialog = new LoginDialog();
            bool? result = dialog.ShowDialog();
            // A cancelled or closed dialog returns null or false; no login is attempted and the
            // error status stays as it was.
            if (!result.HasValue || !result.Value)
            {
                return;
            }
            var credentials = new NetworkCredential(dialog.Username, dialog.Password);

            // Try to log back in.
            Task.Run(() => Login(credentials));
        }

        /// <summary>
        /// Attemps to connect to the device.
        /// </summary>
        protected async Task TryConnect()
        {
            try
            {
                try
                {
                    if (!Connection.IsConnected)
                    {
                        // Connect is called only when not already connected, so a retry on a live
                        // connection goes straight to login.
                        Connection.Connect();
                    }
                    OnPropertyChanged(nameof(IsConnected));

                    // _credentials may be null when none were passed to the constructor; Login
                    // then throws on the UserName access and takes its fallback path.
                    await Login(_credentials);
                }
                catch (Exception exception)
                {
                    // Connection and login failures are shown to the user in a message box, and
                    // the status below is still refreshed afterwards.
                    MessageBox.Show(exception.Message);
                }
                UpdateConnectionStatus();
            }
            finally
            {
            }
        }

        // Translates a relative path to an absolute path.
        private Uri CreateFullPath(string path)
        {
            return _controllerInfo.CreateUri(_credentials, path);
        }

        /// <summary>
        /// Notifies the file system that the selection of a project has changed.
        /// </summary>
        public void NotifySelectionChanged()
        {
            OnPropertyChanged(nameof(SelectedProject));
        }
    }
}
