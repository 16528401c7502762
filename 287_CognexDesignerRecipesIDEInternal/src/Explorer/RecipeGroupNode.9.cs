/*
 * Represents one recipe group as a node in the explorer tree. Whether the group is registered
 * decides what the node offers: only a registered group can be renamed, and only a registered
 * group opens in its editor. Otherwise the user gets an error dialog. A rename is checked against
 * the group-name rules while the user types. When the user confirms it, the new name goes through
 * a temporary view model's ApplyCommand rather than being written to the group directly. Failures
 * are logged as warnings and shown to the user.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.IDE.Commanding;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Diagnostics.Logging;
using RecipeProperties = Cognex.Designer.Recipes.IDE.Properties.Resources;

namespace Cognex.Designer.Recipes.IDE.Internal.Explorer
{
    internal partial class RecipeGroupNode : ProjectComponentNode
    {
        private static readonly ILogger log = LogManager.GetLogger(typeof(RecipeGroupNode));


        #region Node Properties

        /// <summary>
        /// Renaming needs both the base node's permission and a registered group, so an
        /// unregistered group cannot be renamed or edited.
        /// </summary>
        public override bool CanRename => base.CanRename && ((RecipeGroup)Subject).IsRegistered;


        public override ImageSource Icon => AssemblyResourceLoader.GetImage(
            new Uri("/Cognex.Designer.Recipes.IDE;component/Recipe/Images/RecipeGroup_16.png", UriKind.Relative));


        public override string DefaultActionName => RecipeProperties.Edit;

        public override string HelpTopic => "/RobotGuidance/Properties.htm";
        #endregion

        #region Node Actions
        public override void ExecuteDefaultAction()
        {
            Edit();
        }


        public void Edit()
        {
        // An unregistered group never opens; the user sees the not-loaded error instead and the
        // method returns without other effect.
        if (((RecipeGroup)Subject).IsRegistered)
        {
            ModeProvider.OpenEditor((Core.IApplicationComponent)base.Subject, "");
            return;
        }
        DialogService.ShowError(RecipeProperties.NotLoaded, RecipeProperties.TheRecipeWasNotLoadedCorrectlyPleaseReferToThe);
        }
        #endregion

        #region Methods
        protected override bool GetIsRenameValid()
        {
            ValidationResult result;

            // If the base checks fail, this returns early and RenameErrorMessage keeps whatever
            // value it already had.
            if (!base.GetIsRenameValid())
            {
                return false;
            }

            result = RecipeGroup.ValidateGroupName(RenameTempText);

            // The message is cleared to null on success so an earlier error does not stay visible
            // after the text becomes valid.
            RenameErrorMessage = result != ValidationResult.Success
                                     ? result.ErrorMessage
                                     : null;

            return result == ValidationResult.Success;
        }

        public override void OnEndRename()
        {
        if (!IsRenameValid)
        {
            return;
        }
        RecipeGroup recipeGroup = Model as RecipeGroup;
        RecipeGroupViewModel recipeGroupViewModel;
        // If the model is not a RecipeGroup, the confirmed rename is silently dropped.
        if (recipeGroup == null)
        {
            return;
        }
        // The new name is applied by setting Name on a fresh view model over the group and
        // executing its ApplyCommand, rather than by assigning the group's name directly.
        recipeGroupViewModel = new RecipeGroupViewModel(recipeGroup, new NullNavigationService(), DialogService, Register, CommandContext);
        recipeGroupViewModel.Name = RenameTempText;
        try
        {
            recipeGroupViewModel.ApplyCommand.Execute(null);
        }
        catch (Exception exception)
        {
            Exception exception2 = exception;
            log.WarnException(RecipeProperties.FailedToRenameTheRecipeTo + RenameTempText + ":" + Environment.NewLine + exception2.Message, exception2);
            DialogService.ShowError(RecipeProperties.RenameFailed, RecipeProperties.FailedToRenameTheRecipeTo + RenameTempText + ":" + Environment.NewLine + exception2.Message);
        }
        }
        #endregion
    }
}
