/*
 * Keeps the open project's working copy in the active controller's temporary project folder, and
 * keeps the controller's idea of the current project in step with it. New, Load, Save and Export
 * each follow a fixed order: raise the changing notification (which may cancel), rebuild or pack
 * the working folder, swap Current while the service controller is unloaded, and post the
 * resulting project id or relative path to the controller with UpdateControllerPath. That id is
 * remembered in localUploadedProjectPath. Whenever the connection is restored or the controller
 * sends a project change notification, it is compared with the path the controller reports. On a
 * mismatch the services are stopped and UnexpectedProjectChange is raised.
 */
using System;
using System.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Authentication;
using System.Threading.Tasks;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Implementation;
using Cognex.Designer.Implementation.Project;
using Cognex.Designer.Remote.Connection;
using Cognex.Designer.Remote.FileSystem;
using Cognex.Designer.Remote.Properties;
using Cognex.Designer.Remote.Internal;
using Cognex.Designer.Utils;
using Cognex.Designer.Utils.Operations;
using Cognex.Diagnostics.Logging;

using CoreResources = Cognex.Designer.Core.Properties.Resources;

namespace Cognex.Designer.Remote.Project
{
    // System.Composition exports this one shared instance under each listed contract, so every
    // consumer of these interfaces works on the same project state.
    [Export(typeof(IProjectSource))]
    [Export(typeof(IProjectLocalStorage))]
    [Export(typeof(IGeneralProjectSettings))]
    [Shared]
    [Export(typeof(IExportableProjectSource))]
#pragma warning disable 0618
    [Export(typeof(IRemoteChangeSupportingProjectSource))]
#pragma warning restore 0618
    internal partial class ControllerProjectSource : ProjectSourceBase, IProjectLocalStorage, IGeneralProjectSettings, IExportableProjectSource, IRemoteChangeSupportingProjectSource, IProjectSource, IDisposable
    {
        #region Constants

        private static readonly ILogger log = LogManager.GetLogger(typeof(ControllerProjectSource));

        #endregion

        #region Class Members

        /// <summary>
        /// Raised by OnUnexpectedProjectChange when the controller reports a project path other
        /// than the one last recorded by UpdateControllerPath or Attach.
        /// </summary>
        public event EventHandler UnexpectedProjectChange;
        #endregion

        #region IProjectSource Members

        #region Properties

        public string ProjectStoragePath
        {
            get
            {
                return LocalProjectPath;
            }
        }

        public GeneralSettings Settings
        {
            get
            {
                return settings;
            }
        }

        #region Class Members

        /// <summary>
        /// Becomes true when OnUnexpectedProjectChange runs, just before the event is raised.
        /// </summary>
        public bool IsProjectUnexpectedlyChanged { get; private set; }
        #endregion

        #endregion

        /// <summary>
        /// Path.Combine returns the second argument unchanged when it is rooted, so an absolute
        /// path passed here is not placed under the working folder.
        /// </summary>
        public string GetAbsoluteProjectPath(string relativeProjectPath)
        {
            return Path.Combine(LocalProjectPath, relativeProjectPath);
        }


        public override void New(Uri path)
        {
            base.OnNewProjectCreating();

            try
            { 
                // Stopping the live data subscription is best effort: any failure, including the
                // AggregateException from Wait, is swallowed.
                Task task = connectionService.GetDefaultConnection().Post("stop_livedata_subscription", Array.Empty<object>());
                task.Wait();
            }
            catch(Exception)
            {
            }

            // Unlike the request above, a failure here propagates after OnNewProjectCreating has
            // run but before any local state has been reset.
            Task task2 = connectionService.GetDefaultConnection().Post("delete_user_files", Array.Empty<object>());
            task2.Wait();

            CleanAndCreateDir();

            // The services are unloaded, Current is swapped to an empty project and they are
            // reloaded, so the services bind to the empty project rather than the old one.
            serviceController.Unload();
            Current = new EmptyProject();
            serviceController.Load();
            // Clearing the password means the new project file is protected only by the component
            // token, if GetPasswordBasedOnTokens adds one.
            settings.ProjectPassword = "";
            settings.IsTemporary = true;

            IsTemporary = true;

            // If a handler cancels the New change, CreateNewProject returns early, but
            // OnNewProjectCreated below is still raised.
            CreateNewProject(path);

            OnNewProjectCreated();
        }

