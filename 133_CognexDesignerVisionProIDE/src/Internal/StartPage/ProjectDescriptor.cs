/*
 * Pairs a project path with the name shown for it, deriving that name from the path when none is
 * given.
 */
using System.IO;

namespace Cognex.Designer.VisionPro.IDE.Internal.StartPage
{
    public class ProjectDescriptor
    {
        private readonly string _displayName;
        private readonly string _path;

        public ProjectDescriptor(string path, string displayName = null)
        {
            _path = path;
            // An explicit name wins; otherwise a null path gives "no project", and "C:\p\a.proj"
            // gives "a.proj".
            _displayName = displayName ?? (ProjectPath == null ? "no project" : Path.GetFileName(ProjectPath));
        }

        public string DisplayName => _displayName;

        public string ProjectPath => _path;
    }
}
