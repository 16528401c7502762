/*
 * Adds a View-menu button, labelled with the WebPages resource text, that asks the document
 * manager to show the tool window named "WebPages". Unlike HMIAction subclasses, it checks neither
 * the mode nor the current document, so it can always execute.
 */
namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.View
{
    [System.Composition.ExportAttribute(typeof(Cognex.Designer.IDE.MainMenu.IMenuAction))]
    internal class ShowWebPageBrowserAction : Cognex.Designer.IDE.MainMenu.MenuActionBase
    {
        private readonly Cognex.Designer.IDE.Documents.IDocumentManager _documentManager;

        [System.Composition.ImportingConstructorAttribute]
        public ShowWebPageBrowserAction(Cognex.Designer.IDE.Documents.IDocumentManager documentManager)
        {
            _documentManager = documentManager;
            base.DisplayName = Cognex.Designer.WebHMI.IDE.Properties.Resources.WebPages;
            // A lone "{0}" placeholder makes this plain "View", the same menu path
            // ToggleGridAction uses.
            base.Path = string.Format("{0}", "View");
            base.ToolTip = Cognex.Designer.WebHMI.IDE.Properties.Resources.WebPages;
            base.ActionType = Cognex.Designer.IDE.MainMenu.ActionType.Button;
            base.Position = 1.3;
        }

        protected override void OnExecute(System.Object obj)
        {
            _documentManager.ShowToolWindow(string.Format("{0}", "WebPages"));
        }

        protected override System.Boolean CanExecute(System.Object obj)
        {
            return true;
        }
    }
}
