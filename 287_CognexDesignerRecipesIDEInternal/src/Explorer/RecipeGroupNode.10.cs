/*
 * Explorer tree node for a recipe group that supplies its icon, help topic and default Edit
 * action, and gates renaming on the group being registered. The default action opens the group's
 * editor, or shows an error if the group is not registered. A rename is first checked by the base
 * class and then by RecipeGroup.ValidateGroupName. A valid name is then applied through a
 * temporary RecipeGroupViewModel's ApplyCommand. Apply failures are logged and shown in an error
 * dialog rather than rethrown.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.Recipes.Internal;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Recipes.IDE.Internal.Explorer
{
    internal partial class RecipeGroupNode : ProjectComponentNode
    {
        #region Properties

        public override bool CanRename
        {
            get
            {
                // Renaming needs both the base permission and a registered group, so an
                // unregistered group cannot be renamed from the tree.
                return base.CanRename && ((RecipeGroup)Model).IsRegistered;
            }
        }

        public override ImageSource Icon
        {
            get { return AssemblyResourceLoader.GetImage(new Uri("RecipeGroup_16x.png", UriKind.Relative)); }
        }

        public override string DefaultActionName
        {
            get
            {
                return Cognex.Designer.Recipes.IDE.Properties.Resources.Edit;
            }
        }

        public override string HelpTopic
        {
            get
            {
                return "Recipe_Management_In_Cognex_Designer.htm";
            }
        }

        #endregion

        #region Methods

        public override void ExecuteDefaultAction()
        {
            Edit();
        }

        public void Edit()
        {
            // An unregistered group shows the not-loaded error and returns without opening any
            // editor.
            if (!((RecipeGroup)Model).IsRegistered)
            {
                _dialogService.ShowError(Cognex.Designer.Recipes.IDE.Properties.Resources.NotLoaded, Cognex.Designer.Recipes.IDE.Properties.Resources.TheRecipeWasNotLoadedCorrectlyPleaseReferToThe);
                return;
            }

            DesignerShell.OpenEditor((IApplicationComponent)Subject, string.Empty);
        }

        protected override bool GetIsRenameValid()
        {
            if (!base.GetIsRenameValid())
            {
                return false;
            }

            // The base checks run first. On success RenameErrorMessage is reset to null so a
            // message from an earlier bad name does not linger.
            var result = RecipeGroup.ValidateGroupName(RenameTempText);
            RenameErrorMessage = result != ValidationResult.Success ? result.ErrorMessage : null;
            return result == ValidationResult.Success;
        }

        public override void OnEndRename()
        {
            // An invalid name ends the rename without touching the model.
            if (!IsRenameValid)
            {
                return;
            }

            var recipeGroup = Model as RecipeGroup;
            if (recipeGroup != null)
            {
                // The new name goes through the view model's ApplyCommand with this node's dialog
                // service and undo manager, instead of being set on the model directly.
                var recipeGroupViewModel = new RecipeGroupViewModel(recipeGroup, new NullNavigationService(), _dialogService, _undoManager);
                recipeGroupViewModel.Name = RenameTempText;
                try
                {
                    // Any exception from applying is caught here, logged as a warning and reported
                    // in a dialog, so the rename ends without propagating it.
                    recipeGroupViewModel.ApplyCommand.Execute(null);
                }
                catch (Exception e)
                {
                    _logger.WarnException("Failed to rename the Recipeto '" + RenameTempText + "'." + System.Environment.NewLine + e.Message, e);
                    var errorString = Cognex.Designer.Recipes.IDE.Properties.Resources.FailedToRenameTheRecipeTo + RenameTempText + "'." + System.Environment.NewLine + e.Message;
                    _dialogService.ShowError(Cognex.Designer.Recipes.IDE.Properties.Resources.RenameFailed, errorString);
                }
            }
        }

        #endregion

        #region Init/Cleanup

        static RecipeGroupNode()
        {
            // The logger is created once for the type and shared by every node instance.
            _logger = LogManager.GetLogger(typeof(RecipeGroupNode));
        }

        #endregion
    }
}
