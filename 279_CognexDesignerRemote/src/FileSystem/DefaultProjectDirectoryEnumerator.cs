/*
 * Lists every file and every subdirectory beneath one project directory by walking it recursively.
 * Each path is wrapped, together with that root, as a ProjectContentFile or a
 * ProjectContentDirectory. Both walks build their complete lists before returning.
 */
using System.Collections.Generic;
using System.IO;

namespace Cognex.Designer.Remote.FileSystem
{
    public class DefaultProjectDirectoryEnumerator : IProjectDirectoryEnumerator
    {
        public DefaultProjectDirectoryEnumerator(string projectDirectory)
        {
            this.projectDirectory = projectDirectory;
        }

        private readonly string projectDirectory;

        public IEnumerable<ProjectContentFile> GetFiles()
        {
            return GetFilesRecursive(projectDirectory);
        }

        public IEnumerable<ProjectContentDirectory> GetDirectories()
        {
            return GetDirectoriesRecursive(projectDirectory);
        }

        private IEnumerable<ProjectContentDirectory> GetDirectoriesRecursive(string directory)
        {
            List<ProjectContentDirectory> directories = new List<ProjectContentDirectory>();
            // Each subdirectory is added before its own descendants, giving a depth-first,
            // parent-first order; the root itself is not included.
            foreach (string subdirectory in Directory.EnumerateDirectories(directory))
            {
                directories.Add(new ProjectContentDirectory(subdirectory, projectDirectory));
                directories.AddRange(GetDirectoriesRecursive(subdirectory));
            }
            return directories;
        }

        private IEnumerable<ProjectContentFile> GetFilesRecursive(string directory)
        {
            List<ProjectContentFile> files = new List<ProjectContentFile>();
            // Directories are descended into rather than listed, so only files appear in the
            // result; a missing directory makes EnumerateFileSystemEntries throw
            // DirectoryNotFoundException.
            foreach (string path in Directory.EnumerateFileSystemEntries(directory))
            {
                if (Directory.Exists(path))
                {
                    files.AddRange(GetFilesRecursive(path));
                }
                else
                {
                    files.Add(new ProjectContentFile(path, projectDirectory));
                }
            }

            return files;
        }
    }
}
