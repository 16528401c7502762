/*
 * Explorer node for one recipe group, handling editing and renaming from the tree. Edit and rename
 * depend on the recipe's IsRegistered flag. GetIsRenameValid checks the typed name and sets
 * RenameErrorMessage. OnEndRename then applies a valid name through a temporary
 * RecipeGroupViewModel. If applying fails, the error is logged as a warning and shown in a dialog.
 */
namespace Cognex.Designer.Recipes.IDE.Internal.Explorer
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Media;

    using Cognex.Designer.Core;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.Recipes.Internal;
    using Cognex.Designer.Recipes.IDE.Internal.Utils;
    using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
    using Cognex.Designer.Recipes.IDE.Properties;
    using Cognex.Diagnostics.Logging;

    /// <summary>
    /// Visually represents a <see cref="RecipeGroup"/>.
    /// </summary>
    [SuppressMessage(
        "Microsoft.Maintainability",
        "CA1506:AvoidExcessiveClassCoupling",
        Justification = "This class needs to bring together many Services in order to function correctly.")]
    internal partial class RecipeGroupNode : ProjectComponentNode
    {
        /// <summary>
        /// Static logger shared by all instances; it records rename failures from OnEndRename.
        /// </summary>
        private static readonly ILogger Log = LogManager.GetLogger(typeof(RecipeGroupNode));

        /// <inheritdoc />
        public override bool CanRename
        {
            // A recipe group can be renamed only if the base allows it and the recipe is
            // registered.
            get { return base.CanRename && this.Recipe.IsRegistered; }
        }

        /// <inheritdoc />
        public override ImageSource Icon
        {
            // The icon is loaded from a relative resource URI on each access.
            get { return (ImageSource)AssemblyResourceLoader.GetImage(new Uri("Images/RecipeGroupIcon.png", UriKind.Relative)); }
        }

        /// <inheritdoc />
        public override string DefaultActionName
        {
            get { return Resources.Edit; }
        }

        /// <inheritdoc />
        public override string HelpTopic
        {
            get { return "!!OansterLicenseManager-Recipes"; }
        }

        /// <inheritdoc />
        public override void ExecuteDefaultAction()
        {
            // The default action goes through Edit, so the same registration check applies.
            this.Edit();
        }

        /// <summary>
        /// Opens the Recipes in the editor.
        /// </summary>
        public void Edit()
        {
            if (!this.Recipe.IsRegistered)
            {
                // An unregistered recipe shows an error dialog instead of opening an editor.
                this.DialogService.ShowError(Resources.NotLoaded, Resources.TheRecipeWasNotLoadedCorrectlyPleaseReferToThe);
            }
            else
            {
                // Subject is cast directly, so a subject that isn't an IApplicationComponent
                // throws InvalidCastException.
                this.DocumentManager.OpenEditor((IApplicationComponent)this.Subject, string.Empty);
            }
        }

        /// <inheritdoc />
        protected override bool GetIsRenameValid()
        {
            if (!base.GetIsRenameValid())
            {
                // If the base check fails, RenameErrorMessage is left unchanged because the
                // group-name check below is skipped.
                return false;
            }

            ValidationResult validationResult = RecipeGroup.ValidateGroupName(this.RenameTempText);
            // On success the message is cleared to null, so an earlier error doesn't stay on
            // screen.
            this.RenameErrorMessage = validationResult == ValidationResult.Success ? null : validationResult.ErrorMessage;

            return validationResult == ValidationResult.Success;
        }

        /// <inheritdoc />
        public override void OnEndRename()
        {
            // An invalid name ends the rename quietly, with the error already shown through
            // RenameErrorMessage.
            if (this.IsRenameValid)
            {
                var recipe = this.Model as RecipeGroup;
                // If Model is not a RecipeGroup, the rename is ignored without feedback.
                if (recipe != null)
                {
                    // The view model is built on the group with a NullNavigationService and the
                    // node's dialog service. Its ApplyCommand commits the new name.
                    var viewModel = new RecipeGroupViewModel(
                        recipe,
                        new NullNavigationService(),
                        this.DialogService);

                    viewModel.Name = this.RenameTempText;

                    try
                    {
                        viewModel.ApplyCommand.Execute(null);
                    }
                    catch (Exception e)
                    {
                        // For a target name "Batch2", the message is the resource text, then
                        // "Batch2.", a new line and the exception text. The same message is logged
                        // and shown in the dialog.
                        string message = Resources.FailedToRenameTheRecipeTo
                                         + this.RenameTempText
                                         + '.'
                                         + Environment.NewLine
                                         + e.Message;
                        Log.WarnException(message, e);
                        this.DialogService.ShowError(Resources.RenameFailed, message);
                    }
                }
            }
        }
    }
}
