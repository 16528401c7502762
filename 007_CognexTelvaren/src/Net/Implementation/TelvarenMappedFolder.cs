using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Net.Ftp;
using Cognex.Telvaren.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Cognex.Telvaren.Net.Implementation
{
  /// <summary>
  /// Provide a handle to a folder.  Caches mappings to avoid multiple mappings of the same resource.
  /// </summary>
  public class TelvarenMappedFolder : IDisposable
  {
    #region Nested Types
    #region Nested Types for WNetAddConnection3

    #region NETRESOURCE
    /// <summary>
    /// Field order and sizes must match the native NETRESOURCE, since the class is marshalled by
    /// layout to WNetAddConnection3.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private class NETRESOURCE
    {
      public int dwScope;
      public int dwType;
      public int dwDisplayType;
      public int dwUsage;
      public IntPtr lpLocalName;
      public IntPtr lpRemoteName;
      public IntPtr lpComment;
      public IntPtr lpProvider;
    }
    #endregion

    #region RESOURCE_SCOPE
    private enum RESOURCE_SCOPE : int
    {
      RESOURCE_CONNECTED   = 0x0001,
      RESOURCE_GLOBALNET   = 0x0002,
      RESOURCE_REMEMBERED  = 0x0003,
      RESOURCE_RECENT      = 0x0004,
      RESOURCE_CONTEXT     = 0x0005
    }
    #endregion

    #region RESOURCE_TYPE
    private enum RESOURCE_TYPE : int
    {
      RESOURCETYPE_ANY      = 0x0000,
      RESOURCETYPE_DISK     = 0x0001,
      RESOURCETYPE_PRINT    = 0x0002,
      RESOURCETYPE_RESERVED = 0x0008,
    }
    #endregion

    #region RESOURCE_USAGE
    private enum RESOURCE_USAGE : int
    {
      RESOURCEUSAGE_CONNECTABLE   = 0x0001,
      RESOURCEUSAGE_CONTAINER     = 0x0002,
      RESOURCEUSAGE_NOLOCALDEVICE = 0x0004,
      RESOURCEUSAGE_SIBLING       = 0x0008,
      RESOURCEUSAGE_ATTACHED      = 0x0010,
      RESOURCEUSAGE_ALL           = 0x13,
    }
    #endregion

    #region RESOURCE_DISPLAYTYPE
    private enum RESOURCE_DISPLAYTYPE : int
    {
      RESOURCEDISPLAYTYPE_GENERIC   = 0x0000,
      RESOURCEDISPLAYTYPE_DOMAIN    = 0x0001,
      RESOURCEDISPLAYTYPE_SERVER    = 0x0002,
      RESOURCEDISPLAYTYPE_SHARE     = 0x0003,
      RESOURCEDISPLAYTYPE_FILE      = 0x0004,
      RESOURCEDISPLAYTYPE_GROUP     = 0x0005,
      RESOURCEDISPLAYTYPE_NETWORK   = 0x0006,
      RESOURCEDISPLAYTYPE_ROOT      = 0x0007,
      RESOURCEDISPLAYTYPE_SHAREADMIN= 0x0008,
      RESOURCEDISPLAYTYPE_DIRECTORY = 0x0009,
      RESOURCEDISPLAYTYPE_TREE      = 0x000a,
      RESOURCEDISPLAYTYPE_NDSCONTAINER = 0x000b
    }
    #endregion

    #region NERR
    private enum NERR : int
    {
      NERR_Success                = 0x0000,
      ERROR_MORE_DATA             = 234,
      ERROR_NO_BROWSER_SERVERS_FOUND = 6118,
      ERROR_INVALID_LEVEL         = 124,
      ERROR_ACCESS_DENIED         = 5,
      ERROR_INVALID_PASSWORD      = 86,
      ERROR_INVALID_PARAMETER     = 87,
      ERROR_NOT_ENOUGH_MEMORY     = 8,
      ERROR_NETWORK_BUSY          = 54,
      ERROR_BAD_NETPATH           = 53,
      ERROR_NO_NETWORK            = 1222,
      ERROR_INVALID_HANDLE_STATE  = 1609,
      ERROR_EXTENDED_ERROR        = 1208,
      ERROR_NO_MORE_ITEMS         = 259,
      ERROR_NO_NET_OR_BAD_PATH    = 1203,
    }
    #endregion

    #endregion
    #region Nested type MappedPathInfo
    class MappedPathInfo
    {
      public readonly string UnmappedPath;
      public readonly string MappedPath;
      /// <summary>
      /// Starts at 1 for the folder that created the mapping.
      /// </summary>
      public int UseCount = 1;
      public readonly TelvarenUserCredentials Credentials;
      public readonly TelvarenFtpClient FtpClient;

      public MappedPathInfo(string unmappedPath, string mappedPath, ITelvarenUserCredentials credentials, TelvarenFtpClient ftpClient)
      {
        UnmappedPath = unmappedPath;
        MappedPath = mappedPath;
        // The credentials are copied so later changes to the caller's object do not alter the
        // cache key.
        Credentials = new TelvarenUserCredentials(credentials);
        FtpClient = ftpClient;
      }
    }
    #endregion
    #endregion //Nested Types
    #region Local Data

    /// <summary>The p/invoke to LocalAlloc.</summary>
    [DllImport("coredll.dll", EntryPoint = "LocalAlloc", SetLastError = true)]
    private static extern IntPtr LocalAlloc(uint uFlags, uint Bytes);

    /// <summary>The p/invoke to LocalFree.</summary>
    [DllImport("coredll.dll", EntryPoint = "LocalFree", SetLastError = true)]
    private static extern IntPtr LocalFree(IntPtr hMem);

    /// <summary>The p/invoke to WNetAddConnection3.</summary>
    [DllImport("coredll.dll", EntryPoint = "WNetAddConnection3")]
    private static extern int WNetAddConnection3(IntPtr hwndOwner,
        NETRESOURCE lpNetResource, string lpPassword, string lpUserName, int dwFlags);

    /// <summary>The p/invoke to WNetCancelConnection2.</summary>
    [DllImport("coredll.dll", EntryPoint = "WNetCancelConnection2")]
    private static extern int WNetCancelConnection2(string lpName, int dwFlags, int fForce);

    private const string DLLName = "coredll.dll";

    private const int GMEM_FIXED = 0;
    private const int LMEM_ZEROINIT = 0x0040;
    private const int LPTR = (GMEM_FIXED | LMEM_ZEROINIT);
  
    private readonly string                 _path;
    private          string                 _mappedPath;
    private          string                 _rootPath;
    private          string                 _parentPath;
    private          string                 _folderName;
    private readonly ITelvarenUserCredentials    _credentials;
    private readonly bool                   _isFtp;
    private readonly bool                   _isNetwork;
    private          MappedPathInfo         _mappedPathInfo;
    private          bool                   _isDisposed = false;
    private          TelvarenFtpClient           _ftpClient;
    private          Exception              _lastException;
    private          readonly bool          _cacheable;
    /// <summary>
    /// Shared by all instances and used to make local share names unique.
    /// </summary>
    private static   int                    __folderNumber;
    /// <summary>
    /// Every read and write of the cache is done under a lock on this list.
    /// </summary>
    private static  readonly List<MappedPathInfo> __mappedPathCache = new List<MappedPathInfo>();
    #endregion
    #region Construction and Destruction

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="path">the UNC/network share/FTP path to the folder</param>
    /// <param name="credentials">the credentials to use for the connection</param>
    public TelvarenMappedFolder(string path, ITelvarenUserCredentials credentials)
      : this(path, credentials, true)
    {

    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="path">the UNC/network share/FTP path to the folder</param>
    /// <param name="credentials">the credentials to use for the connection</param>
    /// <param name="cacheable">true to cache the mappings in this folder</param>
    public TelvarenMappedFolder(string path, ITelvarenUserCredentials credentials, bool cacheable)
    {
      _path = path;
      _credentials = credentials;
      _isFtp = IsFtp(path);
      // An ftp: prefix wins, so a path is never both FTP and network.
      _isNetwork = (!_isFtp && IsNetwork(path));
      _cacheable = cacheable;
      // The mapped path must exist before ExtractFolderName, which derives root, parent and name
      // from it and does nothing while it is null.
      GenerateMappedPath();
      ExtractFolderName();
    }

    /// <summary>
    /// Initialize from another TelvarenMappedFolder
    /// </summary>
    /// <param name="other">the TelvarenMappedFolder from which to initialize the new object</param>
    public TelvarenMappedFolder(TelvarenMappedFolder other)
      : this(other, true)
    {

    }

    /// <summary>
    /// Initialize from another TelvarenMappedFolder
    /// </summary>
    /// <param name="other">the TelvarenMappedFolder from which to initialize the new object</param>
    /// <param name="cacheable">true to cache the mappings in this folder</param>
    public TelvarenMappedFolder(TelvarenMappedFolder other, bool cacheable)
    {
      _path = other._path;
      _credentials = other._credentials;
      _isFtp = other._isFtp;
      _isNetwork = other._isNetwork;
      _cacheable = cacheable;
      // The copy maps again rather than sharing fields, so a cached entry gains one more reference
      // that this copy must release on dispose.
      GenerateMappedPath();
      ExtractFolderName();
    }

    /// <summary>
    /// Destructor
    /// </summary>
    ~TelvarenMappedFolder() { Dispose(false); }
    #endregion //Construction and Destruction

    #region Public Methods

    /// <summary>
    /// The original path used to create this object
    /// </summary>
    public string UnmappedPath { get { return _path; } }

    /// <summary>
    /// The mapped path used to access the underlying resource
    /// </summary>
    public string MappedPath { get { return _mappedPath; } }

    /// <summary>
    /// True if the resource is an FTP resource
    /// </summary>
    public bool Ftp { get { return _isFtp; } }

    /// <summary>
    /// The FTP Client used to access FTP resources, or <code>null</code> if the resource is not an FTP resource
    /// </summary>
    internal TelvarenFtpClient FtpClient { get { return _ftpClient; } }

    /// <summary>
    /// True if the resource is a network resource
    /// </summary>
    public bool Network { get { return _isNetwork; } }

    /// <summary>
    /// True if the resource is fully local (neither network nor FTP)
    /// </summary>
    public bool Local { get { return !_isFtp && !_isNetwork; } }

    /// <summary>
    /// True if the resource exists
    /// </summary>
    public bool Exists
    {
      get
      {
        if (_mappedPath == null)
          return false;
        if (_isFtp)
        {
          // At the root there is no parent to list, so the server is taken to be reachable.
          if (String.IsNullOrEmpty(_parentPath))
            return true; // assume the server is up if we are at the root
          // FTP has no direct existence test, so the parent is listed and searched for a subfolder
          // with this folder's name, recursing up to the root.
          using (TelvarenMappedFolder parent = new TelvarenMappedFolder(_parentPath, _credentials))
          {
            if (parent == null  ||  !parent.Exists)
              return false;
            // The folder's own name is used as the pattern, so the match is case-insensitive and
            // any '?' or '*' in the name acts as a wildcard.
            return (parent.GetFolders(String.Empty, FolderName).Length > 0);
          }
        }
        return Directory.Exists(_mappedPath);
      }

    }

    /// <summary>
    /// The root path (for FTP this is the part from the 'ftp://' to the first slash,    )
    /// for network this is the '\\' to the first path in the server.
    /// </summary>
    public string RootPath
    {
      // Computed on first use; stays null while the folder is unmapped, so it is computed again on
      // later reads.
      get { if(_rootPath==null) _rootPath = GetRootPath(); return _rootPath; }
    }

    /// <summary>
    /// The path in the mapped shared area / FTP area of this node's parent
    /// </summary>
    public string ParentPath { get { return _parentPath; } }

    /// <summary>
    /// The name of the folder in mapped point share
    /// </summary>
    public string FolderName { get { return _folderName; } }

    /// <summary>
    /// The separator character, '/' for FTP, '\\' otherwise
    /// </summary>
    public char Separator { get { return _isFtp ? '/' : '\\'; } }

  
    /// <summary>
    /// The last exception encountered while mapping or unmapping the resource
    /// </summary>
    public Exception LastException { get { return _lastException; } }

    /// <summary>
    /// Return the list of files in this folder (appended to the folder path).  
    /// </summary>
    /// <returns>the list of files</returns>
    public string[] GetFiles()
    {
      return GetFiles(string.Empty, null);
    }

    /// <summary>
    /// Return the list of files in this folder (appended to the folder path and the supplied path).  
    /// </summary>
    /// <param name="localPath">the subfolder path to the folder</param>
    /// <returns>the list of files</returns>
    public string[] GetFiles(string localPath)
    {
      return GetFiles(localPath, null);
    }

    /// <summary>
    /// Return the list of files in this folder (appended to the folder path and the supplied path), with the specified pattern.  
    /// </summary>
    /// <param name="localPath">the subfolder path to the folder</param>
    /// <param name="pattern">the search pattern, o.e. "*" or "Q?????????11111"</param>
    /// <returns>the list of files</returns>
    public string[] GetFiles(string localPath, string pattern)
    {
      if (_isFtp)
      {
        List<string> files = new List<string>();
        Uri ftpPath = new Uri(Combine(localPath));
        // The FTP client is given only the path part of the URI, without scheme, host or
        // credentials.
        foreach (Ftp.TelvarenFile file in _ftpClient.GetFileList(ftpPath.LocalPath))
        {
          if (!file.IsDirectory)
          {
            if (IsMatch(file.Name, pattern))
            {
              // normalize the separator
              files.Add(Combine(Combine(localPath, file.Name, _isFtp)));
            }
          }
        }
        return files.ToArray();
      }
      else
        if (!string.IsNullOrEmpty(pattern))
          return Directory.GetFiles(Combine(localPath), pattern);
        else
          return Directory.GetFiles(Combine(localPath));
    }

    /// <summary>
    /// Return the list of folders in this folder (appended to the folder path).
    /// </summary>
    /// <returns>the list of folders</returns>
    public string[] GetFolders()
    {
      return GetFolders(string.Empty, null);
    }

    /// <summary>
    /// Return the list of folders in this folder (appended to the folder path and the supplied path).
    /// </summary>
    /// <param name="localPath">the subfolder path to the folder</param>
    /// <returns>the list of folders</returns>
    public string[] GetFolders(string localPath)
    {
      return GetFolders(localPath, null);
    }

    /// <summary>
    /// Return the list of folders in this folder (appended to the folder path and the supplied path), with the specified pattern.  
    /// </summary>
    /// <param name="localPath">the subfolder path to the folder</param>
    /// <param name="pattern">the search pattern, o.e. "*" or "Q?????????11111"</param>
    /// <returns>the list of folders</returns>
    public string[] GetFolders(string localPath, string pattern)
    {
      if (_isFtp)
      {
        List<string> folders = new List<string>();
        Uri ftpPath = new Uri(Combine(localPath));
        foreach (Ftp.TelvarenFile file in _ftpClient.GetFileList(ftpPath.LocalPath))
        {
          if (file.IsDirectory)
          {
            if (IsMatch(file.Name, pattern ))
            {
              // normalize the separator
              folders.Add(Combine(Combine(localPath, file.Name, _isFtp)));
            }
          }
        }
        return folders.ToArray();
      }
      else
        if (!string.IsNullOrEmpty(pattern))
          return Directory.GetDirectories(Combine(localPath),pattern);
        else
          return Directory.GetDirectories(Combine(localPath));
    }

    /// <summary>
    /// Construct a path by appending the local path to the mapped path
    /// </summary>
    /// <param name="localPath">the local path to follow the mapped path</param>
    /// <returns>the combined path</returns>
    public string Combine(string localPath)
    {
      return Combine(_mappedPath, localPath, _isFtp);
    }

    /// <summary>
    /// Construct a path by appending the local path to the base path
    /// </summary>
    /// <param name="basePath">the prefix of path (e.g. a mapped path)</param>
    /// <param name="localPath">the local path to follow the mapped path</param>
    /// <returns>the combined path</returns>
    public static string Combine(string basePath, string localPath)
    {
      return Combine(basePath, localPath, IsFtp(basePath));
    }

    /// <summary>
    /// Construct a path by appending the local path to the base path
    /// </summary>
    /// <param name="basePath">the prefix of path (e.g. a mapped path)</param>
    /// <param name="localPath">the local path to follow the mapped path</param>
    /// <returns>the combined path</returns>
    public static string Combine(string basePath, string localPath, bool isFtp)
    {
      // A null base gives an empty string, which is also what a failed mapping passes in.
      if (basePath == null)
        return string.Empty;

      char[] trimChars = new char[] {'/', '\\', ' '};
      char slash = isFtp? '/' : '\\';
      char slashCorrection = isFtp? '\\' : '/';
      return basePath.TrimEnd(trimChars).Replace(slashCorrection, slash) + slash +
        localPath.TrimStart(trimChars).Replace(slashCorrection,slash);
    }

    /// <summary>
    /// Get the folder path from a file path.  
    /// </summary>
    /// <param name="path">the path of a folder, or of a file inside a folder</param>
    /// <returns>the path to the containing folder</returns>
    public static string FolderOf(string path)
    {
      bool ftp = IsFtp(path);
      char slash = ftp ? '/' : '\\';
      // Trailing separators are trimmed before the search, so "C:\a\b\" and "C:\a\b" both give
      // "C:\a"; a path with no separator gives an empty string.
      int lastIndexOf = path.TrimEnd('\\', '/', ' ').LastIndexOf(slash);
      if (lastIndexOf >= 0)
        return path.Substring(0, lastIndexOf);
      else
        return String.Empty;
    }


    /// <summary>
    /// Return the mapped path
    /// </summary>
    /// <returns>the mapped path</returns>
    public override string ToString()
    {
      return _mappedPath; // the mapped path (for debugging)
    }

    /// <summary>
    /// Re-create the specified object based upon the mapped path, if it is cached.
    /// </summary>
    /// <param name="path">the file or path name to map</param>
    /// <returns>the mapped file or path, or a new object if the file/path is not in the cache</returns>
    public static TelvarenMappedFolder Recreate(string path)
    {
      path = path ?? String.Empty;
      lock (__mappedPathCache)
      {
        // prefer Mapped to Un-mapped (Exact to Partial)
        foreach (MappedPathInfo info in __mappedPathCache)
        {
          // Mapped paths are searched before unmapped ones so a path already expressed through a
          // mount point resolves to its own entry first.
          if (path.StartsWith(info.MappedPath, StringComparison.CurrentCultureIgnoreCase))
          {
            if (info.MappedPath.Length >= path.Length || path[info.MappedPath.Length] == TelvarenMappedFolder.SeparatorOf(path))
            {
              return new TelvarenMappedFolder(info.UnmappedPath, info.Credentials);
            }
          }
        }
        foreach (MappedPathInfo info in __mappedPathCache)
        {
          if (path.StartsWith(info.UnmappedPath, StringComparison.CurrentCultureIgnoreCase))
          {
              if (info.UnmappedPath.Length >= path.Length || path[info.UnmappedPath.Length] == TelvarenMappedFolder.SeparatorOf(path))
              {
                  return new TelvarenMappedFolder(info.UnmappedPath, info.Credentials);
              }
          }
        }
      }
      // With no cache hit the result is a new folder for the containing folder of the path, using
      // empty credentials.
      return new TelvarenMappedFolder(TelvarenMappedFolder.FolderOf(path),new TelvarenUserCredentials());
    }

    /// <summary>
    /// Get the part of a full path that follows the mapped or unmapped path of this folder
    /// </summary>
    /// <param name="fullPath">the full path</param>
    /// <returns>the path relative to this folder, or the full path if it is not inside this folder</returns>
    public string GetLocalPath(string fullPath)
    {
      fullPath = fullPath ?? string.Empty;
      // remove the server, share, or filesystem portion of the path
      if (!string.IsNullOrEmpty(_mappedPath)  &&  fullPath.StartsWith(_mappedPath, StringComparison.CurrentCultureIgnoreCase))
      {
        // The mapped prefix is tried before the unmapped one; the separator left after the prefix
        // is trimmed, and a path outside both prefixes comes back unchanged.
        return fullPath.Substring(_mappedPath.Length).TrimStart(new char[] {'/', '\\'});
      }
      else
        if (!string.IsNullOrEmpty(_path)  &&  fullPath.StartsWith(_path, StringComparison.CurrentCultureIgnoreCase))
        {
          return fullPath.Substring(_path.Length).TrimStart(new char[] { '/', '\\' });
        }

      return fullPath;
    }

    /// <summary>
    /// Create the folder, including any missing parent folders
    /// </summary>
    public void Create()
    {
      try
      {
        if (_isFtp)
        {
          // An FTP root has no parent to create under, so the bare exception is wrapped into
          // TelvarenCommunicationException below.
          if (String.IsNullOrEmpty(_parentPath))
            throw new Exception();
       
          using (TelvarenMappedFolder parent = new TelvarenMappedFolder(_parentPath, _credentials))
          {
            // Parents are created first, so a whole missing chain is built from the top down.
            if (!parent.Exists)
              parent.Create();

            // check for FTP creation of folder (not supported for non-dominator FTP folders)
            // It is probably best not to create folders anyway, as we have to do a whole bunch of sanity checks to ensure
            // they are really what we want.
            if (_isFtp)
            {
              // Folders are created over FTP only when the server banner does not start with
              // "In-Sight"; otherwise, or without a client, the exception below is raised and
              // wrapped.
              if (_ftpClient != null && !_ftpClient.WelcomeBanner.StartsWith("In-Sight"))  
              {
                Uri ftpPath = new Uri(MappedPath);
                _ftpClient.CreateDirectory(ftpPath.LocalPath);
                return;
              }
              throw new Exception();
            }
            return;
          }
        }

        if (_mappedPath == null)
        {
          string path = _path ?? string.Empty;
          char separator = this.Separator;
          // An unmapped path is shortened one separator at a time until an ancestor maps; i <= 2
          // stops before cutting into the leading "\\" or drive prefix.
          while (path.Length > 2)
          {
            int i = path.LastIndexOf(separator);
            if (i <= 2)
              break;
            path = path.Substring(0, i);
            using (TelvarenMappedFolder subPath = new TelvarenMappedFolder(path, _credentials))
            {
              if (subPath.MappedPath != null)
              {
                // Once an ancestor maps, this folder retries its own mapping, which can now reuse
                // the ancestor's share through the cache.
                GenerateMappedPath();
                ExtractFolderName();
                break;
              }
            }
          }
        }
        if (!Directory.Exists(_mappedPath))
          Directory.CreateDirectory(_mappedPath);
      }
      catch (Exception e)
      {
        // Every failure, including the bare exceptions above, reaches the caller as
        // TelvarenCommunicationException with the unmapped path in the message.
        throw new TelvarenCommunicationException(string.Format("Cannot create folder at \"{0}\".", _path), e);
      }
    }
    #endregion //Public Methods

    #region Methods

    /// <summary>
    /// Dispose of all resources
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
    }

    /// <summary>
    /// Dispose of all non-null instance members.
    /// </summary>
    public void Dispose(bool disposing)
    {
      if (!_isDisposed)
      {
        // The flag is set first so a second Dispose, or the finalizer after an explicit Dispose,
        // releases nothing twice.
        _isDisposed = true;
        ClearMappedPath();
        if (disposing)
          GC.SuppressFinalize(this);
      }
    }
    #endregion //Methods

    #region Helper Methods

    private void GenerateMappedPath()
    {
      if (_mappedPath != null)
        return;

      // lock access to mapped path cache
      if (_cacheable)
      {
        lock (__mappedPathCache)
        {
         string path = _path;
         foreach (MappedPathInfo info in __mappedPathCache)
         {
          // Reuse requires equal credentials as well as a matching prefix, so the same share
          // opened under another user gets its own mapping.
          if (_path.StartsWith(info.UnmappedPath, StringComparison.CurrentCultureIgnoreCase) &&
            info.Credentials.Equals(_credentials))
          {
            // The boundary check keeps a cached "\\srv\data" from matching "\\srv\data2": the
            // prefix must be the whole path or be followed by a separator.
            if (info.UnmappedPath.Length >= _path.Length || _path[info.UnmappedPath.Length] == this.Separator)
            {
              // Example: cached unmapped "\\srv\share" mapped to "\Network\share_on_srv_0"; a
              // request for "\\srv\share\a\b" gives "\Network\share_on_srv_0\a\b", while an exact
              // request gives the mapped root itself.
              if (info.UnmappedPath.Length == _path.Length)
                path = info.MappedPath;
              else 
                path = TelvarenMappedFolder.Combine(info.MappedPath, _path.Substring(info.UnmappedPath.Length), info.FtpClient != null );
              // Each folder that reuses a cache entry takes one reference; ClearMappedPath gives
              // it back, and only the last holder removes the entry and drops the connection.
              info.UseCount++;
              _mappedPathInfo = info;
              _ftpClient = info.FtpClient;
              _mappedPath = path;
              return;
            }
          }
         }
        }
      }

      // do the mapping!
      try
      {
        string netRes = _path;
        string subPath = _path;

        if (_isFtp)
        {
          // MappedPath contains credentials
          const string ftpURI = "ftp://";
          int pathStart = _path.IndexOf(this.Separator, ftpURI.Length);
          pathStart = pathStart < 0 ? _path.Length : pathStart;
          if (pathStart <= ftpURI.Length)
            return;
          netRes = _path.Substring(0, pathStart);
          subPath = netRes;

          if (_credentials != null)
          {
            Uri p = new Uri(netRes);
            subPath = ftpURI;

            // Credentials embedded in the URI take priority; the supplied credentials fill only a
            // user name or password that the URI leaves empty.
            string[] credential = p.UserInfo.Split(':');
            string userName = credential[0];
            string password = credential.Length > 1 ? credential[1] : string.Empty;
            if (String.IsNullOrEmpty(userName))
              userName = _credentials.UserName ?? String.Empty;
            if (String.IsNullOrEmpty(password))
              password = _credentials.Password ?? String.Empty;

            // The UserInfo does not preserve case!!
            userName = Uri.UnescapeDataString(userName);
            password = Uri.UnescapeDataString(password);

            string escUserName = Uri.EscapeDataString(userName);
            string escUserPass = Uri.EscapeDataString(password);
            string creds = escUserName + (!String.IsNullOrEmpty(escUserPass) ? ':' + escUserPass : String.Empty);
            if (!string.IsNullOrEmpty(creds))
              subPath = subPath + creds + "@";

            subPath = subPath + p.Host;

            bool hasPort;
            // Authority drops a default port, so the original text is also checked for a ':' right
            // after the authority to tell an explicit port from none.
            hasPort = p.Authority.Contains(":");

            if (!hasPort)
            {
              int authPortIndex = netRes.IndexOf(p.Authority, StringComparison.CurrentCultureIgnoreCase);
              if (authPortIndex >= 0)
              {
                authPortIndex += p.Authority.Length;
                if (authPortIndex < netRes.Length - 1)
                  if (netRes[authPortIndex] == ':')
                    hasPort = true;
              }
            }
            // Without an explicit port the port from the credentials is used; only when that is
            // negative as well does the URI's own port apply, and then it is left out of the
            // mapped path.
            int port = hasPort ? p.Port : -1;
            if (port < 0)
              port = _credentials.FtpPortNumber;
            if (port >= 0)
              subPath += ":" + port;
            else
              port = p.Port;
            
            // The client is created only when credentials are present, so an FTP folder without
            // credentials keeps a null FtpClient and its listing and create calls have no client
            // to use.
            _ftpClient = new TelvarenFtpClient();
            _ftpClient.Connect(p.Host, userName, password, port, true);
          }
        }
        else
          if (_isNetwork)
          {
            // For "\\host\share\x" the host runs from index 2 to the next separator and the share
            // up to the one after it, giving netRes "\\host\share".
            int endOfNet = _path.IndexOf(this.Separator, 2);
            if(endOfNet < 0)
              return;
            string norm_hostname = _path.Substring(2, endOfNet - 2);
            int startOfNetRes = endOfNet < 0 ? -1 : _path.IndexOf(this.Separator, endOfNet + 1);
            string netResource = startOfNetRes < 0 ? _path.Substring(endOfNet + 1) : _path.Substring(endOfNet + 1, startOfNetRes - endOfNet - 1);
          
            // A path naming only a server has no share to map, so it is left unmapped.
            if (string.IsNullOrEmpty(netResource))
              return;

            netRes = "\\\\" + norm_hostname + "\\" + netResource;

            bool exists=false;
            string share;
            // The local name must not already exist under \Network; the static counter only grows,
            // and it is advanced past each picked name under the cache lock.
            lock (__mappedPathCache)
            {
            do{
              share = netResource + "_on_" + norm_hostname + "_" + __folderNumber;
              subPath = "\\Network\\" + share;
              exists = Directory.Exists(subPath);
              if (exists)
                ++__folderNumber;
            }while(exists);
            ++__folderNumber;
            }

            string user = _credentials.UserName;
            string pass = _credentials.Password;
            // An empty user name passes null for both user and password so the connection uses the
            // default logon instead of an empty account.
            if (string.IsNullOrEmpty(user))
            {
              user = null;
              pass = null;
            }
            else
              if (!string.IsNullOrEmpty(_credentials.Domain))
                user = _credentials.Domain + "\\" + user;

            MapDrive(netRes, share, user, pass);
          }
      
        // The mapped path is the local mount point plus whatever followed the share in the
        // original path; for a local path netRes is the whole path and the remainder is empty.
        _mappedPath = TelvarenMappedFolder.Combine(subPath, _path.Substring(netRes.Length));
        // The cache entry records the share root, not the full path, so folders deeper in the same
        // share can reuse it.
        _mappedPathInfo = new MappedPathInfo(netRes, subPath, _credentials, _ftpClient);
        if(_cacheable)
        {
          // lock access to mapped path cache
          lock (__mappedPathCache)
          {
            __mappedPathCache.Add(_mappedPathInfo);
          }
        }
      }
      catch (Exception e)
      {
        // Mapping failures are not thrown; they leave _mappedPath null and are kept in
        // LastException for the caller to inspect.
        _lastException = e;
        _mappedPath = null;
      }
    }

    private void ClearMappedPath()
    {
      
      if (_mappedPathInfo != null)
      {
        // lock access to mapped path cache
        lock (__mappedPathCache)
        {

          // Only the last holder of a shared entry disconnects; earlier holders just drop their
          // count.
          if (_mappedPathInfo.UseCount > 1)
          {
            _mappedPathInfo.UseCount--;
          }
          else
          {
            __mappedPathCache.Remove(_mappedPathInfo);
            if (_ftpClient != null && _ftpClient.Connected)
            {
              _ftpClient.Disconnect();
              _ftpClient = null;
            }
            else if (_isNetwork)
            {
              string mappedPath = _mappedPathInfo.MappedPath;
              // WNetCancelConnection2 takes the local share name, so the "\Network\" prefix is
              // stripped from the mount point.
              string shareName = mappedPath.StartsWith(@"\Network\") 
                ? mappedPath.Substring(@"\Network\".Length) : mappedPath.TrimEnd('\\');
              if(!string.IsNullOrEmpty(mappedPath))
              {
                // Remove the remote share
                bool reTry = false;
                // The unforced cancel is tried first so open files on the share are not cut off
                // when they need not be; the forced cancel follows only if it fails.
                try
                {
                  UnMapDrive(shareName, false);
                }
                catch (Win32Exception w32)
                {
                  Cognex.Telvaren.Diagnostics.TelvarenTrace.TraceError(String.Format("TelvarenFolder.ClearMappedPath(unforced) {0}", w32));                  
                  reTry = true;
                }

                if (reTry)
                {
                  // If the point is being utilized, we must use the force option
                  try
                  {
                    UnMapDrive(shareName, true);
                  }

                  // Catch all errors here, because we don't have
                  // anything to recover at this stage.
                  catch (Win32Exception w32)
                  {
                    _lastException = w32;
                    Cognex.Telvaren.Diagnostics.TelvarenTrace.TraceError(String.Format("TelvarenFolder.ClearMappedPath(forced) {0}", w32));
                  }
                }
              }
            }
          }
        }
      }
      // Cleared even when the entry stays cached, so this instance no longer refers to the shared
      // mapping.
      _mappedPathInfo = null;
      _mappedPath = null;
    }

    /// <summary>
    /// Determine wether a resource is an FTP resource
    /// </summary>
    /// <param name="path">the path of the resource in question</param>
    /// <returns>><code>true</code> if the resource is an FTP resource, <code>false</code> otherwise</returns>
    private static bool IsFtp(string path)
    {
      return (path ?? String.Empty).TrimStart(' ').StartsWith("ftp:", StringComparison.CurrentCultureIgnoreCase);
    }

    /// <summary>
    /// Determine the separator of the path
    /// </summary>
    /// <param name="path">the path of the resource in question</param>
    /// <returns>'/' if the resource is an FTP resource, '\\' otherwise</returns>
    public static char SeparatorOf(string path)
    {
      return IsFtp(path) ? '/' : '\\';
    }

    /// <summary>
    /// Determine wether a resource is a local (UNC) resource
    /// </summary>
    /// <param name="path">the path of the resource in question</param>
    /// <returns>><code>true</code> if the resource is a local network resource, <code>false</code> otherwise</returns>
    private static bool IsNetwork(string path)
    {
      return (path ?? String.Empty).TrimStart(' ').StartsWith(@"\\");
    }

    //*******************************************************************************
    // Function: IsMatch
    // Description: Determine whether a string contains the specified pattern would 
    //              be containd in a user entered wild card expresson
    //
    // Parameter(s):
    //
    // str: The string to test for a match to the pattern
    // pat: The wild card expression 
    //
    // Wild card characters:
    //    ?        Any single character 
    //    *        Zero or more characters
    //
    // Return value:
    //
    // returns true if the string contains the pattern, 
    // false if the string does not.
    //*******************************************************************************
    internal bool IsMatch(string str, string pat)
    {
        if (pat == null)
            return true;

        // An empty pattern matches only an empty name, whereas a null pattern matches everything.
        if (pat.Length == 0)
            return str != null && str.Length == 0;

        // Example: "foo*r" splits into "foo" and "r"; "foo" must start at index 0 and "r" must end
        // exactly at the end of the name since the pattern has no trailing '*'.
        String[] patterns = pat.Split('*');

        // flag that we actually found a match.
        bool matched = false; 

        // The last index searched
        int end = 0; 
        int segment = 0;
        foreach (var pattern in patterns)
        {

            // Search within the passed string for the pattern
            int start = end;
            // A final segment after a '*' with no trailing '*' can only match at the end of the name.
            if (++segment == patterns.Length && segment > 1 && !pat.EndsWith("*"))
                start = Math.Max(end, (str ?? string.Empty).Length - pattern.Length);
            int found = FindPat((str??string.Empty), pattern, start);

            // First we should test to make sure
            // that we got a match
            if ((found >= 0)&&
                // By default, if the pattern begins with a *, then
                // the match can be at any index. However, this is
                // only valid for the first time around, as after
                // the loop runs once, we can set the matched flag
                // to true telling us the first match has been made.
                // At that point all subsequent matches have to be
                // potentially valid, so we hold them to the match
                // flag as well.
                ((found == end) || (matched == true)))
            {
                // Set the next search to believe the next
                // match should begin (end) where we finished
                // the last search.
                end = found + (pattern.Length);
                // After the first segment places a match, later segments may match anywhere
                // further on, which is how '*' skips characters.
                matched = true;
            }
            else
            {
                // If the pattern is not valid
                // Then we are done and can return false
                // as there is no sense going further.
                return false;
            }
        }

        // If the pattern ends with anything but *
        // we should check the length of the string,
        // because otherwise we might get ourselves
        // confused around ** in the expression.
        //
        // For instance: pat "*ad**"
        // would return a successful match to str "bilb"
        if (!pat.EndsWith("*"))
            return end == (str ?? string.Empty).Length;
        else
        {
            // Wait, if the pattern did end in * we shouldn't
            // care about the last length(s). Just return the
            // last searched to string length.
            return true;
        }
    }


    //*******************************************************************************
    // Function: FindPat
    // Description: Determine whether a string contains the specified pattern
    //              it starts searching at the optional start point, otherwise the
    //              beginning of the string.
    //
    // Parameter(s):
    //
    // str:     The string to test for a match to the pattern
    // pat:     The specified search pattern
    // start:   The ptional last match location in the string str.
    //
    // Wild card characters:
    //    ?        Any single character 
    //
    // Return value:
    // the index of the first matching character, -1 for no match 
    //*******************************************************************************
    private int FindPat(string str, string pat, int starting)
    {
        int patLength = (pat ?? string.Empty).Length;
        // An empty segment, as produced by a leading, trailing or doubled '*', matches at the
        // current position without consuming anything.
        if (patLength == 0)
            return starting;

        int strLength = str.Length;
        int patIndex = 0;
        int returnVal = -1;
        for (int scan = starting; scan < strLength; scan++)
        {
            // Stops early once too few characters remain to finish the current segment from this
            // position.
            if (scan + patLength - patIndex > strLength)
            {
                returnVal = -1;
                break;
            }

            // Comparison is case-insensitive, and '?' in the pattern matches any single character.
            if ((char.ToLowerInvariant(str[scan])) == (char.ToLowerInvariant(pat[patIndex])) || 
                pat[patIndex] == '?')
            {
                // The start index is recorded on the first matched character of the segment and
                // returned once the whole segment has matched.
                if (patIndex++ == 0)
                {
                    returnVal = scan;
                }

                if (patIndex == patLength)
                {
                    break;
                }
            }
            else
            {
                // A mismatch restarts the segment from its first character, one past where the
                // partial match began, and clears the found position.
                if (patIndex > 0)
                    scan = returnVal;
                patIndex = 0;
                returnVal = -1;
            }
        }

        return returnVal;
    }

    private void ExtractFolderName()
    {
      if (_mappedPath == null)
        return;
      // The root must be set before GetParent, which reads RootPath and RelativeMappedPath.
      _rootPath = this.RootPath;
      string parent = GetParent();
      // At the root both the folder name and the parent are empty, which callers treat as "no
      // parent".
      if (String.IsNullOrEmpty(parent))
      {
        _folderName = parent;
        _parentPath = string.Empty;
      }
      else
      {
        _parentPath = parent;
        // The folder name is what follows the parent and one separator, so "C:\a\b" with parent
        // "C:\a" gives "b".
        _folderName = _mappedPath.Substring(_parentPath.Length + 1);
      }
    }

    /// <summary>
    /// Determine the root mapped path directory
    /// </summary>
    /// <returns>the root path <code>null<code> if it cannot be determined</code></returns>
    public string GetRootPath()
    {
      if (_mappedPath == null)
        return null;
      if (_mappedPath.Length == 0)
        return _mappedPath;
      int pathStart;
      if (_isFtp)
        pathStart = JustPast(_mappedPath, "ftp://");
      else if (_isNetwork)
      {
        pathStart = JustPast(_mappedPath, @"\\");
        if (pathStart >= 0)
          pathStart = _mappedPath.IndexOf(this.Separator, pathStart);
      }
      else
      {
        pathStart = JustPast(_mappedPath, @":");
        if (pathStart < 0)
          pathStart = JustPast(_mappedPath, @"\");
      }
      if (pathStart >= 0)
      {
        pathStart = _mappedPath.IndexOf(this.Separator, pathStart);
        // If no separator follows the prefix the whole mapped path is the root.
        if (pathStart <= 0)
          pathStart = _mappedPath.Length;
      }
      return pathStart >= 0 ? _mappedPath.Substring(0, Math.Min(pathStart,_mappedPath.Length)) : String.Empty;
    }

    private string RelativeMappedPath
    {
      // Skips the root and the separator after it; for "C:\a\b" this is "a\b".
      get { return _mappedPath == null ? null : _mappedPath.Substring(Math.Min(RootPath.Length + 1, _mappedPath.Length)); }
    }

    private string GetParent()
    {
      string relativeMappedPath = this.RelativeMappedPath;
      relativeMappedPath = relativeMappedPath == null ? null : relativeMappedPath.TrimEnd(this.Separator);
      if (String.IsNullOrEmpty(relativeMappedPath))
        return null;
      // Example: relative "a\b" with root "C:" gives parent "C:\a"; relative "a" gives the root
      // itself; an empty relative path means this is the root and there is no parent.
      int parentSepIndex = relativeMappedPath.LastIndexOf(this.Separator);
      if (parentSepIndex >= 0)
        return Combine(RootPath, relativeMappedPath.Substring(0, parentSepIndex));
      return RootPath;

    }
    private void TestIsMatch()
    {
        // pattern tests
        System.Diagnostics.Debug.Assert(IsMatch("foobar", "*") == true);
        System.Diagnostics.Debug.Assert(IsMatch("*foobar", "*") == true);
        System.Diagnostics.Debug.Assert(IsMatch("foobar*", "*") == true);

        System.Diagnostics.Debug.Assert(IsMatch("??*", "?") == true);
        System.Diagnostics.Debug.Assert(IsMatch("foobar", "?o*") == true);
        System.Diagnostics.Debug.Assert(IsMatch("foobar", "foo") == false);
        System.Diagnostics.Debug.Assert(IsMatch("foobar", "*foo") == false);

        System.Diagnostics.Debug.Assert(IsMatch("foobar", "*ba?") == true);

        System.Diagnostics.Debug.Assert(IsMatch("foobar", "????*") == true);
        System.Diagnostics.Debug.Assert(IsMatch("foobar", "*r") == true);
        System.Diagnostics.Debug.Assert(IsMatch("foobar", "foo*r") == true);
        System.Diagnostics.Debug.Assert(IsMatch("foobar", "*ba?") == true);

        System.Diagnostics.Debug.Assert(IsMatch("*",
                                "*za*") == false);
        System.Diagnostics.Debug.Assert(IsMatch("foobar", "!foobar") == false);

        System.Diagnostics.Debug.Assert(IsMatch("foobarfooiswhatworks",
                                  "*oo*") == true);
        System.Diagnostics.Debug.Assert(IsMatch("foobar", "*o*") == true);

        System.Diagnostics.Debug.Assert(IsMatch("foobar", "*o*o*a?") == true);
    }

    private int JustPast(string str, string sea)
    {
      int iSepLocation = str.IndexOf(sea);
      return iSepLocation >= 0 ? iSepLocation + sea.Length : iSepLocation;
    }

    private void MapDrive(string netRes, string shareName, string userName, string password)
    {
      NETRESOURCE nr = new NETRESOURCE();

      nr.dwScope   = (int)RESOURCE_SCOPE.RESOURCE_REMEMBERED;
      nr.dwType    = (int)RESOURCE_TYPE.RESOURCETYPE_DISK;
      nr.dwDisplayType = (int)RESOURCE_DISPLAYTYPE.RESOURCEDISPLAYTYPE_SHARE;
      nr.dwUsage   = (int)RESOURCE_USAGE.RESOURCEUSAGE_CONNECTABLE;

      // netRes is the Universal Naming Convention for the 
      // remote share you want to map. 
      netRes = netRes.StartsWith(@"\\") ? netRes : @"\\" + netRes;
      // The name strings are placed in unmanaged memory because the structure holds raw pointers,
      // not managed strings.
      nr.lpRemoteName = StringToHGlobalUni(netRes);

      // shareName is the local name under which the share is mapped
      nr.lpLocalName = StringToHGlobalUni(shareName);

      // no comment or provider is needed for the connection
      nr.lpComment   = IntPtr.Zero; 
      nr.lpProvider  = IntPtr.Zero;

      // Ok, now it is time to make the connection
      int conn_result = 
          WNetAddConnection3(IntPtr.Zero,  // handle to the window
                             nr,           // the above object containing 
                                           // our specific info
                             password,     // password
                             userName,     // username
                             0x00000001);  // update the user profile
      // The strings are freed right after the call, whatever its result.
      LocalFree(nr.lpRemoteName);
      LocalFree(nr.lpLocalName);

      // parse the outcome. Remember, NO_ERROR
          // (0x0) is returned on success.
      switch (conn_result)
      {
        // access is denied
        case (int)NERR.ERROR_ACCESS_DENIED:
        // A wrong password is reported the same way as denied access, as an invalid logon.
        case (int)NERR.ERROR_INVALID_PASSWORD:
          throw new TelvarenInvalidLogonException("MapDrive", new Win32Exception(conn_result));

        // Success!!
        case (int)NERR.NERR_Success:
          break;

        // unknown error, just blow up and pass the error
        // code to the Exception
        default:
          if (conn_result == (int)NERR.ERROR_NO_NET_OR_BAD_PATH)
            throw new TelvarenInvalidAddressException(new Win32Exception(conn_result), "MapDrive", netRes);
          throw new Win32Exception(conn_result);
      }
    }

    private void UnMapDrive(string shareName, bool force)
    {
      if (String.IsNullOrEmpty(shareName))
        throw new ArgumentException("Share name can't be null");

      // 0x1 means to update the user profile. 
      // 0x0 does nothing. 
      // the last argument forces the unmapping of the device. 
      int conn_result = WNetCancelConnection2(shareName, 0x00000001, force ? 1 : 0);

      if (conn_result != 0)
        throw new Win32Exception(conn_result);
    }


    private static IntPtr StringToHGlobalUni(string s)
    {
      if (s == null)
        return IntPtr.Zero;

      // UTF-16 needs two bytes per character plus a two-byte terminator; "ab" needs 6 bytes, and
      // the zero-initialised block supplies the terminator.
      int nBytes = (s.Length + 1) * 2; // bytes required plus null
      IntPtr p = LocalAlloc((uint)LMEM_ZEROINIT, (uint)nBytes);
      // convert the unicode string to an array of unicode shorts,
      // and copy the two byte array into unmanaged memory
      System.Byte[] b = System.Text.Encoding.Unicode.GetBytes(s);
      Marshal.Copy(b, 0, p, b.Length);
      return p;
    }
    #endregion
    
  }

  #region Array Extensions

  /// <summary>
  /// Provide extensions to the string array.
  /// </summary>
  internal static class ArrayExtender
  {
    /// <summary>
    /// Stops at the first member for which the predicate holds; a null array gives false.
    /// </summary>
    public static bool Exists(this string[] str, Predicate<string> pred)
    {
      if(str != null)
        foreach(string mem in str)
          if(pred(mem))
            return true;
      return false;
    }
  } 
  #endregion
}
