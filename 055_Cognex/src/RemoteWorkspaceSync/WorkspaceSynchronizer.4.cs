/*
 * Uploads every local runtime workspace file to the active controller and downloads a single
 * runtime file back. PrepareRemoteWorkspaceAsync makes one progress step per file and shares one
 * operation context across all uploads. CopyRuntimeFileAsync skips missing local files and asks
 * the connection whether the remote file exists. It uploads only when that file is absent or the
 * upload is forced, then deletes the remote workspace and drops its name from workspaceNames.
 * Failures are logged rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.FileSystem;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Properties;
using Cognex.Designer.Utils.Operations;

namespace RemoteWorkspaceSync
{
	internal partial class WorkspaceSynchronizer
	{
		public async Task PrepareRemoteWorkspaceAsync(IRemoteConnection connection)
		{
			IEnumerable<FileInfo> runtimeWorkspaces = workspaceManagement.GetAllRuntimeWorkspaces();
			// The array is built once, so the scope and the loop share the same step objects that
			// TransitionToStep receives.
			StepDescriptor<FileInfo>[] fileSteps = runtimeWorkspaces.Select<FileInfo, StepDescriptor<FileInfo>>(DelegateCache.Instance.CreateFileStep).ToArray();
			using (ISteppedScope progressScope = progressScopeProvider.CreateScope(Resources.SynchronizingRuntimeWorkspaces, fileSteps))
			{
				using (IOperationContext operationContext = await activeController.FileSystem.CreateOperationContextAsync())
				{
					foreach (StepDescriptor<FileInfo> step in fileSteps)
					{
						progressScope.TransitionToStep(step);
						((IProgressReporter)progressScope).Report(Resources.SendingRuntimeWorkspace);
						FileInfo runtimeFile = step.AssociatedData;
						// Passing false keeps any runtime file already on the controller.
						await CopyRuntimeFileAsync(connection, runtimeFile.FullName, operationContext, progressScope, false);
					}
				}
			}
		}

		private async Task CopyRuntimeFileAsync(IRemoteConnection connection, string localRuntimeFile, IOperationContext context, IProgressReporter reporter, bool force)
		{
			string runtimeName = Path.GetFileNameWithoutExtension(localRuntimeFile);
			// A missing file only logs a warning, so the caller's loop moves on to the next file.
			if (!File.Exists(localRuntimeFile))
			{
				logger.Warn(LocalizedStrings.StringTable.Base_Utils(10296) + runtimeName + LocalizedStrings.StringTable.Base_Utils(10372));
				return;
			}
			try
			{
				string remoteFileName = ResolveRemoteRuntimeWorkspacePath(runtimeName);
				object exists = await (Task<object>)connection.Post(LocalizedStrings.StringTable.Base_Utils(1360), new object[] { remoteFileName });
				// The awaited Post result is cast straight to bool, so a non-bool result throws
				// and is logged below.
				if (!(bool)exists || force)
				{
					await activeController.FileSystem.UploadAsync(localRuntimeFile, new ControllerFile(activeController.Info, remoteFileName), true, context);
					reporter.Report(Resources.LoadingCellData);
					// If this deletion throws, the name stays in workspaceNames because the
					// removal below is skipped.
					await DeleteRemoteWorkspaceAsync(connection, runtimeName);
					workspaceNames.Remove(runtimeName);
				}
			}
			catch (Exception ex)
			{
				logger.ErrorException(LocalizedStrings.StringTable.Base_Utils(10174) + runtimeName + LocalizedStrings.StringTable.Base_Utils(10262), ex);
			}
		}

		public async Task DownloadRuntimeFileAsync(string remoteRuntimeFile)
		{
			try
			{
				string runtimeName = Path.GetFileNameWithoutExtension(remoteRuntimeFile);
				string localRuntimeFile = workspaceManagement.GetRuntimeWorkspace(runtimeName).FullName;
				// Any failure, including a failed local lookup, is logged and not rethrown.
				await activeController.FileSystem.DownloadFileAsync(ResolveRemoteRuntimeWorkspacePath(runtimeName), localRuntimeFile, true, (IOperationContext)null);
			}
			catch (Exception ex)
			{
				logger.ErrorException(LocalizedStrings.StringTable.Base_Utils(10174) + remoteRuntimeFile + LocalizedStrings.StringTable.Base_Utils(10452), ex);
			}
		}
	}
}
