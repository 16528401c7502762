/*
 * Keeps the project that is open against a connected controller, staging it as files in the
 * controller's temporary project folder and packing or unpacking it as a single archive that lives
 * either on the local disk or on the controller over FTP. New, Load and Save each clear or refill
 * that folder, write or read the staged project file through the project file factory, and then
 * post a job token to the remote connection so the controller and this object agree on which job
 * is loaded. The last token posted successfully is kept and compared with the controller's
 * loaded-job token when the connection is restored or a filename-selected event arrives; a
 * mismatch unsubscribes the handlers, stops application services and raises
 * UnexpectedProjectChange. Settings is null until New or Load has run, and the save paths read it,
 * so one of those must come first.
 */
using System;
using System.IO;
using System.Linq;
using System.Composition;
using System.Diagnostics;
using System.Security.Authentication;
using Cognex.Designer.Implementation;
using Cognex.Designer.Implementation.Project;
using Cognex.Designer.Remote.Interfaces;
using Cognex.Designer.Utils;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Serialization;
using Cognex.Designer.Remote.FileSystem;
using Cognex.Designer.Remote.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Remote.Properties;
using Cognex.Designer.Utils.Operations;
using CoreResources = Cognex.Designer.Core.Properties.Resources;

namespace Cognex.Designer.Remote.Project
{
    using Resources = Cognex.Designer.Remote.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Exported through MEF under five contracts and marked Shared, so every importer of any of
    /// these interfaces receives the same instance and therefore the same open project and token
    /// state.
    /// </summary>
    [Export(typeof(IProjectSource))]
    [Export(typeof(IExportableProjectSource))]
    [Export(typeof(IProjectLocalStorage))]
    [Export(typeof(IGeneralProjectSettings))]
    [Export(typeof(IRemoteChangeSupportingProjectSource))]
    [Shared]
    class ControllerProjectSource : ProjectSourceBase, IProjectLocalStorage, IGeneralProjectSettings, IExportableProjectSource, IRemoteChangeSupportingProjectSource
    {

        #region Type Fields

        /// <summary>
        /// Receives the timing messages for archive retrieval and packing, and the cleanup failures
        /// that are logged at debug level instead of thrown.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetLogger(typeof (ControllerProjectSource));
        #endregion

        #region Instance Fields

        /// <summary>
        /// These imports are set during composition and used without null checks, so every method
        /// assumes composition has completed.
        /// </summary>
        [Import] private IRemoteConnectionService _remoteService;
        [Import] private IActiveController _activeController;
        [Import] private IApplicationServiceController _applicationServiceController;
        [Import] private IProgressScopeProvider _progressScopeProvider;
        [Import] private IProjectFileFactory _projectFileFactory;
        [Import] private ISingleProjectFileCreator _singleProjectFileCreator;
        [Import] private ITokenGenerator _tokenGenerator;
        [Import] private ITokenProvider _tokenProvider;
        [Import] private IProjectFileOpenVerifier _projectFileOpenVerifier;
        [Import] private ISystemInformation _systemInformation;
        [Import] private ITemporaryPathProvider _temporaryPathProvider;

        /// <summary>
        /// Job token this side believes the controller has loaded; set by Attach from the
        /// controller and by UpdateActiveJobToken only after a successful post, and compared in
        /// IsRemoteActiveProjectTargetAppPRoject.
        /// </summary>
        private string _remoteAppToken;
        /// <summary>
        /// Settings of the open job; null until New creates them or Load reads them from the
        /// project metadata, and replaced by a fresh version 1.0.0 instance when Load rolls back.
        /// </summary>
        private GeneralSettings _settings;
        #endregion

        #region Implementation of IProjectSource

