/*
 * Moves workspace runtime files between the local workspace folder and a controller reached
 * through a remote connection, and maintains the copies kept on that controller. Uploads go
 * through CopyFilesToController, which prepares the controller, sends each runtime workspace file
 * and then posts follow-up commands; downloads run through CopyFilesFromController, with runtime
 * files first. Methods that fetch the default connection do nothing, or return false or null, when
 * none exists. Local saves pass through ShouldTransferWorkspace, so an open workspace is rewritten
 * only when it is not busy and is either modified or missing its runtime file. From construction
 * until Dispose the instance listens to project changes and deletes controller files on any change
 * other than BeforeLoad.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Cognex.CWS.ImageCreationService2;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.FileSystem;
using Cognex.Designer.Remote.IDE;
using Cognex.Designer.Spreadsheet.ViDi.Editor;
using Cognex.Designer.Spreadsheet.ViDi.IDE;
using Cognex.Designer.Utils.Operations;
using Cognex.Diagnostics.Logging;
using Cognex.Extensions;
using Cognex.InSight;
using ViDi2.Training;

namespace RemoteWorkspaceSync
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

		private Dictionary<string, CachedWorkspace> cachedWorkspaces = new Dictionary<string, CachedWorkspace>();

		private List<string> workspaceNames = new List<string>();

		private static readonly ILogger logger;

		[ImportingConstructor]
		public WorkspaceSynchronizer(IProjectSource projectSource, IActiveController activeController, IRemoteConnectionService remoteConnectionService, IViDiWorkspaceManagementProvider workspaceManagement, IProgressScopeProvider progressScopeProvider)
		{
			this.projectSource = projectSource;
			this.activeController = activeController;
			this.remoteConnectionService = remoteConnectionService;
			this.workspaceManagement = workspaceManagement;
			this.progressScopeProvider = progressScopeProvider;
			// The subscription lasts for the lifetime of this shared instance and is removed only
			// in Dispose.
			this.projectSource.ProjectChanging += OnProjectChanging;
		}

		public void OnStart()
		{
			// The local workspace folder is created at startup, before anything is saved into it.
			CreateDirectory(workspaceManagement.WorkspaceFolder);
		}

		public void Dispose()
		{
			projectSource.ProjectChanging -= OnProjectChanging;
		}

		private bool ShouldTransferWorkspace(IWorkspace workspace)
		{
			// Checked up front because both the closed-workspace branch and the final fallback
			// depend on it.
			bool runtimeFileExists = FileExists(GetRuntimeWorkspacePath(workspace));
			if (!workspace.IsOpen)
			{
				// A closed workspace cannot have unsaved edits, so it is written only when no
				// runtime file exists yet.
				return !runtimeFileExists;
			}
			if (workspace.IsBusy)
			{
				// A busy workspace is never written, even if it is modified or has no runtime
				// file.
				return false;
			}
			if (workspace.IsModified)
			{
				return true;
			}
			return !runtimeFileExists;
		}

		async Task IViDiWorkspaceSynchronizer.TransferWorkspace(string workspaceName)
		{
			IProgressScope progress = progressScopeProvider.CreateScope();
			try
			{
				// The workspace name fills the placeholder in the localized progress text.
				progress.Text = string.Format(LocalizedStrings.StringTable.GetString(29850), workspaceName);
				IRemoteConnection connection = remoteConnectionService.GetDefaultConnection();
				if (connection == null)
				{
					return;
				}
				// A false result from preparation stops the transfer before any runtime file is
				// sent.
				if (!await PrepareWorkspaceTransferAsync(connection, workspaceName, progress.NoProgress))
				{
					return;
				}
				await TransferRuntimeWorkspaceAsync(workspaceName, progress.NoProgress);
			}
			finally
			{
				((IDisposable)progress)?.Dispose();
			}
		}

		public TimeSpan GetEstimatedCopyToControllerTime()
		{
			// The estimate treats sizes as bytes at 1000 bytes per millisecond: 5,000,000 bytes of
			// runtime files give 5000 ms, or 5 seconds.
			long num = workspaceManagement.GetAllRuntimeWorkspaces().Sum((FileInfo info) => info.Length);
			if (workspaceManagement.HasViDiControl)
			{
				// When a ViDi control is present, the storage size of each workspace is added on
				// top of the runtime file sizes.
				num += ((IEnumerable<IWorkspace>)GetWorkspaces(workspaceManagement)).Sum((IWorkspace workspace) => workspace.StorageSize);
			}
			return TimeSpan.FromMilliseconds(num / 1000);
		}

		public TimeSpan GetEstimatedCopyFromControllerTime()
		{
			// Downloads are always estimated as zero time.
			return MillisecondsToTimeSpan(0.0);
		}

		/// <summary>
		/// Runtime files are downloaded fully before workspaces. Being async void, callers cannot
		/// await completion; failures are logged here.
		/// </summary>
		public async void CopyFilesFromController(IRemoteConnection connection)
		{
			try
			{
				await DownloadRuntimeFilesAsync(connection);
				await DownloadWorkspacesAsync(connection);
			}
			catch (Exception ex)
			{
				LogError(logger, ex, "Copying files from the controller failed.", new object[0]);
			}
		}

		public async Task CopyFilesToController(IRemoteConnection connection)
		{
			int filesCopied = 0;
			// A null connection makes the whole upload a no-op, without preparing the controller.
			if (connection == null)
			{
				return;
			}
			await PrepareControllerAsync(connection);
			IProgressReporter progressReporter = default(IProgressReporter);
			// The runtime workspace list is fetched again on each loop test, so the bound follows
			// the current folder contents.
			for (int i = 0; i < workspaceManagement.GetAllRuntimeWorkspaces().Length; i++)
			{
				// A progress reporter is created only for the first file; every later file is
				// copied with a null reporter.
				progressReporter = ((filesCopied != 0) ? ((IProgressReporter)null) : CreateProgressReporter());
				string workspaceName = workspaceManagement.GetWorkspaceName(i);
				// The remote target is the runtime workspace path combined under a fixed localized
				// prefix.
				string remoteRuntimeFile = Path.Combine(LocalizedStrings.StringTable.GetString(24624), workspaceManagement.GetRuntimeWorkspacePath(workspaceName));
				await CopyRuntimeFileToControllerAsync(connection, remoteRuntimeFile, progressReporter);
				filesCopied = 1;
			}
			// Posts the follow-up commands only after every runtime file has been copied.
			await UploadRuntimeFilesAsync(connection);
		}

		private async Task UploadRuntimeFilesAsync(IRemoteConnection connection)
		{
			PostCommand(connection, LocalizedStrings.StringTable.GetString(29948));
			await PrepareRemoteWorkspaceAsync(connection);
		}

		private async Task PrepareRemoteWorkspaceAsync(IRemoteConnection connection)
		{
			PostCommand(connection, LocalizedStrings.StringTable.GetString(29994));
		}

		private void OnProjectChanging(object sender, ProjectChangingEventArgs e)
		{
			// Controller files are cleared on every project change except BeforeLoad.
			if (GetProjectChange(e) != ProjectChange.BeforeLoad)
			{
				List<ControllerFileDetails> files = activeController.FileSystem.GetFilesWithDetails((string)GetObjectValue());
				// Only plain files are deleted; directory entries are skipped and left in place.
				files.Where((ControllerFileDetails file) => !file.IsDirectory).ForEach(DeleteControllerFile);
			}
		}

		public void SaveWorkspace(string workspaceName)
		{
			// An unknown name, or a null workspace collection, makes the save a no-op.
			IWorkspace workspace = workspaceManagement.Workspaces?.GetWorkspaceOrNull(workspaceName);
			if (workspace != null)
			{
				SyncWorkspaceFiles(workspace);
			}
		}

		private void SyncWorkspaceFiles(IWorkspace workspace)
		{
			if (ShouldTransferWorkspace(workspace))
			{
				SaveRuntimeWorkspace(workspace, GetRuntimeWorkspacePath(workspace));
			}
		}

		private string GetRuntimeWorkspacePath(IWorkspace workspace)
		{
			// The path comes from the runtime workspace FileInfo, so it is absolute.
			return workspaceManagement.GetRuntimeWorkspace((string)GetWorkspaceName(workspace)).FullName;
		}

		private async Task DeleteRemoteWorkspaceAsync(IRemoteConnection connection, string workspaceName)
		{
			try
			{
				PostCommand(connection, LocalizedStrings.StringTable.GetString(32018));
				// The cache entry is forgotten only after the command is posted without throwing.
				ForgetCachedWorkspace(workspaceName, LocalizedStrings.StringTable.GetString(32078));
			}
			catch (Exception ex)
			{
				LogError(logger, ex, LocalizedStrings.StringTable.GetString(32208), new object[2]
				{
					workspaceName,
					GetDefaultValue()
				});
				// Rethrows after logging, so callers still see the failure.
				throw;
			}
		}

		public static async Task<IEnumerable<CameraCell>> GetCameraWorkspacesAsync(IRemoteConnection connection, string cameraName)
		{
			try
			{
				// The model list is copied to an array so that the filter runs over a fixed
				// snapshot.
				IEnumerable<ViDiModels> enumerable = await connection.Get<ViDiModels[]>(GetModelsRoute());
				ViDiModels[] array = enumerable.ToArray();
				// Only the file-name part of each model path is matched against the camera name,
				// while the full path is kept in the result.
				return from m in array
					where MatchesFileName(Path.GetFileName(m.FileName), cameraName)
					select new CameraCell
					{
						Path = m.FileName,
						Revision = m.ModelId
					};
			}
			catch (Exception ex)
			{
				LogError(logger, ex, LocalizedStrings.StringTable.GetString(33014), new object[2] { cameraName, GetDefaultValue() });
				// Any failure gives null rather than an empty sequence, so callers must check for
				// null.
				return null;
			}
		}

		private static async Task<string> ResolveRemotePathAsync(IRemoteConnection connection, CachedWorkspace location)
		{
			try
			{
				// Takes the first listed file whose path contains the cached workspace name and
				// returns its normalized extracted segment; the result is null if nothing matches
				// or the request fails.
				return (await connection.Get<InSightFilesDetails[]>(LocalizedStrings.StringTable.GetString(11999), location.location, true)).Where((InSightFilesDetails file) => file.Path.Contains(location.name)).Select((InSightFilesDetails file) => NormalizePath(ExtractSegment(file.Path, location.name.Length, 16)))
					.FirstOrDefault();
			}
			catch (Exception ex)
			{
				LogError(logger, ex, LocalizedStrings.StringTable.GetString(33164), new object[2] { location, GetDefaultValue() });
				return null;
			}
		}

		private static string ResolveStringA()
		{
			return LocalizedStrings.StringTable.GetString(1276);
		}

		private static string ResolveStringB()
		{
			return (string)GetLocalizedString(1310);
		}

		internal static string ResolveRemoteRuntimeWorkspacePath(string workspaceName)
		{
			// Builds the remote path from four parts, with the workspace name third.
			return (string)ConcatStrings(GetDefaultValue(), LocalizedStrings.StringTable.GetString(1354), workspaceName, GetLocalizedString(680));
		}

		public void RemoveRemoteRuntimeWorkspace(string workspaceName)
		{
			string text = ResolveRemoteRuntimeWorkspacePath(workspaceName);
			PostRemoveWorkspace(text);
		}

		private void PostRemoveWorkspace(string path)
		{
			IRemoteConnection connection = remoteConnectionService.GetDefaultConnection();
			if (connection == null)
			{
				return;
			}
			// Blocks on the first post and casts its result to bool; the second post is sent only
			// when that result is true and is not awaited.
			if ((bool)((Task<object>)connection.Post(LocalizedStrings.StringTable.GetString(1360), path)).Result)
			{
				connection.Post(LocalizedStrings.StringTable.GetString(1398), path);
			}
		}

		public bool CopyRemoteRuntimeWorkspace(string sourceName, string targetName)
		{
			IRemoteConnection remoteConnection = remoteConnectionService.GetDefaultConnection();
			if (remoteConnection == null)
			{
				return false;
			}
			bool result = false;
			string text = ResolveRemoteRuntimeWorkspacePath(sourceName);
			string text2 = (string)WrapString(targetName);
			// Returns true only when the first post reports true; the copy request is then sent
			// without waiting for it to finish.
			if ((bool)((Task<object>)remoteConnection.Post(LocalizedStrings.StringTable.GetString(1360), text)).Result)
			{
				remoteConnection.Post(LocalizedStrings.StringTable.GetString(1444), text, text2);
				result = true;
			}
			return result;
		}

		public async Task<IEnumerable<string>> GetKnownRemoteWorkspaces()
		{
			IRemoteConnection connection = remoteConnectionService.GetDefaultConnection();
			if (connection != null)
			{
				// Without a default connection, null is returned rather than an empty list.
				IEnumerable<string> result = await connection.Get<IEnumerable<string>>(KnownWorkspacesRoute());
				return result;
			}
			return null;
		}

		static WorkspaceSynchronizer()
		{
			// The logger is created once for the type and shared by the static and instance
			// methods.
			logger = (ILogger)GetLogger(typeof(WorkspaceSynchronizer));
		}
	}
}
