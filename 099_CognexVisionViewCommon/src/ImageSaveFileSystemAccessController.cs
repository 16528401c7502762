/*
 * Decides where saved images go and opens the streams they are written to, over an FTP server, a
 * Windows drive mapped to a network share, a USB drive or a local folder. The constructor used
 * fixes the mode: FTP settings select FTP, and otherwise the network location's flags select USB,
 * a local folder or a share. Callers connect first, then initialize each connection, which creates
 * its subfolder and sets its numbering from the files already there. They then ask for the next
 * sequenced name and pair each StartSaveAction with CompleteSaveAction. The connected flag, the
 * chosen drive letter and whether the FTP server can create folders are shared by these calls and
 * reset on disconnect or disposal.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Net;
using Cognex.Telvaren.Net.Implementation;
using Cognex.Telvaren.Net.Ftp;
using Cognex.Telvaren.Platform;
using Cognex.VisionView.Common.Properties;
using System.Collections.Generic;

namespace Cognex.VisionView.Common
{
    // Imported here so that Strings names this class, not the global namespace's Strings of part 120.
    using Cognex.VisionView.Common.Properties;
    using TelvarenFile = Cognex.Telvaren.Net.Ftp.TelvarenFile;
    /// <summary>
    /// The FTP branches of InitializeConnection, GetNextFileNameInSequence and StartSaveAction are
    /// taken only when _ftpClient is set. In FTP mode, calling them before ConnectToStorageLocation
    /// sends them down the file-system branch instead.
    /// </summary>
    public class ImageSaveFileSystemAccessController: IDisposable
    {
        public const char BannedCharReplacement = '_';
        private const string DLLName = "mpr.dll";
        /// <summary>
        /// Set only by the FTP constructor. When connecting and disconnecting, a non-null value
        /// selects the FTP branch.
        /// </summary>
        private TelvarenFtpSettings _ftpSettings = null;
        /// <summary>
        /// Set only by the network constructor, and read whenever _ftpSettings is null.
        /// </summary>
        private TelvarenNetworkLocation _networkSettings;
        private TelvarenFtpClient _ftpClient = null;
        /// <summary>
        /// Set only after an FTP connect or a successful drive mapping. USB and local folders never
        /// set it, so disconnecting does nothing for them.
        /// </summary>
        private bool _connected;
        /// <summary>
        /// Cached drive name such as "Z:", chosen by GetNetworkShareName and cleared on disconnect
        /// so that the next connect picks a free letter again.
        /// </summary>
        private string _networkSharePath;
        /// <summary>
        /// Starts true. It becomes false when the server banner marks the special case or a folder
        /// creation fails, and from then on images go to the login folder with a name prefix
        /// instead of a subfolder. Disconnect resets it to true.
        /// </summary>
        private bool _ftpServerSupportsCreateDirectory = true;

        /// <summary>
        /// Win32 networking call that maps a remote share to a local drive name with the given
        /// credentials. It returns a Win32 error code, zero on success, which MapDrive turns into
        /// exceptions.
        /// </summary>
        [DllImport("mpr.dll")]
        private static extern int WNetAddConnection3(IntPtr hwndOwner, ref NETRESOURCE lpNetResource, string lpPassword, string lpUserName, int dwFlags);

        /// <summary>
        /// Removes a drive mapping. A non-zero last argument removes it even while files on it are
        /// still open.
        /// </summary>
        [DllImport("mpr.dll")]
        private static extern int WNetCancelConnection2(string lpName, int dwFlags, int fForce);

        /// <summary>
        /// True when an FTP client exists and its welcome banner starts with a fixed prefix.
        /// ConnectToStorageLocation treats such servers as unable to create folders.
        /// </summary>
        private bool InSightFtpSpecialCase
        {
            get { return _ftpClient != null && _ftpClient.WelcomeBanner.StartsWith("In-Sight"); }
        }

        /// <summary>
        /// When no folder has been set, falls back to the FTP root folder in FTP mode, or otherwise
        /// to the network location's folder. InitializeConnection sets it only for USB saves.
        /// </summary>
        private string FolderPath
        {
            get { return string.IsNullOrEmpty(_folderPath) ? (_ftpSettings != null ? _ftpSettings.FtpRootFolder : _networkSettings.Folder) : _folderPath; }
            // Trailing backslashes are trimmed so that later Path.Combine calls join cleanly, so
            // "E:\images\\" becomes "E:\images". A lone "\" is kept as is, so it is not reduced to
            // an empty string.
            set { _folderPath = value == @"\" ? value : value.TrimEnd('\\'); }
        }

        private IEnvironmentService _environment;
        private string _folderPath;

        /// <summary>
        /// Win32 error codes from the WNet calls. MapDrive uses them to choose which exception to
        /// throw, and success is zero.
        /// </summary>
        private enum NERR
        {
            NERR_Success = 0,
            ERROR_MORE_DATA = 234,
            ERROR_NO_BROWSER_SERVERS_FOUND = 6118,
            ERROR_INVALID_LEVEL = 124,
            ERROR_ACCESS_DENIED = 5,
            ERROR_INVALID_PASSWORD = 86,
            ERROR_INVALID_PARAMETER = 87,
            ERROR_NOT_ENOUGH_MEMORY = 8,
            ERROR_NETWORK_BUSY = 54,
            ERROR_BAD_NETPATH = 53,
            ERROR_DEV_NOT_EXIST = 55,
            ERROR_NO_NETWORK = 1222,
            ERROR_INVALID_HANDLE_STATE = 1609,
            ERROR_EXTENDED_ERROR = 1208,
            ERROR_NO_NET_OR_BAD_PATH = 1203
        }

        /// <summary>
        /// Win32 constants copied into the NETRESOURCE fields by MapDrive and UnMapDrive.
        /// </summary>
        private enum RESOURCE_SCOPE
        {
            RESOURCE_CONNECTED = 0x00000001,
            RESOURCE_GLOBALNET = 0x00000002,
            RESOURCE_REMEMBERED = 0x00000003,
            RESOURCE_RECENT = 0x00000004,
            RESOURCE_CONTEXT = 0x00000005
        }

        private enum RESOURCE_TYPE
        {
            RESOURCETYPE_ANY = 0x00000000,
            RESOURCETYPE_DISK = 0x00000001,
            RESOURCETYPE_PRINT = 0x00000002,
            RESOURCETYPE_RESERVED = 0x00000008
        }

        private enum RESOURCE_USAGE
        {
            RESOURCEUSAGE_CONNECTABLE = 0x00000001,
            RESOURCEUSAGE_CONTAINER = 0x00000002,
            RESOURCEUSAGE_NOLOCALDEVICE = 0x00000004,
            RESOURCEUSAGE_SIBLING = 0x00000008,
            RESOURCEUSAGE_ATTACHED = 0x00000010,
            RESOURCEUSAGE_ALL = (RESOURCEUSAGE_CONNECTABLE | RESOURCEUSAGE_CONTAINER | RESOURCEUSAGE_ATTACHED),
        }

        private enum RESOURCE_DISPLAYTYPE
        {
            RESOURCEDISPLAYTYPE_GENERIC = 0x00000000,
            RESOURCEDISPLAYTYPE_DOMAIN = 0x00000001,
            RESOURCEDISPLAYTYPE_SERVER = 0x00000002,
            RESOURCEDISPLAYTYPE_SHARE = 0x00000003,
            RESOURCEDISPLAYTYPE_FILE = 0x00000004,
            RESOURCEDISPLAYTYPE_GROUP = 0x00000005,
            RESOURCEDISPLAYTYPE_NETWORK = 0x00000006,
            RESOURCEDISPLAYTYPE_ROOT = 0x00000007,
            RESOURCEDISPLAYTYPE_SHAREADMIN = 0x00000008,
            RESOURCEDISPLAYTYPE_DIRECTORY = 0x00000009,
            RESOURCEDISPLAYTYPE_TREE = 0x0000000a,
            RESOURCEDISPLAYTYPE_NDSCONTAINER = 0x0000000b
        }

        /// <summary>
        /// Laid out sequentially to match the Win32 NETRESOURCE structure that is passed by
        /// reference to WNetAddConnection3, so the order and types of its fields must not change.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct NETRESOURCE
        {
            public int dwScope;
            public int dwType;
            public int dwDisplayType;
            public int dwUsage;
            public string lpLocalName;
            public string lpRemoteName;
            public string lpComment;
            public string lpProvider;
        }

        /// <summary>
        /// Shared by both public constructors to fetch the platform environment service, which
        /// supplies the USB root path.
        /// </summary>
        private ImageSaveFileSystemAccessController()
            : base()
        {
            _environment = TelvarenPlatformServices.GetService<IEnvironmentService>();
        }

        /// <summary>
        /// Rejects a non-empty FTP root folder that contains characters invalid in a path, before
        /// any state is stored. An empty root is allowed.
        /// </summary>
        public ImageSaveFileSystemAccessController(TelvarenFtpSettings ftpSettings)
            : this()
        {
            if (!string.IsNullOrEmpty(ftpSettings.FtpRootFolder) && (ftpSettings.FtpRootFolder.IndexOfAny(PathExt.GetInvalidPathChars()) != -1))
            {
                throw new ArgumentException("Folder contains invalid characters");
            }
            _ftpSettings = ftpSettings;
        }

        /// <summary>
        /// Applies the same invalid-character check to the network folder. The FTP settings field
        /// stays null, which selects the non-FTP branches everywhere.
        /// </summary>
        public ImageSaveFileSystemAccessController(TelvarenNetworkLocation networkSettings)
            : this()
        {
            if (!string.IsNullOrEmpty(networkSettings.Folder) && (networkSettings.Folder.IndexOfAny(PathExt.GetInvalidPathChars()) != -1))
            {
                throw new ArgumentException("Folder contains invalid characters");
            }
            _networkSettings = networkSettings;
        }

        ~ImageSaveFileSystemAccessController()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Both Dispose and the finalizer end up here and disconnect whatever the disposing flag
        /// says, so a finalizer run also closes FTP or unmaps the drive. Failures are logged, not
        /// thrown.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            try
            {
                DisconnectStorageLocation();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("TelvarenImageSaveService.Dispose", ex);
            }
        }

        /// <summary>
        /// Does nothing once connected. In FTP mode it opens the client only when the global
        /// settings enable FTP saving. For USB it only checks that a drive is present. For a share
        /// it maps the folder to a free drive letter, and a local folder needs no work.
        /// </summary>
        public void ConnectToStorageLocation()
        {
            if (!_connected)
            {
                if (_ftpSettings != null)
                {
                    if (TelvarenVisionViewSettings.CurrentSettings.SaveImagesToFtp)
                    {
                        _ftpClient = new TelvarenFtpClient();
                        _ftpClient.Connect(_ftpSettings.FtpAddress, _ftpSettings.UserName, _ftpSettings.PasswordInternal, _ftpSettings.FtpPort);
                        _connected = true;
                        // A root folder that already exists is left untouched. When the server
                        // refuses to create one, the flag is cleared instead of failing, so
                        // InitializeConnection falls back to prefixed names.
                        if (!InSightFtpSpecialCase)
                        {
                            // FtpDirectoryExist looks inside the root folder itself, so the root
                            // is looked for by name in its parent's listing (the login folder for
                            // a single name) and created only when it is not there.
                            string rootFolder = string.IsNullOrEmpty(_ftpSettings.FtpRootFolder) ? null : _ftpSettings.FtpRootFolder.TrimEnd('/');
                            if (!string.IsNullOrEmpty(rootFolder) && !_ftpClient.GetFileList(Path.GetDirectoryName(rootFolder)).Exists(d => d.IsDirectory && string.Compare(d.Name, Path.GetFileName(rootFolder), true) == 0))
                            {
                                try
                                {
                                    _ftpClient.CreateDirectory(_ftpSettings.FtpRootFolder);
                                }
                                catch (TelvarenCommandFailedException)
                                {
                                    _ftpServerSupportsCreateDirectory = false;
                                }
                            }
                        }
                        else
                        {
                            _ftpServerSupportsCreateDirectory = false;
                        }
                    }
                }
                else if (_networkSettings.SaveOnUSB)
                {
                    string usbDrivePath = _environment.GetUSBRootPath();
                    if (string.IsNullOrEmpty(usbDrivePath))
                    {
                        throw new TelvarenInvalidAddressException("USB not available");
                    }
                }
                else if (!_networkSettings.LocalFolder)
                {
                    // With Domain "LAB" and UserName "op", the logon name becomes "LAB\op".
                    // Without a domain, only the user name is passed.
                    string domainUser;
                    if (!string.IsNullOrEmpty(_networkSettings.Domain))
                    {
                        domainUser = _networkSettings.Domain + @"\" + _networkSettings.UserName;
                    }
                    else
                    {
                        domainUser = _networkSettings.UserName;
                    }

                    try
                    {
                        // _connected is set only if MapDrive returns without throwing. Its logon
                        // and address exceptions pass to the caller unchanged.
                        MapDrive(GetNetworkMapFolder(), GetNetworkShareMapLocation(), domainUser, _networkSettings.Password);
                        _connected = true;
                    }
                    catch (Win32Exception)
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Only acts while connected. Errors are logged, never thrown. The finally block always
        /// clears the cached drive letter and the connected flag, even when unmapping fails.
        /// </summary>
        public void DisconnectStorageLocation()
        {
            if (_connected)
            {
                try
                {
                    // Resetting the flag lets the next connect probe the server's folder support
                    // again.
                    if (_ftpSettings != null && _ftpClient != null)
                    {
                        _ftpClient.Disconnect();
                        _ftpClient = null;
                        _ftpServerSupportsCreateDirectory = true;
                    }
                    else if (!_networkSettings.LocalFolder)
                    {
                        // A polite unmap that fails, for example because files are still open on
                        // the drive, is logged and then retried with force.
                        bool tryAgain = false;
                        try
                        {
                            UnMapDrive(GetNetworkShareMapLocation(), false);
                        }
                        catch (Win32Exception ex)
                        {
                            TelvarenApplication.LogCriticalException("TelvarenImageSaveService.Disconnect", ex);
                            tryAgain = true;
                        }
                        if (tryAgain)
                        {
                            try
                            {
                                UnMapDrive(GetNetworkShareMapLocation(), true);
                            }
                            catch (Win32Exception ex)
                            {
                                TelvarenApplication.LogCriticalException("TelvarenImageSaveService.Disconnect", ex);
                                tryAgain = true;
                            }
                        }
                    }
                }
                catch(Exception ex)
                {
                    TelvarenApplication.LogCriticalException("DisconnectStorageLocation", ex);
                }
                finally
                {
                    _networkSharePath = null;
                    _connected = false;
                }
            }
        }

        /// <summary>
        /// The configured folder is passed to MapDrive as the remote name of the share.
        /// </summary>
        private string GetNetworkMapFolder()
        {
            var folder = _networkSettings.Folder;
            return folder;
        }

        /// <summary>
        /// Ensures that a drive letter is chosen and cached before it is returned.
        /// </summary>
        private string GetNetworkShareMapLocation()
        {
            GetNetworkShareName();
            return _networkSharePath;
        }

        /// <summary>
        /// Picks the highest free drive letter, scanning from Z down to D. The result is cached, so
        /// later calls return the same letter until disconnect clears it.
        /// </summary>
        private string GetNetworkShareName()
        {
            if (string.IsNullOrEmpty(_networkSharePath))
            {
                Dictionary<char, string> currentNetworkMap = GetCurrentDriveMap();
                // If Z: and Y: are in use but X: is free, the result is "X:". Letters C and below
                // are never chosen, and if every letter from D to Z is taken an IOException is
                // thrown.
                for(char driveLetter = 'Z' ; driveLetter > 'C' ; driveLetter--)
                {
                    if (!currentNetworkMap.ContainsKey(driveLetter))
                    {
                        _networkSharePath = new string(new char[] { driveLetter, ':' });
                        break;
                    }
                }
                if (string.IsNullOrEmpty(_networkSharePath))
                {
                    throw new IOException("There are no available drives to map the remote location too");
                }
            }
            return _networkSharePath;
        }

        /// <summary>
        /// Does nothing for a connection already initialized. It decides the connection's folder,
        /// creating it when missing, and seeds the connection's numbering from the files already in
        /// that folder. Any failure is traced and rethrown as one IOException with a localized
        /// message, so callers never see the original exception type.
        /// </summary>
        public void InitializeConnection(ImageSaveSystemConnection connection)
        {
            if (!connection.Initialized)
            {
                try
                {
                    if (_ftpClient != null)
                    {
                        // When the server cannot create folders, images share the login folder. A
                        // PreferredSubFolder of "Cam1" gives each name the prefix "Cam1_", and
                        // numbering is seeded from the login folder's listing.
                        if (!_ftpServerSupportsCreateDirectory)
                        {
                            connection.PrefixForCommonDirectory = connection.PreferredSubFolder + '_';
                            connection.Folder = string.Empty;
                            InitializeFileName(_ftpClient.GetFileList(), connection);
                        }
                        else
                        {
                            bool subFolderCreated = true;
                            var subFolder = Path.Combine(FolderPath, connection.PreferredSubFolder);
                            // The subfolder is looked for by name inside FolderPath, ignoring
                            // case, and created only when it is absent.
                            if (!FtpDirectoryExist(connection.PreferredSubFolder))
                            {
                                try
                                {
                                    _ftpClient.CreateDirectory(subFolder);
                                }
                                catch (TelvarenCommandFailedException)
                                {
                                    // A refused creation switches this and all later connections
                                    // to prefixed names in the login folder, the same as the
                                    // branch above.
                                    _ftpServerSupportsCreateDirectory = false;
                                    connection.PrefixForCommonDirectory = connection.PreferredSubFolder + '_';
                                    connection.Folder = string.Empty;
                                    InitializeFileName(_ftpClient.GetFileList(), connection);
                                    subFolderCreated = false;
                                }
                            }

                            if (subFolderCreated)
                            {
                                // Directory entries are skipped so that only file names feed the
                                // numbering.
                                List<string> fileList = new List<string>();
                                foreach (var file in _ftpClient.GetFileList(subFolder))
                                {
                                    if (!file.IsDirectory)
                                    {
                                        fileList.Add(file.Name);
                                    }
                                }
                                InitializeFileName(fileList.ToArray(), connection);
                                connection.Folder = subFolder;
                            }
                        }
                    }
                    else
                    {
                        var subFolder = Path.Combine(FolderPath, connection.PreferredSubFolder);
                        if (_networkSettings.SaveOnUSB)
                        {
                            string usbDrivePath = _environment.GetUSBRootPath();
                            if (string.IsNullOrEmpty(usbDrivePath))
                            {
                                throw new IOException("USB drive isn't available");
                            }
                            else
                            {
                                // A folder such as "\captures" on a USB root "E:\" becomes
                                // "E:\captures". FolderPath keeps this rooted value, so later
                                // calls do not prefix it again.
                                if (!FolderPath.StartsWith(usbDrivePath))
                                {
                                    FolderPath = Path.Combine(usbDrivePath, FolderPath.TrimStart('\\'));
                                }
                                subFolder = Path.Combine(FolderPath, connection.PreferredSubFolder);
                            }
                        }
                        else if (!_networkSettings.LocalFolder)
                        {
                            // For a share, the subfolder sits under the mapped drive letter and
                            // not under FolderPath.
                            subFolder = Path.Combine(GetNetworkShareName(), connection.PreferredSubFolder);
                        }

                        if (!Directory.Exists(subFolder))
                        {
                            Directory.CreateDirectory(subFolder);
                        }

                        connection.Folder = subFolder;
                        InitializeFileName(Directory.GetFiles(subFolder), connection);
                    }
                }
                catch (Exception ex)
                {
                    TelvarenTrace.TraceError("CreateDirectory: " + ex.Message);
                    throw new IOException(Strings.UnableToCreateDirectory);
                }
            }
        }
        /// <summary>
        /// Requires an initialized connection and throws otherwise. The first call per connection
        /// scans the storage folder for the highest number after baseName. Later calls only step on
        /// from the name stored in LastSavedInSequence, without listing the folder again.
        /// </summary>
        public KeyValuePair<string, int> GetNextFileNameInSequence(ImageSaveSystemConnection connection, string baseName)
        {
            if (!connection.Initialized)
            {
                throw new TelvarenCommunicationException();
            }

            KeyValuePair<string,int> nextFileName;
            if (string.IsNullOrEmpty(connection.LastSavedInSequence))
            {
                if (_ftpClient != null)
                {
                    // When folders cannot be created, files are in the login folder, so that
                    // listing is scanned in full.
                    if (!_ftpServerSupportsCreateDirectory)
                    {
                        nextFileName = FindNextFileNameInSequence(_ftpClient.GetFileList(), baseName);
                    }
                    else if (FtpDirectoryExist(connection.PreferredSubFolder))
                    {
                        List<string> fileList = new List<string>();
                        foreach (var file in _ftpClient.GetFileList(Path.Combine(FolderPath, connection.Folder)))
                        {
                            if (!file.IsDirectory)
                            {
                                fileList.Add(file.Name);
                            }
                        }

                        nextFileName = FindNextFileNameInSequence(fileList.ToArray(), baseName);
                    }
                    else
                    {
                        // In FTP mode a missing subfolder means storage cannot be reached, because
                        // subfolder creation was already tried during initialization.
                        throw new IOException(Strings.UnableToAccessNetworkLocation);
                    }
                }
                else
                {
                    string checkFolder = Path.Combine(FolderPath, connection.Folder);
                    if (!Directory.Exists(checkFolder))
                    {
                        throw new IOException("Unabled to access storage location.");
                    }
                    nextFileName = FindNextFileNameInSequence(Directory.GetFiles(checkFolder), baseName);
                }
                connection.LastSavedInSequence = nextFileName.Key;
            }
            else
            {
                // If the last name was "Shot10", this gives ("Shot11", 11) without touching the
                // server or the disk.
                nextFileName = FindNextFileNameInSequence(new string[] { connection.LastSavedInSequence }, baseName);
                connection.LastSavedInSequence = nextFileName.Key;
            }
            return nextFileName;
        }

        /// <summary>
        /// Lists FolderPath and compares the names of directory entries only, ignoring case. A file
        /// with the same name does not count.
        /// </summary>
        private bool FtpDirectoryExist(string folder)
        {
            bool match = false;
            foreach (var d in _ftpClient.GetFileList(FolderPath))
            {
                if ((d.IsDirectory) && (string.Compare(d.Name, folder, true) == 0))
                {
                    match = true;
                }
            }
            return match;
        }

        /// <summary>
        /// Builds the target path from FolderPath, the connection folder and the file name. A
        /// non-empty ImageFileNameToDelete marks an old image to remove because the maximum image
        /// count is reached. On success, action.ImageSaveStream receives the open stream that
        /// CompleteSaveAction later closes.
        /// </summary>
        public void StartSaveAction(ImageSaveAction action)
        {
            var currentFolder = Path.Combine(FolderPath, action.Connection.Folder);
            var filePath = Path.Combine(currentFolder, action.FileName);
            var maxNumberOfImagesExceeded = !string.IsNullOrEmpty(action.ImageFileNameToDelete);
            string deletedFileName = null;
            if (maxNumberOfImagesExceeded)
            {
                deletedFileName = Path.Combine(currentFolder, action.ImageFileNameToDelete);
            }
            if (_ftpClient != null)
            {
                if (!_ftpClient.Connected)
                {
                    throw new TelvarenNotConnectedException();
                }
                // The listing is fetched only when it is needed. When a deletion is due, an
                // existing file with the target name also throws, even with Overwrite set, and
                // errors while deleting the old image are ignored.
                if (!action.Overwrite || 
                    maxNumberOfImagesExceeded)
                {
                    List<TelvarenFile> fileList = _ftpClient.GetFileList(currentFolder);
                    if (fileList.Exists(s => !s.IsDirectory && (string.Compare(s.Name, action.FileName, true) == 0)))
                    {
                        throw new ImageSavePresenter.FileAlreadyExistsException(action);
                    }
                    if (maxNumberOfImagesExceeded)
                    {
                        if (fileList.Exists(s => !s.IsDirectory && (string.Compare(s.Name, action.ImageFileNameToDelete, true) == 0)))
                        {
                            try
                            {
                                _ftpClient.RemoveFile(deletedFileName);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                // The FTP client supplies the upload stream. Returning here keeps the FileStream
                // at the end of the method for the file-system modes.
                action.ImageSaveStream = _ftpClient.BeginSendFileToSystem(filePath);
                return;
            }
            else
            {
                if (_networkSettings.SaveOnUSB)
                {
                    string usbDrivePath = _environment.GetUSBRootPath();
                    if (string.IsNullOrEmpty(usbDrivePath))
                    {
                        throw new IOException("USB drive isn't available");
                    }
                    else
                    {
                        // The file path is joined onto the current USB root at save time, so the
                        // path follows the drive's current root.
                        filePath = Path.Combine(usbDrivePath, filePath);
                    }
                }
                // An existing target throws unless Overwrite is set. A failed delete is ignored,
                // because FileMode.Create below truncates the file anyway.
                if (File.Exists(filePath))
                {
                    if (!action.Overwrite)
                    {
                        throw new ImageSavePresenter.FileAlreadyExistsException(action);
                    }
                    else
                    {
                        try
                        {
                            File.Delete(filePath);
                        }
                        catch
                        {
                        }
                    }
                }
                // The oldest image is removed only when it still exists, and errors while deleting
                // it are ignored so that the new save goes ahead.
                if (maxNumberOfImagesExceeded && File.Exists(deletedFileName))
                {
                    try
                    {
                        TelvarenTrace.TraceVerbose("Delete oldest image save file " + deletedFileName);
                        File.Delete(deletedFileName);
                    }
                    catch
                    {
                    }
                }
            }
            TelvarenTrace.TraceVerbose("Create image save file " + filePath);
            action.ImageSaveStream = new FileStream(filePath, FileMode.Create);
        }

        /// <summary>
        /// Closes the stream that StartSaveAction opened: for FTP the client ends its own transfer,
        /// and otherwise the file stream is closed. Errors are swallowed, and the stream is cleared
        /// so that a second call does nothing.
        /// </summary>
        public void CompleteSaveAction(ImageSaveAction action)
        {
            if (action.ImageSaveStream != null)
            {
                try
                {
                    if (_ftpClient != null)
                    {
                        _ftpClient.EndSendFileToSystem();
                    }
                    else
                    {
                        action.ImageSaveStream.Close();
                    }
                }
                catch
                {
                }
                action.ImageSaveStream = null;
            }
        }

        /// <summary>
        /// Reads the numbers that follow the connection's root name, ignoring case, and passes the
        /// lowest and the next free number to the connection. With files "img3.bmp", "IMG7.bmp" and
        /// "other.bmp" and root "Img", the first value starts at 3 (the file count), the numbers
        /// are 3 and 7, and the call gets (3, 8). Names whose remainder is not an integer are
        /// skipped.
        /// </summary>
        private void InitializeFileName(string[] files, ImageSaveSystemConnection connection)
        {
            int lastSeenValue = 0;
            int firstSeenValue = files.Length;
            string rootName = connection.SaveRootName.ToLower();

            foreach (var file in files)
            {
                string fileName = Path.GetFileNameWithoutExtension(file).ToLower();
                if (fileName.StartsWith(rootName))
                {
                    try
                    {
                        lastSeenValue = Math.Max(lastSeenValue, Convert.ToInt32(fileName.Replace(rootName, string.Empty)));
                    }
                    catch
                    {
                    }
                    try
                    {
                        firstSeenValue = Math.Min(firstSeenValue, Convert.ToInt32(fileName.Replace(rootName, string.Empty)));
                    }
                    catch
                    {
                    }
                }
            }
            // An empty folder gives a first value of 0, which becomes 1, and a last value of 0,
            // which becomes 1, so numbering starts at 1.
            connection.InitializeDestinationFolder(firstSeenValue == 0 ? 1 : firstSeenValue, lastSeenValue + 1);
        }
        /// <summary>
        /// Returns baseName joined to one more than the highest number found after it, ignoring
        /// case. With "shot4.png" and "Shot9.png" and baseName "Shot", the result is ("Shot10",
        /// 10). When nothing matches, the result is ("Shot1", 1).
        /// </summary>
        private KeyValuePair<string,int> FindNextFileNameInSequence(string[] files, string baseName)
        {
            int lastSeenSequenceNumber = 0;
            string loweredBaseName = baseName.ToLower();
            foreach (var file in files)
            {
                string fileName = Path.GetFileNameWithoutExtension(file).ToLower();
                if (fileName.StartsWith(loweredBaseName))
                {
                    try
                    {
                        lastSeenSequenceNumber = Math.Max(lastSeenSequenceNumber, Convert.ToInt32(fileName.Replace(loweredBaseName, string.Empty)));
                    }
                    catch
                    {
                    }
                }
            }
            lastSeenSequenceNumber++;

            return new KeyValuePair<string, int>(baseName + lastSeenSequenceNumber.ToString(), lastSeenSequenceNumber);
        }

        /// <summary>
        /// Fills NETRESOURCE as a disk share, with the remote folder mapped onto the chosen drive
        /// name. Win32 result codes become typed exceptions so that callers can tell bad
        /// credentials from a bad path.
        /// </summary>
        private void MapDrive(string netRes, string shareName, string userName, string password)
        {
            NETRESOURCE ns = new NETRESOURCE();
            ns.dwScope = (int)RESOURCE_SCOPE.RESOURCE_REMEMBERED;
            ns.dwType = (int)RESOURCE_TYPE.RESOURCETYPE_DISK;
            ns.dwDisplayType = (int)RESOURCE_DISPLAYTYPE.RESOURCEDISPLAYTYPE_SHARE;
            ns.dwUsage = (int)RESOURCE_USAGE.RESOURCEUSAGE_CONNECTABLE;
            ns.lpRemoteName = netRes;
            ns.lpLocalName = shareName;
            ns.lpComment = "Used for VisionView to save images to a remote location";
            ns.lpProvider = null;

            int result = WNetAddConnection3(IntPtr.Zero, ref ns, password, userName, 1);

            switch (result)
            {
                case (int)NERR.NERR_Success:
                    return;
                case (int)NERR.ERROR_INVALID_PASSWORD:
                case (int)NERR.ERROR_ACCESS_DENIED:
                    throw new TelvarenInvalidLogonException("MapDrive", new Win32Exception(result));
                // The three path and device errors become an invalid-address exception that
                // carries the remote path. Every other failure code is thrown as a plain
                // Win32Exception.
                default:
                    if (result == (int)NERR.ERROR_NO_NET_OR_BAD_PATH ||
                        result == (int)NERR.ERROR_BAD_NETPATH ||
                        (result == (int)NERR.ERROR_DEV_NOT_EXIST))
                        throw new TelvarenInvalidAddressException(new Win32Exception(result), "MapDrive", netRes);
                    throw new Win32Exception(result);
            }
        }

        /// <summary>
        /// Rejects an empty drive name before calling Win32. Any non-zero result becomes a
        /// Win32Exception, which DisconnectStorageLocation catches in order to retry with force.
        /// </summary>
        private void UnMapDrive(string shareName, bool force)
        {
            if (string.IsNullOrEmpty(shareName))
            {
                throw new ArgumentException("Share name can't be null");
            }

            int result = WNetCancelConnection2(shareName, (int)RESOURCE_TYPE.RESOURCETYPE_DISK, force == true ? 1 : 0);
            if (result != (int)NERR.NERR_Success)
            {
                throw new Win32Exception(result);
            }
        }

        /// <summary>
        /// Maps the first character of each drive name, such as 'C' from "C:\", to its root name,
        /// for every drive that Windows currently reports, local or mapped.
        /// </summary>
        private Dictionary<char, string> GetCurrentDriveMap()
        {
            Dictionary<char, string> currentNetworkMap = new Dictionary<char, string>();
            DriveInfo[] drives = System.IO.DriveInfo.GetDrives();
            foreach (DriveInfo drive in drives)
            {
                currentNetworkMap.Add(drive.Name[0], drive.RootDirectory.Name);
            }
            return currentNetworkMap;
        }
    }
}
