/*
 * Shows the folders and files of one remote controller to a WPF view and carries file operations
 * to and from it. The constructor starts a background connect. TryConnect opens the shared
 * connection if needed and Login tries the stored credentials. On success, LoadContents builds a
 * fresh RootFolders collection, and CheckOrCreateRoot checks or creates each root first.
 * ValidateAll turns the connected and authenticated state into HasConnectionError and ErrorMessage
 * for the view. The transfer, delete and existence methods each build a short-lived
 * ControllerFileSystem, using credentials from the Uri's user part or else from stored
 * credentials.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Remote.FileSystem;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.UI.Utils.Converters;
using Cognex.ServiceLocator;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.Remote.Internal;

namespace Cognex.Designer.Remote.Editor.FileManagement.ViewModels
{
    public class FileSystemViewModel : NotifyObject, IFileSystemViewModel, INotifyPropertyChanged
    {
        #region Fields
        /// <summary>
        /// Target controller for CreateUri and for most ControllerFileSystem instances;
        /// DirectoryExists, DownloadTree and DownloadFile build their own info from the Uri host
        /// instead.
        /// </summary>
        protected readonly ControllerInfo _info;
        /// <summary>
        /// Root folder templates from the caller; LoadContents reads only DisplayName and LocalPath
        /// from each and builds new view models rather than reusing them.
        /// </summary>
        protected IEnumerable<FileManagementRootViewModel> _rootFolders;
        /// <summary>
        /// Used for login and built into every Uri made by CreateUri; replaced only after a
        /// successful login.
        /// </summary>
        protected NetworkCredential _credentials;
        protected readonly ProjectDirectoryFactoryProvider _factoryProvider;
        protected readonly IFileSystemManagerFactory _fileSystemManagerFactory;
        /// <summary>
        /// When true, LoadContents lists the roots without reading their children.
        /// </summary>
        protected readonly bool _rootOnly;
        protected bool _hasConnectionError;
        protected string _errorMessage;
        private readonly IRemoteConnectionServiceController connectionService;
        private ObservableCollection<FileManagementRootViewModel> rootFolders;
        private readonly ICommand retryCommand;
        private bool authenticated = false;
        /// <summary>
        /// True from construction until the first connect task finishes, and cleared from a thread
        /// pool continuation; Refresh does nothing while it is set.
        /// </summary>
        protected bool _isInitializing;
        #endregion

        public FileSystemViewModel(ControllerInfo info, IEnumerable<FileManagementRootViewModel> rootFolders, NetworkCredential credentials, ProjectDirectoryFactoryProvider factoryProvider, IFileSystemManagerFactory fileSystemManagerFactory, bool rootOnly = false, IRemoteConnectionServiceController connection = null)
        {
            _info = info;
            connectionService = connection;
            _rootFolders = rootFolders;
            _credentials = credentials;
            _factoryProvider = factoryProvider;
            _fileSystemManagerFactory = fileSystemManagerFactory;
            _rootOnly = rootOnly;
            retryCommand = new RelayCommand(OnRetry);

            _isInitializing = true;
            // The constructor returns at once; ContinueWith without options runs on any
            // completion, so the flag clears even if the connect task faults.
            Task.Run(TryConnect).ContinueWith(b => _isInitializing = false);
        }

        #region Properties

        public string ControllerName => _info.Name;

        public IRemoteConnectionServiceController Connection => connectionService;

        /// <summary>
        /// When several roots hold a selection, the earliest in RootFolders wins; null while
        /// RootFolders is null. The value is computed, so NotifySelectionChanged must raise its
        /// change.
        /// </summary>
        public FileManagementFileViewModel SelectedFile => RootFolders?.FirstOrDefault(f => f.SelectedFile != null)?.SelectedFile;

        /// <summary>
        /// No change notification is raised for this except the one in TryConnect.
        /// </summary>
        public bool IsConnected => Connection.IsConnected;

        public ObservableCollection<FileManagementRootViewModel> RootFolders
        {
            get => rootFolders;
            set
            {
                rootFolders = value;
                OnPropertyChanged(nameof(RootFolders));
            }
        }

        /// <summary>
        /// Direct cast: throws InvalidCastException if the given connection does not also implement
        /// IRemoteConnectionService.
        /// </summary>
        protected IRemoteConnection DefaultConnection => ((IRemoteConnectionService)Connection).GetDefaultConnection();

        public ICommand Retry => retryCommand;

        /// <summary>
        /// Raises no PropertyChanged; the view sees its effect through HasConnectionError after
        /// ValidateAll.
        /// </summary>
        public bool Authenticated { get => authenticated; protected set => authenticated = value; }

        public bool HasConnectionError
        {
            get => _hasConnectionError;
            protected set
            {
                _hasConnectionError = value;
                OnPropertyChanged(nameof(HasConnectionError));

            }
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            set
            {
                _errorMessage = value;
                OnPropertyChanged(nameof(ErrorMessage));
            }
        }
        #endregion

        #region Events
        // Provide an event that will act as a point of registration for other sources
        public event EventHandler<Uri> RefreshOtherFileSystem;
        #endregion

        #region Abstract Methods
        /// <summary>
        /// While the first connect runs this completes without reloading; otherwise the whole root
        /// collection is rebuilt.
        /// </summary>
        public virtual async Task Refresh()
        {
            if (!_isInitializing)
            {
                await LoadContents();
            }
        }

        #endregion

        #region Virtual Methods
        public bool DirectoryExists(Uri source)
        {
            // The info comes from the Uri itself, so this can query any host named in source, not
            // only _info.
            var info = new ControllerInfo(source);
            var cfs = new ControllerFileSystem(info, GetCredentials(source), _factoryProvider, _fileSystemManagerFactory);

            return cfs.DirectoryExists(new ControllerFile(info, source.LocalPath));
        }

        /// <summary>
        /// Credentials come from however the caller built cfs, not from the user part of source.
        /// </summary>
        public async Task<bool> DirectoryExistsAsync(Uri source, ControllerFileSystem cfs)
        {
            var info = new ControllerInfo(source);
            return await cfs.DirectoryExistsAsync(new ControllerFile(info, source.LocalPath));
        }

        public void DownloadTree(Uri source, string destination)
        {
            var info = new ControllerInfo(source);
            var cfs = new ControllerFileSystem(info, GetCredentials(source), _factoryProvider, _fileSystemManagerFactory);
            cfs.DownloadTree(new ControllerFile(info, source.LocalPath), destination);
        }

        public void DownloadFile(Uri source, string destination)
        {
            var info = new ControllerInfo(source);
            var cfs = new ControllerFileSystem(info, GetCredentials(source), _factoryProvider, _fileSystemManagerFactory);

            cfs.DownloadFile(source.LocalPath, destination);
        }

        public void UploadTree(string source, Uri destination)
        {
            // The target is always _info; only the path and user part of destination are used, so
            // its host is ignored.
            var cfs = new ControllerFileSystem(_info, GetCredentials(destination), _factoryProvider, _fileSystemManagerFactory);
            cfs.UploadTree(source, new ControllerFile(_info, destination.LocalPath));
        }

        public bool Delete(Uri path)
        {
            // Reuses _info when the Uri host matches the controller address, otherwise builds info
            // from the Uri.
            var info = path.Host == _info.Address ? _info : new ControllerInfo(path);
            var cfs = new ControllerFileSystem(info, GetCredentials(path), _factoryProvider, _fileSystemManagerFactory);
            return cfs.Delete(new ControllerFile(info, path.LocalPath), true);
        }

        public bool Exists(Uri path)
        {
            var cfs = new ControllerFileSystem(_info, GetCredentials(path), _factoryProvider, _fileSystemManagerFactory);
            var source = new ControllerFile(_info, path.LocalPath);

            // Checks for a directory first and then for a file, so a file or missing path costs
            // two remote calls.
            if (cfs.DirectoryExists(source))
                return true;

            return cfs.FileExists(source);
        }

        public bool MakeDirectory(Uri destination)
        {
            var cfs = new ControllerFileSystem(_info, GetCredentials(destination), _factoryProvider, _fileSystemManagerFactory);
            return cfs.MakeDirectory(new ControllerFile(_info, destination.LocalPath));
        }

        public void UploadFile(string localPath, Uri destination)
        {
            var cfs = new ControllerFileSystem(_info, GetCredentials(destination), _factoryProvider, _fileSystemManagerFactory);
            cfs.Upload(localPath, new ControllerFile(_info, destination.LocalPath));
        }

        protected NetworkCredential GetCredentials(Uri uri)
        {
            // A Uri with user "admin" and password "pw" yields ("admin", "pw"), with no password
            // it yields ("admin", ""), and with no user name the credentials come from the storage
            // service resolved through Locator.
            var uriBuilder = new UriBuilder(uri);

            if (string.IsNullOrWhiteSpace(uriBuilder.UserName))
            {
                return Locator.Current.GetInstance<IUserCredentialStorage>().Load();
            }
            else
            {
                return new NetworkCredential(uriBuilder.UserName,
                    string.IsNullOrWhiteSpace(uriBuilder.Password) ? string.Empty : uriBuilder.Password);
            }
        }
        #endregion

        internal void OnRefreshOtherFileSystem(Uri src)
        {
            if (RefreshOtherFileSystem != null)
            {
                RefreshOtherFileSystem(this, src);
            }
        }

        #region Protected methods

        /// <summary>
        /// Calls the WPF value converter directly, passing null target type, parameter and culture.
        /// </summary>
        protected static string FormatFileSize(long bytes) => (string)new FileSizeConverter().Convert(bytes, null, null, null);

        /// <summary>
        /// Folders get the folder label and empty size text. A file "job.txt" under parent "/jobs"
        /// gets DisplayName "job", FileType "txt", LocalPath "job.txt" and FullPath from
        /// "/jobs/job.txt". A name without an extension gets an empty FileType.
        /// </summary>
        protected virtual ControllerItemViewModel CreateItemViewModel(FileManagementRootViewModel parent, bool isDirectory, string itemName, DateTime dateModified, long size)
        {
            var displayFileSize = FormatFileSize(size);
            string fileType;
            if (isDirectory)
            {
                fileType = Properties.Resources.FileFolder;
                displayFileSize = "";
            }
            else
            {
                fileType = Path.HasExtension(itemName) ? Path.GetExtension(itemName).Trim('.') : "";
            }

            var detail = new FileManagementFileViewModel
            {
                DisplayName = Path.GetFileNameWithoutExtension(itemName),
                DateModified = dateModified,
                LocalPath = itemName,
                FileType = fileType,
                Parent = parent,
                FileSystem = this,
                FullPath = CreateUri(parent.LocalPath + "/" + itemName),
                Size = size,
                DisplayFileSize = displayFileSize,
                IsDirectory = isDirectory
            };

            return detail;
        }

        protected virtual async Task LoadContents()
        {
            // The new collection is assigned once at the end, so the view sees one change; roots
            // that fail CheckOrCreateRoot are left out.
            var newRootFolders = new ObservableCollection<FileManagementRootViewModel>();

            foreach (var rootFolder in _rootFolders)
            {
                try
                {
                    // Check if the root folder exists on the device, creating it if needed
                    if (await CheckOrCreateRoot(rootFolder))
                    {
                        var folder = new FileManagementRootViewModel()
                        {
                            DisplayName = rootFolder.DisplayName,
                            LocalPath = rootFolder.LocalPath
                        };
                        folder.FullPath = CreateUri(folder?.LocalPath);
                        folder.FileSystem = this;
                        newRootFolders.Add(folder);

                        if (!_rootOnly)
                        {
                            // Get all files and directories under the root folder
                            ControllerFileSystem tmpFileSystem = new ControllerFileSystem(_info, GetCredentials(folder.FullPath), _factoryProvider, _fileSystemManagerFactory);
                            // The listing is synchronous. The root was added before it, so an
                            // exception here leaves the root in the collection with only the items
                            // added so far.
                            var folderFilesWithDetails = tmpFileSystem.GetFilesWithDetails(folder.LocalPath);

                            foreach (var file in folderFilesWithDetails)
                            {
                                folder.Files.Add(CreateItemViewModel(folder, file.IsDirectory, file.File.Filename, file.LastWriteTime, file.Size));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Each root's exception is written to the console, and the loop moves on to
                    // the next root.
                    Console.WriteLine(ex.ToString());
                }
            }

            this.RootFolders = newRootFolders;
        }

        protected void OnRetry(object obj)
        {
            // Reconnects and logs in with the stored credentials first; the dialog opens only if
            // that still leaves the view model unauthenticated.
            TryConnect().ContinueWith(b =>
            {
                if (Authenticated)
                {
                    return;
                }
                // The continuation runs off the UI thread, so the dialog is shown through the
                // application dispatcher.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                                  {
                                      var dialog = new LoginDialog();
                                      var result = dialog.ShowDialog();

                                      // A cancelled or closed dialog (null or false) does nothing;
                                      // Login runs on the thread pool so the UI thread is not
                                      // held.
                                      if (result != null && result.Value)
                                      {
                                          var credentials = new NetworkCredential(dialog.Username, dialog.Password);
                                          Task.Run(() => Login(credentials));
                                      }
                                  }));
            });
        }

        protected virtual async Task<bool> CheckOrCreateRoot(FileManagementRootViewModel rootFolder)
        {
            bool result = false;

            try
            {
                // Exists is synchronous, so it runs on the thread pool; an exception falls through
                // to creation just like a missing root.
                result = await Task.Run(() => Exists(CreateUri(rootFolder.LocalPath))); // the built connection has no file system calls: asked through the FTP file system

                if (result)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
            }

            try
            {
                // Creation goes through the default connection rather than ControllerFileSystem;
                // if it throws, result stays false and LoadContents skips the root.
                await DefaultConnection.CreateDirectory(rootFolder.LocalPath);
                result = true;
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Connection loss takes priority, so when both checks fail only the not-connected message
        /// is set. ErrorMessage is left as it was when there is no error, so the view should key on
        /// HasConnectionError.
        /// </summary>
        protected void ValidateAll()
        {
            if (!IsConnected)
            {
                ErrorMessage = Properties.Resources.NotConnectedToTheDevice;
                this.HasConnectionError = true;
            }
            else if (!Authenticated)
            {
                ErrorMessage = Properties.Resources.UnableToLoginWithTheCurrentCredentials;
                this.HasConnectionError = true;
            }
            else
            {
                this.HasConnectionError = false;
            }
        }

        protected virtual async Task Login(NetworkCredential credentials)
        {
            try
            {
                var result = await this.DefaultConnection.AttemptLogin(credentials.UserName, credentials.Password);
                // A result code of 0 means success; any other value leaves the view model
                // unauthenticated.
                Authenticated = result == 0;
                ValidateAll();

                if (Authenticated)
                {
                    // Storing the credentials before LoadContents makes CreateUri embed them in
                    // every Uri it builds from here on.
                    _credentials = credentials;
                    await LoadContents();
                }
            }
            catch (Exception ex)
            {
                // When the login call throws, the given credentials are kept for the next attempt;
                // only when none were given do they fall back to a guest account. The error
                // status is refreshed on this path.
                Authenticated = false;
                _credentials = credentials ?? new NetworkCredential("guest", "");
                ValidateAll();
            }
        }

        protected virtual async Task TryConnect()
        {
            try
            {
                if (!this.Connection.IsConnected)
                {
                    // Connect is called only when the shared connection is not already open.
                    this.Connection.Connect(); // the built connection service has one connect for every client
                }

                // Raised here because IsConnected is computed and has no other change
                // notification.
                OnPropertyChanged(nameof(IsConnected));
                // Login catches its own exceptions, so the catch below mostly sees connect
                // failures.
                await Login(_credentials);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // Runs even after a failed connect, so the error flags match the current connection
            // state.
            ValidateAll();
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Uris made before a successful login carry the earlier credentials, and GetCredentials
        /// later reads them back from such Uris.
        /// </summary>
        protected Uri CreateUri(string localPath) => _info.CreateUri(_credentials, localPath);

        /// <summary>
        /// Whoever changes a root's selection must call this, since SelectedFile is computed on
        /// each read.
        /// </summary>
        public void NotifySelectionChanged()
        {
            OnPropertyChanged(nameof(SelectedFile));
        }

        #endregion
    }
}
