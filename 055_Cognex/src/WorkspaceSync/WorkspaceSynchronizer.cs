/*
 * Keeps the workspaces held by the workspace manager in step between local runtime files and the
 * active controller. An upload first saves a workspace through SaveIfNeeded, which uses
 * NeedsSaving. UploadWorkspaceAsync then checks WorkspaceNeedsTransfer and copies the local file
 * to the path made by BuildRemoteWorkspacePath. Downloads take the name list from
 * GetKnownRemoteWorkspaces, ask the connection where each file is, and write it into the local
 * cache only after a check that the path stays inside the cache folder. The constructor subscribes
 * to project changes so that closing a project clears workspace files on the controller, and
 * Dispose removes that subscription.
 */
using Cognex.Designer.Core.Project;
using Cognex.Designer.DatasetServices.Contracts;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.FileSystem;
using Cognex.Designer.Remote.IDE;
using Cognex.Designer.Spreadsheet.ViDi.Editor;
using Cognex.Designer.Spreadsheet.ViDi.IDE;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Remote;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Recipes;
using Cognex.Designer.Utils.Operations;
using Cognex.Diagnostics.Logging;
using Cognex.Extensions;
using Cognex.InSight.Visual;
using System;
using System.Collections.Generic;
using System.Composition;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Core.Net;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Synchronization;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Validation;
using ViDi2;
using ViDi2.Runtime;
using ViDi2.Training;
using File = System.IO.File;

#pragma warning disable 618

namespace WorkspaceSync
{
    [Export(typeof(IViDiWorkspaceSynchronizer)), Export(typeof(IRemoteSynchronizer)), Shared]
    internal partial class WorkspaceSynchronizer : IRemoteSynchronizer, IViDiWorkspaceSynchronizer, IDisposable
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="WorkspaceSynchronizer" /> class.
        /// </summary>
        /// <param name="projectSource">The project source.</param>
        /// <param name="activeController">The system indicating the active controller.</param>
        /// <param name="remoteConnection">The remote connection service.</param>
        /// <param name="workspaceManagementProvider">The IDE provider for workspace management.</param>
        /// <param name="progressScopeProvider">Provider for operation progress scopes.</param>
        [ImportingConstructor]
        // ReSharper disable once TooManyDependencies
        public WorkspaceSynchronizer(
            IProjectSource projectSource,
            IActiveController activeController,
            IRemoteConnectionService remoteConnection,
            IViDiWorkspaceManagementProvider workspaceManagementProvider,
            IProgressScopeProvider progressScopeProvider)
        {
            this.projectSource = projectSource;
            this.activeController = activeController;
            remoteConnectionService = remoteConnection;
            workspaceManager = workspaceManagementProvider;
            this.progressScopeProvider = progressScopeProvider;

            // The subscription keeps this shared instance reachable from the project source until
            // Dispose removes it, so the two must stay paired.
            this.projectSource.ProjectChanging += OnProjectChanging;
        }

        /// <inheritdoc />
        public void OnStart()
        {
            // Makes sure the local runtime workspace folder exists before any save writes a
            // workspace file into it.
            workspaceManager.RuntimeWorkspacesFolder.Create();
        }

        public void Dispose()
        {
            projectSource.ProjectChanging -= OnProjectChanging;
        }

        private void OnProjectChanging(
            object sender,
            ProjectChangingEventArgs args)
        {
            // Only closing a project triggers the cleanup; any other kind of project change leaves
            // the controller files alone.
            if (args.ProjectChange != ProjectChange.Close)
                return;

            // Delete all workspace files on the controller
            var controllerFiles = activeController.ControllerFileSystem.GetFilesWithDetails(WorkspaceManagerConstants.RuntimeWorkspacesFolder);
            // Only names ending in the workspace suffix are deleted, so any other file in the
            // controller's runtime workspace folder survives a project close.
            controllerFiles.Where(f => f.Name.EndsWith(WorkspaceManagerConstants.WorkspaceSuffix))
                .ForEach(f => f.File.DeleteNow());
        }

