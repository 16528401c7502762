/*
 * Moves runtime workspace files between this machine and a controller, and builds numbered
 * progress steps for workspace lists. CopyFiles pushes files over the default connection when one
 * exists. CopyFromController asks the controller for its file list and fetches, one at a time,
 * each matching file that is not already present locally. The two GetOperations overloads turn
 * workspaces or files into steps weighted by their size.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.IDE;
using Cognex.Designer.Spreadsheet.ViDi.IDE;
using Cognex.Designer.Utils.Operations;
using RemoteWorkspaceSync.LocalizedStrings;
using ViDi2.Training;
using Resources = Cognex.Designer.Spreadsheet.ViDi.IDE.Properties.Resources;

namespace RemoteWorkspaceSync
{
    internal partial class WorkspaceSynchronizer : IRemoteSynchronizer, IViDiWorkspaceSynchronizer, IDisposable
    {
        #region asynchronous ladder helpers

        private async Task CopyFiles()
        {
            // With no default connection the method returns without copying and raises no error.
            var connection = remoteConnectionService.GetDefaultConnection();
            if (connection != null)
            {
                await CopyFilesToController(connection).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Async void: the caller cannot await it, so a failure of the reply or of a fetch is
        /// caught and logged here.
        /// </summary>
        private async void CopyFromController(IRemoteConnection connection)
        {
            try
            {
                // The reply is cast to object[] and each element to string, so a reply of any
                // other shape throws and is logged by the catch below.
                var controllerFiles = (object[])await connection.Post(StringTable.GetString(10040), new object[] { ResolveStringA() });
                var runtimeWorkspaces = workspaceManagement.GetAllRuntimeWorkspaces();

                // Only fetch the workspace files that are not present locally yet.
                var missingFiles = controllerFiles
                    .Select(s => (string)s)
                    .Where(f => f.EndsWith(StringTable.GetString(680)))
                    .Where(f => !runtimeWorkspaces.Any(fi => fi.Name.Equals(f)));

                // The filter runs lazily as this loop enumerates it, matching by exact name
                // against the local list read beforehand; if one fetch throws, the remaining files
                // are skipped.
                foreach (var fileName in missingFiles)
                {
                    await FetchRemoteFileAsync(connection, fileName);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorException("Copying files from the controller failed.", ex);
            }
        }

        private static IEnumerable<StepDescriptor<IWorkspace>> GetOperations(IEnumerable<IWorkspace> workspaces)
        {
            // The index starts at 0 and is shown as i + 1, so the first workspace is step 1; each
            // step is weighted by the workspace's Size.
            return workspaces.Select((w, i) => StepDescriptor.Create(
                    string.Format(Resources.WorkspaceNumberFormatString, i + 1),
                    w.Size, w));
        }

        private static IEnumerable<StepDescriptor<FileInfo>> GetOperations(IEnumerable<FileInfo> runtimeWorkspaces)
        {
            // Numbered the same way, with each step weighted by the file's length in bytes.
            return runtimeWorkspaces.Select((w, i) => StepDescriptor.Create(
                    string.Format(Resources.RuntimeWorkspaceNumberFormatString, i + 1), w.Length,
                    w));
        }

        #endregion
    }
}
