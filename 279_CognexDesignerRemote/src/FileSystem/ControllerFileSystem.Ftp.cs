// The members of ControllerFileSystem that the part's two pieces (CopyAsync, UploadDirectoryAsync) and the
// IControllerFileSystem interface call: an FTP client of the controller's file system, built on FtpWebRequest
// as CopyAsync is. Listings are read with LIST (Unix and DOS formats); a failed FTP command raises WebException.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Cognex.Designer.Core.Project;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Remote.FileSystem
{
    public partial class ControllerFileSystem
    {
        private const string ActionAbortedMessage = "The controller aborted the file action.";
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(ControllerFileSystem));
        private static readonly Regex UnixLine = new Regex(@"^([-dl])\S*\s+\d+\s+(?:\S+\s+){1,2}\d+\s+(\w{3}\s+\d{1,2}\s+(?:\d{1,2}:\d{2}|\d{4}))\s+(.+)$");
        private static readonly Regex DosLine = new Regex(@"^(\d{2}-\d{2}-\d{2,4}\s+\d{1,2}:\d{2}\s*(?:AM|PM)?)\s+(<DIR>|\d+)\s+(.+)$", RegexOptions.IgnoreCase);
        private static readonly string[] DateFormats = { "MMM d HH:mm", "MMM d yyyy", "MM-dd-yy hh:mmtt", "MM-dd-yyyy hh:mmtt", "MM-dd-yy HH:mm" };

        private readonly ControllerInfo conInfo;
        private readonly ProjectDirectoryFactoryProvider factory;
        private NetworkCredential credentials;

        public ControllerFileSystem(ControllerInfo controller, NetworkCredential credentials, ProjectDirectoryFactoryProvider factoryProvider = null)
        {
            conInfo = controller;
            this.credentials = credentials;
            factory = factoryProvider ?? new ProjectDirectoryFactoryProvider(null);
        }

        /// <summary>Part 050's views open the file system with their device's file system manager factory; the FTP access here serves every device.</summary>
        public ControllerFileSystem(ControllerInfo controller, NetworkCredential credentials, ProjectDirectoryFactoryProvider factoryProvider, IFileSystemManagerFactory fileSystemManagerFactory)
            : this(controller, credentials, factoryProvider)
        {
        }

        public ControllerInfo ConInfo => conInfo;

        public bool HasValidCredentials { get; set; }

        public static bool ResolveFile(ControllerFile file, NetworkCredential credentials, bool forceRefresh)
            => new ControllerFileSystem(file.ConInfo, credentials).Resolve(file, forceRefresh);

        public static Task<bool> ResolveFileAsync(ControllerFile file, NetworkCredential credentials, bool forceRefresh)
            => new ControllerFileSystem(file.ConInfo, credentials).ResolveAsync(file, forceRefresh);

        public bool CheckCredentials(NetworkCredential credentials = null) => Wait(CheckCredentialsAsync(credentials));

        public async Task<bool> CheckCredentialsAsync(NetworkCredential credentials = null)
        {
            try
            {
                await ListAsync("/", credentials).ConfigureAwait(false);
                if (credentials == null)
                    HasValidCredentials = true;
                return true;
            }
            catch (WebException)
            {
                if (credentials == null)
                    HasValidCredentials = false;
                return false;
            }
        }

        public bool Delete(ControllerFile file, bool recursive = true) => Wait(DeleteAsync(file, recursive));

        public async Task<bool> DeleteAsync(ControllerFile file, bool recursive = true)
        {
            try
            {
                if (!await ResolveAsync(file, true).ConfigureAwait(false) || !file.Exists)
                    return false;
                bool result = true;
                if (file.IsDirectory && recursive)
                {
                    foreach (ControllerFile child in await GetFilesAsync(file.Path).ConfigureAwait(false))
                        result &= await DeleteAsync(child, true).ConfigureAwait(false);
                }
                await ExecuteAsync(file.Path, file.IsDirectory ? WebRequestMethods.Ftp.RemoveDirectory : WebRequestMethods.Ftp.DeleteFile).ConfigureAwait(false);
                file.Exists = false;
                return result;
            }
            catch (Exception ex)
            {
                log("Delete " + file.FullPath, ex);
                return false;
            }
        }

        public bool Download(ControllerFile src, string dst, bool overwrite = true) => Wait(DownloadAsync(src, dst, overwrite));

        public async Task<bool> DownloadAsync(ControllerFile src, string dst, bool overwrite = true)
        {
            try
            {
                if (!await ResolveAsync(src, true).ConfigureAwait(false) || !src.Exists)
                    return false;
                if (src.IsDirectory)
                    return await DownloadTreeAsync(src, dst, overwrite).ConfigureAwait(false);
                if (File.Exists(dst) && !overwrite)
                    return false;
                string folder = Path.GetDirectoryName(Path.GetFullPath(dst));
                if (!string.IsNullOrEmpty(folder))
                    Directory.CreateDirectory(folder);
                FtpWebRequest request = CreateRequest(src.Path, WebRequestMethods.Ftp.DownloadFile, null);
                request.UseBinary = true;
                using (FtpWebResponse response = (FtpWebResponse)await request.GetResponseAsync().ConfigureAwait(false))
                using (Stream input = response.GetResponseStream())
                using (FileStream output = new FileStream(dst, FileMode.Create, FileAccess.Write))
                {
                    await input.CopyToAsync(output).ConfigureAwait(false);
                }
                return true;
            }
            catch (Exception ex)
            {
                log("Download " + src.FullPath + " to " + dst, ex);
                return false;
            }
        }

        public bool DownloadTree(ControllerFile src, string dst, bool overwrite = true, bool merge = false, Regex filter = null)
            => Wait(DownloadTreeAsync(src, dst, overwrite, merge, filter));

        public async Task<bool> DownloadTreeAsync(ControllerFile src, string dst, bool overwrite = true, bool merge = false, Regex filter = null)
        {
            if (!await ResolveAsync(src, true).ConfigureAwait(false) || !src.Exists)
                return false;
            if (!src.IsDirectory)
                return await DownloadAsync(src, dst, overwrite | merge).ConfigureAwait(false);
            // As in the upload: overwrite replaces the whole folder, merge keeps it and replaces files.
            if (Directory.Exists(dst))
            {
                if (overwrite)
                    Directory.Delete(dst, true);
                else if (!merge)
                    throw new InvalidOperationException("Destination path already exists.");
            }
            Directory.CreateDirectory(dst);
            bool result = true;
            foreach (ControllerFile item in await GetFilesAsync(src.Path).ConfigureAwait(false))
            {
                string target = Path.Combine(dst, item.Filename);
                if (item.IsDirectory)
                    result &= await DownloadTreeAsync(item, target, overwrite, merge, filter).ConfigureAwait(false);
                else if (filter == null || filter.IsMatch(item.Filename))
                    result &= await DownloadAsync(item, target, overwrite | merge).ConfigureAwait(false);
            }
            return result;
        }

        public bool EnsureRootFolderExists(string rootName, string path) => Wait(EnsureRootFolderExistsAsync(rootName, path));

        public async Task<bool> EnsureRootFolderExistsAsync(string rootName, string path)
        {
            string current = string.Empty;
            foreach (string part in ControllerFile.Combine(rootName, path).Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                current += "/" + part;
                ControllerFile folder = new ControllerFile(ConInfo, current);
                if (!await ResolveAsync(folder, true).ConfigureAwait(false))
                    return false;
                if (folder.Exists ? !folder.IsDirectory : !await MakeDirectoryAsync(folder).ConfigureAwait(false))
                    return false;
            }
            return true;
        }

        public List<ControllerFile> GetFiles(string path) => Wait(GetFilesAsync(path));

        public async Task<List<ControllerFile>> GetFilesAsync(string path)
        {
            List<ControllerFile> files = new List<ControllerFile>();
            string folder = (path ?? string.Empty).Replace('\\', '/').TrimEnd('/');
            foreach (string line in await ListAsync(folder.Length == 0 ? "/" : folder + "/", null).ConfigureAwait(false))
            {
                Match unix = UnixLine.Match(line), dos = DosLine.Match(line);
                string name, date;
                bool directory;
                if (unix.Success)
                {
                    directory = unix.Groups[1].Value == "d";
                    date = unix.Groups[2].Value;
                    name = unix.Groups[3].Value;
                    if (unix.Groups[1].Value == "l" && name.Contains(" -> "))
                        name = name.Substring(0, name.IndexOf(" -> ", StringComparison.Ordinal));
                }
                else if (dos.Success)
                {
                    date = dos.Groups[1].Value;
                    directory = dos.Groups[2].Value.Equals("<DIR>", StringComparison.OrdinalIgnoreCase);
                    name = dos.Groups[3].Value;
                }
                else
                    continue;
                if (name == "." || name == "..")
                    continue;
                ControllerFile file = new ControllerFile(ConInfo, folder + "/" + name);
                DateTime.TryParseExact(Regex.Replace(date, @"\s+", " "), DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out DateTime time);
                file.LastWriteTime = time;
                file.Exists = true;
                file.IsDirectory = directory;
                file.DiscoveredPath = file.Path;
                file.IsResolved = true;
                files.Add(file);
            }
            return files;
        }

        public DateTime GetTimestamp(ControllerFile file) => Wait(GetTimestampAsync(file));

        public async Task<DateTime> GetTimestampAsync(ControllerFile file)
        {
            try
            {
                FtpWebRequest request = CreateRequest(file.Path, WebRequestMethods.Ftp.GetDateTimestamp, null);
                using (FtpWebResponse response = (FtpWebResponse)await request.GetResponseAsync().ConfigureAwait(false))
                {
                    file.LastWriteTime = response.LastModified;
                    return response.LastModified;
                }
            }
            catch (WebException ex)
            {
                throw new ControllerFileSystemException("Cannot read the time of " + file.FullPath, ex);
            }
        }

        public bool IsOnline(int timeout = 2000) => Wait(IsOnlineAsync(timeout));

        public async Task<bool> IsOnlineAsync(int timeout = 2000)
        {
            using (TcpClient client = new TcpClient())
            {
                try
                {
                    Task connect = client.ConnectAsync(ConInfo.Address, (int)ConInfo.FtpPort);
                    if (await Task.WhenAny(connect, Task.Delay(timeout)).ConfigureAwait(false) != connect)
                        return false;
                    await connect.ConfigureAwait(false);
                    return client.Connected;
                }
                catch (SocketException)
                {
                    return false;
                }
            }
        }

        public bool MakeDirectory(ControllerFile directory) => Wait(MakeDirectoryAsync(directory));

        public async Task<bool> MakeDirectoryAsync(ControllerFile directory)
        {
            try
            {
                await ExecuteAsync(directory.Path, WebRequestMethods.Ftp.MakeDirectory).ConfigureAwait(false);
                directory.Exists = true;
                directory.IsDirectory = true;
                return true;
            }
            catch (WebException ex)
            {
                // A folder that is there already counts as made.
                if (await ResolveAsync(directory, true).ConfigureAwait(false) && directory.Exists && directory.IsDirectory)
                    return true;
                log("Make directory " + directory.FullPath, ex);
                return false;
            }
        }

        public bool Resolve(ControllerFile file, bool forceRefresh = false) => Wait(ResolveAsync(file, forceRefresh));

        public async Task<bool> ResolveAsync(ControllerFile file, bool forceRefresh = false)
        {
            if (file.IsResolved && !forceRefresh)
                return true;
            // Callers also join paths with backslashes: both separate the folder from the name.
            string path = file.Path.Replace('\\', '/').TrimEnd('/');
            int cut = path.LastIndexOf('/');
            string name = path.Substring(cut + 1);
            if (path.Trim('/').Length == 0)
            {
                file.Exists = file.IsDirectory = file.IsResolved = true;
                file.DiscoveredPath = "/";
                return true;
            }
            List<ControllerFile> siblings;
            try
            {
                siblings = await GetFilesAsync(cut < 0 ? string.Empty : path.Substring(0, cut)).ConfigureAwait(false);
            }
            catch (WebException ex) when ((ex.Response as FtpWebResponse)?.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
            {
                // The folder above is not there, so neither is the file.
                siblings = new List<ControllerFile>();
            }
            catch (Exception ex)
            {
                log("Resolve " + file.FullPath, ex);
                return false;
            }
            // The controller's names may differ in case from the one asked for: the found one is the discovered path.
            ControllerFile found = siblings.FirstOrDefault(f => string.Equals(f.Filename, name, StringComparison.OrdinalIgnoreCase));
            file.Exists = found != null;
            file.IsDirectory = found != null && found.IsDirectory;
            file.LastWriteTime = found?.LastWriteTime ?? default(DateTime);
            file.DiscoveredPath = found?.Path ?? file.Path;
            file.IsResolved = true;
            return true;
        }

        public bool SearchForCredentials() => Wait(SearchForCredentialsAsync());

        public async Task<bool> SearchForCredentialsAsync()
        {
            // The current credentials first, then the ones the user saved.
            foreach (NetworkCredential candidate in new[] { credentials, Locator.Current?.GetInstance<IUserCredentialStorage>(null)?.Load() })
            {
                if (candidate != null && await CheckCredentialsAsync(candidate).ConfigureAwait(false))
                {
                    credentials = candidate;
                    HasValidCredentials = true;
                    return true;
                }
            }
            return false;
        }

        public bool SetCredentials(string username, SecureString password) => Wait(SetCredentialsAsync(username, password));

        public Task<bool> SetCredentialsAsync(string username, SecureString password)
        {
            credentials = new NetworkCredential(username, password);
            IUserCredentialStorage storage = Locator.Current?.GetInstance<IUserCredentialStorage>(null);
            try
            {
                storage?.Save(credentials);
                return Task.FromResult(storage != null);
            }
            catch (Exception ex)
            {
                log("Save credentials", ex);
                return Task.FromResult(false);
            }
        }

        public bool Upload(string src, ControllerFile dst, bool overwrite = true) => Wait(UploadAsync(src, dst, overwrite));

        public Task<bool> UploadAsync(string src, ControllerFile dst, bool overwrite = true)
            => Directory.Exists(src) ? UploadDirectoryAsync(src, dst, overwrite, false, null) : CopyAsync(src, dst, overwrite);

        public bool UploadTree(string src, ControllerFile dst, bool overwrite = true, bool merge = false, Regex filter = null)
            => Wait(UploadTreeAsync(src, dst, overwrite, merge, filter));

        public Task<bool> UploadTreeAsync(string src, ControllerFile dst, bool overwrite = true, bool merge = false, Regex filter = null)
            => UploadDirectoryAsync(src, dst, overwrite, merge, filter);

        private async Task<bool> CanWriteAsync(ControllerFile dst)
        {
            // Writable: the target is not a folder and the folder it goes into is there.
            if (!await ResolveAsync(dst, true).ConfigureAwait(false) || (dst.Exists && dst.IsDirectory))
                return false;
            ControllerFile parent = dst.Parent;
            return await ResolveAsync(parent, true).ConfigureAwait(false) && parent.Exists && parent.IsDirectory;
        }

        /// <summary>Sets the credentials (the given ones, or the file system's when null) and a fresh connection.</summary>
        private void ConfigureRequest(FtpWebRequest request, NetworkCredential credentials)
        {
            request.Credentials = credentials ?? this.credentials;
            request.KeepAlive = false;
            request.UsePassive = true;
        }

        private FtpWebRequest CreateRequest(string path, string method, NetworkCredential credentials)
        {
            string clean = path.Replace('\\', '/'), url = new ControllerFile(ConInfo, clean).FullPath;
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(clean.EndsWith("/") && !url.EndsWith("/") ? url + "/" : url);
            request.Method = method;
            ConfigureRequest(request, credentials);
            return request;
        }

        private async Task ExecuteAsync(string path, string method)
        {
            using (await CreateRequest(path, method, null).GetResponseAsync().ConfigureAwait(false)) { }
        }

        private async Task<List<string>> ListAsync(string path, NetworkCredential credentials)
        {
            List<string> lines = new List<string>();
            FtpWebRequest request = CreateRequest(path, WebRequestMethods.Ftp.ListDirectoryDetails, credentials);
            using (WebResponse response = await request.GetResponseAsync().ConfigureAwait(false))
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                string line;
                while ((line = await reader.ReadLineAsync().ConfigureAwait(false)) != null)
                    lines.Add(line.Trim());
            }
            return lines;
        }

        private static string GetLogSummary(string src, ControllerFile dst) => "Upload " + src + " to " + dst.FullPath;

        private static void log(string summary, Exception ex) => Logger.LogException(LogLevel.Warn, summary + " failed", ex);

        private static T Wait<T>(Task<T> task) => task.ConfigureAwait(false).GetAwaiter().GetResult();
    }
}
