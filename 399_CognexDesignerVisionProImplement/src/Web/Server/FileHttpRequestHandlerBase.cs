/*
 * Serves files from a root directory in answer to GET requests. CanProcess turns the request URL
 * into a local path by removing an optional prefix and mapping "/" to default.html. It then
 * resolves that path under the root and accepts the request only when the file exists there.
 * ProcessAsync repeats the mapping and reads the bytes, or takes them from the cache when caching
 * is on. It lets subclasses rewrite the bytes and content type, echoes any Origin header as
 * Access-Control-Allow-Origin, and writes the body.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;

namespace Cognex.Designer.VisionPro.Implementation.Web.Server
{
    internal abstract class FileHttpRequestHandlerBase : IHttpRequestHandler
    {
        private readonly bool _cacheFiles = false;
        /// <summary>
        /// Stays empty unless caching was enabled in the constructor, so the lookup in ProcessAsync
        /// then always misses.
        /// </summary>
        private readonly Dictionary<string, byte[]> _cachedFiles = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);

        private readonly string _prefix;
        private DirectoryInfo _rootDir;

        public FileHttpRequestHandlerBase(
            string directory, string prefix = null, string[] extensionBlackList = null, bool cacheFiles = false)
        {
            this._rootDir = new DirectoryInfo(directory);
            this._cacheFiles = cacheFiles;
            this._prefix = prefix;
        }

        protected DirectoryInfo RootDir
        {
            get { return this._rootDir; }
            set { this._rootDir = value; }
        }

        /// <summary>
        /// GetFilePath returns null for paths outside the root, and File.Exists reports false for
        /// null, so such requests are declined.
        /// </summary>
        public virtual bool CanProcess(HttpListenerContext context)
        {
            string localUrl = this.GetLocalUrl(context.Request.Url);
            return context.Request.HttpMethod == "GET" &&
                localUrl != null &&
                File.Exists(this.GetFilePath(localUrl));
        }

        public virtual async Task ProcessAsync(HttpListenerContext context, CancellationToken token)
        {
            string localUrl = this.GetLocalUrl(context.Request.Url);
            byte[] buffer;

            // Relies on CanProcess having accepted the request, since a null local URL would make
            // the dictionary lookup throw.
            if (this._cachedFiles.ContainsKey(localUrl))
            {
                buffer = this._cachedFiles[localUrl];
            }
            else
            {
                string filePath = this.GetFilePath(localUrl);
                buffer = await this.ReadFileAsync(filePath);
                // Alteration happens before caching, so a cached entry already holds the altered
                // bytes and is served without calling AlterResponseBuffer again.
                buffer = this.AlterResponseBuffer(localUrl, buffer);

                if (this._cacheFiles && !this._cachedFiles.ContainsKey(localUrl))
                {
                    this._cachedFiles.Add(localUrl, buffer);
                }
            }

            context.Response.ContentType = this.AlterResponseContentType(localUrl);

            // Adding permanent http response headers
            if (context.Request.Headers.AllKeys.Any(k => string.Equals(k, "Origin")))
            {
                context.Response.Headers.Add("Access-Control-Allow-Origin", context.Request.Headers.Get("Origin"));
            }

            await context.Response.OutputStream.WriteAsync(buffer, 0, buffer.Length, token);
        }

        protected virtual byte[] AlterResponseBuffer(string url, byte[] buffer)
        {
            return buffer;
        }

        protected virtual string AlterResponseContentType(string url)
        {
            // Only the URL's extension is used, e.g. "/css/site.css" gives ".css".
            return WebServer.GetContentType(new FileInfo(url).Extension);
        }

        private string GetFilePath(string localUrl)
        {
            // Appending the separator stops a sibling such as C:\site2 from passing the prefix
            // test for root C:\site.
            string root = this.RootDir.FullName.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // Example: with root C:\site, "/css/a.css" resolves to C:\site\css\a.css and is
            // returned, while "/../x.txt" normalizes to C:\x.txt, fails the prefix test and yields
            // null.
            string path = Path.GetFullPath(Path.Combine(this.RootDir.FullName, localUrl.Replace(@"/", Path.DirectorySeparatorChar.ToString()).TrimStart(Path.DirectorySeparatorChar)));
            return path.StartsWith(root, StringComparison.OrdinalIgnoreCase) ? path : null;
        }

        private string GetLocalUrl(Uri uri)
        {
            var localPath = uri.LocalPath;

            if (!string.IsNullOrEmpty(this._prefix))
            {
                // Example: prefix "/app" turns "/app/index.html" into "/index.html", while
                // "/other/x" returns null.
                if (!localPath.StartsWith(this._prefix, StringComparison.InvariantCultureIgnoreCase))
                {
                    return null;
                }

                localPath = localPath.Substring(this._prefix.Length);
            }

            // A bare "/" left after prefix removal means the site root, which is served as the
            // default page.
            if (localPath == @"/")
            {
                return "default.html";
            }

            return localPath;
        }

        private async Task<byte[]> ReadFileAsync(string filePath)
        {
            byte[] buffer = null;
            using (var stream = new FileStream(filePath,
                FileMode.Open,
                FileAccess.Read,
                FileShare.Read,
                1024 * 4,
                true))
                {
                int offset = 0;
                int read;
                // The buffer is sized from the stream length up front, and the loop stops when a
                // read returns zero bytes or the position reaches that length.
                buffer = new byte[stream.Length];
                while ((read = await stream.ReadAsync(buffer, offset, buffer.Length - offset)) != 0 &&
                    buffer.Length != stream.Position)
                {
                    offset += read;
                }
            }

            return buffer;
        }
    }
}
