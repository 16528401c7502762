/*
 * Adds an apply-value-to-all entry to the context menu for recipe value rows, shown only for such
 * rows, with enabling and execution handed to the row's copy-to-all-configurations command.
 */
using System.Composition;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.Recipes.IDE.Internal.Utils.Async;

namespace Cognex.Designer.Recipes.IDE.Internal.ViewModel.ContextMenu
{
	[ExportContextMenuEntry(typeof(Resources), "_ApplyValueToAll", "CopiesTheValueToAllConfigurationsInTheRecipe",
		OrderSet = 1)]
	[Shared]
	public class ApplyToAllContextMenu : SingleSubjectMenuItem
	{
		/// <summary>
		/// The casts hold only for subjects that pass the visibility test below.
		/// </summary>
		protected override void InternalExecuteDefault(object subject)
		{
			((IAsyncCommand)((RecipeValueRowViewModel)subject).CopyValueToAllConfigurationsCommand).Execute();
		}

		protected override bool InternalGetIsVisible(object subject)
		{
			// Null is checked first so GetType never runs on null; subclasses of the row type also
			// qualify.
			return ((subject != null) && TypeHelper.IsSubType(subject.GetType(), typeof(RecipeValueRowViewModel)));
		}

		protected override bool InternalGetIsEnabled(object subject)
		{
			// The row command's CanExecute is asked only when the base check allows it.
			if (!base.InternalGetIsEnabled(subject))
			{
				return false;
			}
			return ((IAsyncCommand)((RecipeValueRowViewModel)subject).CopyValueToAllConfigurationsCommand).CanExecute();
		}
	}
}
