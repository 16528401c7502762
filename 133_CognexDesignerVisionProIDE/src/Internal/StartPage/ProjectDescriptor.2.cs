using System.IO;

namespace Cognex.Designer.VisionPro.IDE.Internal.StartPage
{
    /// <summary>
    /// Contains the descriptor for a recently opened project
    /// Includes the name of the project along with its path
    /// </summary>
    public class ProjectDescriptor
    {
        private readonly string _projectName;
        private readonly string _projectPath;

        /// <summary>
        /// Constructor that allows for DisplayName to be optionally provided
        /// </summary>
        /// <param name="path">Project path</param>
        /// <param name="displayName">Optional display name</param>
        public ProjectDescriptor(string path, string displayName = null)
        {
            _projectPath = path;
            // An explicit display name wins; otherwise the last path segment, e.g.
            // "C:\Projects\Line1.cxd" gives "Line1.cxd", and a null path gives "Project".
            _projectName = displayName ?? (ProjectPath == null ? "Project" : Path.GetFileName(ProjectPath));
        }

        public string DisplayName
        {
            get { return _projectName; }
        }

        public string ProjectPath
        {
            get { return _projectPath; }
        }

    }
}
