/*
 * Closes ViDi document editors, either all at once or only the one for a given workspace name, by
 * asking each editor from the injected document manager to close itself. It also shows error
 * message boxes.
 */
using System.Composition;
using System.Windows;

using Cognex.Designer.IDE.Documents;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE.Internal
{
    [Export(typeof(IViDiEditorProvider))]
    [Shared]
    public class ViDiEditorProvider : IViDiEditorProvider
    {
        private readonly IDocumentManager _documentManager;
        private readonly IWindowManager _windowManager;

        [ImportingConstructor]
        public ViDiEditorProvider(
            IDocumentManager documentManager,
            IWindowManager windowManager)
        {
            _documentManager = documentManager;
            _windowManager = windowManager;
        }

        public void CloseAllViDiEditors()
        {
            foreach (DocumentEditor documentEditor in _documentManager.GetViDiEditors())
            {
                documentEditor.TryCloseViDiEditor();
            }
        }

        /// <summary>
        /// MessageBoxHelper.ShowError takes the message before the title, the reverse of this
        /// method's parameter order.
        /// </summary>
        public void PresentError(string title, string message)
        {
            MessageBoxHelper.ShowError(message, title);
        }

        /// <summary>
        /// Returns quietly when there is no document manager or no editor for the name. Otherwise
        /// the editor is cast to DocumentEditor and asked to close.
        /// </summary>
        public void CloseViDiEditor(string workspaceName)
        {
            IDocumentManager manager = _documentManager;
            if (manager == null)
            {
                return;
            }

            object editor = manager.GetViDiEditor(workspaceName);
            if (editor == null)
            {
                return;
            }

            ((DocumentEditor)editor).TryCloseViDiEditor();
        }
    }
}
