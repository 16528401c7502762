/*
 * Sends a local workspace over a remote connection when it needs transfer, and asks the remote
 * side for a workspace by posting to a path built from its info. EnsureWorkspaceIsSynchronized
 * reports progress, checks whether transfer is needed, saves, resolves the file path and copies
 * it. FetchWorkspaceAsync looks up remote workspace info first and stops if none is found.
 */
using System;
using System.Threading.Tasks;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Properties;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.FileSystem;
using Cognex.Designer.Utils.Operations;
using ViDi2.Training;

namespace WorkspaceSync
{
    internal partial class WorkspaceSynchronizer
    {
        public async Task EnsureWorkspaceIsSynchronized(
            IRemoteConnection connection,
            IWorkspace workspace,
            IOperationContext context,
            IProgressReporter progressReporter)
        {
            progressReporter.Report(Resources.DeterminingIfWorkspaceIsStale);

            // When no transfer is needed, only the first progress message is reported and nothing
            // is saved or copied.
            if (await this.WorkspaceNeedsTransfer(workspace))
            {
                progressReporter.Report(Resources.ExportingRuntimeWorkspaceStatusMessage);

                this.SaveIfNeeded(workspace);
                var name = this.GetWorkspaceFilePath(workspace);
                await this.CopyLocalFileAsync(
                    connection,
                    name,
                    context,
                    progressReporter,
                    true);
            }
        }

        private async Task FetchWorkspaceAsync(IRemoteConnection connection, string workspaceName)
        {
            var fileInfo = await this.GetRemoteWorkspaceInfoAsync(connection, workspaceName);
            // Null info ends the task quietly, with nothing posted.
            if (fileInfo == null)
            {
                return;
            }

            // Joins the three info values with slashes and appends a table string; values a, b and
            // c give "a/b/c" followed by that string.
            var relativeFilePath = fileInfo.PrimaryValue + "/" + fileInfo.SecondaryValue + "/" + fileInfo.TertiaryValue
                + ResourceStrings.StringTable.GetString(10536);
            // The cast throws if Post returns something other than Task<object>; no arguments are
            // sent.
            await (Task<object>)connection.Post(relativeFilePath, Array.Empty<object>());
        }
    }
}
