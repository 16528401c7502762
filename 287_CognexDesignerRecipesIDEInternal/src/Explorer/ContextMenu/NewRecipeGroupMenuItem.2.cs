/*
 * Adds a shared context-menu entry in the "1New" category, labelled by the _NewRecipe resource,
 * and leaves its behaviour to CategoryNodeNewMenuItem.
 */
using System;
using System.Composition;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Recipes.IDE.Internal.Explorer;
using Cognex.Designer.Recipes.IDE.Properties;

namespace Cognex.Designer.Recipes.IDE.Internal.Explorer.ContextMenu
{
    using Resources = Cognex.Designer.Recipes.IDE.Properties.Resources;
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), CategorySet = "1New", OrderSet = 1d, NameKey = "_NewRecipe")]
    public class NewRecipeGroupMenuItem : CategoryNodeNewMenuItem
    {
        /// <summary>
        /// This is the only override; it names the category node type, RecipeServiceCategoryNode,
        /// that the inherited behaviour works with.
        /// </summary>
        protected override Type GetCategoryTypeNode()
        {
            return typeof(RecipeServiceCategoryNode);
        }
    }
}
