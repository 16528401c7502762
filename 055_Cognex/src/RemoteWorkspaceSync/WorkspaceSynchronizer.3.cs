/*
 * Runs after a remote connection synchronizes: it refreshes local workspaces, asks the remote side
 * over the connection whether to proceed, and then, inside a two-step progress scope, uploads
 * runtime files and copies each workspace to the remote side. Per-workspace copies share one
 * operation context, and a failed copy is logged without stopping the rest.
 */
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.FileSystem;
using Cognex.Designer.Remote.IDE;
using Cognex.Designer.Spreadsheet.ViDi.IDE;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Internal;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Properties;
using Cognex.Designer.Utils.Operations;
using Cognex.Diagnostics.Logging;
using System;
using System.Linq;
using System.Threading.Tasks;
using ViDi2;
using ViDi2.Training;

namespace RemoteWorkspaceSync
{
    internal partial class WorkspaceSynchronizer : IRemoteSynchronizer, IViDiWorkspaceSynchronizer, IDisposable
    {
        /// <inheritdoc/>
        public async Task PostSynchronizationAsync(IRemoteConnection connection)
        {
            // Only a DesignerWorkspaceManagementProvider is refreshed; other providers skip this
            // step.
            if (workspaceManagement is DesignerWorkspaceManagementProvider designerWorkspaceManagementProvider)
            {
                designerWorkspaceManagementProvider.RefreshWorkspaces();
            }

            // The posted reply is cast to bool; a false reply logs an error and returns before any
            // progress scope exists.
            if (!(bool)await (Task<object>)connection.Post(LocalizedStrings.StringTable.GetString(1360), new object[1] { ResolveStringA() }))
            {
                logger.Error(LocalizedStrings.StringTable.GetString(10092));
                return;
            }

            StepDescriptor creatingStep = StepDescriptor.Create(Resources.CreatingRuntimeWorkspace, (OperationTime)100L);
            StepDescriptor synchronizingStep = StepDescriptor.Create(Resources.SynchronizingRuntimeWorkspaces, (OperationTime)500L);
            ISteppedScope steppedScope = progressScopeProvider.CreateScope(Resources.SynchronizingWorkspaces, new StepDescriptor[] { creatingStep, synchronizingStep });
            // The upload step must finish before the runtime workspaces are created, and an
            // exception from either call reaches the caller.
            try
            {
                steppedScope.TransitionToStep(creatingStep);
                await UploadRuntimeFilesAsync(connection);
                steppedScope.TransitionToStep(synchronizingStep);
                await CreateRuntimeWorkspacesAsync(connection);
            }
            finally
            {
                // The finally block disposes the scope even when the upload or creation step
                // throws.
                steppedScope?.Dispose();
            }
        }

        private async Task CreateRuntimeWorkspacesAsync(IRemoteConnection connection)
        {
            // Without a Runtime license this returns silently, so the synchronizing step ends with
            // no work done.
            if (!workspaceManagement.HasLicense(LicenseType.Runtime))
            {
                return;
            }

            // ToArray builds the step list once, so the scope and the loop use the same
            // descriptors, each carrying its workspace as AssociatedData.
            StepDescriptor<IWorkspace>[] workspaceSteps = workspaceManagement.Workspaces
                .Select<IWorkspace, StepDescriptor<IWorkspace>>(DelegateCache.Instance.CreateWorkspaceStep)
                .ToArray();
            // One operation context is opened for all copies and is disposed, with the scope,
            // after the last workspace.
            using (ISteppedScope steppedScope = progressScopeProvider.CreateScope(Resources.GeneratingRuntimeWorkspaces, workspaceSteps))
            using (IOperationContext operationContext = await activeController.FileSystem.CreateOperationContextAsync())
            {
                foreach (StepDescriptor<IWorkspace> workspaceStep in workspaceSteps)
                {
                    steppedScope.TransitionToStep(workspaceStep);
                    IWorkspace workspace = workspaceStep.AssociatedData;
                    try
                    {
                        await CopyWorkspaceAsync(connection, workspace, operationContext, steppedScope);
                    }
                    catch (Exception ex)
                    {
                        // The error is logged and the loop goes on to the next workspace.
                        logger.ErrorException(LocalizedStrings.StringTable.GetString(10174) + workspace.DisplayName + LocalizedStrings.StringTable.GetString(10262), ex);
                    }
                }
            }
        }
    }
}
