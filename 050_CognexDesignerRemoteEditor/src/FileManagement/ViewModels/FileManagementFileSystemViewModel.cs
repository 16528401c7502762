using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows;
using Cognex.Designer.Remote.Editor.FileManagement.Helpers;
using Cognex.Designer.Remote.Editor.Properties;
using Cognex.Designer.Remote.FileSystem;

namespace Cognex.Designer.Remote.Editor.FileManagement.ViewModels
{
    using Resources = Cognex.Designer.Remote.Editor.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// A class representing the file management dialog's file system
    /// </summary>
    public class FileManagementFileSystemViewModel : FileSystemViewModel
    {
        private IEnumerable<FileManagementRootViewModel> _rootFolders;

        /// <summary>
        /// Gets or sets a list of root folders that the file management displays
        /// </summary>
        public IEnumerable<FileManagementRootViewModel> GridRootFolders
        {
            get
            {
                return _gridRootFolders;
            }

            set
            {
                _gridRootFolders = value;
                OnPropertyChanged("GridRootFolders");
            }
        }

        private IEnumerable<FileManagementRootViewModel> _gridRootFolders;

        /// <summary>
        /// Initializes a new instance of the <see cref="FileManagementFileSystemViewModel" /> class.
        /// </summary>
        /// <param name="info">The controller information.</param>
        /// <param name="rootFolders">The root folders.</param>
        /// <param name="credentials">The credentials.</param>
        /// <param name="factoryProvider">The factory provider.</param>
        /// <param name="fileSystemManagerFactory">The file system manager factory.</param>
        /// <param name="rootOnly">if set to <c>true</c> [root only].</param>
        public FileManagementFileSystemViewModel(
            ControllerInfo info,
            IEnumerable<FileManagementRootViewModel> rootFolders,
            NetworkCredential credentials,
            ProjectDirectoryFactoryProvider factoryProvider,
            IFileSystemManagerFactory fileSystemManagerFactory,
            bool rootOnly = false)
        : base(info, rootFolders, credentials, factoryProvider, fileSystemManagerFactory, rootOnly)
        {
            _rootFolders = rootFolders;
        }

        /// <summary>
        /// Finds the subdirectories of a folder on the remote device
        /// </summary>
        /// <param name="folder">Parent node of the subdirectory</param>
        public void ExploreDirectory(FileManagementFileViewModel folder)
        {
            if (folder == null)
            {
                return;
            }

            if (!folder.IsDirectory)
            {
                return;
            }

            // A throwaway root stands in as parent so that CreateItemViewModel can build each
            // child's FullPath from this folder's path, e.g. "/a" plus "b" gives "/a/b".
            var parent = new FileManagementRootViewModel();
            parent.DisplayName = folder.DisplayName;
            parent.LocalPath = folder.LocalPath;
            parent.FullPath = folder.FullPath;
            parent.FileSystem = this;

            // Credentials are looked up per folder URI rather than reused from _credentials, so
            // each path can resolve its own login.
            var fileDetails = new ControllerFileSystem(_info, GetCredentials(CreateUri(folder.LocalPath)), _factoryProvider, _fileSystemManagerFactory)
                              .GetFilesWithDetails(folder.FullPath.LocalPath);

            // The listing is fetched before this check, so a folder with null Children still costs
            // a remote call but changes nothing.
            if (folder.Children == null)
            {
                return;
            }

            folder.Children.Clear();

            foreach (var f in fileDetails)
            {
                var directoryFile = (ControllerFile)f.File;
                var fileView = CreateItemViewModel(parent, f.IsDirectory, directoryFile.Filename, f.LastWriteTime, f.Size);
                if (fileView.IsDirectory)
                {
                    folder.Children.Add(fileView);
                }
            }

            // An empty folder gets a placeholder child again, so the tree keeps an expander and a
            // later expand can retry the listing.
            if (folder.Children.Count == 0)
            {
                var fileViewModel = new FileManagementFileViewModel
                {
                    DisplayName = "Loading...",
                };

                folder.Children.Add(fileViewModel);
            }
        }

