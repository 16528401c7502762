/*
 * Adds a "new recipe" entry to the explorer context menu, exported through its attribute with an
 * order and a "1New" category. The inherited menu logic does the work, and this subclass only
 * names the category node type it targets.
 */
namespace Cognex.Designer.Recipes.IDE.Internal.Explorer.ContextMenu
{
    using System;
    using System.Composition;

    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.Recipes.IDE.Internal.Explorer;
    using Cognex.Designer.Recipes.IDE.Properties;

    /// <summary>
    /// A low priority, always visible context menu.
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources), "_NewRecipe", null, OrderSet = 1.0, CategorySet = "1New")]
    [Shared]
    public class NewRecipeGroupMenuItem : CategoryNodeNewMenuItem
    {
        /// <inheritdoc />
        protected override Type GetCategoryTypeNode()
        {
            // Returning this type links the entry to the recipes category node, whose
            // AddNewItemToParent asks for a name, creates the group and opens its editor.
            return typeof(RecipeServiceCategoryNode);
        }
    }
}
