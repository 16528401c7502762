/*
 * Keeps the working copy of a project in the active controller's temporary project folder and
 * moves it between that folder and either a local single file or an FTP location on the
 * controller. Saving writes the metadata-bearing project file into the working folder, checks it,
 * packs the folder into one file under a fresh GUID id, then replaces the local file or uploads
 * the packed file. Loading reverses this: it downloads or reads the single file, unpacks it,
 * verifies it and only then swaps Current while restarting the application services. New, Save and
 * Load try to report the id to the controller over the default remote connection; it is kept in
 * currentProjectId only when that report succeeds. The connection-restored and remote-change
 * handlers compare currentProjectId with the id the controller reports, and a mismatch stops
 * services and raises UnexpectedProjectChange.
 */
using System;
using System.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Authentication;
using System.Threading.Tasks;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Implementation;
using Cognex.Designer.Implementation.Project;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.FileSystem;
using Cognex.Designer.Remote.Internal;
using Cognex.Designer.Utils;
using Cognex.Designer.Utils.Operations;

namespace Cognex.Designer.Remote.Project;

/// <summary>
/// Because of Shared, one instance serves all six exported contracts, so settings, currentProjectId
/// and the working folder are common to every consumer.
/// </summary>
[Export(typeof(IRemoteChangeSupportingProjectSource))]
[Shared]
[Export(typeof(IGeneralProjectSettings))]
[Export(typeof(IExportableProjectSource))]
[Export(typeof(IProjectSource))]
[Export(typeof(IProjectLocalStorage))]
internal class ControllerProjectSource : ProjectSourceBase, IProjectLocalStorage, IGeneralProjectSettings, IExportableProjectSource, IRemoteChangeSupportingProjectSource, IProjectSource, IDisposable
{
	/// <summary>
	/// Result of GetProjectLocation; Empty covers a null URI and any URI that is neither an
	/// existing local file nor FTP, and RetrieveProject then unpacks nothing.
	/// </summary>
	public enum ProjectLocation
	{
		Empty,
		Remote,
		Local
	}

	private static readonly ILogger Logger = LogManager.GetLogger(typeof(ControllerProjectSource));

	private readonly IProjectFileFactory projectFileFactory;

	private readonly IActiveController activeController;

	private readonly IApplicationServiceController applicationServiceController;

	private readonly IRemoteConnectionService remoteConnectionService;

	private readonly ISystemInformation systemInformation;

	private readonly IComponentTokenService componentTokenService;

	private readonly ITokenGenerator tokenGenerator;

	private readonly IProjectFileOpenVerifier projectFileOpenVerifier;

	private readonly ISingleProjectFileCreator singleProjectFileCreator;

	private readonly IProgressScopeProvider progressScopeProvider;

	/// <summary>
	/// Load replaces it with the project's metadata, or with a fresh version 1.0.0 instance when a
	/// load fails after Current was set; New, Save, Export and WriteTemporaryProject change it in
	/// place.
	/// </summary>
	private GeneralSettings settings;

	/// <summary>
	/// Supplies the folder that a remote project is downloaded into before it is unpacked.
	/// </summary>
	private ITemporaryPathProvider temporaryPathProvider;

	/// <summary>
	/// Attach seeds it from the controller, and SetCurrentProjectId updates it;
	/// IsRemoteProjectCurrent compares it with the id the controller reports.
	/// </summary>
	private string currentProjectId;

	/// <summary>
	/// Set to true by OnUnexpectedProjectChange; no method here clears it.
	/// </summary>
	private bool isProjectUnexpectedlyChanged;

	public string ProjectStoragePath
	{
		get
		{
			return base.LocalProjectPath;
		}
	}

	public GeneralSettings Settings
	{
		get
		{
			return settings;
		}
	}

	public bool IsProjectUnexpectedlyChanged
	{
		get
		{
			return isProjectUnexpectedlyChanged;
		}
		private set
		{
			isProjectUnexpectedlyChanged = value;
		}
	}

	public event EventHandler UnexpectedProjectChange;

	private static string GetString(int id)
	{
		return btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(id);
	}

