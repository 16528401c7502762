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

        IProject Current { get; set; }

        Uri ProjectPath { get; }
    }
}
