/*
 * Keeps a project either in a local folder or on a controller, always working through a local
 * folder held in LocalProjectPath. For controller projects that folder is the controller's
 * temporary project folder. Save may first relocate the project's files, then writes a new archive
 * with settings, metadata and a token. It verifies the archive, moves any existing project file to
 * a backup, renames the archive into place and, for controller paths, prunes backups and uploads
 * the folder. Load downloads controller projects, validates the archive and swaps it in as Current
 * between Unload and Load of the application service controller. ProjectPath and LocalProjectPath
 * are shared state that Save, Load and Copy update in sequence.
 */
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
using Cognex.Designer.Core.Project.Internal;
using Cognex.Designer.Implementation;
using Cognex.Designer.Implementation.Project;
using Cognex.Designer.Remote.FileSystem;
using Cognex.Designer.Remote.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Utils.IO;

namespace Cognex.Designer.Remote.Project
{
    /// <summary>
    /// Project source for remote projects.
    /// </summary>
    [Shared]
    [Export(typeof(IProjectSource))]
    [Export(typeof(IGeneralProjectSettings))]
    [Export(typeof(IProjectLocalStorage))]
    internal partial class ControllerProjectSource : ProjectSourceBase, IProjectLocalStorage, IGeneralProjectSettings, IDisposable
    {
        #region Static fields

        private static readonly ILogger Logger = LogManager.GetLogger(typeof(ControllerProjectSource));

        #endregion

        #region IProjectLocalStorage Members

        /// <summary>
        /// Gets the current project storage path.
        /// </summary>
        public string ProjectStoragePath => LocalProjectPath;

        /// <summary>
        /// Gets the absolute path of a path relative to the project storage path.
        /// </summary>
        /// <param name="relativeProjectPath">The path relative to the project.</param>
        public string GetAbsoluteProjectPath(string relativeProjectPath)
        {
            // If relativeProjectPath is rooted, Path.Combine returns it unchanged rather than
            // placing it under the project folder.
            return Path.Combine(LocalProjectPath, relativeProjectPath);
        }

        #endregion

        #region IGeneralProjectSettings Members

        /// <summary>
        /// Gets the general project settings.
        /// </summary>
        public GeneralSettings Settings => new GeneralSettings
        {
            HintPath = ProjectPath?.LocalPath,
            Version = new Version(1, 0),
            ProjectName = ProjectPath.GetProjectName()
        };

        #endregion

        #region ProjectSourceBase Overrides

        /// <summary>
        /// Creates a new remote project.
        /// </summary>
        /// <param name="path">The new project path.</param>
        public override void New(Uri path)
        {
            // Wait blocks until the post completes, so the controller message is sent before any
            // service is unloaded.
            var connection = _remoteConnectionService.GetDefaultConnection();
            connection.Post(Resources.GetText(Resources.PauseEnableRefineProjectSource)).Wait();
            _applicationServiceController.Unload();
            // The empty project is installed between Unload and Load so services reload against
            // it. Save then runs while ProjectPath still names the previous project, so its
            // relocation branch uses that project as the copy source.
            Current = new EmptyProject();
            _applicationServiceController.Load();
            Save(path);
        }

