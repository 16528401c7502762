namespace WorkspaceSync
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Cognex.Designer.Remote;
    using Cognex.Designer.Remote.IDE;
    using Cognex.Designer.Spreadsheet.ViDi.IDE;
    using Cognex.Designer.Spreadsheet.ViDi.IDE.Properties;

    internal partial class WorkspaceSynchronizer : IRemoteSynchronizer, IViDiWorkspaceSynchronizer, IDisposable
    {
        /// <summary> Copies the training workstation data to the device of the default connection, if there is one.
        /// </summary>
        /// <returns> The <see cref="Task"/> that copies and sends the training workstation data. </returns>
        public async Task SendWorkspaceFiles()
        {
            IRemoteConnection connection = remoteConnectionService.GetDefaultConnection();
            // With no default connection nothing is sent, and the returned task completes without
            // error.
            if (connection is null)
                return;

            await CopyFilesToController(connection).ConfigureAwait(false);
        }

        /// <summary> Downloads the runtime workspaces of the connected device that are not present locally. </summary>
        /// <param name="connection"> The connection to the device. </param>
        public async void SynchronizeRuntimeWorkspaces(IRemoteConnection connection)
        {
            try
            {
                // The post result is cast to Task<object> and its value to object[] of strings; any
                // other shape throws an InvalidCastException, which is logged below.
                var tr = (Task<object>)connection.Post(Resources.ToolLocatorTrainingDataDir, new object[] { GetRemoteRootPath() });
                var files = (object[])await tr;

                var localFiles = workspaceManager.GetAllRuntimeWorkspaces();

                // Only names with the runtime suffix that no local runtime workspace matches exactly
                // are fetched. The comparison is ordinal and case-sensitive, so a name differing only
                // in case counts as missing.
                var missingFiles = files
                                   .Select((s) => (string)s)
                                   .Where((f) => f.EndsWith(Circuit.RuntimeSuffix))
                                   .Where((f) => !localFiles.Any((fi) => fi.Name.Equals(f)));

                // Downloads run one at a time, each awaited before the next begins.
                foreach (string f in missingFiles)
                {
                    await DownloadRemoteFile(connection, f);
                }
            }
            catch (Exception ex)
            {
                // Async void: a failed download is logged here, as nothing can catch it above.
                logger.ErrorException("Synchronizing the runtime workspaces failed.", ex);
            }
        }
    }
}
