/*
 * Explorer node for a recipe group, supplying its icon, help topic and an Edit default action.
 * Editing and renaming both require the group to be registered. An unregistered group shows an
 * error instead of opening an editor. Renaming runs in two stages: GetIsRenameValid checks the
 * typed name with RecipeGroup.ValidateGroupName and keeps any error text. OnEndRename then applies
 * a valid name through a RecipeGroupViewModel's ApplyCommand, logging and reporting failures
 * instead of throwing them.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Designer.Recipes.Internal;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Recipes.IDE.Internal.Explorer
{
    internal partial class RecipeGroupNode : ProjectComponentNode
    {
        #region Static

        /// <summary>
        /// The new modifier hides the inherited logger so this node's entries are tagged with
        /// RecipeGroupNode.
        /// </summary>
        private static readonly new ILogger LOG = LogManager.GetLogger(typeof(RecipeGroupNode));

        #endregion
        #region Properties

        public override bool CanRename
        {
            get
            {
                // Beyond the base rule, renaming is refused for unregistered groups, the same
                // condition Edit checks.
                return base.CanRename && (Model as RecipeGroup).IsRegistered;
            }
        }

        public override ImageSource Icon
        {
            get
            {
                // The icon is loaded from the assembly's pack resource each time the getter runs.
                return (ImageSource)AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Recipes.IDE;component/Images/RecipeGroup.ico"));
            }
        }

        public override string DefaultActionName
        {
            get
            {
                return Resources.Edit;
            }
        }

        public override string HelpTopic
        {
            get
            {
                return "basLoadPrj2770";
            }
        }

        #endregion

        public override void ExecuteDefaultAction()
        {
            Edit();
        }

        public void Edit()
        {
            if (!(this.Model as RecipeGroup).IsRegistered)
            {
                this.DialogService.ShowError(Resources.NotLoaded, Resources.TheRecipeWasNotLoadedCorrectlyPleaseReferToThe);
            }
            else
            {
                // An empty string is passed as the second OpenEditor argument.
                this.MainApplication.DocumentManager.OpenEditor((IApplicationComponent)this.Subject, String.Empty);
            }
        }

        protected override bool GetIsRenameValid()
        {
            if (!base.GetIsRenameValid())
            {
                return false;
            }

            var validationResult = RecipeGroup.ValidateGroupName(this.RenameTempText);
            // ValidationResult.Success is null, so a valid name clears the stored error message,
            // and a failing name keeps its message for the rename UI.
            this.RenameErrorMessage = (validationResult != System.ComponentModel.DataAnnotations.ValidationResult.Success) ? validationResult.ErrorMessage : null;
            return validationResult == System.ComponentModel.DataAnnotations.ValidationResult.Success;
        }

        public override void OnEndRename()
        {
            // Nothing is applied when the name was rejected.
            if (this.IsRenameValid)
            {
                var changedModel = this.Model as RecipeGroup;
                if (changedModel != null)
                {
                    RecipeGroupViewModel viewModel = null;
                    // Setting Name and running ApplyCommand sends the rename through the same
                    // apply path the properties dialog uses.
                    viewModel = new RecipeGroupViewModel(changedModel, new NullNavigationService(), this.DialogService, this.EditorControllerManager);
                    viewModel.Name = this.RenameTempText;
                    try
                    {
                        viewModel.ApplyCommand.Execute(null);
                    }
                    catch (Exception e)
                    {
                        LOG.WarnException(String.Format("Rename failed. RenameTempText is {0}.  Exception was:{1}{2}", this.RenameTempText, Environment.NewLine, e.Message), e);
                        // For example, a name "Line1" gives the resource prefix, then "Line1.",
                        // then a new line and the exception text.
                        string message = Cognex.Designer.Recipes.IDE.Properties.Resources.FailedToRenameTheRecipeTo + this.RenameTempText + "." + Environment.NewLine + e.Message;
                        this.DialogService.ShowError(Resources.RenameFailed, message);
                    }
                }
            }
        }
    }
}