        public void Export(Uri path)
        {
            // The exported file must record IsTemporary as false. The finally block restores the
            // previous flag whether or not the export succeeds, and the catch only rethrows.
            // Unlike Save, ProjectPath and the controller path are left as they were.
            bool wasTemporary = settings.IsTemporary;
            settings.IsTemporary = false;

            try
            {
                ExportLocal(path);
            }
            catch
            {
                throw;
            }
            finally
            {
                settings.IsTemporary = wasTemporary;
            }
        }

        public override void Save(Uri path)
        {
            bool isTemporaryChange = false;
            string relativePath;
            // Save is reported as changed before SaveAs is offered as changing. A handler that
            // sets the flag aborts the save before anything is written.
            OnProjectChanged(ProjectChange.Save);
            OnProjectChanging(ProjectChange.SaveAs, path, ref isTemporaryChange);
            if (isTemporaryChange)
                return;

            settings.IsTemporary = false;
            relativePath = ExportLocal(path);

            // ensure the local properties are updated
            ProjectPath = path.IsFtp() ? path : new Uri(path?.LocalPath);
            IsTemporary = settings.IsTemporary;

            // The GUID returned by ExportLocal becomes the controller's project path and the value
            // later checked by IsControllerFilesystemConsistent.
            UpdateControllerPath(relativePath);
            OnProjectChanged(ProjectChange.SaveAs);
        }

        public override void Load(Uri path, string password, bool loadAsTemporary = false)
        {
            var readingStep = new StepDescriptor(CoreResources.ReadingProjectFile, 100);
            var loadingStep = new StepDescriptor(CoreResources.LoadingProjectFileParts, 100);
            // The progress scope has two steps: reading and extracting the file, then loading it
            // after it has been opened.
            using (var scope = progressScopeProvider.CreateScope(CoreResources.LoadingJobFile, new[] { readingStep, loadingStep }))
            {
                scope.TransitionToStep(readingStep);

                bool cancel = false;
                OnProjectChanging(ProjectChange.OpenExisting, path, ref cancel);
                if (cancel)
                    return;

                string projectName = path.GetProjectName();
                // The temporary folder is wiped and recreated, and it becomes the working folder
                // that the package is extracted into.
                CleanAndCreateDir();
                LocalProjectPath = activeController.Info.TemporaryProjectFolder;

                Stopwatch copy = new Stopwatch();
                copy.Start();

                var baseUri = new Uri(LocalProjectPath);
                // The relative path returned by the extraction is posted to the controller once
                // the load has succeeded. It is null when the URI is neither an existing local
                // file nor FTP.
                string relUri = CopyToController(path, baseUri);
                copy.Stop();
                log.Info(string.Format(Resources.MeasureSendProjectFile, copy.ElapsedMilliseconds));

                // For example, project name Line1 gives TemporaryProjectFolder\Line1 followed by
                // ProjectExtension. RenameExtractedProjectFile makes the single extracted file
                // carry this name.
                string local_filename = Path.Combine(LocalProjectPath, projectName) + ProjectExtension;
                RenameExtractedProjectFile(baseUri, local_filename, path.LocalPath);

                var project = projectFileFactory.Open(local_filename, password);

                scope.TransitionToStep(loadingStep);

                try
                {
                    // Validation runs before the services are unloaded, so a rejected file leaves
                    // the previous project running. Only the newly opened project is disposed.
                    ValidateProject(local_filename, password, project);
                }
                catch
                {
                    (project as IDisposable)?.Dispose();
                    throw;
                }

                // now unload core fx before reloading sub systems
                serviceController.Unload();

                // Stopping the live data subscription is best effort, so a failure there is
                // ignored. A failed delete_user_files request below falls back to the empty
                // project like a failed load.
                try
                {
                    Task task = connectionService.GetDefaultConnection().Post("stop_livedata_subscription", Array.Empty<object>());
                    task.Wait();
                }
                catch (Exception)
                {
                }

                // Current is set before the controller's user files are deleted. If that request
                // or the service reload fails, the catch falls back to an empty project with
                // default version 1.0.0 settings and a null ProjectPath, raises OpenExisting so
                // listeners see the empty project, and then rethrows.
                Current = project;
                try 
                {
                    Task task2 = connectionService.GetDefaultConnection().Post("delete_user_files", Array.Empty<object>());
                    task2.Wait();
                    serviceController.Load();
                }
                catch (Exception)
                {
                    serviceController.Unload();
                    Current = new EmptyProject();
                    serviceController.Load();
                    settings = new GeneralSettings { Version = new Version(1, 0, 0) };
                    (project as IDisposable)?.Dispose();
                    ProjectPath = null;
                    OnProjectChanged(ProjectChange.OpenExisting);
                    throw;
                }


                UpdateControllerPath(relUri);

                // Settings are replaced by those stored in the loaded project. loadAsTemporary can
                // only force IsTemporary on, never off.
                settings = project.GetMetaData<GeneralSettings>(Constants.GeneralSettingsNamespaceKey);
                if (loadAsTemporary)
                    settings.IsTemporary = true;
                settings.HintPath = path.LocalPath;

                IsTemporary = settings.IsTemporary;
                (project as IDisposable)?.Dispose();
                ProjectPath = path;
                OnProjectChanged(ProjectChange.OpenExisting);
            }
        }