	/// <summary>
	/// Path.Combine appends the relative path to the working folder, e.g. "C:\tmp\proj" and "a\b.x"
	/// give "C:\tmp\proj\a\b.x"; a rooted argument is returned unchanged.
	/// </summary>
	public string GetAbsoluteProjectPath(string relativeProjectPath)
	{
		return Path.Combine(base.LocalProjectPath, relativeProjectPath);
	}

	/// <summary>
	/// A failure of the first controller request is ignored, but the second one throws after
	/// OnNewProjectCreating has already run. The password is cleared and the temporary flag set
	/// before CreateProject, because the written project file embeds both.
	/// </summary>
	public override void New(Uri path)
	{
		OnNewProjectCreating();
		try
		{
			((Task<object>)remoteConnectionService.GetDefaultConnection().Post(GetString(3594))).Wait();
		}
		catch (Exception)
		{
		}
		((Task<object>)remoteConnectionService.GetDefaultConnection().Post(GetString(3670))).Wait();
		// The folder is reset before services are unloaded, and EmptyProject is installed between
		// Unload and Load so that the services restart against an empty project.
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
		// The packed file is written with IsTemporary false, while the source's own flag,
		// ProjectPath and the id held by the controller stay as they were; finally restores the
		// flag even when writing throws.
		bool wasTemporary = settings.IsTemporary;
		settings.IsTemporary = false;
		try
		{
			SaveProjectFile(path);
		}
		finally
		{
			settings.IsTemporary = wasTemporary;
		}
	}

	public override void Save(Uri path)
	{
		bool cancel = false;
		// Listeners get a None change before the cancellable Save notification; a cancel returns
		// before anything is written.
		OnProjectChanged(ProjectChange.None);
		OnProjectChanging(ProjectChange.Save, path, ref cancel);
		if (cancel)
		{
			return;
		}
		// This is set before writing so that the saved metadata marks the project permanent; if
		// SaveProjectFile throws, the flag stays false but ProjectPath and the id are not touched.
		settings.IsTemporary = false;
		string projectId = SaveProjectFile(path);
		// FTP URIs are kept as they are, and any other URI is rebuilt from its LocalPath.
		ProjectPath = (path.IsFtp() ? path : new Uri(path?.LocalPath));
		IsTemporary = settings.IsTemporary;
		SetCurrentProjectId(projectId);
		OnProjectChanged(ProjectChange.Save);
	}

