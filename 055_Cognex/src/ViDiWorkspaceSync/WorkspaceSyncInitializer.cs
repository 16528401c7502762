using System;
using System.Collections;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Threading.Tasks;

using ViDi2.Training;

using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Spreadsheet.ViDi;
using Cognex.Designer.Spreadsheet.ViDi.Editor;
using Cognex.Designer.Spreadsheet.ViDi.IDE;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Editor;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

namespace ViDiWorkspaceSync
{
    /// <summary>
    /// Listens to project events in the IDE and keeps the ViDi workspaces in step with the project
    /// </summary>
    internal partial class WorkspaceSyncInitializer : IDisposable, Cognex.Designer.Core.IInitialization
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(WorkspaceSyncInitializer));

        private readonly IViDiControlProvider _viDiControlProvider;
        private readonly IProjectSource _projectSource;
        private readonly IDocumentManager _documentManager;
        private readonly IViDiWorkspaceManagementProvider _viDiDocumentLifecycleSynchronizer;
        private readonly IViDiWorkspaceSynchronizer _workspaceSynchronizer;

        #region Constructors

        [ImportingConstructor]
        public WorkspaceSyncInitializer(IViDiControlProvider controlProvider, 
            IProjectSource projectSource,
            IViDiWorkspaceManagementProvider viDiDocumentLifecycleSynchronizer,
            IViDiWorkspaceSynchronizer workspaceSynchronizer)
        {
            _viDiControlProvider = controlProvider;
            _projectSource = projectSource;
            _viDiDocumentLifecycleSynchronizer = viDiDocumentLifecycleSynchronizer;
            _workspaceSynchronizer = workspaceSynchronizer;

            // The handlers are subscribed in the constructor, so they are live from construction
            // until Dispose unsubscribes them.
            _projectSource.ProjectChanging += OnProjectChanging;
            _projectSource.ProjectChanged += OnProjectChanged;
            _projectSource.NewProjectCreating += OnNewProjectCreating;

            // The document manager comes from the service locator rather than import, and every
            // use guards it with a null check.
            _documentManager = Locator.Current.GetInstance<IDocumentManager>();
        }

        /// <inheritdoc />
        bool Cognex.Designer.Core.IInitialization.Initialize()
        {
            //we don't have any data to initialize.
            return true;
        }

        public void Dispose()
        {
            _projectSource.ProjectChanging -= OnProjectChanging;
            _projectSource.ProjectChanged -= OnProjectChanged;
            _projectSource.NewProjectCreating -= OnNewProjectCreating;
        }
        #endregion Constructors

        #region Event Handlers
        /// <summary>
        /// Handles OnProjectChanging. If the project path changes, the workspaces are detached from their editors,
        /// saved and closed. Otherwise the workspaces are saved, and on a project save the workspaces
        /// that aren't part of the project are purged.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnProjectChanging(object sender, ProjectChangingEventArgs e)
        {
            // A differing path means the open project is being replaced or closed, so workspaces
            // are released rather than kept in step.
            var projectPathChanged = e.NewPath != e.OldPath;
            if (projectPathChanged)
            {
                OnProjectChanging();
                return;
            }

            // Workspaces are saved on every change that keeps the same path; purging happens only
            // when the change is a save.
            SaveAllWorkspaces();
            if (e.Change == ProjectChange.Save)
            {
                // Blocks the event thread until the remote and recipe workspace names are
                // gathered. Task.Run keeps the awaited call off this thread's synchronization
                // context, so waiting on Result here does not wait on itself.
                var projectWorkspaceNames = Task.Run<HashSet<string>>(async () => await GetAllProjectWorkspaceNames()).Result;
                // The workspaces are purged before the runtime files, and both use the same name
                // set, so one save gives one consistent view of what the project holds.
                PurgeWorkspaceFilesThatArentInProject(projectWorkspaceNames);
                PurgeExtraWorkspaces(projectWorkspaceNames);
            }
        }

        private void OnNewProjectCreating(object sender, EventArgs e)
        {
            OnProjectChanging();
        }

        /// <summary>
        /// Handles the OnProjectChanged events
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnProjectChanged(object sender, ProjectChangedEventArgs e)
        {
            // The cached workspace list is invalidated before restoring, so the loop below
            // iterates the workspaces of the new project.
            _viDiControlProvider.ForceInvalidateWorkspaceList();
            OnProjectChanged();
        }

        /// <summary>
        /// Saves the workspace through the workspace synchronizer unless it is busy
        /// </summary>
        /// <param name="workspace"></param>
        private void SaveWorkspaceInNullEditor(ViDi2.Training.IWorkspace workspace)
        {
            // A busy workspace is never saved here, since saving it mid-operation could conflict
            // with the running work.
            if (workspace.IsBusy)
            {
                return;
            }

            _workspaceSynchronizer.SaveWorkspace(workspace.DisplayName);
        }

        /// <summary>
        /// Unlocks and closes a workspace that isn't busy.
        /// </summary>
        /// <param name="workspace"></param>
        private void SynchronizeWorkspaceInNullEditor(IWorkspace workspace)
        {
            if (workspace.IsBusy)
            {
                return;
            }

            // Unlock happens before close, because a locked workspace is left in a held state
            // otherwise.
            if (workspace.IsLocked)
            {
                workspace.Unlock();
            }

            if (workspace.IsOpen)
            {
                workspace.Close(true, false);
            }
        }

        #endregion Event Handlers

        #region Methods

        private void OnProjectChanging()
        {
            // Without a ViDi control there are no workspaces to release, so nothing is detached or
            // saved.
            if (_viDiDocumentLifecycleSynchronizer.HasViDiControl == false)
            {
                return;
            }

            foreach (ViDi2.Training.IWorkspace workspace in _viDiDocumentLifecycleSynchronizer.Workspaces)
            {
                // Detaching comes first so no editor still holds the workspace while it is saved,
                // unlocked and closed.
                DetachWorkspace(workspace);
                SaveWorkspaceInNullEditor(workspace);
                // Busy workspaces are skipped here and in the save, so they stay locked and open
                // across the change.
                SynchronizeWorkspaceInNullEditor(workspace);
            }
        }

        /// <summary>
        /// Saves all workspaces that aren't busy.
        /// </summary>
        private void SaveAllWorkspaces()
        {
            if (!_viDiDocumentLifecycleSynchronizer.HasViDiControl)
            {
                return;
            }

            foreach (ViDi2.Training.IWorkspace workspace in _viDiDocumentLifecycleSynchronizer.Workspaces)
            {
                SaveWorkspaceInNullEditor(workspace);
            }
        }

        /// <summary>
        /// Detaches the workspace from its editor, if it has one.
        /// </summary>
        /// <param name="workspace"></param>
        private void DetachWorkspace(ViDi2.Training.IWorkspace workspace)
        {
            if (!_viDiDocumentLifecycleSynchronizer.HasViDiControl)
            {
                return;
            }

            if (workspace == null)
            {
                return;
            }

            // A workspace without an open editor has nothing to detach, so it is left as is.
            var viewModel = _documentManager?.GetViDiEditor(workspace.UniqueName);
            if (viewModel == null)
            {
                return;
            }

            var editor = viewModel.Editor;
            if (editor != null)
            {
                editor.Detach();
            }
        }

        /// <summary>
        /// Opens the workspaces as needed and reattaches them to their editors.
        /// </summary>
        private void OnProjectChanged()
        {
            if (!_viDiDocumentLifecycleSynchronizer.HasViDiControl)
            {
                return;
            }

            foreach (ViDi2.Training.IWorkspace workspace in _viDiDocumentLifecycleSynchronizer.Workspaces)
            {
                RestoreWorkspace(workspace);
            }
        }


        /// <summary>
        /// Opens a workspace if necessary and reattaches it to its editor.
        /// </summary>
        /// <param name="workspace"></param>
        private void RestoreWorkspace(ViDi2.Training.IWorkspace workspace)
        {
            var viewModel = _documentManager?.GetViDiEditor(workspace.UniqueName);

            // The workspace is opened even when it has no editor, so every listed workspace is
            // open after a project change.
            workspace.OpenIfNeeded(false);
            if (viewModel == null)
            {
                return;
            }

            var editor = viewModel.Editor;
            if (editor != null)
            {
                // Reattach passes the workspace itself, so the editor gets back the instance that
                // was detached when the project changed.
                editor.Reattach(workspace);
            }
        }

        /// <summary>
        /// Backs up and removes the loaded workspaces that aren't part of the project
        /// </summary>
        /// <param name="knownWorkspaceNames">project workspace names</param>
        private void PurgeWorkspaceFilesThatArentInProject(ICollection<string> knownWorkspaceNames)
        {
            if (!_viDiDocumentLifecycleSynchronizer.HasViDiControl)
            {
                // Without a control, purging is skipped and only logged; runtime files are still
                // purged afterwards, since that step does not check for a control.
                Logger.Info("Null ViDi2 Control while trying to purge workspaces.");
                return;
            }
            //I need to save the names and then delete because if I delete in the foreach, I will get an exception.
            List<string> workspaceNamesToDelete = new List<string>();

            foreach (ViDi2.Training.IWorkspace workspace in _viDiDocumentLifecycleSynchronizer.Workspaces)
            {
                if (workspace.IsBusy)
                {
                    //if the workspace is busy, we don't want to remove it.
                    continue;
                }

                // A modified workspace is saved even when it is about to be purged, so the
                // exported backup holds its latest state.
                if (workspace.IsModified) // save If workspace is modified
                {
                    workspace.Save(false);
                }

                // Names are compared by DisplayName with the set's default, case-sensitive
                // comparer, so a name that differs only in case counts as not part of the project.
                if (!knownWorkspaceNames.Contains(workspace.DisplayName))
                {
                    workspaceNamesToDelete.Add(workspace.DisplayName);
                    // The backup file is named after the workspace display name plus the designer
                    // workspace extension, inside the workspace directory.
                    string workspaceBackupFileName = workspace.DisplayName + ViDiDesignerWorkspaceExtension;
                    string fileToDelete = System.IO.Path.Combine(_viDiControlProvider.WorkspaceDirectory.FullName,
                        workspaceBackupFileName);

                    // the workspace is exported to the workspace directory and then sent to the recycle bin.
                    _viDiDocumentLifecycleSynchronizer.ExportWorkspace(workspace.DisplayName, new System.IO.FileInfo(fileToDelete));
                    // The export writes the backup, and the delete then moves it to the recycle
                    // bin, so the workspace can still be recovered from there. Only error dialogs
                    // are shown.
                    Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(fileToDelete,
                        Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs,
                        Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
                    Logger.Info("Current Project doesn't contain the workspace " + workspace.DisplayName +
                                ".  Adding it to workspaces to be deleted after being backed up" + workspaceBackupFileName);
                    // Both the local and the remote runtime copies are removed, so the workspace
                    // does not come back from either side.
                    _viDiDocumentLifecycleSynchronizer.RemoveLocalRuntimeWorkspace(workspace.DisplayName);
                    _workspaceSynchronizer.RemoveRemoteRuntimeWorkspace(workspace.DisplayName);
                }
            }

            // Removal waits until after the loop because removing from the collection while
            // iterating it throws.
            foreach (var name in workspaceNamesToDelete)
            {
                _viDiDocumentLifecycleSynchronizer.Workspaces.Remove(name);
            }
        }

        /// <summary>
        /// Deletes the runtime workspace files whose workspaces aren't part of the project.
        /// </summary>
        /// <param name="projectWorkspaceNames">project workspace names</param>
        private void PurgeExtraWorkspaces(ICollection<string> projectWorkspaceNames)
        {
            //Get all runtime files
            foreach (var file in _viDiDocumentLifecycleSynchronizer.GetAllRuntimeWorkspaces())
            {
                string workspaceName =
                    System.IO.Path.GetFileNameWithoutExtension(file.Name);
                // A runtime file is matched to a workspace by its file name without extension; for
                // example, Inspect.vrws maps to "Inspect".
                if (!projectWorkspaceNames.Contains(workspaceName))
                {
                    Logger.Info("Current Project doesn't contain the workspace " + file.Name +
                                " Deleting it from project workspaces.");
                    // The file goes to the recycle bin rather than being deleted for good.
                    Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(file.FullName,
                        Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs,
                        Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
                    _viDiDocumentLifecycleSynchronizer.RemoveLocalRuntimeWorkspace(workspaceName);
                }
            }
        }

        /// <summary>
        /// Gets all known workspace names.
        /// </summary>
        /// <returns>All of the recipes and the inspections</returns>
        private async Task<HashSet<string>> GetAllProjectWorkspaceNames()
        {

            // The project set is the union of the remote known workspaces and the recipe
            // workspaces, and the HashSet drops names that appear in both.
            return new HashSet<string>((await _workspaceSynchronizer.GetKnownRemoteWorkspaces()).Concat(_viDiDocumentLifecycleSynchronizer.GetRecipeWorkspaces()).ToList());
        }
        #endregion Methods
    }
}
