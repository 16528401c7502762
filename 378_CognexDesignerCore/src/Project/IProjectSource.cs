using System;

namespace Cognex.Designer.Core.Project
{
    /// <summary>
    /// Holds the open project and tells when it changes.
    /// </summary>
    public interface IProjectSource
    {
        event EventHandler<ProjectChangedEventArgs> ProjectChanged;

        event EventHandler<ProjectChangingEventArgs> ProjectChanging;

        /// <summary>Raised when the open project closes.</summary>
        event EventHandler Closing;

        /// <summary>Raised when a project has been loaded.</summary>
        event EventHandler Loaded;

        /// <summary>Raised before a new project is created.</summary>
        event EventHandler NewProjectCreating;

        /// <summary>Raised after a new project has been created.</summary>
        event EventHandler NewProjectCreated;

        IProject Current { get; set; }

        Uri ProjectPath { get; }

        /// <summary>The project's name as shown to the user (its file or folder name without extension); empty when no project is open.</summary>
        string ProjectDisplayName { get; }

        /// <summary>Saves the open project to path, which becomes <see cref="ProjectPath"/>.</summary>
        void Save(Uri path);
    }
}
