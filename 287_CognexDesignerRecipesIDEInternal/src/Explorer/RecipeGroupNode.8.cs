/*
 * Explorer tree node for a recipe group. Its default action, Edit, opens the group's editor only
 * when recipeGroup is registered and otherwise shows an error dialog; renaming is gated the same
 * way. A typed name is checked with RecipeGroup.ValidateGroupName while renaming, and when
 * renaming ends the name is applied through a RecipeGroupViewModel's ApplyCommand rather than set
 * on the model directly. A failed apply is logged as a warning and reported in an error dialog.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Services;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Core;
using Cognex.Designer.Recipes.IDE.Properties;

namespace Cognex.Designer.Recipes.IDE.Internal.Explorer
{
    internal partial class RecipeGroupNode : ProjectComponentNode
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(RecipeGroupNode));

        /// <summary>
        /// Both the base rule and registration must hold, so an unregistered group can be neither
        /// renamed nor edited.
        /// </summary>
        public override bool CanRename => base.CanRename && recipeGroup.IsRegistered;
        public override ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Recipes.IDE;component/Images/Recipe_Wizard_32x32.png"));
        public override string DefaultActionName => Resources.Edit;
        public override string HelpTopic => "/RecipeProcessing/TasksAndConcepts/recipething_putComponentNameHere.html";

        public override void ExecuteDefaultAction()
        {
            Edit();
        }

        public void Edit()
        {
            if (recipeGroup.IsRegistered)
            {
                // The explicit cast throws InvalidCastException if Subject is not an
                // IApplicationComponent.
                DocumentManager.OpenEditor((IApplicationComponent)Subject, "");
            }
            else
            {
                Dialogs.ShowError(Resources.NotLoaded, Resources.TheRecipeWasNotLoadedCorrectlyPleaseReferToThe);
            }
        }

        protected override bool GetIsRenameValid()
        {
            if (!base.GetIsRenameValid())
                return false;

            var validationResult = RecipeGroup.ValidateGroupName(RenameTempText);
            // On success the message is reset to null, so an error left by an earlier rejected
            // name does not linger.
            RenameErrorMessage = (validationResult != ValidationResult.Success) ? validationResult.ErrorMessage : null;
            return (validationResult == ValidationResult.Success);
        }

        public override void OnEndRename()
        {
            // An invalid name ends the rename with the model unchanged.
            if (!IsRenameValid) return;

            // A Model that is not a RecipeGroup also ends the rename quietly.
            var group = this.Model as RecipeGroup;
            if (group == null) return;

            // The view model is built only to run its apply logic, so it gets a
            // NullNavigationService.
            var vm = new RecipeGroupViewModel(group, new NullNavigationService(), Dialogs);
            // apply new name
            vm.Name = RenameTempText;
            try
            {
                // Any exception from applying is caught here, so a failed rename never propagates
                // out of OnEndRename.
                vm.ApplyCommand.Execute(null);
            }
            catch (Exception error)
            {
                Logger.WarnException($"{Resources.FailedToRenameTheRecipeTo} {RenameTempText} {Environment.NewLine} {error.Message}", error);
                string errorMessageEntry = Resources.FailedToRenameTheRecipeTo + RenameTempText + Environment.NewLine + error.Message;
                Dialogs.ShowError(Cognex.Designer.Recipes.IDE.Properties.Resources.RenameFailed, errorMessageEntry);
            }
        }
    }
}
