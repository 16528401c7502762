/*
 * Adds a Properties entry to the explorer context menu that is visible only for recipe groups and
 * opens a modal properties dialog bound to a new view model for the selected group.
 */
using System.Composition;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Recipes.IDE.Internal.View;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Designer.Recipes.IDE.Internal.Utils;

namespace Cognex.Designer.Recipes.IDE.Internal.Explorer.ContextMenu
{
    using Resources = Cognex.Designer.Recipes.IDE.Properties.Resources;
	/// <summary>
	/// Context menuitem for recipe group properties
	/// </summary>
	[Shared]
	[ExportContextMenuEntry(typeof(Resources), @"_Properties", null, CategorySet = @"4Prop", OrderSet = 1.0)]
	public partial class RecipeGroupPropertiesMenuItem : SingleSubjectMenuItem
	{
		/// <summary>
		/// A new window and view model are built on each call. The cast relies on the subject
		/// having passed the visibility check and throws InvalidCastException for any other type.
		/// </summary>
		protected override void InternalExecuteDefault(object subject)
		{
				var propertiesWindow = new RecipeGroupPropertiesWindow();
				var viewModel = new RecipeGroupViewModel((RecipeGroup)subject, new NullNavigationService(), dialogService_, registry_);
				propertiesWindow.DataContext = viewModel;
				dialogService_.ShowDialog(propertiesWindow);
		}


		protected override bool InternalGetIsVisible(object subject)
		{
			// Hidden for a null subject; otherwise visibility follows TypeHelper.IsSubType applied
			// to the subject's runtime type against RecipeGroup.
			return (subject != null && TypeHelper.IsSubType(subject.GetType(), typeof (RecipeGroup)));
		}
	}
}