        /// <summary>
        /// Creates an empty project identified by the provided path.
        /// </summary>
        /// <param name="path">The project path.</param>
        public override void New(Uri path)
        {
            OnNewProjectCreating();
            // The compatibility post is best effort: any failure, including one surfaced by Wait,
            // is discarded and creation continues.
            try
            {
                _remoteService.GetDefaultConnection().Post(Resources.SetControllerProjectCompatibility).Wait();
            }
            catch (Exception)
            {
            }
            // Unlike the compatibility post, a failure of this notification propagates and aborts
            // New before the staging folder is reset.
            _remoteService.GetDefaultConnection().Post(Resources.NotifySoftwareUiOfJobLoaded).Wait();
            // Deletes and recreates the controller's temporary project folder so the new project
            // starts from an empty staging directory.
            ResetServices();
            // Services are unloaded before Current changes and loaded again afterwards, so they
            // attach to the project that is current.
            _applicationServiceController.Unload();
            Current = new EmptyProject();
            _applicationServiceController.Load();

            // Existing settings are reused, so fields other than the password, the temporary flag
            // and those SaveAsTemp rewrites carry over from the previous project.
            if (_settings == null)
                _settings = new GeneralSettings();
            Settings.ProjectPassword = string.Empty;
            Settings.IsTemporary = true;
            IsTemporary = true;
            // Writes the empty project as the staged project file, sets ProjectPath and posts a
            // fresh token; a ProjectChanging handler can cancel this step, while New still raises
            // its created notification.
            LoadPath(path);
            OnNewProjectCreated();
        }

        /// <summary>
        /// Exports the current job to the specified location and then restore the temporary state.
        /// </summary>
        /// <param name="path">The path to export to. (required)</param>
        public void Export(Uri path)
        {
            // The temporary flag is cleared only while writing, so the exported archive's settings
            // are marked non-temporary while the open project keeps its state; the finally
            // restores the flag even when writing throws.
            bool isTemporary = Settings.IsTemporary;
            Settings.IsTemporary = false;
            try
            {
                // The returned token is not posted, so the controller keeps the job token of the
                // project as it was before the export.
                SaveToArchiveFile(path);
            }
            finally
            {
                Settings.IsTemporary = isTemporary;
            }
        }
        
        /// <summary>
        /// Saves the project to the specified path.
        /// </summary>
        /// <param name="path">The path.</param>
        public override void Save(Uri path)
        {
            bool handled = false;
            // A ProjectChanging handler can set handled to cancel the save after ProjectSaving has
            // already been announced; in that case nothing is written and no ProjectSaved follows.
            OnProjectChanged(ProjectChange.ProjectSaving);
            OnProjectChanging(ProjectChange.ProjectSaved, path, ref handled);
            if (handled)
            {
                return;
            }

            // A saved project is never temporary; the cleared flag is written into the archive by
            // SaveAsTemp.
            Settings.IsTemporary = false;

            var jobToken = SaveToArchiveFile(path);

            // FTP paths are kept as given; any other path is rebuilt from its local path.
            ProjectPath = path.IsFtp() ? path : new Uri(path?.LocalPath);
            IsTemporary = Settings.IsTemporary;

            // The token is posted after the archive exists, so the controller learns the same
            // token that was packed into the saved file.
            UpdateActiveJobToken(jobToken);

            OnProjectChanged(ProjectChange.ProjectSaved);
        }

