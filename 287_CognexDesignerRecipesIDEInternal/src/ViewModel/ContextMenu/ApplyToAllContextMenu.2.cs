/*
 * Context menu entry for recipe value rows that copies a row's value to every configuration in the
 * recipe. It is visible only when the subject's type passes the check against
 * RecipeValueRowViewModel, and enabled when the base check and the row's copy command both allow
 * it; executing it runs that command while a waiting dialog shows.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel.ContextMenu;

namespace Cognex.Designer.Recipes.IDE.Internal.ViewModel.ContextMenu
{
	using System.Composition;

	using Cognex.Designer.Recipes.IDE.Properties;

	[Shared]
	[Cognex.Designer.IDE.ExportContextMenuEntry(
		typeof(Resources),
		nameof(Resources._ApplyValueToAll),
		nameof(Resources.CopiesTheValueToAllConfigurationsInTheRecipe), 
		OrderSet = 1.0)]
	public partial class ApplyToAllContextMenu : SingleSubjectMenuItem
	{
		/// <inheritdoc/>
		protected override void InternalExecuteDefault(object subject)
		{
			// The cast is unchecked and throws InvalidCastException for any other subject type.
			var row = (RecipeValueRowViewModel)subject;
			// The command runs inside the dialog's callback and receives the same subject as its
			// parameter.
			_dialogService.ShowWaitingDialog(Resources.ApplyingToAllConfigurations, () => row.CopyValueToAllConfigurationsCommand.Execute(subject));
		}

		/// <inheritdoc/>
		protected override bool InternalGetIsVisible(object subject) => subject != null && subject.GetType().IsSubType(typeof(RecipeValueRowViewModel));

		/// <inheritdoc/>
		protected override bool InternalGetIsEnabled(object subject) => base.InternalGetIsEnabled(subject) && ((RecipeValueRowViewModel)subject).CopyValueToAllConfigurationsCommand.CanExecute(subject);
	}
}
