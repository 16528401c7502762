/*
 * Copies the files of one source folder into the output folder and keeps their relative layout.
 * Subclasses choose the folder, the destination, the name patterns and an optional per-file test.
 * PerformAction makes one responder copy call per pattern and logs the summed count.
 * GetLogFilesToCleanup lists the matches for the same patterns in the source.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Cognex.SupportUtility.Framework;

namespace Cognex.SupportUtility.Actions
{
    public abstract class CopyDirectoryBase : ActionToPerformBase
    {
        protected abstract string SourceDirectory { get; }
        protected abstract string DestinationDirectory { get; }
        protected abstract string FilesDescription { get; }

        protected virtual string Filter => "*";
        protected virtual bool IncludeSubdirectories => true;
        /// <summary>
        /// Null means there is no per-file test, so every file that matches the pattern is copied.
        /// </summary>
        protected virtual Predicate<FileInfo> FileFilter => null;

        public override async Task<ActionResults> PerformAction(ActionsResponder responder)
        {
            var count = 0;
            // Each ';'-separated pattern is a separate search. "a*.json;b.json" makes two copy
            // calls whose counts are summed, and a file matching both patterns is copied and
            // counted twice.
            foreach (var _filter in (Filter).Split(';'))
            {
                count += await responder.CopyFilesFromDirectoryPreservingDirectoryStructure(SourceDirectory, DestinationDirectory, _filter, IncludeSubdirectories, FileFilter);
            }
            responder.Log(this, $"{count} {FilesDescription} copied");
            return ActionResults.Empty;
        }

        protected IEnumerable<FileInfo> GetLogFilesToCleanup()
        {
            // Searches every subdirectory for each pattern whatever IncludeSubdirectories says,
            // and files are only enumerated when the caller iterates the result.
            return Filter.Split(';').SelectMany(f => new DirectoryInfo(SourceDirectory).EnumerateFiles(f, SearchOption.AllDirectories));
        }
    }
}
