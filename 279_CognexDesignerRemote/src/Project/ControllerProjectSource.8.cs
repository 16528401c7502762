/*
 * Keeps a project's working folder on the local disk and moves project content between local
 * folders and a device reached over FTP; the class serves as project source, local storage and
 * general settings provider. New and Load choose the working folder, LocalProjectPath, from the
 * URI scheme: a file URI uses its own folder, and an FTP URI uses the target's temporary project
 * folder, which is filled by downloading and sent back by uploading after a save. Save first
 * relocates or copies content when the path changes, then writes a timestamped archive, verifies
 * it, moves any old file to a backup name and renames the new archive into place. Save and Load
 * both start with OnProjectChanging, which can cancel, and end with OnProjectChanged. m_settings
 * is shared state: Load replaces it, and every save writes it into the archive.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Globalization;
using System.IO;
using System.Security.Authentication;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Implementation;
using Cognex.Designer.Implementation.Project;
using Cognex.Designer.Remote.FileSystem;
using Cognex.Designer.Remote.Internal;
using Cognex.Designer.Remote.Properties;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Remote.Project
{
	[Shared]
	[Export(typeof(IProjectSource))]
	[Export(typeof(IProjectLocalStorage))]
	[Export(typeof(IGeneralProjectSettings))]
	internal partial class ControllerProjectSource : ProjectSourceBase, IProjectLocalStorage, IGeneralProjectSettings, IDisposable
	{
		static ControllerProjectSource()
		{
			m_logger = LogManager.GetLogger(typeof(ControllerProjectSource));
		}

		public string ProjectStoragePath
		{
			get
			{
				return this.LocalProjectPath;
			}
		}

		public GeneralSettings Settings
		{
			get
			{
				return this.m_settings;
			}
		}

		/// <summary>
		/// The result depends on the current working folder, so it changes after Save or Load
		/// switch LocalProjectPath; Path.Combine returns relativeProjectPath as is when it is
		/// rooted.
		/// </summary>
		public string GetAbsoluteProjectPath(string relativeProjectPath)
		{
			return Path.Combine(this.LocalProjectPath, relativeProjectPath);
		}

		public override void New(Uri path)
		{
			this.OnNewProjectCreating();
			// The RPC post is awaited synchronously before any folder is touched, so a failed task
			// throws from Wait and leaves the folders and the current project unchanged.
			Task<object> task = this.m_rpcConnectionProvider.GetDefaultConnection().Post("IBSU.LoadIBPScanner", Array.Empty<object>());
			task.Wait();
			if (UriExtensions.IsFile(path))
			{
				// For a file URI the existing folder is deleted first; for FTP the temporary
				// folder is emptied and recreated.
				this.PrepareProjectFolder(path, true);
			}
			else if (UriExtensions.IsFtp(path))
			{
				this.PrepareTemporaryProjectFolder(path, true);
			}
			// Services are unloaded before Current is swapped and reloaded after, so they bind to
			// the new empty project.
			this.m_serviceController.Unload();
			this.Current = new EmptyProject();
			this.m_serviceController.Load();
			this.m_settings.ProjectPassword = "";
			// The password is cleared first, so the new archive is written without a user
			// password; isNewProject true skips the transfer branch in Save.
			this.Save(path, true);
			this.OnNewProjectCreated();
		}

		public void Save(Uri path, bool isNewProject)
		{
			bool flag = false;
			// Handlers may set flag to cancel; then nothing is written and no changed event is
			// raised.
			base.OnProjectChanging(isNewProject ? ProjectChange.New : ProjectChange.Save, path, ref flag);
			if (flag)
			{
				return;
			}
			if (path != this.ProjectPath)
			{
				Uri previousPath = this.ProjectPath;
				// A transfer happens only when an existing, already saved project is saved under a
				// new path; a new project or a first save only prepares the target folder.
				bool transferProject = !isNewProject && previousPath != null;
				if (!transferProject)
				{
					if (UriExtensions.IsFile(path))
					{
						this.PrepareProjectFolder(path, false);
						if (!isNewProject)
						{
							// On the first save to a local folder, content lives in the temporary
							// folder; only its subfolder structure is recreated here, not its
							// files.
							this.CopyDirectoryStructure(new Uri(this.m_target.Info.TemporaryProjectFolder), new Uri(this.LocalProjectPath));
						}
					}
					else if (UriExtensions.IsFtp(path))
					{
						this.PrepareTemporaryProjectFolder(path, false);
					}
					else
					{
						// A scheme that is neither file nor FTP falls through to the transfer
						// cases below.
						transferProject = true;
					}
				}
				if (transferProject)
				{
					// Only these four scheme pairs copy anything; any other pair leaves
					// LocalProjectPath as it is.
					if (UriExtensions.IsFile(previousPath) && UriExtensions.IsFile(path))
					{
						this.CopyProjectToFolder(previousPath, path);
					}
					else if (UriExtensions.IsFile(previousPath) && UriExtensions.IsFtp(path))
					{
						this.CopyProjectToTemporaryFolder(previousPath, path);
					}
					else if (UriExtensions.IsFtp(previousPath) && UriExtensions.IsFtp(path))
					{
						this.PrepareTemporaryFolderForUpload(previousPath, path);
					}
					else if (UriExtensions.IsFtp(previousPath) && UriExtensions.IsFile(path))
					{
						this.CopyProjectFromTemporaryFolder(previousPath, path);
					}
				}
			}
			string projectName = UriExtensions.GetProjectName(path);
			// The archive is first written under a unique name, e.g. project "Demo" gives "Demo_"
			// followed by the date and time to the millisecond, with no extension. An unfinished
			// write therefore never replaces the existing project file.
			string text2 = Path.Combine(this.LocalProjectPath, string.Format("{0}_{1:yyyy-MM-dd_HH-mm-ss-fff}", projectName, DateTime.Now));
			string text = Path.Combine(this.LocalProjectPath, projectName) + this.ProjectExtension;
			string projectPassword = this.Settings.ProjectPassword;
			if (this.ContainsProtectedComponent)
			{
				// With a protected component, the token is prefixed to the user password, and that
				// combined string is used for the archive, the project token and the verification.
				projectPassword = this.m_protectionTokenProvider.GetToken() + this.Settings.ProjectPassword;
			}
			IWriteableProject writeableProject = this.CreateProjectFile(text2, projectPassword);
			writeableProject.StoreMetaData<ProjectProfileSettings>("ProjectProfileSettings", new ProjectProfileSettings());
			string projectToken = this.m_projectTokenGenerator.GenerateToken(projectPassword);
			// The stored settings carry the save path as a hint, a fixed version 1.0 and the name
			// derived from the path.
			this.m_settings.HintPath = ((path == null) ? null : path.LocalPath);
			this.m_settings.Version = new Version(1, 0);
			this.m_settings.ProjectName = UriExtensions.GetProjectName(path);
			writeableProject.StoreMetaData<GeneralSettings>("GeneralSettings", this.m_settings);
			writeableProject.Save(new ProjectFileMetaData
			{
				Profile = this.m_application.Name,
				APIVersion = this.m_application.ApiVersion,
				ProjectToken = projectToken
			});
			try
			{
				// Verification runs before the existing file is touched, so on failure the old
				// project file stays in place and only the temporary archive is left behind.
				this.VerifyArchive(text2, projectPassword);
			}
			catch (Exception e)
			{
				throw new Exception("Failed to create project file " + text2, e);
			}
			if (File.Exists(text))
			{
				// The old file is moved to a backup name first because File.Move throws when its
				// destination exists.
				File.Move(text, this.GetBackupPath(text));
			}
			File.Move(text2, text);
			if (UriExtensions.IsFtp(path))
			{
				// RemoveOldProjectBackups runs before UploadProject, which sends the whole working
				// folder tree to the device path.
				m_logger.Debug("Removing old project backups for {0}", new object[] { path });
				this.RemoveOldProjectBackups(text, 2);
				m_logger.Debug("Uploading project to {0}", new object[] { path });
				this.UploadProject(path, this.LocalProjectPath);
			}
			// ProjectPath changes only after every step succeeded, so a throw above leaves the
			// next Save comparing against the old path.
			this.ProjectPath = path;
			base.OnProjectChanged(isNewProject ? ProjectChange.New : ProjectChange.Save);
		}

		public override void Save(Uri path)
		{
			this.Save(path, false);
		}

		public override void Load(Uri path, string password)
		{
			bool flag = false;
			base.OnProjectChanging(ProjectChange.Load, path, ref flag);
			if (flag)
			{
				return;
			}
			string projectName = UriExtensions.GetProjectName(path);
			// Remembered so that a failed verification can put the working folder back.
			string previousLocalPath = this.LocalProjectPath;
			if (UriExtensions.IsFtp(path))
			{
				// The temporary folder is emptied and recreated, then the whole device folder is
				// downloaded into it; AuthenticationException passes through unchanged, and other
				// download errors become ProjectFileException.
				this.DeleteTemporaryProjectFolderIfExists();
				this.LocalProjectPath = this.m_target.Info.TemporaryProjectFolder;
				this.DownloadProject(path);
			}
			if (UriExtensions.IsFile(path))
			{
				// For a file URI the project is used in place; nothing is copied.
				this.LocalProjectPath = path.LocalPath;
			}
			string text2 = Path.Combine(this.LocalProjectPath, projectName) + this.ProjectExtension;
			// The project is opened before verification because VerifyProjectFile reads its
			// GeneralSettings.
			IProject project = this.m_projectFileReader.Open(text2, password);
			try
			{
				this.VerifyProjectFile(text2, password, project);
			}
			catch
			{
				IDisposable disposable = project as IDisposable;
				if (project is IDisposable)
				{
					disposable.Dispose();
				}
				// The working folder goes back to the open project; a device project is
				// downloaded again, since its temporary folder was emptied above.
				this.LocalProjectPath = previousLocalPath;
				if (UriExtensions.IsFtp(path) && this.ProjectPath != null && UriExtensions.IsFtp(this.ProjectPath))
				{
					try
					{
						this.DeleteTemporaryProjectFolderIfExists();
						this.DownloadProject(this.ProjectPath);
					}
					catch (Exception e)
					{
						m_logger.DebugException("Restoring the temporary project folder failed.", e);
					}
				}
				throw;
			}
			// Current is replaced only after verification has passed; the RPC post and the service
			// load follow.
			this.m_serviceController.Unload();
			this.Current = project;
			try
			{
				Task<object> task = this.m_rpcConnectionProvider.GetDefaultConnection().Post("IBSU.LoadIBPScanner", Array.Empty<object>());
				task.Wait();
				this.m_serviceController.Load();
			}
			catch (Exception)
			{
				// If the post or the load fails, services fall back to an empty project with fresh
				// settings of version 1.0.0, ProjectPath is cleared and a changed event is raised
				// so listeners see no project, then the error is rethrown.
				this.m_serviceController.Unload();
				this.Current = new EmptyProject();
				this.m_serviceController.Load();
				this.m_settings = new GeneralSettings
				{
					Version = new Version(1, 0, 0)
				};
				IDisposable disposable = project as IDisposable;
				if (project is IDisposable)
				{
					disposable.Dispose();
				}
				this.ProjectPath = null;
				base.OnProjectChanged(ProjectChange.Load);
				throw;
			}
			// Settings come from the archive metadata, with HintPath replaced by the load path's
			// local path.
			this.m_settings = project.GetMetaData<GeneralSettings>("GeneralSettings");
			this.m_settings.HintPath = path.LocalPath;
			IDisposable loadedProject = project as IDisposable;
			if (project is IDisposable)
			{
				loadedProject.Dispose();
			}
			this.ProjectPath = path;
			base.OnProjectChanged(ProjectChange.Load);
		}

		/// <summary>
		/// Deletes the temporary folder with all its contents; any failure, such as a missing
		/// folder, is swallowed.
		/// </summary>
		public void Dispose()
		{
			try
			{
				Directory.Delete(this.m_target.Info.TemporaryProjectFolder, true);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Whether or not the folder existed, a successful run leaves an empty folder; errors are
		/// only logged, and callers go on in whatever state remains.
		/// </summary>
		private void DeleteTemporaryProjectFolderIfExists()
		{
			try
			{
				if (Directory.Exists(this.m_target.Info.TemporaryProjectFolder))
				{
					Directory.Delete(this.m_target.Info.TemporaryProjectFolder, true);
				}
				Directory.CreateDirectory(this.m_target.Info.TemporaryProjectFolder);
			}
			catch (Exception e)
			{
				m_logger.DebugException("Exception in ControllerProjectSource.DeleteTemporaryProjectFolderIfExists()", e);
			}
		}

		private void DeleteProjectFilesFromTemporaryFolder(string folder)
		{
			try
			{
				// Matches names containing the project extension followed by a dot and more text;
				// the plain project file and other content stay. The first failed delete ends the
				// loop and is only logged.
				string[] files = Directory.GetFiles(folder, "*" + this.ProjectExtension + ".*");
				int i = 0;
				while (i < files.Length)
				{
					File.Delete(files[i]);
					i++;
				}
			}
			catch (Exception e)
			{
				m_logger.DebugException("Exception in ControllerProjectSource.DeleteProjectFilesFromTemporaryFolder()", e);
			}
		}

		/// <summary>
		/// A path starting with "." is appended to the FTP root URL by plain string concatenation,
		/// so "./p" becomes FtpRootUrl followed by "./p"; any other path must already be an
		/// absolute URI.
		/// </summary>
		private Uri ToControllerUri(string path)
		{
			if (!path.StartsWith("."))
			{
				return new Uri(path);
			}
			return new Uri(this.m_target.Info.FtpRootUrl + path);
		}

		/// <summary>
		/// Downloads the device folder into the current working folder, then restores file times
		/// from the backup names and the device timestamp.
		/// </summary>
		private void DownloadProject(Uri path)
		{
			IControllerFileSystem fileSystem = this.m_target.FileSystem;
			Exception error;
			try
			{
				ControllerFile file = new ControllerFile(fileSystem.ConInfo, path.LocalPath);
				fileSystem.DownloadTree(file, this.LocalProjectPath, true, false, null);
				this.RestoreBackupTimestamps(path, this.LocalProjectPath);
				return;
			}
			catch (AuthenticationException)
			{
				throw;
			}
			catch (Exception ex)
			{
				error = ex;
			}
			throw new ProjectFileException(string.Format("Project '{0}' cannot be downloaded from the device at '{1}'.", path.LocalPath, fileSystem.ConInfo.Name), error);
		}

		private void CopyProject(Uri source, string projectName, Uri destination)
		{
			this.CopyDirectoryStructure(source, destination);
			// Case-insensitive pattern for names made of the project name, a dot, at least one
			// character and the extension. The plain project file does not match because
			// characters are needed between the dot and the extension, so it is copied, while
			// matching files are skipped.
			Regex regex = new Regex("^" + Regex.Escape(projectName) + "\\..+" + Regex.Escape(this.ProjectExtension) + "$", RegexOptions.IgnoreCase);
			IEnumerator<ProjectContentFile> enumerator = this.m_directoryEnumeratorFactoryProvider.GetFactory().GetProjectDirectoryEnumerator(source.LocalPath).GetFiles().GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					ProjectContentFile projectContentFile = enumerator.Current;
					string fileName = Path.GetFileName(projectContentFile.FullPath);
					if (!regex.IsMatch(fileName))
					{
						// Subfolders were created first so each copy target exists; existing files
						// are overwritten.
						File.Copy(projectContentFile.FullPath, Path.Combine(destination.LocalPath, projectContentFile.RelativePath), true);
					}
				}
			}
			finally
			{
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}
		}

		private void CopyDirectoryStructure(Uri source, Uri destination)
		{
			// Throws when the destination lies anywhere below the source; only directories are
			// created, and no files are copied.
			if (this.IsSubfolder(source.LocalPath, destination.LocalPath))
			{
				throw new ProjectFileException("Cannot copy the project into itself");
			}
			IEnumerator<ProjectContentDirectory> enumerator = this.m_directoryEnumeratorFactoryProvider.GetFactory().GetProjectDirectoryEnumerator(source.LocalPath).GetDirectories().GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					ProjectContentDirectory projectContentDirectory = enumerator.Current;
					Directory.CreateDirectory(Path.Combine(destination.LocalPath, projectContentDirectory.RelativePath));
				}
			}
			finally
			{
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}
		}

		private void UploadProject(Uri path, string localFolder)
		{
			IControllerFileSystem fileSystem = this.m_target.FileSystem;
			// The device root folder "ProjectData" is ensured first; a false return from either
			// call becomes a ControllerFileSystemException.
			if (!fileSystem.EnsureRootFolderExists("ProjectData", path.LocalPath))
			{
				throw new ControllerFileSystemException("Failed to create project folder!");
			}
			if (!fileSystem.UploadTree(localFolder, new ControllerFile(fileSystem.ConInfo, path.LocalPath), true, false, null))
			{
				throw new ControllerFileSystemException("Upload of project to device failed!");
			}
		}

		private void DownloadProjectFiles(Uri path, string localFolder)
		{
			IControllerFileSystem fileSystem = this.m_target.FileSystem;
			// Matches a prefix, a dot, any text and then the extension, case-insensitively; the
			// pattern has no end anchor, so trailing text after the extension still matches.
			Regex pattern = new Regex("^(.+)\\..*" + Regex.Escape(base.ProjectExtension), RegexOptions.IgnoreCase);
			if (!fileSystem.DownloadTree(new ControllerFile(fileSystem.ConInfo, path.LocalPath), localFolder, false, true, pattern))
			{
				throw new ControllerFileSystemException("Download of project from device failed!");
			}
			this.RestoreBackupTimestamps(path, localFolder);
		}

		/// <summary>
		/// Sets each backup file's times from its name, then the main project file's times from the
		/// device timestamp; a failure there is only logged as a warning.
		/// </summary>
		private void RestoreBackupTimestamps(Uri path, string localFolder)
		{
			IControllerFileSystem fileSystem = this.m_target.FileSystem;
			string projectName = UriExtensions.GetProjectName(path);
			string projectFile = Path.Combine(localFolder, projectName + this.ProjectExtension);
			IEnumerator<string> enumerator = base.GetBackupFileList(projectFile).GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					string text = enumerator.Current;
					string text2 = Path.GetFileNameWithoutExtension(text);
					// The backup name is the project name, an underscore and the timestamp, so
					// the text after them is parsed with the format used when saving; names
					// that do not parse are left untouched.
					string value = (text2 != null) ? text2.Substring(projectName.Length).TrimStart('_') : null;
					DateTime dateTime;
					// The format uses a 24-hour "HH" so the restored time matches the real one.
					if (DateTime.TryParseExact(value, "yyyy-MM-dd_HH-mm-ss-fff", null, DateTimeStyles.None, out dateTime))
					{
						File.SetCreationTime(text, dateTime);
						File.SetLastWriteTime(text, dateTime);
					}
				}
			}
			finally
			{
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}
			try
			{
				DateTime timestamp = fileSystem.GetTimestamp(new ControllerFile(fileSystem.ConInfo, ControllerFile.Combine(new string[]
				{
					path.LocalPath,
					projectName + this.ProjectExtension
				})));
				File.SetCreationTime(projectFile, timestamp);
				File.SetLastWriteTime(projectFile, timestamp);
			}
			catch (Exception)
			{
				m_logger.Log(LogLevel.Warning, "Failed to set last write time: " + path.LocalPath + ".");
			}
		}

		/// <summary>
		/// Checks run in order: file exists, profile matches the application, version, view layout,
		/// password, then project content; the first failure throws.
		/// </summary>
		private void VerifyProjectFile(string projectFile, string password, IProject project)
		{
			if (!File.Exists(projectFile))
			{
				throw new FileNotFoundException(string.Format(Resources.ProjectFileMissing, projectFile));
			}
			ProjectFileMetaData projectFileMetaData = this.m_projectFileReader.ReadMetaData(projectFile);
			if (this.m_application.Name != projectFileMetaData.Profile)
			{
				throw new ProjectFileException(string.Format(Resources.IncorrectProjectType, this.m_application.Name, projectFileMetaData.Profile));
			}
			this.m_openVerifier.VerifyVersion(this.m_application, projectFileMetaData, projectFile);
			GeneralSettings metaData = project.GetMetaData<GeneralSettings>("GeneralSettings");
			this.m_openVerifier.VerifyView(metaData.LayoutMode, projectFile);
			if (!this.m_projectFileReader.CheckPassword(projectFile, password))
			{
				throw new IncorrectProjectPasswordException();
			}
			this.m_openVerifier.VerifyProject(project);
		}

		/// <summary>
		/// Walks up the ancestors of folder and compares each parent's full name with parentFolder;
		/// the same folder returns false, and the exact string comparison makes case or trailing
		/// separators count. E.g. C:\A and C:\A\B gives true.
		/// </summary>
		private bool IsSubfolder(string parentFolder, string folder)
		{
			DirectoryInfo directoryInfo = new DirectoryInfo(parentFolder);
			for (DirectoryInfo directoryInfo2 = new DirectoryInfo(folder); directoryInfo2.Parent != null; directoryInfo2 = directoryInfo2.Parent)
			{
				if (directoryInfo2.Parent.FullName == directoryInfo.FullName)
				{
					return true;
				}
			}
			return false;
		}

		private void SetLocalProjectPath(string folder)
		{
			// The path is set before the folder is created, so it still holds even if creation
			// throws.
			this.LocalProjectPath = folder;
			if (!Directory.Exists(folder))
			{
				Directory.CreateDirectory(folder);
			}
		}

		private void PrepareProjectFolder(Uri path, bool deleteExisting)
		{
			try
			{
				if (deleteExisting)
				{
					// A failed delete, such as a missing folder, is logged and ignored; the folder
					// is then set as working path and recreated.
					Directory.Delete(path.LocalPath, true);
				}
			}
			catch (Exception e)
			{
				m_logger.DebugException("Exception in ControllerProjectSource.DeleteProjectFolder()", e);
			}
			this.SetLocalProjectPath(path.LocalPath);
		}

		private void PrepareTemporaryProjectFolder(Uri path, bool clear)
		{
			if (clear)
			{
				this.DeleteTemporaryProjectFolderIfExists();
			}
			this.SetLocalProjectPath(this.m_target.Info.TemporaryProjectFolder);
		}

		private void CopyProjectToFolder(Uri source, Uri destination)
		{
			this.SetLocalProjectPath(this.m_target.Info.TemporaryProjectFolder);
			// Ends with the destination as working folder, created if missing, and fills it from
			// the source folder.
			this.SetLocalProjectPath(destination.LocalPath);
			this.CopyProject(source, UriExtensions.GetProjectName(source), destination);
			this.LocalProjectPath = destination.LocalPath;
		}

		private void CopyProjectToTemporaryFolder(Uri source, Uri destination)
		{
			// The source folder is copied into the emptied temporary folder, which stays the
			// working folder so the save writes there and then uploads.
			this.SetLocalProjectPath(this.m_target.Info.TemporaryProjectFolder);
			this.DeleteTemporaryProjectFolderIfExists();
			this.CopyProject(source, UriExtensions.GetProjectName(source), new Uri(this.m_target.Info.TemporaryProjectFolder));
		}

		private void CopyProjectFromTemporaryFolder(Uri source, Uri destination)
		{
			this.SetLocalProjectPath(destination.LocalPath);
			// Content comes from the temporary folder, using the project name from the FTP source
			// path.
			this.CopyProject(new Uri(this.m_target.Info.TemporaryProjectFolder), UriExtensions.GetProjectName(source), destination);
		}

		private void PrepareTemporaryFolderForUpload(Uri source, Uri destination)
		{
			this.SetLocalProjectPath(this.m_target.Info.TemporaryProjectFolder);
			// Old archive files are removed, and the remaining content is kept for upload under
			// the new device path.
			this.DeleteProjectFilesFromTemporaryFolder(this.m_target.Info.TemporaryProjectFolder);
		}
	}
}
