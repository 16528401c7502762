using System;
using System.IO;
using System.Linq;

namespace Cognex.Designer.Remote.Internal
{
    /// <summary>
    /// Extensions for <see cref="Uri"/> type
    /// </summary>
    public static class UriExtensions
    {
        /// <summary>
        /// Determines whether this is FTP <see cref="Uri" />
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool IsFtp(this Uri path)
        {
            return path.Scheme == Cognex.Designer.Remote.Internal.Resources.UriSchemeFtp;
        }

        /// <summary>
        /// Determines whether this is local file <see cref="Uri" />
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool IsFile(this Uri path)
        {
            return path.Scheme == Cognex.Designer.Remote.Internal.Resources.UriSchemeFile;
        }

        /// <summary>
        /// Gets the name of the project.
        /// </summary>
        /// <param name="projectPath">The project path.</param>
        /// <returns></returns>
        public static string GetProjectName(this Uri projectPath)
        {
            string scheme = projectPath?.Scheme;
            if (scheme == Resources.UriSchemeFile)
            {
                var fi = new FileInfo(projectPath.LocalPath);
                // A .vs2 file names the project without its extension, so "C:\p\Line1.vs2" gives
                // "Line1". The extension match ignores case.
                if (fi.Extension.ToLower() == ".vs2")
                    return Path.GetFileNameWithoutExtension(fi.Name);
                // Any other local path is treated as a folder, and trailing backslashes are
                // trimmed so "C:\p\Line1\" gives "Line1" rather than an empty name.
                return Path.GetFileName(projectPath.LocalPath.TrimEnd('\\'));
            }

            // For FTP the name is the last path segment after trailing slashes are trimmed, so
            // "/proj/Line1/" gives "Line1". Other schemes and a null Uri give an empty string.
            return projectPath?.Scheme == Resources.UriSchemeFtp ? projectPath.LocalPath.TrimEnd('/').Split('/').Last() : string.Empty;
        }
    }
}
