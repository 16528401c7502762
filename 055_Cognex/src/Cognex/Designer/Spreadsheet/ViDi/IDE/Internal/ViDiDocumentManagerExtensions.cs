/*
 * Finds and closes open document editors that show ViDi cell workspaces. Lookup by name returns
 * the first matching editor or null. Listing yields every editor with a workspace subject from a
 * snapshot. Closing stops training before running the editor's close command.
 */
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Editor;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE.Internal
{
    /// <summary>
    /// Extension methods to make it easier to work with the <see cref="IDocumentManager"/>
    /// </summary>
    public static class ViDiDocumentManagerExtensions
    {
        /// <summary>
        /// Only ViDiDocumentEditor instances are considered, and their workspace names are compared
        /// with ordinal string equality. When no editor matches, the method returns null.
        /// </summary>
        public static ViDiDocumentEditor GetViDiEditor(this IDocumentManager documentManager, string workspaceName)
        {
            foreach (var doc in documentManager.CurrentDocuments)
            {
                var editor = doc as ViDiDocumentEditor;
                if (editor != null
                    &&
                    editor.Subject is ViDiCellWorkspaceConfiguration cellWorkspace 
                    &&
                    cellWorkspace.Details.WorkspaceName == workspaceName)
                {
                    return editor;
                }
            }

            return null;
        }

        public static IEnumerable<DocumentEditor> GetViDiEditors(this IDocumentManager documentManager)
        {
            // The documents are copied first, so the loop runs over a fixed set even if a caller
            // closes editors between yields.
            var docs = documentManager.CurrentDocuments.ToArray();
            foreach (var doc in docs)
            {
                if (doc.Subject is ViDiCellWorkspaceConfiguration)
                {
                    yield return doc;
                }
            }
        }

        /// <summary>
        /// If the content isn't a ViDiEditor, the method returns without stopping training or
        /// closing. The close runs only when the command reports it can execute.
        /// </summary>
        public static void TryCloseViDiEditor(this DocumentEditor doc)
        {
            var editor = doc.Content as ViDiEditor;
            if (editor == null)
            {
                return;
            }

            editor.StopTraining();

            if (doc.CloseCommand.CanExecute(null))
            {
                doc.CloseCommand.Execute(null);
            }
        }
    }
}