        private Dictionary<string, CameraAddress> remoteWorkspaceInfos = new Dictionary<string, CameraAddress>();
        private readonly IProjectSource projectSource;
        private readonly IActiveController activeController;
        private readonly IRemoteConnectionService remoteConnectionService;
        private readonly IViDiWorkspaceManagementProvider workspaceManager;
        private readonly IProgressScopeProvider progressScopeProvider;
        private static readonly ILogger logger = LogManager.GetLogger(typeof(WorkspaceSynchronizer));
        /// <summary>
        /// Holds the names still waiting to be downloaded in CopyFilesFromController; each name is
        /// removed only after its download returns, so after a failure it lists the workspaces not
        /// yet fetched.
        /// </summary>
        private List<string> pendingWorkspaceNames = new List<string>();

        /// <inheritdoc />
        public async Task<bool> DoesWorkspaceNeedTransferring(string workspaceName)
        {
            // A name that resolves to no workspace gives null, and WorkspaceNeedsTransfer then
            // answers false.
            var workspace = await workspaceManager.GetWorkspaceFromWorkspaceName(workspaceName);
            return await WorkspaceNeedsTransfer(workspace);
        }

        private async Task<bool> WorkspaceNeedsTransfer(IWorkspace workspace)
        {
            if (workspace == null)
            {
                return false;
            }

            // The same local file check decides both branches below, so a workspace that was never
            // saved locally never counts as needing transfer.
            var isWorkspaceSavedLocally = File.Exists(GetWorkspaceFilePath(workspace));

            // is this svi2 file ever syncronized to target device 
            if (!string.IsNullOrEmpty(workspace.UserData.GetValue(WorkspaceSynchronizeWriter.SveFileDestinationPath, "")))
            {
                // Once a destination path is recorded in the user data, the result is true only
                // for an unmodified workspace with a local file; for example, a modified workspace
                // with a saved file gives false here.
                return !workspace.IsModified && isWorkspaceSavedLocally;
            }

            // A workspace with no recorded destination is reported as needing transfer only while
            // a local file exists for it.
            return isWorkspaceSavedLocally;
        }

        /// <summary>
        /// Decides by three cases: a closed workspace needs saving only when it has no local file,
        /// an open busy one never does, and an open idle one does when it is modified or has no
        /// local file.
        /// </summary>
        private bool NeedsSaving(IWorkspace workspace)
        {
            var isWorkspaceSavedLocally = File.Exists(GetWorkspaceFilePath(workspace));
            if (!IsWorkspaceOpen(workspace))
            {
                return !isWorkspaceSavedLocally;
            }

            if (IsWorkspaceBusy(workspace))
            {
                return false;
            }

            return workspace.IsModified || !isWorkspaceSavedLocally;
        }

        /// <summary>
        ///     Transfers a workspace from local to the controller
        /// </summary>
        async Task IViDiWorkspaceSynchronizer.TransferWorkspace(string workspaceName)
        {
            // The connection and the progress scope are both disposed when the transfer ends,
            // whether it succeeds or throws.
            using (var connection = remoteConnectionService.GetDefaultConnection())
            using (var progressReporter = progressScopeProvider.CreateScope())
            {
                try
                {
                    // Saving comes before the lookup and upload so that the transfer check and the
                    // copy see the freshly written file; an unknown name saves nothing and the
                    // upload then skips the null workspace.
                    SaveWorkspace(workspaceName);
                    var workspace = await workspaceManager.GetWorkspaceFromWorkspaceName(workspaceName);
                    await UploadWorkspaceAsync(connection, workspace, null, progressReporter);
                }
                finally
                {
                    // Reporting completion in finally closes the progress display even when saving
                    // or uploading throws.
                    progressReporter.Report(OperationProgress.Completed);
                }
            }
        }

