/*
 * Ties a spreadsheet cell to a ViDi workspace and, on copy-paste, gives the pasted cell its own
 * copy of that workspace under a newly generated unique name. The constructor picks the source
 * name, preferring an existing prefixed clone name. CopyPaste clones the training workspace when
 * one exists, copies the runtime workspace file locally and through the synchronizer, then assigns
 * the new name through the tool API. Failures are shown to the user and leave an empty workspace
 * name assigned.
 */
using System;
using System.IO;

using Cognex.Designer.Spreadsheet.ViDi.Editor;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Properties;
using Cognex.Designer.Spreadsheet.ViDi.PropertySheet;
using Cognex.Designer.UI.Utils;
using Cognex.InSight.Undo;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE.Internal
{
    using Resources = Cognex.Designer.Spreadsheet.ViDi.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// External data implementation for ViDi.
    /// </summary>
    public class ViDiExternalCellData : IExternalCellData
    {
        /// <summary>
        /// The original workspace name.
        /// </summary>
        private readonly string _originalWorkspaceName;

        /// <summary>
        /// The tool API used for workspace assignment.
        /// </summary>
        private readonly IViDiToolApi _toolApi;

        /// <summary>
        /// Provider for displaying a wait dialog.
        /// </summary>
        private readonly IBackgroundWaiter _waiter;

        /// <summary>
        /// Provides management functionality for workspaces.
        /// </summary>
        private readonly IViDiWorkspaceManagementProvider _workspaceManagement;

        /// <summary>
        /// Provides functionality for synchronizing workspaces.
        /// </summary>
        private readonly IViDiWorkspaceSynchronizer _workspaceSynchronizer;

        /// <summary>
        /// The editor provider.
        /// </summary>
        private readonly IViDiEditorProvider _vidiEditorProvider;

        /// <summary>
        /// The assigned temporary workspace name.
        /// </summary>
        private string _workspaceTempName;

        /// <summary>
        /// The name last given to the tool API and used by GetID. It starts as the source name,
        /// becomes the clone name after a successful paste, and becomes the empty string after a
        /// failed one.
        /// </summary>
        private string _assignedWorkspaceName;

        /// <summary>
        /// Initializes a new instance of the <see cref="ViDiExternalCellData"/> class.
        /// </summary>
        /// <param name="workspaceName">The original workspace name to use.</param>
        /// <param name="toolApi">The tool API to use for workspace assignment.</param>
        /// <param name="waiter">The wait dialog functionality.</param>
        /// <param name="workspaceManagement">Provides management functionality for workspaces.</param>
        /// <param name="workspaceSynchronizer">Provides functionality for synchronizing workspaces.</param>
        /// <param name="vidiEditorProvider">The editor provider.</param>
        internal ViDiExternalCellData(
            string workspaceName,
            IViDiToolApi toolApi,
            IBackgroundWaiter waiter,
            IViDiWorkspaceManagementProvider workspaceManagement,
            IViDiWorkspaceSynchronizer workspaceSynchronizer,
            IViDiEditorProvider vidiEditorProvider)
        {
            // The lookup uses the parameter because the field is not yet assigned.
            _originalWorkspaceName = TryGetCloneWorkspaceName(workspaceManagement, workspaceName);
            _assignedWorkspaceName = _originalWorkspaceName;
            _toolApi = toolApi;
            _waiter = waiter;
            _workspaceManagement = workspaceManagement;
            _workspaceSynchronizer = workspaceSynchronizer;
            _vidiEditorProvider = vidiEditorProvider;
        }

        /// <summary>
        /// Extracts the workspace name from an external data ID.
        /// </summary>
        /// <param name="id">The external data ID.</param>
        /// <returns>The workspace name, or null if the ID is not a workspace ID.</returns>
        public static string GetWorkspaceNameFromID(string id)
        {
            // Only an ID with exactly one newline, whose text before it equals the resource
            // prefix, yields a name: the text after the newline. An ID with no newline, or with
            // two, yields null.
            string[] parts = id.Split('\n');
            if (parts.Length == 2 && parts[0] == ResourceStrings.StringTable.TkjBg7Hqw1(8848))
            {
                return parts[1];
            }

            return null;
        }

        string IExternalCellData.GetID()
        {
            return ResourceStrings.StringTable.TkjBg7Hqw1(8834) + _assignedWorkspaceName;
        }

        public bool IsModified
        {
            get
            {
                // Reports unmodified when there is no ViDi control or no training workspace with
                // the source name, so only a loaded workspace can report changes.
                if (_workspaceManagement.HasViDiControl == false)
                {
                    return false;
                }

                ViDi2.Training.IWorkspace workspace = _workspaceManagement.Workspaces.GetWorkspaceOrNull(_originalWorkspaceName);
                if (workspace == null)
                {
                    return false;
                }

                return workspace.IsModified;
            }
        }

        void IExternalCellData.Delete()
        {
            // The editor is closed only when a ViDi control is present and the source training
            // workspace can be found; otherwise deletion does nothing.
            if (_workspaceManagement
                .HasViDiControl)
            {
                ViDi2.Training.IWorkspace workspace =
                    _workspaceManagement.Workspaces.GetWorkspaceOrNull(_originalWorkspaceName);
                if (workspace != null)
                {
                    _vidiEditorProvider.CloseViDiEditor(
                        _originalWorkspaceName);
                }
            }
        }

        void IExternalCellData.Restore()
        {
            // Nothing to do now.
        }

        string IExternalCellData.CopyPaste()
        {
            // A later paste reuses the clone made by an earlier successful paste instead of
            // cloning again.
            if (_workspaceTempName != null)
            {
                _toolApi.SetWorkspaceName(_workspaceTempName);
                _assignedWorkspaceName = _workspaceTempName;
                return _assignedWorkspaceName;
            }

            // A training workspace that exists but cannot be cloned because there is no ViDi
            // control ends the paste with an error and an empty name.
            bool isValid = _workspaceManagement.DoesTrainingWorkspaceExist(_originalWorkspaceName);

            if (!_workspaceManagement.HasViDiControl && isValid)
            {
                _vidiEditorProvider
                    .PresentError(Resources.CouldNotCloneWorkspaceCaption, Resources.CountNotCloneWorkspaceNoTraining);

                _toolApi.SetWorkspaceName(string.Empty);
                _assignedWorkspaceName = string.Empty;
                return _assignedWorkspaceName;
            }

            try
            {
                // The waiter may be null, in which case cloning runs with no busy indicator.
                IDisposable busyIndicator = _waiter?.Wait(
                    Resources.Cloning,
                    TimeSpan.FromMilliseconds(250));
                try
                {
                    // The name is stored before any copying, so both catch blocks reset it to null
                    // and the next paste starts over.
                    _workspaceTempName = _workspaceManagement.GenerateNewUniqueWorkspaceName();

                    // With a training workspace, the runtime copy result is ignored. Without one,
                    // a runtime copy from at least one source is required, or the paste fails as
                    // not found.
                    if (isValid)
                    {
                        CloneWorkspace();
                        VerifyRuntimeWorkspaceExist();
                    }
                    else if (!VerifyRuntimeWorkspaceExist())
                    {
                        throw new ViDi2.NotFoundException(
                            ResourceStrings.StringTable.TkjBg7Hqw1(8860));
                    }

                    // The name is assigned only after the copies finish. Waiting on the task makes
                    // a tool API failure surface in the generic catch below.
                    _toolApi.SetWorkspaceName(this._workspaceTempName).Wait();
                    _assignedWorkspaceName = _workspaceTempName;
                }
                finally
                {
                    busyIndicator?.Dispose();
                }
            }
            catch (ViDi2.NotFoundException)
            {
                // Not-found errors come from a missing source training workspace or a missing
                // runtime file. Every other failure, including a busy workspace, falls to the
                // generic clone error below.
                _vidiEditorProvider.PresentError(
                    Resources.WorkspaceNotFoundCaption,
                    Resources.WorkspaceNotFoundMessage);

                _toolApi.SetWorkspaceName(string.Empty);
                _assignedWorkspaceName = string.Empty;
                _workspaceTempName = null;
            }
            catch (Exception)
            {
                _vidiEditorProvider.PresentError(
                    Resources.CouldNotCloneWorkspaceCaption,
                    Resources.CountNotCloneWorkspaceMessage);

                _toolApi.SetWorkspaceName(string.Empty);
                _assignedWorkspaceName = string.Empty;
                _workspaceTempName = null;
            }

            // Returns the clone name on success and the empty string after either caught failure.
            return _assignedWorkspaceName;
        }

        void IExternalCellData.UnCopyPaste()
        {
            // Nothing to do now.
        }

        /// <summary>
        /// Returns the prefixed name when a runtime file or a training workspace already exists
        /// under it, otherwise the given name unchanged. Both checks run, because the single | does
        /// not short-circuit.
        /// </summary>
        private static string TryGetCloneWorkspaceName(IViDiWorkspaceManagementProvider workspaceManagement, string originalWorkspaceName)
        {
            string cloneWorkspaceName =
                ResourceStrings.StringTable.TkjBg7Hqw1(8656) + originalWorkspaceName;

            if (workspaceManagement.GetRuntimeWorkspace(cloneWorkspaceName).Exists | workspaceManagement.DoesTrainingWorkspaceExist(cloneWorkspaceName))
            {
                return cloneWorkspaceName;
            }

            return originalWorkspaceName;
        }

        /// <summary>
        /// Overwrites any file at the clone's runtime path with the source runtime file, then also
        /// asks the synchronizer for a remote copy. Either copy makes the result true: for example,
        /// no local file plus a successful remote copy still returns true.
        /// </summary>
        private bool VerifyRuntimeWorkspaceExist()
        {
            FileInfo originalWorkspace = _workspaceManagement.GetRuntimeWorkspace(_originalWorkspaceName);
            FileInfo cloneWorkspace = _workspaceManagement.GetRuntimeWorkspace(_workspaceTempName);

            bool copyCallExecuted = false;

            if (originalWorkspace.Exists)
            {
                // Copy the trained workspace in the designer run time folder.
                originalWorkspace.CopyTo(cloneWorkspace.FullName, true);
                copyCallExecuted = true;
            }

            copyCallExecuted |= _workspaceSynchronizer
                .CopyRemoteRuntimeWorkspace(this._originalWorkspaceName, _workspaceTempName);

            return copyCallExecuted;
        }

        /// <summary>
        /// Throws NotFoundException when the source training workspace is missing and
        /// InvalidOperationException when it is busy. CopyPaste maps these to its not-found and
        /// generic clone messages.
        /// </summary>
        private void CloneWorkspace()
        {
            ViDi2.Training.IWorkspace originalWorkspace = _workspaceManagement.Workspaces.GetWorkspaceOrNull(_originalWorkspaceName);
            if (originalWorkspace == null)
            {
                throw new ViDi2.NotFoundException(ResourceStrings.StringTable.TkjBg7Hqw1(8894));
            }

            if (originalWorkspace.IsBusy)
            {
                throw new InvalidOperationException();
            }

            // The handle from OpenIfNeeded is disposed once the clone under the new name has been
            // made.
            using (originalWorkspace.OpenIfNeeded(false))
            {
                originalWorkspace.Clone(_workspaceTempName);
            }
        }
    }
}
