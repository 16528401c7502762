/*
 * Registers a shared context-menu entry, labelled by the _NewWebPage resource, placed first
 * (OrderSet 1) in the "1New" category; it reuses the inherited category-node new-item behaviour
 * and only supplies WebPagesCategoryNode as the node type it targets.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.WebHMI.Controls;
using Cognex.ServiceLocator;
using System;
using System.Composition;
using Res = Cognex.Designer.WebHMI.IDE.Properties.Resources;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    [Shared]
    [ExportContextMenuEntry(typeof(Res), nameof(Res._NewWebPage), OrderSet = 1, CategorySet = "1New")]
    public class CreateNewWebPageContextMenuItem : CategoryNodeNewMenuItem
    {
        /// <inheritdoc />
        protected override Type GetCategoryTypeNode() => typeof(WebPagesCategoryNode);
    }
}
