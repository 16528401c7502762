/*
 * Adds a context-menu entry for creating a new recipe group, placed in the "1New" category at
 * order 1.0.
 */
using System;
using System.Composition;
using Cognex.Designer.IDE;
using Cognex.Designer.Recipes.IDE.Internal.Explorer;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;

namespace Cognex.Designer.Recipes.IDE.Internal.Explorer.ContextMenu
{
  [ExportContextMenuEntry(typeof (Resources), "_NewRecipe", OrderSet = 1.0, CategorySet = "1New")]
  [Shared]
  public class NewRecipeGroupMenuItem : CategoryNodeNewMenuItem
  {
    /// <summary>
    /// Targets RecipeServiceCategoryNode, whose AddNewItemToParent prompts for a name and adds a
    /// file-backed group.
    /// </summary>
    protected override Type GetCategoryTypeNode() => typeof (RecipeServiceCategoryNode);
  }
}
