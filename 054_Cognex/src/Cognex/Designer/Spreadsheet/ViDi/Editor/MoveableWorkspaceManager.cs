/*
 * Forwards workspace operations (listing, deleting, size lookup, new-path creation, autosave check
 * and cut) to a held workspace directory, and adds a way to move that directory with change
 * notification. Most members cast the held directory to ViDi2.Local.WorkspaceDirectory before
 * calling it. ChangeWorkspaceDirectory records the old path, assigns the new one, then raises
 * PathChanged only when the path read back differs.
 */
using System;
using System.Collections.Generic;
using ViDi2;
using ViDi2.Local;
using ViDi2.Training.Local;

namespace Cognex.Designer.Spreadsheet.ViDi.Editor
{
    /// <summary>
    /// Wraps the WorkspaceDirectory to overcome the fact that it does not buble the PathChanged event and is Readonly.
    /// </summary>
    public class MoveableWorkspaceManager : ITrainingWorkspaceManager
    {
        private readonly ViDi2.Training.Local.WorkspaceDirectory workspaceDirectory;

        protected ViDi2.Training.Local.WorkspaceDirectory WorkspaceDirectory
        {
            get
            {
                return this.workspaceDirectory;
            }
        }

        public event EventHandler PathChanged;

        public string Path
        {
            get
            {
                return ((ViDi2.Local.WorkspaceDirectory)this.WorkspaceDirectory).Path;
            }
        }

        public void ChangeWorkspaceDirectory(string newPath)
        {

            // The old path is captured before the assignment so the check after it can tell
            // whether anything changed; setting the current path again raises no event.
            var oldPath = ((ViDi2.Local.WorkspaceDirectory)this.WorkspaceDirectory).Path;
            ((ViDi2.Local.WorkspaceDirectory)this.WorkspaceDirectory).Path = newPath;

            // Compares the value read back from the directory, not newPath, so the event follows
            // whatever path the directory holds after the set.
            if (((ViDi2.Local.WorkspaceDirectory)this.WorkspaceDirectory).Path != oldPath)
            {
                // With no subscribers the null-conditional call does nothing.
                this.PathChanged?.Invoke(this, EventArgs.Empty);
            }
        }


        public void DeleteWorkspace(string workspaceName)
        {
            ((ViDi2.Local.WorkspaceDirectory)this.WorkspaceDirectory).DeleteWorkspace(workspaceName);
        }

        /// <summary>
        /// Virtual, so a subclass can supply a different workspace list.
        /// </summary>
        public virtual Dictionary<string, string> Workspaces
        {
            get
            {
                return ((ViDi2.Local.WorkspaceDirectory)this.WorkspaceDirectory).Workspaces;
            }
        }

        public virtual bool ShouldCalculateWorkspaceSize
        {
            get
            {
                return ((ViDi2.Local.WorkspaceDirectory)this.WorkspaceDirectory).ShouldCalculateWorkspaceSize;
            }
            set
            {
                ((ViDi2.Local.WorkspaceDirectory)this.WorkspaceDirectory).ShouldCalculateWorkspaceSize = value;
            }
        }

        public bool HasAutoSave(string workspaceName)
        {
            return this.WorkspaceDirectory.HasAutoSave(workspaceName);
        }

        public void CutWorkspace(string workspaceID, string copiedWorkspaceID)
        {
            this.WorkspaceDirectory.CutWorkspace(workspaceID, copiedWorkspaceID);
        }

        public System.Int64 GetWorkspaceSize(string workspaceName, string lastModifiedAt)
        {
            return ((ViDi2.Local.WorkspaceDirectory)this.WorkspaceDirectory).GetWorkspaceSize(workspaceName, lastModifiedAt);

        }

        /// <summary>
        /// Virtual, so a subclass can change how a new workspace path is built.
        /// </summary>
        public virtual string NewWorkspacePath(string workspace)
        {
            return ((ViDi2.Local.WorkspaceDirectory)this.WorkspaceDirectory).NewWorkspacePath(workspace);
        }
    }
}
