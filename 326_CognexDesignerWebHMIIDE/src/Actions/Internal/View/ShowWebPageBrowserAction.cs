/*
 * Adds a WebPages entry to the View menu that asks the document manager to show the tool window
 * named WebPageBrowserToolWindow. It derives directly from MenuActionBase and its CanExecute
 * returns true, so neither the mode nor the current document limits it. It sets no image.
 */
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using System.Composition;
using Prop = Cognex.Designer.WebHMI.IDE.Properties;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.View
{
    [Export(typeof(IMenuAction))]
    internal class ShowWebPageBrowserAction : MenuActionBase
    {
        private readonly IDocumentManager _documentManager;

        [ImportingConstructor]
        public ShowWebPageBrowserAction(IDocumentManager documentManager)
        {
            _documentManager = documentManager;

            DisplayName = Prop.Resources.WebPages;
            Path = "View|WebPages";
            ToolTip = Prop.Resources.WebPages;
            ActionType = ActionType.MenuItem;
            Position = 1.3;
            FocusOnCurrentDocument = false;
        }

        protected override void OnExecute(object obj)
        {
            _documentManager.ShowToolWindow("WebPageBrowserToolWindow");
        }

        protected override bool CanExecute(object obj)
        {
            return true;
        }
    }
}
