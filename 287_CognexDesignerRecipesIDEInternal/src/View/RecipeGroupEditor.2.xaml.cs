/*
 * Edits a recipe group by handing dirty tracking, saving and closing to whichever view model the
 * navigation service currently shows: a group view model or a configuration view model. Pending
 * changes are reported when that view model is dirty or has errors, and for a configuration also
 * when its table is dirty or it is busy. Switching the dev environment mode saves those changes
 * automatically. Saving runs the current view model's ApplyCommand with a CommandResult that the
 * command can update to report the outcome.
 */
using System.Windows;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.Diagnostics;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
    /// <summary>
    /// Interaction logic for RecipeGroupEditor.xaml
    /// </summary>
    public partial class RecipeGroupEditor : DocumentEditor
    {
        private static readonly ILogger logger = LogManager.GetLogger(typeof(RecipeGroupEditor));

        protected override bool GetHasContentChanged()
        {
            // The group view model is checked first, and its answer is returned without looking at
            // the configuration case.
            var viewModel = NavigationService.CurrentViewModel as RecipeGroupViewModel;
            var configurationViewModel = NavigationService.CurrentViewModel as RecipeConfigurationViewModel;

            if (viewModel != null)
            {
                return viewModel.IsDirty || viewModel.HasErrors;
            }

            // A busy configuration counts as changed even when nothing is dirty, so a running
            // operation alone makes this return true.
            if (configurationViewModel != null && (configurationViewModel.IsDirty || configurationViewModel.TableViewModel.IsDirty || configurationViewModel.HasErrors || configurationViewModel.IsBusy))
            {
                return true;
            }

            // Any other current view model, or none at all, reports no changes.
            return false;
        }

        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            // The bool returned by SaveChanges is ignored here, so a failed save does not stop the
            // mode change.
            if (ContentChanged)
            {
                SaveChanges();
            }
        }
        protected override bool SaveChanges()
        {
            var viewModel = NavigationService.CurrentViewModel as RecipeGroupViewModel;
            var configurationViewModel = NavigationService.CurrentViewModel as RecipeConfigurationViewModel;
            // Success starts as true, so if neither view model is current, or the command leaves
            // the result untouched, the save counts as successful.
            CommandResult result = new CommandResult { Success = true };

            if (viewModel != null)
            {
                viewModel.ApplyCommand.Execute(result);
            }
            else if (configurationViewModel != null)
            {
                configurationViewModel.ApplyCommand.Execute(result);
            }

            // A command that sets Success to null is treated as a failed save.
            if (!result.Success.HasValue)
            {
                return false;
            }

            return result.Success.Value;
        }

        protected override void OnClose()
        {
            // When TryClose returns false, the base close is skipped and the document stays open.
            if (!NavigationService.TryClose())
            {
                return;
            }

            base.OnClose();
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            if (Subject is RecipeGroup recipeGroup)
            {
                NavigationService.NavigateTo(Subject, Path);
            }
            else
            {
                // Any other subject, including null, clears the view model, so
                // GetHasContentChanged returns false and SaveChanges succeeds without doing
                // anything.
                NavigationService.CurrentViewModel = null;
            }
        }
    }
}
