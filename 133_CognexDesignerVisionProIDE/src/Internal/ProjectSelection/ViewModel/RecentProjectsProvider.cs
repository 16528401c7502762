/*
 * Keeps a most-recent-first list of project folders and stores it as one local path per line in
 * recent.txt under the public user data folder. The constructor starts a background reload. That
 * reload clears the list and rebuilds it from the file, keeping only folders that still hold their
 * default project file. AddToRecent puts an item at the front and rewrites the whole file from the
 * list. Selection changes and open requests reach listeners through two events, and the list
 * itself is what both exported interfaces expose.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Composition;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.Utils.Project;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.ViewModel
{
    using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    [Export(typeof(IProjectsProvider))]
    [Export(typeof(IRecentProjectsProvider))]
    internal class RecentProjectsProvider : NotifyObject, IRecentProjectsProvider, IProjectsProvider
    {
        private readonly ILogger _logger;
        /// <summary>
        /// Built as &lt;public user data&gt;\IDE\recent.txt, because nameof(IDE) gives the literal
        /// "IDE".
        /// </summary>
        private readonly string _recentFilePath;

        private ProjectDirViewModel _selectedProject;
        private EventHandler<ProjectDirViewModel> _openRequested;
        private EventHandler _selectedProjectChanged;

        private readonly ObservableCollection<ProjectDirViewModel> _projectList;

        [ImportingConstructor]
        public RecentProjectsProvider(Core.Project.IApplicationFolders appFolders)
        {
            _logger = LogManager.GetLogger<RecentProjectsProvider>();

            if (appFolders == null)
                throw new ArgumentNullException("appFolders");
            // The null check comes first, so no path is built from a missing folder service.
            _recentFilePath = Path.Combine(appFolders.GetPublicUserDataFolder(), nameof(IDE), "recent.txt");

            _projectList = new DispatcherCollection<ProjectDirViewModel>();
            // The constructor does not wait for the load, so ProjectList may still be empty or
            // filling after construction.
            Task.Run(() => Refresh());
        }

        private void RaiseSelectedProjectChanged()
        {
            _selectedProjectChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler<ProjectDirViewModel> OpenRequested
        {
            // Lock-free subscribe: it builds a new delegate from the value it read and retries if
            // another thread replaced the field before the exchange.
            add
            {
                var existingHandler = _openRequested;
                EventHandler<ProjectDirViewModel> comparand;
                do
                {
                    comparand = existingHandler;
                    var newHandler = (EventHandler<ProjectDirViewModel>)Delegate.Combine(comparand, value);
                    existingHandler = Interlocked.CompareExchange(ref _openRequested, newHandler, comparand);
                } while (existingHandler != comparand);
            }
            // Same compare-and-swap retry as add. Delegate.Remove can leave null once the last
            // handler is gone, which the ?.Invoke callers allow for.
            remove
            {
                var existingHandler = _openRequested;
                EventHandler<ProjectDirViewModel> comparand;
                do
                {
                    comparand = existingHandler;
                    var newHandler = (EventHandler<ProjectDirViewModel>)Delegate.Remove(comparand, value);
                    existingHandler = Interlocked.CompareExchange(ref _openRequested, newHandler, comparand);
                } while (existingHandler != comparand);
            }
        }

        public event EventHandler SelectedProjectChanged
        {
            // Same retry loop as OpenRequested, applied to the selection event.
            add
            {
                var existingHandler = _selectedProjectChanged;
                EventHandler comparand;
                do
                {
                    comparand = existingHandler;
                    var newHandler = (EventHandler)Delegate.Combine(comparand, value);
                    existingHandler = Interlocked.CompareExchange(ref _selectedProjectChanged, newHandler, comparand);
                } while (existingHandler != comparand);
            }
            remove
            {
                var existingHandler = _selectedProjectChanged;
                EventHandler comparand;
                do
                {
                    comparand = existingHandler;
                    var newHandler = (EventHandler)Delegate.Remove(comparand, value);
                    existingHandler = Interlocked.CompareExchange(ref _selectedProjectChanged, newHandler, comparand);
                } while (existingHandler != comparand);
            }
        }


        public string Name
        {
            get { return Resources.Recent; }
        }

        public ObservableCollection<ProjectDirViewModel> ProjectList
        {
            get { return _projectList; }
        }

        public ProjectDirViewModel SelectedProject
        {
            get { return _selectedProject; }
            // The change event fires after every assignment, whatever SetBackingField decides
            // about equality.
            set
            {
                SetBackingField(ref _selectedProject, value);
                RaiseSelectedProjectChanged();
            }
        }

        public void AddToRecent(ProjectDirViewModel item)
        {
            // The insert happens before the try, so the item stays in memory even when saving
            // fails.
            ProjectList.Insert(0, item);
            try
            {
                var info = new FileInfo(_recentFilePath);
                if (info.Directory == null)
                    throw new Exception("Failed to recent path from " + _recentFilePath);
                string error;
                // SafeCreateFolder reports failure by returning null. The error text it gives is
                // added to the thrown message.
                if (!info.Directory.Exists && FileHelper.SafeCreateFolder(info.Directory.FullName, out error) == null)
                    throw new Exception("Failed to create path " + info.Directory.FullName + " - " + error);
                // Distinct compares Uri values, so an entry already further down the list is
                // written only once. The in-memory list can still hold both copies. Example: list
                // [B, A, B] writes B then A.
                var lines = ProjectList.Select(vm => vm.FullPath)
                                       .Distinct()
                                       .Select(u => u.LocalPath);
                File.WriteAllLines(_recentFilePath, lines, Encoding.UTF8);
            }
            catch (Exception e)
            {
                // Any I/O or path failure is logged as a warning and not rethrown to the caller.
                _logger.WarnException("Failed to remember recent project", e);
            }
        }

        public Task Refresh()
        {
            return Task.Run((Action)InnerRefresh);
        }

        public void RemoveFromRecent(ProjectDirViewModel item)
        {
            // Only the in-memory list changes. The file loses this entry the next time AddToRecent
            // rewrites it from the list.
            ProjectList.Remove(item);
        }

        public void RequestOpen(ProjectDirViewModel viewModel)
        {
            _openRequested?.Invoke(this, viewModel);
        }

        private void InnerRefresh()
        {
            try
            {
                // The list is cleared first, so a failure part way through leaves it holding only
                // the entries added before the failure.
                ProjectList.Clear();
                if (File.Exists(_recentFilePath))
                {
                    // Duplicate lines are dropped before parsing.
                    foreach (var path in File.ReadAllLines(_recentFilePath).Distinct())
                    {
                        // A line that is not an absolute URI is skipped. A Windows path such as
                        // C:\Projects\Demo parses as a file URI whose LocalPath gives back the
                        // same path.
                        if (!Uri.TryCreate(path, UriKind.Absolute, out var u))
                            continue;
                        var dir = new DirectoryInfo(u.LocalPath);
                        if (dir.Exists)
                        {
                            // A folder counts only if the file that GetDefaultProjectCdp names
                            // inside it exists. Its timestamp and read-only flag then fill the
                            // view model.
                            var file = new FileInfo(ProjectUtilities.GetDefaultProjectCdp(dir.FullName));
                            if (file.Exists)
                            {
                                // ProjectName is the last folder segment. For C:\Projects\Demo it
                                // is Demo.
                                var vm = new ProjectDirViewModel
                                {
                                    ProjectName = dir.Name,
                                    FullPath = u,
                                    LastModified = file.LastWriteTime,
                                    IsReadOnly = file.IsReadOnly,
                                };
                                ProjectList.Add(vm);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.WarnException("Failed to get recent projects", ex);
            }
        }
    }
}
