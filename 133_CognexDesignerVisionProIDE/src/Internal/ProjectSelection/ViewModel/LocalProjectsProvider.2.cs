/*
 * Lists the project directories found under a root folder as view models for a project-selection
 * screen. Setting RootDirectoryPath, from the importing constructor, design mode or the browse
 * command's folder picker, starts Refresh whenever SetBackingField reports a change. Refresh runs
 * on a thread-pool task and, under a lock, clears the list and refills it newest first, so
 * overlapping refreshes never interleave. Selection changes and open requests are passed on to
 * subscribers as events.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Composition;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.Project;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.ViewModel
{
    public class LocalProjectsProvider : Core.ObjectModel.NotifyObject, IProjectsProvider
    {
        private string _rootDir;
        private readonly ICommand _command;

        private readonly ObservableCollection<ProjectDirViewModel> _projectList;

        private readonly object _refreshLock = new object();

        public LocalProjectsProvider()
        {
            _command = new RelayCommand(_ => ResetRootDirectoryPath());

            _projectList = new DispatcherCollection<ProjectDirViewModel>();

            if (WpfApplication.IsInDesignMode())
            {
                // I think this is only set in design mode?
                RootDirectoryPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                    @"Cognex\Projects");
            }
        }


        /// <summary>
        /// Chains to the parameterless constructor first, so the command and list exist before
        /// setting the root path triggers the first Refresh.
        /// </summary>
        [ImportingConstructor]
        public LocalProjectsProvider(Core.Project.IApplicationFolders appFolders)
            : this()
        {
            RootDirectoryPath = Path.Combine(appFolders.GetPublicUserDataFolder(), @"Cognex\Projects");
        }

        public ICommand BrowseCommand => _command;

        public string RootDirectoryPath
        {
            get => _rootDir;
            set
            {
                if (SetBackingField(ref _rootDir, value))
                {
                    // The returned Task is not awaited, so the setter returns before the list has
                    // been refilled.
                    Refresh();
                }
            }
        }

        void ResetRootDirectoryPath()
        {
            string dirName = SelectDirectory(RootDirectoryPath);
            // A null result means the dialog was cancelled, and the current root stays unchanged.
            if (dirName != null)
            {
                RootDirectoryPath = dirName;
            }
        }

        static string SelectDirectory(string path)
        {
            var dialog = new CommonOpenFileDialog { IsFolderPicker = true, InitialDirectory = path };
            if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
                return dialog.FileName;

            return null;
        }

        public event EventHandler<ProjectDirViewModel> OpenRequested;

        private EventHandler _selectedChanged;

        void UpdateSelected()
        {
            _selectedChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler SelectedProjectChanged
        {
            // These explicit accessors store handlers in _selectedChanged, which UpdateSelected
            // invokes.
            add => _selectedChanged = (EventHandler)Delegate.Combine(_selectedChanged, value);
            remove => _selectedChanged = (EventHandler)Delegate.Remove(_selectedChanged, value);
        }

        public string Name => Properties.Resources.Local;

        public ObservableCollection<ProjectDirViewModel> ProjectList => _projectList;

        ProjectDirViewModel _selectedProject;

        public ProjectDirViewModel SelectedProject
        {
            get => _selectedProject;
            set
            {
                SetBackingField(ref _selectedProject, value);
                // UpdateSelected runs even when the same project is assigned again, so subscribers
                // are notified on every assignment.
                UpdateSelected();
            }
        }

        public void RequestOpen(ProjectDirViewModel viewModel)
        {
            OpenRequested?.Invoke(this, viewModel);
        }

        public Task Refresh()
        {
            return Task.Run(() =>
            {
                lock (_refreshLock)
                {
                // Clearing happens before the null check, so a null root leaves the list empty
                // rather than stale.
                ProjectList.Clear();

                if (RootDirectoryPath == null)
                    return;
                foreach (var di in ProjectUtilities.GetProjectDirectories(RootDirectoryPath, true).Select(di => new ProjectDirViewModel()
                {
                    ProjectName = di.Name, LastModified = di.LastWriteTime,
                    FullPath = new Uri("file://" + di.FullName),
                        // Mark the project as Read-Only if the project file is marked Read-Only. The open operation must
                        // be explicitly forced by the user if they want to open the project read-write. 
                        IsReadOnly = (new FileInfo(ProjectUtilities.GetProjectName(di.FullName)).IsReadOnly)
                    }).OrderByDescending(p => p.LastModified).ThenBy(p => p.FullPath.ToString(), StringComparer.Ordinal))
                {
                    ProjectList.Add(di);

                }
                }
            });
        }
    }
}