        /// <summary>
        /// Opens the specified project.
        /// </summary>
        /// <param name="path">The path. If the FTP the file is downloaded first.</param>
        /// <param name="password">The password.</param>
        /// <param name="loadAsTemporary">Indicates if the project should be loaded as temporary.</param>
        /// <exception cref="System.IO.FileNotFoundException">Thrown if the project file if not accessible.</exception>
        /// <exception cref="Implementation.IncorrectProjectPasswordException">Thrown if the project was created with a password and
        /// the provided password is incorrect</exception>
        public override void Load(Uri path, string password, bool loadAsTemporary = false)
        {
            // Two equally weighted progress steps: reading the archive into the staging folder,
            // then opening and verifying the project.
            StepDescriptor projectFileOperation = new StepDescriptor(CoreResources.ReadingProjectFile, 100);
            StepDescriptor projectFilesOperation = new StepDescriptor(CoreResources.LoadingProjectFileParts, 100);
            using (ISteppedScope scope = _progressScopeProvider.CreateScope(CoreResources.LoadingJobFile, new[] { projectFileOperation, projectFilesOperation }))
            {
                scope.TransitionToStep(projectFileOperation);

                bool handled = false;
                // Cancelling here returns before the staging folder is touched, leaving the
                // current project in place.
                OnProjectChanging(ProjectChange.ProjectLoaded, path, ref handled);
                if (handled)
                {
                    return;
                }

                var projectName = path.GetProjectName();
                ResetServices();
                // Staging happens in the controller's temporary project folder, which
                // ResetServices has just emptied and recreated.
                LocalProjectPath = _activeController.Info.TemporaryProjectFolder;

                // The stopwatch measures only the download and unpacking, not opening or
                // verification.
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();

                var localPath = new Uri(LocalProjectPath);
                // Unpacks a local archive, or downloads an FTP one and then unpacks it, returning
                // the token stored in it; an unrecognized path yields a null token and unpacks
                // nothing, so the file count check below normally fails.
                string jobToken = RetrieveProjectFile(path, localPath);

                stopwatch.Stop();
                Logger.Info(string.Format(Resources.RetrievingProjectFileTookFormat, stopwatch.ElapsedMilliseconds));

                // Expected name of the staged project file: if GetProjectName returns Line1, it is
                // the staging folder joined with Line1 plus the project extension.
                var jobFilePathInController = Path.Combine(LocalProjectPath, projectName) + base.ProjectExtension;

                // Renames the single unpacked project file to that expected name, so an archive
                // whose inner file was named differently still opens.
                MoveJobFileIfNeeded(localPath, jobFilePathInController, path.LocalPath);

                var project = _projectFileFactory.Open(jobFilePathInController, password);

                scope.TransitionToStep(projectFilesOperation);

                // On any verification failure the opened project is disposed when it supports
                // IDisposable and the original exception is rethrown; Current and the services are
                // still untouched at this point.
                try
                {
                    VerifyProjectFile(jobFilePathInController, password, project);
                }
                catch
                {
                    var p = project as IDisposable;
                    if (p is null)
                    {
                        throw;
                    }

                    p.Dispose();

                    throw;
                }

                // Services are unloaded before Current is swapped, matching the order used in New.
                _applicationServiceController.Unload();
                try
                {
                    _remoteService.GetDefaultConnection().Post(Resources.SetControllerProjectCompatibility).Wait();
                }
                catch (Exception)
                {
                }

                // From here the new project is current; a failure while notifying the controller
                // or loading services rolls back to an empty project.
                base.Current = project;
                try
                {
                    _remoteService.GetDefaultConnection().Post(Resources.NotifySoftwareUiOfJobLoaded).Wait();
                    _applicationServiceController.Load();
                }
                catch (Exception)
                {
                    // Rollback reloads services on an empty project, replaces settings with a
                    // fresh version 1.0.0 instance, disposes the failed project, clears
                    // ProjectPath and still raises ProjectLoaded so listeners see the empty state
                    // before the exception propagates.
                    _applicationServiceController.Unload();
                    Current = new EmptyProject();
                    _applicationServiceController.Load();

                    var settings = new GeneralSettings();
                    settings.Version = new Version(1, 0, 0);
                    _settings = settings;
                    (project as IDisposable)?.Dispose();
                    ProjectPath = null;
                    OnProjectChanged(ProjectChange.ProjectLoaded);
                    throw;
                }

                // The token from the archive is posted only after services loaded successfully.
                UpdateActiveJobToken(jobToken);

                // Settings read from the project metadata replace the field; loadAsTemporary can
                // force the temporary flag on but never clears a stored one.
                _settings = project.GetMetaData<GeneralSettings>(ApplicationConstants.MetaDataKeys.General);
                if (loadAsTemporary)
                {
                    Settings.IsTemporary = true;
                }
                Settings.HintPath = path.LocalPath;
                IsTemporary = Settings.IsTemporary;
                (project as IDisposable)?.Dispose();
                // ProjectPath keeps the URI as passed, whereas Save rebuilds non-FTP paths from
                // their local path.
                ProjectPath = path;
                OnProjectChanged(ProjectChange.ProjectLoaded);
            }
        }
        #endregion

        #region Implementation of IDisposable

