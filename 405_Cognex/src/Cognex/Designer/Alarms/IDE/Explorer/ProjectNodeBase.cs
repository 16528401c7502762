using System.IO;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.IDE.Explorer.Nodes.Internal
{
    /// <summary>
    /// What the explorer's project node shows of the open project.
    /// </summary>
    public static class ProjectNodeBase
    {
        /// <summary>The open project's name: the last folder name of its path; null without a project.</summary>
        public static string ProjectName
        {
            get
            {
                string path = HostEnvironment.ProjectPath;
                if (string.IsNullOrEmpty(path))
                    return null;
                return Path.GetFileName(path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
            }
        }
    }
}
