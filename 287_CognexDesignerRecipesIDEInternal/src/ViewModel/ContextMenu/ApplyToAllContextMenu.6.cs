/*
 * Exports a shared "_Apply Value to All" context menu entry for a single RecipeValueRowViewModel
 * subject. The entry is visible only for that type, and it is enabled through the row's
 * copy-to-all-configurations command, which it also runs.
 */
namespace Cognex.Designer.Recipes.IDE.Internal.ViewModel.ContextMenu
{
    using System.Composition;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.Recipes.IDE.Internal.Utils.Async;

    [ExportContextMenuEntry(HeaderSet = "_Apply Value to All", OrderSet = 1.0, TooltipSet = "Copies the value to all configurations in the recipe.")]
    [Shared]
    public class ApplyToAllContextMenu : SingleSubjectMenuItem
    {
        /// <summary>
        /// The cast assumes a RecipeValueRowViewModel subject, as the visibility check requires;
        /// any other type would throw InvalidCastException.
        /// </summary>
        protected override void InternalExecuteDefault(object subject)
        {
            ((RecipeValueRowViewModel)subject).CopyValueToAllConfigurationsCommand.Execute();
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            return subject != null && TypeHelper.IsSubType(subject.GetType(), typeof(RecipeValueRowViewModel));
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            // The base check runs first, so the command's CanExecute is consulted only when the
            // base allows it.
            if (!base.InternalGetIsEnabled(subject))
            {
                return false;
            }

            return ((RecipeValueRowViewModel)subject).CopyValueToAllConfigurationsCommand.CanExecute();
        }
    }
}
