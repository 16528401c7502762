/*
 * Serves as the base for the web page editing menu actions. It stores the mode provider and
 * document manager passed by each subclass and sets the entry type to menu item. It recomputes
 * IsVisible on every CurrentDocumentChanged event, so an entry shows only while the current
 * document is a WebUIDocumentEditor.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.WebHMI.IDE.DocumentEditors;
using System;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal
{
    internal abstract class HMIAction : MenuActionBase
    {
        private readonly IDevEnvModeProvider _modeProvider;
        private readonly IDocumentManager _documentManager;

        protected HMIAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
        {
            _modeProvider = modeProvider;
            _documentManager = documentManager;
            _documentManager.CurrentDocumentChanged += DocumentManagerCurrentDocumentChanged;

            ActionType = ActionType.MenuItem;

            // This runs in the base constructor, before a subclass constructor body sets its own
            // properties, so visibility is correct before the first document change.
            Update();
        }

        protected override bool CanExecute(object obj)
        {
            // Both conditions must hold, so a visible entry is still disabled outside Program
            // mode.
            return _modeProvider.Mode == DevEnvMode.Program && _documentManager.CurrentDocument is WebUIDocumentEditor;
        }

        private void DocumentManagerCurrentDocumentChanged(object sender, EventArgs e)
        {
            Update();
        }

        private void Update()
        {
            IsVisible = _documentManager.CurrentDocument is WebUIDocumentEditor;
        }
    }
}
