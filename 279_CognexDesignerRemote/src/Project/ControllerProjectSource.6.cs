/*
 * Keeps a project that lives on a remote controller in step with a local temporary folder. New,
 * Load, Save and Export rebuild or pack that folder and move it through the default remote
 * connection and the controller file system. Each save or new project creates a fresh GUID token,
 * packs it with the folder, posts it to the controller and caches it in confirmationToken. Attach
 * reads the controller's current value. OnDefaultConnectionRestored and OnProjectNotification
 * compare that value with the cache, and a mismatch stops services, removes the listeners and
 * raises UnexpectedProjectChange.
 */
using System;
using System.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Authentication;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Implementation;
using Cognex.Designer.Implementation.Project;
using Cognex.Designer.Remote.Communication;
using Cognex.Designer.Remote.FileSystem;
using Cognex.Designer.Remote.Internal;
using Cognex.Designer.Remote.Properties;
using Cognex.Designer.Serialization;
using Cognex.Designer.Utils;
using Cognex.Designer.Utils.Operations;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Remote.Project
{
	[Export(typeof(IRemoteChangeSupportingProjectSource))]
	[Export(typeof(IProjectLocalStorage))]
	[Export(typeof(IGeneralProjectSettings))]
	[Shared]
	[Export(typeof(IProjectSource))]
	[Export(typeof(IExportableProjectSource))]
	internal partial class ControllerProjectSource : ProjectSourceBase, IProjectLocalStorage, IGeneralProjectSettings, IExportableProjectSource, IRemoteChangeSupportingProjectSource, IProjectSource, IDisposable
	{
		private static readonly ILogger Logger = LogManager.GetLogger(typeof(ControllerProjectSource));

		/// <summary>
		/// Load points LocalProjectPath at the controller's temporary project folder, so this path
		/// follows whichever project was last loaded.
		/// </summary>
		public string ProjectStoragePath => LocalProjectPath;

		public GeneralSettings Settings { get; private set; }

		/// <summary>
		/// Only OnUnexpectedProjectChange sets this to true, and nothing in this class resets it.
		/// </summary>
		public bool IsProjectUnexpectedlyChanged { get; private set; }

		public event EventHandler UnexpectedProjectChange;

		/// <summary>
		/// Path.Combine returns relativeProjectPath unchanged when it is rooted, so
		/// LocalProjectPath is then ignored.
		/// </summary>
		public string GetAbsoluteProjectPath(string relativeProjectPath)
		{
			return Path.Combine(LocalProjectPath, relativeProjectPath);
		}

		/// <summary>
		/// The first post ignores any failure. The second has no catch, so its failure aborts New
		/// before the folder is cleaned or the current project is replaced. After that, services
		/// are reloaded around an EmptyProject and the settings are reset before CreateNewProject
		/// writes the new file.
		/// </summary>
		public override void New(Uri path)
		{
			OnNewProjectCreating();
			try
			{
				((IRemoteConnection) remoteConnectionService.GetDefaultConnection()).Post(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(3594))
					.Wait();
			}
			catch (Exception)
			{
			}
			remoteConnectionService.GetDefaultConnection().Post(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(3670))
				.Wait();
			CleanProjectFolder();
			serviceController.Unload();
			Current = (IProject)new EmptyProject();
			serviceController.Load();
			// The password is cleared before CreateNewProject, so GetProjectFilePassword starts
			// from an empty string for the new file.
			Settings.ProjectPassword = "";
			Settings.IsTemporary = true;
			IsTemporary = true;
			CreateNewProject(path);
			OnNewProjectCreated();
		}

		/// <summary>
		/// Export writes a non-temporary copy but leaves ProjectPath, IsTemporary and the
		/// controller token untouched, and it discards the token SaveProject returns. The finally
		/// block restores the flag even when saving throws.
		/// </summary>
		public void Export(Uri path)
		{
			bool isTemporary = Settings.IsTemporary;
			try
			{
				Settings.IsTemporary = false;
				SaveProject(path);
			}
			finally
			{
				Settings.IsTemporary = isTemporary;
			}
		}

		public override void Save(Uri path)
		{
			bool handled = false;
			// A handler that sets handled in OnProjectChanging stops the save before anything is
			// written.
			OnProjectChanged(default(ProjectChange));
			OnProjectChanging(ProjectChange.Save, path, ref handled);
			if (handled)
			{
				return;
			}
			Settings.IsTemporary = false;
			string text = SaveProject(path);
			// FTP targets are kept as given, and other URIs are rebuilt from their LocalPath.
			ProjectPath = (path.IsFtp() ? path : new Uri(path?.LocalPath));
			IsTemporary = Settings.IsTemporary;
			// The token is sent only after packing and uploading succeed, so a failed save leaves
			// the controller's token as it was.
			SendConfirmationToken(text);
			OnProjectChanged(ProjectChange.Save);
		}

		/// <summary>
		/// Everything that can reject the file runs before the current project is touched:
		/// retrieving, renaming, opening and verifying. If starting the new project fails, the code
		/// falls back to an empty project with version 1.0.0 settings, raises ProjectChanged(Load)
		/// and rethrows. Both progress steps carry a weight of 100.
		/// </summary>
		public override void Load(Uri path, string password, bool loadAsTemporary = false)
		{
			StepDescriptor readingStep = new StepDescriptor(Cognex.Designer.Core.Properties.Resources.ReadingProjectFile, (OperationTime)100L);
			StepDescriptor loadingStep = new StepDescriptor(Cognex.Designer.Core.Properties.Resources.LoadingProjectFileParts, (OperationTime)100L);
			ISteppedScope scope = (ISteppedScope)progressScopeProvider.CreateScope(Cognex.Designer.Core.Properties.Resources.LoadingJobFile, readingStep, loadingStep);
			try
			{
				scope.TransitionToStep(readingStep);

				bool handled = false;
				OnProjectChanging(ProjectChange.Load, path, ref handled);
				if (handled)
				{
					return;
				}

				// The name is taken from the source path, so the unpacked file is renamed to match
				// it whatever it was called inside the package.
				string projectName = path.GetProjectName();

				//Clean temporary project folder
				CleanProjectFolder();
				LocalProjectPath = controller.Info.TemporaryProjectFolder;

				//Stopwatch
				Stopwatch stopwatch = new Stopwatch();
				stopwatch.Start();
				Uri localFolder = new Uri(LocalProjectPath);
				// A path that is neither an existing file nor FTP makes RetrieveProject return
				// null and leaves the cleaned folder empty. RenameProjectFile then finds zero
				// files and throws ProjectFileException.
				string token = RetrieveProject(path, localFolder);
				stopwatch.Stop();
				Logger.Info(string.Format(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(3702), stopwatch.ElapsedMilliseconds));

				// For example, a source named Line1 gives LocalProjectPath\Line1 followed by
				// ProjectExtension.
				string text2 = Path.Combine(LocalProjectPath, projectName) + base.ProjectExtension;
				RenameProjectFile(localFolder, text2, path.LocalPath);

				//Open project
				IProject odcx = mjt5ati4X0.Open(text2, password);
				scope.TransitionToStep(loadingStep);
				try
				{
					// At this point the previous project and its services are still in place, so
					// disposing the opened project and rethrowing leaves them running.
					VerifyProjectFile(text2, password, odcx);
				}
				catch
				{
					if (odcx is IDisposable disposable)
					{
						disposable.Dispose();
					}
					throw;
				}

				//Unload current project
				serviceController.Unload();
				try
				{
					//Stop engine when there is loaded project
					((IRemoteConnection)remoteConnectionService.GetDefaultConnection()).Post(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(3594)).Wait();
				}
				catch (Exception)
				{
				}

				base.Current = odcx;
				try
				{
					remoteConnectionService.GetDefaultConnection().Post(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(3670)).Wait();
					serviceController.Load();
				}
				catch (Exception)
				{
					//Back to empty project
					serviceController.Unload();
					Current = (IProject)new Cognex.Designer.Implementation.Project.EmptyProject();
					serviceController.Load();
					Settings = new GeneralSettings { Version = new Version(1, 0, 0) };
					if (odcx is IDisposable failedProject)
					{
						failedProject.Dispose();
					}
					ProjectPath = null;
					OnProjectChanged(ProjectChange.Load);
					throw;
				}

				// The token is sent only after services loaded the new project, so the fallback
				// path never updates the controller's token.
				SendConfirmationToken(token);

				//Make the project temporary or not
				Settings = odcx.GetMetaData<GeneralSettings>(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(3576));
				if (loadAsTemporary)
				{
					Settings.IsTemporary = true;
				}

				//Hint path for shortening path name
				Settings.HintPath = path.LocalPath;
				this.IsTemporary = Settings.IsTemporary;

				if (odcx is IDisposable loadedProject)
				{
					loadedProject.Dispose();
				}

				//Retrieve the project file path for remote
				this.ProjectPath = path;
				OnProjectChanged(ProjectChange.Load);
			}
			finally
			{
				scope?.Dispose();
			}
		}

		/// <summary>
		/// Any error while deleting the temporary folder is ignored.
		/// </summary>
		public void Dispose()
		{
			//Clean temporary project folder
			try
			{
				if (Directory.Exists(controller.Info.TemporaryProjectFolder))
				{
					Directory.Delete(controller.Info.TemporaryProjectFolder, true);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// If the read fails, confirmationToken keeps its previous value, and base.Attach still
		/// runs in the finally block.
		/// </summary>
		public override void Attach()
		{
			try
			{
				var obj = remoteConnectionService.GetDefaultConnection().Get(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(3790)).Result;
				this.confirmationToken = ((obj != null) ? obj.ToString() : null);
			}
			catch
			{
			}
			finally
			{
				base.Attach();
			}
		}

		/// <summary>
		/// Clears matching files from the local folder, creates a token and rewrites the project
		/// file from Settings. It then packs the folder with that token, uploads the package for
		/// FTP URIs and writes it locally otherwise. The caller decides whether to send the
		/// returned token.
		/// </summary>
		private string SaveProject(Uri uri)
		{
			DeleteFiles(new Uri(LocalProjectPath).LocalPath);
			string text = CreateToken(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(3862));
			WriteProjectFile(uri);
			if (uri.IsFtp())
			{
				SaveToController(text, uri);
			}
			else
			{
				SaveToLocalFile(text, uri);
			}
			return text;
		}

		/// <summary>
		/// The default "N" format gives 32 hex digits with no hyphens. Guid.ToString throws
		/// FormatException for an unknown format string.
		/// </summary>
		private string CreateToken(string format = "N")
		{
			return Guid.NewGuid().ToString(format);
		}

		/// <summary>
		/// Only writes into the local folder and sets ProjectPath, without packing or uploading,
		/// yet still sends a fresh token. When a handler takes over, New still raises
		/// OnNewProjectCreated afterwards.
		/// </summary>
		private void CreateNewProject(Uri uri)
		{
			bool handled = false;
			OnProjectChanging(ProjectChange.New, uri, ref handled);
			if (handled)
			{
				return;
			}
			DeleteFiles(new Uri(LocalProjectPath).LocalPath);
			WriteProjectFile(uri);
			ProjectPath = (uri.IsFtp() ? uri : new Uri(uri?.LocalPath));
			string text = CreateToken(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(3862));
			SendConfirmationToken(text);
			OnProjectChanged(ProjectChange.New);
		}

		/// <summary>
		/// Changes the shared Settings object in place, stamping version 1.0, the hint path and the
		/// project name before the file is created.
		/// </summary>
		private void WriteProjectFile(Uri uri)
		{
			string projectName = uri.GetProjectName();
			string text = Path.Combine(LocalProjectPath, projectName) + base.ProjectExtension;
			Settings.HintPath = (uri?.LocalPath);
			Settings.Version = new Version(1, 0);
			Settings.ProjectName = uri.GetProjectName();
			string password = GetProjectFilePassword();
			CreateProjectFileWithSettings(text, password, Settings);
		}

		/// <summary>
		/// Packs into a side file next to the target first, so a packing failure leaves any
		/// existing target file intact. Only then are the old file deleted and the side file moved
		/// into place.
		/// </summary>
		private void SaveToLocalFile(string token, Uri target)
		{
			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();
			string tempFile = Path.Combine(target?.LocalPath) + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(3868);
			singleProjectFileCreator.CreateSingleProjectFile(tempFile, LocalProjectPath, token);
			if (File.Exists(target?.LocalPath))
			{
				File.Delete(target?.LocalPath);
			}
			File.Move(tempFile, target?.LocalPath);
			stopwatch.Stop();
			Logger.Info(string.Format(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(3880), stopwatch.ElapsedMilliseconds));
		}

		/// <summary>
		/// The package is built in the parent of LocalProjectPath so that it sits outside the
		/// folder being packed. It is then uploaded to the target.
		/// </summary>
		private void SaveToController(string token, Uri target)
		{
			string file = Path.Combine(Directory.GetParent(LocalProjectPath).FullName, target.GetProjectName());
			singleProjectFileCreator.CreateSingleProjectFile(file, LocalProjectPath, token);
			Logger.Debug(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(3966), target);
			UploadProjectFile(target, file);
		}

		private void SendConfirmationToken(string token)
		{
			try
			{
				// Failures are swallowed, so callers continue as if the token had been sent. The
				// old cached value then differs from nothing on the controller's side only if the
				// controller kept its previous token.
				remoteConnectionService.GetDefaultConnection().Post(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4034), token ?? "").Wait();
				// The cached token only moves forward after the controller accepted it.
				confirmationToken = token;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Exactly one file matching the pattern plus ProjectExtension must be in folder a, and
		/// zero or several matches log c and throw. The paths are compared as exact strings, so any
		/// textual difference triggers File.Move.
		/// </summary>
		private void RenameProjectFile(Uri a, string b, string c)
		{
			string[] files = Directory.GetFiles(a.LocalPath, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4106) + base.ProjectExtension);
			if (files.Count<string>() != 1)
			{
				Logger.Trace(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4112) + c);
				throw new ProjectFileException(Resources.InvalidJobFile);
			}
			string projectName = files.First<string>();
			if (projectName != b)
			{
				File.Move(projectName, b);
			}
		}

		/// <summary>
		/// For example, a component token T and password p give "Tp" when the project has a
		/// protected component, and just "p" otherwise.
		/// </summary>
		private string GetProjectFilePassword()
		{
			string text = this.Settings.ProjectPassword;
			if (this.ContainsProtectedComponent)
			{
				text = this.componentTokenService.GetToken() + this.Settings.ProjectPassword;
			}
			return text;
		}

		/// <summary>
		/// Stores empty profile settings and the given general settings, and derives the project
		/// token from the password. It saves the file with the application name and API version,
		/// then verifies the archive on disk. A verification error is wrapped with the file path
		/// appended to the message.
		/// </summary>
		private void CreateProjectFileWithSettings(string a, string b, GeneralSettings c)
		{
			IWriteableProject writeableProject = this.CreateProjectFile(a, b);
			writeableProject.StoreMetaData<ProjectProfileSettings>(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4218), new ProjectProfileSettings());
			string token = this.tokenGenerator.GenerateToken(b);
			writeableProject.StoreMetaData<GeneralSettings>(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(3576), c);
			ProjectFileMetaData projectFileMetaData = new ProjectFileMetaData
			{
				Profile = ((IApplicationNameProvider)this.systemInformation).Name
			};
			projectFileMetaData.APIVersion = this.systemInformation.ApiVersion;
			projectFileMetaData.ProjectToken = token;
			writeableProject.Save(projectFileMetaData);
			try
			{
				this.VerifyArchive(a, b);
			}
			catch (Exception innerException)
			{
				throw new Exception(Cognex.Designer.Remote.Properties.Resources.FailedToVerifySavedTempProjectFile + a, innerException);
			}
		}

		/// <summary>
		/// Errors are only logged, so the folder may keep old files or be missing. Load still
		/// continues and relies on RenameProjectFile to reject a bad folder.
		/// </summary>
		private void CleanProjectFolder()
		{
			try
			{
				if (Directory.Exists(controller.Info.TemporaryProjectFolder))
				{
					Directory.Delete(controller.Info.TemporaryProjectFolder, true);
				}
				Directory.CreateDirectory(controller.Info.TemporaryProjectFolder);
			}
			catch (Exception ex)
			{
				Logger.DebugException(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4236), ex);
			}
		}

		/// <summary>
		/// Only the top directory is searched. The first delete that fails stops the loop, leaving
		/// the remaining files, and is logged at debug level.
		/// </summary>
		private void DeleteFiles(string a)
		{
			try
			{
				string[] files = Directory.GetFiles(a, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4304));
				for (int i = 0; i < files.Length; i++)
				{
					File.Delete(files[i]);
				}
			}
			catch (Exception ex)
			{
				Logger.DebugException(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4318), ex);
			}
		}

		/// <summary>
		/// Strings with the prefix are joined to FtpRootUrl by plain concatenation. Any other
		/// string must already be an absolute URI, or the Uri constructor throws
		/// UriFormatException.
		/// </summary>
		private Uri ToControllerUri(string a)
		{
			if (a.StartsWith(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4382)))
			{
				return new Uri(controller.Info.FtpRootUrl + a);
			}
			return new Uri(a);
		}

		/// <summary>
		/// AuthenticationException passes through unchanged. A false result or any other exception
		/// becomes a ProjectFileException naming the path and connection, whose inner exception is
		/// null when the download merely returned false.
		/// </summary>
		private void DownloadProjectFile(Uri a, Uri b)
		{
			IControllerFileSystem fileSystem = controller.FileSystem;
			Exception innerException = null;
			try
			{
				ControllerFile file = new ControllerFile(fileSystem.ConInfo, a.LocalPath);
				if (fileSystem.DownloadFile(file.Path, b.LocalPath, true, null))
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
				innerException = ex;
			}
			throw new ProjectFileException(string.Format(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4388), a.LocalPath, fileSystem.ConInfo.Name), innerException);
		}

		private void UploadProjectFile(Uri a, string b)
		{
			IControllerFileSystem fileSystem = controller.FileSystem;
			// The upload overwrites the target, and a false result is turned into an exception so
			// SaveProject never returns a token for a file that was not stored.
			if (!fileSystem.Upload(b, new ControllerFile(fileSystem.ConInfo, a.LocalPath), true, null))
			{
				throw new ControllerFileSystemException(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4494));
			}
		}

		/// <summary>
		/// Returns the token stored in the package. A remote file is first downloaded into the temp
		/// path under its project name and then unpacked into b.
		/// </summary>
		private string RetrieveProject(Uri a, Uri b)
		{
			var projectSourceLocation = GetProjectLocation(a);
			string result;
			switch (projectSourceLocation)
			{
				case ProjectLocation.Remote:
					{
						string text = Path.Combine(temporaryPathProvider.TempPath, a.GetProjectName());
						DownloadProjectFile(a, new Uri(text));
						result = singleProjectFileCreator.RetrieveProjectFromSingleFile(text, b.LocalPath);
						break;
					}
				case ProjectLocation.Local:
					result = singleProjectFileCreator.RetrieveProjectFromSingleFile(a.LocalPath, b.LocalPath);
					break;
				default:
					Logger.Debug(string.Format(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4532), a));
					result = null;
					break;
			}
			return result;
		}

		/// <summary>
		/// A file URI counts as Local only if the file exists, so a missing local file is treated
		/// the same as null.
		/// </summary>
		private ProjectLocation GetProjectLocation(Uri a)
		{
			if (a != null)
			{
				if (a.IsFile)
				{
					if (File.Exists(a.LocalPath))
					{
						return ProjectLocation.Local;
					}
				}
				else if (a.IsFtp())
				{
					return ProjectLocation.Remote;
				}
				return ProjectLocation.Empty;
			}
			return ProjectLocation.Empty;
		}

		/// <summary>
		/// Cheap metadata checks come first, in this order: existence, profile against the
		/// application name, version, then password. The layout mode and project contents are
		/// checked last, and each failed check throws its own exception type.
		/// </summary>
		private void VerifyProjectFile(string a, string b, IProject c)
		{
			if (!File.Exists(a))
			{
				throw new FileNotFoundException(string.Format(Resources.JobFileMissing, a));
			}
			ProjectFileMetaData projectFileMetaData = mjt5ati4X0.ReadMetaData(a);
			if (((IApplicationNameProvider)systemInformation).Name != projectFileMetaData.Profile)
			{
				throw new ProjectFileException(string.Format(Resources.IncorrectJobType, ((IApplicationNameProvider)systemInformation).Name, projectFileMetaData.Profile));
			}
			verifier.VerifyVersion(systemInformation, projectFileMetaData, a);
			if (!mjt5ati4X0.CheckPassword(a, b))
			{
				throw new IncorrectProjectPasswordException();
			}
			GeneralSettings generalSettings = c.GetMetaData<GeneralSettings>(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(3576));
			verifier.VerifyView(generalSettings.LayoutMode, a);
			verifier.VerifyProject(c);
		}

		/// <summary>
		/// After a mismatch HandleUnexpectedProjectChange unsubscribes this handler, so reconnects
		/// stop re-registering the notification listener.
		/// </summary>
		private void OnDefaultConnectionRestored(object a, EventArgs b)
		{
			if (!IsConfirmationTokenUnchanged())
			{
				HandleUnexpectedProjectChange();
				return;
			}
			((IRemoteConnection)remoteConnectionService.GetDefaultConnection()).AddListener(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(3544), new RemoteConnectionEventHandler(OnProjectNotification), false).Wait();
		}

		private void OnProjectNotification(object a, EventArgs b)
		{
			if (!IsConfirmationTokenUnchanged())
			{
				HandleUnexpectedProjectChange();
			}
		}

		/// <summary>
		/// A failed query counts as unchanged, so connection trouble alone never raises
		/// UnexpectedProjectChange. The cached and reported values are compared as exact strings,
		/// and null equals null.
		/// </summary>
		private bool IsConfirmationTokenUnchanged()
		{
			try
			{
				object obj = remoteConnectionService.GetDefaultConnection().Get(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(3790)).Result;
				string text = (obj != null) ? obj.ToString() : null;
				Logger.Trace("Previous ConfirmationToken: " + text + ", Current ConfirmationToken" + confirmationToken);
				return confirmationToken == text;
			}
			catch
			{
				return true;
			}
		}

		/// <summary>
		/// The handler and listener are removed before services stop, so no further check can fire
		/// while the change is being handled.
		/// </summary>
		private void HandleUnexpectedProjectChange()
		{
			remoteConnectionService.DefaultConnectionRestored -= OnDefaultConnectionRestored;
			remoteConnectionService.GetDefaultConnection().RemoveListener(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(3544), new RemoteConnectionEventHandler(OnProjectNotification)).Wait();
			serviceController.StopServices();
			OnUnexpectedProjectChange();
		}

		/// <summary>
		/// The flag is set before handlers run so they already see it. The delegate is copied to a
		/// local so the null check and the call use the same value.
		/// </summary>
		protected virtual void OnUnexpectedProjectChange()
		{
			this.IsProjectUnexpectedlyChanged = true;
			EventHandler unexpectedProjectChange = this.UnexpectedProjectChange;
			if (unexpectedProjectChange == null)
			{
				return;
			}
			unexpectedProjectChange(this, EventArgs.Empty);
		}

	}
}
