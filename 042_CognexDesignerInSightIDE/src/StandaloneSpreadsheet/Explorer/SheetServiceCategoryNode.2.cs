/*
 * Supplies the explorer category node for standalone spreadsheets, exported through
 * System.Composition as a single shared IDevService. It reports fixed display data: a localized
 * description, a help topic, an icon and an ordering index of 200. Adding an item creates a
 * StandaloneSheet under the node's SheetService subject, attaches it and opens its editor. Each
 * child StandaloneSheet is wrapped in a SheetNode.
 */
namespace Cognex.Designer.InSight.IDE.StandaloneSpreadsheet.Explorer
{
    using System.Composition;
    using System.Windows.Media;

    using Cognex.Designer.Core;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.Nodes;
    using Cognex.Designer.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.InSight.Services;
    using Cognex.Designer.Themes;

    [Shared]
    [Export(typeof(IDevService))]
    internal class SheetServiceCategoryNode : ServiceCategoryNode
    {
        public override string Description
        {
            get { return Properties.Resources.Spreadsheets; }
        }

        public override string HelpTopic
        {
            get { return "IDEConnectStandaloneSpreadsheets"; }
        }

        public override ImageSource Icon
        {
            get { return Images.SheetsNodeIcon; }
        }

        public override int Index
        {
            get { return 200; }
        }

        public override void AddNewItemToParent(string pathToFolder = null)
        {
            // If the subject is not a SheetService, the cast yields null and nothing is added. The
            // pathToFolder argument is ignored.
            var sheetService = this.Subject as SheetService;
            if (sheetService != null)
            {
                var addedComponent = this.ComponentFactory.CreateComponent<StandaloneSheet>(typeof(StandaloneSheet), string.Empty, sheetService);
                sheetService.AddChild(addedComponent);
                this.ComponentService.OpenEditor(addedComponent, string.Empty);
            }
        }

        protected override IBaseNode CreateNode(object subject)
        {
            // The direct cast throws InvalidCastException for any subject that is not a
            // StandaloneSheet.
            return new SheetNode((StandaloneSheet)subject, this.ComponentService, this.ModeProvider, this.Register);
        }
    }
}