        /// <summary>
        /// Overridden to write the project archive and, for controller paths, upload it to the controller.
        /// </summary>
        /// <param name="path">The path of the new project.</param>
        public override void Save(Uri path)
        {
            // Files are relocated only when the target differs from the current path; saving to
            // the same path rewrites the archive in the current LocalProjectPath.
            if (path != ProjectPath)
            {
                if (path.Scheme == Resources.GetText(Resources.ControllerScheme))
                {
                    try
                    {
                        // Old archives matching the search pattern are cleared from the temporary
                        // folder so stale ones are not uploaded later. A failure here or in the
                        // copy is only logged and the save continues.
                        DeleteFiles(_activeController.Info.TemporaryProjectFolder);
                        if (ProjectPath != null && ProjectPath.Scheme == Uri.UriSchemeFile)
                            Copy(ProjectPath, new Uri(_activeController.Info.TemporaryProjectFolder));
                    }
                    catch (Exception ex)
                    {
                        Logger.DebugException(Resources.GetText(Resources.FailedCopyToTemporaryFolder), ex);
                    }
                    // Set even when the copy failed, so the archive is always written into the
                    // temporary folder for controller targets.
                    LocalProjectPath = _activeController.Info.TemporaryProjectFolder;
                }

                if (path.Scheme == Uri.UriSchemeFile)
                {
                    // Kept because a project that currently lives on the controller has its files
                    // in the temporary folder, which then serves as the copy source instead of
                    // ProjectPath.
                    var previousLocalPath = LocalProjectPath;
                    LocalProjectPath = path.LocalPath;
                    if (!Directory.Exists(LocalProjectPath))
                        Directory.CreateDirectory(LocalProjectPath);

                    // Copy throws ProjectFileException if the target lies inside the source
                    // folder, which aborts the save before any archive is written.
                    if (ProjectPath != null && ProjectPath.Scheme == Uri.UriSchemeFile)
                        Copy(ProjectPath, path);
                    else if (ProjectPath != null && ProjectPath.Scheme == Resources.GetText(Resources.ControllerScheme))
                        Copy(new Uri(previousLocalPath), path);
                }
            }

            var projectName = path.GetProjectName();
            // The archive gets a name built from the project name and the current time, so it
            // never overwrites the project file until verification succeeds.
            var archiveFile = Path.Combine(LocalProjectPath, Resources.GetText(Resources.ProjectFileExtension, projectName, DateTime.Now));
            var projectFile = Path.Combine(LocalProjectPath, projectName) + ProjectExtension;

            var settings = new GeneralSettings
            {
                HintPath = path?.LocalPath,
                Version = new Version(1, 0, 0),
                ProjectName = path.GetProjectName()
            };

            // Create the new project and add the settings
            var zp = CreateProjectFile(archiveFile, Settings.ProjectPassword);
            // The settings stored here come from the target path, not from the current
            // ProjectPath.
            zp.StoreMetaData(Resources.GetText(Resources.GeneralSettingsMetaKey), settings);
            zp.StoreMetaData(Resources.GetText(Resources.ProfileKey), new ProjectProfileSettings());
            // Result blocks until the token is generated on the thread pool; a failure surfaces as
            // an AggregateException.
            var token = Task.Run<string>(GenerateProjectToken).Result;
            var projectMetaData = new ProjectFileMetaData
            {
                Profile = _systemInformation.Name,
                APIVersion = _systemInformation.ApiVersion,
                ProjectToken = token
            };
            zp.Save(projectMetaData.ToString());

            try
            {
                // On failure the temporary archive stays on disk and the existing project file is
                // left untouched, because the rename happens afterwards.
                VerifyArchive(archiveFile, Settings.ProjectPassword);
            }
            catch (Exception ex)
            {
                throw new Exception(Resources.GetText(Resources.FailedVerifyArchive) + archiveFile, ex);
            }

            // File.Move throws when the destination exists, so the old project file must be moved
            // to its backup name before the archive takes its place.
            if (new FileInfo(projectFile).Exists)
            {
                var backupFile = GetBackupPath(projectFile);
                File.Move(projectFile, backupFile);
            }
            File.Move(archiveFile, projectFile);

            if (path.Scheme == Resources.GetText(Resources.ControllerScheme))
            {
                Logger.Debug(Resources.GetText(Resources.RemovingOldBackups), path);
                // Backups are pruned before the upload so that only the trimmed folder contents
                // are sent to the controller.
                RemoveOldProjectBackups(projectFile, 2);
                Logger.Debug(Resources.GetText(Resources.UploadingProject), path);
                UploadProject(path, LocalProjectPath);
            }

            // ProjectPath changes only after every step succeeded; an earlier exception leaves it
            // at the old value even though LocalProjectPath may already point elsewhere.
            ProjectPath = path;
            OnProjectChanged();
        }

