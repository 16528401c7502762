using Cognex.Designer.Spreadsheet.ViDi;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE
{
    /// <summary>
    ///     Defines a provider for with the responsibility of closing / creating
    ///     the ViDi Editor representing a specific workspace.
    /// </summary>
    public interface IViDiEditorProvider
    {
        /// <summary>
        ///     Closes the editor representing the specified workspace.
        /// </summary>
        /// <param name="workspaceName">The workspace whose editor should be closed.</param>
        void CloseViDiEditor(string workspaceName);
        
        /// <summary>
        ///     Closes all ViDi editors.
        /// </summary>
        void CloseAllViDiEditors();
        
        /// <summary>
        ///     Presents an error to the user.
        /// </summary>
        void PresentError(string title, string message);
    }
}
