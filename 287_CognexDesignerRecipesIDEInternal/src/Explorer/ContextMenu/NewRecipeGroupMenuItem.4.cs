/*
 * Exports a shared "_New Recipe" context menu entry, placed first (order 1.0) in category "1New",
 * and sets RecipeServiceCategoryNode as the category node type its base class uses.
 */
namespace Cognex.Designer.Recipes.IDE.Internal.Explorer.ContextMenu
{
    using System;
    using System.Composition;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Nodes.Internal;

    [ExportContextMenuEntry(HeaderSet = "_New Recipe", OrderSet = 1.0, CategorySet = "1New")]
    [Shared]
    public class NewRecipeGroupMenuItem : CategoryNodeNewMenuItem
    {
        protected override Type GetCategoryTypeNode() => typeof(RecipeServiceCategoryNode);
    }
}
