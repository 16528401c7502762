/*
 * Lists the project folders found under a root directory on the local PC as view models and tracks
 * one selected project. Setting the root path clears the selection, refills the list on the
 * calling thread and selects its first entry, while Refresh refills the list on a worker thread.
 * Browsing shows a file dialog filtered to job files, moves the root to the chosen file's parent
 * folder, selects the matching entry and raises OpenRequested. The root path starts from the
 * dialog settings and is written back to them on Dispose.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Remote.Editor.Projects.ViewModels;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Editor;
using Cognex.Designer.Remote.Editor.Properties;
using Cognex.Designer.Utils.Project;

namespace Cognex.Designer.Remote.Editor.ProjectSelection.ViewModel
{
    using Resources = Cognex.Designer.Remote.Editor.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Provides projects from local PC
    /// </summary>
    public class LocalProjectsProvider : NotifyObject, IProjectsProvider, IDisposable
    {
        private string m_RootDirectoryPath;
        private ProjectDirViewModel m_SelectedProject;
        private readonly Window m_Owner;
        private ProjectOpenDialogSettings m_DialogSettings;
        private readonly ObservableCollection<ProjectDirViewModel> m_ProjectList;

        /// <summary>
        /// Constructs from owner window
        /// </summary>
        /// <param name="owner">owner window</param>
        public LocalProjectsProvider(Window owner)
        {
            // Returns before any field is assigned, so BrowseCommand, ProjectList, the settings
            // and the root path all stay null.
            if (owner == null) return;
            m_Owner = owner;
            m_DialogSettings = EnvironmentSettings.GetSetting<ProjectOpenDialogSettings>(nameof(m_DialogSettings));
            BrowseCommand = new RelayCommand(Browse); 
            // The list must exist before RootDirectoryPath is assigned below, because that setter
            // refreshes into it.
            m_ProjectList = new DispatcherCollection<ProjectDirViewModel>();
            var path = m_DialogSettings.LastLocalProjectPath;
            // Falls back to the default folder when no path was saved or the saved folder no
            // longer exists on disk.
            if (string.IsNullOrEmpty(path) || !System.IO.Directory.Exists(path))
            {
                RootDirectoryPath = ProjectFileSystemViewModel.DefaultLocalProjectsFolder;
            }
            else
            {
                RootDirectoryPath = path;
            }
        }

        public void Dispose()
        {
            // Writes the current root back into the same settings object the constructor reads
            // LastLocalProjectPath from.
            m_DialogSettings.LastLocalProjectPath = RootDirectoryPath;
        }

        /// <summary>
        /// Command for browsing root folder
        /// </summary>
        public ICommand BrowseCommand { get; }

        /// <summary>
        /// Path to projects root folder
        /// </summary>
        public string RootDirectoryPath
        {
            get { return m_RootDirectoryPath; }
            set
            {
                // The block runs only when SetBackingField reports a change, so assigning the same
                // path again neither refreshes the list nor resets the selection.
                if(SetBackingField(ref m_RootDirectoryPath, value))
                {
                    SelectedProject = null;
                    // Refreshes on the calling thread so the first project can be selected from
                    // a filled list; Refresh() may refill it on a worker thread, so it is kept as
                    // a DispatcherCollection.
                    RefreshProjects();
                    SelectedProject = ProjectList.FirstOrDefault();
                }
            }
        }

        public event EventHandler<ProjectDirViewModel> OpenRequested;

        public void RequestOpen(ProjectDirViewModel viewModel)
        {
            // Copying the delegate to a local first means a handler unsubscribing between the null
            // check and the call cannot make the call fail.
            var openRequested = OpenRequested;
            openRequested?.Invoke(this, viewModel);
        }

        public string Name => Resources.Local;
        public string Description => Resources.OpenFromThisPC;
        public ObservableCollection<ProjectDirViewModel> ProjectList => m_ProjectList;

        /// <summary>
        /// Fires when <see cref="SelectedProject"/> is set to another instance
        /// </summary>
        public event EventHandler SelectedProjectChanged;

        /// <summary>
        /// Selected project folder
        /// </summary>
        public ProjectDirViewModel SelectedProject
        {
            get { return m_SelectedProject; }
            set
            {
                // SelectedProjectChanged is raised on every assignment, including when the same
                // instance or null is set again.
                SetBackingField(ref m_SelectedProject, value);
                OnSelectedProjectChanged();
            }
        }

        public Task Refresh()
        {
            // Unlike the RootDirectoryPath setter, this leaves the selection untouched, and
            // observers may see the list empty or partly filled while it runs.
            return Task.Run(() => RefreshProjects());
        }

        private void RefreshProjects()
        {
            ProjectList.Clear();
            // A null root leaves the list empty.
            if (RootDirectoryPath == null) return;
            var projects = ProjectUtilities.GetProjects(RootDirectoryPath, true);
            // The name drops only the last extension of the entry name, so an entry named "Cell.A"
            // is shown as "Cell".
            var array = projects.Select(di => new ProjectDirViewModel()
            {
                ProjectName = Path.GetFileNameWithoutExtension(di.Name),
                LastModified = di.LastWriteTime,
                FullPath = new Uri(di.FullName)
            });
            foreach (var projectDirViewModel in array)
            {
                ProjectList.Add(projectDirViewModel);
            }
        }

        void BrowseAndOpen()
        {
            var selectedPath = ShowOpenDialog(RootDirectoryPath);
            if (selectedPath == null) return;
            // For a file chosen at C:\Jobs\Line1\file, the root becomes C:\Jobs\Line1, which
            // refreshes the list and selects its first entry.
            RootDirectoryPath = System.IO.Directory.GetParent(selectedPath)
                .FullName;
            // The comparison is exact and case-sensitive; if no entry's LocalPath equals the
            // chosen path, null is selected and null is passed to RequestOpen.
            SelectedProject = ProjectList.FirstOrDefault(item => item.FullPath.LocalPath.Equals(selectedPath));
            RequestOpen(SelectedProject);
        }

        void OnSelectedProjectChanged()
        {
            SelectedProjectChanged?.Invoke(this, EventArgs.Empty);
        }

        string ShowOpenDialog(string initialDirectory)
        {
            var dlg = new Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog();
            dlg.InitialDirectory = initialDirectory;
            dlg.Filters.Add(new Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogFilter(Resources.Jobs, $"*{ProjectArgs.CjobFileExtension}"));
            // The dialog is modal to the owner window, and any result other than Ok returns null,
            // which BrowseAndOpen treats as cancelled.
            var result = dlg.ShowDialog(m_Owner);
            if (result == Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogResult.Ok)
            {
                return dlg.FileName;
            }
            return null;
        }

        /// <summary>
        /// The command parameter is ignored.
        /// </summary>
        void Browse(object o)
        {
            BrowseAndOpen();
        }
    }
}