	public override void Load(Uri path, string password, bool loadAsTemporary = false)
	{
		// Reading and loading are given equal weights of 100 in the progress scope; the finally
		// block disposes the scope even when the load is cancelled or throws.
		StepDescriptor readStep = new StepDescriptor(Cognex.Designer.Core.Properties.Resources.ReadingProjectFile, (OperationTime)100L);
		StepDescriptor loadStep = new StepDescriptor(Cognex.Designer.Core.Properties.Resources.LoadingProjectFileParts, (OperationTime)100L);
		ISteppedScope scope = (ISteppedScope)progressScopeProvider.CreateScope(Cognex.Designer.Core.Properties.Resources.LoadingJobFile, new StepDescriptor[2] { readStep, loadStep });
		try
		{
			scope.TransitionToStep(readStep);
			bool cancel = false;
			OnProjectChanging(ProjectChange.Load, path, ref cancel);
			if (cancel)
			{
				return;
			}
			string projectName = UriExtensions.GetProjectName(path);
			ResetTemporaryProjectFolder();
			// The unpack target is the controller's temporary folder, which has just been emptied,
			// so the unpacked files go into a clean folder.
			LocalProjectPath = activeController.Info.TemporaryProjectFolder;
			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();
			Uri localProjectUri = new Uri(base.LocalProjectPath);
			string projectId = RetrieveProject(path, localProjectUri);
			stopwatch.Stop();
			Logger.Info(string.Format(GetString(3702), stopwatch.ElapsedMilliseconds));
			// The expected file is the project name plus the extension inside the working folder;
			// MoveProjectFile renames the single unpacked project file to this name.
			string projectFile = Path.Combine(base.LocalProjectPath, projectName) + base.ProjectExtension;
			MoveProjectFile(localProjectUri, projectFile, path.LocalPath);
			IProject project = projectFileFactory.Open(projectFile, password);
			scope.TransitionToStep(loadStep);
			try
			{
				// A verification failure disposes the opened project and rethrows before services
				// are unloaded, so the current project stays loaded.
				VerifyProjectFile(projectFile, password, project);
			}
			catch
			{
				(project as IDisposable)?.Dispose();
				throw;
			}
			// Services are unloaded before Current changes, mirroring New.
			applicationServiceController.Unload();
			try
			{
				((Task<object>)remoteConnectionService.GetDefaultConnection().Post(GetString(3594))).Wait();
			}
			catch (Exception)
			{
			}
			// Current is replaced only after verification passes. A failed controller request is
			// handled like a failed service load: the working folder was already reset, so the
			// source falls back to an empty project.
			Current = project;
			// When the second request or the service load fails, the catch block rolls back to an
			// empty project with default settings, clears ProjectPath, still raises the Load
			// change and then rethrows.
			try
			{
				((Task<object>)remoteConnectionService.GetDefaultConnection().Post(GetString(3670))).Wait();
				applicationServiceController.Load();
			}
			catch (Exception)
			{
				applicationServiceController.Unload();
				Current = new EmptyProject();
				applicationServiceController.Load();
				settings = new GeneralSettings
				{
					Version = new Version(1, 0, 0)
				};
				(project as IDisposable)?.Dispose();
				ProjectPath = null;
				OnProjectChanged(ProjectChange.Load);
				throw;
			}
			// The id is reported only on the success path, after the services are running on the
			// new project.
			SetCurrentProjectId(projectId);
			settings = project.GetMetaData<GeneralSettings>(GetString(3576));
			if (loadAsTemporary)
			{
				settings.IsTemporary = true;
			}
			// For an FTP source, LocalPath is the path part of the URI.
			settings.HintPath = path.LocalPath;
			IsTemporary = settings.IsTemporary;
			(project as IDisposable)?.Dispose();
			ProjectPath = path;
			OnProjectChanged(ProjectChange.Load);
		}
		finally
		{
			if (scope != null)
			{
				scope.Dispose();
			}
		}
	}

