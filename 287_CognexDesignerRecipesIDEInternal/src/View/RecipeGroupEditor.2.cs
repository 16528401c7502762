/*
 * Ties the recipe group document editor to a navigation object whose current view model is either
 * a group or a configuration view model. Change detection reads that view model's dirty, error and
 * busy flags. Saving runs its ApplyCommand with a shared CommandResult, and closing asks
 * navigation for permission first. Setting a RecipeGroup subject navigates to it, and any other
 * subject clears the view.
 */
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.Recipes.Internal;
using Cognex.Diagnostics.Logging;
using System.IO;
using System.Windows;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
    public partial class RecipeGroupEditor : DocumentEditor
    {
        private static readonly ILogger _logger = LogManager.GetLogger(typeof(RecipeGroupEditor));

        protected override bool GetHasContentChanged()
        {
            if (Navigation.CurrentViewModel is RecipeGroupViewModel groupViewModel)
                return groupViewModel.IsDirty || groupViewModel.HasErrors;

            // Any other current view model, including null, reports no changes.
            if (!(Navigation.CurrentViewModel is RecipeConfigurationViewModel configurationViewModel))
                return false;

            return configurationViewModel.IsDirty
                || configurationViewModel.TableViewModel.IsDirty
                || configurationViewModel.HasErrors
                || configurationViewModel.IsBusy;
        }

        /// <summary>
        /// Unsaved edits are applied whenever the IDE mode changes, and the result of SaveChanges
        /// is ignored here.
        /// </summary>
        protected override void OnDevEnvModeChanged(object sender, Editor.Modes.DevEnvModeChangedEventArgs args)
        {
            if (ContentChanged)
                SaveChanges();
        }

        protected override bool SaveChanges()
        {
            // Success starts as true, so when neither view model type is current nothing runs and
            // the save reports success. An ApplyCommand may overwrite it, and a null Success is
            // treated as failure.
            CommandResult updateResult = new CommandResult { Success = true };

            if (Navigation.CurrentViewModel is RecipeGroupViewModel groupViewModel)
                groupViewModel.ApplyCommand.Execute(updateResult);
            else if (Navigation.CurrentViewModel is RecipeConfigurationViewModel configurationViewModel)
                configurationViewModel.ApplyCommand.Execute(updateResult);

            if (!updateResult.Success.HasValue)
                return false;

            return updateResult.Success.Value;
        }

        protected override void OnClose()
        {
            // If navigation refuses to close, base.OnClose is skipped and the document stays open.
            if (!Navigation.TryClose())
                return;

            base.OnClose();
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            // A null subject or one of another type clears the current view model; a recipe group
            // is navigated to using both Subject and Path.
            if (!(Subject is RecipeGroup))
            {
                Navigation.CurrentViewModel = null;
                return;
            }

            Navigation.NavigateTo(Subject, Path);
        }
    }
}
