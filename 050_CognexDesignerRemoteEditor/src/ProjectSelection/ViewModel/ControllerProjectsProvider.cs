/*
 * Offers projects stored on a controller as one group in the project selection dialog. The
 * constructor builds a file-system view model over the device folders, signing in with the last
 * user name and password from the authentication service. When that file system's selected file
 * changes, SelectedProjectChanged is raised. Readers then get SelectedProject, a project built
 * from the selected file's host and path. OpenCommand and RequestOpen pass a project to
 * OpenRequested subscribers.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Remote.FileSystem;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Remote.Editor.FileManagement.Helpers;
using Cognex.Designer.Remote.Editor.Projects.ViewModels;

namespace Cognex.Designer.Remote.Editor.ProjectSelection.ViewModel
{
    public class ControllerProjectsProvider : NotifyObject, IProjectsProvider
    {
        public ControllerProjectsProvider(
            ControllerInfo controllerInfo,
            IRemoteConnectionServiceController connection,
            IRemoteAuthentication authentication,
            ProjectDirectoryFactoryProvider factoryProvider,
            IFileSystemManagerFactory fileSystemManagerFactory)
        {
            Name = Properties.Resources.Controller;
            Description = Properties.Resources.OpenFromController;
			// The file system is created once here and never replaced, so FileSystem is non-null
			// for the provider's whole lifetime.
			FileSystem = new ProjectFileSystemViewModel(
                                controllerInfo,
								connection,
								DeviceFolders.GetFolders(),
                                new System.Net.NetworkCredential(authentication.LastUserName, authentication.LastPassword),
                                factoryProvider,
                                fileSystemManagerFactory,
                                false);
            FileSystem.PropertyChanged += this.OnFileSystemPropertyChanged;
            // The command parameter is ignored. The project opened is whatever SelectedProject
            // computes at execution time.
            OpenCommand = new RelayCommand((node) => this.RequestOpen(SelectedProject));
        }

        /// <summary>Currently selected project changed event.</summary>
        public event EventHandler SelectedProjectChanged;

        /// <summary>Triggered when the project should be opened.</summary>
        public event EventHandler<ProjectDirViewModel> OpenRequested;

        /// <summary>Command that requests opening the selected project.</summary>
        public ICommand OpenCommand { get; }

        /// <summary>
        /// Request open of provided project
        /// </summary>
        /// <param name="viewModel">Project to be opened</param>
        public void RequestOpen(ProjectDirViewModel viewModel)
        {
            // Copying the delegate to a local keeps the null check and the call on the same
            // handler list. With no subscribers the request is simply dropped.
            var open = this.OpenRequested;
            if (open == null)
                return;

            open(this, viewModel);
        }

        /// <summary>Gets name of group in dialog.</summary>
        public string Name
        {
            get { return _name; }
            set { this.SetBackingField(ref _name, value); }
        }

        /// <summary>Gets description of projects from this provider.</summary>
        public string Description
        {
            get { return _description; }
            set { this.SetBackingField(ref _description, value); }
        }

        /// <summary>Gets selected project.</summary>
        public ProjectDirViewModel SelectedProject
        {
            // A new ProjectDirViewModel is built on every read from the file system's current
            // selection, not from the stored field. For example, a selected file at host H with
            // local path /jobs/A gives a URI with the FTP resource scheme, host H and path
            // /jobs/A. With no selection the result is null.
            get 
            {
                if (this.FileSystem == null)
                    return null;
				if (this.FileSystem.SelectedFile == null)
					return null;

				return new ProjectDirViewModel()
				{
                    FullPath = new UriBuilder
                        {
                            Scheme = Cognex.Designer.Remote.Internal.Resources.UriSchemeFtp, // the controller's files are reached over FTP
                            Host = this.FileSystem.SelectedFile.FullPath.Host,
                            Path = this.FileSystem.SelectedFile.FullPath.LocalPath
                        }.Uri
				};
            }
            set
            {
                // Stores the value and notifies listeners, but the getter does not read this
                // field, so readers still see the file system's selection.
                this.SetBackingField(ref _selectedProject, value);
                this.SelectedProjectChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Gets the file system object used to enumerate the files.</summary>
        public ProjectFileSystemViewModel FileSystem { get; }

        /// <summary>Refresh projects from this group.</summary>
        /// <returns>On task completion, the refresh completed.</returns>
        public Task Refresh()
        {
            // Returns an already-completed task without reloading anything from the controller.
            return Task.CompletedTask;
        }

        protected virtual void OnFileSystemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a change to SelectedFile is forwarded. Other file-system property changes raise
            // nothing here.
            if (nameof(ProjectFileSystemViewModel.SelectedFile).Equals(e.PropertyName))
                this.SelectedProjectChanged?.Invoke(this, EventArgs.Empty);
        }

        private string _name;
        private string _description;
        private ProjectDirViewModel _selectedProject;
    }
}
