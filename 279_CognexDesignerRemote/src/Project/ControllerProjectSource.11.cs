namespace Cognex.Designer.Remote.Project
{
    using System;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Implementation;
    using Cognex.Designer.Implementation.Project;
    using Cognex.Designer.Remote.Internal;
    using System.IO;
    using System.Composition;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using Cognex.Designer.Remote.FileSystem;
    using Cognex.Designer.Remote.Properties;
    using Cognex.Designer.Utils.IO;
    using Cognex.Diagnostics.Logging;

    /// <summary>
    /// PC to remote controller <see cref="IProjectSource"/>.
    /// </summary>
    [Export(typeof(IGeneralProjectSettings))]
    [Export(typeof(IProjectLocalStorage))]
    [Shared]
    [Export(typeof(IProjectSource))]
    internal partial class ControllerProjectSource : ProjectSourceBase, IProjectLocalStorage, IGeneralProjectSettings, IDisposable
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(ControllerProjectSource));

        public string ProjectStoragePath => LocalProjectPath;

        public GeneralSettings Settings => _projectSettings;

        public string GetAbsoluteProjectPath(string relativeProjectPath) => Path.Combine(LocalProjectPath, relativeProjectPath);

        /// <summary>
        /// Clears the active project on the controller, prepares the project directory for <paramref name="path"/>,
        /// replaces the current project by an empty one and saves it to <paramref name="path"/>.
        /// </summary>
        /// <param name="path"> New project path <see cref="Uri"/>.</param>
        public override void New(Uri path)
        {
            // The controller's active project is cleared before the local folder is deleted, and
            // both happen before the empty project replaces the current one.
            _remoteConnectionService.GetDefaultConnection().Post("ClearActiveProject", Array.Empty<object>()).Wait();

            if (path.IsFile)
            {
                PrepareLocalProjectDirectory(path, true);
            }
            else if (path.IsFtp())
            {
                PrepareTemporaryProjectDirectory(path, true);
            }

            _applicationServiceController.Unload();
            Current = new EmptyProject();
            _applicationServiceController.Load();
            // A new project starts without a password; Save then builds the archive password from
            // this empty value, plus the component token when one is needed.
            _projectSettings.ProjectPassword = "";
            Save(path, true);
        }

        public void Save(Uri path, bool isNewProject)
        {
            // Folder preparation or copying happens only when the target differs from the current
            // project path; saving again to the same path only rewrites the project file.
            if (path != ProjectPath)
            {
                Uri previousPath = ProjectPath;
                // A new project, or a first save with no previous path, gets an empty directory
                // instead of a copy, so previousPath is never read while it is null.
                bool startsFresh = isNewProject || previousPath == null;

                if (startsFresh && path.IsFile)
                {
                    PrepareLocalProjectDirectory(path, false);
                }
                else if (startsFresh && path.IsFtp())
                {
                    PrepareTemporaryProjectDirectory(path, false);
                }
                else if (previousPath.IsFile && path.IsFile)
                {
                    CopyLocalProject(previousPath, path);
                }
                else if (previousPath.IsFile && path.IsFtp())
                {
                    CopyLocalProjectToTemporaryFolder(previousPath, path);
                }
                else if (previousPath.IsFtp() && path.IsFtp())
                {
                    // Controller to controller keeps the downloaded temporary folder as the
                    // source, but its top level files are deleted; only subdirectories are left
                    // for the upload.
                    PrepareTemporaryFolderForControllerCopy(previousPath, path);
                }
                else if (previousPath.IsFtp() && path.IsFile)
                {
                    CopyTemporaryProjectToLocalFolder(previousPath, path);
                }
            }

            string projectName = path.GetProjectName();
            // The project is first written to a timestamped file next to the real one, so a failed
            // save or a failed archive check never touches the existing project file.
            string temporaryProjectFile = Path.Combine(LocalProjectPath, projectName + DateTime.Now.ToString(Constants.ProjectFileDateFormat));
            string projectFile = Path.Combine(LocalProjectPath, projectName) + ProjectExtension;

            string password = Settings.ProjectPassword;

            // With a protected component the archive password is the component token followed by
            // the user password, so the same combined string must be passed to Load for such
            // projects.
            if (ContainsProtectedComponent)
            {
                string componentToken = Task.Run(() => _componentTokenService.GetToken()).Result;
                password = $"{componentToken}{Settings.ProjectPassword}";
            }

            IWriteableProject project = CreateProjectFile(temporaryProjectFile, password);
            project.StoreMetaData(Constants.ProfileSettingsName, new ProjectProfileSettings());
            // The project token is derived from the combined password and stored in the file
            // metadata, so changing the password or the component token changes the token as well.
            string projectToken = Task.Run(() => _passwordTokenService.GenerateToken(password)).Result;

            // The path is already used above, so a null path fails before this point despite the
            // null-conditional access.
            _projectSettings.HintPath = path?.LocalPath;
            _projectSettings.Version = new Version(1, 0);
            _projectSettings.ProjectName = path.GetProjectName();

            project.StoreMetaData(Constants.ProjectSettingsName, _projectSettings);

            ProjectFileMetaData projectFileMetaData = new ProjectFileMetaData
            {
                // Set new metadata for project file.
                Profile = _systemInformation.Name,
                APIVersion = _systemInformation.ApiVersion,
                ProjectToken = projectToken
            };
            project.Save(projectFileMetaData);

            try
            {
                // Reopening the written archive with the same password is the only check before
                // the old project file is moved aside; any failure here leaves the previous
                // project file in place.
                VerifyArchive(temporaryProjectFile, password);
            }
            catch (Exception ex)
            {
                throw new Exception("Could not open archive " + temporaryProjectFile, ex);
            }

            // Order matters: the old project file is renamed to a backup before the temporary file
            // takes its name, because File.Move throws if the target already exists.
            if (new FileInfo(projectFile).Exists)
            {
                string backupPath = GetBackupPath(projectFile);
                File.Move(projectFile, backupPath);
            }

            File.Move(temporaryProjectFile, projectFile);

            if (path.IsFtp())
            {
                Logger.Debug("Controller.Project.Source.SaveProject, saving project to controller {0}", path);
                // Only controller projects have their backups pruned before upload, keeping the
                // count given here, so that old backups are not sent to the controller.
                RemoveOldProjectBackups(projectFile, 2);
                Logger.Debug("Controller.Project.Source.SaveProject, uploading project to controller {0}", path);
                // The whole local folder is uploaded, so everything in the temporary folder,
                // including kept backups, goes to the controller.
                UploadProjectToController(path, LocalProjectPath);
            }

            ProjectPath = path;
            OnProjectChanged();
        }

        public override void Save(Uri path) => this.Save(path, false);

        public override void Load(Uri path, string password)
        {
            string projectName = path.GetProjectName();
            string previousLocalPath = LocalProjectPath;

            if (path.IsFtp())
            {
                // The temporary folder is emptied first so files left from an earlier controller
                // project are not mixed into the downloaded one.
                ClearTemporaryProjectFolder();
                LocalProjectPath = _activeController.Info.TemporaryProjectFolder;
                DownloadControllerProject(path);
            }
            else if (path.IsFile)
            {
                LocalProjectPath = path.LocalPath;
            }

            string projectFile = Path.Combine(LocalProjectPath, projectName) + ProjectExtension;
            // Type, version and password are checked and the archive is opened before the running
            // project is unloaded, so a rejected file leaves the current project loaded.
            IProject current;
            try
            {
                ValidateProjectFile(projectFile, password);
                current = _projectFileFactory.Open(projectFile, password);
            }
            catch (Exception)
            {
                LocalProjectPath = previousLocalPath;
                if (path.IsFtp() && ProjectPath != null && ProjectPath.IsFtp())
                {
                    try
                    {
                        ClearTemporaryProjectFolder();
                        DownloadControllerProject(ProjectPath);
                    }
                    catch (Exception e)
                    {
                        Logger.DebugException("Restoring the temporary project folder failed.", e);
                    }
                }
                throw;
            }

            _applicationServiceController.Unload();
            _remoteConnectionService.GetDefaultConnection().Post("ClearActiveProject", Array.Empty<object>()).Wait();
            Current = current;
            _applicationServiceController.Load();

            // Settings are read before the opened project is disposed; Current still refers to the
            // disposed instance afterwards.
            _projectSettings = current.GetMetaData<GeneralSettings>(Constants.ProjectSettingsName);
            _projectSettings.HintPath = path.LocalPath;

            if (current is IDisposable disposable)
            {
                disposable.Dispose();
            }

            ProjectPath = path;
            OnProjectChanged();
        }

        public void Dispose()
        {
            try
            {
                // Errors are swallowed so disposal never throws, for example when the folder was
                // never created or is still in use.
                Directory.Delete(_activeController.Info.TemporaryProjectFolder, true);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Delete and recreate the temporary controller project folder.
        /// </summary>
        private void ClearTemporaryProjectFolder()
        {
            try
            {
                if (Directory.Exists(_activeController.Info.TemporaryProjectFolder))
                {
                    Directory.Delete(_activeController.Info.TemporaryProjectFolder, true);
                }

                Directory.CreateDirectory(_activeController.Info.TemporaryProjectFolder);
            }
            catch (Exception e)
            {
                Logger.DebugException("Project.Remote.Project.ControllerProjectSource.ClearTemporaryProject", e);
            }
        }

        /// <summary>
        /// Delete the files in <paramref name="destination"/>.
        /// </summary>
        /// <param name="destination"> <see cref="string"/> path of the folder to empty.</param>
        private void RemoveDirectory(string destination)
        {
            try
            {
                // Only top level files are deleted; subdirectories and their contents stay.
                string[] files = Directory.GetFiles(destination, "*.*");
                int fileIndex = 0;
                while (fileIndex < files.Length)
                {
                    System.IO.File.Delete(files[fileIndex]);
                    fileIndex++;
                }
            }
            catch (Exception e)
            {
                Logger.DebugException("Project.Remote.Project.ControllerProjectSource.RemoveDirectory", e);
            }
        }

        /// <summary>
        /// Makes a new <see cref="Uri"/> based on string <paramref name="path"/>.
        /// </summary>
        /// <param name="path">
        /// Source <see cref="string"/> to make the new <see cref="Uri"/>.
        /// </param>
        /// <returns>
        /// Created <see cref="Uri"/>.
        /// </returns>
        private Uri CreateUriFromBarCodePath(string path)
        {
            // A path with a leading backslash is taken as relative to the controller's FTP root;
            // anything else must already be an absolute URI or the Uri constructor throws.
            if (path.StartsWith(@"\"))
            {
                return new Uri($@"{_activeController.Info.FtpRootUrl}{path}");
            }

            return new Uri(path);
        }

        /// <summary>
        /// Download the controller project in <paramref name="controllerPath"/> to <see cref="ProjectSourceBase.LocalProjectPath"/> and set file times.
        /// </summary>
        /// <param name="controllerPath">Path of the project on the controller.</param>
        private void DownloadControllerProject(Uri controllerPath)
        {
            IControllerFileSystem controllerFilesystem = _activeController.FileSystem;

            // The authentication error is rethrown unwrapped so callers can tell a login failure
            // apart from other download errors, which are wrapped in ProjectFileException.
            Exception createProjectException = null;

            try
            {
                ControllerFile cf = new ControllerFile(controllerFilesystem.ConInfo, controllerPath.LocalPath);
                // This download passes no filter, so backups of the project file are fetched too
                // and then get their times set below.
                controllerFilesystem.DownloadTree(cf, LocalProjectPath, true, false, null);
                SetTimesFromProjectFileAndBackups(controllerPath, LocalProjectPath);
            }
            catch (System.Security.Authentication.AuthenticationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                createProjectException = ex;
            }

            if (createProjectException != null)
            {
                throw new ProjectFileException(
                    string.Format("Could not load project {0} from controller {1}.", controllerPath.LocalPath, controllerFilesystem.ConInfo.Name),
                    createProjectException);
            }
        }

        /// <summary>
        /// Copy the project directory <paramref name="sourceDirectory"/> to <paramref name="destination"/>.
        /// Sub directories are copied whole, the project file of <paramref name="projectName"/> and its backups are skipped.
        /// </summary>
        /// <param name="sourceDirectory">
        /// Directory of the source project.
        /// </param>
        /// <param name="projectName">
        /// Name of the source project.
        /// </param>
        /// <param name="destination">
        /// New directory path where to copy the project <see cref="Uri"/>.
        /// </param>
        private void CloneProjectDirectory(Uri sourceDirectory, string projectName, Uri destination)
        {
            // Copying into a folder inside the source would copy the destination into itself while
            // the source directories are enumerated.
            if (IsSubdirectory(sourceDirectory.LocalPath, destination.LocalPath))
            {
                throw new ProjectFileException("The destination folder cannot be inside the source project folder.");
            }

            foreach (string directory in Directory.EnumerateDirectories(sourceDirectory.LocalPath))
            {
                string moveSubDirectoryTo = Path.Combine(destination.LocalPath, Path.GetFileName(directory));
                FileHelper.CopyDirectory(directory, moveSubDirectoryTo, true);
            }

            // Matches the project file and its timestamped backups, for example name.ext and
            // name20240101.ext with any case; they are skipped because Save writes a fresh project
            // file.
            Regex projectFileRegex = new Regex("^" + Regex.Escape(projectName) + ".*" + Regex.Escape(ProjectExtension) + "$", RegexOptions.IgnoreCase);

            foreach (string file in Directory.EnumerateFiles(sourceDirectory.LocalPath))
            {
                string fileName = Path.GetFileName(file);

                // The project file is written separately
                if (projectFileRegex.IsMatch(fileName))
                {
                    continue;
                }

                string targetPath = Path.Combine(destination.LocalPath, fileName);
                File.Copy(file, targetPath, true);
            }
        }

        /// <summary>
        /// Upload the local project folder <paramref name="localPath"/> to <paramref name="controllerPath"/> on the controller.
        /// </summary>
        /// <param name="controllerPath">Destination path on the controller.</param>
        /// <param name="localPath">Local project folder.</param>
        private void UploadProjectToController(Uri controllerPath, string localPath)
        {
            IControllerFileSystem controllerFilesystem = _activeController.FileSystem;

            if (!controllerFilesystem.EnsureRootFolderExists("Load project", controllerPath.LocalPath))
            {
                throw new ControllerFileSystemException("Load project, cant validate Controller file system root folder exists.");
            }

            if (!controllerFilesystem.UploadTree(localPath, new ControllerFile(controllerFilesystem.ConInfo, controllerPath.LocalPath), true, false, null))
            {
                throw new ControllerFileSystemException("Could not upload project to controller.");
            }
        }

        /// <summary>
        /// Download a controller file <paramref name="remoteUri"/> to a local path <paramref name="localPath"/>.
        /// Downloads all files but the backups of the project file.
        /// </summary>
        /// <param name="remoteUri">
        /// Path of the project on the remote controller.
        /// </param>
        /// <param name="localPath">
        /// Destination local path <see cref="string"/>.
        /// </param>
        private void DownloadRemoteProjectToLocalFolder(Uri remoteUri, string localPath)
        {
            IControllerFileSystem controllerFilesystem = _activeController.FileSystem;

            // The regex excludes project file backups from the download, so only the project file
            // and other files arrive locally.
            Regex regex = new Regex(Constants.BackupPathRegex + Regex.Escape(ProjectExtension), RegexOptions.IgnoreCase);
            if (!controllerFilesystem.DownloadTree(new ControllerFile(controllerFilesystem.ConInfo, remoteUri.LocalPath), localPath, false, true, regex))
            {
                throw new ControllerFileSystemException("Could not download project from controller.");
            }

            SetTimesFromProjectFileAndBackups(remoteUri, localPath);
        }

        /// <summary>
        /// Set creation and write dates of the project file and its backup files.
        /// </summary>
        /// <param name="remoteUri">
        /// Path where the project is located on the controller.
        /// </param>
        /// <param name="localPath">
        /// Path where the project is located locally.
        /// </param>
        private void SetTimesFromProjectFileAndBackups(Uri remoteUri, string localPath)
        {
            IControllerFileSystem controllerFilesystem = _activeController.FileSystem;

            string projectName = remoteUri.GetProjectName();
            string projectFile = Path.Combine(localPath, projectName + ProjectExtension);

            foreach (string backupPath in GetBackupFileList(projectFile))
            {
                // Remove project name and extension, the rest is the backup time
                string backupFileString = Path.GetFileNameWithoutExtension(backupPath)?.Substring(projectName.Length);

                // Try to parse date from file name
                if (!DateTime.TryParseExact(backupFileString, Constants.ProjectFileDateFormat, null, System.Globalization.DateTimeStyles.None, out DateTime creationAndWriteTime))
                {
                    // Files whose rest does not match the backup date format keep their download
                    // times.
                    continue;
                }

                // Set backups times according to backup file name
                File.SetCreationTime(backupPath, creationAndWriteTime);
                File.SetLastWriteTime(backupPath, creationAndWriteTime);
            }

            try
            {
                // A failure to read the controller timestamp is only logged; the download has
                // already succeeded and is kept.
                DateTime creationAndWriteTime = controllerFilesystem.GetTimestamp(new ControllerFile(controllerFilesystem.ConInfo, ControllerFile.Combine(new[] { remoteUri.LocalPath, projectName + ProjectExtension })));

                // Set file time according to file on controller
                File.SetCreationTime(projectFile, creationAndWriteTime);
                File.SetLastWriteTime(projectFile, creationAndWriteTime);
            }
            catch (Exception)
            {
                Logger.Log(
                    LogLevel.Error,
                    string.Format("Project.Remote.Project.ControllerProjectSource.SetTimeIntervals, Failed to set project file time for project: {0}", remoteUri.LocalPath));
            }
        }

        /// <summary>
        /// Verify that the project file <paramref name="archivePath"/> has the right type and version and opens with <paramref name="password"/>.
        /// </summary>
        /// <param name="archivePath"> <see cref="string"/> path to project file on PC.</param>
        /// <param name="password">Password needed to open project.</param>
        private void ValidateProjectFile(string archivePath, string password)
        {
            if (!File.Exists(archivePath))
            {
                throw new FileNotFoundException(string.Format(Resources.ProjectFileMissing, archivePath));
            }

            ProjectFileMetaData metaData = _projectFileFactory.ReadMetaData(archivePath);

            if (_systemInformation.Name != metaData.Profile)
            {
                throw new ProjectFileException(string.Format(Resources.IncorrectProjectType, _systemInformation.Name, metaData.Profile));
            }

            bool isNewer = metaData.APIVersion.Major > _systemInformation.ApiVersion.Major
                || (metaData.APIVersion.Major == _systemInformation.ApiVersion.Major && metaData.APIVersion.Minor > _systemInformation.ApiVersion.Minor);

            if (isNewer)
            {
                Logger.Trace(string.Format("Project version {0} has been found, supported version is {1}.", metaData.APIVersion, _systemInformation.ApiVersion));
                // Rejects a project whose API version is newer by major, or by minor within the
                // same major; the build number is never compared, so a file saved as 2.3.9 opens
                // under a supported 2.3.0.
                throw new ProjectFileException(string.Format(Resources.NewerProject, Path.GetFileNameWithoutExtension(archivePath)));
            }

            if (!_projectFileFactory.CheckPassword(archivePath, password))
            {
                throw new IncorrectProjectPasswordException();
            }
        }

        /// <summary>
        /// Checks whether <paramref name="childPath"/> lies below <paramref name="parentPath"/>.
        /// </summary>
        private bool IsSubdirectory(string parentPath, string childPath)
        {
            DirectoryInfo parent = new DirectoryInfo(parentPath);
            DirectoryInfo child = new DirectoryInfo(childPath);

            // The loop walks up from the child, so equal paths return false, and FullName
            // comparison is case sensitive and depends on trailing separators.
            while (child.Parent != null)
            {
                if (child.Parent.FullName == parent.FullName)
                {
                    return true;
                }

                child = child.Parent;
            }

            return false;
        }

        /// <summary>
        /// Make <paramref name="uri"/> the local project path and create its directory if missing.
        /// </summary>
        /// <param name="uri"> Path where to create the directory <see cref="string"/>.</param>
        private void MakeLocalDirectoryStructure(string uri)
        {
            LocalProjectPath = uri;
            if (!Directory.Exists(LocalProjectPath))
            {
                Directory.CreateDirectory(LocalProjectPath);
            }
        }

        /// <summary>
        /// Optionally delete the local project directory of <paramref name="path"/>, then use it as local project path.
        /// </summary>
        private void PrepareLocalProjectDirectory(Uri path, bool clear)
        {
            try
            {
                if (clear)
                {
                    // A missing directory makes Delete throw; it is logged and the directory is
                    // then created below.
                    Directory.Delete(path.LocalPath, true);
                }
            }
            catch (Exception e)
            {
                Logger.DebugException("Project.Remote.Project.ControllerProjectSource.PrepareLocalProjectDirectory", e);
            }

            MakeLocalDirectoryStructure(path.LocalPath);
        }

        /// <summary>
        /// Optionally clear the temporary controller project folder, then use it as local project path.
        /// </summary>
        private void PrepareTemporaryProjectDirectory(Uri path, bool clear)
        {
            if (clear)
            {
                ClearTemporaryProjectFolder();
            }

            MakeLocalDirectoryStructure(_activeController.Info.TemporaryProjectFolder);
        }

        /// <summary>
        /// Copy a local project in <paramref name="uri"/> to the local folder <paramref name="newUri"/>.
        /// </summary>
        private void CopyLocalProject(Uri uri, Uri newUri)
        {
            MakeLocalDirectoryStructure(newUri.LocalPath);
            CloneProjectDirectory(uri, uri.GetProjectName(), newUri);
        }

        /// <summary>
        /// Copy a local project in <paramref name="uri"/> to the cleared temporary controller project folder.
        /// </summary>
        private void CopyLocalProjectToTemporaryFolder(Uri uri, Uri newUri)
        {
            // The folder is made the local project path before it is cleared, so LocalProjectPath
            // is set even if the clear fails and is only logged.
            MakeLocalDirectoryStructure(_activeController.Info.TemporaryProjectFolder);
            ClearTemporaryProjectFolder();
            CloneProjectDirectory(uri, uri.GetProjectName(), new Uri(_activeController.Info.TemporaryProjectFolder));
        }

        /// <summary>
        /// Copy the temporary controller project folder holding <paramref name="uri"/> to the local folder <paramref name="newUri"/>.
        /// </summary>
        private void CopyTemporaryProjectToLocalFolder(Uri uri, Uri newUri)
        {
            MakeLocalDirectoryStructure(newUri.LocalPath);
            // The source is the temporary folder, not the controller URI, since a controller
            // project is only available through its downloaded local copy.
            CloneProjectDirectory(new Uri(_activeController.Info.TemporaryProjectFolder), uri.GetProjectName(), newUri);
        }

        /// <summary>
        /// Use the temporary controller project folder as local project path and delete its files.
        /// </summary>
        private void PrepareTemporaryFolderForControllerCopy(Uri uri, Uri newUri)
        {
            MakeLocalDirectoryStructure(_activeController.Info.TemporaryProjectFolder);
            RemoveDirectory(_activeController.Info.TemporaryProjectFolder);
        }
    }
}
