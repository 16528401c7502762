/*
 * Lists files lazily and breadth-first. Each directory's matching files are yielded before its
 * subdirectories are visited, and a folder that throws when listed is skipped instead of failing
 * the whole walk.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Timers;

namespace Cognex.Common
{
    public static class IOExtensions
    {
        public static IEnumerable<FileInfo> SafeEnumerateFiles(this DirectoryInfo directory, string searchPattern = "*", SearchOption searchOption = SearchOption.TopDirectoryOnly)
        {
            var queue = new Queue<DirectoryInfo>();

            queue.Enqueue(directory);

            while (queue.Count > 0)
            {
                // Starts empty so that a directory whose file listing throws yields no files but
                // is still searched for subdirectories.
                IEnumerable<FileInfo> currentLevel = Arrays<FileInfo>.Empty;

                var dir = queue.Dequeue();

                try
                {
                    currentLevel = dir.EnumerateFiles(searchPattern, SearchOption.TopDirectoryOnly);
                }
                catch
                {
                }

                foreach (var file in currentLevel)
                {
                    yield return file;
                }

                // The pattern filters files only, and every listable subdirectory is queued.
                // Example: a root holding a.txt and a subfolder sub holding b.txt, with
                // AllDirectories, yields a.txt then b.txt.
                if (searchOption == SearchOption.AllDirectories)
                {
                    IEnumerable<DirectoryInfo> nextLevel = Arrays<DirectoryInfo>.Empty;

                    try
                    {
                        nextLevel = dir.EnumerateDirectories();
                    }
                    catch
                    {
                    }

                    foreach (var subDir in nextLevel)
                    {
                        queue.Enqueue(subDir);
                    }
                }
            }
        }
    }
}
