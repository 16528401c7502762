using System.Composition;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.Templates.IDE.Properties;


namespace Cognex.Designer.Templates.IDE.Internal
{
    using Resources = Cognex.Designer.Templates.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Exported so the main menu discovers this action. The importing constructor receives the
    /// document manager.
    /// </summary>
    [Export(typeof(IMenuAction))]
    internal class ViewTemplateBrowserAction : MenuActionBase
    {
        private readonly IDocumentManager documentManager;

        /// <summary>
        /// Initializes a new instance of <see cref="ViewTemplateBrowserAction"/>
        /// </summary>
        /// <param name="documentManager">The document manager to be used to show
        /// the text view tool window</param>
        [ImportingConstructor]
        public ViewTemplateBrowserAction(IDocumentManager documentManager)
        {
            this.documentManager = documentManager;
            this.DisplayName = Resources.Te_mplates;
            this.Path = "View";
            this.Image = AssemblyResourceLoader.GetImage("Templates.IDE;Ribbon;View.Templates_400.png", 16);
            this.Position = 1;
            this.ActionType = ActionType.MenuItem; // CheckedActionButton in the first commit: this version's menu has MenuItem
            this.ToolTip = Resources.Templates;
        }


        protected override void OnExecute(object obj)
        {
            // This name must match the name the Template Browser tool window is registered under.
            this.documentManager.ShowToolWindow("Template Browser");
        }


        protected override bool CanExecute(object obj)
        {
            // The action is always enabled.
            return true;
        }
    }
}
