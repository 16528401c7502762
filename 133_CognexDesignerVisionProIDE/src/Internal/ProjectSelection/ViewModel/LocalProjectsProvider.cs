/*
 * Lists project directories found under a root folder as view models for project selection, and
 * lets the user pick another root through a folder dialog. Setting RootDirectoryPath, whether from
 * a constructor, the browse command or a caller, starts a background Refresh that clears
 * ProjectList and refills it newest first. SelectedProject and RequestOpen pass the user's choice
 * to subscribers through the SelectedProjectChanged and OpenRequested events, whose handler fields
 * are updated without locks.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.ViewModel
{
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.Utils.Project;
    using Cognex.Designer.VisionPro.IDE.Properties;
    using Microsoft.WindowsAPICodePack.Dialogs;
    using System;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Input;

    public class LocalProjectsProvider : Cognex.Designer.Core.ObjectModel.NotifyObject, IProjectsProvider
    {
        /// <summary>
        /// Null until set; Refresh treats null as no root and leaves the list empty.
        /// </summary>
        private string _rootDirectoryPath;
        private ProjectDirViewModel _selectedProject;
        private readonly ICommand _browseCommand;
        private EventHandler<ProjectDirViewModel> _openRequest;
        private EventHandler _selectedProjectChanged;
        private readonly System.Collections.ObjectModel.ObservableCollection<ProjectDirViewModel> _projectList;
        /// <summary>
        /// Serializes Refresh runs so that two overlapping refreshes cannot interleave their Clear
        /// and Add calls on the shared list.
        /// </summary>
        private readonly object _refreshLock = new object();

        public LocalProjectsProvider()
        {
            _browseCommand = new RelayCommand(Browse);
            _projectList = new DispatcherCollection<ProjectDirViewModel>();
            // Outside design mode the parameterless constructor leaves the root null, so nothing
            // is scanned until the importing constructor or a caller sets RootDirectoryPath.
            if (!WpfApplication.IsInDesignMode())
            {
                return;
            }

            // In design mode only, roots the scan at a folder under the special Personal folder.
            RootDirectoryPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Cognex", "VisionPro Designer");
        }

        [System.Composition.ImportingConstructor]
        public LocalProjectsProvider(Cognex.Designer.Core.Project.IApplicationFolders appFolders)
            : this()
        {
            // Runs after the parameterless constructor, so this assignment replaces any
            // design-mode root and starts the first Refresh.
            RootDirectoryPath = Path.Combine(appFolders.GetPublicUserDataFolder(), "VisionPro Designer");
        }

        public ICommand BrowseCommand => _browseCommand;

        public string RootDirectoryPath
        {
            get { return _rootDirectoryPath; }
            set
            {
                // Refresh starts only when SetBackingField reports a change. Its task is not
                // awaited, so ProjectList fills after the setter has returned.
                if (SetBackingField(ref _rootDirectoryPath, value))
                {
                    Refresh();
                }
            }
        }

        private void Browse(object _)
        {
            string directory = BrowseDir(RootDirectoryPath);
            // A cancelled dialog yields null, which keeps the current root and starts no refresh.
            if (directory == null)
            {
                return;
            }
            RootDirectoryPath = directory;
        }

        private static string BrowseDir(string directory)
        {
            var dialog = new CommonOpenFileDialog
            {
                IsFolderPicker = true,
                InitialDirectory = directory
            };
            if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
            {
                return dialog.FileName;
            }
            return null;
        }

        private void OnSelectedProjectChanged()
        {
            EventArgs a = EventArgs.Empty;
            _selectedProjectChanged?.Invoke(this, a);
        }

        public event EventHandler<ProjectDirViewModel> OpenRequested
        {
            add
            {
                EventHandler<ProjectDirViewModel> current = _openRequest;
                EventHandler<ProjectDirViewModel> previous;
                // Lock-free subscribe: if another thread replaced the delegate between the read
                // and CompareExchange, the exchange returns that newer value and the loop retries
                // the combine against it.
                do
                {
                    previous = current;
                    var combined = (EventHandler<ProjectDirViewModel>)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref _openRequest, combined, previous);
                }
                while ((object)current != previous);
            }
            remove
            {
                EventHandler<ProjectDirViewModel> current = _openRequest;
                EventHandler<ProjectDirViewModel> previous;
                // Uses the same compare-and-swap retry as add, removing the handler from whatever
                // delegate is current.
                do
                {
                    previous = current;
                    var removed = (EventHandler<ProjectDirViewModel>)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref _openRequest, removed, previous);
                }
                while ((object)current != previous);
            }
        }

        public event EventHandler SelectedProjectChanged
        {
            add
            {
                System.EventHandler eventHandler = _selectedProjectChanged;
                System.EventHandler eventHandler2;
                // Uses the same retry loop as OpenRequested, applied to the selection-changed
                // handlers.
                do
                {
                    eventHandler2 = eventHandler;
                    System.EventHandler value2 = (System.EventHandler)System.Delegate.Combine(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref _selectedProjectChanged, value2, eventHandler2);
                }
                while ((object)eventHandler != eventHandler2);
            }
            remove
            {
                System.EventHandler eventHandler = _selectedProjectChanged;
                System.EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    System.EventHandler value2 = (System.EventHandler)System.Delegate.Remove(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref _selectedProjectChanged, value2, eventHandler2);
                }
                while ((object)eventHandler != eventHandler2);
            }
        }

        public string Name => Resources.Local;

        public System.Collections.ObjectModel.ObservableCollection<ProjectDirViewModel> ProjectList => _projectList;

        public ProjectDirViewModel SelectedProject
        {
            get { return _selectedProject; }
            set
            {
                // The SetBackingField result is ignored, so SelectedProjectChanged fires on every
                // assignment, including one that stores the same project.
                base.SetBackingField(ref _selectedProject, value, "SelectedProject");
                OnSelectedProjectChanged();
            }
        }

        public void RequestOpen(ProjectDirViewModel viewModel)
        {
            // Reading the field once into a local keeps a concurrent unsubscribe from nulling the
            // delegate between the check and the call.
            EventHandler<ProjectDirViewModel> condition = _openRequest;
            if (condition == null)
            {
                return;
            }
            condition(this, viewModel);
        }

        public System.Threading.Tasks.Task Refresh()
        {
            // The scan runs on a thread pool thread; callers can await the returned task to know
            // when ProjectList is complete.
            return System.Threading.Tasks.Task.Run(() =>
            {
              lock (_refreshLock)
              {
                // Clearing happens before the null check, so a null root still empties any earlier
                // results.
                ProjectList.Clear();
                if (RootDirectoryPath == null)
                {
                    return;
                }
                var projectDirs = ProjectUtilities.GetProjectDirectories(RootDirectoryPath, true)
                    .Select(di =>
                    {
                        var item = new ProjectDirViewModel
                        {
                            ProjectName = di.Name,
                            LastModified = di.LastWriteTime,
                            FullPath = new Uri($"file:///{di.FullName}"),
                            IsReadOnly = new FileInfo(ProjectUtilities.GetProjectName(di.FullName)).IsReadOnly
                        };
                        return item;
                    })
                    .OrderByDescending(p => p.LastModified)
                    .ThenBy(p => p.FullPath.ToString(), StringComparer.Ordinal);
                // Entries arrive with the newest LastWriteTime first. Ties are ordered by FullPath
                // text using ordinal comparison, so a path ending in A comes before one ending in
                // a.
                foreach (var pd in projectDirs)
                {
                    ProjectList.Add(pd);
                }
              }
            });
        }
    }
}
