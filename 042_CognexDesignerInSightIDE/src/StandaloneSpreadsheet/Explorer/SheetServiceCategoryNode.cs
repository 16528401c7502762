/*
 * Shared explorer category node, exported as IDevService, that groups standalone sheets under the
 * sheet service and gives the group its Spreadsheets description, help topic, icon and Index.
 * AddNewItemToParent creates a StandaloneSheet through the component factory, adds it as a child
 * of the SheetService subject and opens it in an editor. CreateNode wraps each sheet subject in a
 * SheetNode that shares this node's document manager and register.
 */
using System;
using System.Windows.Media;
using System.Composition;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.InSight.Services;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Themes;
using Cognex.Designer.InSight.IDE.Properties;
using Cognex.Designer.Editor.Modes;

namespace Cognex.Designer.InSight.IDE.StandaloneSpreadsheet.Explorer
{
    [Export(typeof(IDevService))]
    [Shared]
    class SheetServiceCategoryNode : ServiceCategoryNode
    {
        private readonly IDocumentManager documentManager;
        private readonly IComponentFactory componentFactory;

        public override string Description => Resources.Spreadsheets;
        
        public override string HelpTopic => "SpreadsheetsDropNode";
        
        public override ImageSource Icon => Images.SheetsNodeIcon;

        public override int Index => 200;

        public override void AddNewItemToParent(string pathToFolder = null)
        {
            SheetService sheetService = Subject as SheetService;
            // If Subject is not a SheetService, no sheet is created and no editor opens.
            if (sheetService != null)
            {
                StandaloneSheet standaloneSheet = this.componentFactory.CreateComponent<StandaloneSheet>(typeof(StandaloneSheet), "", sheetService);
                // The new sheet is added to the service before the editor is opened on it.
                sheetService.AddChild(standaloneSheet);
                documentManager.OpenEditor(standaloneSheet);
            }
        }

        protected override IBaseNode CreateNode(object subject)
        {
            // The explicit casts throw InvalidCastException if subject is not a StandaloneSheet or
            // ModeProvider is not an IDevEnvModeProvider.
            return new SheetNode(
                (StandaloneSheet)subject,
                this.documentManager,
                (IDevEnvModeProvider)this.ModeProvider,
                base.Register);
        }
    }
}
