using System;

namespace Cognex.Designer.Core.Project
{
    public interface IProjectLocalStorage
    {
        /// <summary>The folder where the open project keeps its local files.</summary>
        string ProjectStoragePath { get; }
    }
}
