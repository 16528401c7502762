using System;

namespace Cognex.Designer.Remote.Editor.ProjectSelection.ViewModel
{
    /// <summary>A source of projects shown on the open project page (local folder, controller, recent, samples, templates).</summary>
    public interface IProjectsProvider
    {
        /// <summary>Raised when a project is to be opened (double click or the open command).</summary>
        event EventHandler<ProjectDirViewModel> OpenRequested;

        /// <summary>Raised when the highlighted project changes.</summary>
        event EventHandler SelectedProjectChanged;

        /// <summary>The highlighted project, or null.</summary>
        ProjectDirViewModel SelectedProject { get; }
    }

    /// <summary>The provider of recently opened projects, whose entries can be removed from the list.</summary>
    public interface IRecentProjectsProvider : IProjectsProvider
    {
        /// <summary>Removes the entry from the recent list.</summary>
        void RemoveFromList(RecentProjectDirViewModel projectDirViewModel);
    }
}
