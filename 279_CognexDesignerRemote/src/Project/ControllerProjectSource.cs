/*
 * Manages the lifecycle of a project whose files live either in a local folder or on a controller
 * reached by FTP URIs, always working on a local copy. The constructor reads the "General"
 * metadata from the remote project and decides the working folder. New, Save and Load switch that
 * folder, copy, download or upload files, and reload the application services around the change.
 * LocalProjectPath, ProjectPath and settings are shared state that each of these operations
 * rewrites, so a failure part way can leave them pointing at different projects. Change events
 * bracket each operation, and a listener can cancel Save or Load before anything is touched.
 */
using System;
using System.Composition;
using System.Globalization;
using System.IO;
using System.Security.Authentication;
using System.Text.RegularExpressions;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Implementation;
using Cognex.Designer.Implementation.Project;
using Cognex.Designer.Remote.FileSystem;
using Cognex.Designer.Remote.Internal;
using Cognex.Designer.Remote.Properties;
using Cognex.Diagnostics.Logging;
using GeneralSettings = Cognex.Designer.Core.GeneralSettings;

namespace Cognex.Designer.Remote.Project
{
    [Export(typeof(IGeneralProjectSettings))]
    [Export(typeof(IProjectSource))]
    [Export(typeof(IProjectLocalStorage))]
    [Shared]
    internal class ControllerProjectSource : ProjectSourceBase, IProjectLocalStorage, IGeneralProjectSettings, IDisposable
    {
        /// <summary>
        /// Debug-level log text for exceptions that are caught and deliberately swallowed by the
        /// helpers below.
        /// </summary>
        private const string IgnoredExceptionMessage = ".NET Upgrade: Ignored exception occurred in: " + nameof(ControllerProjectSource);

        private static readonly ILogger Logger = LogManager.GetLogger(typeof(ControllerProjectSource));
        private readonly IProjectFileFactory contentGenerator;
        private readonly IActiveController controller;
        private readonly IApplicationServiceController serviceController;
        private readonly IRemoteConnectionService remoteConnectionService;
        private readonly ISystemInformation systemInformation;
        private readonly IComponentTokenService componentTokenService;
        private readonly ITokenGenerator tokenGenerator;
        private readonly ProjectDirectoryFactoryProvider directoryFactoryProvider;
        private readonly IProjectFileOpenVerifier verifier;
        /// <summary>
        /// Replaced on construction, New, Load and load failure; written into each saved archive as
        /// the "General" metadata.
        /// </summary>
        private GeneralSettings settings;

