/*
 * Keeps ViDi workspaces in step between local runtime files and the active controller, exported
 * through System.Composition as one shared instance under two synchronizer interfaces. Local
 * workspaces are written to runtime files named from each workspace Guid, and ShouldTransfer
 * decides from open, busy and dirty state whether a new file is needed. Remote work goes through
 * an IRemoteConnection by posting named requests to check, copy or delete a workspace path built
 * by ToRemotePath. The constructor subscribes to project changes so controller files are cleared
 * when a project read starts, and Dispose removes that subscription. Each async operation fills a
 * state-machine struct with this instance and its arguments and returns the builder's task.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.FileSystem;
using Cognex.Designer.Remote.IDE;
using Cognex.Designer.Spreadsheet.ViDi.IDE;
using Cognex.Designer.Utils.Operations;
using Cognex.Diagnostics.Logging;
using Cognex.Extensions;
using ViDi2.Training;
using FileInfo = System.IO.FileInfo;

namespace Workspace.Synchronization
{
	[Export(typeof(IViDiWorkspaceSynchronizer))]
	[Export(typeof(IRemoteSynchronizer))]
	[Shared]
	internal partial class WorkspaceSynchronizer : IRemoteSynchronizer, IViDiWorkspaceSynchronizer, IDisposable
	{
		private readonly IProjectSource projectSource;

		private readonly IActiveController activeController;

		private readonly IRemoteConnectionService remoteConnectionService;

		private readonly IViDiWorkspaceManagementProvider workspaceManagement;

		private readonly IProgressScopeProvider progressScopeProvider;

		private Dictionary<string, CameraWorkspace> locationsByName = new Dictionary<string, CameraWorkspace>();

		private static readonly ILogger logger = (ILogger)GetLogger(typeof(WorkspaceSynchronizer));

		private List<string> knownWorkspaces = new List<string>();

		/// <summary>
		/// Subscribes to ProjectChanging here, so every instance holds an event handler on the
		/// project source until Dispose runs.
		/// </summary>
		[ImportingConstructor]
		public WorkspaceSynchronizer(IProjectSource projectSource, IActiveController activeController, IRemoteConnectionService connectionService, IViDiWorkspaceManagementProvider workspaceProvider, IProgressScopeProvider progressScopeProvider)
		{
			this.projectSource = projectSource;
			this.activeController = activeController;
			this.remoteConnectionService = connectionService;
			this.workspaceManagement = workspaceProvider;
			this.progressScopeProvider = progressScopeProvider;
			projectSource.ProjectChanging += OnProjectChanging;
		}

		/// <summary>
		/// Creates the local runtime directory that GetWorkspaceRuntimePath places files in, so
		/// SaveWorkspace has a folder to write to.
		/// </summary>
		public void OnStart()
		{
			workspaceManagement.LocalRuntimeDirectory.Create();
		}

		/// <summary>
		/// Unhooks the handler added in the constructor; without this the project source keeps the
		/// synchronizer alive and keeps deleting controller files on project reads.
		/// </summary>
		public void Dispose()
		{
			projectSource.ProjectChanging -= OnProjectChanging;
		}

		/// <summary>
		/// State -1 marks the machine as not yet started; Start runs it on the calling thread up to
		/// its first incomplete await, and the returned task completes with its result. The other
		/// async wrappers below follow the same pattern.
		/// </summary>
		public Task<bool> DoesWorkspaceNeedTransferring(string workspaceName)
		{
			NeedsTransferState stateMachine = default;
			stateMachine.builder = AsyncTaskMethodBuilder<bool>.Create();
			stateMachine.owner = this;
			stateMachine.workspaceName = workspaceName;
			stateMachine.state = -1;
			stateMachine.builder.Start(ref stateMachine);
			return stateMachine.builder.Task;
		}

		private Task<bool> CheckWorkspaceTransferAsync(IWorkspace workspace)
		{
			ConnectionPost stateMachine = default;
			stateMachine.builder = AsyncTaskMethodBuilder<bool>.Create();
			stateMachine.owner = this;
			stateMachine.workspace = workspace;
			stateMachine.state = -1;
			stateMachine.builder.Start(ref stateMachine);
			return stateMachine.builder.Task;
		}

		/// <summary>
		/// For a closed workspace, a transfer is needed only when its runtime file is missing. For
		/// an open one, busy wins and returns false, dirty returns true even when the file exists,
		/// and otherwise the missing-file rule applies again.
		/// </summary>
		private bool ShouldTransfer(IWorkspace localWorkspace)
		{
			bool exists = File.Exists(GetWorkspaceRuntimePath(localWorkspace));
			if (!IsWorkspaceOpen(localWorkspace))
			{
				return !exists;
			}
			if (localWorkspace.IsBusy)
			{
				return false;
			}
			if (localWorkspace.IsDirty)
			{
				return true;
			}
			return !exists;
		}

		Task IViDiWorkspaceSynchronizer.TransferWorkspace(string workspaceName)
		{
			FileOperation stateMachine = default;
			stateMachine.builder = AsyncTaskMethodBuilder.Create();
			stateMachine.owner = this;
			stateMachine.workspaceName = workspaceName;
			stateMachine.state = -1;
			stateMachine.builder.Start(ref stateMachine);
			return stateMachine.builder.Task;
		}

		Task IViDiWorkspaceSynchronizer.TransferAllWorkspaces()
		{
			CopyFilesStateMachine stateMachine = default;
			stateMachine.builder = AsyncTaskMethodBuilder.Create();
			stateMachine.owner = this;
			stateMachine.state = -1;
			stateMachine.builder.Start(ref stateMachine);
			return stateMachine.builder.Task;
		}

		/// <summary>
		/// Adds the lengths of all local runtime workspace files to the workspace sizes, counting
		/// those sizes only when HasWorkspaces is true.
		/// </summary>
		public TimeSpan GetEstimatedCopyToControllerTime()
		{
			IEnumerable<FileInfo> allRuntimeWorkspaces = workspaceManagement.GetAllRuntimeWorkspaces();
			long num = allRuntimeWorkspaces.Sum(DelegateCache.Instance.GetFileLength);
			long num2 = 0L;
			if (workspaceManagement.HasWorkspaces)
			{
				object obj = workspaceManagement.Workspaces;
				num2 = ((IEnumerable<IWorkspace>)obj).Sum(DelegateCache.Instance.GetWorkspaceSize);
			}
			// Integer division on the long total, so 3,000,000 gives 3000 seconds and any total
			// under 1000 gives zero.
			return TimeSpan.FromSeconds((num + num2) / 1000);
		}

		/// <summary>
		/// Always reports zero time, whatever the connection or workspace count.
		/// </summary>
		public TimeSpan GetEstimatedCopyFromControllerTime()
		{
			TimeSpan result = TimeSpan.FromSeconds(0.0);
			return result;
		}

		/// <summary>
		/// Uses an AsyncVoidMethodBuilder, so this returns before the copy ends and the caller has
		/// no task to await or to read exceptions from.
		/// </summary>
		public void CopyFilesFromController(IRemoteConnection connection)
		{
			CopyFromControllerState stateMachine = default;
			stateMachine.builder = AsyncVoidMethodBuilder.Create();
			stateMachine.owner = this;
			stateMachine.connection = connection;
			stateMachine.state = -1;
			stateMachine.builder.Start(ref stateMachine);
		}

		public Task CopyFilesToController(IRemoteConnection connection)
		{
			CopyToControllerState stateMachine = default;
			stateMachine.builder = AsyncTaskMethodBuilder.Create();
			stateMachine.owner = this;
			stateMachine.connection = connection;
			stateMachine.state = -1;
			stateMachine.builder.Start(ref stateMachine);
			return stateMachine.builder.Task;
		}

		private Task CopyConnectionFilesAsync(IRemoteConnection connection)
		{
			ConnectionCopyState stateMachine = default;
			stateMachine.Builder = AsyncTaskMethodBuilder.Create();
			stateMachine.Owner = this;
			stateMachine.connection = connection;
			stateMachine.State = -1;
			stateMachine.Builder.Start(ref stateMachine);
			return stateMachine.Builder.Task;
		}

		private Task TransferRemoteFileAsync(IRemoteConnection connection)
		{
			RemoteFileTransferState stateMachine = default;
			stateMachine.Builder = AsyncTaskMethodBuilder.Create();
			stateMachine.Owner = this;
			stateMachine.connection = connection;
			stateMachine.State = -1;
			stateMachine.Builder.Start(ref stateMachine);
			return stateMachine.Builder.Task;
		}

		/// <summary>
		/// force defaults to false, so callers that omit it get the default copy behaviour.
		/// </summary>
		private Task CopyFileToControllerAsync(IRemoteConnection connection, string localRuntimeFile, IOperationContext context, IProgressReporter reporter, bool force = false)
		{
			CopyFileToControllerState stateMachine = default;
			stateMachine.Builder = AsyncTaskMethodBuilder.Create();
			stateMachine.Owner = this;
			stateMachine.connection = connection;
			stateMachine.localRuntimeFile = localRuntimeFile;
			stateMachine.context = context;
			stateMachine.reporter = reporter;
			stateMachine.force = force;
			stateMachine.State = -1;
			stateMachine.Builder.Start(ref stateMachine);
			return stateMachine.Builder.Task;
		}

		private Task SetRemoteRuntimeFileAsync(IRemoteConnection connection, string remoteRuntimeFile)
		{
			DownloadRuntimeStateMachine stateMachine = default;
			stateMachine.Builder = AsyncTaskMethodBuilder.Create();
			stateMachine.Owner = this;
			stateMachine.remoteRuntimeFile = remoteRuntimeFile;
			stateMachine.State = -1;
			stateMachine.Builder.Start(ref stateMachine);
			return stateMachine.Builder.Task;
		}

		/// <summary>
		/// Acts only on ReadStarted; every other project change is ignored.
		/// </summary>
		private void OnProjectChanging(object sender, ProjectChangingEventArgs dataFileInfo)
		{
			if (dataFileInfo.Change == ProjectChange.ReadStarted)
			{
				// Lists the current controller's entries with details, keeps those that are files,
				// and deletes each through DeleteControllerFile.
				activeController.FileSystem.GetFilesWithDetails((string)GetCurrentController()).Where(DelegateCache.Instance.IsFile).ForEach(DeleteControllerFile);
			}
		}

		/// <summary>
		/// Looks the name up only when the workspace collection is non-null; an unknown name or
		/// null collection makes this a silent no-op.
		/// </summary>
		public void SaveWorkspace(string workspaceName)
		{
			IWorkspace workspace = null;
			if (workspaceManagement.Workspaces != null)
			{
				object obj = FindWorkspaceByName(workspaceManagement.Workspaces, workspaceName);
				if (obj != null)
				{
					workspace = (IWorkspace)obj;
				}
			}
			if (workspace != null)
			{
				SaveWorkspace(workspace);
			}
		}

		/// <summary>
		/// Writes the runtime file only when ShouldTransfer allows it, so a busy open workspace is
		/// never written here.
		/// </summary>
		private void SaveWorkspace(IWorkspace localWorkspace)
		{
			if (ShouldTransfer(localWorkspace))
			{
				CopyToWorkspaceFile(localWorkspace, GetWorkspaceRuntimePath(localWorkspace));
			}
		}

		/// <summary>
		/// The file name comes from the workspace Guid, not its display name, so renaming a
		/// workspace keeps the same runtime path.
		/// </summary>
		private string GetWorkspaceRuntimePath(IWorkspace localWorkspace)
		{
			return (string)workspaceManagement.LocalRuntimeDirectory.CombineFile(workspaceManagement.GetRuntimeWorkspaceFileName(localWorkspace.Guid.ToString()));
		}

		private Task TransferWorkspaceFilesAsync(IRemoteConnection connection, IWorkspace workspace, IOperationContext context, IProgressReporter progressReporter)
		{
			ExportWorkspaceStateMachine stateMachine = default;
			stateMachine.Builder = AsyncTaskMethodBuilder.Create();
			stateMachine.Owner = this;
			stateMachine.connection = connection;
			stateMachine.workspace = workspace;
			stateMachine.context = context;
			stateMachine.progressReporter = progressReporter;
			stateMachine.State = -1;
			stateMachine.Builder.Start(ref stateMachine);
			return stateMachine.Builder.Task;
		}

		private Task DeleteRemoteWorkspaceAsync(IRemoteConnection connection, string workspaceName)
		{
			DeleteRemoteWorkspaceState stateMachine = default;
			stateMachine.Builder = AsyncTaskMethodBuilder.Create();
			stateMachine.Owner = this;
			stateMachine.connection = connection;
			stateMachine.workspaceName = workspaceName;
			stateMachine.State = -1;
			stateMachine.Builder.Start(ref stateMachine);
			return stateMachine.Builder.Task;
		}

		private Task<CameraWorkspace> GetWorkspaceLocationAsync(IRemoteConnection connection, string workspaceName)
		{
			WorkspaceLocationLookupState stateMachine = default;
			stateMachine.builder = AsyncTaskMethodBuilder<CameraWorkspace>.Create();
			stateMachine.owner = this;
			stateMachine.connection = connection;
			stateMachine.workspaceName = workspaceName;
			stateMachine.state = -1;
			stateMachine.builder.Start(ref stateMachine);
			return stateMachine.builder.Task;
		}

		/// <summary>
		/// Static and given no owner, so it reads nothing from this instance's fields and needs
		/// only the connection and camera name.
		/// </summary>
		public static Task<IEnumerable<CameraCell>> GetCameraWorkspacesAsync(IRemoteConnection connection, string cameraName)
		{
			CameraQueryStateMachine stateMachine = default;
			stateMachine.builder = AsyncTaskMethodBuilder<IEnumerable<CameraCell>>.Create();
			stateMachine.connection = connection;
			stateMachine.cameraName = cameraName;
			stateMachine.state = -1;
			stateMachine.builder.Start(ref stateMachine);
			return stateMachine.builder.Task;
		}

		private static Task<string> ReadLocationPathAsync(IRemoteConnection connection, CameraWorkspace location)
		{
			LocationNameLoader stateMachine = default;
			stateMachine.builder = AsyncTaskMethodBuilder<string>.Create();
			stateMachine.connection = connection;
			stateMachine.location = location;
			stateMachine.state = -1;
			stateMachine.builder.Start(ref stateMachine);
			return stateMachine.builder.Task;
		}

		private static string ResolveText()
		{
			return ResourceStrings.Strings.Get(1276);
		}

		private static string ResolveLabel()
		{
			return ResourceStrings.Strings.Get(1310);
		}

		/// <summary>
		/// Joins the default label, a resource separator, the workspace name and a resource suffix;
		/// the name is inserted as given, without any escaping.
		/// </summary>
		internal static string ToRemotePath(string workspaceName)
		{
			return GetDefaultLabel() + ResourceStrings.Strings.Get(1354) + workspaceName + ResourceStrings.Strings.Get(680);
		}

		public void RemoveRemoteRuntimeWorkspace(string workspaceName)
		{
			string text = ToRemotePath(workspaceName);
			DeleteRemoteWorkspaceInternal(text);
		}

		/// <summary>
		/// Does nothing when there is no remote connection.
		/// </summary>
		private void DeleteRemoteWorkspaceInternal(string workspacePath)
		{
			IRemoteConnection remoteConnection = remoteConnectionService.GetRemoteConnection();
			// The check request is waited on synchronously through Result and its reply cast to
			// bool; only a true reply leads to the delete request, whose result is not waited for.
			if (remoteConnection != null && (bool)remoteConnection.Post(ResourceStrings.Strings.Get(1360), new object[1] { workspacePath }).Result)
			{
				remoteConnection.Post(ResourceStrings.Strings.Get(1398), new object[1] { workspacePath });
			}
		}

		/// <summary>
		/// Returns false when there is no connection or the source path check replies false.
		/// </summary>
		public bool CopyRemoteRuntimeWorkspace(string fromWorkspace, string toWorkspace)
		{
			IRemoteConnection remoteConnection = remoteConnectionService.GetRemoteConnection();
			if (remoteConnection == null)
			{
				return false;
			}
			string arg = ToRemotePath(fromWorkspace);
			string arg2 = ToRemotePath(toWorkspace);
			if (!(bool)remoteConnection.Post(ResourceStrings.Strings.Get(1360), new object[1] { arg }).Result)
			{
				return false;
			}
			// Returns true once the copy request is posted; its result is not awaited, so true
			// does not mean the copy has finished.
			remoteConnection.Post(ResourceStrings.Strings.Get(1444), new object[2] { arg, arg2 });
			return true;
		}

		public Task<IEnumerable<string>> GetKnownRemoteWorkspaces()
		{
			CameraNameLister stateMachine = default;
			stateMachine.builder = AsyncTaskMethodBuilder<IEnumerable<string>>.Create();
			stateMachine.owner = this;
			stateMachine.state = -1;
			stateMachine.builder.Start(ref stateMachine);
			return stateMachine.builder.Task;
		}

		/// <summary>
		/// Deletes recursively, so a directory entry passed here would be removed with its
		/// contents; OnProjectChanging passes only entries that IsFile accepts.
		/// </summary>
		private void DeleteControllerFile(ControllerFileDetails controllerFileDetails)
		{
			activeController.FileSystem.Delete(controllerFileDetails.File, recursive: true);
		}
	}
}
