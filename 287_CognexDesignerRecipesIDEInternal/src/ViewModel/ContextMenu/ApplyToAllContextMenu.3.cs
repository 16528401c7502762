/*
 * Adds an "apply value to all" context-menu entry for recipe value rows. The entry shows only for
 * a RecipeValueRowViewModel subject. It is enabled when the base check passes and the row's
 * CopyValueToAllConfigurationsCommand can execute. Executing it runs that command inside a waiting
 * dialog.
 */
using System.Composition;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Recipes.IDE.Properties;

namespace Cognex.Designer.Recipes.IDE.Internal.ViewModel.ContextMenu
{
    using Resources = Cognex.Designer.Recipes.IDE.Properties.Resources;
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._ApplyValueToAll), description: nameof(Resources.CopiesTheValueToAllConfigurationsInTheRecipe), OrderSet = 1)]
    [Shared]
    public partial class ApplyToAllContextMenu : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            var row = (RecipeValueRowViewModel)subject;
            // The subject itself is the command parameter, as in the CanExecute check below.
            this.dialogService.ShowWaitingDialog(Resources.ApplyingToAllConfigurations, () => row.CopyValueToAllConfigurationsCommand.Execute(subject));
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            return subject != null && TypeHelper.IsSubType(subject.GetType(), typeof(RecipeValueRowViewModel));
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            if (!base.InternalGetIsEnabled(subject))
            {
                return false;
            }

            // A subject that is not a RecipeValueRowViewModel would throw InvalidCastException
            // here; InternalGetIsVisible admits only that type.
            var row = (RecipeValueRowViewModel)subject;
            return row.CopyValueToAllConfigurationsCommand.CanExecute(subject);
        }
    }
}
