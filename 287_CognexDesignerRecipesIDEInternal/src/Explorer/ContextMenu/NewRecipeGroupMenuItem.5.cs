/*
 * Adds a shared, exported context menu entry in the "1New" category that reuses the inherited
 * new-item behaviour and ties it to the recipe service category node type.
 */
namespace Cognex.Designer.Recipes.IDE.Internal.Explorer.ContextMenu
{
    using System;
    using System.Composition;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.Recipes.IDE.Properties;
    using Cognex.Designer.Recipes.Internal;

    /// <summary>
    /// The new recipe group context menu.
    /// </summary>
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._NewRecipe), CategorySet = "1New", OrderSet = 1)]
    public class NewRecipeGroupMenuItem : CategoryNodeNewMenuItem
    {
        /// <inheritdoc />
        protected override Type GetCategoryTypeNode()
        {
            // This override only supplies the category node type. The inherited class decides how
            // that type is used.
            return typeof(RecipeServiceCategoryNode);
        }
    }
}
