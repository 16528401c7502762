using IWorkspace = ViDi2.Training.IWorkspace;

namespace Cognex.Designer.Spreadsheet.ViDi.Editor
{
    public static partial class ViDiExtensions
    {
        /// <summary>
        /// Keeps a workspace open for the scope: opens it if it was closed, and on Dispose closes it again (unlocking it
        /// first when asked); a workspace that was open already is left as found.
        /// </summary>
        private partial class WorkspaceScope
        {
            public WorkspaceScope(IWorkspace workspace, bool unlockWhenClosing)
            {
                mWorkspace = workspace ?? throw new System.ArgumentNullException(nameof(workspace));
                mUnlockWhenClosing = unlockWhenClosing;
                mWasAlreadyOpen = workspace.IsOpen;
                if (!mWasAlreadyOpen)
                    workspace.Open();
            }
        }
    }
}
