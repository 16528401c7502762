/*
 * Editor that hands change tracking, saving and closing to the navigation provider's current view
 * model. Content counts as changed by rules that depend on whether that view model is a recipe
 * group or a recipe configuration. Saving runs that view model's ApplyCommand with a shared
 * CommandResult and reports its outcome. A mode change saves pending changes. Closing first asks
 * the navigation provider, while ForceClose does not. A new subject either navigates to the recipe
 * group or clears the current view model.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.AppModel.View;
using Cognex.Designer.IDE.Controls.Resources;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.Recipes.Internal;
using Cognex.Diagnostics.Logging;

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
            if (NavigationProvider.CurrentViewModel is RecipeGroupViewModel currentViewModel)
            {
                // Validation errors count as a change, so a group with errors still reports
                // unsaved content.
                return currentViewModel.IsDirty || currentViewModel.HasErrors;
            }
            else if (NavigationProvider.CurrentViewModel is RecipeConfigurationViewModel recipeConfigurationViewModel)
            {
                // For a configuration, the table's own dirty flag and a busy state also count as
                // changes.
                return recipeConfigurationViewModel.IsDirty ||
                    recipeConfigurationViewModel.TableViewModel.IsDirty ||
                    recipeConfigurationViewModel.HasErrors ||
                    recipeConfigurationViewModel.IsBusy;
            }
            else
            {
                // Any other view model, or none, reports no change.
                return false;
            }
        }

        protected override void OnDevEnvModeChanged(object? sender, DevEnvModeChangedEventArgs args)
        {
            // Only saves when something changed, and the save result is ignored here.
            if (ContentChanged)
            {
                SaveChanges();
            }
        }

        protected override bool SaveChanges()
        {
            // The result starts as success, so when neither view model type matches, the method
            // returns true without running anything.
            CommandResult opResult = new CommandResult { Success = true };

            if (NavigationProvider.CurrentViewModel is RecipeGroupViewModel currentViewModel)
            {
                // The command receives opResult and may overwrite Success.
                currentViewModel.ApplyCommand.Execute(opResult);
            }
            else if (NavigationProvider.CurrentViewModel is RecipeConfigurationViewModel recipeConfigurationViewModel)
            {
                recipeConfigurationViewModel.ApplyCommand.Execute(opResult);
            }

            // if the result is gibberish, we've cancelled so don't save.
            return opResult.Success is not null ? opResult.Success.Value : false;
        }

        public override void ForceClose()
        {
            // Skips the navigation provider's TryClose check and closes through the base directly.
            base.OnClose();
        }

        protected override void OnClose()
        {
            // When the navigation provider declines, the editor stays open.
            if (!NavigationProvider.TryClose())
            {
                return;
            }

            base.OnClose();
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            if (Subject is RecipeGroup)
            {
                NavigationProvider.NavigateTo(Subject, Path);
            }
            else
            {
                // Any subject that is not a RecipeGroup, null included, clears the view model, so
                // GetHasContentChanged then returns false.
                NavigationProvider.CurrentViewModel = null;
            }
        }
    }
}
