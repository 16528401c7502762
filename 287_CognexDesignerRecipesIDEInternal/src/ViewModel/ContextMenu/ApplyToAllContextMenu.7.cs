/*
 * Exports a shared context menu entry that copies a recipe value row's value to all configurations
 * by delegating to the row's own command. The entry is visible only for row view models. It is
 * enabled only when the base check and the command's CanExecute both pass. The copy runs inside a
 * waiting dialog.
 */
namespace Cognex.Designer.Recipes.IDE.Internal.ViewModel.ContextMenu
{
    using System.Composition;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.Recipes.IDE.Properties;

    /// <summary>
    /// The Apply to all menu item.
    /// </summary>
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._ApplyValueToAll), nameof(Resources.CopiesTheValueToAllConfigurationsInTheRecipe), OrderSet = 1)]
    public partial class ApplyToAllContextMenu : SingleSubjectMenuItem
    {
        /// <inheritdoc />
        protected override void InternalExecuteDefault(object subject)
        {
            // The cast relies on InternalGetIsVisible having accepted the subject as a
            // RecipeValueRowViewModel.
            var row = (RecipeValueRowViewModel)subject;

            // The copy is passed as a lambda to the waiting dialog call, with the
            // ApplyingToAllConfigurations text as its message.
            UIServices.ShowWaitingDialog(Resources.ApplyingToAllConfigurations, () =>
            {
                row.CopyValueToAllConfigurationsCommand.Execute(subject);
            });
        }

        /// <inheritdoc />
        protected override bool InternalGetIsVisible(object subject)
        {
            return (subject != null) && TypeHelper.IsSubType(subject.GetType(), typeof(RecipeValueRowViewModel));
        }

        /// <inheritdoc />
        protected override bool InternalGetIsEnabled(object subject)
        {
            // The base check runs first so that it can disable the entry before the command is
            // consulted.
            if (!base.InternalGetIsEnabled(subject))
            {
                return false;
            }

            // CanExecute receives the same subject that Execute gets above, so both calls judge
            // the same argument.
            return ((RecipeValueRowViewModel)subject).CopyValueToAllConfigurationsCommand.CanExecute(subject);
        }
    }
}
