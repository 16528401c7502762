using System;

namespace Cognex.Designer.Core.Project
{
    public interface IProjectLocalStorage
    {
        /// <summary>The folder where the open project keeps its local files.</summary>
        string ProjectStoragePath { get; }

        /// <summary>The absolute path of a path relative to the open project.</summary>
        string GetAbsoluteProjectPath(string relativeProjectPath);
    }
}