        /// <summary>
        /// Cleans up no longer requires space on the controller hard drive.
        /// </summary>
        public void Dispose()
        {
            // Removes the whole staging folder; every step is inside the try, so any failure, such
            // as a file still in use, is ignored and disposal does not throw.
            try
            {
                // Delete the temporary project unconditionally.
                if (Directory.Exists(_activeController.Info.TemporaryProjectFolder))
                {
                    Directory.Delete(_activeController.Info.TemporaryProjectFolder, true);
                }
            }
            catch (Exception)
            {
                //Suppress
            }
        }
        #endregion

        #region base overrides
        public override void Attach()
        {
            // Seeds the local token from the job the controller currently has loaded, so the first
            // comparison treats that job as this project's; if the query fails the previous token
            // is kept and base attachment still runs.
            try
            {
                var o = _remoteService.GetDefaultConnection().Get(Resources.GetLoadedJobToken).Result;
                _remoteAppToken = o != null ? o.ToString() : null;
            }
            catch
            {
            }
            base.Attach();
        }
        #endregion
        #region Members

        #region Instance Members

        /// <summary>
        /// Empties the staging folder, rewrites the project file there, then packs the folder into
        /// one archive with a fresh token, uploading it for FTP paths or writing it to disk
        /// otherwise, and returns that token for the caller to post.
        /// </summary>
        private string SaveToArchiveFile(Uri path)
        {
            // Deletes the files directly in the staging folder; Directory.GetFiles with a pattern
            // does not visit subfolders.
            RemoveTemporaryProject(new Uri(LocalProjectPath).LocalPath);
            var token = GenerateProfileTokenId();
            SaveAsTemp(path);

            if (path.IsFtp())
            {
                SaveToController(token, path);
            }
            else
            {
                SaveToLocalFile(token, path);
            }

            return token;
        }

        private string GenerateProfileTokenId(string format = "N")
        {
            // Format N gives 32 hex digits without hyphens, for example
            // 0f8fad5b-d9cb-469f-a165-70867728950e becomes 0f8fad5bd9cb469fa16570867728950e.
            return Guid.NewGuid().ToString(format);
        }

        private void LoadPath(Uri path)
        {
            bool handled = false;
            OnProjectChanging(ProjectChange.ProjectCreated, path, ref handled);
            if (handled)
            {
                return;
            }

            RemoveTemporaryProject(new Uri(LocalProjectPath).LocalPath);
            SaveAsTemp(path);
            ProjectPath = path.IsFtp() ? path : new Uri(path?.LocalPath);
            // Unlike Save, this token is generated after the file is written and is only posted,
            // since no archive is created here.
            var token = GenerateProfileTokenId();
            UpdateActiveJobToken(token);
            OnProjectChanged(ProjectChange.ProjectCreated);
        }

        private void SaveAsTemp(Uri path)
        {
            var projectName = path.GetProjectName();
            // The staged file has the same name that Load expects after MoveJobFileIfNeeded, the
            // project name plus the project extension.
            var tempProjectPath = Path.Combine(LocalProjectPath, projectName) + ProjectExtension;

            Settings.HintPath = path?.LocalPath;
            // Every save and new project rewrites version, name and hint path from the target path
            // before writing.
            Settings.Version = new Version(1, 0);
            Settings.ProjectName = path.GetProjectName();

            // The same password token protects the staged file and feeds the profile token written
            // in WriteProjectFile.
            var token = GetProjectPasswordToken();
            WriteProjectFile(tempProjectPath, token, Settings);
        }

        private void SaveToLocalFile(string token, Uri path)
        {
            var stopwatch = new Stopwatch();
            stopwatch.Start();

            // Packs into a sibling file with the temporary suffix first, then deletes the target
            // and moves the packed file over it, so an existing archive is removed only after
            // packing has succeeded.
            var saveProjectPath = Path.Combine(new[] {path?.LocalPath}) + Resources.TemporaryFileSuffix;
            _singleProjectFileCreator.CreateSingleProjectFile(saveProjectPath, LocalProjectPath, token);

            if (File.Exists(path?.LocalPath))
            {
                File.Delete(path?.LocalPath);
            }
            File.Move(saveProjectPath, path?.LocalPath);

            stopwatch.Stop();
            Logger.Info(string.Format(Resources.CreatingSingleProjectFileTookFormat, stopwatch.ElapsedMilliseconds));
        }