        #endregion

        #region Class Members

        public void Dispose()
        {
            try
            {
                // Removes the whole temporary project folder on disposal. Any I/O error is
                // ignored.
                if (Directory.Exists(activeController.Info.TemporaryProjectFolder))
                    Directory.Delete(activeController.Info.TemporaryProjectFolder, true);
            }
            catch (Exception)
            {
            }
        }

        public override void Attach()
        {
            try
            {
                // Records the project path the controller already holds before the base attach, so
                // that later consistency checks compare against it. If the call fails, the
                // previous value is kept. Result blocks until the request completes.
                object controllerPath = connectionService.GetDefaultConnection().Get("request_controller_project_path").Result;
                localUploadedProjectPath = controllerPath != null ? controllerPath.ToString() : null;
            }
            catch
            {
            }
            base.Attach();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Drops top-level xml files from the working folder, writes the project file, then packs
        /// the folder into a single file either on the controller (FTP) or on local disk. The
        /// returned id is a 32-character hex GUID.
        /// </summary>
        private string ExportLocal(Uri path)
        {
            TrimProjectFolder(new Uri(LocalProjectPath).LocalPath);
            // The "N" format gives 32 hex digits with no hyphens.
            string projectId = CreateUniqueName("N");
            SaveProjectFile(path);
            if (path.IsFtp())
            {
                ExportToController(projectId, path);
            }
            else
            {
                ExportToLocalFile(projectId, path);
            }

            return projectId;
        }

        private string CreateUniqueName(string format = "N")
        {
            return Guid.NewGuid().ToString(format);
        }

        /// <summary>
        /// If a handler cancels the New change, nothing is written and ProjectPath is left
        /// unchanged. Otherwise a fresh GUID is posted to the controller without any package being
        /// uploaded.
        /// </summary>
        private void CreateNewProject(Uri path)
        {
            bool cancel = false;
            OnProjectChanging(ProjectChange.New, path, ref cancel);
            if (cancel)
                return;

            TrimProjectFolder(new Uri(LocalProjectPath).LocalPath);
            SaveProjectFile(path);
            ProjectPath = path.IsFtp() ? path : new Uri(path?.LocalPath);
            string projectId = CreateUniqueName("N");
            UpdateControllerPath(projectId);
            OnProjectChanged(ProjectChange.New);
        }

        private void SaveProjectFile(Uri path)
        {
            string projectName = path.GetProjectName();
            // The project file always sits directly in the working folder, named after the
            // project. Its version is reset to 1.0 on every write.
            string currentLocation = Path.Combine(LocalProjectPath, projectName) + ProjectExtension;

            settings.HintPath = path?.LocalPath;
            settings.Version = new Version(1, 0);
            settings.ProjectName = path.GetProjectName();

            // The password used also protects the file that CreateProjectFile verifies straight
            // after saving.
            string projectPassword = GetPasswordBasedOnTokens();
            CreateProjectFile(currentLocation, projectPassword, settings);
        }

        private void ExportToLocalFile(string projectId, Uri path)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            // Path.Combine with one argument returns it unchanged, so C:\jobs\a plus the extension
            // becomes C:\jobs\a followed by the extension and .tmp. The existing target is deleted
            // only after packing succeeds, then the temp file is moved into place.
            string tempLocation = Path.Combine(path?.LocalPath) + ".tmp";
            singleProjectFileCreator.CreateSingleProjectFile(tempLocation, LocalProjectPath, projectId);

            if (File.Exists(path?.LocalPath))
                File.Delete(path?.LocalPath);

            File.Move(tempLocation, path?.LocalPath);

            sw.Stop();
            log.Info(string.Format(Resources.TempSaveTime, sw.ElapsedMilliseconds));
        }

