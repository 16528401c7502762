using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.ViewModel;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection
{
    /// <summary>
    /// Abstraction of a project provider, to make it possible to extend UI with additional project providers.
    /// </summary>
    public interface IProjectsProvider
    {
        /// <summary>
        /// Event invoked when user requests to open a project.
        /// </summary>
        event EventHandler<ProjectDirViewModel> OpenRequested;

        /// <summary>
        /// Invoked when a new project is selected.
        /// </summary>
        event EventHandler SelectedProjectChanged;

        /// <summary>
        /// Gets the project provider name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets a list of available projects.
        /// </summary>
        ObservableCollection<ProjectDirViewModel> ProjectList { get; }

        /// <summary>
        /// Gets a selected project.
        /// </summary>
        ProjectDirViewModel SelectedProject { get; }

        /// <summary>
        /// Refreshes the list of projects.
        /// </summary>
        Task Refresh();

        /// <summary>
        /// Requests to open a project.
        /// </summary>
        /// <param name="item">Project to open.</param>
        void RequestOpen(ProjectDirViewModel item);
    }
}
