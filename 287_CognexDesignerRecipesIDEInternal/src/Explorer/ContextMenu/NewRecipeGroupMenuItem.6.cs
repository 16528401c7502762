/*
 * Adds a context-menu entry for creating a new recipe, exported as a shared part in the "1New"
 * category set. All its behaviour comes from CategoryNodeNewMenuItem, tied here to recipe service
 * category nodes.
 */
using System;
using System.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Cognex.Designer.IDE.Contracts;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Designer.Recipes.IDE.Recipes.UI.ViewModels;
using Cognex.Designer.Recipes.IDE.ViewModel.ApplicationCategory;

namespace Cognex.Designer.Recipes.IDE.Internal.Explorer.ContextMenu
{
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), "_NewRecipe", OrderSet = 1, CategorySet = "1New")]
    public class NewRecipeGroupMenuItem : CategoryNodeNewMenuItem
    {
        /// <summary>
        /// The returned type names the category node the inherited new-item logic is tied to.
        /// </summary>
        protected override Type GetCategoryTypeNode() => typeof(RecipeServiceCategoryNode);
    }
}
