// The contracts of the remote editor's new/open project dialogs: the new-project view model and where it comes from
// (the application may export a provider that replaces the built-in one), and the manager that asks before a
// project change.
using System;
using Cognex.Designer.Remote.Editor.ProjectData;

namespace Cognex.Designer.Remote.Editor.ProjectSelection
{
    /// <summary>The view model of the new-project dialog.</summary>
    public interface INewProjectViewModel
    {
        /// <summary>Where the new project goes, once the user has accepted.</summary>
        Uri ProjectUri { get; }
    }

    /// <summary>Makes the view model for the new-project dialog.</summary>
    public interface INewProjectViewModelFactory
    {
        INewProjectViewModel Create();
    }

    /// <summary>An application's own new-project view model, used instead of the built-in one.</summary>
    public interface INewProjectViewModelProvider
    {
        INewProjectViewModel GetViewModel();
    }

    /// <summary>Starts a new project or opens one, after asking whether the current one may be left.</summary>
    public interface IProjectChangeManager
    {
        IProjectData New();

        IProjectData Open();
    }
}
