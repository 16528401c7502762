/*
 * Models one file or directory on a controller, reached over FTP by a path relative to the
 * controller's FTP root, and derives name parts, the parent and full URLs from that path. The
 * existence, directory, timestamp, discovered path and resolved values are plain settable state
 * that starts at defaults and changes only when callers assign it. The Resolve and ResolveAsync
 * extension methods pass the file and credentials to ControllerFileSystem, always with a false
 * flag.
 */
namespace Cognex.Designer.Remote.FileSystem {
  using System;
  using System.Linq;
  using System.Net;
  using System.Threading.Tasks;
  using System.IO;

  public class ControllerFile
  {
    private readonly string path;
    private readonly ControllerInfo controllerInfo;

    private DateTime lastWriteTime;
    private bool exists;
    private string discoveredPath;
    private bool isDirectory;
    private bool isResolved;

    public ControllerFile(ControllerInfo controller, string path)
    {
      controllerInfo = controller;
      // A null path becomes empty, and every trailing slash is removed, so "/a/b/" is stored as
      // "/a/b".
      this.path = (path ?? string.Empty).TrimEnd('/');
    }

    /// <summary>
    /// Built from the path each time it is read, with the same controller, so "/a/b.txt" gives
    /// "/a/", which is stored as "/a"; a path with no slash gives an empty parent path.
    /// </summary>
    public ControllerFile Parent => new ControllerFile(ConInfo, DirectoryOf);

    public string Path => path;

    public string FullPath
    {
      get
      {
        // The stored path replaces whatever path the controller's FTP root URL carried, keeping
        // its scheme, host and port.
        var uriBuilder = new UriBuilder(controllerInfo.FtpRootUrl);
        uriBuilder.Path = path;
        return uriBuilder.ToString();
      }
    }

    public string FullDiscoveredPath
    {
      get
      {
        var uriBuilder = new UriBuilder(controllerInfo.FtpRootUrl);
        uriBuilder.Path = DiscoveredPath;
        return uriBuilder.ToString();
      }
    }

    public ControllerInfo ConInfo => controllerInfo;

    public string Filename
    {
      get { return path.Substring(path.LastIndexOf('/') + 1); }
    }

    public string BaseName
    {
      get
      {
        var filename = Filename;
        var ext = filename.LastIndexOf('.') + 1;
        // The name is cut at the last dot, so "b.tar.gz" gives "b.tar", "README" stays whole, and
        // ".bashrc" gives an empty base name.
        return ext <= 0 ? filename : filename.Substring(0, ext - 1);
      }
    }

    public string DirectoryOf
    {
      get { return path.Substring(0, path.LastIndexOf('/') + 1); }
    }

    public string Extension
    {
      get
      {
        var filename = Filename;
        var extAt = filename.LastIndexOf('.') + 1;
        // The dot is excluded, so "b.tar.gz" gives "gz"; a name with no dot gives an empty string.
        return extAt > 0 ? filename.Substring(extAt) : string.Empty;
      }
    }

    public DateTime LastWriteTime
    {
      get { return lastWriteTime; }
      set { lastWriteTime = value; }
    }

    public bool Exists
    {
      get { return exists; }
      set { exists = value; }
    }

    public string DiscoveredPath
    {
      get { return discoveredPath; }
      set { discoveredPath = value; }
    }

    public bool IsDirectory
    {
      get { return isDirectory; }
      set { isDirectory = value; }
    }

    public bool IsResolved
    {
      get { return isResolved; }
      set { isResolved = value; }
    }

    public static string Combine(params string[] paths)
    {
      // Blank segments are skipped and each join keeps exactly one slash, so ("a/", "", "/b")
      // gives "a/b"; Aggregate throws when no paths are given.
      return paths.Aggregate((c, n) =>
      {
        if (string.IsNullOrWhiteSpace(c)) return n;
        if (string.IsNullOrWhiteSpace(n)) return c;
        return c.TrimEnd('/') + '/' + n.TrimStart('/');
      });
    }
  }

  public static class ControllerFileExtensionMethods
  {
    public static bool Resolve(this ControllerFile cf, NetworkCredential credentials)
    {
      return ControllerFileSystem.ResolveFile(cf, credentials, false);
    }

    public static async Task<bool> ResolveAsync(this ControllerFile cf, NetworkCredential credentials)
    {
      return await ControllerFileSystem.ResolveFileAsync(cf, credentials, false).ConfigureAwait(false);
    }
  }
}