        /// <summary>
        /// Creates the item view model.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="isDirectory">if set to <c>true</c> [is directory].</param>
        /// <param name="itemName">Name of the item.</param>
        /// <param name="dateModified">The date modified.</param>
        /// <param name="size">The size.</param>
        /// <returns></returns>
        protected override ControllerItemViewModel CreateItemViewModel(
            FileManagementRootViewModel parent, 
            bool isDirectory, 
            string itemName, 
            DateTime dateModified, 
            long size)
        {
            string type = null;
            string fileSize = FormatFileSize(size);
            var children = new System.Collections.ObjectModel.ObservableCollection<ControllerItemViewModel>();

            if (isDirectory)
            {
                type = Resources.FileFolder;
                // Folders show no size, although the raw size is still stored in Size.
                fileSize = string.Empty;

                // A directory starts with one placeholder child so the tree shows it as expandable
                // before its contents are fetched; ExploreDirectory replaces it on expand.
                var loadingFile = new FileManagementFileViewModel
                {
                    DisplayName = "Loading...",
                };

                children.Add(loadingFile);
            }
            else
            {
                if (Path.HasExtension(itemName))
                {
                    // The type is the extension without its dot, e.g. "job.cxd" gives "cxd"; a
                    // name with no extension gets an empty type.
                    type = Path.GetExtension(itemName).Trim('.');
                }
                else
                {
                    type = string.Empty;
                }
            }

            var fileManagementViewModel = new FileManagementFileViewModel
            {
                DisplayName = Path.GetFileNameWithoutExtension(itemName),
                DateModified = dateModified,
                LocalPath = itemName,
                FileType = type,
                Parent = parent,
                FileManagementFileSystem = this,
                FullPath = CreateUri(parent.FullPath.LocalPath + "/" + itemName),
                Size = size,
                DisplayFileSize = fileSize,
                Children = children,
                IsDirectory = isDirectory,
            };

            return fileManagementViewModel;
        }

        /// <summary>
        /// Refreshes this instance.
        /// </summary>
        /// <returns>An awaitable task.</returns>
        public override async Task Refresh()
        {
            // While the base class is still initializing, a refresh is skipped rather than queued.
            if (!_isInitializing)
            {
                await UpdateGridRoot();
            }
        }

        /// <summary>
        /// Updates the root folders.
        /// </summary>
        /// <param name="newRoot">The new root.</param>
        public void UpdateRootFolders(FileManagementFileViewModel newRoot)
        {
            // This only replaces the root list; the grid shows the change after the next
            // UpdateGridRoot.
            _rootFolders = Cognex.Designer.Remote.Editor.FileManagement.Helpers.DeviceFolders.GetUpdatedFolders(newRoot);
        }

        /// <summary>
        /// Logins to the specified <paramref name="credentials"/>.
        /// </summary>
        /// <param name="credentials">The credentials.</param>
        /// <returns>An awaitable task.</returns>
        protected override async Task Login(NetworkCredential credentials)
        {
            // Error state is cleared first so a successful login after a failed one no longer
            // shows the old message.
            this.ErrorMessage = string.Empty;
            HasConnectionError = false;

            // Credentials are checked against the first public root only; FirstOrDefault returning
            // null would throw here.
            var uri = CreateUri(DeviceFolders.GetPubfsRoot().FirstOrDefault().LocalPath);
            if (!await CheckCredentialsAsync(uri, credentials))
            {
                this.ErrorMessage = Resources.UnableToLoginWithTheCurrentCredentials;
                HasConnectionError = true;
                return;
            }

            // Credentials are stored only after they pass the check, so a failed login leaves the
            // previous ones in place.
            _credentials = credentials;
            await LoadContents();
        }

