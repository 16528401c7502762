/*
 * Explorer tree node for one standalone sheet. It keeps the sheet as its Subject, shows the sheet
 * icon and labels its default action with the Edit resource. Running that action opens the sheet
 * through the document manager given at construction, which SheetServiceCategoryNode supplies from
 * its own field.
 */
using System.Windows.Media;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.InSight.IDE.Properties;
using Cognex.Designer.Themes;

namespace Cognex.Designer.InSight.IDE.StandaloneSpreadsheet.Explorer
{
    using Resources = Cognex.Designer.InSight.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    class SheetNode : ProjectComponentNode
    {
        private readonly IDocumentManager _documentManager;
        public SheetNode(StandaloneSheet standaloneSheet, IDocumentManager documentManager, IDevEnvModeProvider modeProvider, IRegister register) : base(modeProvider, register)
        {
            // SheetPropertiesMenuItem.Execute and ExecuteDefaultAction both read this Subject back
            // and cast it to StandaloneSheet.
            this.Subject = standaloneSheet;
            this._documentManager = documentManager;
        }

        public override ImageSource Icon => Images.SheetNodeIcon;        

        public override string DefaultActionName => Resources.Edit;

        public override void ExecuteDefaultAction()
        {
            // The "as" cast makes the action do nothing when Subject is null or has been replaced
            // by something that is not a StandaloneSheet.
            var standaloneSheet = this.Subject as StandaloneSheet;
            if (standaloneSheet != null)
                _documentManager.OpenEditor(standaloneSheet);
        }
    }
}
