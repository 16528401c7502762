/*
 * Explorer category node for the recipe service, exported as a shared IDevService. OnStart binds
 * its subject to the Recipes component taken from the host register. CreateNode wraps each
 * RecipeGroup child in a RecipeGroupNode. AddNewItemToParent creates a FileRecipeGroup and asks
 * the user for a valid, unique name. It then adds the group to the container and opens its editor.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Composition;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Recipes.IDE.Internal.View;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Core;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Recipes.IDE.Properties;

namespace Cognex.Designer.Recipes.IDE.Internal.Explorer
{
	/// <summary>
	/// Node representing the Recipe Service category node in explorer
	/// </summary>
	[Shared]
	[Export(typeof(IDevService))]
    internal partial class RecipeServiceCategoryNode : ServiceCategoryNode
	{
		static RecipeServiceCategoryNode()
		{
			logger_ = LogManager.GetLogger(typeof(RecipeServiceCategoryNode));
		}

		public override int Index => 1;

		public override string HelpTopic
		{
			get
			{
				return @"HID_ExplorerNode_Recipe";
			}
		}

		public override System.Windows.Media.ImageSource Icon
		{
			get
			{
				return AssemblyResourceLoader.GetImage(new Uri(@"Cognex.Designer.Recipes.IDE;component/Resources/Images/recipe.ico", UriKind.Relative));
			}
		}

		public override void AddNewItemToParent(string pathToFolder = null)
		{
			RecipeGroup recipeGroup;

			// Create new recipe group
			recipeGroup = new FileRecipeGroup(newGroupName_, newGroupPath_, newGroupDescription_, base.Register);

			string defaultName;
			bool? isNameValid;
			defaultName = Resources.RecipeGroup;
			// The validator returns null to accept a name and an error message to reject it. The
			// duplicate check runs only after basic validation passes, so an invalid name reports
			// its format error rather than a duplicate error.
			isNameValid = NameDialogService.ShowSimpleInput(Resources.NewRecipeName, Resources.PleaseEnterANameForTheNewRecipe,
			                                                ref defaultName, (s) =>
			                                                                 {
				                                                                 var result = RecipeGroup.ValidateGroupName(s);
				                                                                 if (result == ValidationResult.Success)
				                                                                 {
					                                                                 result = RecipeGroup.CheckForDuplicateRecipeGroupName(
					                                                                                                                s, null);
				                                                                 }
				                                                                 if (result == ValidationResult.Success)
				                                                                 {
					                                                                 return null;
				                                                                 }

				                                                                 return result.ErrorMessage;
			                                                                 });
			// Both false and null abort, so only an explicit true from the dialog goes on.
			if (isNameValid != true)
			{
				return;
			}
			// defaultName now holds the user's entry, because the dialog received it by ref.
			recipeGroup.Name = defaultName;

			// When the subject is not an IProjectComponentContainer, the group is named but never
			// added or opened.
			if (base.Subject is IProjectComponentContainer rgc)
			{
				rgc.AddChild(recipeGroup);
				docMgr_.OpenEditor(recipeGroup, "");
			}
		}

		protected override IBaseNode CreateNode(object subject)
		{
			RecipeGroup rg = subject as RecipeGroup;
			// Any subject that is not a RecipeGroup, including null, causes an ArgumentException.
			if (!(subject is RecipeGroup))
			{
				throw new ArgumentException(@"Argument is not a FolderNodeRead!");
			}
			// Register is cast to IRegister, which throws InvalidCastException if it is some other
			// type.
			return new RecipeGroupNode(rg, docMgr_, ModeProvider, NameDialogService, registry_, (IRegister)Register);
		}


		protected override void OnStart()
		{
			// The subject is looked up by using the localized Recipes resource string as the
			// component name.
			Subject = Host.Register.GetComponent(Resources.Recipes);
		}
	}
}