        private void ExportToController(string projectId, Uri path)
        {
            // The package is built in the parent of the working folder, named after the project,
            // and then uploaded to the FTP path's LocalPath on the controller.
            string tempLocation = Path.Combine(Directory.GetParent(LocalProjectPath).FullName, path.GetProjectName());
            singleProjectFileCreator.CreateSingleProjectFile(tempLocation, LocalProjectPath, projectId);
            log.Debug(Resources.CopiedFile, path);
            SendToController(path, tempLocation);
        }

        private void RenameExtractedProjectFile(Uri projectFolder, string projectFileName, string sourcePath)
        {
            // Anything other than exactly one project file, whether none or several, is treated as
            // an invalid job. The name comparison is an ordinal string match, so any difference
            // triggers the move.
            string[] projectFiles = Directory.GetFiles(projectFolder.LocalPath, "*" + ProjectExtension);
            if (projectFiles.Count() != 1)
            {
                log.Trace("Unexpected number of project files extracted from: " + sourcePath);
                throw new ProjectFileException(Resources.InvalidJobFile);
            }

            string extractedFile = projectFiles.First();
            if (extractedFile != projectFileName)
                File.Move(extractedFile, projectFileName);
        }

        private void CreateProjectFile(string fileName, string password2, GeneralSettings settings)
        {
            // The file stores fresh profile settings, the given general settings, and metadata
            // that includes a token generated from the password. It is then reopened by
            // VerifyArchive, and any failure there is wrapped with the file name.
            var writeableProject = CreateProjectFile(fileName, password2);
            writeableProject.StoreMetaData<ProjectProfileSettings>(Constants.LocalSettingsKey, new ProjectProfileSettings());
            var id = tokenGenerator.GenerateToken(password2);
            writeableProject.StoreMetaData<GeneralSettings>(Constants.GeneralSettingsNamespaceKey, settings);
            ProjectFileMetaData fileMetaData = new ProjectFileMetaData();
            fileMetaData.Profile = ((IApplicationNameProvider)systemInformation).Name;
            fileMetaData.APIVersion = systemInformation.ApiVersion;
            fileMetaData.ProjectToken = id;
            writeableProject.Save(fileMetaData);
            try
            {
                VerifyArchive(fileName, password2);
            }
            catch (Exception e)
            {
                throw new Exception(Resources.FailedToVerifySavedTempProjectFile + fileName, e);
            }
        }

        private void TrimProjectFolder(string localProjectPath)
        {
            try
            {
                // Only top-level xml files are removed. The first failure ends the loop and is
                // logged, so any later files are left in place.
                string[] fileEntries = Directory.GetFiles(localProjectPath, "*.xml");
                int size;

                for (size = 0; size < fileEntries.Length; size++)
                {
                    File.Delete(fileEntries[size]);
                }
            }
            catch (Exception e)
            {
                log.DebugException(Resources.UnableToDeleteArchieFiles, e);
            }
        }

