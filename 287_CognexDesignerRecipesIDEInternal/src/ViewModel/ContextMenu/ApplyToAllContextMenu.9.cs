using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using System.Composition;
using RecipesResources = Cognex.Designer.Recipes.IDE.Properties.Resources;

namespace Cognex.Designer.Recipes.IDE.Internal.ViewModel.ContextMenu
{

    /// <summary>
    /// Implements the "Apply to All" context menu for items in the recipe values grid.
    /// </summary>
    /// <threadsafety static="false" instance="false"/>
    [Shared, ExportContextMenuEntry(typeof(RecipesResources), nameof(RecipesResources._ApplyValueToAll), nameof(RecipesResources.CopiesTheValueToAllConfigurationsInTheRecipe), OrderSet = 1d)]
    public class ApplyToAllContextMenu : SingleSubjectMenuItem
    {
        /// <summary>
        /// The dialog service is injected through the importing constructor and is used only to
        /// show the waiting dialog.
        /// </summary>
        readonly IDialogService _dialogService;

        /// <summary>
        /// A default constructor
        /// </summary>
        /// <param name="modeProvider">Provides information about the current application edit mode.</param>
        /// <param name="dialogService">The dialog service to use.</param>
        [ImportingConstructor]
        public ApplyToAllContextMenu( IDevEnvModeProvider modeProvider,
                                      IDialogService dialogService)
                           : base(modeProvider)
        {
            _dialogService = dialogService;
        }

        /// <summary>
        /// Applies the current value to all configurations for the parameter, if is supported. 
        /// The dialog service is used to show a waiting dialog while the change is being made 
        /// since this listing usually has configs already loaded and this could be slow.
        /// </summary>
        /// <param name="subject">Must be a recipe value row viewmodel.</param>
        protected override void InternalExecuteDefault(object subject)
        {
            // The cast throws if the subject is not a recipe value row; the menu relies on
            // InternalGetIsVisible hiding the entry for any other subject.
            var recipeRowViewModel = (RecipeValueRowViewModel)subject;
            // The original subject, not the cast row, is passed as the command parameter, so the
            // command sees the same argument that CanExecute was asked about.
            _dialogService.ShowWaitingDialog( 
                RecipesResources.ApplyingToAllConfigurations,
                () => { recipeRowViewModel.CopyValueToAllConfigurationsCommand.Execute(subject); });
        }

        /// <inheritdoc />
        protected override bool InternalGetIsVisible(object subject)
        {
            // A null subject is rejected before GetType is called, which would otherwise throw.
            return subject != null && TypeHelper.IsSubType(subject.GetType(), typeof(RecipeValueRowViewModel));
        }

        /// <inheritdoc />
        protected override bool InternalGetIsEnabled(object subject)
        {
            // The base check runs first so that a disabled mode short-circuits before the subject
            // is cast and the command is queried.
            if(!base.InternalGetIsEnabled(subject))
            {
                return false;
            }

            // This cast assumes the entry is only enabled where it is visible, that is, for recipe
            // value rows.
            return ((RecipeValueRowViewModel)subject).CopyValueToAllConfigurationsCommand.CanExecute(subject);
        }
    }
}
