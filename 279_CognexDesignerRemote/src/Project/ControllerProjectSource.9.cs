/*
 * Manages the project of a remote controller through a local working folder, `LocalProjectPath`.
 * For a file path that folder is the project folder itself; for an FTP path it is the controller's
 * temporary project folder, which is uploaded to or downloaded from the controller file system.
 * `New` prepares the folder, swaps in an empty project and saves it. `Save` first moves the
 * project's files whenever its location changes, then writes and verifies a fresh archive and
 * swaps it in, keeping a backup. `Load` downloads if needed, checks and opens the archive before
 * replacing `Current`, and rolls back on failure. Every swap of `Current` is bracketed by
 * `serviceController.Unload` and `Load`.
 */
namespace Cognex.Designer.Remote.Project
{
    using System;
    using System.Composition;
    using System.Globalization;
    using System.IO;
    using System.Security.Authentication;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;

    using Cognex.Designer.Core;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Implementation;
    using Cognex.Designer.Implementation.Project;
    using Cognex.Designer.Remote.FileSystem;
    using Cognex.Designer.Remote.Internal;
    using Cognex.Designer.Utils.IO;

    using Cognex.Diagnostics.Logging;

    /// <summary>
    /// Project source of a Remote controller.
    /// </summary>
    [Export(typeof(IProjectSource))]
    [Export(typeof(IProjectLocalStorage))]
    [Export(typeof(IGeneralProjectSettings))]
    [Shared]
    internal partial class ControllerProjectSource : ProjectSourceBase, IProjectLocalStorage, IGeneralProjectSettings, IDisposable
    {
        static ControllerProjectSource()
        {
            Logger = LogManager.GetLogger(typeof(ControllerProjectSource));
        }
        /// <summary>
        /// Gets the project storage path.
        /// </summary>
        /// <value>The project storage path.</value>
        public string ProjectStoragePath => LocalProjectPath;
        /// <summary>
        /// Gets the settings object containing the current settings.
        /// </summary>
        /// <value>Gets the settings object containing the current settings.</value>
        public GeneralSettings Settings
        {
            get { return settings; }
        }
        /// <summary>
        /// Gets the absolute path of a project file.
        /// </summary>
        /// <param name="relativeProjectPath">The relative path to return the absolute path for.</param>
        /// <returns>The absolute path for <paramref name="relativeProjectPath"/>.</returns>
        public string GetAbsoluteProjectPath(string relativeProjectPath)
        {
            // `Path.Combine` returns `relativeProjectPath` unchanged when it is already rooted, so
            // an absolute argument bypasses the project folder.
            return Path.Combine(LocalProjectPath, relativeProjectPath);
        }
        /// <inheritdoc/>
        public override void New(Uri path)
        {
            ((Task<object>)remoteConnectionService.GetDefaultConnection().Post(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(3080), Array.Empty<object>())).Wait();
            // A file path deletes and recreates the target folder, and an FTP path resets the
            // temporary folder. Any other scheme leaves `LocalProjectPath` as it was.
            if (UriExtensions.IsFile(path))
            {
                PrepareLocalProjectFolder(path, true);
            }
            else if (UriExtensions.IsFtp(path))
            {
                PrepareTemporaryProjectFolder(path, true);
            }
            // Services are unloaded before `Current` is replaced and reloaded afterwards, so they
            // never run against a project that is being swapped out.
            serviceController.Unload();
            Current = new EmptyProject();
            serviceController.Load();
            // Clearing the password keeps the new project from inheriting the previous project's
            // password.
            settings.ProjectPassword = "";
            // Passing `isNewProject` as true makes `Save` prepare the folder without copying
            // content from the previous project.
            Save(path, true);
        }
        /// <inheritdoc/>
        public void Save(Uri path, bool isNewProject)
        {
            // File migration runs only when the location changes. Saving to the current
            // `ProjectPath` skips straight to writing the archive.
            if (path != ProjectPath)
            {
                Uri previousPath = ProjectPath;
                // The branches form a table over the old and new schemes. A new or first-saved
                // project only prepares its folder; otherwise the existing files are copied from
                // the old location to the new one.
                if ((isNewProject || previousPath == null) && UriExtensions.IsFile(path))
                {
                    PrepareLocalProjectFolder(path, false);
                    if (!isNewProject)
                    {
                        // Reached only when `previousPath` is null and the project is not new. Its
                        // subfolders are then taken from the controller's temporary folder.
                        CopyProjectDirectories(new Uri(controller.Info.TemporaryProjectFolder), new Uri(LocalProjectPath));
                    }
                }
                else if ((isNewProject || previousPath == null) && UriExtensions.IsFtp(path))
                {
                    PrepareTemporaryProjectFolder(path, false);
                }
                else if (UriExtensions.IsFile(previousPath) && UriExtensions.IsFile(path))
                {
                    // For file to file, subfolders are copied, plus top-level files except those
                    // matched by the exclusion pattern built from the project name.
                    CopyLocalProject(previousPath, path);
                }
                else if (UriExtensions.IsFile(previousPath) && UriExtensions.IsFtp(path))
                {
                    // `LocalProjectPath` switches to the temporary folder, which is emptied before
                    // the local project is copied into it.
                    CopyProjectToTemporaryFolder(previousPath, path);
                }
                else if (UriExtensions.IsFtp(previousPath) && UriExtensions.IsFtp(path))
                {
                    // For FTP to FTP, the temporary folder is kept. Only files matching the delete
                    // pattern are removed, so subfolders carry over to the new location.
                    ResetTemporaryProjectFiles(previousPath, path);
                }
                else if (UriExtensions.IsFtp(previousPath) && UriExtensions.IsFile(path))
                {
                    // For FTP to file, the working copy in the temporary folder is copied into the
                    // new local folder.
                    CopyTemporaryProject(previousPath, path);
                }
            }
            string projectName = UriExtensions.GetProjectName(path);
            // The archive is written under a separate name formatted with the project name and
            // `DateTime.Now`. The existing project file is not touched until the new archive has
            // been verified.
            string archivePath = Path.Combine(LocalProjectPath, string.Format(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(3112), projectName, DateTime.Now));
            string projectFilePath = Path.Combine(LocalProjectPath, projectName) + ProjectExtension;
            string password = Settings.ProjectPassword;
            // With a protected component, the archive password becomes the component token
            // followed by the user password. The same combined value feeds `CreateProjectFile`,
            // `VerifyArchive` and the token stored in the metadata.
            if (ContainsProtectedComponent)
            {
                password = string.Concat(componentTokenService.GetToken(), Settings.ProjectPassword);
            }
            Cognex.Designer.Core.Project.IWriteableProject projectFile = CreateProjectFile(archivePath, password);
            projectFile.StoreMetaData<ProjectProfileSettings>(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(3166), new ProjectProfileSettings());
            string token = tokenGenerator.GenerateToken(password);
            settings.HintPath = path?.LocalPath;
            // Every save stamps the settings with version 1.0 before storing them in the archive.
            settings.Version = new Version(1, 0);
            settings.ProjectName = UriExtensions.GetProjectName(path);
            projectFile.StoreMetaData<Cognex.Designer.Core.GeneralSettings>(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(2972), settings);
            // The profile and API version recorded here are exactly what `CheckProjectFile`
            // compares on load.
            ProjectFileMetaData metaData = new ProjectFileMetaData() { Profile = systemInformation.Name };
            metaData.APIVersion = systemInformation.ApiVersion;
            metaData.ProjectToken = token;
            projectFile.Save(metaData);
            // If verification fails, the method throws before any file is moved. The previous
            // project file stays in place, and `ProjectPath` is not updated.
            try
            {
                VerifyArchive(archivePath, password);
            }
            catch (Exception exception)
            {
                throw new Exception(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(3184) + archivePath, exception);
            }
            // `File.Move` throws when the destination exists. The old project file is therefore
            // moved to the backup path first, and the archive then takes its name.
            if (new FileInfo(projectFilePath).Exists)
            {
                string backupPath = GetBackupPath(projectFilePath);
                File.Move(projectFilePath, backupPath);
                File.Move(archivePath, projectFilePath);
            }
            else
            {
                File.Move(archivePath, projectFilePath);
            }
            // For FTP, old backups in the local folder are pruned with a limit of 2. The whole
            // local folder is then uploaded to the controller path.
            if (UriExtensions.IsFtp(path))
            {
                Logger.Debug(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(3282), new object[] { path });
                RemoveOldProjectBackups(projectFilePath, 2);
                Logger.Debug(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(3356), new object[] { path });
                UploadProject(path, LocalProjectPath);
            }
            // `ProjectPath` and the change notification are updated only after every earlier step
            // succeeded. A failure leaves the previous path in effect.
            ProjectPath = path;
            OnProjectChanged();
        }
        /// <inheritdoc/>
        public override void Save(Uri path)
        {
            Save(path, false);
        }
        /// <inheritdoc/>
        public override void Load(Uri path, string password)
        {
            // `previousLocalPath` is saved so that a failed check or open can point
            // `LocalProjectPath` back at the old folder.
            string projectName = UriExtensions.GetProjectName(path);
            string previousLocalPath = LocalProjectPath;
            // For FTP, the temporary folder is emptied and refilled from the controller. The
            // archive is then read from that local copy.
            if (UriExtensions.IsFtp(path))
            {
                ResetTemporaryProjectFolder();
                LocalProjectPath = controller.Info.TemporaryProjectFolder;
                DownloadProject(path);
            }
            if (UriExtensions.IsFile(path))
            {
                LocalProjectPath = path.LocalPath;
            }
            var filename = Path.Combine(LocalProjectPath, projectName) + ProjectExtension;
            // Type, version and password are checked and the archive is opened before the current
            // project is unloaded, so a rejected file leaves the open project in place.
            Cognex.Designer.Core.Project.IProject project;
            try
            {
                CheckProjectFile(filename, password);
                project = contentGenerator.Open(filename, password);
            }
            catch (Exception)
            {
                // If the old project also came from FTP, the download above overwrote its
                // temporary folder, so it is fetched again. A failure there is only logged, so the
                // original exception is what the caller sees.
                LocalProjectPath = previousLocalPath;
                if (UriExtensions.IsFtp(path) && ProjectPath != null && UriExtensions.IsFtp(ProjectPath))
                {
                    try
                    {
                        ResetTemporaryProjectFolder();
                        DownloadProject(ProjectPath);
                    }
                    catch (Exception restoreException)
                    {
                        Logger.DebugException("Restoring the temporary project folder failed.", restoreException);
                    }
                }
                throw;
            }
            // `Current` is replaced only after the archive opened successfully. It is bracketed by
            // `Unload` and `Load` in the same way as in `New`.
            serviceController.Unload();
            Current = project;
            try
            {
                // If the controller request or loading fails, an empty project is put back,
                // settings are reset to version 1.0.0 and the path is cleared, so the designer
                // never keeps a half-loaded project; the original exception is then rethrown.
                ((Task<object>)remoteConnectionService.GetDefaultConnection().Post(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(3080), Array.Empty<object>())).Wait();
                serviceController.Load();
            }
            catch (Exception)
            {
                serviceController.Unload();
                Current = new EmptyProject();
                serviceController.Load();
                settings = new Cognex.Designer.Core.GeneralSettings
                {
                    Version = new Version(1, 0, 0),
                };
                // The project that failed to load is disposed after the empty project has taken
                // its place.
                if (project is IDisposable failedProject)
                {
                    failedProject.Dispose();
                }
                ProjectPath = null;
                OnProjectChanged();
                throw;
            }
            // The settings come from the archive metadata, under the same key `Save` writes them
            // to. `HintPath` is then replaced with the location the project was actually loaded
            // from.
            settings = project.GetMetaData<Cognex.Designer.Core.GeneralSettings>(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(2972));
            settings.HintPath = path.LocalPath;
            if (project is IDisposable disposableProject)
            {
                disposableProject.Dispose();
            }
            // As in `Save`, the path and change event are set last, so listeners see the fully
            // loaded project.
            ProjectPath = path;
            OnProjectChanged();
        }
        /// <inheritdoc/>
        public void Dispose()
        {
            // clean up temporary project folder
            try
            {
                // The whole temporary folder is removed recursively. Any error is swallowed, for
                // example when the folder was never created.
                Directory.Delete(controller.Info.TemporaryProjectFolder, true);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Deletes and recreates the temporary folder so that a download or copy starts from an
        /// empty folder. Errors are only logged, so callers continue even if stale files remain.
        /// </summary>
        private void ResetTemporaryProjectFolder()
        {
            try
            {
                if (Directory.Exists(controller.Info.TemporaryProjectFolder))
                {
                    Directory.Delete(controller.Info.TemporaryProjectFolder, true);
                }
                Directory.CreateDirectory(controller.Info.TemporaryProjectFolder);
            }
            catch (Exception exception)
            {
                Logger.DebugException(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(3424), exception);
            }
        }
        /// <summary>
        /// Deletes only the top-level files in `folder` that match the pattern; subfolders are
        /// untouched. The first failing delete stops the loop and is logged, leaving later files in
        /// place.
        /// </summary>
        private void DeleteProjectFiles(string folder)
        {
            try
            {
                string[] projectFiles = Directory.GetFiles(folder, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(3492));
                for (int i = 0; i < projectFiles.Length; i++)
                {
                    File.Delete(projectFiles[i]);
                }
            }
            catch (Exception exception)
            {
                Logger.DebugException(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(3506), exception);
            }
        }
        /// <summary>
        /// A path without the prefix is parsed as a complete URI. Otherwise it is appended to the
        /// controller's FTP root URL, so a prefixed path becomes an address on the controller.
        /// </summary>
        private Uri ToControllerUri(string path)
        {
            if (!path.StartsWith(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(3570)))
            {
                return new Uri(path);
            }
            return new Uri(controller.Info.FtpRootUrl + path);
        }
        /// <summary>
        /// Downloads the controller folder at `path` into `LocalProjectPath`, then copies
        /// timestamps onto the local files. Authentication failures propagate unchanged so they can
        /// be told apart from other errors. Any other error is wrapped in a `ProjectFileException`
        /// naming the path and the connection.
        /// </summary>
        private void DownloadProject(Uri path)
        {
            IControllerFileSystem controllerFileSystem = controller.FileSystem;
            Exception previousException = null;
            try
            {
                var controllerFileRoot = new ControllerFile(controllerFileSystem.ConInfo, path.LocalPath);
                controllerFileSystem.DownloadTree(controllerFileRoot, LocalProjectPath, true, false, null);
                RestoreTimestamps(path, LocalProjectPath);
                return;
            }
            catch (AuthenticationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                previousException = ex;
            }
            throw new ProjectFileException(string.Format(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(3576), path.LocalPath, controllerFileSystem.ConInfo.Name), previousException);
        }
        /// <summary>
        /// Subfolders are copied first, then the top-level files of `source`, overwriting files in
        /// `target`. Files whose names match the pattern built from the escaped project name and
        /// extension are skipped.
        /// </summary>
        private void CopyProjectFiles(Uri source, string projectName, Uri target)
        {
            CopyProjectDirectories(source, target);
            Regex regexExclude = new Regex(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(3682) + Regex.Escape(projectName) + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(3688) + Regex.Escape(ProjectExtension) + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(3772), RegexOptions.IgnoreCase);
            foreach (var file in Directory.EnumerateFiles(source.LocalPath))
            {
                var fileName = Path.GetFileName(file);
                if (regexExclude.IsMatch(fileName))
                {
                    continue;
                }
                var targetFile = Path.Combine(target.LocalPath, fileName);
                File.Copy(file, targetFile, true);
            }
        }
        /// <summary>
        /// Copying into a folder inside the source would make the enumeration below copy the target
        /// into itself, so that case throws. Equal paths are not rejected, because `IsSubdirectory`
        /// only walks the target's parents.
        /// </summary>
        private void CopyProjectDirectories(Uri source, Uri target)
        {
            if (IsSubdirectory(source.LocalPath, target.LocalPath))
            {
                throw new ProjectFileException(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(3778));
            }
            foreach (var currentDir in Directory.EnumerateDirectories(source.LocalPath))
            {
                string targetDir = Path.Combine(target.LocalPath, Path.GetFileName(currentDir));
                FileHelper.CopyDirectory(currentDir, targetDir, true, null);
            }
        }
        /// <summary>
        /// The root folder on the controller is ensured first, then the local folder is uploaded as
        /// a tree. Either step returning false raises a `ControllerFileSystemException`, so a
        /// partial upload is never reported as success.
        /// </summary>
        private void UploadProject(Uri path, string localFolder)
        {
            IControllerFileSystem controllerFileSystem = controller.FileSystem;
            if (!controllerFileSystem.EnsureRootFolderExists(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(3876), path.LocalPath))
            {
                throw new ControllerFileSystemException(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(3898));
            }
            if (!controllerFileSystem.UploadTree(localFolder, new ControllerFile(controllerFileSystem.ConInfo, path.LocalPath), true, false, null))
            {
                throw new ControllerFileSystemException(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(4008));
            }
        }
        /// <summary>
        /// Downloads the controller tree into `localFolder` while excluding files matched by a
        /// pattern ending in the escaped project extension. A false result from `DownloadTree`
        /// throws; otherwise the timestamps are restored as after a full download.
        /// </summary>
        private void DownloadProjectChanges(Uri path, string localFolder)
        {
            IControllerFileSystem controllerFileSystem = controller.FileSystem;
            Regex regExcludeFilter = new Regex(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(4046) + Regex.Escape(ProjectExtension), RegexOptions.IgnoreCase);
            if (!controllerFileSystem.DownloadTree(new ControllerFile(controllerFileSystem.ConInfo, path.LocalPath), localFolder, false, true, regExcludeFilter))
            {
                throw new ControllerFileSystemException(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(4054));
            }
            RestoreTimestamps(path, localFolder);
        }
        /// <summary>
        /// Downloaded files carry the time of the download. Each backup instead gets the time
        /// encoded in its own name, and the main project file gets the controller's timestamp.
        /// </summary>
        private void RestoreTimestamps(Uri path, string localFolder)
        {
            IControllerFileSystem controllerFileSystem = controller.FileSystem;
            string projectName = UriExtensions.GetProjectName(path);
            string localProjectFileName = Path.Combine(localFolder, projectName + ProjectExtension);
            foreach (var backupFile in GetBackupFileList(localProjectFileName))
            {
                // `GetFileNameWithoutExtension` returns null only for null input, so this guard
                // skips entries the backup list may yield as null.
                var text = Path.GetFileNameWithoutExtension(backupFile);
                if (text == null)
                {
                    continue;
                }
                // The name after the project-name prefix is parsed with an exact format using the
                // current culture. For a project named "Line1", `Substring(5)` keeps only the
                // suffix. Names that do not parse are left with their download time.
                if (!DateTime.TryParseExact(text.Substring(projectName.Length), btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(4092), null, DateTimeStyles.None, out DateTime backupTime))
                {
                    continue;
                }
                File.SetCreationTime(backupFile, backupTime);
                File.SetLastWriteTime(backupFile, backupTime);
            }
            // A missing or unreadable timestamp on the controller only logs a warning. The local
            // file then keeps its download time, and loading continues.
            try
            {
                DateTime lastModified = controllerFileSystem.GetTimestamp(new ControllerFile(controllerFileSystem.ConInfo, ControllerFile.Combine(new[] { path.LocalPath, projectName + ProjectExtension })));
                File.SetCreationTime(localProjectFileName, lastModified);
                File.SetLastWriteTime(localProjectFileName, lastModified);
            }
            catch (Exception)
            {
                Logger.Log(LogLevel.Warning, btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(4128) + path.LocalPath + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(4170));
            }
        }
        /// <summary>
        /// The checks run from cheapest to most specific: file existence, matching profile, API
        /// version, then password. Each failure throws its own exception type, so callers can
        /// report the exact reason.
        /// </summary>
        private void CheckProjectFile(string projectFilePath, string password)
        {
            if (!File.Exists(projectFilePath))
            {
                throw new FileNotFoundException(string.Format(Cognex.Designer.Remote.Properties.Resources.ProjectFileMissing, projectFilePath));
            }
            ProjectFileMetaData projectFileMetaData = contentGenerator.ReadMetaData(projectFilePath);
            if (projectFileMetaData.Profile != systemInformation.Name)
            {
                throw new ProjectFileException(string.Format(Cognex.Designer.Remote.Properties.Resources.IncorrectProjectType, systemInformation.Name, projectFileMetaData.Profile));
            }
            Version projectVersion = projectFileMetaData.APIVersion;
            Version apiVersion = systemInformation.ApiVersion;
            // Only major and minor are compared. Against API 2.0, a project at 2.1 or 3.0 is
            // rejected, while 2.0.7 and 1.9 are accepted.
            if (projectVersion.Major > apiVersion.Major ||
                (projectVersion.Major == apiVersion.Major && projectVersion.Minor > apiVersion.Minor))
            {
                Logger.Trace(string.Format(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(4202), projectVersion, apiVersion));
                throw new ProjectFileException(string.Format(Cognex.Designer.Remote.Properties.Resources.NewerProject, Path.GetFileNameWithoutExtension(projectFilePath)));
            }
            if (!contentGenerator.CheckPassword(projectFilePath, password))
            {
                throw new IncorrectProjectPasswordException();
            }
        }
        /// <summary>
        /// Walks up the parents of `childPath` comparing full names. For example, parent `C:\A`
        /// with child `C:\A\B\C` returns true at the second step, while child `C:\A` itself returns
        /// false.
        /// </summary>
        private bool IsSubdirectory(string parentPath, string childPath)
        {
            DirectoryInfo parentInfo = new DirectoryInfo(parentPath);
            DirectoryInfo directoryInfo = new DirectoryInfo(childPath);
            while (directoryInfo.Parent != null)
            {
                if (directoryInfo.Parent.FullName == parentInfo.FullName)
                {
                    return true;
                }
                directoryInfo = directoryInfo.Parent;
            }
            return false;
        }
        /// <summary>
        /// Sets the path before creating the folder, so `LocalProjectPath` changes even if creation
        /// throws. `CreateDirectory` also creates any missing intermediate folders.
        /// </summary>
        private void SetLocalProjectPath(string path)
        {
            LocalProjectPath = path;
            if (!Directory.Exists(LocalProjectPath))
            {
                Directory.CreateDirectory(LocalProjectPath);
            }
        }
        /// <summary>
        /// A failed delete is only logged; this includes the folder not existing yet on a first
        /// `New`. The folder is then recreated or reused by `SetLocalProjectPath`.
        /// </summary>
        private void PrepareLocalProjectFolder(Uri path, bool deleteExisting)
        {
            try
            {
                if (deleteExisting)
                {
                    Directory.Delete(path.LocalPath, true);
                }
            }
            catch (Exception exception)
            {
                Logger.DebugException(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(4330), exception);
            }
            SetLocalProjectPath(path.LocalPath);
        }
        /// <summary>
        /// Without a reset, existing files in the temporary folder are kept. `Save` relies on this
        /// when preparing an FTP location.
        /// </summary>
        private void PrepareTemporaryProjectFolder(Uri path, bool reset)
        {
            if (reset)
            {
                ResetTemporaryProjectFolder();
            }
            SetLocalProjectPath(controller.Info.TemporaryProjectFolder);
        }
        private void CopyLocalProject(Uri source, Uri target)
        {
            SetLocalProjectPath(target.LocalPath);
            CopyProjectFiles(source, UriExtensions.GetProjectName(source), target);
        }
        /// <summary>
        /// The temporary folder is emptied after it becomes the local path, so no files from an
        /// earlier controller project mix with the copied local project.
        /// </summary>
        private void CopyProjectToTemporaryFolder(Uri source, Uri target)
        {
            SetLocalProjectPath(controller.Info.TemporaryProjectFolder);
            ResetTemporaryProjectFolder();
            CopyProjectFiles(source, UriExtensions.GetProjectName(source), new Uri(controller.Info.TemporaryProjectFolder));
        }
        /// <summary>
        /// The project name is taken from the old FTP path, so the exclusion pattern in
        /// `CopyProjectFiles` matches the files as named in the temporary folder.
        /// </summary>
        private void CopyTemporaryProject(Uri source, Uri target)
        {
            SetLocalProjectPath(target.LocalPath);
            CopyProjectFiles(new Uri(controller.Info.TemporaryProjectFolder), UriExtensions.GetProjectName(source), target);
        }
        /// <summary>
        /// Unlike the other copy helpers, no files move here. The working copy stays in the
        /// temporary folder, and the next upload sends it to the new controller path.
        /// </summary>
        private void ResetTemporaryProjectFiles(Uri source, Uri target)
        {
            SetLocalProjectPath(controller.Info.TemporaryProjectFolder);
            DeleteProjectFiles(controller.Info.TemporaryProjectFolder);
        }
    }
}
