/*
 * Explorer node behaviour for a recipe group: editing and renaming both depend on the group being
 * registered. Rename validity combines the base check with the group-name rule and stores the
 * error text to show. OnEndRename applies the name only when that check passed, and it reports any
 * failure in the log and in an error dialog.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Designer.Recipes.Internal;
using System;
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;
using System.Windows.Media;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Recipes.IDE.Internal.Explorer
{
  internal partial class RecipeGroupNode : ProjectComponentNode
  {
    private static readonly ILogger Logger = LogManager.GetLogger(typeof (RecipeGroupNode));

    /// <summary>
    /// Unregistered groups cannot be renamed, which matches Edit refusing to open them.
    /// </summary>
    public override bool CanRename => base.CanRename && m_recipeGroup.IsRegistered;

    public override ImageSource Icon => (ImageSource) AssemblyResourceLoader.GetImage(new Uri(Images.Recipe));

    public override string DefaultActionName => Resources.Edit;

    public override string HelpTopic => "23468";

    public override void ExecuteDefaultAction() => Edit();

    public void Edit()
    {
      // An unregistered group gets an error dialog instead of an editor.
      if (m_recipeGroup.IsRegistered)
        m_editorService.OpenEditor((IApplicationComponent) Subject, "");
      else
        m_messageDisplay.ShowError(Resources.NotLoaded, Resources.TheRecipeWasNotLoadedCorrectlyPleaseReferToThe);
    }

    protected override bool GetIsRenameValid()
    {
      if (!base.GetIsRenameValid())
        return false;
      ValidationResult validationResult = RecipeGroup.ValidateGroupName(RenameTempText);
      // Setting null on success clears any error left over from an earlier invalid entry.
      RenameErrorMessage = validationResult != ValidationResult.Success ? validationResult.ErrorMessage : (object) null;
      return validationResult == ValidationResult.Success;
    }

    public override void OnEndRename()
    {
      if (!IsRenameValid)
        return;
      // If the model is not a RecipeGroup, the rename is silently dropped.
      RecipeGroup recipeGroup = Model as RecipeGroup;
      if (recipeGroup == null)
        return;
      // The rename runs through the view model's Apply command, with a null navigation service
      // because no view is shown.
      RecipeGroupViewModel groupViewModel = new RecipeGroupViewModel(recipeGroup, new NullNavigationService(), m_messageDisplay, m_fileLoadManager);
      groupViewModel.Name = RenameTempText;
      try
      {
        ((ICommand) groupViewModel.ApplyCommand).Execute((object) null);
      }
      catch (Exception ex)
      {
        // The exception is logged and shown; both messages name the attempted name and include the
        // exception text.
        Logger.WarnException(Resources.FailedToRenameTheRecipeTo + this.RenameTempText + Environment.NewLine + ex.Message, ex);
        string message = Resources.FailedToRenameTheRecipeTo + this.RenameTempText + Environment.NewLine + ex.Message;
        m_messageDisplay.ShowError(Resources.RenameFailed, message);
      }
    }
  }
}
