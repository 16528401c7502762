/*
 * Maps remote paths that start with "/" onto the web server's user directory, and is exported as
 * one shared instance through composition. LocalPath turns a remote path into a local directory.
 * ReadDirectory then passes that directory's files through QueryFiles, which applies a wildcard
 * filter, and OrderFiles, which applies a sort key, and yields the file names lazily. GetFiles,
 * GetFileSystemEntries and GetDirectories return the entries that Directory lists, or an empty
 * array when the directory is missing.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

using Cognex.Designer.Core.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.Remoting;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.FileSystem
{
    [Export(typeof(IRemoteResource))]
    [Shared]
    internal class FileSystemRootResource : BaseResourceTree
    {
        [ImportingConstructor]
        public FileSystemRootResource(HmiWebServer webServer)
        {
            Name = String.Empty;
            this.webServer = webServer;
        }

        private IEnumerable<FileInfo> QueryFiles(FileInfo[] files, string filter)
        {
            // A null, empty or whitespace filter means no filtering, and the array is returned in
            // its original order.
            if (String.IsNullOrWhiteSpace(filter))
            {
                return files;
            }

            // Do not permit filter operators other than *
            var pattern = $"^{ Regex.Escape(filter).Replace(@"\*", @".*") }$";
            // Escaping first makes every character literal, and then the escaped star is turned
            // into .* so "*.vpp" becomes ^.*\.vpp$. That pattern matches "a.vpp" but not
            // "a.vpp.bak". Matching is case-sensitive because no RegexOptions are passed.
            var regex = new Regex(pattern);

            return files.Where(f => regex.Match(f.Name).Success);
        }

        private string[] GetFiles(string path)
        {
            // Only rooted remote paths are accepted, and any other path throws before the disk is
            // touched.
            if (!path.StartsWith("/", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException();
            }

            var directory = LocalPath(path);
            if (!Directory.Exists(directory))
            {
                // A missing directory is logged as a warning and answered with an empty array
                // rather than an exception.
                log.Warn($"Directory, { directory }, does not exist.");
                return new string[] { };
            }

            return Directory.GetFiles(directory);
        }

        private string[] GetFileSystemEntries(string path)
        {
            if (!path.StartsWith("/", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException();
            }

            var directory = LocalPath(path);
            if (!Directory.Exists(directory))
            {
                log.Warn($"Directory, { directory }, does not exist.");
                return new string[] { };
            }

            return Directory.GetFileSystemEntries(directory);
        }

        private string[] GetDirectories(string path)
        {
            if (!path.StartsWith("/", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException();
            }

            var directory = LocalPath(path);
            if (!Directory.Exists(directory))
            {
                log.Warn($"Directory, { directory }, does not exist.");
                return new string[] { };
            }

            return Directory.GetDirectories(directory);
        }

        private IEnumerable<FileInfo> OrderFiles(IEnumerable<FileInfo> files, string orderBy)
        {
            // An unknown or null key leaves the filtered order unchanged. Name sorting uses the
            // default string comparer, which is culture-sensitive.
            switch (orderBy)
            {
                case "name.asc": return files.OrderBy(f => f.Name);
                case "name.desc": return files.OrderByDescending(f => f.Name);
                case "size.asc": return files.OrderBy(f => f.Length);
                case "size.desc": return files.OrderByDescending(f => f.Length);
                case "date.asc": return files.OrderBy(f => f.LastWriteTime);
                case "date.desc": return files.OrderByDescending(f => f.LastWriteTime);
                default: return files;
            }
        }

        /// <summary>
        /// Because this is an iterator, its body runs only when the result is enumerated. As a
        /// result, the NotSupportedException for a path without a leading slash surfaces on the
        /// first MoveNext, not at the call.
        /// </summary>
        private IEnumerable<string> ReadDirectory(string path, string filter, string orderBy)
        {
            if (path.StartsWith("/", StringComparison.OrdinalIgnoreCase))
            {
                var directory = new DirectoryInfo(this.LocalPath(path));
                if (!directory.Exists)
                {
                    log.Debug($"Directory does not exist: { directory.FullName }");
                    yield break;
                }

                var files = QueryFiles(directory.GetFiles(), filter);
                var sortedFiles = OrderFiles(files, orderBy);

                foreach(var file in sortedFiles)
                {
                    yield return file.Name;
                }
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        public override object Get(string path) => throw new NotImplementedException();

        public override void Listen(string path) => throw new NotImplementedException();

        public override void Put(string path, object value) => throw new NotImplementedException();

        public override void Unlisten(string path) => throw new NotImplementedException();

        protected override IRemoteResource CreateChildResource(string path)
            => throw new NotImplementedException();

        private string LocalPath(string remotePath)
            => Path.Combine(this.webServer.UserDirectory, remotePath.Remove(0, "/".Length).Trim('/'));

        private readonly HmiWebServer webServer;
        private static readonly ILogger log =
            LogManager.GetLogger("Cognex.Designer.VisionPro.Implementation.Web.Services.FileSystem.FileSystemRootResource");
    }
}
