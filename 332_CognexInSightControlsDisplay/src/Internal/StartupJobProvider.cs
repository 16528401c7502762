using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Lists the job files on the sensor as the startup settings' job tree (folders of the file
    /// names' '/' paths, jobs as leaves), read off the UI thread.
    /// </summary>
    internal static class StartupJobProvider
    {
        private const string JobExtension = ".job";

        public static Task<StartupJobNode[]> FetchJobsAsync(SolmetorInSight insight)
        {
            return Task.Run(() => BuildTree(insight.File.GetFileList() ?? new string[0]));
        }

        internal static StartupJobNode[] BuildTree(IEnumerable<string> fileNames)
        {
            string[] jobs = fileNames.Where(f => string.Equals(Path.GetExtension(f), JobExtension, StringComparison.OrdinalIgnoreCase))
                                     .Select(f => f.Replace('\\', '/').TrimStart('/'))
                                     .ToArray();
            return BuildLevel(jobs, string.Empty);
        }

        private static StartupJobNode[] BuildLevel(IEnumerable<string> paths, string parent)
        {
            var folders = new List<StartupJobNode>();
            var files = new List<StartupJobNode>();
            foreach (var group in paths.GroupBy(p => p.Contains('/') ? p.Substring(0, p.IndexOf('/')) : null))
            {
                if (group.Key == null)
                {
                    files.AddRange(group.Select(name => new StartupJobNode(name, parent + name, StartupJobNodeType.File, null)));
                }
                else
                {
                    string folderPath = parent + group.Key + "/";
                    StartupJobNode[] below = BuildLevel(group.Select(p => p.Substring(group.Key.Length + 1)), folderPath);
                    folders.Add(new StartupJobNode(group.Key, folderPath, StartupJobNodeType.Directory, below));
                }
            }
            return folders.OrderBy(n => n.Name, StringComparer.OrdinalIgnoreCase)
                          .Concat(files.OrderBy(n => n.Name, StringComparer.OrdinalIgnoreCase))
                          .ToArray();
        }
    }
}
