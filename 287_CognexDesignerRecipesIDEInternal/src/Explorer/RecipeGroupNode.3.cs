/*
 * Explorer node for a single recipe group. It allows renaming and editing only while the group is
 * registered, and its default action opens the group's editor. Renaming happens in two steps:
 * GetIsRenameValid checks the typed name and sets the error message, then OnEndRename applies the
 * name only when it is valid. The name is applied through a temporary RecipeGroupViewModel, and
 * failures are logged and shown in an error dialog.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Cognex.Designer.Core;
using Cognex.Designer.Editor;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.IDE.Internal.View;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Recipes.IDE.Properties;

namespace Cognex.Designer.Recipes.IDE.Internal.Explorer
{
	internal partial class RecipeGroupNode : ProjectComponentNode
	{
		public override bool CanRename
		{
			get
			{
				// An unregistered group cannot be renamed, even when the base node would allow it.
				return base.CanRename && recipeGroup_.IsRegistered;
			}
		}
		
		static RecipeGroupNode()
		{
			logger_ = LogManager.GetLogger(typeof(RecipeGroupNode));
		}

		public override System.Windows.Media.ImageSource Icon
		{
			get
			{
				return AssemblyResourceLoader.GetImage(new Uri(@"Cognex.Designer.Recipes.IDE;component/Resources/Images/recipe.ico", UriKind.Relative));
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
				return @"HID_ExplorerNode_Recipe";
			}
		}

		public override void ExecuteDefaultAction()
		{
			Edit();
		}

		public void Edit()
		{
			// An editor opens only for a registered group; an unloaded group gets an error dialog
			// instead.
			if (recipeGroup_.IsRegistered)
			{
				docMgr_.OpenEditor((IApplicationComponent)Subject, "");
			}			
			else
			{
				dialogService_.ShowError(Resources.NotLoaded, Resources.TheRecipeWasNotLoadedCorrectlyPleaseReferToThe);
			}
		}

		protected override bool GetIsRenameValid()
		{
			if (!base.GetIsRenameValid())
			{
				return false;
			}

			// On success RenameErrorMessage is reset to null, so an earlier error does not stay on
			// screen.
			ValidationResult validationResult = RecipeGroup.ValidateGroupName(RenameTempText);
			RenameErrorMessage = validationResult != ValidationResult.Success ? validationResult.ErrorMessage : null;

			return validationResult == ValidationResult.Success;
		}

		public override void OnEndRename()
		{
			if (IsRenameValid)
			{
				if (Model is RecipeGroup recipeGroup)
				{
					// The view model's ApplyCommand applies the rename, so any exception it raises
					// is caught below instead of propagating out of the explorer.
					RecipeGroupViewModel viewModel = new RecipeGroupViewModel(recipeGroup, new NullNavigationService(), dialogService_, registry_);
					viewModel.Name = RenameTempText;
					try
					{
						viewModel.ApplyCommand.Execute(null);
					}
					catch (Exception e)
					{
						// The logged text ends the name with "!" and the dialog text ends it with
						// "."; both put the exception message on a new line.
						logger_.WarnException($"{Resources.FailedToRenameTheRecipeTo}{RenameTempText}!{Environment.NewLine}{e.Message}", e);
						string warningMessage = $"{Resources.FailedToRenameTheRecipeTo}{RenameTempText}.{Environment.NewLine}{e.Message}";
						dialogService_.ShowError(Resources.RenameFailed, warningMessage);
					}
				}
			}
		}
	}
}
