using System;
using System.IO;
using Cognex.Designer.Remote.Controller;

#nullable enable
namespace Cognex.Designer.Remote.FileSystem
{
    /// <summary>
    /// Represents a directory on the local file system.
    /// </summary>
    public class ProjectContentDirectory : ProjectContentItem
    {
        /// <summary>
        /// Constructs the instance of the <see cref="ProjectContentDirectory"/> class. 
        /// </summary>
        /// <param name="fullPath"> The full path. </param>
        /// <param name="projectPath"> The project path. </param>
        public ProjectContentDirectory(string fullPath, string projectPath) : base(fullPath, projectPath)
        { }

        /// <summary>
        /// Gets the parent directory.
        /// </summary>
        /// <value> The parent directory. </value>
        public ProjectContentDirectory? ParentDirectory
        {
            get
            {
                // The project root has no parent inside the project. This is an exact,
                // case-sensitive string match, so a trailing separator on only one side makes the
                // root look like a child.
                if (Equals(ProjectPath, FullPath))
                    return null;
                // The parent keeps the same project path.
                string parentPath = Directory.GetParent(FullPath).FullName;
                if (string.Equals(parentPath.TrimEnd('\\', '/'), ProjectPath.TrimEnd('\\', '/'), StringComparison.OrdinalIgnoreCase))
                    parentPath = ProjectPath;
                return new ProjectContentDirectory(parentPath, ProjectPath);
            }
        }

        /// <summary>
        /// Returns true if this directory is a sub-directory of the specified one.
        /// </summary>
        /// <param name="subDir"> The directory to test against. </param>
        public bool IsSubdirectoryOf(ProjectContentDirectory subDir)
        {
            // Trimming separators and spaces makes C:\P\ and C:\P compare equal.
            string fullPath = FullPath.Trim('\\', '/', ' ');
            string subPath = subDir.FullPath.Trim('\\', '/', ' ');
            if (!fullPath.StartsWith(subPath, StringComparison.InvariantCultureIgnoreCase))
                return false;
            // The next character must be a separator, so C:\Proj2 is not under C:\Proj.
            if (subPath.Length > 0 && fullPath.Length > subPath.Length && fullPath[subPath.Length] != '\\' && fullPath[subPath.Length] != '/')
                return false;
            // A directory is never a subdirectory of itself.
            return !fullPath.Equals(subPath, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
