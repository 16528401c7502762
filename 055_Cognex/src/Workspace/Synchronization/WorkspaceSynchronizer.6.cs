using System;
using System.IO;
using System.Threading.Tasks;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.FileSystem;
using Cognex.Designer.Utils.Operations;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Properties;
using ViDi2.Training;

namespace Workspace.Synchronization
{
	/// <summary>
	/// A design time helper for Vidi spreadsheet that is responsible for:
	///   a. Determining if the workspace has changed in the spreadsheet and needs to be uploaded to the camera
	///   b. Uploading/downloading the workspace.
	/// </summary>
	internal partial class WorkspaceSynchronizer
	{
		/// <summary>
		/// Uploads the local runtime workspace to the camera.
		/// </summary>
		private async Task CopyFileToControllerAsync(IRemoteConnection connection, string localRuntimeFile, IOperationContext context, IProgressReporter reporter, bool force)
		{
			var workspaceName = Path.GetFileNameWithoutExtension(localRuntimeFile);

			// A missing local file is only warned about; the caller is not told and no upload
			// happens.
			if (!File.Exists(localRuntimeFile))
			{
				logger.Warn(ResourceStrings.Strings.GetString(10296) + workspaceName + ResourceStrings.Strings.GetString(10372));
				return;
			}

			try
			{
				var workspaceTargetFullPath = ToRemotePath(workspaceName);

				var result = await (Task<object>)connection.Post(ResourceStrings.Strings.GetString(1360), new object[] { workspaceTargetFullPath });

				// Upload when the camera reports the workspace absent, or whenever the caller
				// forces it; ExportWorkspaceAsync always forces, so a stale check there never
				// skips the copy.
				if (!(bool)result || force)
				{
					await activeController.FileSystem.UploadAsync(localRuntimeFile, new ControllerFile(activeController.Info, workspaceTargetFullPath), true, context);

					reporter.Report(Resources.LoadingCellData);

					// The remote copy is deleted only after the new file is uploaded, so a failed
					// upload leaves the previous remote workspace in place.
					await DeleteRemoteWorkspaceAsync(connection, workspaceName);

					// Dropping the name from knownWorkspaces makes later lookups treat the
					// workspace as not yet loaded.
					knownWorkspaces.Remove(workspaceName);
				}
			}
			catch (Exception ex)
			{
				// Any failure during query, upload or delete is logged and swallowed, so callers
				// cannot tell the transfer failed.
				logger.ErrorException(string.Concat(ResourceStrings.Strings.GetString(10174), workspaceName, ResourceStrings.Strings.GetString(10262)), ex);
			}
		}

		/// <summary>
		/// Download the workspace from the camera to the local runtime workspace.
		/// </summary>
		public async Task DownloadRuntimeWorkspaceAsync(string remoteRuntimeFile)
		{
			try
			{
				var txtName = Path.GetFileNameWithoutExtension(remoteRuntimeFile);
				var localRuntimeFile = workspaceManagement.GetRuntimeWorkspace(txtName).FullName;

				// The local runtime file is overwritten with the camera's copy; errors are logged,
				// not rethrown.
				await activeController.FileSystem.DownloadFileAsync(ToRemotePath(txtName), localRuntimeFile, true, null);
			}
			catch (Exception ex)
			{
				logger.ErrorException(string.Concat(ResourceStrings.Strings.GetString(10174), remoteRuntimeFile, ResourceStrings.Strings.GetString(10452)), ex);
			}
		}

		/// <summary>
		/// Exports the runtime workspace and copies it to the camera when it needs to be transferred.
		/// </summary>
		public async Task ExportWorkspaceAsync(IWorkspace workspace, IRemoteConnection connection, IOperationContext context, IProgressReporter progressReporter)
		{
			progressReporter.Report(Resources.DeterminingIfWorkspaceIsStale);

			if (await CheckWorkspaceTransferAsync(workspace))
			{
				progressReporter.Report(Resources.ExportingRuntimeWorkspaceStatusMessage);

				// The runtime workspace is destroyed before its path is read and the file
				// uploaded.
				DestroyRuntimeWorkspace(workspace);

				var localRuntimeFile = GetWorkspaceRuntimePath(workspace);

				await CopyFileToControllerAsync(connection, localRuntimeFile, context, progressReporter, true);
			}
		}
	}
}