        private System.Uri ReplaceContent(string projectPath)
        {
            // Paths starting with the working directory prefix are turned into URLs under the
            // controller's FTP root. Any other string must already be an absolute URI, or the Uri
            // constructor throws.
            if (!projectPath.StartsWith(Resources.WorkingDirectory))
            {
                return new System.Uri(projectPath);
            }

            return new System.Uri(activeController.Info.FtpRootUrl + projectPath);
        }

        private void RetrieveFromController(Uri uri, Uri localUri)
        {
            IControllerFileSystem fs = activeController.FileSystem;
            Exception theException = null;
            try
            {
                ControllerFile controllerFile = new ControllerFile(fs.ConInfo, uri.LocalPath);
                // Returns on a successful download. A false result or a non-authentication
                // exception both end in ProjectFileException, whose inner exception is null when
                // the download simply returned false.
                if (fs.DownloadFile(controllerFile.Path, localUri.LocalPath, true, null)) return;
            }
            catch (AuthenticationException)
            { // Relay auth exceptions for the Authentication module
                throw;
            }
            catch (Exception e)
            {
                theException = e;
            }
            throw new ProjectFileException(string.Format(Resources.ProjectCopyFromControllerFailed, uri.LocalPath, fs.ConInfo.Name), theException);
        }

        private void SendToController(Uri uri, string mufId)
        {
            IControllerFileSystem ctrl = activeController.FileSystem;
            // Uploads the local file at mufId to the controller path given by uri.LocalPath and
            // throws if Upload reports failure.
            if (!ctrl.Upload(
                mufId,
                new ControllerFile(ctrl.ConInfo, uri.LocalPath),
                true,
                null))
                throw new ControllerFileSystemException(Resources.ProjectCopyToControllerFailed);
        }

        private string CopyToController(Uri path, Uri baseUri)
        {
            // Local files are unpacked directly. FTP projects are first downloaded into the
            // temporary path under the project name and then unpacked. Anything else only logs,
            // and Load then fails when no project file is found.
            ProjectLocation projectPathLocation = GetProjectLocation(path);
            string relativePath = null;
            switch (projectPathLocation)
            {
                case ProjectLocation.Local:
                    relativePath = singleProjectFileCreator.RetrieveProjectFromSingleFile(path.LocalPath, baseUri.LocalPath);
                    break;
                case ProjectLocation.Remote:
                    string mufId = Path.Combine(temporaryPathProvider.TempPath, path.GetProjectName());
                    RetrieveFromController(path, new Uri(mufId));
                    relativePath = singleProjectFileCreator.RetrieveProjectFromSingleFile(mufId, baseUri.LocalPath);
                    break;
                default:
                    log.Debug(string.Format(Resources.URIDoesNotExist, path));
                    break;
            }
            return relativePath;

        }

        private ProjectLocation GetProjectLocation(Uri uri)
        {
            if (uri == null) return ProjectLocation.Empty;
            // A file URI counts as local only if the file exists. A missing local file falls
            // through to Empty, because it is not FTP.
            if (uri.IsFile && File.Exists(uri.LocalPath)) return ProjectLocation.Local;
            if (uri.IsFtp()) return ProjectLocation.Remote;
            return ProjectLocation.Empty;
        }

        private void ValidateProject(string projectLocation, string projectPassword, IProject project)
        {
            // Checks run from cheapest to most involved: existence, matching application profile,
            // version, password, the stored layout mode, and finally the project contents. Each
            // check throws on failure.
            if (!File.Exists(projectLocation))
                throw new FileNotFoundException(string.Format(Resources.JobFileMissing, projectLocation));

            var metaData = (ProjectFileMetaData)projectFileFactory.ReadMetaData(projectLocation);

            string applicationName = ((IApplicationNameProvider)systemInformation).Name;
            if (applicationName != metaData.Profile)
            {
                throw new ProjectFileException(string.Format(Resources.IncorrectJobType, applicationName, metaData.Profile));
            }

            projectFileOpenVerifier.VerifyVersion(systemInformation, metaData, projectLocation);

            if (!projectFileFactory.CheckPassword(projectLocation, projectPassword))
            {
                throw new IncorrectProjectPasswordException();
            }

            GeneralSettings settings = project.GetMetaData<GeneralSettings>(Constants.GeneralSettingsNamespaceKey);
            projectFileOpenVerifier.VerifyView(settings.LayoutMode, projectLocation);
            projectFileOpenVerifier.VerifyProject(project);
        }