        private void SaveToController(string token, Uri path)
        {
            // The archive is built next to the staging folder, in its parent directory under the
            // project name, and then uploaded to the FTP path.
            var singleFilePath = Path.Combine(Directory.GetParent(LocalProjectPath).FullName, path.GetProjectName());
            _singleProjectFileCreator.CreateSingleProjectFile(singleFilePath, LocalProjectPath, token);
            Logger.Debug(Resources.UploadingProjectFileToController, path);
            UploadProjectFileToController(path, singleFilePath);
        }

        private void UpdateActiveJobToken(string jobToken)
        {
            // Any failure of the post is discarded and leaves the previous local token unchanged.
            try
            {
                // A null token is sent as an empty string.
                _remoteService.GetDefaultConnection().Post(Resources.NotifySoftwareUiDialogFilenameSelected, jobToken ?? "").Wait();
                // The local token is updated only after the controller has applied it.
                _remoteAppToken = jobToken;
            }
            catch (Exception)
            {
            }
        }

        private void MoveJobFileIfNeeded(Uri localPath, string jobFilePath, string path)
        {
            var files = Directory.GetFiles(localPath.LocalPath, "*" + ProjectExtension);

            // Exactly one project file must be in the staging folder; zero, as after an
            // unrecognized path, or two or more raise ProjectFileException.
            if (files.Count() != 1)
            {
                Logger.Trace(Resources.UnexpectedNumberOfProjectFiles + path);
                throw new ProjectFileException(Resources.InvalidJobFile);
            }

            var filePath = files.First();

            // An ordinal comparison of the full paths decides whether the rename is needed.
            if (filePath != jobFilePath)
            {
                File.Move(filePath, jobFilePath);
            }
        }

        private string GetProjectPasswordToken()
        {
            string token;
            // The provider token is prepended to the project password only when the project
            // contains a protected component; otherwise the password is used as is.
            if (ContainsProtectedComponent)
            {
                token = _tokenProvider.GetToken() + Settings.ProjectPassword;
            }
            else
            {
                token = Settings.ProjectPassword;
            }

            return token;
        }

        private void WriteProjectFile(string path, string password, GeneralSettings settings)
        {
            var projectFile = CreateProjectFile(path, password);
            // Default profile-editor settings are stored on every write, so none survive from an
            // earlier file.
            projectFile.StoreMetaData(ApplicationConstants.MetaDataKeys.ProfileEditor, new ProjectProfileSettings());

            // The profile token is derived from the password token, not from the GUID token used
            // for the controller.
            var profileTokenId = _tokenGenerator.GenerateToken(password);

            projectFile.StoreMetaData(ApplicationConstants.MetaDataKeys.General, settings);

            var prodFileMetadata = new ProjectFileMetaData();
            // Profile is what VerifyProjectFile later compares with _systemInformation.Name, so an
            // archive written here opens only on a system with the same name.
            prodFileMetadata.Profile = _systemInformation.Name;
            prodFileMetadata.APIVersion = _systemInformation.ApiVersion;
            prodFileMetadata.ProjectToken = profileTokenId;
            projectFile.Save(prodFileMetadata);
            try
            {
                // The file is reopened and verified right after saving; a failure is wrapped in an
                // exception that names the file path and keeps the cause as inner exception.
                VerifyArchive(path, password);
            }
            catch (Exception exception)
            {
                throw new Exception(Resources.FailedToVerifySavedTempProjectFile + path, exception);
            }
        }

        private void ResetServices()
        {
            // Deletes and recreates the staging folder; failures are logged at debug level and not
            // rethrown, so callers continue with whatever the folder holds.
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
                Logger.DebugException(Resources.FailedToCleanupLocalTempFolder, e);
            }
        }

        private void RemoveTemporaryProject(string archiveFile)
        {
            try
            {
                // A missing folder or a locked file makes this throw, and the catch only logs it,
                // leaving the remaining files in place.
                var tempFiles = Directory.GetFiles(archiveFile, Resources.AllFiles);
                foreach (var tempFile in tempFiles)
                {
                    File.Delete(tempFile);
                }
            }
            catch (Exception e)
            {
                Logger.DebugException(Resources.FailedToRemoveTemporaryProject, e);
            }
        }

