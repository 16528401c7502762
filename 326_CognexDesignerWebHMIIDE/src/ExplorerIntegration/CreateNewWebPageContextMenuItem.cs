/*
 * Registers a "_NewWebPage" entry in the "1New" category of the explorer context menu. All the
 * behavior comes from CategoryNodeNewMenuItem; this class only tells it that WebPagesCategoryNode
 * is the category node type.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.WebHMI.IDE.Editors;
using Cognex.Designer.WebHMI.IDE.Properties;
using System;
using System.Composition;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    using Resources = Cognex.Designer.WebHMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), "_NewWebPage", null, OrderSet = 1, CategorySet = "1New")]
    public class CreateNewWebPageContextMenuItem : CategoryNodeNewMenuItem
    {
        [ImportingConstructor]
        public CreateNewWebPageContextMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
        { }

        /// <summary>
        /// The base class uses this type to decide which category node the new-item entry belongs
        /// to.
        /// </summary>
        protected override Type GetCategoryTypeNode()
        {
            return typeof(WebPagesCategoryNode);
        }
    }
}
