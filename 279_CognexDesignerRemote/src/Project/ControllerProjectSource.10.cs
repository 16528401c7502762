/*
 * Keeps a project's working folder on disk and its archive file in step, for projects kept either
 * in a local folder (file URIs) or on a controller reached over FTP, where the controller's
 * temporary folder serves as the working folder. Save picks a prepare or copy step from the kinds
 * of the old and new paths, writes a temporary archive with metadata, verifies it and swaps it in
 * over a backup, then uploads the folder for FTP targets. Load fills the working folder, validates
 * and opens the archive before any running services are unloaded, then swaps Current and reloads
 * services, falling back to an empty project if that fails. LocalProjectPath, ProjectPath and
 * _profileSettings are shared by all of these, and LocalProjectPath must point at the right folder
 * before an archive is written or read.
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
using Cognex.Designer.Remote.Interfaces;
using Cognex.Designer.Remote.Internal;
using Cognex.Designer.Serialization;
using Cognex.Designer.Serialization.Internal;
using Cognex.Designer.Serialization.Json;
using Cognex.Designer.Utils.IO;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Remote.Project
{
    [Export(typeof(IProjectLocalStorage)), Export(typeof(IProjectSource)), Export(typeof(IGeneralProjectSettings)), Shared]
    internal partial class ControllerProjectSource : ProjectSourceBase, IProjectLocalStorage, IGeneralProjectSettings, IDisposable
    {
        static ControllerProjectSource()
        {
            _logger = LogManager.GetLogger(typeof (ControllerProjectSource));
        }

        /// <summary>
        /// For controller projects this is the controller's temporary folder, not the FTP location.
        /// </summary>
        public string ProjectStoragePath => LocalProjectPath;

        /// <summary>
        /// Returns the live settings object; Load replaces it, so a reference kept by a caller goes
        /// stale after a load.
        /// </summary>
        public GeneralSettings Settings => _profileSettings;

        /// <inheritdoc />
        public string GetAbsoluteProjectPath(string relativeProjectPath)
        {
            // Path.Combine returns relativeProjectPath unchanged when it is already rooted.
            return Path.Combine(LocalProjectPath, relativeProjectPath);
        }

        /// <summary>
        /// Clears the controller's plugin error messages, resets the folder for the target kind,
        /// swaps in an empty project between unloading and reloading services, then saves it. A URI
        /// that is neither file nor FTP leaves LocalProjectPath as it was.
        /// </summary>
        public override void New(Uri path)
        {
            // Blocks until the request finishes, so a failure stops New before any folder is
            // deleted.
            _remoteConnectionService.GetDefaultConnection().Post(Cognex.Designer.Remote.Internal.Resources.BrowserClearPluginErrorMessages).Wait();

            if(path.IsFile)
            {
                PrepareLocalFolder(path, true);
            }
            else if(path.IsFtp())
            {
                PrepareTemporaryFolder(path, true);
            }

            _applicationServiceController.Unload();

            Current = new EmptyProject();

            _applicationServiceController.Load();

            // Cleared so the new archive is not written with the previous project's password.
            _profileSettings.ProjectPassword = string.Empty;

            // Passing true makes Save prepare the already-cleared folder without copying the old
            // project's contents into it.
            Save(path, true);
        }

        /// <devdoc> See <see cref="IProjectSource.Save(Uri)"/> for interface documentation. </devdoc>
        public override void Save(Uri path)
        {
            Save(path, false);
        }

        /// <summary>
        /// When the target differs from ProjectPath, one branch is chosen from the old and new path
        /// kinds. For example, moving from C:\Projects\Line1 to an FTP path runs
        /// CopyLocalToController, which makes the emptied temporary folder the working folder and
        /// fills it from the local project; the upload happens further down.
        /// </summary>
        public void Save(Uri path, bool isNewProject)
        {
            if(path != ProjectPath)
            {
                var previousPath = ProjectPath;
                if((isNewProject || previousPath == null) && path.IsFile)
                {
                    PrepareLocalFolder(path, false);
                    if(!isNewProject)
                    {
                        // First save of a never-saved project to a local folder: the
                        // subdirectories of the controller's temporary folder are copied into the
                        // new folder. Top-level files are not copied here, because the archive is
                        // rewritten below.
                        CopyDirectory(new Uri(_activeController.Info.TemporaryProjectFolder), new Uri(LocalProjectPath));
                    }
                }
                else if((isNewProject || previousPath == null) && path.IsFtp())
                {
                    PrepareTemporaryFolder(path, false);
                }
                else if(previousPath.IsFile && path.IsFile)
                {
                    CopyLocalToLocal(previousPath, path);
                }
                else if(previousPath.IsFile && path.IsFtp())
                {
                    CopyLocalToController(previousPath, path);
                }
                else if(previousPath.IsFtp() && path.IsFtp())
                {
                    PrepareControllerToController(previousPath, path);
                }
                else if(previousPath.IsFtp() && path.IsFile)
                {
                    CopyControllerToLocal(previousPath, path);
                }
            }

            var fileName = path.GetProjectName();
            // The archive is first written under a temporary name built from the project name and
            // the current time, so the existing project file stays intact until verification
            // passes.
            var tempProjectPath = Path.Combine(LocalProjectPath, string.Format(Cognex.Designer.Remote.Internal.Resources.TempProjectFileName, fileName, DateTime.Now));
            // For example, folder C:\P and project name Line1 give C:\P\Line1 followed by
            // ProjectExtension.
            var absProjPath = Path.Combine(LocalProjectPath, fileName) + ProjectExtension;
            var password = Settings.ProjectPassword;

            // With protected components the effective password combines the component token and
            // the user password; that combined string is then used for the archive, the
            // verification and the project token.
            if(ContainsProtectedComponent)
            {
                var token = _componentTokenService.GetToken();
                password = string.Format(Cognex.Designer.Remote.Internal.Resources.PathAndFile, token, Settings.ProjectPassword);
            }

            var file = CreateProjectFile(tempProjectPath, password);
            file.StoreMetaData(Resources.TokenTag, new ProjectProfileSettings());
            // The token is generated from the effective password, so it changes when a protected
            // component adds the component token.
            var projectToken = _tokenGenerator.GenerateToken(password);
            _profileSettings.HintPath = path?.LocalPath;
            _profileSettings.Version = new Version(1, 0);
            _profileSettings.ProjectName = path.GetProjectName();
            // Written under the same key that Load reads the settings back from.
            file.StoreMetaData(Resources.ProfileHintPath, _profileSettings);
            var projMeta = new ProjectFileMetaData {Profile = _systemInformation.Name};
            projMeta.APIVersion = _systemInformation.ApiVersion;
            projMeta.ProjectToken = projectToken;
            file.Save(projMeta);

            try
            {
                // Reopens the temporary archive with the same password; on failure the temporary
                // file is left behind and the existing project file is untouched.
                VerifyArchive(tempProjectPath, password);
            }
            catch(Exception e)
            {
                throw new Exception(Resources.FailedToSaveToProject + tempProjectPath, e);
            }

            // File.Move throws when the destination exists, so the current archive is moved to a
            // backup path first.
            if(new FileInfo(absProjPath).Exists)
            {
                string projectBackupPath = GetBackupPath(absProjPath);
                File.Move(absProjPath, projectBackupPath);
            }

            File.Move(tempProjectPath, absProjPath);

            if(path.IsFtp())
            {
                _logger.Debug(Cognex.Designer.Remote.Internal.Resources.SaveProjectFile, path);
                // Local backups are pruned with a count of 2 before the folder is uploaded, so
                // older backups are not carried over to the controller.
                RemoveOldProjectBackups(absProjPath, 2);
                _logger.Debug(Cognex.Designer.Remote.Internal.Resources.UploadProjectFile, path);
                // Throws if the backup folder cannot be ensured or the upload fails; ProjectPath
                // then keeps its old value.
                UploadProject(path, LocalProjectPath);
            }

            // Set only after every step succeeded, so a failed save leaves ProjectPath pointing at
            // the last good location.
            ProjectPath = path;
            OnProjectChanged();
        }

        /// <summary>
        /// For FTP the temporary folder is emptied, made the working folder and filled from the
        /// controller; for a file URI the URI's own folder is used. The previous working folder is
        /// kept so a rejected file can be rolled back.
        /// </summary>
        public override void Load(Uri path, string password)
        {
            var fileName = path.GetProjectName();
            var previousLocalPath = LocalProjectPath;
            if(path.IsFtp())
            {
                UploadTemporary();
                LocalProjectPath = _activeController.Info.TemporaryProjectFolder;
                LoadNative(path);
            }

            if(path.IsFile)
            {
                LocalProjectPath = path.LocalPath;
            }

            var fileStorage = Path.Combine(LocalProjectPath, fileName) + ProjectExtension;
            // Type, version and password are checked and the archive is opened before the running
            // services are unloaded, so a rejected file leaves the current project running.
            IProject project;
            try
            {
                ValidateProjectFile(fileStorage, password);
                project = _projectFileFactory.Open(fileStorage, password);
            }
            catch(Exception)
            {
                // The old and new controller projects share the temporary folder, which the
                // download just overwrote, so it is emptied and downloaded again from the current
                // ProjectPath. Errors here are only logged so that the original exception is the
                // one rethrown.
                LocalProjectPath = previousLocalPath;
                if(path.IsFtp() && ProjectPath != null && ProjectPath.IsFtp())
                {
                    try
                    {
                        UploadTemporary();
                        LoadNative(ProjectPath);
                    }
                    catch(Exception e)
                    {
                        _logger.DebugException("Restoring the temporary project folder failed.", e);
                    }
                }

                // throw without an argument keeps the original stack trace.
                throw;
            }

            // Reached only once the archive has opened, so services are never unloaded for a file
            // that cannot be read.
            _applicationServiceController.Unload();

            Current = project;

            // If the controller request fails or services fail to start with the opened project,
            // the source falls back to an empty project with default settings and no path before
            // the exception is passed on.
            try
            {
                _remoteConnectionService.GetDefaultConnection().Post(Cognex.Designer.Remote.Internal.Resources.BrowserClearPluginErrorMessages).Wait();
                _applicationServiceController.Load();
            }
            catch (Exception)
            {
                // Unloads again, since services may have partly started with the opened project.
                _applicationServiceController.Unload();
                Current = new EmptyProject();
                _applicationServiceController.Load();
                _profileSettings = new GeneralSettings { Version = new Version(1, 0, 0) };
                (project as IDisposable)?.Dispose();
                ProjectPath = null;
                OnProjectChanged();
                throw;
            }

            // Read from the archive metadata under the key Save writes; HintPath is then
            // overwritten with the path actually used, so a moved project reports where it was
            // loaded from.
            _profileSettings = project.GetMetaData<GeneralSettings>(Resources.ProfileHintPath);
            _profileSettings.HintPath = path.LocalPath;

            (project as IDisposable)?.Dispose();
            ProjectPath = path;
            OnProjectChanged();
        }

        #region IDisposable

        /// <summary>
        /// Deletes the controller's temporary folder with all contents; any failure, such as a
        /// missing or locked folder, is ignored.
        /// </summary>
        public void Dispose()
        {
            try
            {
                Directory.Delete(_activeController.Info.TemporaryProjectFolder, true);
            }
            catch (Exception)
            {
                //just trying to clear out temp path here 
            }
        }

        #endregion

        #region Private members

        /// <summary>
        /// Empties the temporary folder by deleting it recursively and recreating it. Failures are
        /// only logged, so callers go on with whatever contents remain.
        /// </summary>
        private void UploadTemporary()
        {
            try
            {
                if(Directory.Exists(_activeController.Info.TemporaryProjectFolder))
                {
                    Directory.Delete(_activeController.Info.TemporaryProjectFolder, true);
                }

                Directory.CreateDirectory(_activeController.Info.TemporaryProjectFolder);
            }
            catch(Exception e)
            {
                _logger.DebugException(Cognex.Designer.Remote.Internal.Resources.UploadEx, e);
            }
        }

        /// <summary>
        /// Deletes only top-level files matching the FileEx search pattern; subdirectories stay.
        /// The first failing delete ends the loop and is logged.
        /// </summary>
        private void DeleteFromTempFolder(string pathToFolder)
        {
            try
            {
                var files = Directory.GetFiles(pathToFolder, Cognex.Designer.Remote.Internal.Resources.FileEx);
                foreach(var file in files)
                {
                    File.Delete(file);
                }
            }
            catch(Exception e)
            {
                _logger.DebugException(Cognex.Designer.Remote.Internal.Resources.DeleteTempEx, e);
            }
        }

        /// <summary>
        /// Strings not starting with the FTP prefix are parsed as an absolute URI; others are
        /// joined to the controller's FTP root URL. The cast throws if Info is not a
        /// ControllerInfo.
        /// </summary>
        private Uri RestoreUriFromFileTimestamp(string storagePathAndFileTimestamp)
        {
            if(!storagePathAndFileTimestamp.StartsWith(Resources.FTP))
            {
                return new Uri(storagePathAndFileTimestamp);
            }

            return new Uri(string.Format(Cognex.Designer.Remote.Internal.Resources.PathAndFile, ((ControllerInfo)_activeController.Info).FtpRootUrl, storagePathAndFileTimestamp));
        }

        /// <summary>
        /// Downloads the controller tree at path into the current working folder and then fixes
        /// timestamps, so LocalProjectPath must be set before the call.
        /// </summary>
        private void LoadNative(Uri path)
        {
            var controllerFileSystem = (IControllerFileSystem)_activeController.FileSystem;
            try
            {
                var storedProject = new ControllerFile(controllerFileSystem.ConInfo, path.LocalPath);
                controllerFileSystem.DownloadTree(storedProject, LocalProjectPath, true, false, null);
                FixFileTimestamps(path, LocalProjectPath);
            }
            catch(AuthenticationException)
            {
                // Rethrown unwrapped so that credential failures stay distinguishable from other
                // load errors, which are wrapped with the path and controller name.
                throw;
            }
            catch(Exception e)
            {
                throw new ProjectFileException(string.Format(Cognex.Designer.Remote.Internal.Resources.LoadFrom, path.LocalPath, controllerFileSystem.ConInfo.Name), e);
            }
        }

        /// <summary>
        /// Subdirectories are copied first, then top-level files, overwriting existing ones.
        /// </summary>
        private void CopyProjectFiles(Uri source, string projectName, Uri destination)
        {
            CopyDirectory(source, destination);

            // Regex.Escape makes dots and other characters in the project name and extension match
            // literally; matching ignores case.
            var ent = new Regex(Cognex.Designer.Remote.Internal.Resources.Utf8FileName + Regex.Escape(projectName) + Cognex.Designer.Remote.Internal.Resources.Utf8Ext + Regex.Escape(ProjectExtension) + Cognex.Designer.Remote.Internal.Resources.Utf8DotDir, RegexOptions.IgnoreCase);
            foreach(var filePath in Directory.EnumerateFiles(source.LocalPath))
            {
                var fileName = Path.GetFileName(filePath);
                // Files matching the pattern are skipped and not copied to the destination.
                if(ent.IsMatch(fileName))
                {
                    continue;
                }

                var destLocalPath = Path.Combine(destination.LocalPath, fileName);
                File.Copy(filePath, destLocalPath, true);
            }
        }

        private void UploadProject(Uri pathFile, string destinationFolder)
        {
            var controllerFileSystem = (IControllerFileSystem)_activeController.FileSystem;
            // The backup root folder must exist at the target before the tree is uploaded; either
            // failure is reported as a ControllerFileSystemException.
            if(!controllerFileSystem.EnsureRootFolderExists(Resources.Backup, pathFile.LocalPath))
            {
                throw new ControllerFileSystemException(Cognex.Designer.Remote.Internal.Resources.NoBackup);
            }

            if(!controllerFileSystem.UploadTree(destinationFolder, new ControllerFile(controllerFileSystem.ConInfo, pathFile.LocalPath), true, false, null))
            {
                throw new ControllerFileSystemException(Cognex.Designer.Remote.Internal.Resources.NotUpload);
            }
        }

        private void UpdateLocalProject(Uri projPath, string localProjectPath)
        {
            var controllerFileSystem = (IControllerFileSystem)_activeController.FileSystem;
            // The regex built from BackupRegEx and the escaped extension filters which files are
            // downloaded.
            var exp = new Regex(Resources.BackupRegEx + Regex.Escape(ProjectExtension), RegexOptions.IgnoreCase);
            if(!controllerFileSystem.DownloadTree(new ControllerFile(controllerFileSystem.ConInfo, projPath.LocalPath), localProjectPath, false, true, exp))
            {
                throw new ControllerFileSystemException(Resources.BackupNotDownloaded);
            }

            FixFileTimestamps(projPath, localProjectPath);
        }

        /// <summary>
        /// Backup file times are taken from the timestamp in each backup's name, and the main
        /// project file gets the controller's timestamp, so local times reflect the stored files
        /// rather than the download time.
        /// </summary>
        private void FixFileTimestamps(Uri projPath, string localProjectPath)
        {
            var controllerFileSystem = (IControllerFileSystem)_activeController.FileSystem;
            var projectName = projPath.GetProjectName();
            var projectFilePath = Path.Combine(localProjectPath, projectName + ProjectExtension);
            var backupFiles = GetBackupFileList(projectFilePath);

            foreach(var projbackup in backupFiles)
            {
                // Strips the project name prefix, so for project Line1 a backup named Line1
                // followed by a stamp yields just the stamp, which is parsed with
                // TimeFormatString.
                var slashedName = Path.GetFileNameWithoutExtension(projbackup)?.Substring(projectName.Length);

                if(!DateTime.TryParseExact(slashedName, Resources.TimeFormatString, null,
                    DateTimeStyles.None, out var t))
                {
                    // Files whose remaining name is not an exact timestamp are skipped and keep
                    // their download time.
                    continue;
                }

                File.SetCreationTime(projbackup, t);
                File.SetLastWriteTime(projbackup, t);
            }

            try
            {
                var timeStamp =
                    controllerFileSystem.GetTimestamp(new ControllerFile(controllerFileSystem.ConInfo,
                        ControllerFile.Combine(projPath.LocalPath, projectName + ProjectExtension)));
                File.SetCreationTime(projectFilePath, timeStamp);
                File.SetLastWriteTime(projectFilePath, timeStamp);
            }
            catch(Exception)
            {
                // A missing remote timestamp is only logged; the file keeps its local time.
                _logger.Log(LogLevel.Debug, string.Format(Resources.FixTimestamp, projPath.LocalPath));
            }
        }

        /// <summary>
        /// Checks run in order: file exists, profile name matches this system, API version is not
        /// newer, password is correct. Metadata is read without the password, so type and version
        /// errors appear before password errors.
        /// </summary>
        private void ValidateProjectFile(string projectTempPath, string password)
        {
            if(!File.Exists(projectTempPath))
            {
                throw new FileNotFoundException(string.Format(Properties.Resources.ProjectFileMissing, projectTempPath));
            }

            var metaData = _projectFileFactory.ReadMetaData(projectTempPath);

            if(metaData.Profile != _systemInformation.Name)
            {
                throw new ProjectFileException(string.Format(Properties.Resources.IncorrectProjectType, _systemInformation.Name, metaData.Profile));
            }

            // Only major and minor are compared. With system version 2.3, files at 2.4 or 3.0 are
            // rejected, while 2.3.9 and 1.9 are accepted.
            if(metaData.APIVersion.Major > _systemInformation.ApiVersion.Major ||
               metaData.APIVersion.Major == _systemInformation.ApiVersion.Major && metaData.APIVersion.Minor > _systemInformation.ApiVersion.Minor)
            {
                _logger.Trace(string.Format(Cognex.Designer.Remote.Internal.Resources.ProfileVersionMetaData, metaData.APIVersion, _systemInformation.ApiVersion));
                throw new ProjectFileException(string.Format(Properties.Resources.NewerProject, Path.GetFileNameWithoutExtension(projectTempPath)));
            }

            var result = _projectFileFactory.CheckPassword(projectTempPath, password);

            if(!result)
            {
                throw new IncorrectProjectPasswordException();
            }
        }

        #region CopyMethods

        /// <summary>
        /// Returns true only when destinationPath lies strictly below sourcePath: the destination's
        /// ancestors are walked up to the root, each compared to the source's full name with
        /// case-sensitive ordinal equality. Source C:\P and destination C:\P\sub\x match at the
        /// second parent; equal paths return false.
        /// </summary>
        private bool IsScopeStay(string sourcePath, string destinationPath)
        {
            var source = new DirectoryInfo(sourcePath);
            var current = new DirectoryInfo(destinationPath);
            var isInside = false;

            while(current.Parent != null)
            {
                if(string.Equals(current.Parent.FullName, source.FullName))
                {
                    isInside = true;
                    break;
                }

                current = current.Parent;
            }

            return isInside;
        }

        /// <summary>
        /// Directory.CreateDirectory also creates any missing parent folders.
        /// </summary>
        private void SetLocalProjectPath(string path)
        {
            LocalProjectPath = path;
            if(!Directory.Exists(LocalProjectPath))
            {
                Directory.CreateDirectory(LocalProjectPath);
            }
        }

        /// <summary>
        /// With clear set, the folder is deleted recursively first; a failure such as a missing
        /// folder is logged and ignored, and the folder is then recreated.
        /// </summary>
        private void PrepareLocalFolder(Uri path, bool clear)
        {
            try
            {
                if(clear)
                {
                    Directory.Delete(path.LocalPath, true);
                }
            }
            catch(Exception e)
            {
                _logger.DebugException(Cognex.Designer.Remote.Internal.Resources.DeleteProjectFolderEx, e);
            }

            SetLocalProjectPath(path.LocalPath);
        }

        /// <summary>
        /// The target URI is not used; controller projects always work in the temporary folder.
        /// </summary>
        private void PrepareTemporaryFolder(Uri path, bool clear)
        {
            if(clear)
            {
                UploadTemporary();
            }

            SetLocalProjectPath(_activeController.Info.TemporaryProjectFolder);
        }

        private void CopyLocalToLocal(Uri source, Uri destination)
        {
            SetLocalProjectPath(destination.LocalPath);
            CopyProjectFiles(source, source.GetProjectName(), destination);
        }

        /// <summary>
        /// The temporary folder becomes the working folder and is emptied before the local
        /// project's files are copied in; Save uploads it afterwards.
        /// </summary>
        private void CopyLocalToController(Uri source, Uri destination)
        {
            SetLocalProjectPath(_activeController.Info.TemporaryProjectFolder);
            UploadTemporary();
            CopyProjectFiles(source, source.GetProjectName(), new Uri(_activeController.Info.TemporaryProjectFolder));
        }

        /// <summary>
        /// Copies from the temporary folder, where the controller project was downloaded, rather
        /// than from the source URI.
        /// </summary>
        private void CopyControllerToLocal(Uri source, Uri destination)
        {
            SetLocalProjectPath(destination.LocalPath);
            CopyProjectFiles(new Uri(_activeController.Info.TemporaryProjectFolder), source.GetProjectName(), destination);
        }

        /// <summary>
        /// Keeps the temporary folder as the working folder and removes only matching top-level
        /// files, so subdirectories are uploaded again to the new controller location.
        /// </summary>
        private void PrepareControllerToController(Uri source, Uri destination)
        {
            SetLocalProjectPath(_activeController.Info.TemporaryProjectFolder);
            DeleteFromTempFolder(_activeController.Info.TemporaryProjectFolder);
        }

        #endregion

        /// <summary>
        /// Copies only the subdirectories of pathdir, each as a whole tree; top-level files are
        /// left to the caller.
        /// </summary>
        private void CopyDirectory(Uri pathdir, Uri pathfile)
        {
            //never copy into a directory that lies inside the source - we would get into an infinite loop
            if (IsScopeStay(pathdir.LocalPath, pathfile.LocalPath)) 
            {
                throw new ProjectFileException(Resources.IsScopeStayError);
            } 

            foreach(var subdirectoryPath in Directory.EnumerateDirectories(pathdir.LocalPath))
            {
                var destPath = Path.Combine(pathfile.LocalPath, Path.GetFileName(subdirectoryPath));
                FileHelper.CopyDirectory(subdirectoryPath, destPath, true);
            }
        }

        #endregion
    }
}
