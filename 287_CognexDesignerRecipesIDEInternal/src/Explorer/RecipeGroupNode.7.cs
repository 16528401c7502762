/*
 * Presents a recipe group as a project explorer node, supplying its icon, help topic, edit and
 * rename behaviour. The default action and Edit open the document editor only when the recipe is
 * registered, and otherwise show an error. A rename is checked with the group-name rule and then
 * applied through a recipe group view model's apply command, with any failure logged and reported.
 */
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Diagnostics.Logging;
using System;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;

namespace Cognex.Designer.Recipes.IDE.Internal.Explorer;

internal partial class RecipeGroupNode : ProjectComponentNode {
    /// <summary>
    /// A rename is offered only when the base node allows it and the recipe is registered.
    /// </summary>
    public override bool CanRename => base.CanRename && Recipe.IsRegistered;

    public override ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.Recipes.IDE;component/internal/resources/designerbrowser.png", UriKind.Relative));

    public override string DefaultActionName => Resources.Edit;

    public override string HelpTopic => "RGE3{50F8833E-688C-4027-B80E-3078C97C7F07}";

    public override void ExecuteDefaultAction() {
        Edit();
    }

    public void Edit() {
        if (Recipe.IsRegistered) {
            DocumentService.OpenEditor(Subject, "");
        } else {
            Dialog.ShowError(Resources.NotLoaded, Resources.TheRecipeWasNotLoadedCorrectlyPleaseReferToThe);
        }
    }

    protected override bool GetIsRenameValid() {
        if (!base.GetIsRenameValid()) {
            return false;
        }
        ValidationResult validationResult = Cognex.Designer.Recipes.Internal.RecipeGroup.ValidateGroupName(RenameTempText);
        // On success the message is cleared, so an error from an earlier invalid name does not
        // linger.
        RenameErrorMessage = validationResult != ValidationResult.Success ? validationResult.ErrorMessage : null;
        return validationResult == ValidationResult.Success;
    }

    public override void OnEndRename() {
        if (!IsRenameValid) {
            return;
        }
        if (Model is Recipes.Internal.RecipeGroup recipeGroup) {
            // This view model is built only to apply the rename, with a NullNavigationService.
            RecipeGroupViewModel viewModel = new(recipeGroup, new NullNavigationService(), Dialog);
            viewModel.Name = RenameTempText;
            try {
                viewModel.ApplyCommand.Execute(null);
            } catch (Exception e) {
                // The text joins the prefix, the attempted name and the exception message, and it
                // is both logged and shown.
                string text = Resources.FailedToRenameTheRecipeTo + RenameTempText + "." + Environment.NewLine + e.Message;
                Logger.WarnException(text, e);
                Dialog.ShowError(Resources.RenameFailed, text);
            }
        }
    }

    static RecipeGroupNode() {
        Type typeFromHandle = typeof(RecipeGroupNode);
        Logger = LogManager.GetLogger(typeFromHandle);
    }

    private static readonly ILogger Logger;
}
