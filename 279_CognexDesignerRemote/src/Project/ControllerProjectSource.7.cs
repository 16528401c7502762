/*
 * Keeps a project that runs on a remote controller while it is edited in a local temporary folder.
 * New, Load, Save and Export move project files between that folder, a single packed project file
 * (stored locally or over FTP) and the controller. Around each swap of the current project they
 * disconnect and reconnect the default remote connection and unload and reload the application
 * services. The controllerProjectPath field holds the project path last sent to or read from the
 * controller: Attach captures it, PassProjectPath updates it, and the connection handlers compare
 * it with the controller's report to raise UnexpectedProjectChange. The settings field holds the
 * general settings written into each saved project and replaced on load.
 */
namespace Cognex.Designer.Remote.Project
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Implementation;
    using Cognex.Designer.Implementation.Project;
    using Cognex.Designer.Remote.FileSystem;
    using Cognex.Designer.Remote.Communication;
    using Cognex.Designer.Remote.ControllerServices;
    using Cognex.Designer.Remote.Internal;
    using Cognex.Designer.Remote.Properties;
    using Cognex.Designer.Utils;
    using Cognex.Designer.Utils.Operations;
    using Cognex.Diagnostics.Logging;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Security.Authentication;
    using System.Threading.Tasks;
    using System.Composition;
    using CoreResources = Cognex.Designer.Core.Properties.Resources;

    /// <summary>
    /// Shared makes the composition container hand the same instance to every importer of any of
    /// these exported contracts.
    /// </summary>
    [Export(typeof(IProjectSource))]
    [Shared]
    [Export(typeof(IGeneralProjectSettings))]
    [Export(typeof(IRemoteChangeSupportingProjectSource))]
    [Export(typeof(IProjectLocalStorage))]
    [Export(typeof(IExportableProjectSource))]
    internal class ControllerProjectSource : ProjectSourceBase, IProjectLocalStorage, IGeneralProjectSettings, IExportableProjectSource, IRemoteChangeSupportingProjectSource, IDisposable
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(ControllerProjectSource));
        /// <inheritdoc/>
        public string ProjectStoragePath => LocalProjectPath;

        /// <inheritdoc/>
        public GeneralSettings Settings { get { return settings; } }

        /// <inheritdoc/>
        public event EventHandler UnexpectedProjectChange;

        /// <summary>
        /// Gets a value indicating whether the project has changed by any other means than through <see cref="ProjectSourceBase.Save(System.Uri)"/>.
        /// </summary>
        public bool IsProjectUnexpectedlyChanged
        {
            get { return isProjectUnexpectedlyChanged; }
            private set { isProjectUnexpectedlyChanged = value; }
        }

        /// <inheritdoc/>
        public string GetAbsoluteProjectPath(string relativeProjectPath)
        {
            // Path.Combine returns relativeProjectPath alone when it is rooted; otherwise, for
            // example, "C:\work" and "a.bin" give "C:\work\a.bin".
            return Path.Combine(LocalProjectPath, relativeProjectPath);
        }

        /// <inheritdoc/>
        public override void New(Uri path)
        {
            base.OnNewProjectCreating();
            // A failed disconnect is ignored, so a new project can start when no session was open;
            // a failed connect is not caught and leaves New before the folder is prepared.
            try
            {
                Task<object> disconnectTask = remoteConnectionService.GetDefaultConnection().Post("RemoteRpcService.Disconnect");
                disconnectTask.Wait();
            }
            catch (Exception)
            {
            }

            Task<object> connectTask = remoteConnectionService.GetDefaultConnection().Post("RemoteRpcService.Connect");
            connectTask.Wait();
            // Empties the temporary folder so the new project starts without files left from a
            // previous one.
            PrepareTemporaryProjectFolder();
            applicationServiceController.Unload();
            // Services are unloaded before Current is replaced and loaded afterwards, so they
            // attach to the new empty project.
            base.Current = new EmptyProject();
            applicationServiceController.Load();

            // Empty unsaved project
            settings.ProjectPassword = "";
            // The settings flag and the base flag are both set, so the written file and the source
            // agree that nothing has been saved yet.
            settings.IsTemporary = true;
            base.IsTemporary = true;

            // ProjectNew can be cancelled by a Changing handler; OnNewProjectCreated is still
            // raised after a cancelled ProjectNew.
            ProjectNew(path);
            base.OnNewProjectCreated();
        }

        /// <inheritdoc/>
        public void Export(Uri path)
        {
            // We have to preserve the state of the IsTemporary flag when the project is exported
            bool preserveTemporaryState = settings.IsTemporary;
            // Export writes the file as non-temporary but leaves ProjectPath, base.IsTemporary and
            // the controller path as they were, unlike Save.
            settings.IsTemporary = false;
            try
            {
                ProjectSave(path);
            }
            catch
            {
                throw;
            }
            finally
            {
                // Runs even when ProjectSave throws, so the in-memory flag always returns to its
                // earlier value.
                settings.IsTemporary = preserveTemporaryState;
            }
        }

        /// <inheritdoc/>
        public override void Save(Uri path)
        {
            // Saving is raised before the cancellable Changing notification, so listeners see
            // Saving even when the save is then cancelled.
            base.OnProjectChanged(ProjectChange.Saving);
            bool cancel = false;
            base.OnProjectChanging(ProjectChange.Save, path, ref cancel);
            if (cancel)
            {
                return;
            }

            // No longer a temporary project
            settings.IsTemporary = false;
            // The returned id is a fresh GUID that becomes the project path reported to the
            // controller.
            string projectId = ProjectSave(path);
            // FTP locations are kept as given; any other path is rebuilt from its LocalPath.
            ProjectPath = path.IsFtp() ? path : new Uri(path?.LocalPath);
            base.IsTemporary = settings.IsTemporary;

            // Pass along the new project location
            PassProjectPath(projectId);
            base.OnProjectChanged(ProjectChange.Save);
        }

        /// <inheritdoc/>
        public override void Load(Uri path, string password, bool loadAsTemporary = false)
        {
            // Two progress steps of equal weight: retrieving the file, then opening and verifying
            // it.
            StepDescriptor readingStep = new StepDescriptor(CoreResources.ReadingProjectFile, (OperationTime)100);
            StepDescriptor loadingPartsStep = new StepDescriptor(CoreResources.LoadingProjectFileParts, (OperationTime)100);
            using (var loadScope = progressScopeProvider.CreateScope(CoreResources.LoadingJobFile, new[] { readingStep, loadingPartsStep }))
            {
                loadScope.TransitionToStep(readingStep);
                bool cancel = false;
                // On cancel, nothing has been touched yet: the folder, the connection and Current
                // are all unchanged.
                base.OnProjectChanging(ProjectChange.Load, path, ref cancel);
                if (cancel)
                {
                    return;
                }

                string projectName = path.GetProjectName();
                // The wiped temporary folder becomes the workspace, so afterwards it holds only
                // the retrieved files. RenameRetrievedProjectFile depends on that to find exactly
                // one project file.
                PrepareTemporaryProjectFolder();
                LocalProjectPath = controllerInfo.Info.TemporaryProjectFolder;

                Stopwatch loadTime = new Stopwatch();
                loadTime.Start();
                Uri uri = new Uri(LocalProjectPath);
                // Returns the folder name taken from the packed file, or null when the path is
                // neither an existing local file nor FTP.
                string projectFolder = ProjectLoadPrepare(path, uri);
                loadTime.Stop();
                Logger.Info(string.Format("Retrieved project in {0} ms", loadTime.ElapsedMilliseconds));

                string projectFile = Path.Combine(LocalProjectPath, projectName) + ProjectExtension;
                // The single retrieved project file is renamed to the name derived from the load
                // path, so it can be opened at projectFile.
                RenameRetrievedProjectFile(uri, projectFile, path.LocalPath);
                IProject project = projectSourceProvider.Open(projectFile, password);

                loadScope.TransitionToStep(loadingPartsStep);
                try
                {
                    // A verification failure disposes the opened project and rethrows while
                    // Current and the services are still unchanged.
                    VerifyProject(projectFile, password, project);
                }
                catch
                {
                    (project as IDisposable)?.Dispose();
                    throw;
                }

                // Services are stopped before the connection is cycled and Current is replaced, so
                // they never run against a half-switched project.
                applicationServiceController.Unload();
                try
                {
                    Task<object> disconnectTask = remoteConnectionService.GetDefaultConnection().Post("RemoteRpcService.Disconnect");
                    disconnectTask.Wait();
                }
                catch (Exception)
                {
                }

                base.Current = project;
                try
                {
                    // If the reconnect or the service load fails, the source falls back to an
                    // empty project with default settings and no ProjectPath. It raises Load so
                    // listeners see that state, then rethrows.
                    Task<object> connectTask = remoteConnectionService.GetDefaultConnection().Post("RemoteRpcService.Connect");
                    connectTask.Wait();
                    applicationServiceController.Load();
                }
                catch (Exception)
                {
                    applicationServiceController.Unload();
                    base.Current = new EmptyProject();
                    applicationServiceController.Load();
                    settings = new GeneralSettings { Version = new Version(1, 0, 0) };
                    (project as IDisposable)?.Dispose();
                    ProjectPath = null;
                    base.OnProjectChanged(ProjectChange.Load);
                    throw;
                }

                // The controller is told the folder name taken from the packed file, and
                // controllerProjectPath follows it when the post succeeds.
                PassProjectPath(projectFolder);
                // Settings are replaced by the ones stored in the loaded project; loadAsTemporary
                // can only force the flag to true, never clear it.
                settings = project.GetMetaData<GeneralSettings>("GeneralSettings");

                if (loadAsTemporary)
                {
                    settings.IsTemporary = true;
                }

                // HintPath records where this project was loaded from.
                settings.HintPath = path.LocalPath;
                base.IsTemporary = settings.IsTemporary;
                (project as IDisposable)?.Dispose();
                ProjectPath = path;
                base.OnProjectChanged(ProjectChange.Load);
            }
        }

        /// <summary>
        /// After a reconnect, an unchanged controller path re-registers the project-name listener;
        /// a changed path is treated as an unexpected change instead.
        /// </summary>
        private void DefaultConnectionRestored(object sender, EventArgs e)
        {
            if (IsControllerProjectUnchanged())
            {
                remoteConnectionService.GetDefaultConnection().AddListener("EngineService.ProjectName", OnProjectNameResponseReceived, false).Wait();
            }
            else
            {
                HandleUnexpectedProjectChange();
            }
        }

        /// <summary>
        /// Every project-name notification checks again whether the controller still reports the
        /// expected project path.
        /// </summary>
        private void OnProjectNameResponseReceived(object sender, EventArgs e)
        {
            if (!IsControllerProjectUnchanged())
            {
                HandleUnexpectedProjectChange();
            }
        }

        /// <summary>
        /// Asks the controller for its current project path and compares it with
        /// controllerProjectPath; a null result compares as null.
        /// </summary>
        private bool IsControllerProjectUnchanged()
        {
            try
            {
                Task<object> getProjectTask = remoteConnectionService.GetDefaultConnection().Get("RemoteRpcService.GetProjectPath");
                object result = getProjectTask.Result;
                string currentProjectPath = (result == null) ? null : result.ToString();
                Logger.Trace("Controller project path: " + currentProjectPath + ", expected project path: " + controllerProjectPath);
                return controllerProjectPath == currentProjectPath;
            }
            catch
            {
                // Any communication failure counts as unchanged, so a lost connection alone never
                // raises UnexpectedProjectChange.
                return true;
            }
        }

        /// <summary>
        /// Unhooks both detection paths first, so one change is reported once; then stops the
        /// services and raises the event.
        /// </summary>
        private void HandleUnexpectedProjectChange()
        {
            remoteConnectionService.DefaultConnectionRestored -= DefaultConnectionRestored;
            Task<object> removeListenerTask = remoteConnectionService.GetDefaultConnection().RemoveListener("EngineService.ProjectName", OnProjectNameResponseReceived);
            removeListenerTask.Wait();
            applicationServiceController.StopServices();
            OnUnexpectedProjectChange();
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            // Dispose never throws: failing to delete the temporary folder is ignored.
            try
            {
                // Delete the temporary project folder if it exists.
                if (Directory.Exists(controllerInfo.Info.TemporaryProjectFolder))
                {
                    Directory.Delete(controllerInfo.Info.TemporaryProjectFolder, true);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <inheritdoc/>
        public override void Attach()
        {
            // Captures the controller's current path as the expected one; on failure the previous
            // value is kept.
            try
            {
                // Remember the project path the controller currently reports
                Task<object> getProjectTask = remoteConnectionService.GetDefaultConnection().Get("RemoteRpcService.GetProjectPath");
                object result = getProjectTask.Result;
                controllerProjectPath = (result == null) ? null : result.ToString();
            }
            catch
            {
            }

            base.Attach();
        }

        /// <summary>
        /// Top-level files are deleted first so files from an earlier project name are not packed.
        /// A fresh project file is written, then packed with a new GUID as id.
        /// </summary>
        private string ProjectSave(Uri path)
        {
            DeleteSourceFilesFromFolder(new Uri(LocalProjectPath).LocalPath);
            string projectId = CreateUniqueName("N");
            SaveTemporaryProjectFile(path);

            // Create the single project file based on location of path
            if (path.IsFtp())
            {
                CreateRemoteProjectFile(projectId, path);
            }
            else
            {
                CreateLocalProjectFile(projectId, path);
            }

            return projectId;
        }

        /// <summary>
        /// Format "N" gives 32 hex digits without hyphens.
        /// </summary>
        private string CreateUniqueName(string format = "N")
        {
            return Guid.NewGuid().ToString(format);
        }

        private void ProjectNew(Uri path)
        {
            bool cancel = false;
            base.OnProjectChanging(ProjectChange.New, path, ref cancel);
            if (cancel)
            {
                return;
            }

            // Same cleanup and write as in a save, but nothing is packed; only the temporary
            // folder holds the new project.
            DeleteSourceFilesFromFolder(new Uri(LocalProjectPath).LocalPath);
            SaveTemporaryProjectFile(path);
            ProjectPath = path.IsFtp() ? path : new Uri(path?.LocalPath);

            // A random name is sent as the controller's project path, so a later Attach or check
            // compares against this value.
            string name = CreateUniqueName("N");
            PassProjectPath(name);

            // Project "data" has changed from last save (even if it was not "saved") 
            base.OnProjectChanged(ProjectChange.New);
        }

        /// <summary>
        /// Writes the project file into LocalProjectPath under the name derived from the target
        /// path. As a side effect it updates HintPath, Version and ProjectName in the shared
        /// settings.
        /// </summary>
        private void SaveTemporaryProjectFile(Uri path)
        {
            string projectName = path.GetProjectName();
            string projectFile = Path.Combine(LocalProjectPath, projectName) + ProjectExtension;
            settings.HintPath = path?.LocalPath;
            settings.Version = new Version(1, 0);
            settings.ProjectName = path.GetProjectName();
            string password = GetProjectPassword();
            WriteProjectFile(projectFile, password, settings);
        }

        /// <summary>
        /// With protected components the token is prefixed to the user password: password "abc" and
        /// token "T" give "Tabc". Otherwise the plain password is used.
        /// </summary>
        private string GetProjectPassword()
        {
            string password = Settings.ProjectPassword;
            if (ContainsProtectedComponent)
            {
                password = protectionTokenProvider.GetToken() + Settings.ProjectPassword;
            }

            return password;
        }

        /// <summary>
        /// Stores default profile settings and the general settings, then saves with file metadata:
        /// profile name, API version and a token derived from the password. It reopens the archive
        /// to check it.
        /// </summary>
        private void WriteProjectFile(string projectFile, string password, GeneralSettings generalSettings)
        {
            IWriteableProject project = CreateProjectFile(projectFile, password);
            project.StoreMetaData<ProjectProfileSettings>("ProjectProfileSettings", new ProjectProfileSettings());
            string projectToken = PasswordGenerator.GenerateToken(password);
            project.StoreMetaData<GeneralSettings>("GeneralSettings", generalSettings);

            ProjectFileMetaData metaData = new ProjectFileMetaData();
            metaData.Profile = systemInformation.Name;
            metaData.APIVersion = systemInformation.ApiVersion;
            metaData.ProjectToken = projectToken;
            project.Save(metaData);

            try
            {
                VerifyArchive(projectFile, password);
            }
            catch (Exception e)
            {
                // A failed check is wrapped with the file path appended to the message, keeping
                // the cause as inner exception.
                throw new Exception(Resources.FailedToVerifySavedTempProjectFile + projectFile, e);
            }
        }

        /// <summary>
        /// The packed file is built beside the target with ".tmp" appended, for example
        /// "C:\work\cell" becomes "C:\work\cell.tmp". An existing target is deleted only after the
        /// new archive exists.
        /// </summary>
        private void CreateLocalProjectFile(string projectId, Uri path)
        {
            Stopwatch transferTime = new Stopwatch();
            transferTime.Start();

            string tempProjectFile = Path.Combine(path?.LocalPath) + ".tmp";
            SingleProjectFileCreator.CreateSingleProjectFile(tempProjectFile, LocalProjectPath, projectId);

            // Replace the existing project file
            if (File.Exists(path?.LocalPath))
            {
                File.Delete(path?.LocalPath);
            }

            File.Move(tempProjectFile, path?.LocalPath);
            transferTime.Stop();
            Logger.Info(string.Format("Saved project in {0} ms", transferTime.ElapsedMilliseconds));
        }

        /// <summary>
        /// The packed file is built in the parent of the temporary folder, named after the project,
        /// and then uploaded to the path given by the FTP Uri.
        /// </summary>
        private void CreateRemoteProjectFile(string projectId, Uri path)
        {
            string localProjectFile = Path.Combine(Directory.GetParent(LocalProjectPath).FullName, path.GetProjectName());
            SingleProjectFileCreator.CreateSingleProjectFile(localProjectFile, LocalProjectPath, projectId);
            Logger.Debug("Uploading project file {0} to the controller", path);
            SendProjectFileToController(path, localProjectFile);
        }

        /// <summary>
        /// A null path is sent as an empty string. controllerProjectPath changes only after the
        /// post succeeds; failures are ignored and the old expected path stays.
        /// </summary>
        private void PassProjectPath(string projectPath)
        {
            try
            {
                remoteConnectionService.GetDefaultConnection().Post("RemoteRpcService.SetProjectPath", projectPath ?? "").Wait();
                controllerProjectPath = projectPath;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Zero or several files with the project extension make the folder invalid; with exactly
        /// one, it is moved only when its name differs.
        /// </summary>
        private void RenameRetrievedProjectFile(Uri projectFolder, string projectFile, string originalProjectFile)
        {
            string[] files = Directory.GetFiles(projectFolder.LocalPath, "*" + ProjectExtension);
            if (files.Count() != 1)
            {
                Logger.Trace("Expected exactly one project file when loading " + originalProjectFile);
                throw new ProjectFileException(Resources.InvalidJobFile);
            }

            string retrievedProjectFile = files.First();
            if (retrievedProjectFile != projectFile)
            {
                File.Move(retrievedProjectFile, projectFile);
            }
        }

        /// <summary>
        /// Recreates the folder empty; failures are only logged, so callers continue with whatever
        /// folder state remains.
        /// </summary>
        private void PrepareTemporaryProjectFolder()
        {
            try
            {
                if (Directory.Exists(controllerInfo.Info.TemporaryProjectFolder))
                {
                    Directory.Delete(controllerInfo.Info.TemporaryProjectFolder, true);
                }

                Directory.CreateDirectory(controllerInfo.Info.TemporaryProjectFolder);
            }
            catch (Exception e)
            {
                Logger.DebugException("Failed to prepare the temporary project folder", e);
            }
        }

        /// <summary>
        /// Deletes only top-level files; subfolders and their contents stay. Errors stop the loop
        /// and are logged.
        /// </summary>
        private void DeleteSourceFilesFromFolder(string folder)
        {
            try
            {
                string[] folderFiles = Directory.GetFiles(folder, "*");
                for (int i = 0; i < folderFiles.Length; i++)
                {
                    File.Delete(folderFiles[i]);
                }
            }
            catch (Exception e)
            {
                Logger.DebugException("Failed to clean up the temporary project files", e);
            }
        }

        /// <summary>
        /// Returns on a successful download. A false result or any exception other than an
        /// authentication failure becomes a ProjectFileException; the inner exception is null when
        /// the download only returned false.
        /// </summary>
        private void DownloadProjectFileFromController(Uri sourceProjFile, Uri destination)
        {
            IControllerFileSystem fs = controllerInfo.FileSystem;
            Exception error = null;
            try
            {
                ControllerFile controllerFile = new ControllerFile(fs.ConInfo, sourceProjFile.LocalPath);
                if (fs.DownloadFile(controllerFile.Path, destination.LocalPath, true, null))
                {
                    return;
                }
            }
            catch (AuthenticationException)
            {
                // Throw the authentication exception so that our http client can insert the proper prompts
                throw;
            }
            catch (Exception e)
            {
                error = e;
            }

            throw new ProjectFileException(string.Format("Failed to transfer project file {0} from controller {1}", sourceProjFile.LocalPath, fs.ConInfo.Name), error);
        }

        /// <summary>
        /// A false result from the upload becomes a ControllerFileSystemException.
        /// </summary>
        private void SendProjectFileToController(Uri sourceProjFile, string localLocation)
        {
            var controller = controllerInfo.FileSystem;
            if (!controller.Upload(localLocation, new ControllerFile(controller.ConInfo, sourceProjFile.LocalPath), true, null))
            {
                throw new ControllerFileSystemException("Transferring the project file to the controller failed");
            }
        }

        /// <summary>
        /// Unpacks the packed project file into the workspace, downloading it first when it is
        /// remote, and returns the folder name read from the packed file.
        /// </summary>
        private string ProjectLoadPrepare(Uri projectFile, Uri workspace)
        {
            ControllerProjectSource.ProjectLocation location = GetProjectLocation(projectFile);

            string projectFolder = null;

            switch (location)
            {
                case ProjectLocation.Remote:
                    // Download the project file from controller and retrieve from single project file.
                    string downloadedFile = Path.Combine(temporaryPathProvider.TempPath, projectFile.GetProjectName());
                    DownloadProjectFileFromController(projectFile, new Uri(downloadedFile));
                    projectFolder = SingleProjectFileCreator.RetrieveProjectFromSingleFile(downloadedFile, workspace.LocalPath);
                    break;
                case ProjectLocation.Local:
                    // Retrieve the project from a single file and relocate to workspace
                    projectFolder = SingleProjectFileCreator.RetrieveProjectFromSingleFile(projectFile.LocalPath, workspace.LocalPath);
                    break;
                default:
                    // With an Empty location nothing is unpacked and null is returned; the later
                    // rename then fails because no project file is found.
                    Logger.Debug(string.Format("No project file found at {0}", projectFile));
                    break;
            }

            return projectFolder;
        }

        /// <summary>
        /// An existing local file wins over FTP; a file Uri whose file does not exist is classed as
        /// Empty, not Remote.
        /// </summary>
        private ProjectLocation GetProjectLocation(Uri projectFile)
        {
            if (projectFile == null)
            {
                return ProjectLocation.Empty;
            }
            if (projectFile.IsFile && File.Exists(projectFile.LocalPath))
            {
                return ProjectLocation.Local;
            }
            if (projectFile.IsFtp())
            {
                return ProjectLocation.Remote;
            }

            return ProjectLocation.Empty;
        }

        /// <summary>
        /// Checks run in this order: the file exists, the profile matches this system, the version
        /// is accepted, the password is right, then the layout mode and project content are
        /// allowed. The first failure throws.
        /// </summary>
        private void VerifyProject(string projectFile, string password, IProject project)
        {
            if (!File.Exists(projectFile))
            {
                throw new FileNotFoundException(string.Format(Resources.JobFileMissing, projectFile));
            }

            ProjectFileMetaData projectfileMeta = projectSourceProvider.ReadMetaData(projectFile) as ProjectFileMetaData;

            // Verify Profile
            if (systemInformation.Name != projectfileMeta.Profile)
            {
                throw new ProjectFileException(string.Format(Resources.IncorrectJobType, systemInformation.Name, projectfileMeta.Profile));
            }

            // Verify Project Version
            projectFileOpenVerifier.VerifyVersion(systemInformation, projectfileMeta, projectFile);

            if (!projectSourceProvider.CheckPassword(projectFile, password))
            {
                throw new IncorrectProjectPasswordException();
            }

            GeneralSettings generalSettings = project.GetMetaData<GeneralSettings>("GeneralSettings");

            // Verify locked features
            projectFileOpenVerifier.VerifyView(generalSettings.LayoutMode, projectFile);
            projectFileOpenVerifier.VerifyProject(project);
        }

        private enum ProjectLocation
        {
            Local,
            Remote,
            Empty
        }

        private IApplicationServiceController applicationServiceController;
        private IRemoteConnectionService remoteConnectionService;
        private IProgressScopeProvider progressScopeProvider;
        private IProjectFileFactory projectSourceProvider;
        private IActiveController controllerInfo;
        private ISingleProjectFileCreator SingleProjectFileCreator;
        private PasswordGenerator PasswordGenerator;
        private IProjectTokenProvider protectionTokenProvider;
        private ISystemInformation systemInformation;
        private ITemporaryPathProvider temporaryPathProvider;
        private IProjectFileOpenVerifier projectFileOpenVerifier;
        /// <summary>
        /// General settings of the current project; replaced on load and changed in place by new,
        /// save and export.
        /// </summary>
        private GeneralSettings settings;
        /// <summary>
        /// Project path the controller is expected to report; compared by
        /// IsControllerProjectUnchanged.
        /// </summary>
        private string controllerProjectPath;

        private bool isProjectUnexpectedlyChanged = false;

        /// <summary>
        /// Raises the <see cref="UnexpectedProjectChange"/> event.
        /// </summary>
        protected virtual void OnUnexpectedProjectChange()
        {
            // The flag is set before the handlers run so they can read it. The delegate is copied
            // to a local so an unsubscribe between the null check and the call cannot cause a null
            // invocation.
            this.IsProjectUnexpectedlyChanged = true;
            var @event = this.UnexpectedProjectChange;
            if (@event != null)
            {
                @event(this, EventArgs.Empty);
            }
        }
    }
}
