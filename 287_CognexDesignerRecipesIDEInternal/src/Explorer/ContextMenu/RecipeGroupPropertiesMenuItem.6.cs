/*
 * Adds a Properties entry to the explorer context menu for recipe groups. InternalGetIsVisible
 * shows it only for a non-null subject whose runtime type passes the RecipeGroup check.
 * InternalExecuteDefault wraps that subject in a new view model and shows a properties window
 * bound to it as a dialog.
 */
using System.Composition;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Implementation.Internal.Jobs.UI;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.IDE.Internal.View;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Designer.Recipes.Internal;
using RecipeGroup = Cognex.Designer.Recipes.Internal.RecipeGroup;

namespace Cognex.Designer.Recipes.IDE.Internal.Explorer.ContextMenu
{
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._Properties), null, OrderSet = 1d, CategorySet = "4Prop")]
    [Shared]
    public partial class RecipeGroupPropertiesMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            // The direct cast throws for a subject that is not a RecipeGroup, so this step depends
            // on the visibility check having filtered the subject first.
            var viewModel = new RecipeGroupViewModel((Designer.Recipes.Internal.RecipeGroup)subject, new NullNavigationService(), this.ScreenService, this.DispatcherGiveUpNotifier, this.ResourceLifeCycleManager);
            var window = new RecipeGroupPropertiesWindow { DataContext = viewModel };
            this.ScreenService.ShowDialog(window);
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            // Testing for null first keeps GetType from being called on a null subject.
            return subject != null && TypeHelper.IsSubType(subject.GetType(), typeof(RecipeGroup));
        }
    }
}