        async Task IViDiWorkspaceSynchronizer.TransferAllWorkspaces()
        {
            using (var progressScope = progressScopeProvider.CreateScope())
            using (var connection = remoteConnectionService.GetDefaultConnection())
            using (var context = OperationContextBuilder.NewContext(ThreadingExtensions.CallingMethod()))
            {
                var workspaces = workspaceManager.Workspaces;
                // An index loop is used so each workspace gets its own share of progress; with 4
                // workspaces, the third one reports through sub-scope 2 of 4.
                for (var i = 0; i < workspaces.Count; i++)
                {
                    var workspace = workspaces[i];
                    // Cancellation is checked before each workspace, so workspaces already copied
                    // stay on the controller and the rest are skipped.
                    if (progressScope.CancellationToken.IsCancellationRequested)
                    {
                        logger.Debug("Cancelling remote copy at user request");
                        return;
                    }

                    // Null entries skip saving but still reach UploadWorkspaceAsync, which returns
                    // at once for null.
                    if (workspace != null)
                    {
                        SaveIfNeeded(workspace);
                    }

                    await UploadWorkspaceAsync(connection, workspace, context, progressScope.CreateSubScopeFor(i, workspaces.Count));
                }
            }
        }

        public TimeSpan GetEstimatedCopyToControllerTime()
        {
            // Adds the byte lengths of saved runtime files to, when HasViDiControl is set, the
            // dataset file sizes of the open workspaces; a dataset file that does not exist counts
            // as zero.
            var savedWorkspacesSize = workspaceManager.GetAllRuntimeWorkspaces().Sum(f => f.Length);
            var unsavedWorkspacesSize = workspaceManager.HasViDiControl ?
                workspaceManager.Workspaces.Sum(w => { var datasetFile = new FileInfo(w.GetDatasetFromWorkspace().FullFilename); return datasetFile.Exists ? datasetFile.Length : 0L; }) : 0;
            // Both sizes are whole numbers, so the division truncates: 2,500 bytes saved plus
            // 1,999 bytes unsaved gives 4,499, which becomes 4.
            var totalSizeKb = (savedWorkspacesSize + unsavedWorkspacesSize) / 1000;

            return ToTimeSpan(totalSizeKb);
        }

        public TimeSpan GetEstimatedCopyFromControllerTime()
        {
            // The copy from the controller is estimated with a size of zero.
            return ToTimeSpan(0d);
        }

        public async void CopyFilesFromController(IRemoteConnection connection)
        {
            try
            {
                // The method is async void, so callers cannot await it; the pending list is
                // replaced with the controller's current names before the loop starts.
                pendingWorkspaceNames = (await GetKnownRemoteWorkspaces()).ToList();
                // The loop runs over a copy because Remove changes the list inside the loop, and
                // changing a list while enumerating it throws.
                foreach (var remoteWorkspace in pendingWorkspaceNames.ToList())
                {
                    await DownloadRemoteFile(connection, remoteWorkspace);
                    // A name is removed only after its download finishes; an exception ends the
                    // loop and leaves the later names pending.
                    pendingWorkspaceNames.Remove(remoteWorkspace);
                }
            }
            catch (Exception ex)
            {
                // Async void: a failed download is logged here, as nothing can catch it above.
                logger.ErrorException("Copying files from the controller failed.", ex);
            }
        }

        /// <inheritdoc />
        public async Task CopyFilesToController(IRemoteConnection connection)
        {
            // The using declaration disposes the progress scope when the method returns, including
            // on an early return for cancellation.
            using var progressScope = progressScopeProvider.CreateScope();
            using (var operationContext = OperationContextBuilder.NewContext("Copy Workspaces To Controller"))
            {
                // Names come from the controller's list and are resolved locally; a name with no
                // local workspace resolves to null and is skipped, and every upload reports into
                // the same progress scope.
                foreach (var workspaceName in await GetKnownRemoteWorkspaces())
                {
                    if (progressScope.CancellationToken.IsCancellationRequested)
                    {
                        logger.Debug("Cancelling remote copy at user request");
                        return;
                    }

                    var workspace = await workspaceManager.GetWorkspaceFromWorkspaceName(workspaceName);
                    await UploadWorkspaceAsync(
                        connection,
                        workspace,
                        operationContext,
                        progressScope);
                }
            }
        }

