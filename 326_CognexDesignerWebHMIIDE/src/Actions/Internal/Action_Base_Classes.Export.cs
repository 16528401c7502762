/*
 * Base for menu actions that work on the web HMI editor. An action is enabled only in Dev mode
 * while a WebUIDocumentEditor is the current document. After a subclass's ExecuteAction runs,
 * focus goes back to that editor. Visibility follows the same editor check each time
 * OnCurrentDocumentChanged fires.
 */
namespace Cognex.Designer.WebHMI.IDE.Actions.Internal
{
    internal abstract partial class HMIAction : Cognex.Designer.IDE.MainMenu.MenuActionBase
    {
        private readonly Cognex.Designer.Editor.Modes.IDevEnvModeProvider _modeProvider;
        private readonly Cognex.Designer.IDE.Documents.IDocumentManager _documentManager;

        protected abstract void ExecuteAction();

        protected override System.Boolean CanExecute(System.Object obj)
        {
            if (_modeProvider.Mode != Cognex.Designer.Editor.Modes.DevEnvMode.Dev)
            {
                return false;
            }
            return _documentManager.CurrentDocument is Cognex.Designer.WebHMI.IDE.DocumentEditors.WebUIDocumentEditor;
        }

        protected override void OnExecute(System.Object obj)
        {
            ExecuteAction();
            // Focus is set after ExecuteAction, so it goes to whichever editor is current once the
            // action has finished.
            SetFocusToCurrentDocument();
        }

        protected void SetFocusToCurrentDocument()
        {
            Cognex.Designer.WebHMI.IDE.DocumentEditors.WebUIDocumentEditor editor = _documentManager.CurrentDocument as Cognex.Designer.WebHMI.IDE.DocumentEditors.WebUIDocumentEditor;
            // The as cast gives null for any other kind of document, and then nothing is focused.
            if (editor != null)
            {
                editor.SetFocus();
            }
        }

        private void OnCurrentDocumentChanged(System.Object sender, System.EventArgs e)
        {
            UpdateVisibility();
        }

        private void UpdateVisibility()
        {
            IsVisible = _documentManager.CurrentDocument is Cognex.Designer.WebHMI.IDE.DocumentEditors.WebUIDocumentEditor;
        }
    }
}
