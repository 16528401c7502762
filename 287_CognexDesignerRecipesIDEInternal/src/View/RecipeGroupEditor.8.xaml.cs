/*
 * Edits a recipe group document by delegating to whichever view model the Navigation object
 * currently shows, either a recipe group or a recipe configuration. Unsaved state, saving and
 * cancelling are all worked out from that current view model, so they follow whatever screen the
 * user has navigated to. Save and cancel share one helper that runs the view model's apply or
 * cancel command and reads back a CommandResult. Closing first asks Navigation for permission, and
 * a change of subject re-navigates to the new recipe group.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.Recipes.Internal;
using Cognex.Diagnostics.Logging;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Effects;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
    /// <summary>
    /// Interaction logic for RecipeGroupEditor.xaml
    /// </summary>
    public partial class RecipeGroupEditor : DocumentEditor
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(RecipeGroupEditor));

        protected override bool GetHasContentChanged()
        {
            if (Navigation.CurrentViewModel is RecipeGroupViewModel viewModel)
            {
                // Validation errors count as unsaved content, not only edits.
                return viewModel.IsDirty || viewModel.HasErrors;
            }
            if (Navigation.CurrentViewModel is RecipeConfigurationViewModel recipeConfigurationViewModel)
            {
                // A configuration also counts as changed when its table has edits, when it has
                // errors, or while it is busy.
                var retVal = recipeConfigurationViewModel.IsDirty || recipeConfigurationViewModel.TableViewModel.IsDirty;
                if (!retVal)
                {
                    retVal = recipeConfigurationViewModel.HasErrors;
                }

                return retVal || recipeConfigurationViewModel.IsBusy;
            }
            return false;
        }

        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            // Switching the environment mode saves pending changes automatically, and the save
            // result is ignored.
            if (ContentChanged)
            {
                SaveChanges();
            }
        }

        protected override bool SaveChanges()
        {
            return InvokeControlResetCommand(vm => vm.ApplyCommand);
        }

        protected override bool CancelChanges()
        {
            return InvokeControlResetCommand(vm => vm.CancelCommand);
        }

        public override void ForceClose()
        {
            // Skips the Navigation.TryClose check that OnClose applies.
            base.OnClose();
        }

        protected override void OnClose()
        {
            // If navigation refuses to close, the editor stays open.
            if (!Navigation.TryClose())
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
                Navigation.NavigateTo(Subject, Path);
            }
            else
            {
                // With no view model, GetHasContentChanged returns false and save or cancel run no
                // command.
                Navigation.CurrentViewModel = null;
            }
        }

        private bool InvokeControlResetCommand(Func<IApplyCancelCommands, ICommand> getCommand)
        {
            var viewModel = Navigation.CurrentViewModel as RecipeGroupViewModel;
            // Success starts as true, so when neither view model is current, saving or cancelling
            // reports success.
            var commandResult = new CommandResult() { Success = true };

            if (viewModel != null)
            {
                getCommand(viewModel).Execute(commandResult);
            }
            else
            {
                var recipeConfiguration = Navigation.CurrentViewModel as RecipeConfigurationViewModel;
                if (recipeConfiguration != null)
                {
                    getCommand(recipeConfiguration).Execute(commandResult);
                }
            }
            // A command that sets Success to null counts as a failure.
            return commandResult.Success != null && (bool)commandResult.Success;
        }
    }
}