	/// <summary>
	/// Removes the whole temporary folder; any failure during deletion is ignored.
	/// </summary>
	public void Dispose()
	{
		try
		{
			if (Directory.Exists(activeController.Info.TemporaryProjectFolder))
			{
				Directory.Delete(activeController.Info.TemporaryProjectFolder, recursive: true);
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// The controller's current id is read before base.Attach; if the query fails, the previous
	/// currentProjectId is kept.
	/// </summary>
	public override void Attach()
	{
		try
		{
			object result = ((Task<object>)remoteConnectionService.GetDefaultConnection().Get(GetString(3790))).Result;
			currentProjectId = ((result != null) ? result.ToString() : null);
		}
		catch
		{
		}
		base.Attach();
	}

	/// <summary>
	/// Old matching files are cleared from the working folder and the project file is rewritten
	/// before packing, so the packed file carries the new id and current settings. Format "D" gives
	/// a hyphenated 36-character GUID.
	/// </summary>
	private string SaveProjectFile(Uri path)
	{
		DeleteProjectFiles(new Uri(base.LocalProjectPath).LocalPath);
		string projectId = CreateProjectId("D");
		WriteTemporaryProject(path);
		if (!path.IsFtp())
		{
			SaveToLocalFile(projectId, path);
		}
		else
		{
			SaveToController(projectId, path);
		}
		return projectId;
	}

	/// <summary>
	/// The default "N" gives 32 hex digits with no hyphens; the callers shown pass "D".
	/// </summary>
	private string CreateProjectId(string format = "N")
	{
		return Guid.NewGuid().ToString(format);
	}

	/// <summary>
	/// Unlike Save, this only writes the working file and reports a new id; nothing is packed or
	/// uploaded.
	/// </summary>
	private void CreateProject(Uri path)
	{
		bool cancel = false;
		OnProjectChanging(ProjectChange.Create, path, ref cancel);
		if (cancel)
		{
			return;
		}
		DeleteProjectFiles(new Uri(base.LocalProjectPath).LocalPath);
		WriteTemporaryProject(path);
		ProjectPath = (path.IsFtp() ? path : new Uri(path?.LocalPath));
		string projectId = CreateProjectId("D");
		SetCurrentProjectId(projectId);
		OnProjectChanged(ProjectChange.Create);
	}

	/// <summary>
	/// The settings are updated with the hint path, a version of 1.0 and the project name, then
	/// stored in the file, so every write resets the version.
	/// </summary>
	private void WriteTemporaryProject(Uri path)
	{
		string projectName = UriExtensions.GetProjectName(path);
		string projectFile = Path.Combine(base.LocalProjectPath, projectName) + base.ProjectExtension;
		settings.HintPath = path?.LocalPath;
		settings.Version = new Version(1, 0);
		settings.ProjectName = UriExtensions.GetProjectName(path);
		string password = GetProjectPassword();
		WriteProjectFile(projectFile, password, settings);
	}

	/// <summary>
	/// The packed file is built next to the target by appending a suffix to its path; the old
	/// target is deleted and replaced only after packing succeeds.
	/// </summary>
	private void SaveToLocalFile(string projectId, Uri path)
	{
		Stopwatch stopwatch = new Stopwatch();
		stopwatch.Start();
		// Path.Combine with one element returns that element unchanged, so this is plain
		// concatenation.
		string singleFile = Path.Combine(new string[1] { path?.LocalPath }) + GetString(3868);
		singleProjectFileCreator.CreateSingleProjectFile(singleFile, base.LocalProjectPath, projectId);
		if (File.Exists(path?.LocalPath))
		{
			File.Delete(path?.LocalPath);
		}
		File.Move(singleFile, path?.LocalPath);
		stopwatch.Stop();
		Logger.Info(string.Format(GetString(3880), stopwatch.ElapsedMilliseconds));
	}

	/// <summary>
	/// The packed file is placed in the parent of the working folder under the project name and
	/// then uploaded to the FTP target path.
	/// </summary>
	private void SaveToController(string projectId, Uri path)
	{
		string singleFile = Path.Combine(Directory.GetParent(base.LocalProjectPath).FullName, UriExtensions.GetProjectName(path));
		singleProjectFileCreator.CreateSingleProjectFile(singleFile, base.LocalProjectPath, projectId);
		Logger.Debug(GetString(3966), new object[1] { path });
		UploadProject(path, singleFile);
	}

	/// <summary>
	/// A null id is sent as an empty string, and Wait blocks until the controller answers.
	/// </summary>
	private void SetCurrentProjectId(string projectId)
	{
		try
		{
			// The local id is set only after the controller accepted the request; a failure
			// skips it.
			remoteConnectionService.GetDefaultConnection().Post(GetString(4034), projectId ?? "").Wait();
			currentProjectId = projectId;
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Exactly one file must match the pattern; zero or several throw ProjectFileException after
	/// the source path is logged. The rename is skipped when the file already has the target name.
	/// </summary>
	private void MoveProjectFile(Uri folder, string targetFile, string projectPath)
	{
		string[] files = Directory.GetFiles(folder.LocalPath, GetString(4106) + base.ProjectExtension);
		if (files.Count() != 1)
		{
			Logger.Trace(GetString(4112) + projectPath);
			throw new ProjectFileException(Remote.Properties.Resources.InvalidJobFile);
		}
		string file = files.First();
		if (file != targetFile)
		{
			File.Move(file, targetFile);
		}
	}

	/// <summary>
	/// For protected components the token is prepended, e.g. token "T" and password "p" give "Tp";
	/// with an empty password the token alone is used.
	/// </summary>
	private string GetProjectPassword()
	{
		string password = Settings.ProjectPassword;
		if (ContainsProtectedComponent)
		{
			password = componentTokenService.GetToken() + Settings.ProjectPassword;
		}
		return password;
	}

	/// <summary>
	/// Stores profile settings and general settings as metadata, stamps the file with the system
	/// name, API version and a token generated from the password, and saves. The file is then
	/// reverified, and any failure is wrapped with the file path appended to the message.
	/// </summary>
	private void WriteProjectFile(string projectFile, string password, GeneralSettings projectSettings)
	{
		var project = CreateProjectFile(projectFile, password);
		project.StoreMetaData(GetString(4218), new ProjectProfileSettings());
		string projectToken = tokenGenerator.GenerateToken(password);
		project.StoreMetaData(GetString(3576), projectSettings);
		ProjectFileMetaData metaData = new ProjectFileMetaData();
		metaData.Profile = systemInformation.Name;
		metaData.APIVersion = systemInformation.ApiVersion;
		metaData.ProjectToken = projectToken;
		project.Save(metaData);
		try
		{
			VerifyArchive(projectFile, password);
		}
		catch (Exception innerException)
		{
			throw new Exception(Remote.Properties.Resources.FailedToVerifySavedTempProjectFile + projectFile, innerException);
		}
	}

	/// <summary>
	/// Deletes and recreates the folder; a failure is only logged at debug level and does not stop
	/// the caller.
	/// </summary>
	private void ResetTemporaryProjectFolder()
	{
		try
		{
			if (Directory.Exists(activeController.Info.TemporaryProjectFolder))
			{
				Directory.Delete(activeController.Info.TemporaryProjectFolder, recursive: true);
			}
			Directory.CreateDirectory(activeController.Info.TemporaryProjectFolder);
		}
		catch (Exception ex)
		{
			Logger.DebugException(GetString(4236), ex);
		}
	}

	/// <summary>
	/// Only top-level files that match the pattern are deleted; the first failure stops the
	/// remaining deletes and is logged.
	/// </summary>
	private void DeleteProjectFiles(string folder)
	{
		try
		{
			string[] files = Directory.GetFiles(folder, GetString(4304));
			for (int i = 0; i < files.Length; i++)
			{
				File.Delete(files[i]);
			}
		}
		catch (Exception ex)
		{
			Logger.DebugException(GetString(4318), ex);
		}
	}

	/// <summary>
	/// A path starting with "~" is appended to the FTP root URL by string concatenation; any other
	/// path is parsed as it stands.
	/// </summary>
	private Uri ResolveProjectUri(string path)
	{
		if (!path.StartsWith("~"))
		{
			return new Uri(path);
		}
		return new Uri(activeController.Info.FtpRootUrl + path);
	}

	/// <summary>
	/// Returns on a successful download. An AuthenticationException is rethrown unchanged, and a
	/// false result or any other exception becomes a ProjectFileException naming the source path
	/// and controller; its inner exception is null when the download just returned false.
	/// </summary>
	private void DownloadProject(Uri source, Uri target)
	{
		IControllerFileSystem fileSystem = activeController.FileSystem;
		Exception error = null;
		try
		{
			ControllerFile controllerFile = new ControllerFile(fileSystem.ConInfo, source.LocalPath);
			if (fileSystem.DownloadFile(controllerFile.Path, target.LocalPath, true, null))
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
			error = ex;
		}
		throw new ProjectFileException(string.Format(GetString(4388), source.LocalPath, fileSystem.ConInfo.Name), error);
	}

	/// <summary>
	/// A false result from Upload is turned into a ControllerFileSystemException.
	/// </summary>
	private void UploadProject(Uri target, string sourceFile)
	{
		IControllerFileSystem fileSystem = activeController.FileSystem;
		if (!fileSystem.Upload(sourceFile, new ControllerFile(fileSystem.ConInfo, target.LocalPath), true, null))
		{
			throw new ControllerFileSystemException(GetString(4494));
		}
	}

	/// <summary>
	/// For Empty, it only logs and returns null; the emptied working folder then leaves
	/// MoveProjectFile with no file, and it throws.
	/// </summary>
	private string RetrieveProject(Uri source, Uri target)
	{
		ProjectLocation projectLocation = GetProjectLocation(source);
		string projectId = null;
		if (projectLocation == ProjectLocation.Remote)
		{
			string downloadedFile = Path.Combine(temporaryPathProvider.TempPath, UriExtensions.GetProjectName(source));
			DownloadProject(source, new Uri(downloadedFile));
			projectId = singleProjectFileCreator.RetrieveProjectFromSingleFile(downloadedFile, target.LocalPath);
		}
		else if (projectLocation == ProjectLocation.Local)
		{
			projectId = singleProjectFileCreator.RetrieveProjectFromSingleFile(source.LocalPath, target.LocalPath);
		}
		else
		{
			Logger.Debug(string.Format(GetString(4532), source));
		}
		return projectId;
	}

	/// <summary>
	/// An existing local file is checked before FTP, so a file URI whose file is missing gives
	/// Empty.
	/// </summary>
	private ProjectLocation GetProjectLocation(Uri path)
	{
		if (path == null)
		{
			return ProjectLocation.Empty;
		}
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

	/// <summary>
	/// The checks run in order: existence, profile match, version, password, view layout, then the
	/// project itself; the first failing check throws.
	/// </summary>
	private void VerifyProjectFile(string projectFile, string password, IProject project)
	{
		if (!File.Exists(projectFile))
		{
			throw new FileNotFoundException(string.Format(Remote.Properties.Resources.JobFileMissing, projectFile));
		}
		ProjectFileMetaData projectFileMetaData = (ProjectFileMetaData)projectFileFactory.ReadMetaData(projectFile);
		if (systemInformation.Name != projectFileMetaData.Profile)
		{
			throw new ProjectFileException(string.Format(Remote.Properties.Resources.IncorrectJobType, systemInformation.Name, projectFileMetaData.Profile));
		}
		projectFileOpenVerifier.VerifyVersion(systemInformation, projectFileMetaData, projectFile);
		if (!projectFileFactory.CheckPassword(projectFile, password))
		{
			throw new IncorrectProjectPasswordException();
		}
		GeneralSettings projectSettings = project.GetMetaData<GeneralSettings>(GetString(3576));
		projectFileOpenVerifier.VerifyView(projectSettings.LayoutMode, projectFile);
		projectFileOpenVerifier.VerifyProject(project);
	}

	/// <summary>
	/// After a reconnect, the remote-change listener is registered again only if the controller
	/// still reports the same project id.
	/// </summary>
	private void OnDefaultConnectionRestored(object sender, EventArgs e)
	{
		if (IsRemoteProjectCurrent())
		{
			((Task<object>)remoteConnectionService.GetDefaultConnection().AddListener(GetString(3544), new RemoteConnectionEventHandler(OnRemoteProjectChanged), false)).Wait();
		}
		else
		{
			HandleUnexpectedProjectChange();
		}
	}

	private void OnRemoteProjectChanged(object sender, EventArgs e)
	{
		if (!IsRemoteProjectCurrent())
		{
			HandleUnexpectedProjectChange();
		}
	}

	/// <summary>
	/// A failed query returns true, so connection errors are never treated as a project change; two
	/// null ids also count as equal.
	/// </summary>
	private bool IsRemoteProjectCurrent()
	{
		try
		{
			object result = ((Task<object>)remoteConnectionService.GetDefaultConnection().Get(GetString(3790))).Result;
			string remoteProjectId = ((result != null) ? result.ToString() : null);
			Logger.Trace(GetString(4622) + remoteProjectId + GetString(4710) + currentProjectId);
			return currentProjectId == remoteProjectId;
		}
		catch
		{
			return true;
		}
	}

	/// <summary>
	/// Both handlers are detached before services stop, so no later restore or change notification
	/// reaches this source.
	/// </summary>
	private void HandleUnexpectedProjectChange()
	{
		remoteConnectionService.DefaultConnectionRestored -= OnDefaultConnectionRestored;
		((Task<object>)remoteConnectionService.GetDefaultConnection().RemoveListener(GetString(3544), new RemoteConnectionEventHandler(OnRemoteProjectChanged))).Wait();
		applicationServiceController.StopServices();
		OnUnexpectedProjectChange();
	}

	/// <summary>
	/// The flag is set before the event is raised, so handlers already read true.
	/// </summary>
	protected virtual void OnUnexpectedProjectChange()
	{
		IsProjectUnexpectedlyChanged = true;
		UnexpectedProjectChange?.Invoke(this, EventArgs.Empty);
	}
}
