/*
 * Keeps a project's working files in the active controller's temporary folder and moves them to
 * and from a single packed project file, stored either on local disk or on the controller over
 * FTP. New, Load and Save each raise changing and changed notifications around their work, and
 * they swap Current between unloading and reloading the application services. Each of them also
 * posts an identifier to the remote connection through SaveRemoteProperties and keeps it in
 * lastKnownTempProject. When the connection comes back, that identifier is compared with the
 * controller's "IsSemTemporaryProject" value; if they differ, services are stopped and
 * UnexpectedProjectChange is raised. Saving first writes and verifies the project archive inside
 * the temporary folder, then packs the whole folder into one file.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Authentication;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Implementation;
using Cognex.Designer.Implementation.Project;
using Cognex.Designer.Remote.FileSystem;
using Cognex.Designer.Remote.Internal;
using Cognex.Designer.Remote.Properties;
using Cognex.Designer.Utils;
using Cognex.Designer.Utils.Operations;
using Cognex.Diagnostics.Logging;
using CoreResources = Cognex.Designer.Core.Properties.Resources;

namespace Cognex.Designer.Remote.Project
{
    [Export(typeof(IExportableProjectSource))]
    [Export(typeof(IProjectSource))]
    [Export(typeof(IProjectLocalStorage))]
    [Shared]
    [Export(typeof(IGeneralProjectSettings))]
    [Export(typeof(IRemoteChangeSupportingProjectSource))]
    internal partial class ControllerProjectSource : ProjectSourceBase, IProjectLocalStorage, IGeneralProjectSettings, IExportableProjectSource, IRemoteChangeSupportingProjectSource, IDisposable
    {
        /// <summary>
        /// Raised when the controller reports a temporary project identifier that differs from the
        /// last one this instance posted.
        /// </summary>
        public event EventHandler UnexpectedProjectChange;
        public string ProjectStoragePath
        {
            get { return LocalProjectPath; }
        }

        public GeneralSettings Settings
        {
            get { return settings; }
        }

        /// <summary>
        /// Set only by OnUnexpectedProjectChange and never cleared in this class.
        /// </summary>
        public bool IsProjectUnexpectedlyChanged { get; private set; }

        /// <summary>
        /// Path.Combine returns relativeProjectPath unchanged when it is already rooted, so
        /// absolute paths pass through as they are.
        /// </summary>
        public string GetAbsoluteProjectPath(string relativeProjectPath)
        {
            return Path.Combine(LocalProjectPath, relativeProjectPath);
        }

        public override void New(Uri path)
        {
            // Order matters: notify, declare the temporary project, reset the folder, then swap
            // Current between Unload and Load so that services start against an empty project
            // before CreateProject writes its archive.
            OnNewProjectCreating();
            try
            {
                // A failure of this first declaration is swallowed; the repeat on the next
                // statement has no guard, so a second failure propagates and ends New before the
                // folder is reset.
                remoteConnectionService.GetDefaultConnection().Post("DeclareStartOfTempProject").Wait();
            }
            catch (Exception)
            {
            }
            remoteConnectionService.GetDefaultConnection().Post("DeclareStartOfTempProject").Wait();
            ResetTemporaryProjectFolder();
            applicationServiceController.Unload();
            Current = new EmptyProject();
            applicationServiceController.Load();
            settings.ProjectPassword = "";
            settings.IsTemporary = true;
            IsTemporary = true;
            CreateProject(path);
            OnNewProjectCreated();
        }

        public void Export(Uri path)
        {
            // The flag is cleared so the exported GeneralSettings record a non-temporary project,
            // and it is restored even if saving throws. Unlike Save, Export changes neither
            // ProjectPath nor IsTemporary, posts nothing remotely and raises no notifications.
            bool isTemporary = settings.IsTemporary;
            settings.IsTemporary = false;
            try
            {
                SaveProjectTo(path);
            }
            finally
            {
                settings.IsTemporary = isTemporary;
            }
        }

        public override void Save(Uri path)
        {
            bool cancel = false;
            // Modified is raised before the Saved changing notification; if a handler cancels, the
            // method returns before anything is written.
            OnProjectChanged(ProjectChange.Modified);
            OnProjectChanging(ProjectChange.Saved, path, ref cancel);
            if (cancel)
            {
                return;
            }
            settings.IsTemporary = false;
            string settingsString = SaveProjectTo(path);
            // FTP targets are kept as given; any other target is rebuilt from its LocalPath.
            ProjectPath = path.IsFtp() ? path : new Uri(path?.LocalPath);
            IsTemporary = settings.IsTemporary;
            // The fresh identifier from SaveProjectTo is posted so that later connection checks
            // compare against this save.
            SaveRemoteProperties(settingsString);
            OnProjectChanged(ProjectChange.Saved);
        }

        public override void Load(Uri path, string password, bool loadAsTemporary = false)
        {
            // The two progress steps each carry a weight of 100: reading covers download and
            // unpacking, and parts covers verification and loading.
            StepDescriptor readingStep = new StepDescriptor(CoreResources.ReadingProjectFile, 100);
            StepDescriptor partsStep = new StepDescriptor(CoreResources.LoadingProjectFileParts, 100);
            using (ISteppedScope progressScope = progressScopeProvider.CreateScope(CoreResources.LoadingJobFile, new StepDescriptor[] { readingStep, partsStep }))
            {
                progressScope.TransitionToStep(readingStep);
                bool cancel = false;
                OnProjectChanging(ProjectChange.Opened, path, ref cancel);
                if (cancel)
                {
                    return;
                }
                string filename = path.GetProjectName();
                ResetTemporaryProjectFolder();
                // LocalProjectPath is pointed at the controller's temporary folder before
                // unpacking, so later saves pack from the same folder.
                LocalProjectPath = activeController.Info.TemporaryProjectFolder;
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                Uri temporaryProjectFolder = new Uri(LocalProjectPath);
                // The returned name is null when GetProjectLocation finds nothing at path. It is
                // later posted by SaveRemoteProperties, which sends null as an empty string.
                string projectName = RetrieveProjectFiles(path, temporaryProjectFolder);
                stopwatch.Stop();
                Log.Info(string.Format("Retrieved project files in {0} ms.", stopwatch.ElapsedMilliseconds));
                // The expected file is the temporary folder joined with the name from
                // GetProjectName plus ProjectExtension, and RenameProjectFile moves the single
                // unpacked file to this name.
                string singleFilePath = Path.Combine(LocalProjectPath, filename) + ProjectExtension;
                RenameProjectFile(temporaryProjectFolder, singleFilePath, path.LocalPath);
                IProject project = projectFileFactory.Open(singleFilePath, password);
                progressScope.TransitionToStep(partsStep);
                // If verification fails, the opened project is disposed before rethrowing;
                // services and Current are still untouched at this point.
                try
                {
                    VerifyProjectFile(singleFilePath, password, project);
                }
                catch
                {
                    (project as IDisposable)?.Dispose();
                    throw;
                }
                applicationServiceController.Unload();
                try
                {
                    remoteConnectionService.GetDefaultConnection().Post("DeclareStartOfTempProject").Wait();
                }
                catch (Exception)
                {
                }
                Current = project;
                // If declaring or loading services fails, the source rolls back to an empty
                // project with version 1.0.0 settings and a null ProjectPath. It raises Opened so
                // listeners see that empty state, then rethrows.
                try
                {
                    remoteConnectionService.GetDefaultConnection().Post("DeclareStartOfTempProject").Wait();
                    applicationServiceController.Load();
                }
                catch (Exception)
                {
                    applicationServiceController.Unload();
                    Current = new EmptyProject();
                    applicationServiceController.Load();
                    settings = new GeneralSettings { Version = new System.Version(1, 0, 0) };
                    (project as IDisposable)?.Dispose();
                    ProjectPath = null;
                    OnProjectChanged(ProjectChange.Opened);
                    throw;
                }
                // Settings and IsTemporary are replaced only after services have loaded
                // successfully.
                SaveRemoteProperties(projectName);
                settings = project.GetMetaData<GeneralSettings>("General");
                // loadAsTemporary can only force the flag on; false keeps whatever the stored
                // settings say.
                if (loadAsTemporary)
                {
                    settings.IsTemporary = true;
                }
                settings.HintPath = path.LocalPath;
                IsTemporary = settings.IsTemporary;
                (project as IDisposable)?.Dispose();
                ProjectPath = path;
                OnProjectChanged(ProjectChange.Opened);
            }
        }

        public void Dispose()
        {
            // Recursively removes the temporary folder; any failure, such as a locked file, is
            // ignored.
            try
            {
                if (Directory.Exists(activeController.Info.TemporaryProjectFolder))
                {
                    Directory.Delete(activeController.Info.TemporaryProjectFolder, true);
                }
            }
            catch(Exception)
            {
            }
        }

        public override void Attach()
        {
            // Captures the controller's current identifier before base.Attach as the baseline for
            // IsStillConnectedToPreviousController; on failure lastKnownTempProject keeps its
            // previous value.
            try
            {
                object item = remoteConnectionService.GetDefaultConnection().Get("IsSemTemporaryProject").Result;
                lastKnownTempProject = item != null ? item.ToString() : null;
            }
            catch
            {
            }
            base.Attach();
        }

        /// <summary>
        /// One logger is shared by all instances.
        /// </summary>
        private static ILogger Log = LogManager.GetLogger(typeof(ControllerProjectSource));

        private string SaveProjectTo(Uri path)
        {
            // Leftover .tmp files are removed first so they are not packed into the saved file.
            // The identifier is a new GUID, and the method returns it to the caller.
            DeleteTemporaryFiles(new Uri(LocalProjectPath).LocalPath);
            string settingsString = CreateUniqueName();
            WriteProjectFile(path);
            if (path.IsFtp())
            {
                SaveToController(settingsString, path);
            }
            else
            {
                SaveToLocalFile(settingsString, path);
            }
            return settingsString;
        }

        private string CreateUniqueName(string format = "N")
        {
            // The default "N" format yields 32 hexadecimal digits without hyphens.
            return Guid.NewGuid().ToString(format);
        }

        private void CreateProject(Uri path)
        {
            // Like Save it writes the archive and posts a new identifier, but it only writes into
            // the temporary folder and never packs a file at path.
            bool cancel = false;
            OnProjectChanging(ProjectChange.Created, path, ref cancel);
            if (cancel)
            {
                return;
            }
            DeleteTemporaryFiles(new Uri(LocalProjectPath).LocalPath);
            WriteProjectFile(path);
            ProjectPath = path.IsFtp() ? path : new Uri(path?.LocalPath);
            string settingsString = CreateUniqueName();
            SaveRemoteProperties(settingsString);
            OnProjectChanged(ProjectChange.Created);
        }

        private void WriteProjectFile(Uri path)
        {
            // Settings are stamped with the hint path, version 1.0 and the project name before
            // they are written into the archive.
            string projectName = path.GetProjectName();
            string projectFile = Path.Combine(LocalProjectPath, projectName) + ProjectExtension;
            settings.HintPath = path?.LocalPath;
            settings.Version = new System.Version(1, 0);
            settings.ProjectName = path.GetProjectName();
            // The token both encrypts the archive and, hashed, is stored in the file metadata.
            string token = GetProjectToken();
            WriteProjectArchive(projectFile, token, settings);
        }

        private void SaveToLocalFile(string projectId, Uri path)
        {
            // Packing goes to "<target>.tmp" beside the target, so an existing file is deleted
            // only after packing succeeds. For example, C:\jobs\a.job is packed as
            // C:\jobs\a.job.tmp and then moved into place.
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            // Path.Combine with a single element returns it unchanged, so this is the target path
            // plus ".tmp".
            string temporaryFile = Path.Combine(new string[] { path?.LocalPath }) + ".tmp";
            singleProjectFileCreator.CreateSingleProjectFile(temporaryFile, LocalProjectPath, projectId);
            if (File.Exists(path?.LocalPath))
            {
                File.Delete(path?.LocalPath);
            }
            File.Move(temporaryFile, path?.LocalPath);
            stopwatch.Stop();
            Log.Info(string.Format("Saved project file in {0} ms.", stopwatch.ElapsedMilliseconds));
        }

        private void SaveToController(string projectId, Uri path)
        {
            // The packed file is placed in the parent of the temporary folder, outside the folder
            // being packed, and is named by GetProjectName before upload.
            string singleFile = Path.Combine(Directory.GetParent(LocalProjectPath).FullName, path.GetProjectName());
            singleProjectFileCreator.CreateSingleProjectFile(singleFile, LocalProjectPath, projectId);
            Log.Debug("Uploading project to {0}", new object[] { path });
            UploadProjectFile(path, singleFile);
        }

        private void SaveRemoteProperties(string remoteProperties)
        {
            try
            {
                // Any failure is swallowed, and lastKnownTempProject then keeps its old value
                // because the assignment follows the Wait.
                remoteConnectionService.GetDefaultConnection().Post("UpdateProperties", remoteProperties ?? "").Wait();
                lastKnownTempProject = remoteProperties;
            }
            catch (Exception)
            {
            }
        }

        private void RenameProjectFile(Uri projectFolder, string expectedProjectFile, string sourcePath)
        {
            // Zero or several project files throw InvalidJobFile; a single file under another name
            // is moved to the expected name.
            IEnumerable<string> source = Directory.GetFiles(projectFolder.LocalPath, "*" + ProjectExtension);
            if (source.Count() != 1)
            {
                Log.Trace("Expected exactly one project file for " + sourcePath);
                throw new ProjectFileException(Resources.InvalidJobFile);
            }
            string filePath = source.First();
            if (filePath != expectedProjectFile)
            {
                File.Move(filePath, expectedProjectFile);
            }
        }

        private string GetProjectToken()
        {
            // With protected components, the token is the component token followed by the
            // password; otherwise it is the password alone.
            string token = Settings.ProjectPassword;
            if (ContainsProtectedComponent)
            {
                token = componentTokenService.GetToken() + Settings.ProjectPassword;
            }
            return token;
        }

        private void WriteProjectArchive(string projectFile, string token, GeneralSettings generalSettings)
        {
            // The archive holds ProjectProfile defaults, the General settings and file metadata
            // with the profile name, API version and token hash. It is reopened by VerifyArchive,
            // and any failure there is wrapped with the file path.
            IWriteableProject writeableProject = CreateProjectFile(projectFile, token);
            writeableProject.StoreMetaData<ProjectProfileSettings>("ProjectProfile", new ProjectProfileSettings());
            string hash = tokenGenerator.GenerateToken(token);
            writeableProject.StoreMetaData<GeneralSettings>("General", generalSettings);
            ProjectFileMetaData value = new ProjectFileMetaData
            {
                Profile = ((IApplicationNameProvider)systemInformation).Name,
                APIVersion = systemInformation.ApiVersion,
                ProjectToken = hash
            };
            writeableProject.Save(value);
            try
            {
                VerifyArchive(projectFile, token);
            }
            catch (Exception ex)
            {
                throw new Exception(Resources.FailedToVerifySavedTempProjectFile + projectFile, ex);
            }
        }

        private void ResetTemporaryProjectFolder()
        {
            // Deletes and recreates the folder; errors are only logged at debug level, so later
            // steps can still find stale files or no folder at all.
            try
            {
                if (Directory.Exists(activeController.Info.TemporaryProjectFolder))
                {
                    Directory.Delete(activeController.Info.TemporaryProjectFolder, true);
                }
                Directory.CreateDirectory(activeController.Info.TemporaryProjectFolder);
            }
            catch (Exception ex)
            {
                Log.DebugException("Failed to reset the temporary project folder.", ex);
            }
        }

        private void DeleteTemporaryFiles(string folder)
        {
            try
            {
                // Only top-level .tmp files are removed; the first failed deletion stops the loop
                // and is logged.
                string[] files = Directory.GetFiles(folder, "*.tmp");
                for (int i = 0; i < files.Length; i++)
                {
                    File.Delete(files[i]);
                }
            }
            catch (Exception ex)
            {
                Log.DebugException("Failed to delete temporary project files.", ex);
            }
        }

        /// <summary>
        /// Paths starting with "/" are taken as relative to the controller's FTP root, so "/jobs/a"
        /// becomes FtpRootUrl + "/jobs/a"; anything else must parse as an absolute URI.
        /// </summary>
        private Uri GetControllerUri(string path)
        {
            if (!path.StartsWith("/"))
            {
                return new Uri(path);
            }
            return new Uri(activeController.Info.FtpRootUrl + path);
        }

        private void DownloadProjectFile(Uri project, Uri local)
        {
            // Authentication errors propagate unchanged. Other exceptions and a false result both
            // become a ProjectFileException naming the file and controller, whose inner exception
            // is null in the false case.
            IControllerFileSystem fileSystem = activeController.FileSystem;
            Exception exception = null;
            try
            {
                ControllerFile item = new ControllerFile(fileSystem.ConInfo, project.LocalPath);
                if (fileSystem.DownloadFile(item.Path, local.LocalPath, true, null))
                {
                    return;
                }
            }
            catch (AuthenticationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            throw new ProjectFileException(string.Format("Failed to download project file {0} from {1}.", project.LocalPath, fileSystem.ConInfo.Name), exception);
        }

        private void UploadProjectFile(Uri project, string localFile)
        {
            IControllerFileSystem fileSystem = activeController.FileSystem;
            // A false result from Upload is turned into a ControllerFileSystemException.
            if (!fileSystem.Upload(localFile, new ControllerFile(fileSystem.ConInfo, project.LocalPath), true, null))
            {
                throw new ControllerFileSystemException("Failed to upload project file.");
            }
        }

        private string RetrieveProjectFiles(Uri project, Uri local)
        {
            // Remote projects are downloaded into the temp path and then unpacked. Local ones are
            // unpacked directly, and anything else leaves the folder empty, so RenameProjectFile
            // later throws.
            string text = null;
            ProjectLocation projectLocation = GetProjectLocation(project);
            if (projectLocation == ProjectLocation.Remote)
            {
                string downloadedFile = Path.Combine(temporaryPathProvider.TempPath, project.GetProjectName());
                DownloadProjectFile(project, new Uri(downloadedFile));
                text = singleProjectFileCreator.RetrieveProjectFromSingleFile(downloadedFile, local.LocalPath);
            }
            else if (projectLocation == ProjectLocation.Local)
            {
                text = singleProjectFileCreator.RetrieveProjectFromSingleFile(project.LocalPath, local.LocalPath);
            }
            else
            {
                Log.Debug(string.Format("No project found at {0}", project));
            }
            return text;
        }

        private ProjectLocation GetProjectLocation(Uri project)
        {
            // null gives Empty, an existing local file gives Local, and an FTP URI gives Remote. A
            // file URI whose file is missing also gives Empty.
            if (project == null)
            {
                return ProjectLocation.Empty;
            }
            if (project.IsFile && File.Exists(project.LocalPath))
            {
                return ProjectLocation.Local;
            }
            if (project.IsFtp())
            {
                return ProjectLocation.Remote;
            }
            return ProjectLocation.Empty;
        }

        private void VerifyProjectFile(string path, string password, IProject project)
        {
            // Checks run in order: file exists, profile matches the application name, version,
            // password, layout view and finally the project itself; the first failure throws.
            if (!File.Exists(path))
            {
                throw new FileNotFoundException(string.Format(Resources.JobFileMissing, path));
            }
            ProjectFileMetaData projectFileMetaData = (ProjectFileMetaData)projectFileFactory.ReadMetaData(path);
            string applicationName = ((IApplicationNameProvider)systemInformation).Name;
            if (applicationName != projectFileMetaData.Profile)
            {
                throw new ProjectFileException(string.Format(Resources.IncorrectJobType, applicationName, projectFileMetaData.Profile));
            }
            projectFileOpenVerifier.VerifyVersion(systemInformation, projectFileMetaData, path);
            if(!projectFileFactory.CheckPassword(path, password))
            {
                throw new IncorrectProjectPasswordException();
            }
            GeneralSettings generalSettings = project.GetMetaData<GeneralSettings>("General");
            projectFileOpenVerifier.VerifyView(generalSettings.LayoutMode, path);
            projectFileOpenVerifier.VerifyProject(project);
        }

        private void OnRemoteConnectionRestored(object sender, EventArgs e)
        {
            // On a mismatch, the handling replaces the listener registration; otherwise
            // RemoteConnectionService_OnConnectionLost is registered remotely for
            // "DefaultConnectionRestored".
            if (!IsStillConnectedToPreviousController())
            {
                HandleRemoteBeingReferencedByAnotherInstance();
                return;
            }
            remoteConnectionService.GetDefaultConnection().AddListener("DefaultConnectionRestored", RemoteConnectionService_OnConnectionLost, false).Wait();
        }

        private void RemoteConnectionService_OnConnectionLost(object sender, EventArgs e)
        {
            if (!IsStillConnectedToPreviousController())
            {
                HandleRemoteBeingReferencedByAnotherInstance();
            }
        }

        private bool IsStillConnectedToPreviousController()
        {
            string text;
            try
            {
                object obj = remoteConnectionService.GetDefaultConnection().Get("IsSemTemporaryProject").Result;
                if (obj == null)
                {
                    text = null;
                }
                else
                {
                    string obj2 = obj.ToString();
                    text = obj2;
                }
                Log.Trace("Comparing Controller's API UUID " + text + " with Job's API UUID " + lastKnownTempProject);
                // Both sides may be null; two nulls compare equal.
                return lastKnownTempProject == text;
            }
            catch
            {
                // Query failures count as still connected, so an unreachable controller never
                // triggers unexpected-change handling.
                return true;
            }
        }

        private void HandleRemoteBeingReferencedByAnotherInstance()
        {
            // Both handlers are unsubscribed before services stop, so later restore notifications
            // do not repeat this handling.
            remoteConnectionService.DefaultConnectionRestored -= OnRemoteConnectionRestored;
            remoteConnectionService.GetDefaultConnection().RemoveListener("DefaultConnectionRestored", RemoteConnectionService_OnConnectionLost).Wait();
            applicationServiceController.StopServices();
            OnUnexpectedProjectChange();
        }

        protected virtual void OnUnexpectedProjectChange()
        {
            // The flag is set before handlers run, so handlers already see it. The delegate is
            // copied to a local before the null check so that an unsubscribe between check and
            // call cannot cause a null invocation.
            IsProjectUnexpectedlyChanged = true;
            EventHandler unexpectedProjectChange = UnexpectedProjectChange;
            if (unexpectedProjectChange == null)
            {
                return;
            }
            unexpectedProjectChange(this, EventArgs.Empty);
        }
    }
}
