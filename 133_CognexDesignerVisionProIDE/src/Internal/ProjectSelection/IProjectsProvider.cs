using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.ViewModel;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection
{
    /// <summary>
    /// Main API for objects that search for projects and provide project lists to the user.
    /// </summary>
    public interface IProjectsProvider
    {
        /// <summary>
        /// Raised when the user requests opening a project.
        /// </summary>
        event EventHandler<ProjectDirViewModel> OpenRequested;

        /// <summary>
        /// Raised when a new project is selected in the <see cref="ProjectList"/>.
        /// </summary>
        event EventHandler SelectedProjectChanged;

        /// <summary>
        /// The name of the project provider.
        /// </summary>
        string Name { get; }
        
        /// <summary>
        /// Collection of projects found. If the project selection screen is visible
        /// this list should be updated as new projects are added or removed from the
        /// monitored directories.
        /// </summary>
        ObservableCollection<ProjectDirViewModel> ProjectList { get; }

        /// <summary>
        /// The current selection.
        /// </summary>
        ProjectDirViewModel SelectedProject { get; }

        /// <summary>
        /// Clears the current project list and repopulates it with projects.
        /// </summary>
        /// <returns>The async task for this operation.</returns>
        Task Refresh();

        /// <summary>
        /// Call this to force raise / react to <see cref="OpenRequested"/>.
        /// </summary>
        /// <param name="item">The requested item.</param>
        void RequestOpen(ProjectDirViewModel item);
    }
}
