/*
 * Pushes ViDi workspace data and the workspace add-on to the controller of the default remote
 * connection, and does nothing when there is no default connection. SynchronizeWorkspace prefers
 * the training workspace held by workspace management and falls back to the runtime workspace
 * file. When neither is found, it logs a warning. Each transfer runs inside a file-system
 * operation context and a progress scope, and both are disposed when the transfer ends.
 */
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.IDE;
using Cognex.Designer.Spreadsheet.ViDi.Editor;
using Cognex.Designer.Spreadsheet.ViDi.IDE;
using Cognex.Designer.Utils.Operations;
using System;
using System.Threading.Tasks;
using IO = System.IO;
using Properties = Cognex.Designer.Spreadsheet.ViDi.IDE.Properties;

namespace Workspace.Synchronization
{
    internal partial class WorkspaceSynchronizer : IRemoteSynchronizer, IViDiWorkspaceSynchronizer, IDisposable
    {
        /// <summary>
        /// Synchronizes a ViDi workspace to the controller of the default connection.
        /// </summary>
        /// <param name="workspaceName">Name of the ViDi workspace.</param>
        public async Task SynchronizeWorkspace(string workspaceName)
        {
            IRemoteConnection connection = remoteConnectionService.GetDefaultConnection();
            if (connection == null)
                return;

            // Workspaces may be null; the null-conditional treats that like an unknown name,
            // leaving vidiWorkspace null.
            ViDi2.Training.IWorkspace vidiWorkspace = workspaceManagement.Workspaces?.GetWorkspaceOrNull(workspaceName);
            
            // This is fetched before branching but only used when no training workspace was found.
            IO.FileInfo targetWs = workspaceManagement.GetRuntimeWorkspace(workspaceName);

            using (var opContext = await ActiveConnection.FileSystem.CreateOperationContextAsync())
            using (var operationScope = progressScopeProvider.CreateScope(Properties.Resources.SynchronizingRuntimeWorkspaces, (OperationTime)1L))
            {
                if (vidiWorkspace != null)
                {
                    await TransferWorkspaceFilesAsync(connection, vidiWorkspace, opContext, operationScope);
                }
                else if (targetWs.Exists)
                {
                    await CopyFileToControllerAsync(connection, targetWs.FullName, opContext, operationScope, false);
                }
                else
                {
                    // This is reached when neither source exists; nothing is transferred.
                    logger.Warn(string.Format(Properties.Resources.SynchronizeFailedWorkspaceDoesNotExist, workspaceName, Properties.Resources.AcquisitionFileExtension));
                }
            }
        }

        /// <summary>
        /// Synchronizes a ViDi Workspace add-on to the controller of the default connection.
        /// </summary>
        public async Task SynchronizeWorkspaceAddonAsync()
        {
            IRemoteConnection connection = remoteConnectionService.GetDefaultConnection();
            if (connection == null)
                return;

            // ConfigureAwait(false) lets the method finish without returning to the captured
            // synchronization context.
            await CopyFilesToController(connection).ConfigureAwait(false);
        }
    }
}
