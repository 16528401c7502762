/*
 * Copies a workspace to a remote connection when a staleness check calls for it, and deletes a
 * remote workspace by posting a request built from its cached path parts. Remote workspaces are
 * found through a name-keyed cache. The cache is reused only if resolving the cached entry still
 * gives the requested name; otherwise it is rebuilt by querying each camera the connection
 * reports.
 */
using System.Linq;
using System.Threading.Tasks;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.FileSystem;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Properties;
using Cognex.Designer.Utils.Operations;
using Cognex.Extensions;
using Cognex.InSight.Remoting.Serialization;
using ViDi2.Training;

namespace RemoteWorkspaceSync
{
    internal partial class WorkspaceSynchronizer
    {
        public async Task CopyWorkspaceAsync(
            IRemoteConnection connection,
            IWorkspace workspace,
            IOperationContext context,
            IProgressReporter progressReporter)
        {
            progressReporter.Report(Resources.DeterminingIfWorkspaceIsStale);
            // If no transfer is needed, the method returns after the progress report and nothing
            // is copied.
            if (await IsTransferNeededAsync(workspace))
            {
                progressReporter.Report(Resources.ExportingRuntimeWorkspaceStatusMessage);
                // Files are synced before the runtime path is computed and copied, so the copy
                // sees the updated workspace.
                SyncWorkspaceFiles(workspace);
                string runtimePath = GetRuntimeWorkspacePath(workspace);
                await CopyRuntimeFileAsync(connection, runtimePath, context, progressReporter, true);
            }
        }

        public async Task DeleteRemoteWorkspaceAsync(
            IRemoteConnection connection,
            string workspaceName)
        {
            CachedWorkspace workspace = await GetRemoteWorkspaceAsync(connection, workspaceName);
            // An unknown name sends no request, and the method returns quietly.
            if (workspace == null)
            {
                return;
            }

            // The request interleaves the three path parts with fixed string-table entries.
            await (Task<object>)connection.Post(
                workspace.FirstPath
                + LocalizedStrings.StringTable.GetString(10490)
                + workspace.SecondPath
                + LocalizedStrings.StringTable.GetString(10518)
                + workspace.ThirdPath
                + LocalizedStrings.StringTable.GetString(10536));
        }

        private async Task<CachedWorkspace> GetRemoteWorkspaceAsync(
            IRemoteConnection connection,
            string workspaceName)
        {
            bool isCurrent = cachedWorkspaces.ContainsKey(workspaceName);
            if (isCurrent)
            {
                // A cached entry counts as current only if the resolved remote path equals the
                // requested name.
                isCurrent = await ResolveRemotePathAsync(connection, cachedWorkspaces[workspaceName]) == workspaceName;
            }

            if (isCurrent)
            {
                return cachedWorkspaces[workspaceName];
            }

            // Clearing first stops entries that have gone stale from surviving the rebuild.
            cachedWorkspaces.Clear();

            var data = await (Task<object>)connection.Get(LocalizedStrings.StringTable.GetString(10582)) as object[];
            var camerasInfo = from object d in data
                              select (SolmetorCogCameraInfo)d;

            var tasks =
                from c in camerasInfo
                select GetCameraWorkspacesAsync(connection, c.CameraName);

            // All camera queries are started together and awaited as one.
            var cameraWorkspaces = await tasks.WhenAll();

            // When two cameras report a workspace with the same name, the first one found is kept.
            cachedWorkspaces = cameraWorkspaces
                .SelectMany(DelegateCache.Instance.PassThroughEntriesMethod)
                .GroupBy(DelegateCache.Instance.GetEntryName)
                .Select(group => group.First())
                .ToDictionary(DelegateCache.Instance.GetEntryName, DelegateCache.Instance.GetEntryDetails);

            // Returns null if no camera reports the name.
            return cachedWorkspaces.GetValueOrDefault(workspaceName);
        }
    }
}
