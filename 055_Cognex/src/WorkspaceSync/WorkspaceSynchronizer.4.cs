/*
 * Synchronizes runtime workspaces on a remote device and regenerates them from the local
 * workspaces. SynchronizeRuntimeWorkspacesAsync posts a request carrying the remote root path and
 * stops with a logged error if the reply is false. Otherwise, under a two-step progress scope, it
 * clears the remote runtime files and then calls EnsureConnectionAsync.
 * GenerateRuntimeWorkspacesAsync runs only when a license check passes and uploads each workspace
 * through one shared file-system operation context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.FileSystem;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Internal;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Properties;
using Cognex.Designer.Utils.Operations;
using ViDi2.Training;

namespace WorkspaceSync
{
	internal partial class WorkspaceSynchronizer
	{
		private async Task SynchronizeRuntimeWorkspacesAsync(IRemoteConnection connection)
		{
			// Casting through object gives null when the manager is another implementation, so the
			// path warning is shown only by this provider.
			DesignerWorkspaceManagementProvider provider = (object)workspaceManager as DesignerWorkspaceManagementProvider;
			if (provider != null)
			{
				provider.ShowPathTooLongWarning();
			}

			object result = await (Task<object>)connection.Post(ResourceStrings.StringTable.GetString(1360), new object[] { GetRemoteRootPath() });
			// The reply is unboxed as bool, so a null or non-bool result throws here instead of
			// returning.
			if (!(bool)result)
			{
				logger.Error(ResourceStrings.StringTable.GetString(10092));
				return;
			}

			StepDescriptor creatingStep = StepDescriptor.Create(Resources.CreatingRuntimeWorkspace, (OperationTime)100);
			StepDescriptor synchronizingStep = StepDescriptor.Create(Resources.SynchronizingRuntimeWorkspaces, (OperationTime)500);
			using (ISteppedScope scope = progressScopeProvider.CreateScope(Resources.SynchronizingWorkspaces, new StepDescriptor[] { creatingStep, synchronizingStep }))
			{
				scope.TransitionToStep(creatingStep);
				await ClearRemoteRuntimeFiles(connection);
				scope.TransitionToStep(synchronizingStep);
				await EnsureConnectionAsync(connection);
			}
		}

		private async Task GenerateRuntimeWorkspacesAsync(IRemoteConnection connection)
		{
			if (!workspaceManager.HasLicense((ViDi2.LicenseType)2))
			{
				return;
			}

			// Each step's AssociatedData holds its workspace, which the loop reads back. An empty
			// workspace list gives an empty scope and no uploads.
			StepDescriptor<IWorkspace>[] steps = Enumerable.Select<IWorkspace, StepDescriptor<IWorkspace>>((IEnumerable<IWorkspace>)workspaceManager.Workspaces, SelectorCache.Instance.CreateWorkspaceStep).ToArray();
			using (ISteppedScope scope = progressScopeProvider.CreateScope(Resources.GeneratingRuntimeWorkspaces, steps))
			using (IOperationContext operationContext = await activeController.FileSystem.CreateOperationContextAsync())
			{
				foreach (StepDescriptor<IWorkspace> step in steps)
				{
					scope.TransitionToStep(step);
					IWorkspace currentWorkspace = step.AssociatedData;
					try
					{
						await UploadWorkspaceAsync(connection, currentWorkspace, operationContext, scope);
					}
					catch (Exception ex)
					{
						// The catch is inside the loop, so a failed upload is logged under the
						// workspace's display name and the remaining workspaces are still
						// uploaded.
						logger.ErrorException(ResourceStrings.StringTable.GetString(10174) + currentWorkspace.DisplayName + ResourceStrings.StringTable.GetString(10262), ex);
					}
				}
			}
		}
	}
}
