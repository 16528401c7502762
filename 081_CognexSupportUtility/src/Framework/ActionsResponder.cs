/*
 * Shared sink for all actions of a run. It owns the output directory, an info.log written by Log
 * and LogException, and file streams opened relative to that directory. The copy methods enumerate
 * source files, apply the optional per-file test, build a destination path relative to the output
 * directory and pass each file to CopyFile. CopyFile returns 1 or 0 so callers can sum the counts.
 * ActionsRunner runs actions in parallel against one responder, so the log writes are locked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Cognex.SupportUtility.Utility;
using Cognex.SupportUtility.ViewModels;

namespace Cognex.SupportUtility.Framework
{
    public class ActionsResponder : IDisposable
    {
        /// <summary>
        /// Fixed at nine seconds, and nothing in this class reads it.
        /// </summary>
        public TimeSpan DesiredTimeInterval => TimeSpan.FromSeconds(9);

        private readonly DirectoryInfo _directory;

        private readonly IndentAwareTextWriter _indentedTextWriter;

        private readonly Stream _logEntries;

        public ActionsResponder(DirectoryInfo directory, ActionParameters parameters)
        {
            _directory = directory;
            // Opening info.log here truncates any previous one, because GetFileStream uses
            // FileMode.Create.
            _logEntries = GetFileStream("info.log");
            _indentedTextWriter = new IndentAwareTextWriter(new StreamWriter(_logEntries));
            Parameters = parameters;
        }

        public ActionParameters Parameters { get; }

        public void Log(ActionToPerformBase action, string message)
        {
            // The lock stops lines from parallel actions from interleaving. The flush after each
            // entry passes it to the file stream right away rather than leaving it buffered in the
            // writer.
            lock (_indentedTextWriter)
            {
                // A null action, as CopyFile passes, prints as empty backticks.
                _indentedTextWriter.WriteLine($"`{action?.GetType()}`: {message}");
                _indentedTextWriter.Flush();
            }
        }

        public void LogException(ActionToPerformBase action, string description, Exception exception)
        {
            lock (_indentedTextWriter)
            {
                _indentedTextWriter.WriteLine($"Error encountered in `{action?.GetType()}`: {description}");
                _indentedTextWriter.WriteLine($"Exception: ");

                // Indent nests the exception text one level under the heading until the using
                // block ends.
                using (_indentedTextWriter.Indent())
                {
                    _indentedTextWriter.WriteLine(exception.ToString());
                }

                _indentedTextWriter.Flush();
            }
        }

        public Stream GetFileStream(string filename)
        {
            // filename may contain '/'-separated subfolders such as "logs/x/a.txt". The parent
            // folders are created first, and an existing file is overwritten.
            var path = Path.Combine(_directory.FullName, filename);

            new DirectoryInfo(Path.GetDirectoryName(path)).Create();
            return File.Open(path, FileMode.Create, FileAccess.Write);
        }

        public async Task<int> CopyFilesFromDirectory(DirectoryInfo sourceDirectory, string destinationDirectory,
            string searchFilter = "*", bool includeSubdirectories = true,
            Predicate<FileInfo> fileFilter = null)
        {
            // A missing source gives a count of 0 rather than an exception.
            if (!sourceDirectory.Exists)
            {
                return 0;
            }

            var count = 0;
            foreach (var file in sourceDirectory.EnumerateFiles(searchFilter, includeSubdirectories ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
            {
                // Only the file name is kept, which flattens subfolders into destinationDirectory,
                // so same-named files map to one destination path.
                var destinationPath = destinationDirectory + "/" + file.Name;
                if (fileFilter != null && !fileFilter(file))
                    continue;

                count += await CopyFile(file, destinationPath);
            }

            return count;
        }

        public async Task<int> CopyFilesFromDirectoryPreservingDirectoryStructure(string sourceDirectoryPath, string destinationDirectory,
            string searchFilter = "*", bool includeSubdirectories = true,
            Predicate<FileInfo> fileFilter = null)
        {
            // If path includes * (e.g. C:\USERNAME\AppData\Local\Temp\Microsoft_Corporation_*\_squirrel_setup.log),
            // we're handling a file or directory in a path that has a version in it and is by a different name every time
            if (sourceDirectoryPath.Contains("*"))
            {
                // The wildcard case works on each matching subfolder and adds that subfolder's
                // name to the destination.
                return await CopyVersionedFilesFromDirectory(sourceDirectoryPath, destinationDirectory, searchFilter,
                    includeSubdirectories, fileFilter);
            }

            var sourceDirectory = new DirectoryInfo(sourceDirectoryPath);
            if (!sourceDirectory.Exists)
            {
                return 0;
            }

            var count = 0;
            var searchOption = includeSubdirectories ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            foreach (var file in sourceDirectory.EnumerateFiles(searchFilter, searchOption))
            {
                if (fileFilter != null && !fileFilter(file))
                    continue;

                // The path below the source keeps the subfolder layout. Source C:\a and file
                // C:\a\sub\x.log give sub\x.log and a destination of dest/sub\x.log.
                string relativePath = GetRelativePathTo(sourceDirectory, file);

                var destinationPath = destinationDirectory + "/" + relativePath;

                count += await CopyFile(file, destinationPath);
            }

            return count;
        }

        public async Task<int> CopyVersionedFilesFromDirectory(string sourceDirectoryPath, string destinationDirectory, 
            string searchFilter = "*", bool includeSubdirectories = true, Predicate<FileInfo> fileFilter = null)
        {
            // Splits around the single '*': for "C:\Data\*\log" the parent is "C:\Data\" and the
            // remainder is "\log". A path with more than one '*' is rejected below with a count of
            // 0.
            var sourcePathSplit = sourceDirectoryPath.Split('*');
            var parentDirPath = sourcePathSplit[0];
            var sourceParentDirectory = new DirectoryInfo(parentDirPath);
            var contentsDirPath = sourcePathSplit[1];
            if (!sourceParentDirectory.Exists || sourcePathSplit.Length > 2)
            {
                return 0;
            }

            // versionDir will look something like "1.2.2.45" for a dir like "Microsoft_Corporation_1.2.2.45"
            var sourceDirs = new List<DirectoryInfo>();
            foreach (var versionDir in sourceParentDirectory.GetDirectories())
            {
                // Each direct subfolder of the parent is joined to the remainder by plain string
                // concatenation, such as "C:\Data\v2" + "\log", and subfolders without that path
                // are skipped.
                var sourceDir = new DirectoryInfo(versionDir.FullName + contentsDirPath);
                if (sourceDir.Exists)
                {
                    sourceDirs.Add(sourceDir);
                }
            }

            var count = 0;

            foreach (var sourceDirectory in sourceDirs)
            {
                foreach (var file in sourceDirectory.EnumerateFiles(searchFilter, includeSubdirectories ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
                {
                    if (fileFilter != null && !fileFilter(file))
                        continue;

                    string relativePath = GetRelativePathTo(sourceDirectory, file);
                    // Stripping the parent and the remainder leaves the subfolder name, so
                    // "C:\Data\v2\log" becomes "v2". Each subfolder's files then go under their
                    // own destination folder, such as dest/v2/file.log.
                    var dirStartingAtVer = sourceDirectory.FullName.Replace(parentDirPath, "").Replace(contentsDirPath, "");

                    var destinationPath = destinationDirectory + "/" + dirStartingAtVer + "/" + relativePath;

                    count += await CopyFile(file, destinationPath);
                }
            }

            return count;
        }


        public static string GetRelativePathTo(FileSystemInfo from, FileSystemInfo to)
        {
            string GetPath(FileSystemInfo fsi)
            {
                if(!(fsi is DirectoryInfo directoryInfo))
                    return fsi.FullName;

                // Adding trailing slash is important so that a UriBuilder allows traversing inside the directory
                return directoryInfo.FullName.TrimEnd('\\') + '\\';
            }
            var fromPath = GetPath(@from);
            var toPath = GetPath(to);
            Uri fromUri = new Uri(fromPath);
            Uri toUri = new Uri(toPath); 
            var relativeUri = fromUri.MakeRelativeUri(toUri);
            // Uri escapes characters such as spaces as %20, so the relative string is unescaped
            // before '/' is turned into the platform separator.
            var relativePath = Uri.UnescapeDataString(relativeUri.ToString());
            return relativePath.Replace('/', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Returns 1 when the content was copied, and 0 when the file lies inside the output
        /// directory or could not be read or written. A failure to set the write time is logged but
        /// still counts as a copy. The source is opened with FileShare.ReadWrite so that files
        /// another process has open for writing can still be read.
        /// </summary>
        private async Task<int> CopyFile(FileInfo file, string destinationPath)
        {
            // Files that already lie inside the output directory are not copied again.
            if (file.FullName.StartsWith(_directory.FullName))
                return 0;

            try
            {
                using (var source = file.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var destination = GetFileStream(destinationPath))
                    await source.CopyToAsync(destination);

                // Preserve the file's write time. These can infer order of operation
                // in different files created at or after the same time.
                try
                {
                    // destinationPath is relative, so it is joined with the output directory to
                    // reach the file that GetFileStream created.
                    File.SetLastWriteTimeUtc(Path.Combine(_directory.FullName, destinationPath), file.LastWriteTimeUtc);
                }
                // What if we don't have rights to alter the directories to which we want to copy the file
                // Or if we are trying to set this value on a directory where we didn't copy the directory
                // (i.e. our limit to recursion was smaller than the index of directories like this)?
                catch (Exception e)
                {
                    LogException(null, $"Writing last edit time «{file.FullName}»", e);
                }

                return 1;
            }
            catch (Exception e)
            {
                // The error goes to info.log with no action type, and the caller moves on to the
                // next file.
                LogException(null, $"Could not read file «{file.FullName}»", e);
                return 0;
            }
        }

        /// <summary>
        /// Serialises synchronously and returns an already completed task, so the file is closed
        /// when the call returns even if the task is not awaited.
        /// </summary>
        public Task WriteToJsonString<T>(string filename, T instance)
        {
            using (var stream = GetFileStream(filename))
            {
                UtililtyMethods.SerializeToJson(instance, stream);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Only the underlying log stream is closed here.
        /// </summary>
        public void Dispose()
        {
            _logEntries.Dispose();
        }
    }
}
