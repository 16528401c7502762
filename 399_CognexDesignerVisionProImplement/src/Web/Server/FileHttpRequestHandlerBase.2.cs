/*
 * Serves GET requests by mapping the URL path, minus an optional prefix, onto a file under a root
 * directory and writing the file's bytes to the response. CanProcess accepts a request only when
 * that name maps to an existing file inside the root. ProcessAsync maps the same name again, reads
 * the file, and lets subclasses rewrite the bytes and the content type. When caching is on, it
 * keeps the rewritten bytes in memory, keyed case-insensitively by file name.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Diagnostics;

namespace Cognex.Designer.VisionPro.Implementation.Web.Server
{
  /// <summary>
  /// Handler, that reads a file directly from a certain directory (possibly with caching).
  /// </summary>
  internal abstract class FileHttpRequestHandlerBase : IHttpRequestHandler
  {
    private readonly bool _cacheFiles;
    /// <summary>
    /// Holds buffers after AlterResponseBuffer has run, so a cached file is read and altered only
    /// once. Entries are only added when _cacheFiles is true.
    /// </summary>
    private readonly Dictionary<string, byte[]> _cachedFiles = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
    private readonly string _prefix;
    private DirectoryInfo _rootDir;

    public FileHttpRequestHandlerBase(string directory, string prefix = null, string[] extensionBlackList = null, bool cacheFiles = false)
    {
      RootDir = new DirectoryInfo(directory);
      _prefix = prefix;
      _cacheFiles = cacheFiles;
    }

    protected DirectoryInfo RootDir
    {
      get => _rootDir;
      set => _rootDir = value;
    }

    public virtual bool CanProcess(HttpListenerContext context)
    {
      // only interested in GET requests
      if (context.Request.HttpMethod != "GET")
        return false;

      // everything that is a real file is considered a processable file
      var fileName = FileName(context.Request.Url);
      return (fileName != null && File.Exists(MapFileName(fileName)));
    }

    public virtual async Task ProcessAsync(HttpListenerContext context, CancellationToken token)
    {
      var fileName = FileName(context.Request.Url);
      byte[] fileBytes;
      // A cache hit skips both the disk read and AlterResponseBuffer.
      if (!_cachedFiles.ContainsKey(fileName))
      {
        var filePath = MapFileName(fileName);

        // read file asynchronoulsy
        fileBytes = await ReadAsync(filePath);

        // Let derived class alter buffer
        fileBytes = AlterResponseBuffer(fileName, fileBytes);

        // cache file in memory
        if (_cacheFiles && !_cachedFiles.ContainsKey(fileName))
          _cachedFiles.Add(fileName, fileBytes);
      }
      else
      {
        // file has already been read once
        fileBytes = _cachedFiles[fileName];
      }

      context.Response.ContentType = AlterResponseContentType(fileName);

      // The key match is case-sensitive ordinal, so only a header named exactly "DesignerGuid" is
      // echoed back.
      if (context.Request.Headers.AllKeys.Any(k => string.Equals(k, "DesignerGuid")))
        context.Response.Headers.Add("DesignerGuid", context.Request.Headers.Get("DesignerGuid"));

      await context.Response.OutputStream.WriteAsync(fileBytes, 0, fileBytes.Length, token);
    }

    protected virtual byte[] AlterResponseBuffer(string url, byte[] buffer)
    {
      return buffer;
    }

    protected virtual string AlterResponseContentType(string url)
    {
      FileInfo fileInfo = new FileInfo(url);
      return WebServer.GetContentType(fileInfo.Extension);
    }

    private string MapFileName(string fileName)
    {
      // Converts URL slashes to the platform separator and strips leading separators, so
      // Path.Combine does not treat the name as rooted.
      var path = Path.GetFullPath(Path.Combine(RootDir.FullName, fileName.Replace(@"/", Path.DirectorySeparatorChar.ToString()).TrimStart(Path.DirectorySeparatorChar)));
      var root = RootDir.FullName.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
      // Returns null for any path that resolves outside the root. For example, with root C:\web,
      // the name "/../x" resolves to C:\x, which lacks the prefix "C:\web\", so the result is
      // null.
      return path.StartsWith(root, StringComparison.OrdinalIgnoreCase) ? path : null;
    }

    private string FileName(Uri url)
    {
      var fileName = url.LocalPath;
      if (!string.IsNullOrEmpty(_prefix))
      {
        // For example, with prefix "/app", "/APP/js/a.js" yields "/js/a.js", while "/other/a.js"
        // yields null.
        if (!fileName.StartsWith(_prefix, StringComparison.InvariantCultureIgnoreCase))
          return null;

        fileName = fileName.Substring(_prefix.Length);
      }

      // A bare "/" after the prefix is removed maps to the default page.
      if (fileName == @"/")
        fileName = "index.html";

      return fileName;
    }

    private async Task<byte[]> ReadAsync(string filePath)
    {
      using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read, 4096, true))
      {
        byte[] buffer = new byte[stream.Length];
        int offset = 0;
        int read;

        // Keeps reading into the remaining part of the buffer until the stream ends or its
        // position reaches the file length.
        while ((read = await stream.ReadAsync(buffer, offset, buffer.Length - offset)) != 0)
        {
          if (buffer.Length == stream.Position)
            break;

          offset += read;
        }

        return buffer;
      }
    }
  }
}
