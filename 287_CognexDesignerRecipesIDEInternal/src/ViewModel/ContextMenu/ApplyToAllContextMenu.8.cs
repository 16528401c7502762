/*
 * Adds a context-menu entry that copies a recipe value row's value to all configurations of its
 * recipe by running the row's own command while a waiting dialog is shown. The subject's type
 * decides visibility, and the command's CanExecute decides enablement.
 */
using System.Composition;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Designer.Recipes.IDE.Recipes.UI.ViewModels;

namespace Cognex.Designer.Recipes.IDE.Internal.ViewModel.ContextMenu
{

    [Shared]
    [ExportContextMenuEntry(typeof(Resources), "_ApplyValueToAll",
        "CopiesTheValueToAllConfigurationsInTheRecipe",
        OrderSet = 1)]
    public partial class ApplyToAllContextMenu : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
           
            // The cast relies on InternalGetIsVisible, which shows the entry only for
            // RecipeValueRowViewModel subjects or their subtypes.
            var row = subject as RecipeValueRowViewModel;

            //execute command waiting with dialog
            row.RecipeViewModel.DialogService.ShowWaitingDialog(Resources.ApplyingToAllConfigurations, () => row.CopyValueToAllConfigurationsCommand.Execute(subject));
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            // Subtypes count too, and a null subject hides the entry.
            return subject != null && TypeHelper.IsSubType(subject.GetType(), typeof(RecipeValueRowViewModel));
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            // The base class check runs first, so its conditions win over the command's.
            if (!base.InternalGetIsEnabled(subject))
                return false;

            //get command from row and check whether it can execute
            var row = subject as RecipeValueRowViewModel;
            // Passes CanExecute the same subject that Execute later receives.
            return row.CopyValueToAllConfigurationsCommand.CanExecute(subject);
        }
    }
}