        /// <summary>
        /// Tries to connect and populate the file system view.
        /// </summary>
        /// <returns>An awaitable task.</returns>
        protected override async Task TryConnect()
        {
            try
            {
                // Any failure, including a missing root, is shown to the user in a message box
                // instead of propagating.
                var uri = CreateUri(DeviceFolders.GetPubfsRoot().FirstOrDefault().LocalPath);
                _credentials = GetCredentials(uri);
                await Login(_credentials);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Checks the credentials contained in the provided <paramref name="uri"/>.
        /// </summary>
        /// <param name="source">The <paramref name="uri"/> source.</param>
        /// <param name="credentials">The credentials to check.</param>
        /// <returns>True, if the credentials contained in the provided <paramref name="uri"/>.</returns>
        protected async Task<bool> CheckCredentialsAsync(Uri source, NetworkCredential credentials)
        {
            // A separate file system built from the URI alone is used, so the check does not
            // depend on _info.
            var cfs = new ControllerFileSystem(new ControllerInfo(source), credentials, _factoryProvider, _fileSystemManagerFactory);
            return await cfs.CheckCredentialsAsync(credentials);
        }

        /// <summary>
        /// Opposite of ExploreDirectory(), this method finds the controller files 
        /// and automatically adds them to the required viewmodels.
        /// </summary>
        /// <returns>An awaitable task.</returns>
        protected async Task UpdateGridRoot()
        {
            var gridRootFolders = new System.Collections.ObjectModel.ObservableCollection<FileManagementRootViewModel>();

            foreach (var rootFolder in _rootFolders)
            {
                try
                {
                    // FullPath is rebuilt from LocalPath on every refresh, and this writes to the
                    // caller's root object as well as to the copy.
                    rootFolder.FullPath = CreateUri(rootFolder.LocalPath);
                    // The grid gets a copy owned by this file system, so the shared root objects
                    // never collect Files from repeated refreshes.
                    var r = CopyRootFolder(rootFolder);
                    var cfs = new ControllerFileSystem(_info, GetCredentials(r.FullPath), _factoryProvider, _fileSystemManagerFactory);

                    bool rootExists = false;
                    if (rootFolder.FullPath != null)
                    {
                        rootExists = await CheckOrCreateRoot(rootFolder, cfs);
                    }

                    // A root that is missing and cannot be created is left out of the grid rather
                    // than shown empty.
                    if (!rootExists)
                    {
                        // Continue to the next root
                        continue;
                    }

                    gridRootFolders.Add(r);
                    // In root-only mode roots are listed without their contents.
                    if (_rootOnly)
                    {
                        continue;
                    }

                    var files = cfs.GetFilesWithDetails(r.LocalPath);
                    foreach (var f in files)
                    {
                        var directory = (ControllerFile)f.File;
                        var file = CreateItemViewModel(r, f.IsDirectory, directory.Filename, f.LastWriteTime, f.Size);

                        // Unlike ExploreDirectory, both files and folders are added at root level.
                        r.Files.Add(file);
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.ToString());
                }
            }

            // The collection is assigned once at the end, so the view gets a single change
            // notification with the complete list.
            GridRootFolders = gridRootFolders;
        }

        /// <summary>
        /// Creates a copy of the specified root folder that belongs to this file system.
        /// </summary>
        /// <param name="rootFolder">The root folder to copy.</param>
        /// <returns>The copied root folder.</returns>
        private FileManagementRootViewModel CopyRootFolder(FileManagementRootViewModel rootFolder)
        {
            var copy = new FileManagementRootViewModel();
            copy.DisplayName = rootFolder.DisplayName;
            copy.LocalPath = rootFolder.LocalPath;
            copy.FullPath = CreateUri(rootFolder.LocalPath);
            copy.FileSystem = this;

            return copy;
        }

        /// <summary>
        /// Checks that the controller has the given root folder. 
        /// If it doesn't exist, the method will create it.
        /// </summary>
        /// <param name="rootFolder">The controller's root folder.</param>
        /// <param name="cfs">The <see cref="ControllerFileSystem"/>.</param>
        /// <returns></returns>
        protected async Task<bool> CheckOrCreateRoot(FileManagementRootViewModel rootFolder, ControllerFileSystem cfs)
        {
            // Creating the root is attempted only when it is absent; the result of MakeDirectory
            // decides whether the root is shown.
            if (!await DirectoryExistsAsync(rootFolder.FullPath, cfs))
            {
                return MakeDirectory(rootFolder.FullPath);
            }

            return true;
        }
    }
}
