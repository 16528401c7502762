/*
 * Lists the template projects found in one folder under the public user data folder, for a
 * project-selection view. The constructor works out the folder path and starts Refresh. Refresh
 * scans the folder with LoadFromDir on a thread-pool thread, then replaces the contents of
 * ProjectList. Setting SelectedProject raises SelectedProjectChanged, and RequestOpen raises
 * OpenRequested with the chosen project. Both events use compare-and-swap accessors, so handlers
 * can be added or removed from several threads without a lock.
 */
using Cognex.Designer.Core.Project;
using Cognex.Designer.Remote.Editor.Properties;
using Cognex.Designer.Utils.Project;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading.Tasks;

namespace Cognex.Designer.Remote.Editor.ProjectSelection.ViewModel
{
    using Resources = Cognex.Designer.Remote.Editor.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Contains a list of custom template projects
    /// <see cref="ProjectDirViewModel"/>
    /// </summary>
    public class CustomTemplateProjectsProvider : Core.ObjectModel.NotifyObject, IProjectsProvider
    {
        private readonly ILogger _logger = LogManager.GetLogger<CustomTemplateProjectsProvider>();
        /// <summary>
        /// Backing field for SelectedProject; it is null until something sets a selection.
        /// </summary>
        private ProjectDirViewModel _selectedProject;
        /// <summary>
        /// Set once in the constructor; both LoadFromDir and IsValid read it.
        /// </summary>
        private readonly string _directory;
        /// <summary>
        /// Holds the combined handler list; the custom add and remove accessors change it
        /// atomically.
        /// </summary>
        private EventHandler _selectedProjectChanged;

