using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.ViewModel;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection
{
    /// <summary>
    /// Implements a service for retrieving a list of recent projects.
    /// </summary>
    public interface IRecentProjectsProvider : IProjectsProvider
    {
        /// <summary>
        /// Add a project to the list of recent projects.
        /// </summary>
        /// <param name="project">Project to be added.</param>
        void AddToRecent(ProjectDirViewModel project);

        /// <summary>
        /// Remove a project from the list of recent projects.
        /// </summary>
        /// <param name="projectDirViewModel">Project to be removed.</param>
        void RemoveFromRecent(ProjectDirViewModel projectDirViewModel);
    }
}
