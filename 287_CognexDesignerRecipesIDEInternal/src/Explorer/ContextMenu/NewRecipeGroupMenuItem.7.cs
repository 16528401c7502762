/*
 * Registers a shared, MEF-exported explorer context-menu entry for new recipes, tied to
 * RecipeServiceCategoryNode through its one override.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using System;
using System.Composition;

namespace Cognex.Designer.Recipes.IDE.Internal.Explorer.ContextMenu
{
	[ExportContextMenuEntry(typeof(Properties.Resources), "_NewRecipe", null, OrderSet = 1.0, CategorySet = "1New")]
	[Shared]
	public class NewRecipeGroupMenuItem : CategoryNodeNewMenuItem
	{
		/// <summary>
		/// MEF injects the mode provider, which is passed unchanged to the base class.
		/// </summary>
		[ImportingConstructor]
		public NewRecipeGroupMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
		{
		}

		protected override Type GetCategoryTypeNode()
		{
			return typeof(RecipeServiceCategoryNode);
		}
	}
}
