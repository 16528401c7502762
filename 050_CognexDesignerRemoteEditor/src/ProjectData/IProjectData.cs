using System;

namespace Cognex.Designer.Remote.Editor.ProjectData
{
    /// <summary>What the project wizard or the open dialog yields: the project to create or open.</summary>
    public interface IProjectData
    {
        /// <summary>The project's location.</summary>
        Uri ProjectPath { get; set; }
    }
}