        /// <inheritdoc cref="IProjectsProvider.SelectedProjectChanged"/>
        public event EventHandler SelectedProjectChanged
        {
            add
            {
                // Takes a snapshot of the current delegate, builds the combined delegate from it,
                // and publishes the result only if the field still equals the snapshot.
                EventHandler eventHandler = _selectedProjectChanged;
                EventHandler previousHandler;
                do
                {
                    previousHandler = eventHandler;
                    EventHandler newHandler = (EventHandler)Delegate.Combine(previousHandler, value);
                    // If another thread changed the field in the meantime, CompareExchange returns
                    // that newer value, and the loop tries again from it, so no concurrent
                    // subscription is lost.
                    eventHandler = System.Threading.Interlocked.CompareExchange(
                        ref _selectedProjectChanged, newHandler, previousHandler);
                } while (eventHandler != previousHandler);
            }
            remove
            {
                EventHandler eventHandler = _selectedProjectChanged;
                EventHandler previousHandler;
                do
                {
                    previousHandler = eventHandler;
                    // Delegate.Remove returns the list unchanged when the handler is not in it, so
                    // removing an unknown handler still goes through one successful swap.
                    EventHandler newHandler = (EventHandler)Delegate.Remove(previousHandler, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(
                        ref _selectedProjectChanged, newHandler, previousHandler);
                } while (eventHandler != previousHandler);
            }
        }

        private EventHandler<ProjectDirViewModel> _openRequested;

        /// <summary>
        /// notify view to open the project.
        /// </summary>
        public event EventHandler<ProjectDirViewModel> OpenRequested
        {
            add
            {
                // Same retry loop as SelectedProjectChanged, written another way: newOpenRequested
                // carries the value seen by the last CompareExchange into the next attempt.
                var localOpenRequested = _openRequested;
                var newOpenRequested = localOpenRequested;
                do
                {
                    localOpenRequested = newOpenRequested;
                    var tmpOpenRequest = (EventHandler<ProjectDirViewModel>)Delegate.Combine(localOpenRequested, value);
                    newOpenRequested = System.Threading.Interlocked.CompareExchange(ref _openRequested, tmpOpenRequest, localOpenRequested);

                } while (newOpenRequested != localOpenRequested);
            }

            remove
            {
                var localOpenRequested = _openRequested;
                var newOpenRequested = localOpenRequested;
                do
                {
                    localOpenRequested = newOpenRequested;
                    var tmpOpenRequest = (EventHandler<ProjectDirViewModel>)Delegate.Remove(localOpenRequested, value);
                    newOpenRequested = System.Threading.Interlocked.CompareExchange(
                        ref _openRequested,
                        tmpOpenRequest,
                        localOpenRequested);
                }
                while (newOpenRequested != localOpenRequested);
            }
        }

        /// <summary>
        /// Request to open the project
        /// </summary>
        /// <param name="viewModel">requested project</param>
        public void RequestOpen(ProjectDirViewModel viewModel)
        {
            // Reads the field once, so a handler removed on another thread during the call is
            // either called completely or not at all; with no subscribers nothing happens.
            _openRequested?.Invoke(this, viewModel);
        }

        /// <summary>
        /// Initialization
        /// </summary>
        public CustomTemplateProjectsProvider(IApplicationFolders applicationFolders)
        {
            ProjectList = new ObservableCollection<ProjectDirViewModel>();
            // The folder name comes from application settings and is appended to the public user
            // data folder; the folder need not exist, and IsValid reports whether it does.
            _directory = Path.Combine(applicationFolders.GetPublicUserDataFolder(), Settings.Default.CustomTemplatesFolderName);
            // Loading starts without being awaited, so the constructor returns while ProjectList
            // may still be empty. It fills in once the directory scan completes.
            Refresh().ConfigureAwait(false);
        }

        /// <summary>
        /// Is the root path for the project list valid
        /// </summary>
        public bool IsValid => System.IO.Directory.Exists(_directory);


        /// <summary>
        /// The provider name
        /// </summary>
        public string Name => Cognex.Designer.Remote.Editor.Properties.Resources.Custom;

        /// <summary>
        /// The description explaining what projects this provider returns
        /// </summary>
        public string Description => Resources.CustomTemplates;

        /// <inheritdoc cref="IProjectsProvider.ProjectList"/>
        public ObservableCollection<ProjectDirViewModel> ProjectList { get; }


        /// <inheritdoc cref="IProjectsProvider.SelectedProject"/>
        public ProjectDirViewModel SelectedProject
        {
            get => _selectedProject;
            set
            {
                // OnSelectedProjectChanged runs after every assignment, even when the new value
                // equals the old one.
                SetBackingField(ref _selectedProject, value);
                OnSelectedProjectChanged();
            }
        }


        /// <summary>
        /// Reload the list from provider
        /// </summary>
        /// <returns>Task</returns>
        public async Task Refresh()
        {
            // The directory scan runs on a thread-pool thread, so the caller is not blocked by
            // disk access. The list itself is updated on the caller's context.
            var projects = await Task.Run(() => LoadFromDir());
            // The list is cleared only after the scan has finished, so between refreshes it keeps
            // the old entries instead of sitting empty during disk access. Each Clear and Add
            // raises its own collection-changed notification.
            ProjectList.Clear();
            foreach (var project in projects)
            {
                ProjectList.Add(project);
            }
        }

        private void OnSelectedProjectChanged()
        {
            _selectedProjectChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Runs off the caller's thread and builds a new list instead of touching ProjectList, so
        /// the observable collection is only changed back on the caller's context in Refresh.
        /// </summary>
        private List<ProjectDirViewModel> LoadFromDir()
        {
            var projects = new List<ProjectDirViewModel>();
            try
            {
                foreach (var info in ProjectUtilities.GetProjects(_directory, true))
                {
                    // Every entry is marked as a sample. Its path becomes a Uri made of the
                    // configured scheme prefix followed by the file's full path.
                    projects.Add(new ProjectDirViewModel
                    {
                        ProjectName = Path.GetFileNameWithoutExtension(info.Name),
                        LastModified = info.LastWriteTime,
                        FullPath = new Uri($"{Settings.Default.VsixScheme}{info.FullName}"),
                        IsSample = true
                    });
                }
            }
            catch (Exception exception)
            {
                // The exception is logged and not rethrown, so Refresh still finishes, with
                // whatever projects were added before the failure.
                _logger.WarnException($"Some malformed files were encountered while searching for custom templates in {_directory}, most likely due to Designer upgrade or manual files creation leading to inconsistent state. Custom templates might be affected. This can be solved by fixing of inconsistent state or factory reset of Designer", exception);
            }
            return projects;
        }

    }
}
