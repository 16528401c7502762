/*
 * Exchanges runtime workspace files with a remote connection. DownloadRuntimeWorkspaces posts a
 * request, turns the returned array into strings, filters them, and awaits
 * SetRemoteRuntimeFileAsync for each remaining path, one at a time.
 * SynchronizeRuntimeWorkspacesAsync first posts a check whose boolean reply gates the work, then
 * runs CopyConnectionFilesAsync and then TransferRemoteFileAsync inside a two-step progress scope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.IDE;
using Cognex.Designer.Spreadsheet.ViDi.IDE;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Internal;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Properties;
using Cognex.Designer.Utils.Operations;

namespace Workspace.Synchronization
{
	internal partial class WorkspaceSynchronizer : IRemoteSynchronizer, IViDiWorkspaceSynchronizer, IDisposable
	{
		/// <summary>
		/// Async void, so exceptions from Post or the transfers are caught and logged here.
		/// </summary>
		private async void DownloadRuntimeWorkspaces(IRemoteConnection connection)
		{
			try
			{
				FileNameMatcher matcher = new FileNameMatcher();
				// If the reply is not an object array, the cast throws and the catch below logs
				// it.
				object[] obj = (object[])await connection.Post(ResourceStrings.Strings.Q2ZJ1g1bUE(10040), new object[1] { ResolveText() });
				matcher.z2ickNteoR = workspaceManagement.GetAllRuntimeWorkspaces();
				// The query is lazy, so it runs during the foreach, after the matcher's property
				// has been set above.
				IEnumerable<string> runtimes = obj.Select(DelegateCache.Instance.CastToString).Where(DelegateCache.Instance.HasRuntimeExtension).Where(matcher.MatchesFileName);
				foreach (string path in runtimes)
				{
					// The catch sits outside the loop, so one failed transfer skips every
					// remaining path.
					await SetRemoteRuntimeFileAsync(connection, path);
				}
			}
			catch (Exception ex)
			{
				logger.Error(ex.ToString());
			}
		}

		private async Task SynchronizeRuntimeWorkspacesAsync(IRemoteConnection connection)
		{
			DesignerWorkspaceManagementProvider designerWorkspaceManagementProvider = workspaceManagement as DesignerWorkspaceManagementProvider;
			if (designerWorkspaceManagementProvider != null)
			{
				designerWorkspaceManagementProvider.ShowPathTooLongWarning();
			}
			// A false reply logs an error and skips the progress scope entirely.
			if (!(bool)await connection.Post((string)ResourceStrings.Strings.Q2ZJ1g1bUE(1360), new object[1] { ResolveText() }))
			{
				logger.Error((string)ResourceStrings.Strings.Q2ZJ1g1bUE(10092));
				return;
			}
			StepDescriptor creatingStep = StepDescriptor.Create(Resources.CreatingRuntimeWorkspace, (OperationTime)100L);
			StepDescriptor synchronizingStep = StepDescriptor.Create(Resources.SynchronizingRuntimeWorkspaces, (OperationTime)500L);
			using (ISteppedScope scope = progressScopeProvider.CreateScope(Resources.SynchronizingWorkspaces, creatingStep, synchronizingStep))
			{
				// The scope moves through its steps in the order they were declared, each before
				// its matching await.
				scope.TransitionToStep(creatingStep);
				await CopyConnectionFilesAsync(connection);
				scope.TransitionToStep(synchronizingStep);
				await TransferRemoteFileAsync(connection);
			}
		}
	}
}
