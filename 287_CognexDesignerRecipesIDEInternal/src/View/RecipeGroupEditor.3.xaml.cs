using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.IDE.Internal.View;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Editor.Modes;
using System.Windows;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
  // RecipeGroupEditor - the editor for RecipeGroup resources
  //
  // This class implements most of the UI view of the editor
  public partial class RecipeGroupEditor : DocumentEditor
  {
    private static readonly ILogger Logger = LogManager.GetLogger(typeof(RecipeGroupEditor));

    // GetHasContentChanged - is there any unsaved content in the recieps
    protected override bool GetHasContentChanged()
    {
      var viewModel = this.NavigationService.CurrentViewModel as RecipeGroupViewModel;

      if (viewModel != null)
      {
        if (viewModel.IsDirty)
          return true;

        // Validation errors count as content changes, so an invalid edit is never reported as
        // clean.
        if (viewModel.HasErrors)
          return true;
      }
      else
      {
        var config = this.NavigationService.CurrentViewModel as RecipeConfigurationViewModel;

        if (config == null)
          return false;

        if (config.IsDirty)
          return true;

        if (config.TableViewModel.IsDirty)
          return true;

        if (config.HasErrors)
          return true;

        // A configuration still busy counts as unsaved so the editor does not report it clean
        // mid-operation.
        return config.IsBusy;
      }

      return false;
    }

    // OnDevEnvModeChanged - hook called when Edit Mode changes
    protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
    {
      // Pending edits are applied before the mode switch; the save result is ignored here.
      if(ContentChanged)
        SaveChanges();
    }

    // SaveChanges - save the unsaved contents of the recipes
    protected override bool SaveChanges()
    {
      var viewModel = this.NavigationService.CurrentViewModel as RecipeGroupViewModel;

      var r = new CommandResult() { Success = true };

      if (viewModel != null)
      {
        viewModel.ApplyCommand.Execute(r);

        // The result starts as success, so the group edit counts as saved unless the apply command
        // sets it to false or clears it.
        return (true == r.Success);
      }

      var configViewModel = this.NavigationService.CurrentViewModel as RecipeConfigurationViewModel;

      if (configViewModel != null)
      {
        configViewModel.ApplyCommand.Execute(r);
      }

      // For a configuration edit, a cleared result means failure; with no group or configuration
      // view model the preset success is returned.
      if (r.Success.HasValue)
        return r.Success.Value;

      return false;
    }

    // OnClose - hook called when the editor is being closed
    protected override void OnClose()
    {
      // If the navigation service refuses to close, the base close is skipped and the editor stays
      // open.
      if (!this.NavigationService.TryClose())
      {
        return;
      }

      base.OnClose();
    }

    // The SubjectChanged API is implemented to setup the UI navigation service
    protected override void OnSubjectChanged()
    {
      base.OnSubjectChanged();

      if (Subject as Designer.Recipes.Internal.RecipeGroup == null)
      {
        // Clear any existing navigation service
        this.NavigationService.CurrentViewModel = null;
        return;
      }

      this.NavigationService.NavigateTo(this.Subject, this.Path);
    }
  }
}
