/*
 * Editor that delegates its change check, saving and closing to whichever view model the
 * navigation service currently shows, either a recipe group or a recipe configuration. Changing
 * the subject navigates to a recipe group or clears the view model. A mode change saves pending
 * changes, and closing goes ahead only when the navigation service allows it.
 */
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Core;
using Cognex.Diagnostics;
using Cognex.Diagnostics.Logging;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.IDE.Internal.View;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;

namespace Cognex.Designer.Recipes.IDE.Internal.View {
    public partial class RecipeGroupEditor : DocumentEditor {

        /// <summary>
        /// A group counts as changed when dirty or in error. A configuration also counts when its
        /// table is dirty or it is busy. A null or other view model counts as unchanged.
        /// </summary>
        protected override bool GetHasContentChanged() {
            var recipeGroupViewModel = navigationService.CurrentViewModel as RecipeGroupViewModel;
            if (recipeGroupViewModel != null)
                return recipeGroupViewModel.IsDirty || recipeGroupViewModel.HasErrors;

            var recipeConfigurationViewModel = navigationService.CurrentViewModel as RecipeConfigurationViewModel;
            if (recipeConfigurationViewModel != null)
                return (recipeConfigurationViewModel.IsDirty || recipeConfigurationViewModel.TableViewModel.IsDirty || recipeConfigurationViewModel.HasErrors || recipeConfigurationViewModel.IsBusy);

           return false;
        }

        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args) {
            // Saves only when there is pending content, so switching mode with nothing edited runs
            // no apply command.
            if (ContentChanged)
                SaveChanges();
        }

        protected override bool SaveChanges() {
            var recipeGroupViewModel = navigationService.CurrentViewModel as RecipeGroupViewModel;
            // The result starts as success so the apply command can set it to false. If neither
            // view model is current, no command runs and the method returns true.
            var commandResult = new CommandResult { Success = true };
            if (recipeGroupViewModel == null) {
                var recipeConfigurationViewModel = navigationService.CurrentViewModel as RecipeConfigurationViewModel;
                if (recipeConfigurationViewModel != null)
                    recipeConfigurationViewModel.ApplyCommand.Execute(commandResult);

                return commandResult.Success == true;
            }

            recipeGroupViewModel.ApplyCommand.Execute(commandResult);

            return commandResult.Success == true;
        }
        

        public override void ForceClose() {
            // Goes through the same path as a normal close, so the navigation service can still
            // refuse.
            OnClose();
        }

        protected override void OnClose() {
            if (navigationService.TryClose())
                base.OnClose();
        }

        protected override void OnSubjectChanged() {
            base.OnSubjectChanged();
            // Clearing the view model for a subject that is not a group makes the change check
            // return false and makes saving do nothing.
            if (!(Subject is RecipeGroup)) {
                navigationService.CurrentViewModel = null; 
                return;
            }

            navigationService.NavigateTo(Subject, Path);
        }
    }
}
