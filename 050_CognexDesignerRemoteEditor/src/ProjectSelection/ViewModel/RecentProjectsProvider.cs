/*
 * Loads a JSON list of recent projects from a file in the public user data folder, keeps the
 * entries recorded for the active controller, and shows those whose directory still exists as view
 * models in ProjectList. Each entry is checked on the controller's file system or on the local
 * disk, depending on its OnController flag. Setting SelectedProject raises SelectedProjectChanged,
 * and RequestOpen passes an entry on to OpenRequested subscribers. ProjectList stays empty until
 * Refresh is awaited, and Refresh logs any failure as a warning instead of throwing it.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Remote.Editor.Properties;
using Cognex.Designer.Remote.FileSystem;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.Diagnostics.Logging;


namespace Cognex.Designer.Remote.Editor.ProjectSelection.ViewModel
{
    using Resources = Cognex.Designer.Remote.Editor.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
	internal class RecentProjectsProvider : NotifyObject, IRecentProjectsProvider
	{
		private readonly IActiveController _controller;
		private readonly ISerializer _serializer;
		private readonly ILogger _logger = LogManager.GetLogger<RecentProjectsProvider>();
		private readonly string _recentProjectsFile;
		private ProjectDirViewModel _selectedProject;

		public RecentProjectsProvider(IActiveController controller, ISerializer serializer, IApplicationFolders appFolders)
    {
			if (controller == null)
				throw new ArgumentNullException(nameof(controller));
			if (serializer == null)
				throw new ArgumentNullException(nameof(serializer));
			if (appFolders == null)
				throw new ArgumentNullException(nameof(appFolders));

			_controller = controller;
			_serializer = serializer;
			// The path is built from the user data folder, then the remote-access subfolder, then
			// the file name.
			_recentProjectsFile = Path.Combine(appFolders.GetPublicUserDataFolder(), Resources.RemoteAccessSection, Resources.RecentProjectsFileName);
			ProjectList = new ObservableCollection<ProjectDirViewModel>();
		}

		public event EventHandler SelectedProjectChanged;

		private void OnSelectedProjectChanged()
		{
			// Copying the delegate to a local first means a subscriber that detaches between the
			// check and the call cannot cause a null invocation.
			var handler = this.SelectedProjectChanged;
			handler?.Invoke(this, EventArgs.Empty);
		}

    public event EventHandler<ProjectDirViewModel> OpenRequested;

    public void RequestOpen(ProjectDirViewModel viewModel)
    {
			var handler = this.OpenRequested;
			// With no subscribers, an open request is silently dropped.
			if (handler == null)
				return;

			handler(this, viewModel);
    }

		public ProjectDirViewModel SelectedProject
		{
			get { return _selectedProject; }
			set
			{
				SetBackingField(ref _selectedProject, value, nameof(SelectedProject));
				// The event fires on every assignment, whatever SetBackingField does with an
				// unchanged value.
				OnSelectedProjectChanged();
			}
		}

		public async Task Refresh()
		{
			try
			{
				var data = await FileHelper.ReadAllBytesAsync(_recentProjectsFile);

				var json = Encoding.UTF8.GetString(data);

				// Only entries for the current controller's info are returned, and a null result
				// leaves the list untouched.
				var projects = _serializer.Deserialize<RecentProjectsContainer>(json)
					.GetRecent(_controller.Info);
				if (projects == null)
					return;

        for (int i = 0; i < projects.Length; i++)
        {
          var recentProject = projects[i];
          if (recentProject.Path == null)
            continue;

          if (recentProject.OnController)
          {
            var project = _controller.FileSystem.GetDetails(new ControllerFile(_controller.Info, recentProject.Path));
            // Paths that are gone or that point to a file rather than a directory are skipped.
            if (!(project.Exists && project.IsDirectory))
              continue;
            // Leading slashes are trimmed and exactly one is added back, so "//proj/a" becomes
            // "/proj/a".
            var projectDirViewModel = new RecentProjectDirViewModel(this) {ProjectName = project.File.Filename, FullPath = new Uri("/" + project.File.Path.TrimStart('/'), UriKind.RelativeOrAbsolute), LastModified = project.LastWriteTime};
            ProjectList.Add(projectDirViewModel);
          }
          else
          {
            var directoryInfo = new DirectoryInfo(recentProject.Path);
            if (directoryInfo.Exists == false)
              continue;
            var projectDirViewModel = new RecentProjectDirViewModel(this) { ProjectName = directoryInfo.Name, FullPath = new Uri("file:///" + directoryInfo.FullName), LastModified = directoryInfo.LastWriteTime };
            ProjectList.Add(projectDirViewModel);
          }
        }
			}
			catch (Exception ex)
			{
				// A failure in reading, decoding, deserializing or checking an entry ends the
				// loop, but entries added before it stay in the list.
				_logger.WarnException("Error while trying to load recent projects", ex);
			}
		}

		public void RemoveFromList(RecentProjectDirViewModel projectDirViewModel)
		{
			MessageBoxHelper.ShowWarning(Resources.RemoveFromListIsNotImplemented, Resources.NotImplemented);
		}

		public string Name => Resources.Recent;

		public string Description => Resources.OpenRecent;

		public ObservableCollection<ProjectDirViewModel> ProjectList { get; }
	}
}
