using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.IDE.Internal.View;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.Recipes.IDE.Properties;
using System.Composition;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.Recipes.IDE.Internal.Explorer.ContextMenu
{
    using Resources = Cognex.Designer.Recipes.IDE.Properties.Resources;
    /// <summary>
    /// Shows properties for Recipe nodes in explorer tree.
    /// </summary>
    /// <seealso cref="Cognex.Designer.IDE.Explorer.Internal.MenuItems.SingleSubjectMenuItem" />
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), @"_Properties", null, OrderSet = 1, CategorySet = @"4Prop")]
    public partial class RecipeGroupPropertiesMenuItem : SingleSubjectMenuItem
    {
        /// <summary>
        /// Executes the default action.
        /// </summary>
        /// <param name="subject">The subject.</param>
        protected override void InternalExecuteDefault(object subject)
        {
            // A new window and view model are built on every call, so no edit state carries over
            // from one opening to the next.
            var window = new RecipeGroupPropertiesWindow();
            // The cast assumes InternalGetIsVisible has already confirmed that the subject is a
            // RecipeGroup.
            var viewModel = new RecipeGroupViewModel((RecipeGroup)subject, new NullNavigationService(), DialogManager, PromptHelper);
            window.DataContext = viewModel;

            DialogManager.ShowDialog(window);
        }
        
        /// <summary>
        /// Determines whether this menu item should be visible for a given subject.
        /// </summary>
        /// <param name="subject">The subject.</param>
        /// <returns>True if subject is <see cref="RecipeGroup" />, false otherwise.</returns>
        protected override bool InternalGetIsVisible(object subject)
        {
            // The subtype check also matches derived groups such as FileRecipeGroup, and a null
            // subject hides the entry.
            return subject != null && TypeHelper.IsSubType(subject.GetType(), typeof(RecipeGroup));
        }
    }
}