        private string GetPasswordBasedOnTokens()
        {
            string projectPassword = Settings.ProjectPassword;

            // When the project holds a protected component, the component token is prefixed to the
            // user password. For example, token T and password p give Tp, and an empty password
            // gives just T.
            if (ContainsProtectedComponent)
                projectPassword = componentTokenService.GetToken() + Settings.ProjectPassword;

            return projectPassword;
        }

        private void CleanAndCreateDir()
        {
            try
            {
                // Failures are logged rather than thrown, so callers carry on even if stale files
                // remain.
                if (Directory.Exists(activeController.Info.TemporaryProjectFolder))
                    Directory.Delete(activeController.Info.TemporaryProjectFolder, true);

                Directory.CreateDirectory(activeController.Info.TemporaryProjectFolder);
            }
            catch(Exception e)
            {
                log.DebugException(Resources.UnableToDeleteDirectory, e);
            }
        }

        private void UpdateControllerPath(string relativePath)
        {
            try
            {
                // A null path is sent as an empty string. localUploadedProjectPath changes only
                // after the controller accepts the request. On failure it keeps its old value, and
                // the next consistency check may then report a mismatch.
                connectionService.GetDefaultConnection().Post("update_camera_selection", new object[] { relativePath ?? "" }).Wait();
                localUploadedProjectPath = relativePath;
            }
            catch (Exception)
            {
            }
        }

        private void HandleUnexpectedProjectChange()
        {
            // Both triggers are unhooked before the services stop, so no further consistency
            // checks or repeat notifications follow. RemoveListener is waited on synchronously.
            connectionService.DefaultConnectionRestored -= OnDefaultConnectionRestored;
            Task task = connectionService.GetDefaultConnection().RemoveListener("project_change_notification", new RemoteConnectionEventHandler(UnexpectedProjectChangeHandler));
            task.Wait();
            serviceController.StopServices();
            OnUnexpectedProjectChange();
        }

        #endregion

        #region Event Handlers

        private void OnDefaultConnectionRestored(object sender, EventArgs e)
        {
            // After a reconnection the project path is checked again. The change listener is
            // re-registered only if the controller still holds the expected project.
            if (!IsControllerFilesystemConsistent())
            {
                HandleUnexpectedProjectChange();
            }
            else
            {
                Task task = connectionService.GetDefaultConnection().AddListener("project_change_notification", new RemoteConnectionEventHandler(UnexpectedProjectChangeHandler), false);
                task.Wait();
            }
        }

        private void UnexpectedProjectChangeHandler(object sender, EventArgs e)
        {
            if (!IsControllerFilesystemConsistent())
            {
                HandleUnexpectedProjectChange();
            }
        }

        private bool IsControllerFilesystemConsistent()
        {
            // Any failure to read the controller path counts as consistent, so connection trouble
            // alone never raises UnexpectedProjectChange. Two null paths compare as equal.
            string projectPath = null;
            try
            {
                object result = connectionService.GetDefaultConnection().Get("request_controller_project_path").Result;
                projectPath = result != null ? result.ToString() : null;
                log.Trace(Resources.ControllerPath + (projectPath + Resources.SavedPath + localUploadedProjectPath));
            }
            catch { return true; } // fail quietly if we cannot get a remote result
            return (string.Equals(localUploadedProjectPath, projectPath));
        }

        #endregion

        #region Triggers

        protected virtual void OnUnexpectedProjectChange()
        {
            // The flag is set before the event is raised, so handlers already see
            // IsProjectUnexpectedlyChanged as true.
            IsProjectUnexpectedlyChanged = true;

            if (UnexpectedProjectChange != null)
            {
                UnexpectedProjectChange(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
