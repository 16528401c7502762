/*
 * Decides whether a named workspace must be sent to the default remote connection, and sends it.
 * WorkspaceNeedsTransfer resolves the name through workspaceManager, then combines unsaved state,
 * a remote existence query and the pending-name set. SynchronizeWorkspaceAsync opens an operation
 * context on the active controller's file system and a progress scope. Inside them it uploads the
 * training workspace if one exists, else copies the runtime workspace file, else logs. The static
 * helpers cast untyped values to the expected interfaces and read one member each.
 */
#pragma warning disable CS1591

namespace WorkspaceSync
{
    using System;
	using System.IO;
	using System.Threading.Tasks;
	using Cognex.Designer.Core.Project;
	using Cognex.Designer.Remote;
	using Cognex.Designer.Remote.FileSystem;
	using Cognex.Designer.Remote.IDE;
	using Cognex.Designer.Spreadsheet.ViDi.Editor;
	using Cognex.Designer.Spreadsheet.ViDi.IDE;
	using Cognex.Designer.Utils.Operations;
	using ResourceStrings;

	internal partial class WorkspaceSynchronizer : IRemoteSynchronizer, IViDiWorkspaceSynchronizer, IDisposable
	{
		private const OperationTime ProgressScopeOperationTime = (OperationTime)1;

		/// <summary>
		/// The bool result of the delete is discarded, so a failed delete goes unnoticed here.
		/// </summary>
		private void RemoveFile(ControllerFileDetails c)
		{
			_ = DeleteControllerFile(activeController.FileSystem, c.File, true);
		}

		/// <summary>
		/// An unknown name or a null workspace list yields false, so such a workspace is never
		/// reported as needing transfer.
		/// </summary>
		async Task<bool> WorkspaceNeedsTransfer(string workspaceName)
		{
			ViDi2.Training.IWorkspaceList workspaces = workspaceManager.Workspaces;
			ViDi2.Training.IWorkspace workspace = workspaces?.GetWorkspaceOrNull(workspaceName);
			if (workspace == null)
			{
				return false;
			}

			return await WorkspaceNeedsTransfer(workspace);
		}

		async Task<bool> WorkspaceNeedsTransfer(ViDi2.Training.IWorkspace workspace)
		{
			IRemoteConnection remoteConnection = remoteConnectionService.GetDefaultConnection();
			if (remoteConnection == null)
			{
				return false;
			}

			string remotePath = BuildRemoteWorkspacePath(workspace.DisplayName);
			// The remote query runs before the checks below. Its result must be a Task<object>
			// wrapping a bool, or the casts throw.
			bool existsOnRemote = (bool)await (Task<object>)remoteConnection.Post((string)GetResourceString(1360), new object[] { remotePath });

			// Example: a saved workspace that exists remotely and is not in pendingWorkspaceNames
			// gives false. Any one of the three conditions makes it true.
			return NeedsSaving(workspace)
				|| !existsOnRemote
				|| pendingWorkspaceNames.Contains(workspace.DisplayName);
		}

		async Task SynchronizeWorkspaceAsync(string workspaceName)
		{
			IRemoteConnection remoteConnection = remoteConnectionService.GetDefaultConnection();
			if (remoteConnection == null)
			{
				return;
			}

			ViDi2.Training.IWorkspaceList workspaces = workspaceManager.Workspaces;
			ViDi2.Training.IWorkspace workspace = workspaces?.GetWorkspaceOrNull(workspaceName);
			// The runtime file is looked up even when a training workspace is found, but it is
			// used only as the fallback.
			FileInfo fileInfo = workspaceManager.GetRuntimeWorkspace(workspaceName);

			// Both using blocks release the context and scope after whichever branch runs,
			// including when an upload throws.
			using (IOperationContext operationContext = await ((IControllerFileSystem)activeController.FileSystem).CreateOperationContextAsync())
			{
				using (IScope scope = (IScope)DynamicCallSites.CreateProgressScope(progressScopeProvider, DynamicCallSites.GetSynchronizingMessage(), ProgressScopeOperationTime))
				{
					if (workspace != null)
					{
						await UploadWorkspaceAsync(remoteConnection, workspace, operationContext, scope);
					}
					else if (fileInfo.Exists)
					{
						await CopyLocalFileAsync(remoteConnection, fileInfo.FullName, operationContext, scope, false);
					}
					else
					{
						// Reached when neither a training workspace nor a runtime file exists. The
						// message wraps the name between two resource strings.
						DynamicCallSites.o3M5t7rborIbdPiiDif(logger, (string)GetResourceString(9932) + workspaceName + (string)GetResourceString(9958));
					}
				}
			}
		}

		/// <summary>
		/// Each cast helper throws InvalidCastException if given an object of another type.
		/// </summary>
		internal static object GetWorkspaceFolder(object c) => ((IViDiWorkspaceManagementProvider)c).WorkspaceFolder;

		internal static bool IsWorkspaceOpen(object c) => ((ViDi2.IWorkspace)c).IsOpen;

		internal static bool IsWorkspaceBusy(object c) => ((ViDi2.Training.IWorkspace)c).IsBusy;

		/// <summary>
		/// The value is read as milliseconds, so 1500 becomes 1.5 seconds.
		/// </summary>
		internal static TimeSpan ToTimeSpan(double c) => TimeSpan.FromMilliseconds(c);

		internal static ProjectChange GetProjectChange(object c) => ((ProjectChangingEventArgs)c).Change;

		internal static object GetControllerFileSystem(object c) => ((IActiveController)c).FileSystem;

		internal static object GetInstanceObject() => GetRemoteWorkspacesFolder();

		internal static object GetWorkspaces(object c) => ((IViDiWorkspaceManagementProvider)c).Workspaces;

		internal static object GetWorkspaceDisplayName(object c) => ((ViDi2.Training.IWorkspace)c).DisplayName;

		internal static object GetRuntimeWorkspace5(object c, object e) => ((IViDiWorkspaceManagementProvider)c).GetRuntimeWorkspace((string)e);

		internal static object GetResourceString(int c) => StringTable.TkjBg7Hqw1(c);

		internal static object ConvertToKey(object c) => BuildRemoteWorkspacePath((string)c);

		internal static bool DeleteControllerFile(object c, object e, bool f) => ((IControllerFileSystem)c).Delete((ControllerFile)e, f);

		public sealed class CameraAddress
		{
			public readonly string PrimaryValue;
			public readonly string SecondaryValue;
			public readonly string TertiaryValue;
		}

		public sealed class CameraRecord
		{
			public readonly CameraAddress Paths;
			public readonly string Label;
		}
	}
}

#pragma warning restore CS1591
