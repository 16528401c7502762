/*
 * Uploads local runtime workspace files to the active controller and downloads them back,
 * reporting progress as it goes. SyncDirectory turns every runtime workspace into a progress step
 * and copies each one in order through CopyLocalFileAsync, all under one shared operation context.
 * Errors while copying or downloading a single file are logged and swallowed, so the caller never
 * sees them.
 */
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.FileSystem;
using Cognex.Designer.Remote.IDE;
using Cognex.Designer.Spreadsheet.ViDi.IDE;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Properties;
using Cognex.Designer.Utils.Operations;
using Cognex.Diagnostics.Logging;
using ResourceStrings;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace WorkspaceSync
{
  internal partial class WorkspaceSynchronizer : IRemoteSynchronizer, IViDiWorkspaceSynchronizer, IDisposable
  {
    private async Task SyncDirectory(IRemoteConnection connection)
    {
      // Each runtime workspace becomes one step, which carries its FileInfo so the loop can read
      // the path back.
      StepDescriptor<FileInfo>[] fileSteps = this.workspaceManager.GetAllRuntimeWorkspaces().Select((file, index) => CreateFileStep(file, index)).ToArray();
      // The scope gets every step up front, so the whole list must be built before any upload
      // begins.
      using (ISteppedScope scope = (ISteppedScope) this.progressScopeProvider.CreateScope(Resources.SynchronizingRuntimeWorkspaces, fileSteps))
      {
        using (IOperationContext operationContext = await this.activeController.FileSystem.CreateOperationContextAsync())
        {
          foreach (StepDescriptor<FileInfo> step in fileSteps)
          {
            scope.TransitionToStep(step);
            scope.Report(Resources.SendingRuntimeWorkspace);
            // With force false, the Post check alone decides whether this file is sent.
            await this.CopyLocalFileAsync(connection, step.AssociatedData.FullName, operationContext, scope, false);
          }
        }
      }
    }

    private async Task CopyLocalFileAsync(IRemoteConnection connection, string localRuntimeFile, IOperationContext context, IProgressReporter reporter, bool force)
    {
      // The bare name, such as "a" from "dir/a.b", is the key for the remote path and for
      // pendingWorkspaceNames.
      string runtimeName = Path.GetFileNameWithoutExtension(localRuntimeFile);
      if (File.Exists(localRuntimeFile))
      {
        try
        {
          string controllerName = WorkspaceSynchronizer.BuildRemoteWorkspacePath(runtimeName);
          // The non-short-circuit | always runs the Post call, even when force is true; the upload
          // happens when Post returns false or force is set.
          if (!(bool) await connection.Post(StringTable.TkjBg7Hqw1(1360), controllerName) | force)
          {
            await this.activeController.FileSystem.UploadAsync(localRuntimeFile, new ControllerFile(this.activeController.Info, controllerName), true, context);
            reporter.Report(Resources.LoadingCellData);
            await this.DeleteRemoteWorkspaceAsync(connection, runtimeName);
            // The name leaves pendingWorkspaceNames only after the upload and delete calls finish
            // without throwing.
            this.pendingWorkspaceNames.Remove(runtimeName);
          }
        }
        catch (Exception ex)
        {
          WorkspaceSynchronizer.logger.ErrorException(string.Concat(StringTable.TkjBg7Hqw1(10174), runtimeName, StringTable.TkjBg7Hqw1(10262)), ex);
        }
      }
      else
      {
        WorkspaceSynchronizer.logger.Warn(string.Concat(StringTable.TkjBg7Hqw1(10296), runtimeName, StringTable.TkjBg7Hqw1(10372)));
      }
    }

    private async Task DownloadRuntimeFile(string remoteRuntimeFile, IOperationContext context, IRemoteConnection connection)
    {
      try
      {
        string fileName = Path.GetFileNameWithoutExtension(remoteRuntimeFile);
        string str = this.workspaceManager.GetFilename(fileName).FullName;
        bool result = await this.activeController.FileSystem.DownloadFileAsync(WorkspaceSynchronizer.BuildRemoteWorkspacePath(fileName), str, true, null);
      }
      catch (Exception ex)
      {
        // A failed download is only logged, so the caller carries on as if it had succeeded.
        WorkspaceSynchronizer.logger.ErrorException(string.Concat(StringTable.TkjBg7Hqw1(10174), remoteRuntimeFile, StringTable.TkjBg7Hqw1(10452)), ex);
      }
    }
  }
}
