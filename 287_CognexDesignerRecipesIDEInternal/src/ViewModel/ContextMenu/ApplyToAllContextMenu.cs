/*
 * Adds an "apply value to all configurations" item to the explorer context menu for recipe value
 * rows. The item is visible only for RecipeValueRowViewModel subjects. It is enabled when the base
 * rules allow it and the row's copy command can run. Execution runs that command inside the dialog
 * service's wait indicator.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Designer.Remote.Interfaces;
using Cognex.Designer.UI.ViewModel.ContextMenu;
using IExplorerMenuItem = Cognex.Designer.IDE.Explorer.Internal.MenuItems.IExplorerMenuItem;
using SingleSubjectMenuItem = Cognex.Designer.IDE.Explorer.Internal.MenuItems.SingleSubjectMenuItem;

namespace Cognex.Designer.Recipes.IDE.Internal.ViewModel.ContextMenu
{
    /// <summary>
    /// Shared means one MEF instance serves every menu. The menu text and tooltip are resolved from
    /// the Resources keys.
    /// </summary>
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._ApplyValueToAll), nameof(Resources.CopiesTheValueToAllConfigurationsInTheRecipe), OrderSet = 1)]
    public class ApplyToAllContextMenu : SingleSubjectMenuItem
    {
        // DI
        private readonly IDialogService dialogService;

        #region Constructors

        [ImportingConstructor]
        public ApplyToAllContextMenu(IDevEnvModeProvider modeProvider, IDialogService dialogService) : base(modeProvider)
        {
            this.dialogService = dialogService;
        }

        #endregion

        #region Overrides of ExplorerMenuItem

        protected override void InternalExecuteDefault(object subject)
        {
            // This cast relies on InternalGetIsVisible having limited the item to
            // RecipeValueRowViewModel subjects.
            var valueRow = (RecipeValueRowViewModel)subject;
            dialogService.ShowWaitingDialog(Resources.ApplyingToAllConfigurations, () => valueRow.CopyValueToAllConfigurationsCommand.Execute(subject));
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            // A null subject or any unrelated type hides the item.
            return subject != null && subject.GetType().IsSubType(typeof(RecipeValueRowViewModel));
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            // Base rules such as the current IDE mode are checked first, so the command's
            // CanExecute runs only when they pass.
            if (!base.InternalGetIsEnabled(subject))
            {
                return false;
            }

            return ((RecipeValueRowViewModel)subject).CopyValueToAllConfigurationsCommand.CanExecute(subject);
        }

        #endregion
    }
}
