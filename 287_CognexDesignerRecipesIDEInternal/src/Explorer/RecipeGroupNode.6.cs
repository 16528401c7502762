using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.IDE.Internal.View;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Diagnostics.Logging;
using System;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Recipes.IDE.Properties;

namespace Cognex.Designer.Recipes.IDE.Internal.Explorer
{
    /// <summary>
    /// Handles recipe rename and edit.
    /// </summary>
    /// <seealso cref="Cognex.Designer.IDE.Explorer.Nodes.Internal.ProjectComponentNode" />
    partial class RecipeGroupNode: ProjectComponentNode
    {
        /// <summary>
        /// One logger is shared by all nodes of this type.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(RecipeGroupNode));

        /// <summary>
        /// Gets a value indicating whether this node can be renamed. 
        /// Only a recipe group that was registered correctly can be renamed.
        /// </summary>
        /// <value>
        /// A value indicating whether this node can be renamed.
        /// </value>
        public override bool CanRename
        {
            get { return base.CanRename && recipeGroup.IsRegistered; }
        }

        /// <summary>
        /// Gets the icon.
        /// </summary>
        /// <value>
        /// The icon.
        /// </value>
        public override ImageSource Icon
        {
            get { return AssemblyResourceLoader.GetImage(new Uri("Internal/Explorer/Resources/recipe.png", UriKind.Relative)); }
        }

        /// <summary>
        /// Gets the default name of the action.
        /// </summary>
        /// <value>
        /// The default name of the action.
        /// </value>
        public override string DefaultActionName
        {
            get { return Resources.Edit; }
        }

        /// <summary>
        /// Gets the help topic.
        /// </summary>
        /// <value>
        /// The help topic.
        /// </value>
        public override string HelpTopic
        {
            get { return @"UsingTheRecipeManager.html"; }
        }

        /// <summary>
        /// Executes the default action.
        /// </summary>
        public override void ExecuteDefaultAction()
        {
            Edit();
        }

        /// <summary>
        /// Opens the recipe group for editing.
        /// </summary>
        public void Edit()
        {
            // first ensure the RecipeGroup is valid
            if (!recipeGroup.IsRegistered)
            {
                // An unregistered group cannot be opened, so the user is told why and no editor is
                // created.
                DialogManager.ShowError(Resources.NotLoaded, Resources.TheRecipeWasNotLoadedCorrectlyPleaseReferToThe);
                return;
            }

            // this will force the recipe editor to be initialized if this is the first time it's being opened
            DocumentManager.OpenEditor((IApplicationComponent)Subject, @"");
        }

        /// <summary>
        /// Gets a value indicating whether the rename state is valid.
        /// </summary>
        /// <returns>true if rename state is valid; otherwise false.</returns>
        protected override bool GetIsRenameValid()
        {
            // The base checks run first; if they fail, the group-name rules are never applied and
            // the base error message is left as it is.
            if (!base.GetIsRenameValid())
            {
                return false;
            }

            ValidationResult isValid = RecipeGroup.ValidateGroupName(RenameTempText);

            // The error message is cleared on success so that a stale message from an earlier
            // keystroke is not shown.
            RenameErrorMessage = isValid != ValidationResult.Success ? isValid.ErrorMessage : null;
            return isValid == ValidationResult.Success;
        }

        /// <summary>
        /// Called when renaming ends.
        /// </summary>
        public override void OnEndRename()
        {
            if (IsRenameValid)
            {
                RecipeGroup group = Model as RecipeGroup;
                // This loop runs at most once because of the break below; it only skips the body
                // when Model is not a RecipeGroup.
                while (group != null)
                {
                    // The rename goes through the same view model and apply command as the
                    // properties window, so both paths share one set of rename rules.
                    var viewModel = new RecipeGroupViewModel(group, new NullNavigationService(), DialogManager, PromptHelper)
                    {
                        Name = RenameTempText
                    };

                    try
                    {
                        viewModel.ApplyCommand.Execute(null);
                    }
                    catch (Exception ex)
                    {
                        // A failed rename is logged and reported, but never rethrown, so ending
                        // the rename never throws out of the explorer.
                        Logger.WarnException($"Failed to rename recipe \"{RenameTempText}\". {Environment.NewLine}{ex.Message}", ex);

                        string errorMessage = $"{Resources.FailedToRenameTheRecipeTo}{RenameTempText}\". {Environment.NewLine}{ex.Message}";
                        DialogManager.ShowError(Resources.RenameFailed, errorMessage);
                    }

                    break;
                }
            }
        }
    }
}
