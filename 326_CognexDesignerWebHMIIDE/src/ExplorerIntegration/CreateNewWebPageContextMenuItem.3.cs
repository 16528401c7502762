namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    using System;
    using System.Composition;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.WebHMI.IDE.Properties;

    /// <summary>
    /// Menu item allowing Web Pages to be created from the Explorer.
    /// </summary>
    [Shared, ExportContextMenuEntry(typeof(Resources), "_NewWebPage", null, OrderSet = 1, CategorySet = "1New")]
    public class CreateNewWebPageContextMenuItem : CategoryNodeNewMenuItem
    {
        /// <summary>
        /// The entry is offered under the web pages category node only.
        /// </summary>
        protected override Type GetCategoryTypeNode()
        {
            return typeof(WebPagesCategoryNode);
        }
    }
}
