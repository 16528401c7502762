/*
 * Serves files from one directory tree in answer to HTTP GET requests, either from an in-memory
 * cache filled once at construction or by reading from disk on each request. CanProcess decides
 * whether a request is handled, and ProcessAsync then writes the bytes with a content type. Both
 * map the URL the same way: GetLocalPath strips the optional prefix and turns "/" into
 * "/index.html". Without caching, GetLocalFilePath then resolves that path against the base
 * directory. ProcessAsync expects CanProcess to have accepted the request first.
 */
namespace Cognex.Designer.VisionPro.Implementation.Web.Server
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;

    using Cognex.ServiceLocator;

    using Designer.WebServices.Remote;

    internal class FileHttpRequestHandler : IHttpRequestHandler
    {
        private readonly string prefix;

        /// <summary>
        /// When true, every file is loaded at construction, and only cached keys are reported as
        /// processable.
        /// </summary>
        private readonly bool cacheFiles;

        /// <summary>
        /// Keys are paths relative to the root with forward slashes, such as "/js/a.js", matched
        /// without regard to case.
        /// </summary>
        private readonly Dictionary<string, byte[]> cacheDict = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);

        private readonly DirectoryInfo directoryInfo;

        /// <summary>
        /// The extension blacklist is used only while filling the cache. Entries include the dot,
        /// such as ".map", and match case-sensitively.
        /// </summary>
        public FileHttpRequestHandler(string directory, string prefix = null, string[] extensionBlackList = null, bool cacheFiles = false)
        {
            this.directoryInfo = new DirectoryInfo(directory);
            this.prefix = prefix;
            this.cacheFiles = cacheFiles;
            if (this.cacheFiles)
            {
                this.ReadAllFiles(this.directoryInfo, this.directoryInfo, extensionBlackList);
            }
        }

        public bool CanProcess(HttpListenerContext context)
        {
            if (context.Request.HttpMethod != "GET")
            {
                return false;
            }

            var localPath = this.GetLocalPath(context.Request.Url);
            if (localPath == null)
            {
                return false;
            }

            if (this.cacheFiles)
            {
                // With caching on, files added to disk later are not served.
                return this.cacheDict.ContainsKey(localPath);
            }

            return File.Exists(this.GetLocalFilePath(localPath));
        }

        public async Task ProcessAsync(HttpListenerContext context, CancellationToken token)
        {
            var localPath = this.GetLocalPath(context.Request.Url);
            byte[] bytes;
            // With caching off the dictionary stays empty, so this falls through to a disk read.
            if (this.cacheDict.ContainsKey(localPath))
            {
                bytes = this.cacheDict[localPath];
            }
            else
            {
                var filePath = this.GetLocalFilePath(localPath);
                bytes = File.ReadAllBytes(filePath);
            }

            var fi = new FileInfo(localPath);
            // The ".svg" check is case-sensitive. All other extensions get their type from
            // WebServer.GetContentType.
            if (fi.Extension == ".svg")
            {
                context.Response.ContentType = "image/svg+xml";
            }
            else
            {
                context.Response.ContentType = WebServer.GetContentType(fi.Extension);
            }

            await context.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length, token);
        }

        private void ReadAllFiles(DirectoryInfo dir, DirectoryInfo root, string[] extensionBlackList)
        {
            var fileInfos = dir.GetFiles();
            foreach (var fileInfo in fileInfos)
            {
                if (extensionBlackList != null && extensionBlackList.Contains(fileInfo.Extension))
                {
                    continue;
                }

                // The socket server's port is written into config scripts so the page talks to the
                // running service.
                var remote = Locator.Current.GetInstance<CogSocketServerService>();
                var requestPort = remote.Port;

                var bytes = new byte[fileInfo.Length];
                // Only "config_*.js" files are rewritten. They are read as UTF-8 text, the 443
                // port and local-host URL are replaced with the machine name and actual port, and
                // the result is re-encoded.
                if (fileInfo.Name.StartsWith("config_") && fileInfo.Extension == ".js")
                {
                    var machineName = Environment.MachineName;
                    var response = File.ReadAllText(fileInfo.FullName, System.Text.Encoding.UTF8);
                    response = response.Replace(@"port:  443", $@"port:  {requestPort}");
                    response = response.Replace($@"https:{@"//"}127.0.0.1:443{@"\"}/remote{@"\"}/{machineName}{@"\"}", $@"https:{@"//"}{machineName}:{requestPort}{@"\"}/remote{@"\"}/{machineName}{@"\"}");
                    bytes = Encoding.UTF8.GetBytes(response);
                }
                else
                {
                    using (var fs = fileInfo.OpenRead())
                    {
                        fs.Read(bytes, 0, bytes.Length);
                    }
                }

                // For example, root C:\web and file C:\web\js\a.js give "\js\a.js", then
                // "/js/a.js", matching GetLocalPath output.
                var name = fileInfo.FullName.Replace(root.FullName.TrimEnd(Path.DirectorySeparatorChar), string.Empty);
                name = name.Replace(@"\", "/");

                this.cacheDict.Add(name, bytes);
            }

            var subDirs = dir.GetDirectories();
            foreach (var subDir in subDirs)
            {
                this.ReadAllFiles(subDir, root, extensionBlackList);
            }
        }

        private string GetLocalFilePath(string relativePath)
        {
            var basePath = this.directoryInfo.FullName;
            // Adding the trailing separator stops a sibling such as C:\webx from passing the
            // prefix test for C:\web.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                basePath += Path.DirectorySeparatorChar;
            }

            var fullPath = Path.GetFullPath(Path.Combine(this.directoryInfo.FullName, relativePath.Replace("/", Path.DirectorySeparatorChar.ToString()).TrimStart(Path.DirectorySeparatorChar)));
            // Returns null when ".." segments resolve outside the base directory. File.Exists then
            // reports false.
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return fullPath;
        }

        private string GetLocalPath(Uri uri)
        {
            var result = uri.LocalPath;
            if (!string.IsNullOrEmpty(this.prefix))
            {
                // With prefix "/app", "/app/x.css" becomes "/x.css", while other paths return null
                // and are not handled.
                if (!result.StartsWith(this.prefix, StringComparison.InvariantCultureIgnoreCase))
                {
                    return null;
                }

                result = result.Substring(this.prefix.Length);
            }

            // Only an exact "/" maps to the index page, so "/app" with prefix "/app" yields an
            // empty string.
            if (result != "/")
            {
                return result;
            }

            result = "/index.html";
            return result;
        }
    }
}