        /// <summary>
        ///     Copies a local runtime workspace file to the controller.
        /// </summary>
        private async Task CopyLocalFileAsync(
            IRemoteConnection connection,
            string localRuntimeFile,
            IOperationContext context,
            IProgressReporter reporter,
            bool force = false)
        {
            // The remote name is the file name without its extension, so a local file at
            // "C:\cache\Line1.ext" becomes "Line1".
            var workspaceName = Path.GetFileNameWithoutExtension(localRuntimeFile);
            // With force set, the existing remote copy is removed first, using the service's
            // default connection rather than the one passed in.
            if (force)
            {
                RemoveRemoteRuntimeWorkspace(workspaceName);
            }

            var destination = BuildRemoteWorkspacePath(workspaceName);
            // The destination is built only from the workspace name, so a later copy of the same
            // workspace targets the same remote path.
            localRuntimeFile.CopyFile(destination);
        }

        /// <summary>
        ///     Copies a remote runtime workspace file to the local workspace folder.
        /// </summary>
        private async Task DownloadRemoteFile(
            IRemoteConnection connection,
            string remoteRuntimeFile)
        {
            // The controller is asked where the named runtime file lives; a path that GetOrNull
            // cannot resolve ends the download without an error.
            var remoteWorkspacePath = (string) await connection.Post(WorkspaceManagerConstants.FindRemoteRuntimeVisionFile, remoteRuntimeFile);
            var remoteWorkspaceFile = activeController.ControllerFileSystem.GetOrNull(remoteWorkspacePath);
            if (remoteWorkspaceFile == null)
            {
                return;
            }

            var workspacesPath = Path.Combine(SystemInfo.LocalApplicationDataPath, StudioConstants.FolderLocalAppCacheName, WorkspaceManagerConstants.RuntimeWorkspacesFolder);
            // A trailing separator is added so the prefix test cannot match a sibling folder whose
            // name merely starts with the same text.
            var workspacesFolder = Path.GetFullPath(workspacesPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var localWorkspaceFile = Path.GetFullPath(Path.Combine(workspacesPath, remoteRuntimeFile));
            // A name such as "..\x" or a rooted path resolves outside the cache folder, fails this
            // case-insensitive prefix test, and is logged and skipped.
            if (!localWorkspaceFile.StartsWith(workspacesFolder, StringComparison.OrdinalIgnoreCase))
            {
                logger.WarnFormat(
                    "Failed to copy project file {0} from {1}, file name is outside the workspaces folder",
                    remoteRuntimeFile,
                    @"Controller");
                return;
            }

            try
            {
                // A missing remote file is logged as a warning so the calling loop goes on; any
                // other exception propagates to the caller.
                remoteWorkspaceFile.Download(localWorkspaceFile, force: true);
            }
            catch (FileNotFoundException)
            {
                logger.WarnFormat(
                    "Failed to copy project file {0} from {1}, file not found",
                    remoteRuntimeFile,
                    @"Controller");
            }
        }

        /// <summary>
        ///     Write the workspace to the local device
        /// </summary>
        public void SaveWorkspace(string workspaceName)
        {
            // The null-conditional guards against a missing workspace collection, and an unknown
            // name yields null, so nothing is saved in either case.
            var workspace = workspaceManager.Workspaces?.GetWorkspaceOrNull(workspaceName);
            if (workspace != null)
            {
                SaveIfNeeded(workspace);
            }
        }

        private void SaveIfNeeded(IWorkspace workspace)
        {
            if (NeedsSaving(workspace))
            {
                // Writes to the same local path that the transfer check and the upload later read.
                WriteWorkspaceToFile(workspace, GetWorkspaceFilePath(workspace));
            }
        }

        private string GetWorkspaceFilePath(IWorkspace workspace)
        {
            return workspaceManager.GetLocalWorkspaceFile(workspace.Name).FullName;
        }

        /// <summary>
        ///     Uploads a workspace from local to the controller (if necessary)
        /// </summary>
        private async Task UploadWorkspaceAsync(
            IRemoteConnection connection,
            IWorkspace workspace,
            IOperationContext context,
            IProgressReporter progressReporter)
        {
            if (workspace == null)
            {
                return;
            }

            // Is the workspace out of date with the controller
            if (!(await WorkspaceNeedsTransfer(workspace)))
            {
                return;
            }

            logger.DebugFormat("Copying remote workspace {0} to {1}", workspace, connection);
            var workspaceFile = GetWorkspaceFilePath(workspace);
            await CopyLocalFileAsync(
                connection,
                workspaceFile,
                context,
                progressReporter);
        }

        private static string GetRemoteRootPath()
        {
            return (string) GetResourceString(1276);
        }

        private static string GetRemoteWorkspacesFolder()
        {
            return (string) GetResourceString(1310);
        }

        internal static string BuildRemoteWorkspacePath(string workspaceName)
        {
            // string.Concat inserts no separators, so any separators in the remote path have to
            // come from the resource strings themselves.
            return string.Concat(GetRemoteRootPath(), (string) GetResourceString(1354), workspaceName, (string) GetResourceString(680));
        }

        /// <summary>
        ///     Removes the workspace from the cache on target device
        /// </summary>
        public void RemoveRemoteRuntimeWorkspace(string workspaceName)
        {
            var remoteWorkspace = BuildRemoteWorkspacePath(workspaceName);
            DeleteRemoteWorkspace(remoteWorkspace);
        }

        /// <summary>
        ///     Removes the workspace from the cache on target device
        /// </summary>
        private void DeleteRemoteWorkspace(string remoteWorkspace)
        {
            var connection = remoteConnectionService.GetDefaultConnection();
            // Without a default connection the removal is skipped without any message.
            if (connection == null)
            {
                return;
            }

            connection.Post(WorkspaceManagerConstants.DeleteRuntimeWorkspaceFile, remoteWorkspace);

            // Result waits for the directory deletion reply; only a true reply leads to deleting
            // the matching images file as well.
            if ((bool)connection.Post(WorkspaceManagerConstants.DeleteRuntimeWorkspaceDirectory, remoteWorkspace).Result)
            {
                connection.Post(WorkspaceManagerConstants.DeleteRuntimeWorkspaceFile, remoteWorkspace + WorkspaceManagerConstants.WorkspaceImagesSuffix);
            }
        }

        /// <summary>
        ///     Copies the workspace in the cache on target device
        /// </summary>
        /// <param name="workspaceName">The workspace name to copy remotely.</param>
        /// <param name="fileName">The SVE file name.</param>
        public bool CopyRemoteRuntimeWorkspace(string workspaceName, string fileName)
        {
            var connection = remoteConnectionService.GetDefaultConnection();
            if (connection == null)
            {
                return false;
            }

            // The controller locates the named workspace file, and a null reply means there is
            // nothing to copy, so the method returns false.
            var remoteWorkspace = (string) connection.Post(WorkspaceManagerConstants.FindRemoteRuntimeVisionFile, workspaceName).Result;
            if (remoteWorkspace == null)
            {
                return false;
            }

            var sveWorkspace = BuildRemoteWorkspacePath(fileName);
            // The copy request's reply is neither awaited nor checked, so true means only that the
            // request was sent.
            connection.Post(WorkspaceManagerConstants.CopyFile, remoteWorkspace, sveWorkspace);
            return true;
        }

        /// <summary>
        ///     Returns a collection of remote workspaces cached for use on the current system.
        /// </summary>
        public async Task<IEnumerable<string>> GetKnownRemoteWorkspaces()
        {
            var connection = remoteConnectionService.GetDefaultConnection();
            if (connection == null)
            {
                return Enumerable.Empty<string>();
            }

            // With no connection or a null reply, the result is an empty sequence, so the copy
            // loops do nothing.
            var response = await connection.Post(WorkspaceManagerConstants.GetAllRuntimeWorkspaces);
            if (response == null)
            {
                return Enumerable.Empty<string>();
            }

            // The set drops duplicate names, using case-sensitive comparison, so each listed
            // workspace is copied at most once per call.
            return new HashSet<string>((IEnumerable<string>) response);
        }
    }
}
