/*
 * Defines two context-menu entries for the explorer. The Properties entry shows only for
 * RecipeGroup subjects; it wraps the group in a RecipeGroupViewModel and shows that in a
 * RecipeGroupPropertiesWindow through the dialog service. The New Recipe entry reuses the
 * inherited category new-item behaviour for RecipeServiceCategoryNode.
 */
using System.Composition;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.IDE.Internal.View;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Recipes.IDE.Internal.Explorer.ContextMenu
{
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._Properties), OrderSet = 1, CategorySet = "4Prop")]
    public partial class RecipeGroupPropertiesMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            RecipeGroupPropertiesWindow window = new RecipeGroupPropertiesWindow();
            // The cast throws InvalidCastException for any subject that is not a RecipeGroup;
            // InternalGetIsVisible shows this entry only for RecipeGroup subjects.
            RecipeGroupViewModel viewModel = new RecipeGroupViewModel((RecipeGroup)subject, new NullNavigationService(), this.dialogService, this.recipeRepository);
            // DataContext is set before ShowDialog so the window's bindings find the view model as
            // soon as the window opens.
            window.DataContext = viewModel;
            this.dialogService.ShowDialog(window);
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            // The test uses the subject's runtime type, and a null subject hides the entry.
            return subject != null && TypeHelper.IsSubType(subject.GetType(), typeof(RecipeGroup));
        }
    }

    [Shared]
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._NewRecipe), OrderSet = 1, CategorySet = "1New")]
    public class NewRecipeGroupMenuItem : Cognex.Designer.IDE.Explorer.Nodes.Internal.CategoryNodeNewMenuItem
    {
        /// <summary>
        /// RecipeServiceCategoryNode is the category type this entry hands to the inherited
        /// new-item behaviour.
        /// </summary>
        protected override System.Type GetCategoryTypeNode()
        {
            return typeof(RecipeServiceCategoryNode);
        }
    }
}
