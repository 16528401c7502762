/*
 * Adds a Properties entry in the "4Prop" category to recipe group context menus. The entry is
 * visible only for a non-null subject whose type is RecipeGroup or a subtype. Executing it wraps
 * the subject in a RecipeGroupViewModel and shows that model in a modal properties window through
 * the dialog service.
 */
using System.Composition;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Recipes.IDE.Internal.View;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Designer.Recipes.Internal;

namespace Cognex.Designer.Recipes.IDE.Internal.Explorer.ContextMenu
{
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), "_Properties", OrderSet = 1d, CategorySet = "4Prop")]
    public class RecipeGroupPropertiesMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            var dialog = new RecipeGroupPropertiesWindow();
            // The cast relies on InternalGetIsVisible having limited subjects to RecipeGroup. A
            // NullNavigationService stands in for a navigation service.
            var viewModel = new RecipeGroupViewModel((RecipeGroup)subject, new NullNavigationService(), this.DialogService, this.EditorControllerManager);
            // The DataContext is set before ShowDialog so the window's bindings see the view model
            // when it opens.
            dialog.DataContext = viewModel;
            this.DialogService.ShowDialog(dialog);
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            return subject != null && TypeHelper.IsSubType(subject.GetType(), typeof(RecipeGroup));
        }
    }
}