        /// <summary>
        /// Overridden to load the project file, downloading it first from the remote controller when needed.
        /// </summary>
        /// <param name="path">The path of the project to be loaded.</param>
        /// <param name="password">The password to check the file against.</param>
        public override void Load(Uri path, string password)
        {
            var fileName = path.GetProjectName();
            // Remembered so a failed validation can return the source to the folder it used
            // before.
            var previousLocalPath = LocalProjectPath;

            if (path.Scheme == Resources.GetText(Resources.ControllerScheme))
            {
                // The folder is emptied first so the download does not mix with files from an
                // earlier project; a failure to recreate it is only logged.
                RecreateTemporaryProjectFolder();
                LocalProjectPath = _activeController.Info.TemporaryProjectFolder;
                DownloadProject(path);
            }

            // Other schemes leave LocalProjectPath unchanged, so the archive is looked up in the
            // current folder.
            if (path.Scheme == Uri.UriSchemeFile)
                LocalProjectPath = path.LocalPath;

            var archiveFile = Path.Combine(LocalProjectPath, fileName) + ProjectExtension;
            try
            {
                ValidateProjectFile(archiveFile, password);
            }
            catch (Exception)
            {
                // When both the requested and the current project are on the controller, the
                // temporary folder now holds the rejected download. It is rebuilt and the current
                // project downloaded again. Restore errors are only logged, and the original
                // exception is rethrown with its stack.
                LocalProjectPath = previousLocalPath;
                if (path.Scheme == Resources.GetText(Resources.ControllerScheme) && ProjectPath != null && ProjectPath.Scheme == Resources.GetText(Resources.ControllerScheme))
                {
                    try
                    {
                        RecreateTemporaryProjectFolder();
                        DownloadProject(ProjectPath);
                    }
                    catch (Exception restoreException)
                    {
                        Logger.DebugException("Restoring the temporary project folder failed.", restoreException);
                    }
                }
                throw;
            }

            // Services are unloaded only after validation passed, so a rejected project leaves the
            // running one loaded.
            _applicationServiceController.Unload();
            var connection = _remoteConnectionService.GetDefaultConnection();
            connection.Post(Resources.GetText(Resources.PauseEnableRefineProjectSource)).Wait();

            // The archive is opened with the checked password and disposed once Load returns,
            // while Current still refers to it.
            var project = new ZipProject(archiveFile, password, LargeObjectConverters.DefaultConverter);
            Current = project;
            _applicationServiceController.Load();
            project.Dispose();

            ProjectPath = path;
            OnProjectChanged();
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes the object.
        /// </summary>
        public void Dispose()
        {
            try
            {
                // The recursive delete also runs when the folder is missing or locked; every
                // exception is swallowed so disposal never throws.
                Directory.Delete(_activeController.Info.TemporaryProjectFolder, true);
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Deletes the temporary project folder with all its contents, if present, and creates it
        /// again empty.
        /// </summary>
        private void RecreateTemporaryProjectFolder()
        {
            try
            {
                if (Directory.Exists(_activeController.Info.TemporaryProjectFolder))
                    Directory.Delete(_activeController.Info.TemporaryProjectFolder, true);

                Directory.CreateDirectory(_activeController.Info.TemporaryProjectFolder);
            }
            catch (Exception ex)
            {
                Logger.DebugException(Resources.GetText(Resources.FailedCreateTemporaryFolder), ex);
            }
        }

        /// <summary>
        /// Only the top level of the folder is searched; the first file that cannot be deleted
        /// stops the loop, and the error is logged instead of thrown.
        /// </summary>
        private void DeleteFiles(string folder)
        {
            try
            {
                string[] files = Directory.GetFiles(folder, Resources.GetText(Resources.ProjectFileSearchPattern));
                for (int i = 0; i < files.Length; i++)
                    File.Delete(files[i]);
            }
            catch (Exception ex)
            {
                Logger.DebugException(Resources.GetText(Resources.FailedDeleteFiles), ex);
            }
        }

        /// <summary>
        /// Downloads into LocalProjectPath, so callers set that path first. Authentication failures
        /// pass through unchanged; every other error is wrapped in a ProjectFileException naming
        /// the path and the connection.
        /// </summary>
        private void DownloadProject(Uri path)
        {
            IControllerFileSystem controllerFileSystem = _activeController.FileSystem;

            try
            {
                var remoteFolder = new ControllerFile(controllerFileSystem.ConInfo, path.LocalPath);
                controllerFileSystem.DownloadTree(remoteFolder, LocalProjectPath, true, false, null);
                // Downloaded files carry the download time, so their timestamps are reset from
                // backup names and the controller.
                UpdateTimestampsFromBackup(path, LocalProjectPath);
            }
            catch (AuthenticationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ProjectFileException(Resources.GetText(Resources.FailedDownloadProject, path.LocalPath, controllerFileSystem.ConInfo.Name), ex);
            }
        }

        /// <summary>
        /// Copies the project folder contents to the new location, leaving out the project archives.
        /// </summary>
        /// <param name="projectPath">The current project location.</param>
        /// <param name="currentPath">The new location.</param>
        private void Copy(Uri projectPath, Uri currentPath)
        {
            // Subfolders are copied first, then top-level files except this project's archives,
            // which the case-insensitive regex matches using the escaped project name and
            // extension.
            var projectName = projectPath.GetProjectName();

            // A target inside the source would be copied into itself while the source is
            // enumerated. Example: source C:\P with target C:\P\Sub is rejected; source and target
            // both C:\P pass this check.
            if (IsSubdirectory(projectPath.LocalPath, currentPath.LocalPath))
                throw new ProjectFileException(Resources.GetText(Resources.CannotCopyIntoSubfolder));

            foreach (var dir in Directory.EnumerateDirectories(projectPath.LocalPath))
            {
                string copyPath = Path.Combine(currentPath.LocalPath, Path.GetFileName(dir));
                FileHelper.CopyDirectory(dir, copyPath, true);
            }

            var regex = new Regex(Resources.GetText(Resources.ArchiveMatcherPrefix) + Regex.Escape(projectName) +
                Resources.GetText(Resources.ArchiveMatcherInfix) + Regex.Escape(ProjectExtension) +
                Resources.GetText(Resources.ArchiveMatcherSuffix), RegexOptions.IgnoreCase);

            foreach (var file in Directory.EnumerateFiles(projectPath.LocalPath))
            {
                string fileName = Path.GetFileName(file);
                if (regex.IsMatch(fileName))
                    continue;

                string copyPath = Path.Combine(currentPath.LocalPath, fileName);
                File.Copy(file, copyPath, true);
            }

            // The target becomes the working folder, so later archive writes land there.
            LocalProjectPath = currentPath.LocalPath;
        }

        private void UploadProject(Uri path, string localSource)
        {
            IControllerFileSystem controllerFileSystem = _activeController.FileSystem;

            // A false result from either call is turned into a ControllerFileSystemException, so
            // Save aborts before ProjectPath is updated.
            if (!controllerFileSystem.EnsureRootFolderExists(Resources.GetText(Resources.ControllerProjectRoot), path.LocalPath))
                throw new ControllerFileSystemException(Resources.GetText(Resources.FailedCreateRootFolder));

            if (!controllerFileSystem.UploadTree(localSource, new ControllerFile(controllerFileSystem.ConInfo, path.LocalPath), true, false, null))
                throw new ControllerFileSystemException(Resources.GetText(Resources.FailedUploadProject));
        }

        /// <summary>
        /// Backup files are dated from the timestamp text that follows the project name in their
        /// file name. For a project "Proj", a backup named "Proj" plus a stamp has that stamp
        /// parsed with the resource format and the current culture; names that do not parse are
        /// skipped.
        /// </summary>
        private void UpdateTimestampsFromBackup(Uri source, string projectFolder)
        {
            var controllerFileSystem = _activeController.FileSystem;
            string projectArchiveFileName = source.GetProjectName();
            string projectFile = Path.Combine(projectFolder, projectArchiveFileName + ProjectExtension);

            foreach (var sf in GetBackupFileList(projectFile))
            {
                var backupName = Path.GetFileNameWithoutExtension(sf);
                string timeStampText = backupName?.Substring(projectArchiveFileName.Length);

                if (!DateTime.TryParseExact(timeStampText, Resources.GetText(Resources.FileTimestampFormat), null,
                    DateTimeStyles.None, out DateTime fileTimestamp))
                    continue;

                File.SetCreationTime(sf, fileTimestamp);
                File.SetLastWriteTime(sf, fileTimestamp);
            }

            try
            {
                // The main archive takes the controller's timestamp; any failure is logged as a
                // warning and the load continues.
                var timestamp = controllerFileSystem.GetTimestamp(new ControllerFile(controllerFileSystem.ConInfo, ControllerFile.Combine(source.LocalPath, projectArchiveFileName + ProjectExtension)));

                File.SetCreationTime(projectFile, timestamp);
                File.SetLastWriteTime(projectFile, timestamp);
            }
            catch (Exception)
            {
                Logger.Log(LogLevel.Warn, string.Format(Resources.FailedArchiveDateUpdate, source.LocalPath));
            }
        }

        /// <summary>
        /// Metadata is optional: an archive without it is checked only for its password.
        /// </summary>
        private void ValidateProjectFile(string fileName, string password)
        {
            ProjectFileMetaData metaData = null;
            if (ZipProject.TryGetProjectFileMetaData(fileName, out metaData))
            {
                // The profile must match the running system's name exactly.
                if (_systemInformation.Name != metaData.Profile)
                {
                    throw new ProjectFileException(string.Format(Resources.ProfileMismatchFormat,
                        Environment.NewLine, _systemInformation.Name, metaData.Profile));
                }

                // Only major and minor versions are compared. With a system version of 2.3, file
                // version 2.4 or 3.0 is rejected, while 2.3.9 and 1.9 are accepted.
                if (metaData.APIVersion.Major > _systemInformation.ApiVersion.Major ||
                    (metaData.APIVersion.Major == _systemInformation.ApiVersion.Major &&
                     metaData.APIVersion.Minor > _systemInformation.ApiVersion.Minor))
                {
                    string error = string.Format(Resources.ApiMismatchFormat, Environment.NewLine, _systemInformation.ApiVersion, metaData.APIVersion);
                    throw new ProjectFileException(error);
                }
            }

            // The password is checked even when the metadata passed, and it is checked last.
            if (!ZipHelper.CheckPassword(fileName, password))
                throw new IncorrectProjectPasswordException();
        }

        /// <summary>
        /// Walks up the child's parent chain and compares full paths as exact strings, so a path is
        /// not a subdirectory of itself and differences in letter case count as different paths.
        /// </summary>
        private bool IsSubdirectory(string parentPath, string childPath)
        {
            var parent = new DirectoryInfo(parentPath);
            var child = new DirectoryInfo(childPath);

            while (child.Parent != null)
            {
                if (child.Parent.FullName == parent.FullName)
                    return true;
                child = child.Parent;
            }

            return false;
        }

        private string GenerateProjectToken()
        {
            // The token is derived from the current project password.
            return _tokenGenerator.GenerateToken(Settings.ProjectPassword);
        }

        #endregion
    }
}
