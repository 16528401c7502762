/*
 * Creates, saves and loads projects that live either in a local folder (file URI) or on a
 * controller reached over FTP. Every project is worked on in a local folder, LocalProjectPath; for
 * controller projects this is the controller's temporary project folder, which Load fills by
 * downloading the tree and Save pushes back by uploading it. When the target differs from the
 * current ProjectPath, Save first moves the content. It then writes a fresh archive to a
 * timestamped temporary file, verifies it, keeps the prior archive as a backup and renames the new
 * file into place. Load and New swap Current between an unload and a load of the service
 * controller, bracketed by OnProjectChanging and OnProjectChanged notifications.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Implementation;
using Cognex.Designer.Implementation.Project;
using Cognex.Designer.Remote.FileSystem;
using Cognex.Designer.Remote.Internal;
using Cognex.Designer.Remote.Properties;
using Cognex.Designer.Utils;
using Cognex.Diagnostics.Logging;
using System;
using System.Composition;
using System.IO;
using System.Security.Authentication;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Cognex.Designer.Remote.Project
{
  /// <summary>
  /// Manages projects stored locally or on the controller.
  /// </summary>
  [Export(typeof(IGeneralProjectSettings))]
  [Shared]
  [Export(typeof(IProjectSource))]
  [Export(typeof(IProjectLocalStorage))]
  internal partial class ControllerProjectSource : ProjectSourceBase, IProjectLocalStorage, IGeneralProjectSettings, IDisposable
  {
    #region members

    private static readonly ILogger logger = LogManager.GetLogger(typeof(ControllerProjectSource));

    #endregion

    #region IProjectLocalStorage Members

    /// <summary>
    /// Returns the local working folder, which for controller projects is the temporary download
    /// folder rather than the project's own location.
    /// </summary>
    public string ProjectStoragePath
    {
      get { return LocalProjectPath; }
    }

    #endregion

    #region -- IGeneralProjectSettings --

    public GeneralSettings Settings
    {
      get { return settings; }
    }

    /// <summary>
    /// Resolves against the current working folder, not the project URI; an absolute argument is
    /// returned unchanged, as Path.Combine does with a rooted second path.
    /// </summary>
    public string GetAbsoluteProjectPath(string relativeProjectPath)
    {
      return Path.Combine(LocalProjectPath, relativeProjectPath);
    }
    #endregion

    #region -- Project services --

    /// <summary>
    /// Blocks until the controller accepts the HTTP new-project request, then prepares the target.
    /// A local folder is deleted and recreated; for an FTP path the temporary folder is emptied. An
    /// EmptyProject with a blank password is installed and immediately saved to path as a new
    /// project.
    /// </summary>
    public override void New(Uri path)
    {
      OnNewProjectCreating();
      connectionProvider.GetDefaultConnection().Post(HttpApi.Paths.ProjectNew).Wait();
      // A URI that is neither file nor FTP leaves LocalProjectPath as it was.
      if (path.IsFile)
      {
        ResetLocal(path, true);
      }
      else if (path.IsFtp())
      {
        ResetController(path, true);
      }

      serviceController.Unload();
      Current = new EmptyProject();
      serviceController.Load();
      settings.ProjectPassword = "";
      Save(path, true);

      OnNewProjectCreated();
    }

    /// <summary>
    /// Save project source.
    /// </summary>
    public void Save(Uri path, bool isNewProject)
    {
      bool cancel = false;
      // A listener can veto the save by setting cancel, in which case nothing is written.
      OnProjectChanging(isNewProject ? ProjectChange.ProjectCreated : ProjectChange.ProjectSaved, path, ref cancel);
      if (cancel) return;

      // Content only needs relocating when the target differs from the current location; saving in
      // place goes straight to writing the archive.
      if (path != ProjectPath)
      {
        var projectPath = ProjectPath;
        // A new project, or one never saved (null ProjectPath), has no earlier location to copy
        // from, so only the target folder is prepared.
        var isUnsavedProject = isNewProject || projectPath == null;
        if (isUnsavedProject && path.IsFile)
        {
          ResetLocal(path, false);
          // An unsaved project that is not new keeps its working content in the controller's
          // temporary folder, so that folder's directory structure is recreated under the new
          // local folder; only directories are copied here.
          if (!isNewProject)
          {
            CopyProjectDirectories(new Uri(activeController.Info.TemporaryProjectFolder), new Uri(LocalProjectPath));
          }
        }
        else if (isUnsavedProject && path.IsFtp())
        {
          ResetController(path, false);
        }
        else if (projectPath.IsFile && path.IsFile)
        {
          SaveProjectFileToFile(projectPath, path);
        }
        else if (projectPath.IsFile && path.IsFtp())
        {
          SaveProjectFileToController(projectPath, path);
        }
        else if (projectPath.IsFtp() && path.IsFtp())
        {
          SaveControllerToController(projectPath, path);
        }
        else if (projectPath.IsFtp() && path.IsFile)
        {
          SaveControllerToFile(projectPath, path);
        }
      }

      var projectName = path.GetProjectName();
      // The archive is first written under a timestamped name, for example
      // Demo_yyyyMMdd_140509_profile for project Demo saved at 14:05:09. The existing archive
      // stays untouched until the new one verifies.
      var tempProjectProfileFile = Path.Combine(LocalProjectPath, string.Format("{0}_{1:yyyyMMdd_HHmmss}_profile", projectName, DateTime.Now));
      var projectFilePath = Path.Combine(LocalProjectPath, projectName) + ProjectExtension;

      string toBeSavedPassword = Settings.ProjectPassword;
      // With protected components the archive password is a token prefixed to the user password.
      // The same combined string feeds the project token and the verification below, so all three
      // must match.
      if (ContainsProtectedComponent)
      {
        toBeSavedPassword = tokenProvider.GetToken() + Settings.ProjectPassword;
      }
      var project = CreateProjectFile(tempProjectProfileFile, toBeSavedPassword);

      project.StoreMetaData<ProjectProfileSettings>(Cognex.Designer.Remote.Properties.Resources.ProjectProfileSettingsID, new ProjectProfileSettings());

      var projectToken = projectTokenGenerator.GenerateToken(toBeSavedPassword);

      settings.HintPath = path?.LocalPath;
      settings.Version = new Version(1, 0);
      settings.ProjectName = path.GetProjectName();

      project.StoreMetaData(Cognex.Designer.Core.GeneralSettings.MetaDataKey, settings);
      project.Save(new ProjectFileMetaData { Profile = ((IApplicationNameProvider)applicationInfo).Name, APIVersion = applicationInfo.ApiVersion, ProjectToken = projectToken });

      try
      {
        // Reopens the temporary archive with the same password before it replaces anything; on
        // failure the thrown message names that file, which is left on disk.
        VerifyArchive(tempProjectProfileFile, toBeSavedPassword);
      }
      catch (Exception e)
      {
        throw new Exception(Resources.ProjectFileArchiveError + tempProjectProfileFile, e);
      }

      // The previous archive is renamed to a backup path rather than overwritten; GetBackupPath
      // chooses that name.
      if (File.Exists(projectFilePath))
      {
        var backupFilePath = GetBackupPath(projectFilePath);
        File.Move(projectFilePath, backupFilePath);
      }
      File.Move(tempProjectProfileFile, projectFilePath);

      if (path.IsFtp())
      {
        logger.Debug("Saving Project ({0}) on controller", path);
        // For controller targets, old backups are pruned with a count of 2 before the whole local
        // working folder is uploaded. A failed upload throws, so ProjectPath and the changed
        // notification below are skipped.
        RemoveOldProjectBackups(projectFilePath, 2);
        logger.Debug("Uploading Project ({0}) to controller", path);
        InitController(path, LocalProjectPath);
      }

      // ProjectPath changes only after every step succeeded, so any exception above leaves the old
      // path in place.
      ProjectPath = path;
      OnProjectChanged(isNewProject ? ProjectChange.ProjectCreated : ProjectChange.ProjectSaved);
    }

    public override void Save(Uri path)
    {
      Save(path, false);
      return;
    }

    /// <summary>
    /// FTP projects are downloaded into a freshly emptied temporary folder, while file projects are
    /// opened in place. The archive is opened and verified before Current is swapped, so a
    /// verification failure leaves the current project loaded.
    /// </summary>
    public override void Load(Uri path, string password)
    {
      bool cancel = false;

      OnProjectChanging(ProjectChange.ProjectLoaded, path, ref cancel);
      if (cancel) return;

      var projectName = path.GetProjectName();
      if (path.IsFtp())
      {
        Initialize();
        LocalProjectPath = activeController.Info.TemporaryProjectFolder;
        DownloadController(path);
      }
      else if (path.IsFile)
      {
        LocalProjectPath = path.LocalPath;
      }

      var projectFileName = Path.Combine(LocalProjectPath, projectName) + ProjectExtension;
      var project = projectFileService.Open(projectFileName, password);
      try
      {
        VerifyProject(projectFileName, password, project);
      }
      catch
      {
        //clean up!
        (project as IDisposable)?.Dispose();
        throw;
      }

      serviceController.Unload();
      Current = project;

      // If the controller rejects the new-project request or the services fail to load, the
      // project falls back to an empty one with default settings and no path. ProjectLoaded is
      // still raised before rethrowing, so listeners see the reset.
      try
      {
        connectionProvider.GetDefaultConnection().Post(HttpApi.Paths.ProjectNew).Wait();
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
        OnProjectChanged(ProjectChange.ProjectLoaded);

        throw;
      }

      // Settings come from the archive's metadata, but HintPath is overwritten with the location
      // this load came from.
      settings = project.GetMetaData<GeneralSettings>(Cognex.Designer.Core.GeneralSettings.MetaDataKey);
      settings.HintPath = path.LocalPath;

      (project as IDisposable)?.Dispose();
      ProjectPath = path;
      OnProjectChanged(ProjectChange.ProjectLoaded);
    }

    #endregion

    #region -- IDispose --

    /// <summary>
    /// Deletes the temporary controller folder with its contents; any failure, such as the folder
    /// being absent, is ignored.
    /// </summary>
    public void Dispose()
    {
      try
      {
        Directory.Delete(activeController.Info.TemporaryProjectFolder, true);
      }
      catch (Exception)
      {
      }
    }
    #endregion

    #region -- Private Methods --

    /// <summary>
    ///     Initializes project.
    /// </summary>
    private void Initialize()
    {
      // Empties the temporary folder by deleting and recreating it. Failures are only logged, so
      // callers carry on with whatever folder state remains.
      try
      {
        if (Directory.Exists(activeController.Info.TemporaryProjectFolder))
        {
          Directory.Delete(activeController.Info.TemporaryProjectFolder, true);
        }
        Directory.CreateDirectory(activeController.Info.TemporaryProjectFolder);
      }
      catch (Exception e)
      {
        logger.DebugException("InitController failed", e);
      }
    }

    /// <summary>
    ///     Deletes all backup files in the given folder.
    /// </summary>
    /// <param name="path">Backup folder path</param>
    private void DeleteControllerBackup(string path)
    {
      try
      {
        // Delete all files in backup folder
        var backupFiles = Directory.GetFiles(path, "*" + Resources.BackupExtension);
        // A file that cannot be deleted ends the loop; the remaining files stay and the error is
        // only logged.
        for (var fileIndex = 0; fileIndex < backupFiles.Length; fileIndex++)
        {
          File.Delete(backupFiles[fileIndex]);
        }
      }
      catch (Exception e1)
      {
        logger.DebugException("DeleteControllerBackup failed", e1);
      }
    }

    private Uri ConvertToUri(string controllerProjectPath)
    {
      // Paths beginning with "FTP:" are appended as they are to the controller's FTP root URL; any
      // other string must already be an absolute URI.
      if (controllerProjectPath.StartsWith("FTP:"))
      {
        return new Uri(activeController.Info.FtpRootUrl + controllerProjectPath);
      }
      return new Uri(controllerProjectPath);
    }

    /// <summary>
    /// Downloads the controller project tree into LocalProjectPath and then aligns file timestamps.
    /// Authentication failures propagate as they are; any other failure is wrapped in a
    /// ProjectFileException naming the controller path and connection.
    /// </summary>
    private void DownloadController(Uri from)
    {
      var controller = activeController.FileSystem;
      Exception error = null;

      try
      {
        var projectReference = new ControllerFile(controller.ConInfo, from.LocalPath);
        controller.DownloadTree(projectReference, LocalProjectPath, true, false, null);
        UpdateLocalProjectFilesTimestamps(from, LocalProjectPath);
      }
      catch (AuthenticationException)
      {
        throw;
      }
      catch (Exception e)
      {
        error = e;
      }

      if (error != null)
      {
        throw new ProjectFileException(string.Format(Resources.ProjectSourceControllerPathError, from.LocalPath, controller.ConInfo.Name), error);
      }
    }

    /// <summary>
    /// Recreates the directory tree, then copies every file, overwriting existing targets. It skips
    /// archives named projectName_anything plus the extension, compared case-insensitively. For
    /// example, with name Demo, Demo_3 plus the extension is skipped, while Demo and Other_3 with
    /// the extension are copied.
    /// </summary>
    private void CopyProjectContent(Uri from, string projectName, Uri to)
    {
      CopyProjectDirectories(from, to);
      var excludedFiles = new Regex("^" + Regex.Escape(projectName) + "_.+" + Regex.Escape(ProjectExtension) + "$", RegexOptions.IgnoreCase);

      foreach (var file in projectContentProvider.GetFactory().GetProjectDirectoryEnumerator(from.LocalPath).GetFiles())
      {
        if (excludedFiles.IsMatch(Path.GetFileName(file.FullPath)))
        {
          continue;
        }
        var target = Path.Combine(to.LocalPath, file.RelativePath);
        File.Copy(file.FullPath, target, true);
      }
    }

    private void CopyProjectDirectories(Uri from, Uri to)
    {
      // Rejects a target nested inside the source folder before any directory is created.
      if (IsSubPath(from.LocalPath, to.LocalPath))
      {
        throw new ProjectFileException("The destination folder is located inside the project folder.");
      }

      foreach (var directory in projectContentProvider.GetFactory().GetProjectDirectoryEnumerator(from.LocalPath).GetDirectories())
      {
        Directory.CreateDirectory(Path.Combine(to.LocalPath, directory.RelativePath));
      }
    }

    /// <summary>
    /// Ensures the Projects root folder exists for path, then uploads the local tree; a false
    /// result from either step becomes a ControllerFileSystemException.
    /// </summary>
    private void InitController(Uri path, string localPath)
    {
      var controller = activeController.FileSystem;
      if (!controller.EnsureRootFolderExists("Projects", path.LocalPath))
      {
        throw new ControllerFileSystemException("InitController failed during folder check");
      }
      if (!controller.UploadTree(localPath, new ControllerFile(controller.ConInfo, path.LocalPath), true, false, null))
      {
        throw new ControllerFileSystemException("InitController failed on upload");
      }
    }

    private void DownloadRevision1(Uri from, string to)
    {
      var controller = activeController.FileSystem;
      // The filter is unanchored, so any file name containing digits followed by the extension
      // matches, such as Demo_12 plus the extension.
      if (!controller.DownloadTree(new ControllerFile(controller.ConInfo, from.LocalPath), to, false, true,
        new Regex(@"\d+" + Regex.Escape(ProjectExtension), RegexOptions.IgnoreCase)))
      {
        throw new ControllerFileSystemException("DownloadRevisionOne failed");
      }
      UpdateLocalProjectFilesTimestamps(from, to);
    }

    /// <summary>
    /// Backup names are the project name, underscores, then yyyyMMdd_HHmmss. The part after the
    /// name is parsed with the current culture and applied as creation and last-write time. A
    /// backup whose remainder does not parse keeps the times it got on download.
    /// </summary>
    private void UpdateLocalProjectFilesTimestamps(Uri sourceController, string destinationLocal)
    {
      var controller = activeController.FileSystem;
      var projectName = sourceController.GetProjectName();
      var projectFilePath = Path.Combine(destinationLocal, projectName + ProjectExtension);
      var backups = GetBackupFileList(projectFilePath);
      foreach (var backup in backups)
      {
        // Parse last write time from backup filename
        DateTime parsedTimestamp;
        var backupFilenameWithoutExtension = Path.GetFileNameWithoutExtension(backup);
        var timestampPart = backupFilenameWithoutExtension?.Substring(projectName.Length).TrimStart('_');
        if (!DateTime.TryParseExact(timestampPart, "yyyyMMdd_HHmmss", null, DateTimeStyles.None, out parsedTimestamp))
        {
          continue;
        }
        File.SetCreationTime(backup, parsedTimestamp);
        File.SetLastWriteTime(backup, parsedTimestamp);
      }

      // If the controller timestamp cannot be fetched, the failure is only logged and the local
      // project file's times are left as they are.
      try
      {
        // Set last write timestamp of latest archive as timestamp of the project file
        // to be used by the controller to detect need of project reload
        var timestamp = controller.GetTimestamp(new ControllerFile(controller.ConInfo,
            ControllerFile.Combine(sourceController.LocalPath, projectName + ProjectExtension)));
        File.SetCreationTime(projectFilePath, timestamp);
        File.SetLastWriteTime(projectFilePath, timestamp);
      }
      catch (Exception)
      {
        logger.Log(LogLevel.Info,
          "UpdateLocalProjectFilesTimestamps failed to fetch server timestamp, setting current time instead - source controller path \"" +
          sourceController.LocalPath + "\"");
      }
    }

    /// <summary>
    /// Checks run in a fixed order: file existence, matching application profile, version, layout
    /// view, password, then the project itself. The first failure throws, and Load disposes the
    /// opened project.
    /// </summary>
    private void VerifyProject(string filename, string password, IProject project)
    {
      if (!File.Exists(filename))
      {
        throw new FileNotFoundException(string.Format(Resources.ProjectFileMissing, filename));
      }

      var metaData = projectFileService.ReadMetaData(filename);

      if (((IApplicationNameProvider)applicationInfo).Name != metaData.Profile)
      {
        throw new ProjectFileException(string.Format(Resources.IncorrectProjectType, ((IApplicationNameProvider)applicationInfo).Name, metaData.Profile));
      }

      projectUtils.VerifyVersion(applicationInfo, metaData, filename);

      var metaData1 = project.GetMetaData<GeneralSettings>(Cognex.Designer.Core.GeneralSettings.MetaDataKey);
      projectUtils.VerifyView(metaData1.LayoutMode, filename);

      // checking project password
      if (!projectFileService.CheckPassword(filename, password))
      {
        throw new IncorrectProjectPasswordException();
      }

      projectUtils.VerifyProject(project);
    }

    /// <summary>
    /// True only when path2 lies strictly below path1. It walks path2's ancestors and compares full
    /// names with exact string equality, so equal paths give false. For example, C:\A and C:\A\B\C
    /// gives true when the walk reaches C:\A\B, whose parent is C:\A.
    /// </summary>
    private bool IsSubPath(string path1, string path2)
    {
      var dir1 = new DirectoryInfo(path1);
      for (var s = new DirectoryInfo(path2); s.Parent != null; s = s.Parent)
      {
        if (s.Parent.FullName == dir1.FullName)
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Always makes the given folder the working folder, creating it if needed.
    /// </summary>
    private void InitializeLocalProject(string localProjectPath)
    {
      LocalProjectPath = localProjectPath;
      if (!Directory.Exists(localProjectPath))
      {
        Directory.CreateDirectory(localProjectPath);
      }
    }

    /// <summary>
    /// A failed delete, for example of a missing folder, is only logged; the folder is then
    /// recreated and becomes the working folder.
    /// </summary>
    private void ResetLocal(Uri path, bool delete)
    {
      try
      {
        if (delete)
        {
          Directory.Delete(path.LocalPath, true);
        }
      }
      catch (Exception e)
      {
        logger.DebugException("Delete path failed.", e);
      }
      InitializeLocalProject(path.LocalPath);
    }

    /// <summary>
    /// Touches nothing on the controller; only the local temporary folder is emptied when delete is
    /// set and then made the working folder.
    /// </summary>
    private void ResetController(Uri path, bool delete)
    {
      if (delete)
      {
        Initialize();
      }
      InitializeLocalProject(activeController.Info.TemporaryProjectFolder);
    }

    /// <summary>
    /// Also ensures the temporary folder exists, then copies the old local content into the new
    /// folder and switches the working folder to it, so the archive Save writes next lands in the
    /// target.
    /// </summary>
    private void SaveProjectFileToFile(Uri from, Uri to)
    {
      InitializeLocalProject(activeController.Info.TemporaryProjectFolder);
      InitializeLocalProject(to.LocalPath);
      CopyProjectContent(from, from.GetProjectName(), to);
      LocalProjectPath = to.LocalPath;
    }

    /// <summary>
    /// Empties the temporary folder, then copies the local project's content into it.
    /// </summary>
    private void SaveProjectFileToController(Uri from, Uri to)
    {
      InitializeLocalProject(activeController.Info.TemporaryProjectFolder);
      Initialize();
      CopyProjectContent(from, from.GetProjectName(), new Uri(activeController.Info.TemporaryProjectFolder));
    }

    /// <summary>
    /// InitializeLocalProject makes the local target the working folder, and the downloaded content
    /// in the temporary folder is copied there.
    /// </summary>
    private void SaveControllerToFile(Uri from, Uri to)
    {
      InitializeLocalProject(to.LocalPath);
      CopyProjectContent(new Uri(activeController.Info.TemporaryProjectFolder), from.GetProjectName(), to);
    }

    /// <summary>
    /// Content stays in the temporary folder, which becomes the working folder; only its backup
    /// archives are deleted before Save writes and uploads.
    /// </summary>
    private void SaveControllerToController(Uri from, Uri to)
    {
      InitializeLocalProject(activeController.Info.TemporaryProjectFolder);
      DeleteControllerBackup(activeController.Info.TemporaryProjectFolder);
    }

    #endregion

  }
}
