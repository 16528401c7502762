using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.ViewModel;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection
{
    /// <summary>
    /// Gets recent projects.
    /// </summary>
    public interface IRecentProjectsProvider : IProjectsProvider
    {
        /// <summary>
        /// Adds the project to the recent provider.
        /// </summary>
        /// <param name="project">The project to add.</param>
        void AddToRecent(ProjectDirViewModel project);

        /// <summary>
        /// Removes the project from the recent provider.
        /// </summary>
        /// <param name="projectDirViewModel">The project to remove.</param>
        void RemoveFromRecent(ProjectDirViewModel projectDirViewModel);
    }
}
