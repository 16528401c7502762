using System.IO;

using Cognex.Designer.Spreadsheet.ViDi.PropertySheet;
using Cognex.InSight.Undo;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE.Internal
{
    /// <summary>
    /// External data implementation for handling new (still default) workspaces.
    /// </summary>
    public class ViDiDefaultWorkspaceExternalCellData : IExternalCellData
    {
        /// <summary>
        /// Supplies the workspace name assignment and reload used when a default cell is pasted.
        /// </summary>
        private readonly IViDiToolApi _toolApi;
        private string _workspaceName;

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="toolApi">The tool API to use for workspace assignment.</param>
        internal ViDiDefaultWorkspaceExternalCellData(IViDiToolApi toolApi)
        {
            _toolApi = toolApi;
        }

        string IExternalCellData.GetID()
        {
            return ResourceStrings.StringTable.TkjBg7Hqw1(8834) + _workspaceName;
        }

        bool IExternalCellData.IsModified => false;

        void IExternalCellData.Delete()
        {
            // Nothing to do now.
        }

        void IExternalCellData.Restore()
        {
            // Nothing to do now.
        }

        /// <summary>
        /// A pasted default cell gets a fresh random name rather than sharing one; each call makes
        /// a new name, so repeated pastes never reuse it.
        /// </summary>
        string IExternalCellData.CopyPaste()
        {
            string workspaceName = Path.GetRandomFileName();
            // The name is assigned before the reload so the reload targets the new workspace.
            _toolApi.SetWorkspaceName(workspaceName).Wait();
            // The field is set only after the assignment completes, so GetID reports the new name
            // only once the tool holds it.
            _workspaceName = workspaceName;
            _toolApi.ReloadWorkspace().Wait();
            return _workspaceName;
        }

        void IExternalCellData.UnCopyPaste()
        {
            // Nothing to do now.
        }
    }
}