        private Uri CreateLocation(string path)
        {
            // Paths starting with the DoubleBackSlash resource are appended to the controller's
            // FTP root URL; any other path is parsed as a URI directly.
            if (!path.StartsWith(Resources.DoubleBackSlash))
            {
                return new Uri(path);
            }
            
            string fileName = _activeController.Info.FtpRootUrl + path;
            return new Uri(fileName);
        }

        private void DownloadProjectFileFromController(Uri remotePath, Uri localPath)
        {
            IControllerFileSystem fileSystem = _activeController.FileSystem;

            Exception theException = null;

            // Returns only when DownloadFile reports success; authentication errors propagate
            // unchanged, while a false result or any other exception becomes a
            // ProjectFileException naming the remote path and controller, with the caught
            // exception as inner when there was one.
            try
            {
                var remoteFile = new ControllerFile(fileSystem.ConInfo, remotePath.LocalPath);
                if (fileSystem.DownloadFile(remoteFile.Path, localPath.LocalPath, true, null))
                {
                    return;
                }
            }
            catch (AuthenticationException)
            {
               throw;
            }
            catch (Exception e)
            {
                theException = e;
            }

            throw new ProjectFileException(string.Format(Resources.CouldntDownloadProjectFileFormat, remotePath.LocalPath, fileSystem.ConInfo.Name), theException);
        }

        private void UploadProjectFileToController(Uri remotePath, string localFile)
        {
            IControllerFileSystem fileSystem = _activeController.FileSystem;
            // A false result from Upload becomes a ControllerFileSystemException; exceptions
            // thrown by Upload propagate as they are.
            if (fileSystem.Upload(localFile, new ControllerFile(fileSystem.ConInfo, remotePath.LocalPath), true, null) == false)
            {
                throw new ControllerFileSystemException(Resources.CouldntRetrieveProjectFile);
            }
        }

        private string RetrieveProjectFile(Uri path, Uri localPath)
        {
            var location = TypeOfLocation(path);
            string jobToken;

            if (location == ProjectLocation.Local)
            {
                jobToken = _singleProjectFileCreator.RetrieveProjectFromSingleFile(path.LocalPath, localPath.LocalPath);
            }
            else if (location == ProjectLocation.Remote)
            {
                // FTP archives are first downloaded into the temp path under the project name,
                // then unpacked into the staging folder the same way as a local one.
                var pathOnController = Path.Combine(_temporaryPathProvider.TempPath, path.GetProjectName());
                DownloadProjectFileFromController(path, new Uri(pathOnController));
                jobToken = _singleProjectFileCreator.RetrieveProjectFromSingleFile(pathOnController, localPath.LocalPath);
            }
            else
            {
                Logger.Debug(string.Format(Resources.CouldntRecognizeProvidedProjectPath, path));
                // No archive is unpacked for an unrecognized path, so Load relies on
                // MoveJobFileIfNeeded to reject the empty folder.
                jobToken = null;
            }

            return jobToken;
        }

        private ProjectLocation TypeOfLocation(Uri path)
        {
            if (path == null)
            {
                return ProjectLocation.Empty;
            }

            // A file URI counts as local only when the file exists, so a missing local archive is
            // classified Empty rather than failing here.
            if (path.IsFile && File.Exists(path.LocalPath))
            {
                return ProjectLocation.Local;
            }

            if (path.IsFtp())
            {
                return ProjectLocation.Remote;
            }

            return ProjectLocation.Empty;
        }

        private void VerifyProjectFile(string projectFile, string password, IProject project)
        {
            // Checks run in order: file presence, profile name, version, password, view layout
            // mode, then the project itself; the first failure throws and skips the rest.
            if (!File.Exists(projectFile))
            {
                throw new FileNotFoundException(string.Format(Resources.JobFileMissing, projectFile));
            }

            var metaData = _projectFileFactory.ReadMetaData(projectFile);

            if (_systemInformation.Name != metaData.Profile)
            {
                throw new ProjectFileException(string.Format(Resources.IncorrectJobType, _systemInformation.Name, metaData.Profile));
            }

            _projectFileOpenVerifier.VerifyVersion(_systemInformation, metaData, projectFile);

            if (!_projectFileFactory.CheckPassword(projectFile, password))
            {
                throw new IncorrectProjectPasswordException();
            }

            var settings = project.GetMetaData<GeneralSettings>(ApplicationConstants.MetaDataKeys.General);
            _projectFileOpenVerifier.VerifyView(settings.LayoutMode, projectFile);
            _projectFileOpenVerifier.VerifyProject(project);
        }

