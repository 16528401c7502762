using System;

namespace Cognex.Designer.Core.Project
{
    /// <summary>
    /// Holds the open project and tells when it changes.
    /// </summary>
    public interface IProjectSource
    {
        event EventHandler<ProjectChangedEventArgs> ProjectChanged;

        IProject Current { get; set; }

        Uri ProjectPath { get; }
    }
}