        [ImportingConstructor]
        public ControllerProjectSource(IProjectFileFactory contentGenerator,
          IActiveController controller,
          IApplicationServiceController serviceController,
          IRemoteConnectionService connectionService,
          ISystemInformation systemInformation,
          IComponentTokenService componentTokenService,
          ITokenGenerator tokenGenerator,
          ProjectDirectoryFactoryProvider directoryFactoryProvider,
          [Import(AllowDefault = true)] IProjectFileOpenVerifier verifier) : base(contentGenerator)
        {
            this.contentGenerator = contentGenerator;
            this.controller = controller;
            this.serviceController = serviceController;
            this.remoteConnectionService = connectionService;
            this.systemInformation = systemInformation;
            this.componentTokenService = componentTokenService;
            this.tokenGenerator = tokenGenerator;
            this.directoryFactoryProvider = directoryFactoryProvider;
            this.verifier = verifier ?? new DefaultProjectFileOpenVerifier();

            // Starts with the controller's temporary folder as the working folder; later branches
            // may switch it to the hint path.
            this.LocalProjectPath = this.controller.Info.TemporaryProjectFolder;
            if (!Directory.Exists(this.LocalProjectPath))
                Directory.CreateDirectory(this.LocalProjectPath);

            var remoteProject = new RemoteProject(connectionService);
            try
            {
                // A missing "General" entry or an empty hint path means no project is stored, so
                // defaults and a NullProject are used and ProjectPath stays unset.
                var generalSettings = remoteProject.GetMetaData<GeneralSettings>("General");
                if (generalSettings == null || String.IsNullOrEmpty(generalSettings.HintPath))
                {
                    this.settings = new GeneralSettings() { Version = new Version(1, 0, 0) };
                    this.Current = new NullProject();
                    return;
                }

                this.settings = generalSettings;
                this.ProjectPath = GetFilePath(generalSettings.HintPath);
                // For controller (FTP) paths only files whose names contain the project extension are
                // downloaded into the temporary folder. Any other scheme uses the hint path itself
                // as the working folder.
                if (this.ProjectPath.IsFtp())
                {
                    this.DownloadProjectBackups(this.ProjectPath, this.LocalProjectPath);
                }
                else
                {
                    try
                    {
                        // Create a directory to store the project
                        if (!Directory.Exists(this.ProjectPath.LocalPath))
                            Directory.CreateDirectory(this.ProjectPath.LocalPath);
                        // Only reached after the folder exists, so on failure the working folder
                        // stays the temporary folder.
                        this.LocalProjectPath = this.ProjectPath.LocalPath;
                    }
                    catch (Exception ex)
                    {
                        Logger.InfoException(String.Format("Failed to create the folder: {0}", this.ProjectPath.LocalPath), ex);
                        this.ProjectPath = null;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure here, including a malformed hint path in GetFilePath, keeps whatever
                // settings were read but drops ProjectPath, and the remote project still becomes
                // Current below.
                Logger.InfoException("Failed to read the project stored on the controller.", ex);
                if (this.settings == null)
                    this.settings = new GeneralSettings() { Version = new Version(1, 0, 0) };
                this.ProjectPath = null;
            }
            this.Current = remoteProject;
        }

        #region IProjectLocalStorage Members

        /// <summary>
        /// Follows LocalProjectPath, so it moves whenever New, Save or Load switch the working
        /// folder.
        /// </summary>
        public string ProjectStoragePath
        {
            get
            {
                return this.LocalProjectPath;
            }
        }

        public GeneralSettings Settings
        {
            get { return this.settings; }
        }


        /// <summary>
        /// Resolved against the current working folder; a rooted argument is returned unchanged by
        /// Path.Combine.
        /// </summary>
        public string GetAbsoluteProjectPath(string relativeProjectPath)
        {
            return Path.Combine(this.LocalProjectPath, relativeProjectPath);
        }

        #endregion

        /// <summary>
        /// New empties the target first (a whole local folder is deleted, or the temporary folder
        /// is recreated), swaps in an empty project with the services reloaded, clears the password
        /// and then saves as a new project.
        /// </summary>
        public override void New(Uri path)
        {
            this.OnNewProjectCreating();

            var con = this.remoteConnectionService.GetDefaultConnection();
            // Blocks until the disconnect request finishes before the services are unloaded.
            con.Post("Disconnect").Wait();

            // A path that is neither a file nor FTP gets no folder preparation and is handed
            // straight to Save.
            if (path.IsFile)
            {
                this.PrepareLocalProjectFolder(path, true);
            }
            else if (path.IsFtp())
            {
                this.PrepareTemporaryProjectFolder(path, true);
            }

            this.serviceController.Unload();
            this.Current = new EmptyProject();
            this.serviceController.Load();
            this.settings.ProjectPassword = "";

            this.Save(path, true);
            this.OnNewProjectCreated();
        }

        /// <summary>
        /// Raises the changing event, which may cancel; when the target differs from the current
        /// path, moves the working files; then writes the archive under a timestamped temp name,
        /// verifies it, keeps the old file as a backup and renames the new one into place.
        /// ProjectPath changes only at the end, so an exception leaves the previous path in place.
        /// </summary>
        public void Save(Uri path, bool isNewProject)
        {
            var change = (isNewProject) ? ProjectChange.Created : ProjectChange.Saving;
            var stop = false;
            OnProjectChanging(change, path, ref stop);
            if (stop)
                return;

            if (path != this.ProjectPath)
            {
                Uri projectPath = this.ProjectPath;
                // A new project, or one with no known path, is not copied from anywhere; only its
                // destination folder is prepared.
                bool replacesProject = isNewProject || projectPath == null;
                if (replacesProject && path.IsFile)
                {
                    this.PrepareLocalProjectFolder(path, false);
                    if (!isNewProject)
                        this.CreateProjectDirectories(new Uri(this.controller.Info.TemporaryProjectFolder), new Uri(this.LocalProjectPath));
                }
                else if (replacesProject && path.IsFtp())
                {
                    this.PrepareTemporaryProjectFolder(path, false);
                }
                else if (projectPath.IsFile && path.IsFile)
                {
                    this.FileToLocal(projectPath, path);
                }
                else if (projectPath.IsFile && path.IsFtp())
                {
                    this.FileToController(projectPath, path);
                }
                else if (projectPath.IsFtp() && path.IsFtp())
                {
                    this.ControllerToController(projectPath, path);
                }
                else if (projectPath.IsFtp() && path.IsFile)
                {
                    this.ControllerToFile(projectPath, path);
                }
            }

            var projectName = path.GetProjectName();
            // Temp name is the project name followed by the current time as yyMMdd_HHmmss, with no
            // extension, so it cannot clash with the fixed file name.
            var tempPath = Path.Combine(this.LocalProjectPath, string.Format("{0}{1:yyMMdd_HHmmss}", projectName, DateTime.Now));
            var fixedPath = String.Concat(Path.Combine(this.LocalProjectPath, projectName), this.ProjectExtension);
            string password = Settings.ProjectPassword;
            if (ContainsProtectedComponent)
            {
                // With protected components the component token is prefixed to the user password,
                // and this combined value is used for the archive, the token and verification
                // alike.
                password = this.componentTokenService.GetToken() + Settings.ProjectPassword;
            }

            var archive = CreateProjectFile(tempPath, password);
            archive.StoreMetaData("Profile", new ProjectProfileSettings());

            var token = this.tokenGenerator.GenerateToken(password);

            this.settings.HintPath = path == null ? null : path.LocalPath;
            this.settings.Version = new Version(1, 0);
            this.settings.ProjectName = UriExtensions.GetProjectName(path);
            archive.StoreMetaData("General", settings);
            var metaData = new ProjectFileMetaData();
            metaData.Profile = this.systemInformation.Name;
            metaData.APIVersion = this.systemInformation.ApiVersion;
            metaData.ProjectToken = token;
            archive.Save(metaData);

            try
            {
                // The written archive is reopened and checked before it replaces the existing
                // file; on failure the old file is left untouched.
                this.VerifyArchive(tempPath, password);
            }
            catch (Exception ex)
            {
                throw new Exception("The project file does not match the one on the controller: " + tempPath, ex);
            }

            if (File.Exists(fixedPath))
                File.Move(fixedPath, this.GetBackupPath(fixedPath));

            File.Move(tempPath, fixedPath);
            if (path.IsFtp())
            {
                Logger.Debug("Saving the project to the controller: {0}", path);
                this.RemoveOldProjectBackups(fixedPath, 2);
                Logger.Debug("Project saved: {0}", path);

                // The whole local working tree is uploaded, not just the archive, after old
                // backups are pruned locally.
                this.UploadProjectTree(this.LocalProjectPath, path);
            }

            this.ProjectPath = path;
            OnProjectChanged((isNewProject) ? ProjectChange.Created : ProjectChange.Saving);
        }

        public override void Save(Uri path)
        {
            Save(path, false);
        }

        /// <summary>
        /// Raises the changing event, which may cancel, then prepares the files: a controller
        /// project is downloaded into a freshly emptied temporary folder, while a local one is used
        /// in place. The archive is opened and verified before the running project is replaced.
        /// </summary>
        public override void Load(Uri path, string password)
        {
            bool stop = false;

            this.OnProjectChanging(ProjectChange.Opened, path, ref stop);
            if (stop)
                return;

            var name = path.GetProjectName();
            var previousLocalPath = this.LocalProjectPath;

            if (path.IsFtp())
            {
                this.RemoveTemporaryProjectFolder();
                this.LocalProjectPath = this.controller.Info.TemporaryProjectFolder;
                this.DownloadProject(path);
            }

            if (path.IsFile)
            {
                this.LocalProjectPath = path.LocalPath;
            }

            var archive = Path.Combine(this.LocalProjectPath, name) + this.ProjectExtension;
            // The archive path is the working folder plus the project name and extension, so a
            // missing file surfaces in VerifyProjectFile.
            IProject archivedProject = this.contentGenerator.Open(archive, password);
            try
            {
                this.VerifyProjectFile(archive, password, archivedProject);
            }
            catch
            {
                var disposable = archivedProject as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
                // The working folder goes back to the open project; a controller project is
                // downloaded again, since its temporary folder was emptied above.
                this.LocalProjectPath = previousLocalPath;
                if (path.IsFtp() && this.ProjectPath != null && this.ProjectPath.IsFtp())
                {
                    try
                    {
                        this.RemoveTemporaryProjectFolder();
                        // Restores the controller project that was open before, since its local
                        // copy was deleted at the start of this load.
                        this.DownloadProject(this.ProjectPath);
                    }
                    catch (Exception ex)
                    {
                        Logger.DebugException(IgnoredExceptionMessage, ex);
                    }
                }
                throw;
            }

            // The previous project is replaced only after verification passes, with services
            // unloaded and the connection closed first.
            this.serviceController.Unload();
            var con = this.remoteConnectionService.GetDefaultConnection();
            con.Post("Disconnect").Wait();
            this.Current = archivedProject;

            try
            {
                this.serviceController.Load();
            }
            catch (Exception)
            {
                // If the services fail to start, an empty project with default settings is
                // installed, ProjectPath is cleared and the Opened event is still raised before
                // the error is rethrown.
                this.serviceController.Unload();
                this.Current = new EmptyProject();
                this.serviceController.Load();
                this.settings = new GeneralSettings() { Version = new Version(1, 0, 0) };

                var disposable = archivedProject as IDisposable;
                if (disposable != null)
                    disposable.Dispose();

                this.ProjectPath = null;
                this.OnProjectChanged(ProjectChange.Opened);
                throw;
            }

            // Settings come from the loaded archive, but the hint path is overwritten with where
            // it was actually loaded from.
            this.settings = archivedProject.GetMetaData<GeneralSettings>("General");
            this.settings.HintPath = path.LocalPath;

            var archiveDisposable = archivedProject as IDisposable;
            if (archiveDisposable != null)
                archiveDisposable.Dispose();

            this.ProjectPath = path;
            this.OnProjectChanged(ProjectChange.Opened);
        }

        public void Dispose()
        {
            try
            {
                // Recursive delete of the temporary folder; failures such as locked files are
                // ignored on shutdown.
                Directory.Delete(this.controller.Info.TemporaryProjectFolder, true);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Leaves an empty temporary folder; when the delete fails the old contents may remain and
        /// the error is only logged.
        /// </summary>
        private void RemoveTemporaryProjectFolder()
        {
            try
            {
                if (Directory.Exists(this.controller.Info.TemporaryProjectFolder))
                    Directory.Delete(this.controller.Info.TemporaryProjectFolder, true);
                Directory.CreateDirectory(this.controller.Info.TemporaryProjectFolder);
            }
            catch (Exception ex)
            {
                Logger.DebugException(IgnoredExceptionMessage, ex);
            }
        }

        /// <summary>
        /// Only top-level *.bak files are removed; the first failure stops the remaining deletions
        /// and is logged.
        /// </summary>
        private void DeleteBackupFiles(string path)
        {
            try
            {
                string[] files = Directory.GetFiles(path, "*.bak");
                for (int index = 0; index < files.Length; index++)
                {
                    File.Delete(files[index]);
                }
            }
            catch (Exception ex)
            {
                Logger.DebugException(IgnoredExceptionMessage, ex);
            }
        }

        private Uri GetFilePath(string path)
        {
            // The hint path after the controller: prefix is appended to the
            // controller's FTP root.
            if (path.StartsWith("controller:"))
                return new Uri(this.controller.Info.FtpRootUrl + path.Substring("controller:".Length));

            // Anything without the controller prefix must be an absolute URI, otherwise the Uri
            // constructor throws.
            return new Uri(path);
        }

        /// <summary>
        /// Downloads the controller folder into the current working folder and then copies
        /// controller timestamps onto the local files.
        /// </summary>
        private void DownloadProject(Uri path)
        {
            var fileSystem = this.controller.FileSystem;
            try
            {
                var controllerPath = new ControllerFile(fileSystem.ConInfo, path.LocalPath);
                fileSystem.DownloadTree(controllerPath, this.LocalProjectPath, true, false, null);
                this.RestoreProjectTimestamps(path, this.LocalProjectPath);
            }
            catch (AuthenticationException)
            {
                // Authentication errors pass through unwrapped; every other failure becomes a
                // ProjectFileException naming the path and controller.
                throw;
            }
            catch (Exception ex)
            {
                throw new ProjectFileException(string.Format("Failed to load the project {0} from the controller {1}.", path.LocalPath, fileSystem.ConInfo.Name), ex);
            }
        }

        /// <summary>
        /// Recreates the source's directory layout in the destination, then copies every project
        /// file, overwriting existing ones, except names matching the pattern below.
        /// </summary>
        private void CopyProjectFiles(Uri source, string projectName, Uri destination)
        {
            this.CreateProjectDirectories(source, destination);

            // Matches, case-insensitively, names that are the project name followed by exactly 22
            // characters and the extension; those files are skipped.
            Regex pattern = new Regex(@"^" + Regex.Escape(projectName) + @"(.{22})" + Regex.Escape(this.ProjectExtension) + "$", RegexOptions.IgnoreCase);
            var projDirEnumerFactory = this.directoryFactoryProvider.GetFactory();

            foreach (var file in projDirEnumerFactory.GetProjectDirectoryEnumerator(source.LocalPath).GetFiles())
            {
                var fileName = Path.GetFileName(file.FullPath);
                if (pattern.IsMatch(fileName))
                    continue;
                var destFile = Path.Combine(destination.LocalPath, file.RelativePath);
                File.Copy(file.FullPath, destFile, true);
            }
        }

        /// <summary>
        /// Rejects a destination nested inside the source before creating folders, since copying
        /// into it would place the copy inside the tree being enumerated.
        /// </summary>
        private void CreateProjectDirectories(Uri source, Uri destination)
        {
            if (IsSubdirectory(source.LocalPath, destination.LocalPath))
                throw new ProjectFileException("The destination folder lies inside the project folder.");

            foreach (var dir in this.directoryFactoryProvider.GetFactory().GetProjectDirectoryEnumerator(source.LocalPath).GetDirectories())
            {
                Directory.CreateDirectory(Path.Combine(destination.LocalPath, dir.RelativePath));
            }
        }

        private void UploadProjectTree(string source, Uri destination)
        {
            var fileSystem = this.controller.FileSystem;
            // The "/Projects" root on the controller must exist for the destination before the
            // upload; either step failing throws ControllerFileSystemException.
            if (!fileSystem.EnsureRootFolderExists("/Projects", destination.LocalPath))
                throw new ControllerFileSystemException("Failed to create the project's local backup folder.");

            if (!fileSystem.UploadTree(source, new ControllerFile(fileSystem.ConInfo, destination.LocalPath), true, false, null))
                throw new ControllerFileSystemException("Failed to upload project files.");
        }

        /// <summary>
        /// Failure to fetch the project files is fatal here and stops the constructor's normal path
        /// via its outer catch.
        /// </summary>
        private void DownloadProjectBackups(Uri path, string localPath)
        {
            var fileSystem = this.controller.FileSystem;
            var regex = new Regex(".*" + Regex.Escape(this.ProjectExtension), RegexOptions.IgnoreCase);
            if (!fileSystem.DownloadTree(new ControllerFile(fileSystem.ConInfo, path.LocalPath), localPath, false, true, regex))
                throw new ControllerFileSystemException("Failed to open the project backup files.");

            this.RestoreProjectTimestamps(path, localPath);
        }

        private void RestoreProjectTimestamps(Uri path, string localPath)
        {
            var fileSystem = this.controller.FileSystem;
            var projectname = path.GetProjectName();
            var projectFile = Path.Combine(localPath, projectname + this.ProjectExtension);
            // Each backup's timestamp is parsed from its name after the project name prefix; names
            // that do not parse as yyMMdd_HHmmss keep their current times.
            foreach (var backupFile in this.GetBackupFileList(projectFile))
            {
                string fileName = Path.GetFileNameWithoutExtension(backupFile);
                var timestampString = fileName != null ? fileName.Substring(projectname.Length) : null;
                DateTime creationTime;
                if (DateTime.TryParseExact(timestampString, "yyMMdd_HHmmss", null, DateTimeStyles.None, out creationTime))
                {
                    File.SetCreationTime(backupFile, creationTime);
                    File.SetLastWriteTime(backupFile, creationTime);
                }
            }

            // The main project file takes the controller's timestamp; failure only logs a warning,
            // so the download still counts as successful.
            try
            {
                var controllerPath = new ControllerFile(fileSystem.ConInfo, ControllerFile.Combine(path.LocalPath, projectname + this.ProjectExtension));
                var lastWriteTime = fileSystem.GetTimestamp(controllerPath);
                File.SetCreationTime(projectFile, lastWriteTime);
                File.SetLastWriteTime(projectFile, lastWriteTime);
            }
            catch (Exception)
            {
                Logger.Log(LogLevel.Warn, "Project backup timestamp could not be updated for " + path.LocalPath + ".");
            }
        }

        /// <summary>
        /// Checks run in a fixed order, and the first failure throws: file present, matching
        /// profile, version, view layout, password, then the project itself.
        /// </summary>
        private void VerifyProjectFile(string path, string password, IProject project)
        {
            if (!File.Exists(path))
                throw new FileNotFoundException(string.Format(Properties.Resources.ProjectFileMissing, path));

            var metaData = this.contentGenerator.ReadMetaData(path);

            if (this.systemInformation.Name != metaData.Profile)
                throw new ProjectFileException(string.Format(Properties.Resources.IncorrectProjectType, this.systemInformation.Name, metaData.Profile));

            this.verifier.VerifyVersion(this.systemInformation, metaData, path);
            var generalSettings = project.GetMetaData<GeneralSettings>("General");
            this.verifier.VerifyView(generalSettings.LayoutMode, path);

            if (!this.contentGenerator.CheckPassword(path, password))
                throw new IncorrectProjectPasswordException();

            this.verifier.VerifyProject(project);
        }

        /// <summary>
        /// Walks up the destination's parents comparing full names. For parent C:\P and destination
        /// C:\P\A\B, B's parent A fails, then A's parent P matches, giving true; a destination
        /// equal to the parent gives false because only ancestors are compared.
        /// </summary>
        private bool IsSubdirectory(string parent, string destination)
        {
            bool isSubdirectory = false;

            var dirInfoParent = new DirectoryInfo(parent);
            var dirInfoDestination = new DirectoryInfo(destination);

            while (dirInfoDestination.Parent != null)
            {
                if (dirInfoDestination.Parent.FullName == dirInfoParent.FullName)
                {
                    isSubdirectory = true;
                    break;
                }
                else
                {
                    dirInfoDestination = dirInfoDestination.Parent;
                }
            }

            return isSubdirectory;
        }

        /// <summary>
        /// LocalProjectPath is switched first, whether or not the folder already exists or can be
        /// created.
        /// </summary>
        private void MakeLocalProjectFolder(string path)
        {
            this.LocalProjectPath = path;
            if (Directory.Exists(path))
            {
                return;
            }

            Directory.CreateDirectory(path);
        }

        private void PrepareLocalProjectFolder(Uri path, bool clear)
        {
            try
            {
                // Clearing deletes the whole target folder recursively; if it is missing or locked
                // the error is only logged and the folder is then created.
                if (clear)
                    Directory.Delete(path.LocalPath, true);
            }
            catch (Exception ex)
            {
                Logger.DebugException(IgnoredExceptionMessage, ex);
            }

            this.MakeLocalProjectFolder(path.LocalPath);
        }

        /// <summary>
        /// The path argument is not used; controller projects always work in the temporary folder.
        /// </summary>
        private void PrepareTemporaryProjectFolder(Uri path, bool clear)
        {
            if (clear)
                this.RemoveTemporaryProjectFolder();

            this.MakeLocalProjectFolder(this.controller.Info.TemporaryProjectFolder);
        }

        /// <summary>
        /// Copies from the current local folder to the new one, which then becomes the working
        /// folder.
        /// </summary>
        private void FileToLocal(Uri source, Uri destination)
        {
            this.MakeLocalProjectFolder(this.controller.Info.TemporaryProjectFolder);
            this.MakeLocalProjectFolder(destination.LocalPath);
            this.CopyProjectFiles(source, source.GetProjectName(), destination);
            this.LocalProjectPath = destination.LocalPath;
        }

        /// <summary>
        /// The temporary folder is emptied and refilled from the local project, and Save later
        /// uploads it to the controller.
        /// </summary>
        private void FileToController(Uri source, Uri destination)
        {
            this.MakeLocalProjectFolder(this.controller.Info.TemporaryProjectFolder);
            this.RemoveTemporaryProjectFolder();
            this.CopyProjectFiles(source, source.GetProjectName(), new Uri(this.controller.Info.TemporaryProjectFolder));
        }

        /// <summary>
        /// The controller project's files already sit in the temporary folder, so they are copied
        /// from there into the new local folder.
        /// </summary>
        private void ControllerToFile(Uri source, Uri destination)
        {
            this.MakeLocalProjectFolder(destination.LocalPath);
            this.CopyProjectFiles(new Uri(this.controller.Info.TemporaryProjectFolder), source.GetProjectName(), destination);
        }

        /// <summary>
        /// The downloaded files are reused as they are; only .bak files are dropped before Save
        /// uploads the tree to the new controller path.
        /// </summary>
        private void ControllerToController(Uri source, Uri destination)
        {
            this.MakeLocalProjectFolder(this.controller.Info.TemporaryProjectFolder);
            this.DeleteBackupFiles(this.controller.Info.TemporaryProjectFolder);
        }
    }
}
