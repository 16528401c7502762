using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.IO;
using System.Composition;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Utils.Project;
using Cognex.Designer.VisionPro.IDE.Properties;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.ViewModel
{
    /// <summary>
    /// Class holding recently opened projects.
    /// </summary>
    [Export(typeof(IProjectsProvider))]
    [Export(typeof(IRecentProjectsProvider))]
    internal class RecentProjectsProvider : NotifyObject, IRecentProjectsProvider, IProjectsProvider
    {
        #region fields

        /// <summary>
        /// Logger.
        /// </summary>
        private readonly ILogger _log;

        /// <summary>
        /// Combination of the public user data folder, <see cref="ProjectSettings.RecentProjectsFolder"/> and <see cref="ProjectSettings.RecentProjectsFilename"/>.
        /// </summary>
        private readonly string _recentProjectFile;

        /// <summary>
        /// Current selected <see cref="ProjectDirViewModel"/>.
        /// </summary>
        private ProjectDirViewModel _selectedProject;

        /// <summary>
        /// Event that holds the event handler for the OpenRequested event.
        /// </summary>
        private EventHandler<ProjectDirViewModel> _openRequested;

        /// <summary>
        /// Event that holds the event handler for the SelectedProjectChanged event.
        /// </summary>
        private EventHandler _selectedProjectChanged;

        /// <summary>
        /// List of the recent projects.
        /// </summary>
        private readonly ObservableCollection<ProjectDirViewModel> _projectList;

        #endregion fields

        #region events

        /// <summary>
        /// Event is raised when opening of a project was requested.
        /// </summary>
        public event EventHandler<ProjectDirViewModel> OpenRequested
        {
            add { _openRequested += value; }
            remove { _openRequested -= value; }
        }

        /// <summary>
        /// Event is raised when the <see cref="SelectedProject"/> changed;
        /// </summary>
        public event EventHandler SelectedProjectChanged
        {
            add { _selectedProjectChanged += value; }
            remove { _selectedProjectChanged -= value; }
        }

        #endregion events

        #region properties

        /// <summary>
        /// Gets the caption for this provider.
        /// </summary>
        public string Name
        {
            get { return Cognex.Designer.VisionPro.IDE.Properties.Resources.Recent; }
        }

        /// <summary>
        /// Gets the observable list of the projects.
        /// </summary>
        public ObservableCollection<ProjectDirViewModel> ProjectList
        {
            get
            {
                return _projectList;
            }
        }

        /// <summary>
        /// Gets or sets the selected project.
        /// </summary>
        /// <remarks>
        /// This property will be set by binding.
        /// </remarks>
        public ProjectDirViewModel SelectedProject
        {
            // The changed event is raised on every set, even when the value is the same as before.
            set { SetBackingField(ref _selectedProject, value); OnSelectedProjectChanged(); }
            get { return _selectedProject; }
        }

        #endregion properties

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="RecentProjectsProvider"/> class.
        /// </summary>
        /// <param name="appFolders">Object that provides access to well known folders.</param>
        [ImportingConstructor]
        public RecentProjectsProvider(IApplicationFolders appFolders)
        {
            _log = LogManager.GetLogger<RecentProjectsProvider>();

            if (appFolders == null) throw new ArgumentNullException("appfolders");

            _recentProjectFile = Path.Combine(appFolders.GetPublicUserDataFolder(), ProjectSettings.RecentProjectsFolder, ProjectSettings.RecentProjectsFilename);

            // A DispatcherCollection is used because Refresh changes the list from a pool thread
            // while the view binds to it.
            _projectList = new DispatcherCollection<ProjectDirViewModel>();

            // Refresh itself starts the load on the thread pool, so this outer Task.Run only adds
            // one more hop. The list can still be empty or filling when the constructor returns.
            System.Threading.Tasks.Task.Run(this.Refresh);
        }

        #endregion constructor

        #region methods

        /// <summary>
        /// Raises the SelectedProjectChanged event.
        /// </summary>
        private void OnSelectedProjectChanged()
        {
            // The delegate is copied first so that a handler removed on another thread between the
            // null check and the call does not cause a null call.
            EventHandler handler = _selectedProjectChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Adds the specified item to the list of recent files.
        /// </summary>
        /// <param name="item">File to add as recent.</param>
        public void AddToRecent(ProjectDirViewModel item)
        {
            // Add this item to the top of the list..
            ProjectList.Insert(0, item);

            // A failed save is only logged, so the item added above stays in the list for this
            // session even when nothing reaches the file.
            try
            {
                var fi = new FileInfo(_recentProjectFile);

                // FileInfo.Directory is null only for a root path. The throw sends that case to
                // the warning below rather than writing to it.
                if (fi.Directory == null) throw new Exception(Properties.Resources.SettingsDirectoryDoesNotExist_Param + _recentProjectFile);

                if (!fi.Directory.Exists)
                {
                    string message;
                    // SafeCreateFolder returning null means the folder could not be created, and
                    // message holds the reason.
                    if (FileHelper.SafeCreateFolder(fi.Directory.FullName, out message) == null) throw new Exception(Properties.Resources.SettingsDirectoryCreationFailed_Param + fi.Directory.FullName + Cognex.Designer.VisionPro.IDE.Properties.Resources.ExceptionAppend_Param + message);
                }
                // Each entry is written as the LocalPath of its URI, and Refresh reads it back
                // with Uri.TryCreate, so both sides must keep this absolute path form. Distinct
                // drops a project that was added again, and the first copy is the one kept, so the
                // newest entry stays at the top.
                System.IO.File.WriteAllLines(_recentProjectFile, ProjectList.Select(x => x.FullPath).Distinct().Select(x => x.LocalPath), Encoding.UTF8);
            }
            catch (Exception ex)
            {
                _log.WarnException(Properties.Resources.RecentProjectsCouldNotBeSaved, ex);
            }
        }

        /// <summary>
        /// Task to refresh the RecentProjectList.
        /// </summary>
        /// <returns>Task to wait for async refreshing.</returns>
        public Task Refresh()
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    // The list is cleared before the file is read. If reading fails, the warning
                    // is logged and the list stays empty or only partly filled.
                    ProjectList.Clear();

                    if (File.Exists(_recentProjectFile))
                    {
                        // Extract all unique file paths...
                        foreach (var recentProjectPath in File.ReadAllLines(_recentProjectFile).Distinct())
                        {
                            // Create a directory info for the recent project path...

                            Uri fileUri;
                            DirectoryInfo projectDirectory;
                            // Lines that do not parse as an absolute URI are skipped silently, and
                            // so are blank lines.
                            if (Uri.TryCreate(recentProjectPath, UriKind.Absolute, out fileUri))
                            {
                                projectDirectory = new DirectoryInfo(fileUri.LocalPath);
                            }
                            else
                            {
                                continue;
                            }

                            // A project is listed only when its folder and its default project
                            // file both exist. Entries that fail this check are left out of the
                            // list, and the next save drops them from the file.
                            if (projectDirectory.Exists)
                            {
                                var projectFile = new FileInfo(ProjectUtilities.GetDefaultProjectCdp(projectDirectory.FullName));
                                if (projectFile.Exists)
                                {
                                    // FullPath keeps the parsed URI, which is the form AddToRecent
                                    // writes back out.
                                    var projectDir = new ProjectDirViewModel { ProjectName = projectDirectory.Name, FullPath = fileUri, LastModified = projectFile.LastWriteTime, IsReadOnly = projectFile.IsReadOnly };
                                    ProjectList.Add(projectDir);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    _log.WarnException(Properties.Resources.RecentProjectListCouldNotBeRefreshed, ex);
                }
            });
        }

        /// <summary>
        /// Remove the specified item to the list of recent files.
        /// </summary>
        /// <param name="item">File to remove as recent.</param>
        public void RemoveFromRecent(ProjectDirViewModel item)
        {
            // Only the in-memory list changes here. The file still holds the entry until the next
            // AddToRecent saves the list again.
            this.ProjectList.Remove(item);
        }

        /// <summary>
        /// Called from the binding in the ListBox item to notify, that an double-click on the
        /// item was done.
        /// </summary>
        /// <param name="viewModel">View model, that was double-clicked.</param>
        public void RequestOpen(ProjectDirViewModel viewModel)
        {
            var open = _openRequested;
            // Without a subscriber the request is dropped and nothing is opened.
            if (open == null) return;

            open(this, viewModel);
        }

        #endregion methods
    }
}
