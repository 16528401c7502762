using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Remote.Editor.FileManagement.ViewModels;
using Cognex.Designer.Remote.FileSystem;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Remote.Editor.Projects.ViewModels
{
    /// <summary>
    /// Represents a file system for projects.
    /// </summary>
    public class ProjectFileSystemViewModel : FileManagement.ViewModels.FileSystemViewModel // the file management one (Projects.ViewModels has another)
    {
        /// <summary>
        /// Resolved through the locator on every read, so IApplicationFolders must be registered
        /// before first use.
        /// </summary>
        public static string DefaultLocalProjectsFolder => Path.Combine(Locator.Current.GetInstance<IApplicationFolders>()
            .GetPublicUserDataFolder(), "Projects");

        /// <summary>
        /// With rootOnly, only the root folders are listed, without their project files.
        /// </summary>
        public ProjectFileSystemViewModel(ControllerInfo info, IRemoteConnectionServiceController connection,
            System.Collections.ObjectModel.ObservableCollection<FileManagementRootViewModel> rootFolders,
            NetworkCredential credentials, ProjectDirectoryFactoryProvider factoryProvider, IFileSystemManagerFactory fileSystemManagerFactory, bool rootOnly = false) : base(
                info, rootFolders, credentials, factoryProvider, fileSystemManagerFactory, rootOnly ,connection)
        {
        }
        /// <summary>
        /// Loads the contents.  For projects we want to add all of the Project folders (one for each project).
        /// </summary>
        protected override async Task LoadContents()
        {
            // Builds a fresh collection and swaps it in at the end, so bindings see one change
            // instead of one per project folder.
            System.Collections.ObjectModel.ObservableCollection<FileManagementRootViewModel> newRoot = null;
            //we add each project as a separate root.
            using (var enumerator = _rootFolders.GetEnumerator())
            {
                newRoot = new System.Collections.ObjectModel.ObservableCollection<FileManagementRootViewModel>();
                while (enumerator.MoveNext())
                {
                    var root = enumerator.Current;
                    try
                    {
                        var rootFolder = new FileManagementRootViewModel();
                        // Roots that cannot be confirmed or created are dropped from the list and
                        // not retried.
                        if (!await CheckOrCreateRoot(root))
                        {
                            continue;
                        }
                        rootFolder.DisplayName = root.DisplayName;
                        rootFolder.LocalPath = root.LocalPath;
                        // The URI comes from the local path, and the credentials for listing files
                        // are looked up from that URI.
                        rootFolder.FullPath = CreateUri(root.LocalPath);
                        rootFolder.FileSystem = this;
                        newRoot.Add(rootFolder);

                        // In root-only mode the folders are listed without their files, avoiding a
                        // listing per project.
                        if (_rootOnly)
                        {
                            continue; //we don't need to load all the directories
                        }

                        var fileEnumerator =
                            new ControllerFileSystem(_info, GetCredentials(rootFolder.FullPath), _factoryProvider,
                                _fileSystemManagerFactory).GetFilesWithDetails(rootFolder.LocalPath).GetEnumerator();
                        while (fileEnumerator.MoveNext())
                        {
                            var details = fileEnumerator.Current;

                            var file = details.File;
                            // Both sides get the same prefix, so this reduces to the extension
                            // being exactly "Project.Device", case included; other files are
                            // ignored.
                            if ("\\" + file.Extension == "\\Project.Device")
                            {
                                rootFolder.Files.Add(CreateItemViewModel(rootFolder, false, file.Filename,
                                    details.LastWriteTime, details.Size));
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("Error = " + e.ToString());
                    }
                }
            }
            // Replaced even when every root failed, which leaves an empty list rather than the
            // previous one.
            RootFolders = newRoot;
        }
    }
}
