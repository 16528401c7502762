/*
 * Exports a shared Properties entry in the "4Prop" context menu category for recipe groups.
 * Visibility depends on the subject's runtime type. When the entry runs, a view model that wraps
 * the chosen group is bound to a new properties window, and that window is shown as a dialog.
 */
namespace Cognex.Designer.Recipes.IDE.Internal.Explorer.ContextMenu
{
    using System.Composition;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.Recipes.IDE.Internal.Utils;
    using Cognex.Designer.Recipes.IDE.Internal.View;
    using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
    using Cognex.Designer.Recipes.IDE.Properties;
    using Cognex.Designer.Recipes.Internal;

    /// <summary>
    /// The recipe group properties context menu.
    /// </summary>
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._Properties), CategorySet = "4Prop", OrderSet = 1)]
    public partial class RecipeGroupPropertiesMenuItem : SingleSubjectMenuItem
    {
        /// <inheritdoc/>
        protected override void InternalExecuteDefault(object subject)
        {
            // A new window and view model are created on every execution, so no dialog state
            // carries over between runs.
            var window = new RecipeGroupPropertiesWindow();
            // The view model constructor takes a navigation service, and a NullNavigationService
            // fills that slot for this standalone dialog.
            var navigationService = new NullNavigationService();
            // The cast assumes the subject passed the visibility check. Any other type throws
            // InvalidCastException here.
            var model = new RecipeGroupViewModel((RecipeGroup)subject, navigationService, UIServices);

            window.DataContext = model;
            UIServices.ShowDialog(window);
        }

        /// <inheritdoc/>
        protected override bool InternalGetIsVisible(object subject)
        {
            // The null test comes first because calling GetType on a null subject would throw.
            return subject != null && TypeHelper.IsSubType(subject.GetType(), typeof(RecipeGroup));
        }
    }
}