        private void OnDefaultConnectionRestored(object sender, EventArgs e)
        {
            // After a reconnect, a different loaded job triggers the unexpected-change path;
            // otherwise OnJobFilenameSelected is registered for the controller's filename-selected
            // event.
            if (!IsRemoteActiveProjectTargetAppPRoject())
            {
                HandleUnexpectedProjectChange();
                return;
            }

            _remoteService.GetDefaultConnection().AddListener(Resources.SoftwareUiJobFilenameSelected, new RemoteConnectionEventHandler(OnJobFilenameSelected), false).Wait();
        }

        private void OnJobFilenameSelected(object sender, EventArgs e)
        {
            if (!IsRemoteActiveProjectTargetAppPRoject())
            {
                HandleUnexpectedProjectChange();
            }
        }

        private bool IsRemoteActiveProjectTargetAppPRoject()
        {
            // A null token on both sides counts as a match, and any failure to query returns true,
            // so connection errors do not trigger the unexpected-change path.
            try
            {
                var o = _remoteService.GetDefaultConnection().Get(Resources.GetLoadedJobToken).Result;
                var remoteAppToken = o != null ? o.ToString() : null;
                Logger.Trace(Resources.RemoteJobTokenLogPrefix + remoteAppToken + Resources.LocalJobTokenLogSeparator + _remoteAppToken);
                return _remoteAppToken == remoteAppToken;
            }
            catch
            {
                return true;
            }
        }

        private void HandleUnexpectedProjectChange()
        {
            // Both handlers are removed first so no further notifications re-enter this path, then
            // application services are stopped and the event is raised.
            _remoteService.DefaultConnectionRestored -= OnDefaultConnectionRestored;
            _remoteService.GetDefaultConnection().RemoveListener(Resources.SoftwareUiJobFilenameSelected, new RemoteConnectionEventHandler(OnJobFilenameSelected)).Wait();
            _applicationServiceController.StopServices();
            OnUnexpectedProjectChange();
        }

        #endregion

        #endregion

        #region Nested type: ProjectLocation

        /// <summary>
        /// The storage type of the located project file
        /// </summary>
        enum ProjectLocation
        {
            /// <summary>
            /// An existing file on the local file system.
            /// </summary>
            Local,
            /// <summary>
            /// A file on the controller reached over FTP.
            /// </summary>
            Remote,
            /// <summary>
            /// The storage is neither local nor remote - usually an empty location.
            /// </summary>
            Empty
        }
        #endregion

        public event EventHandler UnexpectedProjectChange;

        /// <summary>
        /// The flag is set before invoking, so handlers already see IsProjectUnexpectedlyChanged as
        /// true; copying the delegate to a local keeps a concurrent unsubscribe from nulling it
        /// between the check and the call.
        /// </summary>
        protected virtual void OnUnexpectedProjectChange()
        {
            IsProjectUnexpectedlyChanged = true;
            var handler = UnexpectedProjectChange;
            handler?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Exposes the staging folder that holds the unpacked project files.
        /// </summary>
        public string ProjectStoragePath => LocalProjectPath;

        public GeneralSettings Settings => _settings;
        /// <summary>
        /// Backing field with a private setter; it becomes true in OnUnexpectedProjectChange.
        /// </summary>
        bool _isProjectUnexpectedlyChanged;
        public bool IsProjectUnexpectedlyChanged
        {
            get => _isProjectUnexpectedlyChanged;
            private set => _isProjectUnexpectedlyChanged = value;
        }
        public string GetAbsoluteProjectPath(string relativeProjectPath)
        {
            // Resolves the path against the staging folder; a rooted argument replaces the folder,
            // as Path.Combine does for rooted paths.
            return Path.Combine(LocalProjectPath, relativeProjectPath);
        }
    }
}
