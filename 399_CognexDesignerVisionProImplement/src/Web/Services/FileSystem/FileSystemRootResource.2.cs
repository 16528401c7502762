/*
 * Maps remote paths that start with the instance prefix onto the web server's user directory, and
 * lists the files, entries or subdirectories found there. Every listing method first checks the
 * prefix, then resolves the local path through GetLocalPath, which refuses any path that leaves
 * the user directory. A directory that does not exist yields an empty result instead of an error.
 * ReadDirectory chains the file list, the wildcard filter and the ordering, and yields the file
 * names lazily.
 */
using Cognex.Designer.VisionPro.Implementation.Web.Services.Editing;
using Cognex.Diagnostics.Logging;
using Cognex.Remoting;
using System;
using System.Collections.Generic;
using System.Composition;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.FileSystem
{
    /// <summary>
    /// Represents the file system root resource
    /// </summary>
    [Shared]
    [Export(typeof(IRemoteResource))]
    internal class FileSystemRootResource : BaseResourceTree
    {
        #region Private Fields

        private static readonly ILogger logger = LogManager.GetLogger(typeof(FileSystemRootResource).FullName);

        /// <summary>
        /// UserDirectory is read again on every GetLocalPath call, so a change to it applies to the
        /// next request.
        /// </summary>
        private readonly HmiWebServer userDirectory;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes an instance of the <see cref="FileSystemRootResource"/> class
        /// </summary>
        /// <param name="webServer">The containing web server</param>
        [ImportingConstructor]
        public FileSystemRootResource(HmiWebServer webServer)
        {
            this.userDirectory = webServer;
            Name = FileSystemResourceKeys.FileSystem;
        }

        #endregion

        /// <summary>
        /// Gets the local path to the given remote path
        /// </summary>
        /// <param name="path">The remote path</param>
        /// <returns></returns>
        private string GetLocalPath(string path)
        {
            string baseDirectory = userDirectory.UserDirectory;
            // Strips the instance prefix and any leading or trailing slashes, so Path.Combine
            // cannot treat the remainder as a rooted path and drop the base. Callers check the
            // prefix first; a shorter path would make Remove throw.
            string localPath = Path.Combine(baseDirectory, path.Remove(0, FileSystemResourceKeys.InstancePath.Length).Trim('/'));

            // Both paths are made absolute with no trailing separator, so the test below reduces
            // to equal-or-child. Empty strings become "." because GetFullPath rejects an empty
            // path.
            string fullBase = Path.GetFullPath(string.IsNullOrEmpty(baseDirectory) ? "." : baseDirectory)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string fullPath = Path.GetFullPath(string.IsNullOrEmpty(localPath) ? "." : localPath)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

            // Appending the separator keeps a sibling out: with base "C:\data", the path
            // "C:\data2\x" fails, while "C:\data\x" passes. Case is ignored in both tests.
            if (!string.Equals(fullPath, fullBase, StringComparison.OrdinalIgnoreCase) &&
                !fullPath.StartsWith(fullBase + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException("The requested path is outside of the user directory.");
            }

            // The combined path is returned as built, not the normalized fullPath.
            return localPath;
        }

        /// <summary>
        /// Turns a wildcard filter into an anchored regex. For example, "*.txt" is escaped to
        /// "\*\.txt" and then becomes "^.*\.txt$". A null or blank filter returns the array
        /// unfiltered. Matching is against the file name only and is case-sensitive.
        /// </summary>
        private IEnumerable<FileInfo> Regex(FileInfo[] files, string filter)
        {
            // If there is no filter, return the entire array
            if (filter == null || filter.Trim().Length == 0)
            {
                return files;
            }

            // Allow the user to use wild cards - since this is different from regular expression, we need to do a little work on the user input
            string regexString = @"^" + System.Text.RegularExpressions.Regex.Escape(filter).Replace(@"\*", ".*").Replace(@"\?", ".") + @"$";
            Regex regex = new Regex(regexString);
            return files.Where(f => regex.Match(f.Name).Success);
        }

        private string[] GetFiles(string path)
        {
            // Paths without the instance prefix throw NotSupportedException. A missing directory
            // logs a warning and returns an empty array. The array holds full paths, not names.
            if (path.StartsWith(FileSystemResourceKeys.InstancePath, StringComparison.OrdinalIgnoreCase))
            {
                string instancePath = GetLocalPath(path);

                if (Directory.Exists(instancePath))
                {
                    return Directory.GetFiles(instancePath);
                }
                else
                {
                    logger.Warn("The requested directory " + instancePath + " does not exist. Returning an empty directory instead.");
                    return new string[] { };
                }
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Same contract as GetFiles, but the result holds both files and subdirectories.
        /// </summary>
        private string[] GetFileSystemEntries(string path)
        {
            if (path.StartsWith(FileSystemResourceKeys.InstancePath, StringComparison.OrdinalIgnoreCase))
            {
                string instancePath = GetLocalPath(path);
                if (Directory.Exists(instancePath))
                {
                    return Directory.GetFileSystemEntries(instancePath);
                }
                else
                {
                    logger.Warn("The requested directory " + instancePath + " does not exist. Returning an empty directory instead.");
                    return new string[] { };
                }
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the directories for the given path
        /// </summary>
        /// <param name="path">The path to a directory</param>
        /// <returns></returns>
        private string[] GetDirectories(string path)
        {
            // Same prefix and missing-directory rules as GetFiles, listing subdirectories only.
            if (!path.StartsWith(FileSystemResourceKeys.InstancePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException();
            }
            
            string instancePath = GetLocalPath(path);
            if (Directory.Exists(instancePath))
            {
                return Directory.GetDirectories(instancePath);
            }

            logger.Warn("The requested directory " + instancePath + " does not exist. Returning an empty directory instead.");
            return new string[] { };
        }

        /// <summary>
        /// Sorts the files based on the string given
        /// </summary>
        /// <param name="fileInfoArray">The file information array</param>
        /// <param name="orderBy">The order by string</param>
        /// <returns></returns>
        private IEnumerable<FileInfo> OrderBy(IEnumerable<FileInfo> fileInfoArray, string orderBy)
        {
            // A null or unrecognized orderBy leaves the sequence in its input order. Name ordering
            // uses the default string comparer, which is culture-sensitive.
            switch (orderBy)
            {
                case FileSystemResourceKeys.Name:
                    return fileInfoArray.OrderBy(f => f.Name);
                case FileSystemResourceKeys.NameDescending:
                    return fileInfoArray.OrderByDescending(f => f.Name);
                case FileSystemResourceKeys.Size:
                    return fileInfoArray.OrderBy(f => f.Length);
                case FileSystemResourceKeys.SizeDescending:
                    return fileInfoArray.OrderByDescending(f => f.Length);
                case FileSystemResourceKeys.LastModified:
                    return fileInfoArray.OrderBy(f => f.LastWriteTime);
                case FileSystemResourceKeys.LastModifiedDescending:
                    return fileInfoArray.OrderByDescending(f => f.LastWriteTime);
            }

            return fileInfoArray;
        }

        /// <summary>
        /// Because this is an iterator, the prefix check, the path check and their exceptions run
        /// only when the result is first enumerated, not when the method is called.
        /// </summary>
        private IEnumerable<string> ReadDirectory(string path, string filter, string orderBy)
        {
            if (!path.StartsWith(FileSystemResourceKeys.InstancePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException();
            }

            // Get the directory
            DirectoryInfo dir = new DirectoryInfo(GetLocalPath(path));

            // Unlike the other listing methods, a missing directory here is logged at Debug level,
            // and the sequence simply ends empty.
            if (!dir.Exists)
            {
                logger.Debug("The directory does not exist.  Returning an empty array: " + dir.FullName);
                yield break;
            }

            // Get the files for the filter
            FileInfo[] fileInfoArray = dir.GetFiles();

            // Filter the files based on the filter
            IEnumerable<FileInfo> fileInfos = this.Regex(fileInfoArray, filter);

            // Order the files for the list
            fileInfos = OrderBy(fileInfos, orderBy);

            // Get the file names
            foreach (FileInfo f in fileInfos)
            {
                // Only bare file names are yielded, in filtered and sorted order. Subdirectories
                // are never included.
                yield return f.Name;
            }
        }
    }
}
