/*
 * Adds a context-menu entry for recipe value rows that runs the row's
 * CopyValueToAllConfigurationsCommand. Visibility checks the subject's type, enablement combines
 * the base check with the command's CanExecute, and execution hands the command to a waiting
 * dialog.
 */
using System.ComponentModel;
using System.Composition;
using System.Diagnostics.Contracts;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.IDE.Properties;

namespace Cognex.Designer.Recipes.IDE.Internal.ViewModel.ContextMenu {
    using Resources = Cognex.Designer.Recipes.IDE.Properties.Resources;
    [ExportContextMenuEntry(typeof(Resources), "_ApplyValueToAll", "CopiesTheValueToAllConfigurationsInTheRecipe", OrderSet = 1)]
    [SharedAttribute]
    public partial class ApplyToAllContextMenu: SingleSubjectMenuItem {
        protected override void InternalExecuteDefault(object subject) {
            // The direct cast throws if the subject is not a row, so it relies on visibility
            // limiting subjects to rows.
            var row = (RecipeValueRowViewModel)subject;
            // The command is passed as a callback, so the dialog service decides when it runs.
            this._dialogService.ShowWaitingDialog(Resources.ApplyingToAllConfigurations, () => row.CopyValueToAllConfigurationsCommand.Execute(subject));
        }

        protected override bool InternalGetIsVisible(object subject) {
            // A null subject hides the entry; subtypes of the row type also qualify.
            return subject != null && TypeHelper.IsSubType(subject.GetType(),typeof(RecipeValueRowViewModel));
        }
        protected override bool InternalGetIsEnabled(object subject) {
            // The && short-circuits, so the cast and CanExecute run only after the base check
            // passes.
            return base.InternalGetIsEnabled(subject) && ((RecipeValueRowViewModel)subject).CopyValueToAllConfigurationsCommand.CanExecute(subject);
        }
    }
}
