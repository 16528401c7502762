/*
 * Decides whether a named workspace must be sent over the default remote connection. A missing
 * workspace or connection means no transfer; otherwise a remote query on the workspace's remote
 * path is combined with local checks. Nested classes hold camera workspace names and labelled
 * cells.
 */
using System;
using System.Threading.Tasks;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.IDE;
using Cognex.Designer.Spreadsheet.ViDi.Editor;
using Cognex.Designer.Spreadsheet.ViDi.IDE;
using ViDi2.Training;

namespace Workspace.Synchronization
{
	internal partial class WorkspaceSynchronizer : IRemoteSynchronizer, IViDiWorkspaceSynchronizer, IDisposable
	{
		private async Task<bool> NeedsTransferAsync(string workspaceName)
		{
			IWorkspaceList workspaces = this.workspaceManagement.Workspaces;
			IWorkspace workspace = (workspaces != null) ? workspaces.GetWorkspaceOrNull(workspaceName) : null;
			if (workspace == null)
			{
				return false;
			}
			return await this.CheckWorkspaceTransferAsync(workspace);
		}

		private async Task<bool> CheckWorkspaceTransferAsync(IWorkspace workspace)
		{
			IRemoteConnection connection = (IRemoteConnection)this.remoteConnectionService.GetDefaultConnection();
			if (connection == null)
			{
				return false;
			}
			string remotePath = ToRemotePath(workspace.DisplayName);
			// The reply is unboxed straight to bool, so a null or non-bool result throws instead
			// of reading as false.
			bool existsOnController = (bool)await (Task<object>)connection.Post(ResourceStrings.Strings.Q2ZJ1g1bUE(1360), new object[]
			{
				remotePath
			});
			// Example: a false reply gives true even when ShouldTransfer is false; with a true
			// reply and no ShouldTransfer, the answer depends on whether knownWorkspaces holds the
			// display name.
			if (this.ShouldTransfer(workspace) || !existsOnController)
			{
				return true;
			}
			return this.knownWorkspaces.Contains(workspace.DisplayName);
		}

		public sealed class CameraWorkspace
		{
			public readonly string SourceName;

			public readonly string TargetName;

			public readonly string ActionName;
		}

		public sealed class CameraCell
		{
			public readonly WorkspaceSynchronizer.CameraWorkspace Owner;

			public readonly string Label;

			public CameraCell(WorkspaceSynchronizer.CameraWorkspace owner, string label)
			{
				this.Owner = owner;
				this.Label = label;
			}
		}
	}
}
